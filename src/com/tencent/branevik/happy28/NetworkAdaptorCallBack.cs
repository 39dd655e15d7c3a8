using System;
using System.Runtime.InteropServices;
using UnityEngine;
using pocket.tencent.com;

namespace com.tencent.branevik.happy28
{
    /// <summary>
    /// The C# side of the networkAdaptor plug-in (NetworkAdaptor in AirplaneGame.cs): registers the
    /// plug-in's callbacks, copies outgoing Lotus messages into its send buffer, and turns link
    /// events into channel state, the first game-server login and login-screen results. The
    /// plug-in fires its callbacks inside NetworkAdaptor.UpdateGALSATORWrap, on the main thread.
    /// </summary>
    public class NetworkAdaptorCallBack
    {
        /// <summary>
        /// Milliseconds the first connection may take before the login screen hears
        /// "GALSATORConnectOverTime".
        /// </summary>
        private const float CONNECT_TIME_OUT = 15000f;

        private const string CONNECT_TIMER_KEY = "NetworkAdaptorCallBack.ConnectTimeOut";

        /// <summary>
        /// Heartbeat results (result, server time, config version), dispatched by
        /// HeartBeatProtocolHandler; HeartBeatProcessMediator listens.
        /// </summary>
        public static HeartbeatSignal heartbeatSignal = new HeartbeatSignal();

        /// <summary>
        /// The login screen's result signal, handed over by NetworkCommand.
        /// </summary>
        public static NetworkFinishSignal networkFinishSignal;

        // The plug-in holds these delegates as native function pointers, so they are kept
        // referenced here for as long as the program runs.
        private static OnRecvLotusMessageDelegate s_recvCallback;
        private static OnConnectedDelegate s_connectedCallback = OnConnected;
        private static OnDisConnectedDelegate s_disConnectedCallback = OnDisConnected;
        private static OnConnectFailedDelegate s_connectFailedCallback = OnConnectFailed;
        private static OnLogDelegate s_logCallback = OnLog;

        public NetworkAdaptorCallBack()
        {
        }

        /// <summary>
        /// Before InitializeHallPlugin: the plug-in's log goes to the client log from its start.
        /// </summary>
        public void initBeforePlugin()
        {
            NetworkAdaptor.SetLogCallback(s_logCallback);
        }

        /// <summary>
        /// After InitializeHallPlugin: the link events.
        /// </summary>
        public void initAfterPlugin()
        {
            NetworkAdaptor.SetConnectedCallback(s_connectedCallback);
            NetworkAdaptor.SetDisConnectedCallback(s_disConnectedCallback);
            NetworkAdaptor.SetConnectFailedCallback(s_connectFailedCallback);
        }

        /// <summary>
        /// The plug-in calls back from native code, where an exception cannot pass: a script error
        /// while a message is handled is logged, as for any other script, and the pump goes on.
        /// </summary>
        public static void SetRecvLotusMessageCallback(OnRecvLotusMessageDelegate callback)
        {
            s_recvCallback = delegate(IntPtr ptr, int length)
            {
                try
                {
                    return callback(ptr, length);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    return false;
                }
            };
            NetworkAdaptor.SetLotusMessageHandle(s_recvCallback);
        }

        /// <summary>
        /// Copies a whole Lotus message (head and body) into the plug-in's send buffer and sends
        /// it. Returns the plug-in's result, or -1 when the message does not fit the buffer.
        /// </summary>
        public static int SendLotusMsg(byte[] buffer, int length, uint flag, bool isCarryOptionalField)
        {
            if (buffer == null || length <= 0 || length > buffer.Length || length > NetworkAdaptor.bufferSize)
            {
                Log.E(ELogTag.GALSATOR, "SendLotusMsg bad length:{0}", length);
                return -1;
            }
            Marshal.Copy(buffer, 0, NetworkAdaptor.sendBuffer, length);
            return NetworkAdaptor.SendLotusMessag(NetworkAdaptor.sendBuffer, length, flag, isCarryOptionalField);
        }

