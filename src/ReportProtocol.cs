/*
 * Collects client report records, merges them by log name and posts them to a report server in the
 * background. The Report* helpers build GeneralReport records, each with five header fields taken
 * from the static login values and then eight numeric fields. They pass these to Request, which
 * queues them in OriginalParamList when both reporting flags allow it. Init sets the login values
 * and starts SendRequest on the coroutine manager. Each round, MergeReport moves queued records
 * into MergedParamMap, joining same-named contents with "#"; then up to five entries are posted
 * and the successful ones dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Apollo;

public class ReportProtocol
{

    /// <summary>
    /// Checked before each post in SendRequest, so a round sends at most this many log names,
    /// whether or not they succeed; the rest wait for a later round.
    /// </summary>
    private int MEANWHILE_SEND_PARAM_MAX_NUM = 5;              //同时发送参数的最大数量
    private const float SEND_TIME_SPACING = 5f;               //发送数据的时间间距  单位：秒
    /// <summary>
    /// For example, an entry of 480 characters plus a record of 20 gives 500, which is not under
    /// 490, so that record stays queued.
    /// </summary>
    private const int MERGED_REPORT_CONTENT_MAX_NUM = 490;    //合并到reportContent字段中的最大字符数量

    private LinkedList<Parameter> OriginalParamList = new LinkedList<Parameter>();        //原始参数列表
    /// <summary>
    /// Keyed by logName. An entry stays here until a post of it succeeds, and MergeReport keeps
    /// appending to it meanwhile.
    /// </summary>
    private Dictionary<string, string> MergedParamMap = new Dictionary<string, string>(); //合并后的参数列表

    private const string MERGE_PARAM_SPLIT_FLAG = "#";        //使用“#”作为合并logContent的分隔符
    private const string PARAM_INTERNAL_SPLIT_FLAG = "|";     //用于拆分logContent参数的分割符
    // The report server's address: the setting POCKET_REPORT_URL, else the built-in one.
    private static string url { get { return Environment.GetEnvironmentVariable("POCKET_REPORT_URL") ?? "http://clientreport.example/ClientReport"; } }
    public static string OpenID { get; private set; }
    public static string GameAppID { get; private set; }
    public static int PlatID { get; private set; }
    public static int ZoneAreaID { get; private set; }
    public static int GameVersion { get; private set; }
    private static ReportProtocol _instance = null;
    public static ReportProtocol Inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ReportProtocol();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Static gate read by Request and the Report* helpers; Init turns it on and SetEnable can turn
    /// it off again.
    /// </summary>
    static bool _enable;

    IEnumerator _sendRequestEnumerator;

    public void Init(string openID, ApolloPlatform loginPlatform)
    {
        Log.D(ELogTag.ReportProtocol, "ReportProtocol->Init() openID=" + openID + "  loginPlatform=" + loginPlatform);
        _enable = true;
        PlatID = 1;
        if (_enable)
        {
            CoroutineManager cm = CoroutineManager.Instance;
            // A repeated Init stops the running loop and starts the same enumerator again instead
            // of creating a second one.
            if (_sendRequestEnumerator == null)
            {
                _sendRequestEnumerator = SendRequest();
            }
            else
            {
                cm.StopCoroutine(_sendRequestEnumerator);
            }
            cm.StartTaskNotQueue(_sendRequestEnumerator);
        }
        // For other platforms the method returns here. PlatID is already 1 and the loop is already
        // running, while OpenID, GameAppID, ZoneAreaID and GameVersion keep their earlier values.
        if (loginPlatform != ApolloPlatform.QQ && loginPlatform != ApolloPlatform.Wechat) return;

        ZoneAreaID = 0;
        OpenID = openID;
        // Int32.Parse throws if VersionCode is not integer text, which ends Init after the loop
        // has started.
        GameVersion = Int32.Parse(Version.VersionCode);

        if (loginPlatform == ApolloPlatform.QQ)
        {
            GameAppID = "YOUR_QQ_APP_ID";
        }
        else
        {
            GameAppID = "YOUR_WECHAT_APP_ID";
        }
        Log.D(ELogTag.ReportProtocol, String.Format("ReportProtocol->Init() finish zoneAreaID={0}  Version={1}  AppID={2}  PlatID={3}", ZoneAreaID, GameVersion, GameAppID, PlatID));
    }

    /// <summary>
    /// 游戏框架中的退出方法中调用此方法
    /// </summary>
    public void Uninit()
    {
        if (_sendRequestEnumerator != null)
        {
            CoroutineManager.Instance.StopCoroutine(_sendRequestEnumerator);
        }
    }

    public static void SetEnable(Boolean enable)
    {
        _enable = enable;
    }

    public void Request(Parameter obj)
    {
        if (!_enable) return;
        // Records are only queued here; merging and sending happen in SendRequest's next round.
        if (GameConfig.IsReportProtocol)
        {
            this.OriginalParamList.AddLast(obj);
            Log.D(ELogTag.ReportProtocol, "Request report LogName=" + obj.logName + ",Content=" + obj.GetStrContent());
        }
    }

    IEnumerator SendRequest()
    {
        // The first round runs one second after the loop starts, and later rounds run five seconds
        // apart.
        yield return new UnityEngine.WaitForSeconds(1);
        UTF8Encoding encoding = new UTF8Encoding();
        Hashtable postHeader = new Hashtable();
        List<string> removeKeys = new List<string>();
        while (true)
        {
            MergeReport();
            int count = 0;
            //根据MergedParamMap发送合并上报
            Dictionary<string, string>.KeyCollection keys = this.MergedParamMap.Keys;
            removeKeys.Clear();
            foreach (string key in keys)
            {
                if (count >= MEANWHILE_SEND_PARAM_MAX_NUM)
                {
                    break;
                }
                if (!MergedParamMap.ContainsKey(key)) continue;
                string value = this.MergedParamMap[key];
                if (value == null) continue;

                // The body is form-style text such as
                // LogName=CLIENT_GENERAL_REPORT_BILL&LogContent=a|b|...#c|d|..., encoded as UTF-8.
                string reqParams = "LogName=" + key + "&LogContent=" + value;
                postHeader.Clear();
                postHeader.Add("Content-Type", "text/json");
                postHeader.Add("Content-Length", reqParams.Length);

                Log.D(ELogTag.ReportProtocol, "Send report LogContent length=" + value.Length + "  ,content=" + reqParams);
                UnityEngine.WWW request = new UnityEngine.WWW(url, encoding.GetBytes(reqParams), postHeader);
                // Yielding on the WWW pauses the loop until that request finishes, so posts go out
                // one at a time.
                yield return request;
                if (request.error == null)
                {
                    if (!removeKeys.Contains(key))
                    {
                        removeKeys.Add(key);
                    }
                    Log.D(ELogTag.ReportProtocol, "ReportProtocol report success");
                }
                else
                {
                    // A failed key stays in the map and is tried again in a later round, possibly
                    // with more content merged into it.
                    Log.D(ELogTag.ReportProtocol, "ReportProtocol report fail error=" + request.error);
                }
                // Failures count toward the per-round limit too.
                count++;
            }
            //删除已经成功发送的数据
            foreach (string key in removeKeys)
            {
                // Removal waits until the enumeration ends because changing a Dictionary while
                // enumerating its Keys throws.
                this.MergedParamMap.Remove(key);
            }
            yield return new UnityEngine.WaitForSeconds(SEND_TIME_SPACING);
        }
    }


    void MergeReport()
    {
        var node = this.OriginalParamList.First;

        LinkedListNode<Parameter> tmpNode = null;
        while (node != null)
        {
            tmpNode = node;
            // The next node is taken before the current one may be removed, since a removed node's
            // Next is null.
            node = node.Next;
            if (MergedParamMap.ContainsKey(tmpNode.Value.logName))
            {
                // A record that doesn't fit stays queued. It is merged in a later pass, after its
                // log name has been sent and removed from the map.
                if ((MergedParamMap[tmpNode.Value.logName].Length + tmpNode.Value.GetStrContent().Length) < MERGED_REPORT_CONTENT_MAX_NUM)
                {
                    MergedParamMap[tmpNode.Value.logName] += (MERGE_PARAM_SPLIT_FLAG + tmpNode.Value.GetStrContent());
                    OriginalParamList.Remove(tmpNode);
                }
            }
            else
            {
                // A log name's first record goes in without a length check.
                MergedParamMap.Add(tmpNode.Value.logName, tmpNode.Value.GetStrContent());
                OriginalParamList.Remove(tmpNode);
            }
        }
    }


    public class Parameter
    {
        public List<string> logContent = new List<string>();
        public TYPEID typeID;
        public string logName;
        private string strContent;

        /// <summary>
        /// Header values are copied from the statics at construction, so a record built before Init
        /// carries null or 0 there. String.Join writes a null entry as empty text.
        /// </summary>
        public Parameter()
        {

            logContent.Add(ReportProtocol.GameAppID);                  //iGameAppId : String  游戏appId
            logContent.Add(ReportProtocol.PlatID.ToString());          //iPlatId : UInt64  平台id
            logContent.Add(ReportProtocol.ZoneAreaID.ToString());      //iZoneArea : UInt64  固定为0
            logContent.Add(ReportProtocol.OpenID);                     //sOpenId : String  open_id
            logContent.Add(ReportProtocol.GameVersion.ToString());     //iGameVersion : UInt64  游戏版本
        }

        /// <summary>
        /// 将logContent转换为分隔符分割的字符串，用于做logContent合并存储
        /// </summary>
        public string GetStrContent()
        {
            // The result is cached after the first call, and MergeReport calls this several times
            // per record; fields added to logContent afterwards don't appear.
            if (this.strContent != null)
            {
                return this.strContent;
            }
            this.strContent = string.Empty;
            this.strContent += String.Join(PARAM_INTERNAL_SPLIT_FLAG, this.logContent.ToArray());
            return this.strContent;
        }
    } // END Parameter


    public enum TYPEID
    {
        GENERALBILL = 1000,
    }

    public class GeneralReport : Parameter
    {
        private const int MAX_PARAMS_NUM = 8;
        public GeneralReport(params long[] paramList)
            : base()
        {
            this.typeID = TYPEID.GENERALBILL;
            this.logName = "CLIENT_GENERAL_REPORT_BILL";

            // For example, ReportFriendNum(12) passes 1 and 12, so six "0" entries follow, giving
            // 13 fields with the five header ones. Values past the eighth are dropped.
            int count = Math.Min(paramList.Length, MAX_PARAMS_NUM); //避免传过来超长
            for (int i = 0; i < count; i++)
            {
                logContent.Add(paramList[i].ToString());
            }
            int size = MAX_PARAMS_NUM - count; //不足8个的，用0补足
            for (int i = 0; i < size; i++)
            {
                logContent.Add("0");
            }
        }
    }


    public enum GeneralReportModuleID
    {
        FRIEND = 0x1,           //好友
        PROTOCOL = 0x2,         //协议
        LOGINSTEP = 0x3,        //登录下载
        PING = 0x4,             //PING
        POCKET_SHOOT_COUNT = 0x5,   //撞球上报
        SLOTS = 0x6,            //老虎机
    }

    ////////////////////////////
    #region 推广好友数量上报

    /// <summary>
    /// 推广好友数量上报
    /// </summary>
    public static void ReportFriendNum(int friendNum)
    {
        if (!_enable) return;
        ReportProtocol.Inst.Request(new ReportProtocol.GeneralReport((long)GeneralReportModuleID.FRIEND, friendNum));
    }

    #endregion


    ////////////////////////////
    #region 协议时长上报
    //框架没有按协议收发，请求并收到回包即协议时长，暂时放弃
    /// <summary>
    /// 协议实际
    /// </summary>
    public static void ReportProtocolTime(int protocolId, int time)
    {
    }
    #endregion


    ////////////////////////////
    #region 登录步骤各关键点上报
    /// <summary>
    /// 下载与登录步骤
    /// </summary>
    /// <param name="step"></param>
    /// 1点击游戏图标  2进lua前  3进lua  4画选服界面  5点击单服列表  6进主场景
    /// <param name="substep"></param>
    /// 子步骤，目前没有
    public static void ReportLoginStep(int step, int substep = 0)
    {
        if (!_enable) return;
        // For example, ReportLoginStep(2) sends 3, 2 and 0, followed by five zeros.
        ReportProtocol.Inst.Request(new ReportProtocol.GeneralReport((long)GeneralReportModuleID.LOGINSTEP, step, substep));
    }

    public static void ReportLoginStep(EnumLoginStep step, uint substep)
    {
        // The unsigned substep is cast to int before forwarding.
        ReportLoginStep((int)step, (int)substep);
    }

    #endregion

    ////////////////////////////
    #region ping值上报
    /// <summary>
    /// PING
    /// </summary>
    /// <param name="avg"></param>
    /// <param name="max"></param>
    /// <param name="min"></param>
    /// <param name="network"></param>
    /// 网络类型，如WIFI
    public static void ReportPing(int avg, int max, int min, int network)
    {
        if (!_enable) return;
        // The fields are module 4, then avg, max, min and network, padded with four zeros.
        ReportProtocol.Inst.Request(new ReportProtocol.GeneralReport((long)GeneralReportModuleID.PING, avg, max, min, network));
    }
    #endregion

    ////////////////////////////
    #region 老虎机打出的有效金币数上报

    public static void ReportSlots(int scene, long betNum)
    {
        if (!_enable) return;
        ReportProtocol.Inst.Request(new ReportProtocol.GeneralReport((long)GeneralReportModuleID.SLOTS, scene, betNum));
    }
    #endregion

}// END CLASS
