/*
 * Reports login, update, reconnect, asset and network measures as user-action events through Log,
 * from one lazily created shared instance. Values are turned into strings first: single values go
 * through UploadUserActionByType, several named values through a list of key-value pairs passed to
 * UploadUserAction. Callers fill LoginStartTime, LoginEndTime and PerformanceValue, which
 * UploadLoginTime and UploadReConnectAction read later.
 */
using System;
using System.Collections.Generic;

public class PlayerPerformanceReport
{
    /// <summary>
    /// /// 登录开始的时间
    /// </summary>
    public int LoginStartTime = 0;
    /// <summary>
    /// /// 登录结束的时间
    /// </summary>
    public int LoginEndTime = 0;
    /// <summary>
    /// /// 玩家登录过程的性能评估值
    /// </summary>
    public int PerformanceValue = 0;
    #region singleton

    private static PlayerPerformanceReport _instance = null;
    private static object _lockHelper = new System.Object();
    /// <summary>
    /// Double-checked locking, so concurrent first calls still create one instance.
    /// </summary>
    public static PlayerPerformanceReport GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new PlayerPerformanceReport();
                }
            }
        }

        return _instance;
    }
    #endregion

    /// <summary>
    /// ///登录失败的原因
    /// </summary>
    /// <param name="errorCode"></param>
    public void UploadLoginFailed(string errorCode)
    {
        Log.UploadUserActionByType("PLAYER_LOGIN_ERROR", errorCode);
    }

    /// <summary>
    /// /// 上传登录消耗的时间
    /// </summary>
    public void UploadLoginTime()
    {
        // Duration is end minus start, e.g. 100 and 103 give "3"; both fields default to 0, so
        // calling before they are set reports "0".
        string loginTime = (LoginEndTime - LoginStartTime).ToString();
        Log.D(ELogTag.Report, "uploadUserMessage : " + loginTime);
        Log.UploadUserActionByType("PLAYER_LOGIN_TIME_USAGE", loginTime);
    }

    /// <summary>
    /// /// 上传设备评分
    /// </summary>
    /// <param name="deviceModel"></param>
    /// <param name="performanceValue"></param>
    public void UploadPerformanceValue(string deviceModel, int performanceValue)
    {
        Log.D(ELogTag.Report, "deviceModel : " + deviceModel);
        Log.D(ELogTag.Report, "performanceValue : " + performanceValue);

        // 上传评分是以string为参数的，所以转一下
        List<KeyValuePair<string, string>> messageParams = new List<KeyValuePair<string, string>>();
        messageParams.Add(new KeyValuePair<string, string>("deviceName", deviceModel));
        messageParams.Add(new KeyValuePair<string, string>("DPValue", performanceValue.ToString()));

        // One event carries both the device name and the score as named string fields.
        Log.UploadUserAction("DEVICE_PERFORMANCE_VALUE", messageParams);
    }

    /// <summary>
    /// /// 上传资源下载消耗时间
    /// </summary>
    /// <param name="updateType"></param>
    /// <param name="costTime"></param>
    public void UploadDownLoadTime(string updateType, int costTime)
    {
        // Only the exact string "1" selects the code download event; any other value, null
        // included, reports a resource download.
        if (updateType == "1")
        {
            Log.UploadUserActionByType("VERSION_DOWNLOAD_CODE_TIME", costTime.ToString());
        }
        else
        {
            Log.UploadUserActionByType("VERSION_DOWNLOAD_RES_TIME", costTime.ToString());
        }

    }

    /// <summary>
    /// 上传下载资源消耗的时间
    /// </summary>
    /// <param name="costTime"></param>
    public void UploadDownSwitchTime(float costTime)
    {
        Log.UploadUserActionByType("SWITCH_TIME", costTime.ToString());
    }

    /// <summary>
    /// /// 上传更新失败的原因
    /// </summary>
    /// <param name="updateType"></param>
    /// <param name="err"></param>
    public void UploadUpdateErrCode(string updateType, int err)
    {
        List<KeyValuePair<string, string>> messageParams = new List<KeyValuePair<string, string>>();
        // Same "1" rule as UploadDownLoadTime, with a different field key for each branch.
        if (updateType == "1")
        {
            messageParams.Add(new KeyValuePair<string, string>("CodeErrValue", err.ToString()));

            Log.UploadUserAction("VERSION_UPDATE_CODE_ERR", messageParams);
        }
        else
        {
            messageParams.Add(new KeyValuePair<string, string>("ResErrValue", err.ToString()));

            Log.UploadUserAction("VERSION_UPDATE_RES_ERR", messageParams);
        }

    }

    /// <summary>
    /// ///上传断线重连的消息
    /// </summary>
    /// <param name="userActionType"></param>
    public void UploadReConnectAction(string userActionType)
    {
        // 上传评分是以string为参数的，所以转一下
        List<KeyValuePair<string, string>> messageParams = new List<KeyValuePair<string, string>>();
        // Sends whatever PerformanceValue holds at call time, 0 if it was never set.
        messageParams.Add(new KeyValuePair<string, string>("PValue", PerformanceValue.ToString()));
        Log.UploadUserAction(userActionType, messageParams);
    }
    /// <summary>
    /// ///白名单的请求结果
    /// </summary>
    public void UploadWhiteCheckVersionErr(int type)
    {
        List<KeyValuePair<string, string>> messageParams = new List<KeyValuePair<string, string>>();
        // The event name is passed as written, since it identifies the event on the reporting
        // side.
        messageParams.Add(new KeyValuePair<string, string>("WhiteErrValue", type.ToString()));

        Log.UploadUserAction("WHITE_CHCEK_VERSION_ERR", messageParams);

    }

    public void UploadLoadAssetBundleErr(string file)
    {
        Log.UploadUserActionByType("LOAD_ASSET_BUNDLE_ERR", file);
    }

    public void UploadLoginStep(int step)
    {
        List<KeyValuePair<string, string>> messageParams = new List<KeyValuePair<string, string>>();
        // Each reported step becomes its own LOGIN_STEP event.
        messageParams.Add(new KeyValuePair<string, string>("LoginStepValue", step.ToString()));

        Log.UploadUserAction("LOGIN_STEP", messageParams);
    }

    public void UploadLoginType(int type)
    {
        List<KeyValuePair<string, string>> messageParams = new List<KeyValuePair<string, string>>();
        messageParams.Add(new KeyValuePair<string, string>("LoginTypeValue", type.ToString()));

        Log.UploadUserAction("LOGIN_TYPE", messageParams);
    }

    public void UploadLoginUpdateErrOp(int type)
    {
        List<KeyValuePair<string, string>> messageParams = new List<KeyValuePair<string, string>>();
        messageParams.Add(new KeyValuePair<string, string>("UpdateErrValue", type.ToString()));

        Log.UploadUserAction("LOGIN_UPDATE_ERR", messageParams);
    }

    public void UploadPing(double avg, int max, int min, string network)
    {
        List<KeyValuePair<string, string>> messageParams = new List<KeyValuePair<string, string>>();
        // Network quality is sent as one event with four fields: average, maximum and minimum ping
        // and the network name.
        messageParams.Add(new KeyValuePair<string, string>("AVG", avg.ToString()));
        messageParams.Add(new KeyValuePair<string, string>("MAX", max.ToString()));
        messageParams.Add(new KeyValuePair<string, string>("MIN", min.ToString()));
        messageParams.Add(new KeyValuePair<string, string>("NETWORK", network));

        Log.UploadUserAction("PING", messageParams);
    }

}
