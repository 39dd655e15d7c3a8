/*
 * Runs the in-game update through the IIPSMobile version manager: a code check that chains into a
 * resource update on success, a direct resource update, or an extraction of bundled resources.
 * StartUpdate shows the VersionUpdate UI and starts UpdateCode or UpdateRes as coroutines. Each
 * one builds a JSON config, creates a manager with this instance as its callback target, and hands
 * polling to iipsLoop. Manager callbacks such as OnGetNewVersionInfo, OnProgress, OnError and
 * OnSuccess report through shared GlobalVariables fields that iipsLoop and the UI read. A large
 * download can pause for a size reminder, whose answer comes back through UpdateCallBack.
 * OnVersionCheckFinished then retries, shows an error dialog, chains to the resource update, or
 * closes through WaitSwitch, which invokes the caller's delegate.
 */
using Apollo;
using Ionic.Zip;
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using VERSIONSTAGE = IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE;

public class VersionUpdateControl
{
    /// <summary>
    /// 重启次数
    /// </summary>
    public int RestartNum = 1;
    /// <summary>
    /// Callback object handed to CreateVersionMgr with this instance as its StubCallback;
    /// DestroyManager clears that link before dropping the object.
    /// </summary>
    private UpdateCallBack _versionCallBack;
    /// <summary>
    /// Static, so every instance shares one completion delegate; each StartUpdate overwrites it and
    /// CallBackUpdate invokes it with the final result.
    /// </summary>
    private static Action<bool> _callBack;
    /// <summary>
    /// Arguments of the last StartUpdate call, kept so that a retry from OnVersionCheckFinished
    /// restarts the same kind of update.
    /// </summary>
    private bool _isDecRes;
    private bool _isUpdateRes;

    /// <summary>
    /// Set by GetErrStr for error types that also wipe fileSavePath; the error dialog then quits
    /// the application instead of offering a retry.
    /// </summary>
    private bool _bNeedClearCach;

    private VersionUpdate _versionUpdate;
    private IIPSMobile.IIPSMobileVersion _versionMgrFactory;
    private IIPSMobile.IIPSMobileVersionMgrInterface _versionMgr;
    /// <summary>
    /// Stored into GlobalVariables.errorCode when CreateVersionMgr returns null, because zero means
    /// no error to iipsLoop and GetErrStr.
    /// </summary>
    private static uint UNKNOW_ERR_CODE = 9999;
    /// <summary>
    /// 最大重启次数
    /// </summary>
    public static int MAX_RESTART_NUM = 1;
    /// <summary>
    /// Time stamp taken when iipsLoop first consumes isGetVersion; OnVersionCheckFinished subtracts
    /// it from the current measure to report download time, and ResetVariables sets it back to 0.
    /// </summary>
    private int _startDownLoadTime;

    /// <summary>
    /// 收到服务器返回的新版本信息
    /// </summary>
    /// <param name="newVersionInfo"></param>
    /// <returns></returns>
    public byte OnGetNewVersionInfo(IIPSMobile.IIPSMobileVersionCallBack.VERSIONINFO newVersionInfo)
    {
        IIPSMobile.IIPSMobileVersionCallBack.APPVERSION newAppVersionInfo = newVersionInfo.newAppVersion;
        string serverVersion = string.Format("{0}.{1}.{2}.{3}",
            newAppVersionInfo.programmeVersion.MajorVersion_Number,
            newAppVersionInfo.programmeVersion.MinorVersion_Number,
            newAppVersionInfo.programmeVersion.Revision_Number,
            newAppVersionInfo.dataVersion.DataVersion);

        Log.D(ELogTag.Login, "VersionUpdateControl OnGetNewVersionInfo, isForcedUpdating is:{0}, serverVersion is:{1}",
            newVersionInfo.isForcedUpdating, serverVersion);

        if (serverVersion.Equals("0.0.0.0"))
        {
            if (GlobalVariables.updateType == VersionUpdateType.TypeCode)  // 这里有可能是最后一次重新下载 就被强制更新 解压了
            {
                GameConfig.PocketSvrApkVersion = GameConfig.NumberVersion;  // 服务器不更新 本地的就为服务器版本
            }
            else if (GlobalVariables.updateType == VersionUpdateType.TypeRes || GlobalVariables.updateType == VersionUpdateType.TypeDecRes)
            {
                GameConfig.PocketSvrResVersion = GameConfig.LocalResVersion;  // 服务器不更新 本地的就为服务器版本
            }
        }
        else
        {
            if (GlobalVariables.updateType == VersionUpdateType.TypeCode)
            {
                GameConfig.PocketSvrApkVersion = serverVersion;
            }
            else if (GlobalVariables.updateType == VersionUpdateType.TypeRes || GlobalVariables.updateType == VersionUpdateType.TypeDecRes)
            {
                GameConfig.PocketSvrResVersion = serverVersion;
            }
        }

        // For TypeDecRes isGetVersion stays false, so iipsLoop makes no MgrSetNextStage call for
        // that type.
        if (GlobalVariables.updateType != VersionUpdateType.TypeDecRes)
        {
            // Consumed by iipsLoop on its next pass, which advances the manager to the next stage
            // and starts the download timer.
            GlobalVariables.isGetVersion = true;
        }

        return 1;
    }
    /// <summary>
    /// 进度回调
    /// </summary>
    /// <param name="curVersionStage"></param>
    /// <param name="totalSize"></param>
    /// <param name="nowSize"></param>
    public void OnProgress(IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, ulong totalSize, ulong nowSize)
    {
        // The previous stage is kept so that remindUpdate can detect one specific stage switch,
        // not just the current stage.
        GlobalVariables.preStage = GlobalVariables.curStage;
        GlobalVariables.curStage = curVersionStage;
        // Adding 1 to both sides avoids division by zero when totalSize is 0. For example, 100 of
        // 200 bytes gives 10001 / 201 = 49 by integer division, and 0 of 0 gives 1.
        GlobalVariables.progress = (nowSize * 100 + 1) / (totalSize + 1);
        GlobalVariables.updateSpeed = _versionMgr.MgrGetActionDownloadSpeed();

        NetworkState state = ApolloNetworkService.Instance.GetNetworkState();

        Log.D(ELogTag.Login, "VersionUpdateControl OnProgress, NetState is:{0}, updateType is:{1}, curStage is:{2}, preStage is:{3}, nowSize is:{4},totalSize is:{5},speed is:{6}, hasRemind is:{7}",
            state, GlobalVariables.updateType, GlobalVariables.curStage, GlobalVariables.preStage, nowSize, totalSize, GlobalVariables.updateSpeed, GlobalVariables.hasRemind);

        // Remaining bytes. Only sizes above GameConfig.MaxRemindSize can trigger a reminder: on
        // any non-WiFi connection, and on WiFi only when GameConfig.WiFiRemind is set.
        ulong diffSize = totalSize - nowSize;

        if (diffSize > GameConfig.MaxRemindSize)
        {
            if (state != NetworkState.ReachableViaWiFi)
            {
                remindUpdate(diffSize, state);
            }
            else if (GameConfig.WiFiRemind)
            {
                remindUpdate(diffSize, state);
            }
        }
    }

