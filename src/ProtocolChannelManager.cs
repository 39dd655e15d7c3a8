/*
 * Routes protocol messages over five channels, each with its own ProtocolQueue and an optional
 * IProtocolProxy, held by a lazily created singleton. SetProProxy wires a proxy's receive path
 * into its queue and the queue's send path into the proxy. SendProtocol and the register,
 * unregister and cancel calls look up a protocol's channel in ProtocolManager's config and forward
 * to that queue or proxy. Queues report back through CheckLockLoading, which toggles a loading
 * overlay while lock messages are in flight, and SendQueueTimeout, which gathers timed-out queues
 * behind a single retry dialog that reconnects Lotus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Apollo;
using com.tencent.branevik.happy28;

public class ProtocolChannel
{


}

public partial class ProtocolChannelManager : IProtocolChannelManager
{
    private const float TIME_SEND_LOCK_MSG_DELAY_SHOW_LOADING = 3f;

    private static ProtocolChannelManager _instance;
    /// <summary>
    /// Indexed by ChannelEnum value, one slot for each of its five values.
    /// </summary>
    private IProtocolProxy[] _proProxy = new IProtocolProxy[5];
    /// <summary>
    /// Every slot is filled by Instance, while proxy slots stay null until SetProProxy fills them.
    /// </summary>
    private ProtocolQueue[] _proQueue = new ProtocolQueue[5];
    /// <summary>
    /// Per-protocol-id callbacks used by OnRecvNoHandler when a received message has no handler.
    /// </summary>
    private Dictionary<int, Delegate> _defaultCallback = new Dictionary<int, Delegate>();


    /// <summary>
    /// Holds each timed-out queue once; it is cleared only by a retry that gets past the
    /// login-frequency check.
    /// </summary>
    private List<ProtocolQueue> _sendTimeoutQueueList = new List<ProtocolQueue>(); //发送超时的队列

    #region 公开方法

    public static ProtocolChannelManager Instance()
    {
        if (_instance == null)
        {
            _instance = new ProtocolChannelManager();
            // Creates one queue per channel index 0 to 4 and gives each a back-reference to this
            // manager, which queues need for the loading and timeout calls.
            for (int i = 0; i < 5; i++)
            {
                _instance._proQueue[i] = new ProtocolQueue((ChannelEnum)i);
                _instance._proQueue[i]._manager = _instance;
            }
        }
        return _instance;
    }

    public bool QueueIsConnect(ChannelEnum type)
    {
        ProtocolQueue queue = _proQueue[(int)type];
        if (queue != null)
        {
            return queue.IsConnected;
        }
        return false;
    }

    public void SetProProxy(IProtocolProxy proxy, ChannelEnum type)
    {
        // Passing null only clears the slot.
        _proProxy[(int)type] = proxy;
        if (proxy != null)
        {
            // Wires incoming packets to the queue's OnRecv and outgoing sends to the proxy's
            // SendPackage.
            proxy.SetJokerProtocolCallback(_proQueue[(int)type].OnRecv);
            _proQueue[(int)type]._sender = proxy.SendPackage;
            proxy.SetProtocolQueue(_proQueue[(int)type]);
        }
    }

    public void OnChannelConnected(ChannelEnum type)
    {
        Log.D(ELogTag.ProtocolQueue, "ProtocolChannelManager->OnChannelConnected() channel=" + type);
        if (_proProxy[(int)type] != null)
        {
            _proProxy[(int)type].OnConnect();
        }
    }

    public void OnCannelDisConnected(ChannelEnum type)
    {
        Log.D(ELogTag.ProtocolQueue, "ProtocolChannelManager->OnCannelDisConnected() channel=" + type);
        if (_proProxy[(int)type] != null)
        {
            _proProxy[(int)type].OnDisConnect();
        }
    }

    public void ResetToDisconnect()
    {
        Log.D(ELogTag.ProtocolQueue, "ProtocolChannelManager->ResetToDisconnect()");
        for (int i = 0; i < _proProxy.Length; i++)
        {
            if (_proProxy[i] != null)
            {
                _proProxy[i].OnDisConnect();
            }
        }

        // Every proxy is told it disconnected, but only the Lotus queue is cleared.
        NeedClearQueue(ChannelEnum.CHANNEL_LOTUS);
    }

    public void NeedClearQueue(ChannelEnum type)
    {
        if (_proQueue[(int)type] != null)
        {
            _proQueue[(int)type].ClearAll();
        }
    }


    /// <summary>
    /// Returns silently for a null protocol, an id missing from the config, or a missing queue, and
    /// a non-success code from the queue is only logged. The config's channel is used directly as
    /// an array index, so it must lie in 0 to 4.
    /// </summary>
    public void SendProtocol(JokerProtocol pro, Delegate callback, ProtocolConfig.ProtocolType forceProType = ProtocolConfig.ProtocolType.Default, Delegate preCallback = null, Delegate postCallback = null)
    {
        if (pro == null)
        {
            return;
        }
        ProtocolConfig config = ProtocolManager.Instance().GetConfig();
        if (config != null)
        {
            ProtocolInfo info = config.GetProInfo(pro.GetID());
            if (info == null)
            {
                return;
            }
            ProtocolQueue queue = _proQueue[info.channel];
            if (queue == null)
            {
                return;
            }
            int errCode = queue.Send(pro, callback, forceProType, preCallback, postCallback);
            if (errCode != (int)ProtocolErrorCode.ERROR_CODE_SUCCESS)
            {
                Log.W(ELogTag.ProtocolQueue, "SendProtocol() msgid:" + pro.GetID() + " ret:" + errCode);
            }
        }
        else
        {
            Log.W(ELogTag.ProtocolQueue, "SendProtocol() can not find msgid:" + pro.GetID());
        }
    }



    public void CancelProtocolCallback(int msgId, Delegate callback)
    {
        // The protocol must already be held by ProtocolManager; otherwise nothing is cancelled or
        // logged.
        JokerProtocol pro = ProtocolManager.Instance().GetProtocol(msgId);
        if (pro == null)
        {
            return;
        }
        ProtocolConfig config = ProtocolManager.Instance().GetConfig();
        if (config != null)
        {
            ProtocolQueue queue = null;
            ProtocolInfo info = config.GetProInfo(msgId);
            if (info != null)
            {
                queue = _proQueue[info.channel];
                if (queue != null)
                {
                    queue.CancelCallback(pro, callback);
                }
            }
            else
            {
                Log.W(ELogTag.ProtocolQueue, "CancelProtocolCallback() can not find msgid:" + msgId);
            }
        }
    }

    /// <summary>
    /// A no-op when the protocol is not in ProtocolManager or when its channel has no proxy yet.
    /// </summary>
    public void RegistProtocol(int msgId)
    {
        JokerProtocol pro = ProtocolManager.Instance().GetProtocol(msgId);
        if (pro == null)
        {
            return;
        }
        ProtocolConfig config = ProtocolManager.Instance().GetConfig();
        if (config != null)
        {
            IProtocolProxy proxy = null;
            ProtocolInfo info = config.GetProInfo(msgId);
            if (info != null)
            {
                proxy = _proProxy[info.channel];
                if (proxy != null)
                {
                    proxy.RegistJokerProtocol(pro);
                }
            }
            else
            {
                Log.W(ELogTag.ProtocolQueue, "RegistProtocol() can not find msgid:" + msgId);
            }
        }
    }

    /// <summary>
    /// Only replaces a protocol whose id is already known; an unknown id is ignored. The new object
    /// is then registered with its channel's proxy.
    /// </summary>
    public void RegistProtocol(JokerProtocol pro)
    {
        if (pro == null)
        {
            return;
        }
        JokerProtocol oldpro = ProtocolManager.Instance().GetProtocol(pro.GetID());
        if (oldpro == null)
        {
            return;
        }
        ProtocolManager.Instance().AddPro(pro.GetID(), pro);
        RegistProtocol(pro.GetID());
    }

    public void UnRegistProtocol(int msgId)
    {
        JokerProtocol pro = ProtocolManager.Instance().GetProtocol(msgId);
        if (pro == null)
        {
            return;
        }
        ProtocolConfig config = ProtocolManager.Instance().GetConfig();
        if (config != null)
        {
            ProtocolInfo info = config.GetProInfo(msgId);
            if (info != null)
            {
                IProtocolProxy proxy = null;
                proxy = _proProxy[info.channel];
                if (proxy != null)
                {
                    proxy.UnRegistJokerProtocol(pro);
                }
            }
            else
            {
                Log.W(ELogTag.ProtocolQueue, "UnRegistProtocol() can not find msgid:" + msgId);
            }
        }
    }

    /// <summary>
    /// Overwrites any earlier callback for the id. A null callback makes OnRecvNoHandler return
    /// ERROR_CODE_OTHER.
    /// </summary>
    public void SetProDefaultCallback(int id, Delegate callback)
    {
        _defaultCallback[id] = callback;
    }

    public int OnRecvNoHandler(JokerProtocol pro, ref byte[] buffer, int size, object reqPara, object extraPara)
    {
        Log.D(ELogTag.ProtocolQueue, "OnRecvNoHandler() proID  is :{0}, size:{1}", pro.GetID(), size);
        // Three outcomes: a stored non-null callback decodes the buffer and returns success, a
        // stored null returns ERROR_CODE_OTHER, and no entry returns ERROR_CODE_NO_CALLBACK.
        if (_defaultCallback.ContainsKey(pro.GetID()))
        {
            Delegate callback = _defaultCallback[pro.GetID()];
            if (callback != null)
            {
                pro.Decode(ref buffer, size, callback, reqPara, extraPara);
                return (int)ProtocolErrorCode.ERROR_CODE_SUCCESS;
            }
            return (int)ProtocolErrorCode.ERROR_CODE_OTHER;
        }
        return (int)ProtocolErrorCode.ERROR_CODE_NO_CALLBACK;
    }
    #endregion 公开方法

    #region 私有方法

    /// <summary>
    /// The overlay is wanted while any queue both holds lock messages and is sending. Comparing
    /// against LoadingIsShow means Loading and UnLoading are called only when the state actually
    /// changes.
    /// </summary>
    public void CheckLockLoading() //检查所有ProtocolQueue 中是否含有需要加锁的Msg
    {
        bool needShowLoading = false;
        for (int i = 0; i < _proQueue.Length; i++)
        {
            if (_proQueue[i] != null && _proQueue[i].LockMsgCount > 0 && _proQueue[i].IsSending)
            {
                needShowLoading = true;
                break;
            }
        }

        if (needShowLoading && !MessageManager.GetInstance().LoadingIsShow())
        {
            MessageManager.GetInstance().Loading(TIME_SEND_LOCK_MSG_DELAY_SHOW_LOADING);
            Log.D(ELogTag.ProtocolQueue, "CheckLockLoading() MiniLoading...");
        }
        else if (!needShowLoading && MessageManager.GetInstance().LoadingIsShow())
        {
            MessageManager.GetInstance().UnLoading();
            Log.D(ELogTag.ProtocolQueue, "CheckLockLoading() MiniUnLoading...");
        }
    }

    public void SendQueueTimeout(ProtocolQueue queue)
    {
        if (!_sendTimeoutQueueList.Contains(queue))
        {
            _sendTimeoutQueueList.Add(queue);
        }

        // Only the entry that makes the count one shows the dialog. If Lotus times out, the dialog
        // opens; if TSS then times out, the count becomes two and no second dialog appears.
        if (_sendTimeoutQueueList.Count == 1)
        {
            Log.D(ELogTag.ProtocolQueue, "ProtocolChannelManager->SendQueueTimeout() need click retry");
            // The loading overlay is hidden before the dialog is shown.
            MessageManager.GetInstance().UnLoading();
            Log.D(ELogTag.ProtocolQueue, "ProtocolChannelManager->SendQueueTimeout() MiniUnLoading...");

            DialogMessage dialogMsg = new DialogMessage();
            dialogMsg.CallBack1 = OnClickRetry;
            dialogMsg.MCloseBtnCB = DialogMessage.CloseBtnCB.CallBack1;
            dialogMsg.ButtonText1 = "重新连接";
            dialogMsg.Content = "网络状况不好，请重新连接";

            MessageManager.GetInstance().Dialog(dialogMsg);
        }
    }

    private void OnClickRetry()
    {
        Log.D(ELogTag.ProtocolQueue, "SendQueueTimeout()->OnClickRetry()");

        if (!GameInfo.Instance().IsLoginLobby)
        {
            // Outside the lobby a failed frequency check returns early and keeps the list, so the
            // queues remain pending.
            if (!GameInfo.Instance().CheckLoginFailFreqeny())
            {
                return;
            }
        }
        for (int i = 0; i < _sendTimeoutQueueList.Count; ++i)
        {
            ProtocolQueue queue = _sendTimeoutQueueList[i];
            // Only a Lotus entry triggers a reconnect, which first disconnects both Lotus and TSS.
            // Since each channel has one queue and the list holds no duplicates, this happens at
            // most once per retry.
            if (queue.ChannelType == ChannelEnum.CHANNEL_LOTUS)
            {
                Log.D(ELogTag.GALSATOR, "ProtocolChannelManager->OnClickRetry()  Disconnect Lotus");
                OnCannelDisConnected(ChannelEnum.CHANNEL_LOTUS);
                OnCannelDisConnected(ChannelEnum.CHANNEL_TSS);
                NetworkAdaptorCallBack.DoReConnectLotusSvr();
            }
        }
        // Emptying the list lets the next timeout open a new dialog.
        _sendTimeoutQueueList.Clear();
    }

    #endregion 私有方法
}

/// <summary>
/// 协议配置文件
/// </summary>
public class ProtocolInfo
{
    /// <summary>
    /// Stays -1 unless configured; NetworkManager.Init passes this value to a handler's SetID.
    /// </summary>
    public int id = -1;
    public int channel = 0;                //协议的传输通道
    public int timeout = 5000;             //协议超时(单位毫秒)
    public int proType = 0;                //加锁协议和无锁协议
    public bool isProtocolInit = false;    //true:协议支持初始化,false:协议暂时不初始化
    /// <summary>
    /// Resolved with Type.GetType in NetworkManager.Init; a name that does not resolve means the
    /// protocol is skipped.
    /// </summary>
    public string protocolHandler = string.Empty;  //协议类
}
