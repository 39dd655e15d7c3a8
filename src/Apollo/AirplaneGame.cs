/*
 * Connects the game to a native networking plugin and to an Android host lookup. HttpDnsWrapper
 * asks the current Unity activity to resolve a host. The answer comes back as text to
 * OnGetGameSvrHostResult, which packs the first IPv4 address into an integer for the plugin. If
 * that fails, it falls back to the configured hall address and the plugin's own DNS.
 * NetworkAdaptor allocates the static send and receive buffers, starts the plugin and its two
 * protocol proxies in a fixed order, and offers each received native packet to the lotus proxy
 * first and then to the tss proxy.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using blackjack.se.tencent.com;
using com.tencent.branevik.happy28;


namespace Apollo
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        /// <summary>
        /// The constructor takes a delegate type and stores nothing, so the attribute only marks a
        /// method.
        /// </summary>
        public MonoPInvokeCallbackAttribute(System.Type t) { }
    }
}

class HttpDnsWrapper
{

    /// <summary>
    /// Passes the host, the receiving object name and the callback method name to the activity. No
    /// result is returned here.
    /// </summary>
    public static void GetHostByName(string host, string callback)
    {
        Log.D(ELogTag.NetSys, "================================================HttpDnsWrapper begin " + host);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("GetHostByName", host, "GlobalObject", callback);
    }

    public static ulong ParseIp(string ip)
    {
        string[] iparry = new string[] { ip };
        if (ip.Contains(","))
        {
            iparry = ip.Split(',');
        }
        if (iparry[0] != null && iparry[0].Length > 0 && iparry[0] != string.Empty)
        {
            string[] x = iparry[0].Split('.');
            UInt64 toul = (Convert.ToUInt32(x[0])) + (Convert.ToUInt32(x[1]) << 8) + ((Convert.ToUInt32(x[2])) << 16) + ((Convert.ToUInt32(x[3])) << 24);
            return toul;
        }

        // An empty first entry gives 0, which callers treat as a failed lookup.
        return 0;
    }

    static public void OnGetGameSvrHostResult(string ip)
    {

        ulong ip1 = HttpDnsWrapper.ParseIp(ip);
        if (ip1 != 0)
        {
            Log.I(ELogTag.NetSys, "================================================OnGetGameSvrHostByName:" + ip + " ulong:" + ip1);
            NetworkAdaptor.SetGameHallDefaultAddr(ip1.ToString());
            NetworkAdaptor.IsUseGameHalSvrDns(false);
        }
        else
        {
            Log.I(ELogTag.NetSys, "================================================OnGetGameSvrHostByName failed, not use httpDns. error ip: " + ip);
            NetworkAdaptor.SetGameHallDefaultAddr(GameConfig.GameHallAddr);
            NetworkAdaptor.IsUseGameHalSvrDns(true);

        }
    }
}

public class NetworkAdaptor
{
    public NetworkAdaptorCallBack hallCallback;

    /// <summary>
    /// 2 * 1024 * 32 = 65536 bytes, used for both the managed receive array and the unmanaged send
    /// block.
    /// </summary>
    public static int bufferSize = 2 * 1024 * 32;
    public static byte[] recvBuffer;
    public static System.IntPtr sendBuffer;

    const string NetworkAdaptorDll = "networkAdaptor";

    [DllImport(NetworkAdaptorDll)]
    public static extern bool InitializeHallPlugin(short gameId, bool openCmd, string str, bool useDebugAuth);
    [DllImport(NetworkAdaptorDll)]
    public static extern bool FinalizeHallPlugin();

    [DllImport(NetworkAdaptorDll)]
    public static extern void SetGameHallDefaultAddr(string domain);

    /// <summary>
    /// 是否用HttpDns
    /// </summary>
    [DllImport(NetworkAdaptorDll)]
    public static extern void IsUseGameHalSvrDns(bool bIsUseDns);

    [DllImport(NetworkAdaptorDll)]
    public static extern void UpdateGALSATORWrap();

    [DllImport(NetworkAdaptorDll)]
    public static extern int SendLotusMessag(IntPtr ptr, int lenght, uint flag, bool carryOptionalField);

    [DllImport(NetworkAdaptorDll)]
    public static extern void SetLotusMessageHandle(OnRecvLotusMessageDelegate fn);

    [DllImport(NetworkAdaptorDll)]
    public static extern void SetDisConnectedCallback(OnDisConnectedDelegate fn);

    [DllImport(NetworkAdaptorDll)]
    public static extern void SetConnectFailedCallback(OnConnectFailedDelegate fn);

    [DllImport(NetworkAdaptorDll)]
    public static extern void SetConnectedCallback(OnConnectedDelegate fn);

    [DllImport(NetworkAdaptorDll)]
    public static extern void SetLogCallback(OnLogDelegate fn);

    [DllImport(NetworkAdaptorDll)]
    public static extern void SetUserAccoutKey(byte[] pBuffer1, int nLen1, byte[] pBuffer2, int nLen2, byte[] szEncKey);
    [DllImport(NetworkAdaptorDll)]
    public static extern void SetPlayerUin(uint unUin);

    [DllImport(NetworkAdaptorDll)]
    public static extern void ReConnectLotusSvr();
    [DllImport(NetworkAdaptorDll)]
    public static extern void DisconnectLotus();

    static LotusProtocolProxy lotusProxy = new LotusProtocolProxy();
    static LotusProtocolProxy tssProxy = new LotusProtocolProxy();

    /// <summary>
    /// The buffers are static, so each new instance replaces the buffers seen by every user of the
    /// class.
    /// </summary>
    public NetworkAdaptor()
    {
        recvBuffer = new byte[bufferSize];
        sendBuffer = Marshal.AllocHGlobal(bufferSize);
        hallCallback = new NetworkAdaptorCallBack();
    }
    /// <summary>
    /// Removes the native log callback, then releases the unmanaged send block allocated in the
    /// constructor.
    /// </summary>
    ~NetworkAdaptor()
    {
        SetLogCallback(null);
        Marshal.FreeHGlobal(sendBuffer);
        recvBuffer = null;
        hallCallback = null;
    }

    /// <summary>
    /// Steps run in order: pre-plugin setup, plugin start, default address with DNS on, post-plugin
    /// setup, then both proxies. The first failure returns false without undoing the steps that
    /// already ran.
    /// </summary>
    public bool Init()
    {
        hallCallback.initBeforePlugin();

        if (!InitializeHallPlugin(88, false, "0", GameConfig.UseGalsatorDebugAuth))
        {
            Log.D(ELogTag.Login, "Initialize hall plugin fail!!");
            return false;
        }

        SetGameHallDefaultAddr(GameConfig.GameHallAddr);
        IsUseGameHalSvrDns(true);

        Log.D(ELogTag.Login, "SetGameHallDefaultAddr GameHallAddr is: {0}", GameConfig.GameHallAddr);

        hallCallback.initAfterPlugin();

        if (!lotusProxy.Init())
        {
            return false;
        }

        if (!tssProxy.Init())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Both proxies are shut down before the plugin is finalized.
    /// </summary>
    public void UnInit()
    {
        lotusProxy.UnInit();
        tssProxy.UnInit();
        FinalizeHallPlugin();
    }

    public LotusProtocolProxy GetLotusProtocolProxy()
    {
        return lotusProxy;
    }

    public LotusProtocolProxy GetTssProtocolProxy()
    {
        return tssProxy;
    }

    /// <summary>
    /// Returns true if either proxy accepts the packet. The tss proxy sees the packet only when the
    /// lotus proxy returns false.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(OnRecvLotusMessageDelegate))]
    public static bool OnRecvPackage(IntPtr ptr, int length)
    {
        bool ret = lotusProxy.OnRecvPackage(ptr, length);
        if (!ret)
        {
            return tssProxy.OnRecvPackage(ptr, length);
        }

        return ret;
    }

    public static bool IsRoomUnLocked(int secneId)
    {
        return ClientPkgSync.Instance().IsInRoomInfo(secneId);
    }
}