    private void remindUpdate(ulong diffSize, NetworkState state)
    {
        // The pause happens at most once per StartUpdate (hasRemind), and only on the progress
        // report where the stage switches from VS_DownApkConfig to VS_CreateApk for code, or from
        // VS_FullUpdate_CreateTask to VS_FullUpdate for resources.
        if (GlobalVariables.updateType == VersionUpdateType.TypeCode &&
            GlobalVariables.curStage == IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE.VS_CreateApk &&
            GlobalVariables.preStage == IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE.VS_DownApkConfig &&
            GlobalVariables.hasRemind == false)
        {

            // When apkForce is 0, the user is asked regardless of network (ForceRemindSize).
            // Otherwise the user is asked only off WiFi (WiFiRemindSize), so on WiFi with a
            // non-zero apkForce the download goes on without a prompt.
            if (GameConfig.apkForce == 0)
            {
                GlobalVariables.loopState = LoopState.ForceRemindSize;
                PauseRemindDownLoad(diffSize);
            }
            else if (state != NetworkState.ReachableViaWiFi)
            {
                GlobalVariables.loopState = LoopState.WiFiRemindSize;
                PauseRemindDownLoad(diffSize);
            }
        }
        else if (GlobalVariables.updateType == VersionUpdateType.TypeRes &&
            GlobalVariables.curStage == IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE.VS_FullUpdate &&
            GlobalVariables.preStage == IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE.VS_FullUpdate_CreateTask &&
            GlobalVariables.hasRemind == false)
        {
            // Same rule for the resource update, driven by ifsForce instead of apkForce.
            if (GameConfig.ifsForce == 0)
            {
                GlobalVariables.loopState = LoopState.ForceRemindSize;
                PauseRemindDownLoad(diffSize);
            }
            else if (state != NetworkState.ReachableViaWiFi)
            {
                GlobalVariables.loopState = LoopState.WiFiRemindSize;
                PauseRemindDownLoad(diffSize);
            }
        }
    }
    /// <summary>
    /// 错误回调，可以根据错误码提示用户错误类型
    /// </summary>
    /// <param name="curVersionStage"></param>
    /// <param name="errorCode"></param>
    public void OnError(IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, uint errorCode)
    {
        GlobalVariables.curStage = curVersionStage;
        // A non-zero errorCode also ends the while condition of iipsLoop.
        GlobalVariables.errorCode = errorCode;
        Log.D(ELogTag.Login, "VersionUpdateControl OnError code is:{0}.", errorCode);
        // The stage passed on decides between retry or dialog and immediate failure in
        // OnVersionCheckFinished.
        OnVersionCheckFinished(false, curVersionStage, errorCode);
    }