        /// <summary>
        /// Opens the link again (the plug-in drops the old one first). Before the first login the
        /// connection is timed, and the login screen hears "GALSATORConnectOverTime" if it never
        /// comes up.
        /// </summary>
        public static void DoReConnectLotusSvr(object param = null)
        {
            Log.I(ELogTag.GALSATOR, "NetworkAdaptorCallBack DoReConnectLotusSvr");
            if (!GameInfo.Instance().IsLoginLobby)
            {
                GameTimer.GetInstance().UnRegister(CONNECT_TIMER_KEY);
                GameTimer.GetInstance().Register(CONNECT_TIMER_KEY, CONNECT_TIME_OUT, 1, OnConnectTimeOut);
            }
            NetworkAdaptor.ReConnectLotusSvr();
        }

        private static void OnConnectTimeOut(int currCount, float millisecond)
        {
            if (!NetworkManager.Instance().IsConnected)
            {
                Log.W(ELogTag.GALSATOR, "NetworkAdaptorCallBack connect over time");
                DispatchLoginResult("GALSATORConnectOverTime");
            }
        }

        /// <summary>
        /// The link is up: both channels start sending, and the game-server login goes out first
        /// when this is a first login (or a login the client asked to renew).
        /// </summary>
        public static void OnConnected(int connectId)
        {
            Log.I(ELogTag.GALSATOR, "NetworkAdaptorCallBack OnConnected id:{0}", connectId);
            GameTimer.GetInstance().UnRegister(CONNECT_TIMER_KEY);
            NetworkManager.Instance().IsConnected = true;
            NetworkManager.Instance().StopReconnectSomeTimes();
            GameInfo.Instance().CurTryConnCount = 0;

            ProtocolChannelManager.Instance().OnChannelConnected(ChannelEnum.CHANNEL_LOTUS);
            ProtocolChannelManager.Instance().OnChannelConnected(ChannelEnum.CHANNEL_TSS);

            if (NetworkManager.Instance().IsFirstLogin)
            {
                GameSvrLogic.Instance().PlayerLoginRequest(GameInfo.Instance().Uin);
            }
        }

        /// <summary>
        /// The link is down (or the client wants it renewed, with id 0 and no reason). Before the
        /// lobby login the login screen hears "GALSATORLoginFailed"; afterwards the timed
        /// reconnect runs.
        /// </summary>
        public static void OnDisConnected(int connectId, string reason)
        {
            Log.I(ELogTag.GALSATOR, "NetworkAdaptorCallBack OnDisConnected id:{0} reason:{1}", connectId, reason);
            NetworkManager.Instance().IsConnected = false;
            ProtocolChannelManager.Instance().OnCannelDisConnected(ChannelEnum.CHANNEL_LOTUS);
            ProtocolChannelManager.Instance().OnCannelDisConnected(ChannelEnum.CHANNEL_TSS);

            if (GameInfo.Instance().IsLoginLobby)
            {
                NetworkManager.Instance().StartReconnectSomeTimes();
            }
            else
            {
                GameTimer.GetInstance().UnRegister(CONNECT_TIMER_KEY);
                DispatchLoginResult("GALSATORLoginFailed");
            }
        }

        /// <summary>
        /// A connect attempt failed. During the timed reconnect the next attempt follows on its
        /// own; before the lobby login the login screen hears "GALSATORLoginFailed".
        /// </summary>
        public static void OnConnectFailed(int connectId)
        {
            Log.I(ELogTag.GALSATOR, "NetworkAdaptorCallBack OnConnectFailed id:{0}", connectId);
            NetworkManager.Instance().IsConnected = false;
            if (!GameInfo.Instance().IsLoginLobby)
            {
                GameTimer.GetInstance().UnRegister(CONNECT_TIMER_KEY);
                DispatchLoginResult("GALSATORLoginFailed");
            }
        }

        public static void OnLog(string str)
        {
            Log.D(ELogTag.GALSATOR, "[networkAdaptor] " + str);
        }

        private static void DispatchLoginResult(string result)
        {
            if (networkFinishSignal != null)
            {
                networkFinishSignal.Dispatch(result);
            }
        }
    }
}
