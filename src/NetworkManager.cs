/*
 * Coordinates the hall network adaptor as a lazily created singleton. Init builds the adaptor,
 * registers a periodic pump, gives the Lotus and TSS proxies to ProtocolChannelManager, and uses
 * reflection to instantiate every configured protocol handler. Each handler is registered with
 * ProtocolManager, the channel manager and the injection binder before game-server logic and the
 * network-state listener start. Unit undoes this. A reconnect loop shows a loading overlay and
 * retries on a timer, and after a fixed number of ticks it replaces the overlay with a dialog
 * whose button restarts the loop.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Apollo;
using UnityEngine;
using strange.extensions.injector.api;
using com.tencent.branevik.happy28;

public class NetworkManager
{
    private const int RECONNECT_MAX_TIME = 15;//进行15轮的重连
    private const int RECONNECT_SPACING_TIME = 3;//间隔3秒进行一次重连

    /// <summary>
    /// IsConnected and IsFirstLogin are also reset from outside this class during logout.
    /// </summary>
    public bool                IsConnected { get; set; }
    public bool                IsNetwokAdapatorInited = false;
    public bool                IsFirstLogin                = true;

    /// <summary>
    /// 重连时是否显示重连提示
    /// </summary>
    public bool                CanShowReconnTip            = true;

    /// <summary>
    /// Null until Init runs, which is why OnTick and Unit test it first.
    /// </summary>
    private NetworkAdaptor     m_hallWrap;
    private NetworkState       m_curNetworkState;
    private GameObject         m_reconnectLoadingUI;
    /// <summary>
    /// Counts reconnect timer ticks and is reset to zero by every StartReconnectSomeTimes call.
    /// </summary>
    private int                m_reconectSecondCount;//重连记时器的时间
    /// <summary>
    /// An empty key means no reconnect timer is registered.
    /// </summary>
    private string             m_reconnectTimerKey         = string.Empty;//定时器的key

   



    private NetworkManager() { }

    private static NetworkManager instance = null;

    /// <summary>
    /// Creates the instance on first call, without locking.
    /// </summary>
    public static NetworkManager Instance()
    {
        if (instance == null)
        {
            instance = new NetworkManager();
        }
        return instance;
    }

    private void OnTick()
    {
        // The adaptor is pumped only after Init and while it has a hall callback.
        if (m_hallWrap != null && m_hallWrap.hallCallback != null)
        {
            NetworkAdaptor.UpdateGALSATORWrap();
        }
    }

    public void Init(strange.extensions.context.impl.MVCSContext context)
    {
        IsConnected = false;
        CanShowReconnTip = true;
        Log.D(ELogTag.Login, "Initialize netork adaptor");
        m_hallWrap = new NetworkAdaptor();
        m_hallWrap.Init();
        IsNetwokAdapatorInited = true;
        NetworkAdaptor.SetPlayerUin(GameInfo.Instance().Uin);
        
        // Registered under the fixed key "HallWrap", which is the key Unit unregisters.
        GameTimer.GetInstance().Register("HallWrap", 20f, 0, delegate(int count, float second)
        {
            OnTick();
        });

        ProtocolManager.Instance().Init();
        ProtocolChannelManager manager = ProtocolChannelManager.Instance();

        // Proxies must be set before the loop below, because RegistProtocol(int) looks up the
        // channel's proxy and skips the protocol when that slot is null.
        manager.SetProProxy(m_hallWrap.GetLotusProtocolProxy(), ChannelEnum.CHANNEL_LOTUS);
        manager.SetProProxy(m_hallWrap.GetTssProtocolProxy(), ChannelEnum.CHANNEL_TSS);
        ProtocolManager.Instance().GetConfig().ProConfig.GetEnumerator();
        Dictionary<int, ProtocolInfo>.Enumerator enumerator = ProtocolManager.Instance().GetConfig().ProConfig.GetEnumerator();
        while (enumerator.MoveNext())
        {
            int key = enumerator.Current.Key;
            ProtocolInfo info = enumerator.Current.Value;
            // Config entries with isProtocolInit false are never instantiated or registered.
            if (info.isProtocolInit)
            {
                Type protocolType = Type.GetType(info.protocolHandler);
                // A handler type name that cannot be resolved is skipped with no log.
                if (protocolType == null)
                {
                    continue;
                }
                int msgID;
                object instance = Activator.CreateInstance(protocolType);
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
                MethodInfo set_method = protocolType.GetMethod("SetID");
                // If the handler has SetID, the configured id is pushed into it. Otherwise its id
                // is read from GetID, so every handler needs one of the two methods. The instance
                // must also derive from JokerProtocol, or the cast below throws.
                if (set_method != null)
                {
                    msgID = info.id;
                    set_method.Invoke(instance, flags, Type.DefaultBinder, new object[] { msgID }, null);
                }
                else
                {
                    MethodInfo method = protocolType.GetMethod("GetID");
                    object[] vals = null;
                    msgID = (int)method.Invoke(instance, flags, Type.DefaultBinder, vals, null);
                }
                JokerProtocol pro = (JokerProtocol)instance;
                // AddPro must come before RegistProtocol, since RegistProtocol(int) fetches the
                // protocol from ProtocolManager and returns when it is missing.
                ProtocolManager.Instance().AddPro(msgID, pro);
                manager.RegistProtocol(msgID);
                // Binds the instance under its message id as the name, then fills the handler's
                // own injected members.
                context.injectionBinder.Bind(protocolType).ToValue(instance).ToName(msgID);
                context.injectionBinder.injector.Inject(instance);
            }
        }
        GameSvrLogic.Instance().Init();
        // Starts listening last, once every protocol is registered.
        InitNetworkListener();
    }

    public void Unit()
    {
        GameTimer.GetInstance().UnRegister("HallWrap");
        // Stops any reconnect timer and overlay before the adaptor is torn down.
        StopReconnectSomeTimes();
        
        if (m_hallWrap != null)
        {
            GameSvrLogic.Instance().UnInit();
            m_hallWrap.UnInit();
        }
        UnInitNetworkListener();

    }



    #region 网络切换逻辑处理部分

    public void InitNetworkListener()
    {
        ApolloNetworkService networkService = ApolloNetworkService.Instance;
        // Records the current state before subscribing, so the first change event has a previous
        // state to log.
        m_curNetworkState = networkService.GetNetworkState();
        networkService.NetworkChangedEvent += OnNetworkStateChange;
    }

    public void UnInitNetworkListener()
    {
        ApolloNetworkService networkService = ApolloNetworkService.Instance;
        networkService.NetworkChangedEvent -= OnNetworkStateChange;
    }

    public void OnNetworkStateChange(NetworkState state)
    {
        Log.D(ELogTag.GALSATOR, "NetworkManager OnNetworkStateChange....." + "m_curNetworkState:" + m_curNetworkState + " newNetworkState:" + state);
        // Only records and reports the new state; no reconnect is started here.
        m_curNetworkState = state;
        PlayerPerformanceReport.GetInstance().UploadReConnectAction("Network_State_Change_2_"+state);
    }

    #endregion 网络切换逻辑处理部分

    #region 重连弹框处理部分

    /// <summary>
    /// 直接不进行间断的重连，需要使用暗重连，暗重连则只是在重新连接的时候会卡15秒才出来弹框,继续重连
    /// 重连的条件是:3秒重连一次，间接进行15次，当不成功的为弹重连框
    /// </summary>
    public void NeedConnectDialog()
    {
        Log.I(ELogTag.NetSys, "NetworkManager->NeedConnectDialog()");
        DialogMessage dialogMsg = new DialogMessage();
        // Both the button and the close button run CallBack1, so dismissing the dialog also starts
        // reconnecting.
        dialogMsg.CallBack1 = delegate()
        {
            StartReconnectSomeTimes();
        };
        dialogMsg.MCloseBtnCB = DialogMessage.CloseBtnCB.CallBack1;
        dialogMsg.ButtonText1 = "重新连接";
        dialogMsg.Content = "网络连接失败，请重新连接";
        MessageManager.GetInstance().Dialog(dialogMsg);
    }

    /// <summary>
    /// 开始重新连接N次
    /// </summary>
    public void StartReconnectSomeTimes()
    {
        Log.I(ELogTag.NetSys, "NetworkManager->StartReconnectSomeTimes()");

        // Destroys an existing overlay so that repeated starts do not stack overlays.
        if (m_reconnectLoadingUI != null)
        {
            UnityEngine.Object.Destroy(m_reconnectLoadingUI);
            m_reconnectLoadingUI = null;
        }

        GameObject uiRoot = GameObject.Find("UI Root(2D)");
        Transform tranUIRoot = uiRoot != null ? uiRoot.transform : null;
        // The overlay appears only if the UI root and the prefab are both found; reconnection
        // proceeds without it otherwise.
        if (tranUIRoot != null)
        {
            Asset asset = AssetManager.GetInstance().LoadAsset("ReconnectLoadingUI", eAssetType.UIPrefab);
            if (asset != null && asset.Value != null)
            {
                m_reconnectLoadingUI = AssetManager.GetInstance().CloneAsset(asset) as GameObject;
                if (m_reconnectLoadingUI != null)
                {
                    m_reconnectLoadingUI.SetActive(true);
                    m_reconnectLoadingUI.transform.parent = tranUIRoot;
                    m_reconnectLoadingUI.transform.localPosition = Vector3.zero;
                    m_reconnectLoadingUI.transform.localScale = Vector3.one;
                }
            }
        }

        if (!string.IsNullOrEmpty(m_reconnectTimerKey))
        {
            // Drops the previous timer before registering a new one under a fresh GUID key, so
            // only one reconnect loop runs.
            GameTimer.GetInstance().UnRegister(m_reconnectTimerKey);
        }

        m_reconnectTimerKey = Guid.NewGuid().ToString();
        m_reconectSecondCount = 0;
        GameTimer.GetInstance().Register(m_reconnectTimerKey, 1000f, -1, delegate(int count, float millisecond)
        {
            // With spacing 3 and maximum 15, reconnects fire on counts 0, 3, 6, 9 and 12, which
            // gives five attempts. On the fifteenth tick the count reaches 15 and the loop ends.
            if (m_reconectSecondCount % RECONNECT_SPACING_TIME == 0)
            {
                Log.I(ELogTag.NetSys, "NetworkManager->StartReconnectSomeTimes() NetworkAdaptorCallBack.DoReConnectLotusSvr");
                NetworkAdaptorCallBack.DoReConnectLotusSvr();//透明重连
            }

            m_reconectSecondCount++;
            if (m_reconectSecondCount >= RECONNECT_MAX_TIME)
            {
                // Stopping first clears the timer key and overlay, so the dialog's retry starts a
                // clean loop.
                StopReconnectSomeTimes();
                NeedConnectDialog();//暗重连服务
            }
        });
    }

    /// <summary>
    /// 停止重新连接N次
    /// </summary>
    public void StopReconnectSomeTimes()
    {
        Log.I(ELogTag.NetSys, "NetworkManager->StopReconnectSomeTimes()");

        if (!string.IsNullOrEmpty(m_reconnectTimerKey))
        {
            GameTimer.GetInstance().UnRegister(m_reconnectTimerKey);
            m_reconnectTimerKey = string.Empty;
        }

        if (m_reconnectLoadingUI != null)
        {
            UnityEngine.Object.Destroy(m_reconnectLoadingUI);
            m_reconnectLoadingUI = null;
            // The prefab asset is released only when an overlay was actually created.
            AssetManager.GetInstance().DisposeAsset("ReconnectLoadingUI", eAssetType.UIPrefab);
        }
    }

    #endregion 重连弹框处理部分



    
}