    public void OnSuccess()
    {
        GlobalVariables.isUpdateSuccess = true;
        GlobalVariables.progress = 100;
        Log.D(ELogTag.Login, "VersionUpdateControl OnSuccess.");
        PlayerPerformanceReport.GetInstance().UploadUpdateErrCode(GlobalVariables.updateType.ToString(), 0);
        // While a size reminder is pending, success does not finish the check; the choice made in
        // the reminder UI reaches UpdateCallBack instead.
        if (GlobalVariables.loopState != LoopState.ForceRemindSize && GlobalVariables.loopState != LoopState.WiFiRemindSize)
        {
            if (GlobalVariables.updateType == VersionUpdateType.TypeCode)
            {
                // Reports step 11 after a code update and step 13 after a resource update.
                ReportProtocol.ReportLoginStep(11);
            }
            else
            {
                ReportProtocol.ReportLoginStep(13);
            }
            // For a code update, this goes on to start the resource update.
            OnVersionCheckFinished(true, VERSIONSTAGE.VS_Success);
        }
    }
	/// <summary>
	/// 适配软件包使用的参数
	/// </summary>
	/// <param name="bufferSize"></param>
	/// <param name="configBuffer"></param>
	public void SaveConfig(uint bufferSize, IntPtr configBuffer)
	{
		// Convert.ToInt32 throws OverflowException when bufferSize exceeds int.MaxValue; apart
		// from that, the method only logs and does not read the buffer.
		int newConfigSize = Convert.ToInt32(bufferSize);
        Log.D(ELogTag.Login, "VersionUpdateControl SaveConfig.");
    }

    public byte OnNoticeInstallApk(string path)
    {
        ReportProtocol.ReportLoginStep(11);
        GlobalVariables.isNeedInstallApk = true;
        GlobalVariables.apkPath = path;
        Log.D(ELogTag.Login, "VersionUpdateControl OnNoticeInstallApk path is {0}", path);
        PlayerPerformanceReport.GetInstance().UploadUpdateErrCode(GlobalVariables.updateType.ToString(), 0);

        // The install is requested only while a manager exists; the path and flag are recorded
        // either way.
        if (_versionMgr != null)
        {
            _versionMgr.InstallApk(GlobalVariables.apkPath);
        }

        //安装apk那么就退出。
        Application.Quit();

        // 必须返回1，否则后台检查不了md5
        return 1;
    }

    public byte OnActionMsg(string msg)
    {
        Log.D(ELogTag.Login, "VersionUpdateControl OnActionMsg, msg is:{0}", msg);

        // update iss res finish msg 
        if (GlobalVariables.updateType == VersionUpdateType.TypeDecRes)
        {
            OnVersionCheckFinished(true, VERSIONSTAGE.VS_Success);
        }

        // 必须返回1，否则后台检查不了md5
        return 1;
    }

    public void StartUpdate(Action<bool> callBack, bool isDecRes = false, bool isUpdateRes = false)
    {
        // Also re-entered from OnVersionCheckFinished for retries. isUpdateRes skips the code
        // check and runs UpdateRes directly; otherwise UpdateCode runs, as a resource extraction
        // when isDecRes is set.
        ReportProtocol.ReportLoginStep(9);  // 准备下载Apk之前的版本检测
        Log.D(ELogTag.Login, "VersionUpdateControl  StartUpdate");

        _callBack = callBack;
        _isDecRes = isDecRes;
        _isUpdateRes = isUpdateRes;
        // Allows one size reminder per run.
        GlobalVariables.hasRemind = false;
        try
        {
            // An empty fileSavePath skips directory creation; a creation failure reports false
            // through the callback at once.
            if (GameConfig.fileSavePath != string.Empty && !Directory.Exists(GameConfig.fileSavePath))
            {
                Directory.CreateDirectory(GameConfig.fileSavePath);
            }
        }
        catch (System.Exception e)
        {
            Log.D(ELogTag.Login, "VersionUpdateControl StartUpdate 创建目录失败：{0},Err is:{1}", GameConfig.fileSavePath, e.Message);
            CallBackUpdate(false);
            return;
        }

        // The update starts only when a VersionUpdate component is found on the "VersionUpdate"
        // child of "UI Root"; the UI is shown before the coroutine begins.
        GameObject uiRoot = GameObject.Find("UI Root");
        if (uiRoot)
        {
            Transform root = uiRoot.transform;
            if (root != null)
            {
                Transform versionUI = root.Find("VersionUpdate");
                if (versionUI != null)
                {
                    _versionUpdate = versionUI.GetComponent<VersionUpdate>();
                    if (_versionUpdate != null)
                    {
                        _versionUpdate.gameObject.SetActive(true);
                        if (_isUpdateRes)
                        {
                            CoroutineManager.Instance.StartCoroutine(UpdateRes());
                        }
                        else
                        {
                            CoroutineManager.Instance.StartCoroutine(UpdateCode(_isDecRes));
                        }
                        // Both coroutines yield before creating a manager, so registering the UI
                        // callback after StartCoroutine still comes before any manager callback.
                        _versionUpdate.SetCallBack(UpdateCallBack);
                    }
                }
            }
        }
    }

