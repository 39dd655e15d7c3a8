using System;
using System.Collections;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class WhiteListCheck
{
    public enum AuthorizationState
    {
        NONE,
        DISABLE,
        ENABLE
    }

    static Action<AuthorizationState> _callBack = null;
    static Action _getVersionCallBack = null;
    bool getVersion = false;
    bool getXml = false;

    string streamingAssetesPath =
#if UNITY_ANDROID && !UNITY_EDITOR        
        "jar:file://" + Application.dataPath + "!/assets/";
#elif UNITY_IPHONE && !UNITY_EDITOR
        Application.dataPath + "/Raw/";
#else
         "file://" + Application.dataPath + "/StreamingAssets/";//这里有一个坑，jar里 /使用相对路径
#endif

    public void CheckAuthorization(Action<AuthorizationState> callBack)
    {
        ReportProtocol.ReportLoginStep(8);
        _callBack = callBack;
        Log.D(ELogTag.Login, "WhiteListCheck CheckAuthorization UIN :" + GameInfo.Instance().Uin); 
        if (GameInfo.Instance().LoginMode == LoginMode.QQ || GameInfo.Instance().LoginMode == LoginMode.WX)
        {
            LoadFile();
        }
    }

    public void GetGameVersion(Action callBack)
    {
        _getVersionCallBack = callBack;
        HttpHelper.GetResponseDataByJson(GameConfig.CGIAddr, null, OnGetVersionResult, null);
        GameTimer.GetInstance().Register("GetVersionTimeOut", 3000.0f, 1, delegate(int count, float second) {
            if (!getVersion)
            {
                HttpHelper.GetResponseDataByJson(GameConfig.CGIAddr, null, OnGetVersionResult, null);
                PlayerPerformanceReport.GetInstance().UploadWhiteCheckVersionErr(1);
                Action versionCallBack = _getVersionCallBack;
                _getVersionCallBack = null;
                versionCallBack?.Invoke();
            }
        });
    }

    void OnGetVersionResult(string result, Dictionary<string, object> jsonObjects)
	{
        if (jsonObjects != null)
        {
        GameTimer.GetInstance().UnRegister("GetVersionTimeOut");
        getVersion = true;                    
        string SvrApkVerList = string.Empty;
        string SvrResVerList = string.Empty;

        if (GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_IPHONE || GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_IPAD)
        {
            if (jsonObjects.ContainsKey("PocketSvrResVersionIOS"))
            {
                GameConfig.PocketSvrResVersion = System.Convert.ToString(jsonObjects["PocketSvrResVersionIOS"]);
            }
            if (jsonObjects.ContainsKey("PocketSvrApkVersionIOS"))
            {
                GameConfig.PocketSvrApkVersion = System.Convert.ToString(jsonObjects["PocketSvrApkVersionIOS"]);
            }
            if (jsonObjects.ContainsKey("PocketStopSvrEndTimeIOS"))
            {
                GameConfig.PocketStopSvrEndTime = System.Convert.ToUInt32(jsonObjects["PocketStopSvrEndTimeIOS"]);
            }
            if (jsonObjects.ContainsKey("appStoneUrl"))
            {
                GameConfig.appStoneUrl = "itms-apps://" + System.Convert.ToString(jsonObjects["appStoneUrl"]);
            }

            if (jsonObjects.ContainsKey("apkForceIOS"))
            {
                GameConfig.apkForce = System.Convert.ToUInt32(jsonObjects["apkForceIOS"]);
            }

            if (jsonObjects.ContainsKey("ifsForceIOS"))
            {
                GameConfig.ifsForce = System.Convert.ToUInt32(jsonObjects["ifsForceIOS"]);
            }

            if (jsonObjects.ContainsKey("apkNoForceVersionIOS"))
            {
                SvrApkVerList = System.Convert.ToString(jsonObjects["apkNoForceVersionIOS"]);
            }
            if (jsonObjects.ContainsKey("ifsNoForceVersionIOS"))
            {
                SvrResVerList = System.Convert.ToString(jsonObjects["ifsNoForceVersionIOS"]);
            }
            if (jsonObjects.ContainsKey("MaxRemindSizeIOS"))
            {
                GameConfig.MaxRemindSize = System.Convert.ToUInt32(jsonObjects["MaxRemindSizeIOS"]);
            }
            if (jsonObjects.ContainsKey("stopTipsIOS"))
            {
                GameConfig.stopsrvTip = System.Convert.ToString(jsonObjects["stopTipsIOS"]);
            }
            if (jsonObjects.ContainsKey("iosCheckVersion"))
            {
                GameConfig.iosCheckVersion = System.Convert.ToString(jsonObjects["iosCheckVersion"]);
            }
            if (jsonObjects.ContainsKey("iosCheckGameHallAddr"))
            {
                GameConfig.iosCheckGameHallAddr = System.Convert.ToString(jsonObjects["iosCheckGameHallAddr"]);
            }
            if (jsonObjects.ContainsKey("UpdateVersionTipsIOS"))
            {
                GameConfig.UpdateVersionTips = System.Convert.ToString(jsonObjects["UpdateVersionTipsIOS"]);
            }
            string SkipUnityCleanup = "iosSkipUnityCleanup";
            if (jsonObjects.ContainsKey(SkipUnityCleanup))
            {
                PlayerPrefs.SetInt(SkipUnityCleanup, System.Convert.ToInt32(jsonObjects[SkipUnityCleanup]));
                PlayerPrefs.Save();
            }

        }
        else
        {
            if (jsonObjects.ContainsKey("PocketSvrResVersion"))
            {
                GameConfig.PocketSvrResVersion = System.Convert.ToString(jsonObjects["PocketSvrResVersion"]);
            }
            if (jsonObjects.ContainsKey("PocketSvrApkVersion"))
            {
                GameConfig.PocketSvrApkVersion = System.Convert.ToString(jsonObjects["PocketSvrApkVersion"]);
            }
            if (jsonObjects.ContainsKey("PocketStopSvrEndTime"))
            {
                GameConfig.PocketStopSvrEndTime = System.Convert.ToUInt32(jsonObjects["PocketStopSvrEndTime"]);
            }
            if (jsonObjects.ContainsKey("apkForce"))
            {
                GameConfig.apkForce = System.Convert.ToUInt32(jsonObjects["apkForce"]);
            }
            if (jsonObjects.ContainsKey("ifsForce"))
            {
                GameConfig.ifsForce = System.Convert.ToUInt32(jsonObjects["ifsForce"]);
            }
            if (jsonObjects.ContainsKey("apkNoForceVersion"))
            {
                SvrApkVerList = System.Convert.ToString(jsonObjects["apkNoForceVersion"]);
            }
            if (jsonObjects.ContainsKey("ifsNoForceVersion"))
            {
                SvrResVerList = System.Convert.ToString(jsonObjects["ifsNoForceVersion"]);
            }
            if (jsonObjects.ContainsKey("MaxRemindSize"))
            {
                GameConfig.MaxRemindSize = System.Convert.ToUInt32(jsonObjects["MaxRemindSize"]);
            }
            if (jsonObjects.ContainsKey("stopTips"))
            {
                GameConfig.stopsrvTip = System.Convert.ToString(jsonObjects["stopTips"]);
            }
            if (jsonObjects.ContainsKey("UpdateVersionTips"))
            {
                GameConfig.UpdateVersionTips = System.Convert.ToString(jsonObjects["UpdateVersionTips"]);
            }
        }

        if (jsonObjects.ContainsKey("timeGap4FreqencyLoginFail"))
        {
            GameConfig.PokcetTimeGap4FreqencyLoginFail = Convert.ToInt32(jsonObjects["timeGap4FreqencyLoginFail"]);
        }
        if (jsonObjects.ContainsKey("timeGap4FreqencyLoginFailEx"))
        {
            GameConfig.PokcetTimeGap4FreqencyLoginFailEx = Convert.ToInt32(jsonObjects["timeGap4FreqencyLoginFailEx"]);
        }

        if (jsonObjects.ContainsKey("LogLvl"))
        {
            GameConfig.LogLvl = (ELogLevel)System.Convert.ToUInt32(jsonObjects["LogLvl"]);
        }

        if (jsonObjects.ContainsKey("IsReportBeacon"))
        {
            GameConfig.IsReportBeacon = Convert.ToUInt32(jsonObjects["IsReportBeacon"]) == 0 ? false : true;
        }

        if (jsonObjects.ContainsKey("IsReportProtocol"))
        {
            GameConfig.IsReportProtocol = Convert.ToUInt32(jsonObjects["IsReportProtocol"]) == 0 ? false : true;
        }
            if (jsonObjects.ContainsKey("Html5ActivityEntry"))
            {
                GameConfig.Html5ActivityUrl = System.Convert.ToString(jsonObjects["Html5ActivityEntry"]);
            }

            if (jsonObjects.ContainsKey("IsUseHttpDns"))
            {
                GameConfig.IsUseHttpDns = (Convert.ToUInt32(jsonObjects["IsUseHttpDns"]) == 0) ? false : true;
            }
            if ((GameConfig.apkForce == 0) && !IsListed(SvrApkVerList, GameConfig.NumberVersion))
		{
			GameConfig.apkForce = 1;
		}
		if ((GameConfig.ifsForce == 0) && !IsListed(SvrResVerList, GameConfig.LocalResVersion))
		{
			GameConfig.ifsForce = 1;
		}
            if (jsonObjects.ContainsKey("WiFiRemind"))
            {
                GameConfig.WiFiRemind = Convert.ToUInt32(jsonObjects["WiFiRemind"]) != 0 ? true : false;
            }
              
            if (jsonObjects.ContainsKey("HallRelaRankID")){
                UInt32 HallRelaRankID = Convert.ToUInt32(jsonObjects["HallRelaRankID"]);  
                GameConfig.HallRelaRankID = 2;
                if (GameConfig.HallRelaRankID <= 0)
                {
                    GameConfig.HallRelaRankID = 1;
                }
            }

            Log.D(ELogTag.Login, "WhiteListCheck CDNAddr is {0}", GameConfig.CDNAddr);
		    Log.D(ELogTag.Login, "WhiteListCheck LogLvl is {0}", GameConfig.LogLvl);
		    Log.D(ELogTag.Login, "WhiteListCheck PocketSvrApkVersion is {0}", GameConfig.PocketSvrApkVersion);
		    Log.D(ELogTag.Login, "WhiteListCheck PocketSvrResVersion is {0}", GameConfig.PocketSvrResVersion);
		    Log.D(ELogTag.Login, "WhiteListCheck Html5ActivityUrl is {0}", GameConfig.Html5ActivityUrl);
		    Log.D(ELogTag.Login, "WhiteListCheck WiFiRemind is {0}", GameConfig.WiFiRemind);
		    Log.D(ELogTag.Login, "WhiteListCheck stopsrvTip is {0}", GameConfig.stopsrvTip);
		    Log.D(ELogTag.Login, "WhiteListCheck UpdateVersionTips is {0}", GameConfig.UpdateVersionTips);
		    Log.D(ELogTag.Login, "WhiteListCheck apkForce is {0}", GameConfig.apkForce);
		    Log.D(ELogTag.Login, "WhiteListCheck ifsForce is {0}", GameConfig.ifsForce);
		    Log.D(ELogTag.Login, "WhiteListCheck Html5ActivityEntry is {0}", GameConfig.Html5ActivityUrl);
		    Log.D(ELogTag.Login, "WhiteListCheck WiFiRemind is {0}", GameConfig.WiFiRemind);
            Log.D(ELogTag.Login, "WhiteListCheck iosCheckGameHallAddr is {0}", GameConfig.iosCheckGameHallAddr);
            Log.D(ELogTag.Login, "WhiteListCheck HallRelaRankID is {0}", GameConfig.HallRelaRankID);

            AuthorizationState state = AuthorizationState.DISABLE;
		    IConfigLoader configLoader = new com.tencent.branevik.happy28.WhiteListCfgLoader();
            Asset asset = AssetManager.GetInstance().LoadAsset(configLoader.ConfigName, eAssetType.Config);
            if (asset != null && asset.Value != null)
            {
                TextAsset textAsset = asset.Value as TextAsset;
                if (textAsset != null && textAsset.bytes != null)
                {
                    byte[] buffer = textAsset.bytes;
                    configLoader.ReadDataFromXmlBuffer(ref buffer);
                    ArrayList whiteListArrayList = configLoader.GetConfigList();
                    for (int i = 0; i < whiteListArrayList.Count; i++)
                    {
                        com.tencent.branevik.happy28.TWhiteListCfg whiteListData = (com.tencent.branevik.happy28.TWhiteListCfg)whiteListArrayList[i];
                        if (whiteListData.QQUin == (long)GameInfo.Instance().Uin || whiteListData.WXUin == (long)GameInfo.Instance().Uin)
                        {
                            state = AuthorizationState.ENABLE;
                        }
                    }



                }
                else
                {
                    Log.W(ELogTag.ResourceSys, "LoadFile WhilteList error textAsset is null");
                }
            }
            else
            {
                Log.W(ELogTag.ResourceSys, "LoadFile WhilteList error asset is null {0}", configLoader.ConfigName);
            }


            if (state != AuthorizationState.ENABLE)
		    {
		    Log.GetInstance().SetLogLevel(ELogLevel.Infomative);
		    Log.GetInstance().SetLogLevelPanel(ELogLevel.Infomative);
		    Log.GetInstance().SetLogLevelConsole(ELogLevel.Infomative);
		    }
		    else
		    {
					Log.GetInstance ().SetLogLevel (GameConfig.LogLvl);
					Log.GetInstance ().SetLogLevelPanel (GameConfig.LogLvl);
					Log.GetInstance ().SetLogLevelConsole (GameConfig.LogLvl);
			}                

            _getVersionCallBack?.Invoke();
        }
    }

    /// <summary>
    /// Whether version stands in list as a whole entry, whatever separates the entries: "1.0.1" is
    /// in "1.0.1;1.0.2" but not in "1.0.12".
    /// </summary>
    static bool IsListed(string list, string version)
    {
        return Regex.IsMatch(list, "(^|[^0-9.])" + Regex.Escape(version) + "($|[^0-9.])");
    }

    void LoadFile()
    {

        AuthorizationState state = AuthorizationState.DISABLE;
		IConfigLoader configLoader = new com.tencent.branevik.happy28.WhiteListCfgLoader();
        Asset asset = AssetManager.GetInstance().LoadAsset(configLoader.ConfigName, eAssetType.Config);
        if (asset != null && asset.Value != null)
        {
            TextAsset textAsset = asset.Value as TextAsset;
            if (textAsset != null && textAsset.bytes != null)
            {
                byte[] buffer = textAsset.bytes;
                configLoader.ReadDataFromXmlBuffer(ref buffer);
                ArrayList whiteListArrayList = configLoader.GetConfigList();
                for (int i = 0; i < whiteListArrayList.Count; i++)
                {
                    com.tencent.branevik.happy28.TWhiteListCfg whiteListData = (com.tencent.branevik.happy28.TWhiteListCfg)whiteListArrayList[i];
                    if (whiteListData.QQUin == (long)GameInfo.Instance().Uin || whiteListData.WXUin == (long)GameInfo.Instance().Uin)
                    {
                        state = AuthorizationState.ENABLE;
                    }
                }



            }
            else
            {
                Log.W(ELogTag.ResourceSys, "LoadFile WhilteList error textAsset is null");
            }
        }
        else
        {
            Log.W(ELogTag.ResourceSys, "LoadFile WhilteList error asset is null {0}", configLoader.ConfigName);
        }

        _callBack?.Invoke(state);

    }

    void AnalyzeWhiteList(AssetBundle ab)
    {
        AuthorizationState state = AuthorizationState.NONE;
        try
        {
            if (ab != null && ab.mainAsset != null)
            {
                TextAsset text = ab.mainAsset as TextAsset;
                ab.Unload(false);
                if (!string.IsNullOrEmpty(text.text))
                {
                    state = AuthorizationState.DISABLE;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(text.text);

                    XmlElement root = xmlDoc.DocumentElement;
                    string[] uinList = (root.ChildNodes[0] as XmlElement).GetAttribute("value").Trim().Split(',');
                    if (GameInfo.Instance().LoginMode == LoginMode.WX)
                    {
                        uinList = (root.ChildNodes[1] as XmlElement).GetAttribute("value").Trim().Split(',');
                    }

                    for (int i = 0; i < uinList.Length; i++)
                    {
                        if (uinList[i] == GameInfo.Instance().Uin.ToString())
                        {
                            state = AuthorizationState.ENABLE;
                            break;
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Log.E(ELogTag.Login, "WhiteListCheck  AnalyzeWhiteList error is:{0}", e.Message);
            PlayerPerformanceReport.GetInstance().UploadLoadAssetBundleErr("WhiteListError");
        }

        _callBack?.Invoke(state);

    }
}
