/*
 * Holds static client settings: fixed service addresses, update and login values, mutable fields
 * other code fills in, and version strings built from the Version class. IsIOSCheckVersion
 * compares NumberVersion with iosCheckVersion through CompareVersionStr, and InfoCache reads it to
 * skip storing VIP data. LocalResVersion prefers a stored value and otherwise falls back to the
 * IFS resource version. Android asset paths and download folders are rebuilt on every read.
 */
using System;
using UnityEngine;


public class GameConfig
{
    public const uint TssGameID = 2088;

    public static string stopsrvTip = "服务器正在停机维护，请您稍后再尝试登陆，谢谢！";
    public static uint PocketStopSvrEndTime = 0;
    public static int PokcetTimeGap4FreqencyLoginFail = 0;
    public static int PokcetTimeGap4FreqencyLoginFailEx = 4 * 10;

    public static string UpdateVersionTips = "[FFFFFF]本次更新将开放新的内容：[-][9ed0ff]\n" +
                                             "1.修复部分bug\n" + 
                                             "2.更新还可以获得礼包哦[-]\n" +
                                             "更新版本（0M）可体验最新游戏内容，是否更新？";
    public static string PocketSvrResVersion = string.Empty;
    public static string PocketSvrApkVersion = string.Empty;

    public static ELogLevel LogLvl;

    //App apk下载地址
    public static string appStoneUrl = string.Empty;
    public static uint apkForce = 1;
    public static uint ifsForce = 1;
    public static uint MaxRemindSize = 500 * 1024;
    private static string _LocalResVersion = string.Empty;

    public static bool IsReportBeacon = true;
    public static bool IsReportProtocol = true;
    public static string Html5ActivityUrl = string.Empty;

    public static string iosCheckVersion = string.Empty;
    public static string iosCheckGameHallAddr = string.Empty;

    public static bool WiFiRemind = true;
    public static bool IsUseHttpDns = false;

    public static uint HallRelaRankID = 1;


    public static bool IsIOSCheckVersion
    {
        get
        {
            // True only when the two strings compare equal. With iosCheckVersion left empty the
            // result is false, because NumberVersion always contains a dot and so never equals an
            // empty string.
            return CompareVersionStr(NumberVersion, iosCheckVersion) == 0;
        }
    }

    public static string NumberVersion
    {
        get
        {
            // Joins name and code with a dot: name 1.2 and code 5 give 1.2.5, the dotted form
            // CompareVersionStr splits apart.
            return Version.VersionName + "." + Version.VersionCode;
        }
    }

    public static string IFSVersion
    {
        get
        {
            return Version.IFSResVersion;
        }
    }

    public static string BuildDate
    {
        get
        {
            return Version.Date;
        }
    }

    public static string LocalResVersion
    {
        get
        {
            //此处加判断仅仅是为了解决重新登录失败版本号丢失问题
            if (_LocalResVersion != string.Empty)
            {
                 return _LocalResVersion;
            }
            // Reached while nothing has been stored, or after string.Empty is assigned, which
            // brings back the IFS fallback.
            return IFSVersion;

        }

        set
        {
             _LocalResVersion = value;
        }
    }
    //服一登录地址
    public static string GameHallAddr
    {
        get
        {
            return "gamehall.example";
        }
    }

    //iips服务器列表
    public static string IIPSServerList
    {
        get
        {
            // A JSON array literal of host:port strings, returned as text for the caller to parse.
            return "[\"iips.gamehall.example:20001\",\"iips.gamehall.example:20003\",\"iips.gamehall.example:20005\",\"203.0.113.88:20001\",\"203.0.113.88:20003\",\"203.0.113.88:20005\"]";

        }
    }

    public static string CDNAddr
    {
        get
        {
             // The base address ends with a slash, so relative resource paths can be appended
             // directly.
             return "http://cdn.gamehall.example/happy28/Internet/" ;
            
        }
    }

    public static string CGIAddr
    {
        get
        {
                 // The version server's address: the setting POCKET_VERSION_URL, else the built-in one.
                 return Environment.GetEnvironmentVariable("POCKET_VERSION_URL") ?? "http://version.gamehall.example/Happy28QueryVersion";
            
        }
    }

    public static string MidasPayEnvironment
    {
        get
        {
            return "release";
        }
    }

    public static bool UseGalsatorDebugAuth
    {
        get
        {
            return false;
        }
    }

    public static string streamingAssetesPath
    {
        get
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (null == unityPlayer)
                return null;

            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            if (null == currentActivity)
                return null;

            AndroidJavaObject CuIIPSMobileObj = new AndroidJavaObject("cu_iipsmobile.CuIIPSMobile");
            if (null == CuIIPSMobileObj)
                return null;

            string path = CuIIPSMobileObj.Call<string>("GetApkAbsPath", currentActivity);
            // The helper's literal reply "error" counts as failure and yields null instead of an
            // address.
            if (path == "error")
                return null;
            else
                return "apk://" + path + "?assets/";
        }
    }

    //由于减小游戏初始安装包，从服务器下载全量包时，将zip 和 解压后的文解压到以下两个路径
    public static string fileSavePath
    {
        get
        {
            // This property and extractPath return the same folder under persistentDataPath, so
            // the downloaded zip and its extracted files share one directory.
            string path = Application.persistentDataPath + "/DownLoadAssets/";

            return path;            
        }
    }

    public static string extractPath
    {
        get
        {
            string path = Application.persistentDataPath + "/DownLoadAssets/";
            return path;
        }
    }
    /// <summary>  
    /// 比较版本号字符串(0代表字符串相等，1代表字符串①大于字符串②，-1代表字符串①小于字符串②)  
    /// </summary>  
    /// <param name="str1">版本号字符串①</param>  
    /// <param name="str2">版本号字符串②</param>  
    /// <returns>0代表字符串相等，1代表字符串①大于字符串②，-1代表字符串①小于字符串②</returns>  
    public static int CompareVersionStr(string str1, string str2)
    {
        //判断字符串是否相等  
        if (str1.CompareTo(str2) == 0)
        {
            return 0;
        }
        // Empty strings skip the numeric compare and always count as smaller
        // unless they are identical.
        if (str1.Length > 0 && str2.Length > 0)
        {
            // Example: "1.10" against "1.9" are unequal strings. They split into [1,10] and [1,9],
            // and the first parts tie at 1. Then 10 > 9 returns 1, whereas plain string order
            // ranks "1.10" lower.
            string[] versionArray1 = str1.Split('.');
            string[] versionArray2 = str2.Split('.');
            for (int i = 0; i < versionArray1.Length; i++)
            {
                // Only positions present in both arrays are compared.
                if (versionArray2.Length > i)
                {
                    // Every compared part must parse as an int, or int.Parse throws
                    // FormatException; "1.2a" fails this way.
                    if (int.Parse(versionArray1[i]) > int.Parse(versionArray2[i]))
                    {
                        return 1;
                    }
                    else if (int.Parse(versionArray1[i]) < int.Parse(versionArray2[i]))
                    {
                        return -1;
                    }
                }
            }
        }
        return -1;
    }  
}