    /// <summary>
    /// thisTime 强制流量提示（持续下载和取消下载走完） 或wifi提醒界面取消下载
    /// </summary>
    /// <param name="isContinue"></param>
    private void UpdateCallBack(bool isContinue)
    {
        // Called by the VersionUpdate UI after a size reminder. Continue reruns the same update
        // type; UpdateCode(false) resets progress, while UpdateRes keeps it. Any other state stops
        // the manager and closes the flow through WaitSwitch, with isContinue as the result.
        // TypeDecRes and Unknown are ignored.
        if (GlobalVariables.updateType == VersionUpdateType.TypeCode) // Code
        {
            if (GlobalVariables.loopState == LoopState.Continue)
            {
                CoroutineManager.Instance.StartCoroutine(UpdateCode(false));
            }
            else
            {
                _versionMgr.MgrUnitVersionManager();
                CoroutineManager.Instance.StartCoroutine(WaitSwitch(isContinue));
            }
        }
        else if (GlobalVariables.updateType == VersionUpdateType.TypeRes) // Res
        {
            if (GlobalVariables.loopState == LoopState.Continue)
            {
                CoroutineManager.Instance.StartCoroutine(UpdateRes());
            }
            else
            {
                _versionMgr.MgrUnitVersionManager();
                CoroutineManager.Instance.StartCoroutine(WaitSwitch(isContinue));
            }
        }
    }

    private void PauseRemindDownLoad(ulong needSize)
    {
        Log.D(ELogTag.Login, "VersionUpdateControl PauseRemindDownLoad.");
        PlayerPerformanceReport.GetInstance().UploadUpdateErrCode(GlobalVariables.updateType.ToString(), 1);
        GlobalVariables.needDownLoadSize = needSize;
        // 1048576 bytes is 1 MiB, and integer division truncates: 5,500,000 bytes gives "5Mb",
        // 600,000 gives "585kb", and exactly 1048576 gives "1024kb".
        GlobalVariables.needDownloadSizeHuman = GlobalVariables.needDownLoadSize > 1048576 ? (GlobalVariables.needDownLoadSize / 1048576).ToString() + "Mb" : (GlobalVariables.needDownLoadSize / 1024).ToString() + "kb";
        GlobalVariables.hasRemind = true;

        // Cancels and polls once here. iipsLoop no longer polls, because loopState is already a
        // remind state, and it breaks on its next pass.
        if (_versionMgr != null)
        {
            _versionMgr.MgrCancelUpdate();
            _versionMgr.MgrPoll();
        }
    }

    private IEnumerator UpdateCode(bool isDecRes = false)
    {
        Log.D(ELogTag.Login, "VersionUpdateControl Start UpdateCode isDecRes is:{0}.", isDecRes);
        // Unlike UpdateRes, this clears all shared state, including errorCode, so the new iipsLoop
        // can run.
        ResetVariables();
        // Setting Stop and then waiting until the end of the frame gives a running iipsLoop a
        // chance to see Stop and exit before DestroyManager releases the manager it polls.
        GlobalVariables.loopState = LoopState.Stop;
        CoroutineManager.Instance.StopCoroutine("iipsLoop");
        yield return new WaitForEndOfFrame();
        DestroyManager();

        // updateType must be set before GetApkUpdateConfig runs, because that method reads it to
        // choose the extraction config.
        if (isDecRes)
        {
            GlobalVariables.updateType = VersionUpdateType.TypeDecRes;
        }
        else
        {
            ReportProtocol.ReportLoginStep(10);
            GlobalVariables.updateType = VersionUpdateType.TypeCode;
        }

        string config = GetApkUpdateConfig();
        Log.D(ELogTag.Login, "VersionUpdateControl UpdateCode config:{0}.", config);

        // Each run gets a fresh factory, callback object and manager, with this instance set as
        // StubCallback on the callback given to the manager.
        _versionMgrFactory = new IIPSMobile.IIPSMobileVersion();

        _versionCallBack = new UpdateCallBack();
        _versionCallBack.StubCallback = this;

        _versionMgr = _versionMgrFactory.CreateVersionMgr(_versionCallBack, config);

        // A creation failure ends with VS_Fail, which OnVersionCheckFinished treats as retryable.
        if (_versionMgr == null)
        {
            GlobalVariables.errorCode = UNKNOW_ERR_CODE;
            Log.E(ELogTag.Login, "VersionUpdateControl UpdateCode _versionMgrFactory.CreateVersionMgr create failed errorCode is:{0}", GlobalVariables.errorCode);
            OnVersionCheckFinished(false, IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE.VS_Fail);
            yield break;
        }
        // A false result is reported with VS_Start, which OnVersionCheckFinished closes without
        // retry or dialog.
        bool ret = _versionMgr.MgrCheckAppUpdate();
        if (ret == false)
        {
            GlobalVariables.errorCode = _versionMgr.MgrGetVersionMgrLastError();
            Log.E(ELogTag.Login, "VersionUpdateControl UpdateCode _versionMgr.MgrCheckAppUpdate is false errorCode is:{0}", GlobalVariables.errorCode);
            OnVersionCheckFinished(false, IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE.VS_Start);
        }
        else
        {
            GlobalVariables.updateSpeed = _versionMgr.MgrGetActionDownloadSpeed();
            GlobalVariables.loopState = LoopState.Start;
            // From here, iipsLoop drives the manager by polling once per frame.
            CoroutineManager.Instance.StartCoroutine(iipsLoop());
        }
    }
    private IEnumerator UpdateRes()
    {
        ReportProtocol.ReportLoginStep(12);
        Log.D(ELogTag.Login, "VersionUpdateControl Start UpdateRes.");
        // Unlike UpdateCode this keeps the previous variables, so progress carries over from the
        // code update; errorCode is cleared because iipsLoop needs it at 0 to keep running.
        GlobalVariables.errorCode = 0;
        GlobalVariables.loopState = LoopState.Stop;
        CoroutineManager.Instance.StopCoroutine("iipsLoop");
        yield return new WaitForEndOfFrame();
        DestroyManager();

        GlobalVariables.updateType = VersionUpdateType.TypeRes;

        // The config carries LocalResVersion as the current version; the creation and check
        // sequence that follows matches UpdateCode.
        string config = GetResUpdateConfig();
        Log.D(ELogTag.Login, "VersionUpdateControl UpdateRes config:{0}.", config);

        _versionMgrFactory = new IIPSMobile.IIPSMobileVersion();
        _versionCallBack = new UpdateCallBack();
        _versionCallBack.StubCallback = this;
        _versionMgr = _versionMgrFactory.CreateVersionMgr(_versionCallBack, config);

        if (_versionMgr == null)
        {
            GlobalVariables.errorCode = UNKNOW_ERR_CODE;
            Log.E(ELogTag.Login, "VersionUpdateControl UpdateRes _versionMgrFactory.CreateVersionMgr create failed errorCode is:{0}", GlobalVariables.errorCode);
            OnVersionCheckFinished(false, IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE.VS_Fail);
            yield break;
        }

        bool ret = _versionMgr.MgrCheckAppUpdate();
        if (ret == false)
        {
            GlobalVariables.errorCode = _versionMgr.MgrGetVersionMgrLastError();
            Log.E(ELogTag.Login, "VersionUpdateControl UpdateRes _versionMgr.MgrCheckAppUpdate is false errorCode is:{0}", GlobalVariables.errorCode);
            OnVersionCheckFinished(false, IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE.VS_Start);
        }
        else
        {
            GlobalVariables.updateSpeed = _versionMgr.MgrGetActionDownloadSpeed();
            GlobalVariables.loopState = LoopState.Start;
            CoroutineManager.Instance.StartCoroutine(iipsLoop());
        }
    }

    private IEnumerator iipsLoop()
    {
        Log.D(ELogTag.Login, "VersionUpdateControl iipsLoop is called.");

        // Loops once per frame while errorCode is 0, so OnError or a failed check ends it. The
        // isGetVersion flag from OnGetNewVersionInfo is consumed once to move the manager to its
        // next stage.
        while (GlobalVariables.errorCode == 0)
        {
            if (GlobalVariables.isGetVersion)
            {
                GlobalVariables.isGetVersion = false;
                if (_versionMgr != null)
                {
                    _versionMgr.MgrSetNextStage(true);
                }
                _startDownLoadTime = TimeHelper.CurrentTimeMeasured();
            }

            // Polling happens only in Start. Stop or either remind state ends the loop; any other
            // state keeps it looping without polling.
            if (_versionMgr != null && GlobalVariables.loopState == LoopState.Start)
            {
                _versionMgr.MgrPoll();
            }
            else if (GlobalVariables.loopState == LoopState.Stop ||
                GlobalVariables.loopState == LoopState.WiFiRemindSize ||
                GlobalVariables.loopState == LoopState.ForceRemindSize)
            {
                break;
            }
            yield return null;
        }

        yield return null;
    }

    private void ResetVariables()
    {
        // Puts all shared update state back to its start values; UpdateCode and WaitSwitch call
        // this, UpdateRes does not.
        GlobalVariables.progress = 0;
        GlobalVariables.updateSpeed = 0;
        GlobalVariables.isGetVersion = false;
        GlobalVariables.isUpdateSuccess = false;
        GlobalVariables.errorCode = 0;
        GlobalVariables.updateType = VersionUpdateType.Unknown;
        GlobalVariables.curStage = VERSIONSTAGE.VS_Start;
        GlobalVariables.preStage = VERSIONSTAGE.VS_Start;
        GlobalVariables.loopState = LoopState.Init;
        GlobalVariables.isNeedInstallApk = false;
        _startDownLoadTime = 0;
    }

    private void DestroyManager()
    {
        // Shuts down the manager before the factory deletes it, then detaches this instance from
        // the old callback object so it no longer points here.
        if (_versionMgr != null)
        {
            _versionMgr.MgrUnitVersionManager();
        }
        if (_versionMgrFactory != null)
        {
            _versionMgrFactory.DeleteVersionMgr();
        }
        if (_versionCallBack != null)
        {
            _versionCallBack.StubCallback = null;
            _versionCallBack = null;
        }
    }

    //fileSavePath: 下载保存cache路径，必须在cache路径下
    //serverList: 更新的服务器列表
    public static string GetApkUpdateConfig()
    {
        uint serviceID = 0;  // 接入的手q 应用宝
        string file = "happy28.ifs";
        string strConfig = string.Empty;
        // The extraction variant adds a first_extract section naming the file under
        // streamingAssetesPath; both variants keep diff config and temp files in fileSavePath.
        if (GlobalVariables.updateType == VersionUpdateType.TypeDecRes)
        {
            // Doubled braces produce literal JSON braces. The server list goes in without quotes,
            // so IIPSServerList must already be JSON text. Paths go inside quotes unescaped, so
            // they must not contain quotes or backslashes.
            strConfig = string.Format(@"{{
                ""m_update_type"":4,
                ""log_debug"":true,
                ""log_error"":true,
                ""basic_diffupdata"":
                {{
                    ""m_diff_config_save_path"" : ""{0}"",
                    ""m_diff_temp_path"" : ""{0}"",
                    ""m_nMaxDownloadSpeed"" : 10240000
                }},
				""first_extract"":
				{{
					""m_ifs_extract_path"":""{0}"",
					""m_ifs_res_save_path"":""{0}"",
					""filelist"":
					[
		 				{{
							""filepath"":""{3}"",
							""filename"":""{4}""
						}}
		 			]
				}},
                ""basic_version"":
                {{
                    ""m_protocol_version"":9,
                    ""m_retry_count"":10,
                    ""m_server_url_list"":{2},
                    ""m_app_id"" : 1,
                    ""m_service_id"":{5},
                    ""m_retry_interval_ms"":10,
                    ""m_connect_timeout_ms"":1000,
                    ""m_update_type"":4,
                    ""m_current_version_str"" : ""{1}""
                }}
            }}",
            GameConfig.fileSavePath, GameConfig.NumberVersion, GameConfig.IIPSServerList, GameConfig.streamingAssetesPath + file, file, serviceID); // basic的 curVersion必须写前面的主次修复四段式的版本
        }
        else
        {
            strConfig = string.Format(@"{{
                ""m_update_type"":4,
                ""log_debug"":true,
                ""log_error"":true,
                ""basic_diffupdata"":
                {{
                    ""m_diff_config_save_path"" : ""{0}"",
                    ""m_diff_temp_path"" : ""{0}"",
                    ""m_nMaxDownloadSpeed"" : 10240000
                }},
                ""basic_version"":
                {{
                    ""m_protocol_version"":9,
                    ""m_retry_count"":10,
                    ""m_server_url_list"":{2},
                    ""m_app_id"" : 1,
                    ""m_service_id"":{3},
                    ""m_retry_interval_ms"":10,
                    ""m_connect_timeout_ms"":1000,
                    ""m_update_type"":4,
                    ""m_current_version_str"" : ""{1}""
                }}
            }}",
            GameConfig.fileSavePath, GameConfig.NumberVersion, GameConfig.IIPSServerList, serviceID); // basic的 curVersion必须写前面的主次修复四段式的版本
        }
        return strConfig;
    }

    public static string GetResUpdateConfig()
    {
        uint serviceID = 0;  // 接入的手q 应用宝
        // fileSavePath holds the downloaded ifs, extractPath receives the extracted files, and
        // LocalResVersion is the current version. A successful resource update therefore has to
        // store the new LocalResVersion for the next check to start from it.
        string config = string.Format(@"
			{{
				""m_update_type"":5,
				""basic_version"":
				{{
					""m_protocol_version"":9,
                    ""m_retry_count"":10,
					""m_server_url_list"":{1},
                    ""m_app_id"" : 1,
					""m_service_id"":{4},
					""m_retry_interval_ms"":10,
					""m_connect_timeout_ms"":1000,
					""m_update_type"":5,
                    ""m_current_version_str"" : ""{3}""
				}},
				""full_diff"":
				{{
					""m_ifs_save_path"":""{0}"",
					""m_file_extract_path"":""{2}""
				}}	
			}}", GameConfig.fileSavePath, GameConfig.IIPSServerList, GameConfig.extractPath, GameConfig.LocalResVersion, serviceID);


        return config;
    }

    private void OnVersionCheckFinished(bool result, VERSIONSTAGE curVersionStage = VERSIONSTAGE.VS_Fail, uint errorCode = 0)
    {
        Log.D(ELogTag.Login, "VersionUpdateControl OnVersionCheckFinished, result:{0}, curVersionStage:{1}, errorCode:{2}",
            result, curVersionStage, GlobalVariables.errorCode);

        string strResult = result ? "success" : "failed";

        // The manager is stopped first in every case; the branches below may then start a new one
        // or destroy it.
        if (_versionMgr != null)
        {
            _versionMgr.MgrUnitVersionManager();
        }

        // 如果IIPSMobile发生错误  保持默认值 cache_path  VS_Fail
        if (!result && curVersionStage != VERSIONSTAGE.VS_Start)
        {
            // 增加一次重新下载的机会 重新下载文件总大小不变 只会在刚刚下载的文件处跑 已经下载完的文件不会跑 看下进度条是否变化
            if (RestartNum > 0)
            {
                // RestartNum starts at 1, so the first such failure restarts silently. Later
                // failures go to the dialog, since nothing in this class raises the count again.
                RestartNum--;
                StartUpdate(_callBack, _isDecRes, _isUpdateRes);
            }
            else
            {
                if (LoginInTipsUI.Instance != null)
                {
                    // The handler runs later, when the dialog is clicked, so it sees
                    // _bNeedClearCach as set by the GetErrStr call just below. "confirm" restarts
                    // the update; any other answer closes the flow as failed.
                    LoginInTipsUI.Instance.ClickDlg = (str) =>
                    {
                        if (_bNeedClearCach)
                        {
                            Application.Quit();
                        }
                        else
                        {
                            if (str.Equals("confirm"))
                            {
                                PlayerPerformanceReport.GetInstance().UploadLoginUpdateErrOp((byte)1);
                                StartUpdate(_callBack, _isDecRes, _isUpdateRes);
                            }
                            else if (_versionUpdate)
                            {
                                PlayerPerformanceReport.GetInstance().UploadLoginUpdateErrOp((byte)2);
                                CoroutineManager.Instance.StartCoroutine(WaitSwitch(false));
                            }
                        }
                    };

                    // GetErrStr can delete fileSavePath as a side effect.
                    string errStr = GetErrStr(GlobalVariables.errorCode);
                    errStr = errStr == string.Empty ? "更新失败，确定重试？" : errStr;
                    LoginInTipsUI.Instance.Refresh(errStr, true);
                }

                // Makes iipsLoop exit on its next pass.
                GlobalVariables.loopState = LoopState.Stop;

                int errCode = int.Parse(GlobalVariables.errorCode.ToString());
                // 提示重试次数 failed 异常赌错误码 合理用法 把自定义错误码和底层提供的错误码区分开
                PlayerPerformanceReport.GetInstance().UploadUpdateErrCode(GlobalVariables.updateType.ToString(), errCode);
            }
        }
        else if (!result)
        {
            // A VS_Start failure, meaning MgrCheckAppUpdate returned false, fails at once without
            // retry or dialog.
            GlobalVariables.loopState = LoopState.Stop;
            CoroutineManager.Instance.StartCoroutine(WaitSwitch(false));
        }
        else
        {
            // _startDownLoadTime stays 0 when iipsLoop never consumed isGetVersion, and that case
            // fails the second check below, so no time is reported.
            int downLoadTime = TimeHelper.CurrentTimeMeasured() - _startDownLoadTime;
            if (downLoadTime > 0 && _startDownLoadTime > 500)
            {
                PlayerPerformanceReport.GetInstance().UploadDownLoadTime(GlobalVariables.updateType.ToString(), downLoadTime);
            }
            switch (GlobalVariables.updateType)
            {
                case VersionUpdateType.TypeCode:
                    Log.D(ELogTag.Login, "VersionUpdateControl OnVersionCheckFinished CodeUpdate is ok.");
                    // The code update is followed by the resource update; UpdateRes keeps the
                    // progress and the same UI.
                    CoroutineManager.Instance.StartCoroutine(UpdateRes());
                    break;
                case VersionUpdateType.TypeRes:
                case VersionUpdateType.TypeDecRes:
                    Log.D(ELogTag.Login, "VersionUpdateControl OnVersionCheckFinished updateType is:{0} is ok.", GlobalVariables.updateType);
                    // Res 或者 资源文件 增量下载完成
                    if (GlobalVariables.updateType == VersionUpdateType.TypeDecRes)
                    {
                        // After an extraction, the bundled IFSVersion becomes the local resource
                        // version, and the app version it was extracted for is saved. A normal
                        // resource update stores the server version recorded by
                        // OnGetNewVersionInfo instead.
                        GameSetting.SaveStringData("DecIFSAPKVersion", GameConfig.NumberVersion);  // 数据
                        GameSetting.SaveStringData("LocalResVersion", GameConfig.IFSVersion);
                        GameConfig.LocalResVersion = GameConfig.IFSVersion;
                    }
                    else
                    {
                        GameSetting.SaveStringData("LocalResVersion", GameConfig.PocketSvrResVersion);  // 数据
                        GameConfig.LocalResVersion = GameConfig.PocketSvrResVersion;
                    }
                    Log.I(ELogTag.NetSys, "DecIFSAPKVersion: " + GameSetting.LoadStringData("DecIFSAPKVersion"));  // 数据
                    Log.I(ELogTag.NetSys, "LocalResVersion: " + GameSetting.LoadStringData("LocalResVersion"));  // 数据

                    GlobalVariables.loopState = LoopState.Stop;
                    CoroutineManager.Instance.StartCoroutine(WaitSwitch(true));
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 协程延迟关闭界面 为了回头的统计
    /// </summary>
    /// <returns></returns>
    private IEnumerator WaitSwitch(bool isSuc)
    {
        Log.D(ELogTag.Login, "WaitSwitch is called isSuc is:{0}", isSuc);
        // The UI is hidden for both results; a success also removes downloaded APK files before
        // the short wait.
        if (_versionUpdate != null)
        {
            _versionUpdate.gameObject.SetActive(false);
        }

        if (isSuc)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(GameConfig.fileSavePath);
                foreach (FileInfo fi in dir.GetFiles())
                {
                    // The extension is the text after the last dot; a name without a dot yields
                    // the whole name, so a file named just "apk" also matches.
                    string exname = fi.Name.Substring(fi.Name.LastIndexOf(".") + 1);
                    if (exname == "apk")
                    {
                        // The path is built by concatenation, so fileSavePath must end with a
                        // directory separator.
                        File.Delete(GameConfig.fileSavePath + fi.Name);
                        Log.D(ELogTag.Apollo, "WaitSwitch is called Delete File: .", GameConfig.fileSavePath + fi.Name);
                    }
                }
            }
            catch (Exception e)
            {
                // 这里如果出现异常
                PlayerPerformanceReport.GetInstance().UploadWhiteCheckVersionErr(4);
                Log.E(ELogTag.Login, "删除文件失败：{0}，Exception: {1}", GameConfig.fileSavePath, e.Message);
            }

            // 额外多等0.1s 等thisTime的进度回调到100f
            yield return new WaitForSeconds(0.1f);
        }

        // Cleanup runs for both results, so iipsLoop is stopped, the manager destroyed and
        // updateType cleared before the caller's delegate runs.
        ResetVariables();
        CoroutineManager.Instance.StopCoroutine("iipsLoop");
        DestroyManager();
        GlobalVariables.updateType = VersionUpdateType.Unknown;
        // 回调
        CallBackUpdate(isSuc);
        yield return null;
    }

    //检查错误码
    public string GetErrStr(uint errorCode)
    {
        string str = string.Empty;
        // The flag is reset on every call and set only for the error types marked below.
        _bNeedClearCach = false;

        // For errorCode 0, no lookup happens and the result is just the retry question.
        if (errorCode > 0)
        {
            IIPSMobile.IIPSMobileErrorCodeCheck errorCodeCheck = new IIPSMobile.IIPSMobileErrorCodeCheck();
            IIPSMobile.IIPSMobileErrorCodeCheck.ErrorCodeInfo info = errorCodeCheck.CheckIIPSErrorCode(int.Parse(errorCode.ToString()));
            IIPSMobile.IIPSMobileErrorCodeCheck.error_type errType = (IIPSMobile.IIPSMobileErrorCodeCheck.error_type)info.m_nErrorType;

            #region 增量更新过程中，遇到错误码的处理

            switch (errType)
            {
                case IIPSMobile.IIPSMobileErrorCodeCheck.error_type.error_type_network:
                    str = "网络异常，请在网络正常状态重启游戏更新。";
                    break;
                case IIPSMobile.IIPSMobileErrorCodeCheck.error_type.error_type_net_timeout:
                    str = "网络超时，请在网络正常状态重启游戏更新。";
                    break;
                case IIPSMobile.IIPSMobileErrorCodeCheck.error_type.error_type_device_hasno_space:
                    str = "磁盘空间不足，请提供充足的sd卡空间，然后再启动游戏。";
                    break;
                case IIPSMobile.IIPSMobileErrorCodeCheck.error_type.error_type_other_system_error:
                    // These types, and any unmatched type, set _bNeedClearCach. That deletes the
                    // download directory below and makes the dialog quit the application.
                    _bNeedClearCach = true;
                    str = "没权限，或磁盘问题，请重启手机。";
                    break;
                case IIPSMobile.IIPSMobileErrorCodeCheck.error_type.error_type_other_error:
                    _bNeedClearCach = true;
                    str = "系统未知错误，请重启手机。";
                    break;
                case IIPSMobile.IIPSMobileErrorCodeCheck.error_type.error_type_cur_version_not_support_update:
                    str = "当前版本不支持更新，请到应用宝上下载最新版本。";
                    break;
                case IIPSMobile.IIPSMobileErrorCodeCheck.error_type.error_type_can_not_sure:
                    _bNeedClearCach = true;
                    str = "请检查网络，和磁盘空间后再重启更新。";
                    break;
                default:
                    _bNeedClearCach = true;
                    str = "系统未知错误，请重启游戏。";
                    break;
            }
            #endregion

        }
        // The retry question is appended to every message, including the empty one for errorCode
        // 0.
        str += "是否重试？";
        Log.D(ELogTag.Login, "VersionUpdateControl GetErrStr, str:{0}", str);

        if (_bNeedClearCach)
        {
            try
            {
                Log.D(ELogTag.Login, "VersinUpdateControl _bNeedClearCach ");
                // Recursively deletes the whole download cache; exceptions are swallowed so the
                // dialog still appears.
                Directory.Delete(GameConfig.fileSavePath, true);
            }
            catch (System.Exception)
            {
            }
        }
        return str;
    }

    private void CallBackUpdate(bool updateSuc)
    {
        // Does nothing when StartUpdate was given a null delegate.
        if (_callBack != null)
        {
            _callBack(updateSuc); //委托的使用
        }
    }
}
