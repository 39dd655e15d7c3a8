/*
 * Builds and sends this client's requests to the game server through one lazily created instance.
 * Each request method looks up a protocol handler in ProtocolManager, fills the request object
 * that the handler's GenRequestParam returns with the player's uin, login data and device data,
 * and passes the handler to SendDefaultProtocol. SendDefaultProtocol either hands room traffic to
 * TutorialSystem or sends the handler through ProtocolChannelManager, using the handler's own
 * callback unless the caller supplies one. Init and UnInit register and remove each listed
 * handler's callback as the channel default for its protocol ID. Room requests for four game
 * families find their handler by adding a room number to a base ID for that family.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Apollo;
using pocket.tencent.com;
using Pocket;

/// <summary>
/// Apart from the instance reference, the class keeps no fields. Request data is written onto
/// handler objects fetched from ProtocolManager, and login details are read from GameInfo and
/// LoginHelper each time a method is called.
/// </summary>
public class GameSvrLogic
{
    /// <summary>
    /// Base ID for the TF room methods. Each method adds its room number and passes the sum to
    /// ProtocolManager.GetProtocol(int), so room 3 becomes 28103. ReqTFUserEnterRoomForceRobot uses
    /// this base plus 1.
    /// </summary>
    private const int TFServerId = 28100;
    /// <summary>
    /// Base ID for the TO room methods. Room 2 becomes process ID 29102.
    /// </summary>
    private const int TOServerId = 29100;
    /// <summary>
    /// Base ID for the HP room methods. Room 1 becomes process ID 31101.
    /// </summary>
    private const int HPServerId = 31100;
    /// <summary>
    /// Base ID for the FB room methods. Room 5 becomes process ID 27105.
    /// </summary>
    private const int FBServerId = 27100;

    /// <summary>
    /// Created on the first Instance call and kept after that. Nothing in this class clears or
    /// replaces it.
    /// </summary>
    private static GameSvrLogic instance = null;

    /// <summary>
    /// Returns the shared object and creates it on first use. The private constructor below stops
    /// other code from making a second one.
    /// </summary>
    public static GameSvrLogic Instance()
    {
        if (instance == null)
        {
            instance = new GameSvrLogic();
        }
        return instance;
    }
    private GameSvrLogic(){}

    /// <summary>
    /// For each listed handler type, registers the handler's own callback as the channel default
    /// for that handler's protocol ID. If ProtocolManager has no handler of a type, that type is
    /// logged and skipped, and the loop goes on to the rest. Pair this call with UnInit.
    /// </summary>
    public void Init()
    {
        SetProtocolDefaultCallback<NotifyItemChangeProtocolHandler>();
        SetProtocolDefaultCallback<MailPushUnreadProtocol>();
        SetProtocolDefaultCallback<NotifyPlayerDataChangeProtocolHandler>();
        SetProtocolDefaultCallback<NotifyQuestUpdateProtocolHandler>();
        SetProtocolDefaultCallback<NotifyFriendGiftProtocolHandler>();
        SetProtocolDefaultCallback<PlayerNotifyProtocolHandler>();
        SetProtocolDefaultCallback<NotifyActivityPrizeProtocolHandler>();
        SetProtocolDefaultCallback<TssReceiveProtocolHandler>();
        SetProtocolDefaultCallback<BroadcastNotifyProtocolHandler>();
        SetProtocolDefaultCallback<GameFriendOperProtocolHandler>();
        SetProtocolDefaultCallback<PlayerActivityInfoProtocolHandler>();
        SetProtocolDefaultCallback<GetQuestPrizeProtocolHandler>();
        SetProtocolDefaultCallback<NotifyAchieveDoneProtocolHandler>();
        SetProtocolDefaultCallback<ChangeEquipmentProtocolHandler>();

        // A room handler type can have several instances in GetProtocolList. Each non-null
        // instance gets its own default callback, keyed by that instance's ID.
        SetProtocolListDefaultCallback<TFRoomProtocolHandler>();
        SetProtocolListDefaultCallback<TORoomProtocolHandler>();
        SetProtocolListDefaultCallback<HPRoomProtocolHandler>();
        SetProtocolListDefaultCallback<FBRoomProtocolHandler>();
    }

    /// <summary>
    /// Removes the defaults that Init set, passing each handler's ID and callback to
    /// CancelProtocolCallback. It looks the handlers up again through ProtocolManager, so it
    /// depends on getting back the same objects whose callbacks were registered.
    /// </summary>
    public void UnInit()
    {
        CancelProtocolDefaultCallback<NotifyItemChangeProtocolHandler>();
        CancelProtocolDefaultCallback<MailPushUnreadProtocol>();
        CancelProtocolDefaultCallback<NotifyPlayerDataChangeProtocolHandler>();
        CancelProtocolDefaultCallback<NotifyQuestUpdateProtocolHandler>();
        CancelProtocolDefaultCallback<NotifyFriendGiftProtocolHandler>();
        CancelProtocolDefaultCallback<PlayerNotifyProtocolHandler>();
        CancelProtocolDefaultCallback<NotifyActivityPrizeProtocolHandler>();
        CancelProtocolDefaultCallback<TssReceiveProtocolHandler>();
        CancelProtocolDefaultCallback<BroadcastNotifyProtocolHandler>();
        CancelProtocolDefaultCallback<GameFriendOperProtocolHandler>();
        CancelProtocolDefaultCallback<PlayerActivityInfoProtocolHandler>();
        CancelProtocolDefaultCallback<GetQuestPrizeProtocolHandler>();
        CancelProtocolDefaultCallback<NotifyAchieveDoneProtocolHandler>();

        CancelProtocolListDefaultCallback<TFRoomProtocolHandler>();
        CancelProtocolListDefaultCallback<TORoomProtocolHandler>();
        CancelProtocolListDefaultCallback<HPRoomProtocolHandler>();
        CancelProtocolListDefaultCallback<FBRoomProtocolHandler>();
    }

    /// <summary>
    /// Generic helper used by Init. It fetches the registered handler of type T and passes that
    /// handler's ID and callback to SetProDefaultCallback. A missing handler only produces a log
    /// entry on the NetSys tag.
    /// </summary>
    private static void SetProtocolDefaultCallback<T>() where T : JokerProtocol
    {
        var mgr = ProtocolManager.Instance();
        var channelMgr = ProtocolChannelManager.Instance();
        var protocol = mgr.GetProtocol<T>();
        if (protocol != null)
        {
            // GetID and GetCallback are called through the JokerProtocol base type. The ID a
            // handler reports is the key that the channel manager stores its callback under.
            channelMgr.SetProDefaultCallback((protocol as JokerProtocol).GetID(), (protocol as JokerProtocol).GetCallback());
        }
        else
        {
            Log.I(ELogTag.NetSys, "protocol == null");
        }
    }

    /// <summary>
    /// Used by UnInit as the counterpart of SetProtocolDefaultCallback. It passes the same ID and
    /// callback pair to CancelProtocolCallback, and does nothing, without logging, when
    /// ProtocolManager has no handler of type T.
    /// </summary>
    private static void CancelProtocolDefaultCallback<T>() where T : JokerProtocol
    {
        var mgr = ProtocolManager.Instance();
        var channelMgr = ProtocolChannelManager.Instance();
        var protocol = mgr.GetProtocol<T>();
        if (protocol != null)
        {
            channelMgr.CancelProtocolCallback((protocol as JokerProtocol).GetID(), (protocol as JokerProtocol).GetCallback());
        }
    }

    /// <summary>
    /// Fetches every handler instance of type T and registers a default callback for each non-null
    /// one. The GetProtocolList result is cast with `as`, so a result that is not a List&lt;T&gt;
    /// becomes null and nothing is registered.
    /// </summary>
    private static void SetProtocolListDefaultCallback<T>() where T : JokerProtocol
    {
        var mgr = ProtocolManager.Instance();
        var channelMgr = ProtocolChannelManager.Instance();
        List<T> protocol = mgr.GetProtocolList<T>() as List<T>;
        if (protocol != null)
        {
            for (int i = 0; i < protocol.Count; i++)
            {
                if (protocol[i] != null)
                {
                    channelMgr.SetProDefaultCallback((protocol[i] as JokerProtocol).GetID(), (protocol[i] as JokerProtocol).GetCallback());
                }
            }
        }
    }

    /// <summary>
    /// Cancels, one instance at a time, the callbacks that SetProtocolListDefaultCallback
    /// registered for the same handler type. Null entries in the list are skipped.
    /// </summary>
    private static void CancelProtocolListDefaultCallback<T>() where T : JokerProtocol
    {
        var mgr = ProtocolManager.Instance();
        var channelMgr = ProtocolChannelManager.Instance();
        List<T> protocol = mgr.GetProtocolList<T>() as List<T>;
        for (int i = 0; i < protocol.Count; i++)
        {
            if (protocol[i] != null)
            {
                channelMgr.CancelProtocolCallback((protocol[i] as JokerProtocol).GetID(), (protocol[i] as JokerProtocol).GetCallback());
            }
        }
    }

    /// <summary>
    /// Every request in this class goes out through this method. While TutorialSystem reports
    /// IsTutorial, TF, TO and FB room handlers go to the tutorial's receive methods and nothing
    /// reaches the channel. HP room handlers and all other protocols continue to the channel. There
    /// the handler goes to ProtocolChannelManager.SendProtocol along with the chosen callback, the
    /// forced protocol type and the pre- and post-callbacks.
    /// </summary>
    public static void SendDefaultProtocol(JokerProtocol protocal, Delegate callback = null, Delegate preCallback = null, Delegate postCallback = null, ProtocolConfig.ProtocolType forceProType = ProtocolConfig.ProtocolType.Default)
    {
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            // The type checks run in order and each one returns after its tutorial call, so at
            // most one tutorial method runs per send.
            if (protocal is TFRoomProtocolHandler)
            {
                TutorialSystem.GetInstance().OnRecv28Protocol(protocal);
                return;
            }

            if (protocal is TORoomProtocolHandler)
            {
                TutorialSystem.GetInstance().OnRecv21Protocol(protocal);
                return;
            }

            if (protocal is FBRoomProtocolHandler)
            {
                TutorialSystem.GetInstance().OnRecvStuffyBrandProtocol(protocal);
                return;
            }
        }

        var channelMgr = ProtocolChannelManager.Instance();

        //默认使用协议定义时的回调
        if (callback == null)
        {
            // A null callback means the handler's own callback is used. A callback supplied by the
            // caller replaces it for this send only, because only the local parameter is
            // reassigned.
            callback = protocal.GetCallback();
        }

        // The argument order here differs from this method's signature: forceProType comes before
        // preCallback and postCallback.
        channelMgr.SendProtocol(protocal, callback, forceProType, preCallback, postCallback);
    }

    /// <summary>
    /// Client protocol version sent by PlayerRegisterRequest and PlayerLoginRequest. Both read it
    /// from here, so they always report the same number, 20.
    /// </summary>
    private int getCurrentClientProtoVer()
    {
        const int protoVer = 20;
        return protoVer;
    }

    /// <summary>
    /// Builds the registration request for uin. It sets the response version from
    /// CRspPlayerRegisterPara.CURRVERSION, pay info from GeneratePayInfo, the protocol version, the
    /// client and account types from LoginHelper, and device details filled in by
    /// initClientSystemInfo. Nothing is sent if ProtocolManager has no register handler.
    /// </summary>
    public void PlayerRegisterRequest(uint uin, string nickName, uint charaId)
    {
        Log.I(ELogTag.GALSATOR, "====>PlayerRegisterRequest,uin:" + uin);
        var protocol = ProtocolManager.Instance().GetProtocol<PlayerRegisterProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.iResponseVersion = (int)CRspPlayerRegisterPara.CURRVERSION;
            param.stPayInfo = GeneratePayInfo();
            param.iClientProtoVer = getCurrentClientProtoVer();
            param.iClientType = LoginHelper.GetInstance().GetClientType();
            param.iAccountType = LoginHelper.GetInstance().GetAccountType();
            // initClientSystemInfo writes into the existing stCClientSystemInfo object instead of
            // returning a new one. It does nothing when that object is null.
            initClientSystemInfo(param.stCClientSystemInfo);
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sets the same fields as PlayerRegisterRequest, but on the login handler and with the login
    /// response version CRspLoginPara.CURRVERSION. The call is logged at warning level together
    /// with GameConfig.NumberVersion.
    /// </summary>
    public void PlayerLoginRequest(uint uin)
    {
        Log.W(ELogTag.GALSATOR, "====>PlayerLoginRequest,uin:" + uin + "  version:" + GameConfig.NumberVersion); 
        var protocol = ProtocolManager.Instance().GetProtocol<PlayerLoginProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.iRspVersion = (int)CRspLoginPara.CURRVERSION;
            param.stPayInfo = GeneratePayInfo();
            param.iClientProtoVer = getCurrentClientProtoVer();
            param.iClientType = LoginHelper.GetInstance().GetClientType();
            param.iAccountType = LoginHelper.GetInstance().GetAccountType();
            initClientSystemInfo(param.stCClientSystemInfo);
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// 更新帐号信息(用于游客，临时帐号转正式指引阶段)
    /// </summary>
    public void UpdatePlayerSeesionRequest()
    {
		// Sends only the current uin from GameInfo and a newly built pay info. It therefore uses
		// whatever account LoginHelper reports at the moment of the call.
		Log.I(ELogTag.GALSATOR, "====>UpdatePlayerSeesionRequest, version:" + GameConfig.NumberVersion);
        var protocol = ProtocolManager.Instance().GetProtocol<UpdatePlayerSessionProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = GameInfo.Instance().Uin;
            param.stPayInfo = GeneratePayInfo();
            // Logs the five pay info fields after converting them back from bytes. This log shows
            // when GeneratePayInfo returned early and left later fields unset.
            Log.I(ELogTag.NetSys, "payInfo----------------szAccountType:{0}, szOpenId:{1}, szPf:{2}s, szSessionId:{3}, szSessionType:{4}",
                ByteConverter.Bytes2String(param.stPayInfo.szAccountType), ByteConverter.Bytes2String(param.stPayInfo.szOpenId),
                ByteConverter.Bytes2String(param.stPayInfo.szPf),
                ByteConverter.Bytes2String(param.stPayInfo.szSessionId), ByteConverter.Bytes2String(param.stPayInfo.szSessionType));
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Fills in device and build details for register and login: the client version as UTF-8, the
    /// login mode as the platform ID, the Apollo channel ID, the device model, the operating system
    /// and the network state. A null target is left alone.
    /// </summary>
    private void initClientSystemInfo(CClientSystemInfo stCClientSystemInfo)
    {
        if (stCClientSystemInfo != null)
        {
            stCClientSystemInfo.szClientVer = Encoding.UTF8.GetBytes(GameConfig.NumberVersion);
            stCClientSystemInfo.iPlatID = (int)GameInfo.Instance().LoginMode;

            var Length = 0;

            // The common service is fetched with `as`. If Apollo returns no service or a different
            // type, iChannel keeps its default and nothing is logged for it.
            IApolloCommonService apolloCS = IApollo.Instance.GetService(ApolloServiceType.Common) as IApolloCommonService;
            if (apolloCS != null)
            {
                // Convert.ToInt32 throws on a value it cannot convert. If it throws, this method
                // stops before the hardware, software and network fields are filled.
                stCClientSystemInfo.iChannel = Convert.ToInt32(apolloCS.GetChannelId());
                Log.I(ELogTag.Login, apolloCS.GetChannelId());
            }

            if (SystemInfo.deviceModel != null)
            {
                // Limits the text to 50 characters before converting it to bytes. A 62-character
                // model name keeps its first 50 characters; a 12-character name is kept whole.
                Length = SystemInfo.deviceModel.Length > 50 ? 50 : SystemInfo.deviceModel.Length;
                var hw = SystemInfo.deviceModel.Substring(0, Length);
                stCClientSystemInfo.szSysHardware = ByteConverter.String2Bytes(hw);
                Log.I(ELogTag.Login, ByteConverter.Bytes2String(stCClientSystemInfo.szSysHardware));
            }
                
            if (SystemInfo.operatingSystem != null)
            {
                // Applies the same 50-character limit as the device model. Length is assigned
                // again here rather than carried over.
                Length = SystemInfo.operatingSystem.Length > 50 ? 50 : SystemInfo.operatingSystem.Length;
                var os = SystemInfo.operatingSystem.Substring(0, Length);
                stCClientSystemInfo.szSysSoftware = ByteConverter.String2Bytes(os);
                Log.I(ELogTag.Login, ByteConverter.Bytes2String(stCClientSystemInfo.szSysSoftware));
            }

            // The network state enum is sent as its name text via ToString, not as a number.
            NetworkState networkState = ApolloNetworkService.Instance.GetNetworkState();
            stCClientSystemInfo.szNetwork = ByteConverter.String2Bytes(networkState.ToString());
            Log.I(ELogTag.Login, ByteConverter.Bytes2String(stCClientSystemInfo.szNetwork));
        }
    }

    /// <summary>
    /// Requests the store contents for uin. Only the uin is set on the request.
    /// </summary>
    public void PlayerFetchStoreRequest(uint uin)
    {
        Log.I(ELogTag.GALSATOR, "====>PlayerFetchStoreRequest,uin:" + uin);
        var protocol = ProtocolManager.Instance().GetProtocol<PlayerFetchStoreProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Copies each cost entry's item ID and count into astDetails by index, and sets iDetailsCnt to
    /// the list length. astDetails must already have at least that many slots. needNotifyToOthers
    /// goes into bIsPlayingGame as a raw byte.
    /// </summary>
    public void UseItem(uint uin, List<CostItemInfo> costList, byte needNotifyToOthers = 0, Callback<CRspCostItem> callback = null)
    {
        Log.I(ELogTag.GALSATOR, "====>UseItem,uin:" + uin);
        var protocol = ProtocolManager.Instance().GetProtocol<UseItemProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.bIsPlayingGame = needNotifyToOthers;
            // A list of 3 items sets iDetailsCnt to 3 and fills astDetails[0] through [2]. An
            // empty list sends a count of 0 with no details. A null list throws when Count is
            // read.
            param.iDetailsCnt = costList.Count;
            for (int i = 0; i < param.iDetailsCnt; i++)
            {
                param.astDetails[i].iItemID = costList[i].iItemID;
                param.astDetails[i].iItemCnt = costList[i].iItemCnt;
            }
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends an equipment change through the handler that Init also registers. opType, itemID and
    /// the two byte flags go into the request unchanged.
    /// </summary>
    public void EquipItem(uint uin, byte opType, int itemID, byte isInGame, byte needLock)
    {
        Log.I(ELogTag.GALSATOR, "====>UseItem,uin:" + uin);
        var protocol = ProtocolManager.Instance().GetProtocol<ChangeEquipmentProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.bOpType = opType;
            param.iItemID = itemID;
            param.bIsPlayingGame = isInGame;
            param.bNeedLock = needLock;
            SendDefaultProtocol(protocol);
        }
    }


    /// <summary>
    /// needShare is stored on the handler as OBExtraClientPara before the request is built, so the
    /// flag travels on the handler object with this send. type and num default to 0.
    /// </summary>
    public void SendFriendGift(ulong uin, ulong friendUin, bool needShare, int type = 0, int num = 0)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<SendFriendGiftProtocolHandler>();
        if (protocol != null)
        {
            protocol.OBExtraClientPara = needShare;
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.ullFriendUin = friendUin;
            param.iType = type;
            param.iNum = num;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Requests the active friend interaction info for uin. Only the uin is set.
    /// </summary>
    public void FetchFriendInteractActiveInfo(ulong uin)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<FetchFriendInteractActiveInfoProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Requests one page of passive friend interaction info. pageIndex is sent as given and
    /// defaults to the first page, 0.
    /// </summary>
    public void FetchFriendInteractPassiveInfo(ulong uin, int pageIndex = 0)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<FetchFriendInteractPassiveInfoProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.iPageIndex = pageIndex;
            param.ullUin = uin;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// The pre-callback goes to the channel, while the callback argument stays null, so the
    /// handler's own callback is still passed as the main callback. type, acceptCount and key are
    /// copied into the request.
    /// </summary>
    public void AcceptFriendGift(ulong uin, int type, int acceptCount, CFriendInteractGiftKey key, Callback<CRspAcceptFriendGiftPara> preCallback = null)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<AcceptFriendGiftProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.iType = type;
            param.iAcceptCount = acceptCount;
            param.stGiftKey = key;
            SendDefaultProtocol(protocol, null, preCallback);
        }
    }

    /// <summary>
    /// Sends uin as dwUin along with an optional serviceTag, which is 0 by default.
    /// </summary>
    public void GetGameFriendReuqest(uint uin, uint serviceTag = 0)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<GetGameFriendProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.dwUin = uin;
            param.dwServiceTag = serviceTag;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// For a send-apply operation, a guest player cannot send and a guest target cannot receive. In
    /// either case a toast is shown and the method returns before any request is built. Other
    /// operation types skip both checks.
    /// </summary>
    public void GameFriendOperRequest(uint uin, GameFriendOperType type, Callback<CRspOperGameFriendPara> callback = null)
    {
        //游客不能发送好友申请
        if (type == GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY)
        {
            if (GameInfo.Instance().LoginMode == LoginMode.Guest)
            {
                MessageManager.GetInstance().Toast("#1517306");
                return;
            }
            // The target's login mode is worked out from uin alone by
            // PlayerDataUtil.GetLoginModeByUin. This check runs only if the player's own mode
            // passed the check above.
            if (PlayerDataUtil.GetLoginModeByUin(uin) == LoginMode.Guest)
            {
                MessageManager.GetInstance().Toast("#1517307");
                return;
            }
        }
        var protocol = ProtocolManager.Instance().GetProtocol<GameFriendOperProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.dwPeerUin = uin;
            // type is narrowed to short for nOperType. A non-null callback replaces the handler's
            // default for this send.
            param.nOperType = (short)type;
            SendDefaultProtocol(protocol, callback);
        }
    }

    /// <summary>
    /// 根据Uin列表，查询玩家基本状态
    /// </summary>
    public void GetPlayerBaseStateRequest(uint uin, int count, long[] uinList, Callback<CRspQueryPlayerBaseStatePara> callback, int fetchType = 0)
    {
        // Uses the same handler as GetPlayerProfile. Here the caller's array is assigned to
        // UinList as a whole and count is sent as given. The callback replaces the handler's
        // default.
        var protocol = ProtocolManager.Instance().GetProtocol<PlayerQueryCareListProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.iCount = count;
            param.UinList = uinList;
            param.iFetchType = fetchType;
            SendDefaultProtocol(protocol, callback);
        }
    }

    /// <summary>
    /// 获取排行榜
    /// </summary>
    public void FetchRelationRank(int rankType, int startIndex, int num ,Callback<CRspFetchRelationRankPara> preCallback = null)
    {
        // On each call, reads the uin from GameInfo and the account type, client type, open ID and
        // access token from LoginHelper. startIndex and num choose which part of the rank list is
        // returned.
        var protocol = ProtocolManager.Instance().GetProtocol<FetchRelationRankHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = GameInfo.Instance().Uin;
            param.iRankID = rankType;
            LoginHelper loginHelper = LoginHelper.GetInstance();
            param.iAccountType = loginHelper.GetAccountType();
            param.iClientType = loginHelper.GetClientType();
            param.iStartIndex = startIndex;
            param.iShowNum = num;
            param.szOpenId = Encoding.UTF8.GetBytes(loginHelper.GetOpenId());
            param.szOpenKey = Encoding.UTF8.GetBytes(loginHelper.GetAccessTokenId());
            param.szSKey = new byte[1];
            // preCallback is sent alongside the handler's default callback, since the callback
            // argument is null.
            SendDefaultProtocol(protocol, null, preCallback);
        }
    }

    /// <summary>
    /// 最佳排行
    /// </summary>
    public void RequestWorldRank(int rankType)
    {
        // Always asks for the list starting at rank 1 with 100 entries, and identifies the caller
        // by GameInfo's uin inside stMyInfo. rankType is narrowed to short.
        var protocol = ProtocolManager.Instance().GetProtocol<WorldRankHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.nRankID = (short)rankType;
            param.stMyInfo = new BestRankSvr.TPlayerInfoX_Int64() {
                dwUin = GameInfo.Instance().Uin
            };
            param.iRankStart = 1;
            param.nTopCount = 100;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Builds a purchase from the handler's request object and the current login state.
    /// GeneratePayInfo returns a partly filled pay info when a value is missing, but here any
    /// missing login value logs a warning and returns before sending. So no purchase goes out
    /// without Pf, PfKey, OpenId and a pay token.
    /// </summary>
    public void BuyGoods(uint id, uint count, ENUM_ITEM_TYPE itemType, Callback<CRspBuyItem> preCallback = null)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<BuyProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            // A null request object ends the method without sending and without logging.
            if (param != null)
            {
                param.ullUin = GameInfo.Instance().Uin;
                param.dwItemID = id;
                param.dwCount = count;
                param.iItemType = (int)itemType;
                // Zone ID and account type are fixed text values written as UTF-8 bytes, the same
                // ones GeneratePayInfo uses.
                param.szZoneId = Encoding.UTF8.GetBytes("2");
                param.szAccountType = Encoding.UTF8.GetBytes("common");
                var logInHelper = LoginHelper.GetInstance();
                if (logInHelper == null)
                {
                    Log.W(ELogTag.Apollo, "warning: apollo instance is null");
                    return;
                }
                
                var loginInfo = LoginHelper.GetInstance().GetAccountInfo();
                if (loginInfo == null)
                {
                    Log.W(ELogTag.Apollo, "warning: loginfo got through GetAccountInfo() is null");
                    return;
                }

                if (loginInfo.Pf == null)
                {
                    Log.W(ELogTag.Apollo, "warning: loginfo Pf is null");
                    return;
                }

                if (loginInfo.PfKey == null)
                {
                    Log.W(ELogTag.Apollo, "warning: loginfo PfKey is null");
                    return;
                }

                if (loginInfo.OpenId == null)
                {
                    Log.W(ELogTag.Apollo, "warning: loginfo OpenId is null");
                    return;
                }

                // The pay token, not the access token, becomes szOpenKey below.
                var payToken = LoginHelper.GetInstance().GetPayTokenValue();
                if (payToken == null)
                {
                    Log.W(ELogTag.Apollo, "warning: apollo payToken is null");
                    return;
                }

                param.szPf = Encoding.UTF8.GetBytes(loginInfo.Pf);
                param.szPfKey = Encoding.UTF8.GetBytes(loginInfo.PfKey);
                param.szOpenId = Encoding.UTF8.GetBytes(loginInfo.OpenId);                     // openid
                param.szOpenKey = Encoding.UTF8.GetBytes(payToken);

                // The session ID and session type depend on the login mode. LoginMode.QQ,
                // LoginMode.WX and LoginMode.Guest each get their own pair. Any other mode leaves
                // both fields as the request object had them.
                if (GameInfo.Instance().LoginMode == LoginMode.QQ)
                {
                    param.szSessionId = Encoding.UTF8.GetBytes("openid");         // fixed
                    param.szSessionType = Encoding.UTF8.GetBytes("kp_actoken");   // fixed
                }
                else if (GameInfo.Instance().LoginMode == LoginMode.WX)
                {
                    param.szSessionId = Encoding.UTF8.GetBytes("hy_gameid");
                    param.szSessionType = Encoding.UTF8.GetBytes("wc_actoken");
                }
                else if (GameInfo.Instance().LoginMode == LoginMode.Guest)
                {
                    param.szSessionId = Encoding.UTF8.GetBytes("hy_gameid");
                    param.szSessionType = Encoding.UTF8.GetBytes("st_dummy");
                }
				// Logs the item, count, uin and item type just before the send, so only purchases
				// that passed every check appear in this log.
				Log.I(ELogTag.GALSATOR, ">>>>>>>> BuyGoods: id:{0} >>> count:{1} >>> uin:{2}, >>> itemType: {3}", 
					param.dwItemID, param.dwCount, param.ullUin, param.iItemType); 
                SendDefaultProtocol(protocol, null, preCallback);
            }
        }
    }

    /// <summary>
    /// Builds a player info request. Each boolean becomes a flag byte of 1 or 0, and the game ID is
    /// fixed at 1. Only the post-callback slot is filled, so the handler's own callback is still
    /// passed as the main callback.
    /// </summary>
    public void GetPlayerInfo(ulong uin, bool isNeedDiamond = true, bool isNeedMatchInfo = true, bool isNeedGameInfo = true, Callback<CRspGetPlayerInfoPara> postCallback = null, bool bNeedProfileInfo = false, bool bNeedExtraIdent = true)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<GetPlayInfoProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.bNeedGameDBInfo = (byte)(isNeedGameInfo ? 1 : 0);
            param.nGameID = 1;
            param.bNeedGameMatchInfo = (byte)(isNeedMatchInfo ? 1 : 0);
            param.stPayInfo = GeneratePayInfo();
            param.iRspVersion = (int)CRspGetPlayerInfoPara.CURRVERSION;
            param.bNeedProfileInfo = (byte)(bNeedProfileInfo ? 1 : 0);
            param.bNeedExtraIdent = (byte)(bNeedExtraIdent ? 1 : 0);
            param.bNeedJewelInfo = (byte)(isNeedDiamond ? 1 : 0);

            // Jewel info is requested only for the player's own uin. If GameInfo's uin is 100, a
            // request for uin 100 keeps isNeedDiamond, while a request for 200 sends 0 whatever
            // isNeedDiamond says.
            if (GameInfo.Instance().Uin != param.ullUin)
            {
                param.bNeedJewelInfo = 0;
            }
            Log.I(ELogTag.GALSATOR, ">>>>>>>> GetPlayerInfo: >>> uin:{0}", param.ullUin);
            SendDefaultProtocol(protocol, null, null, postCallback);
        }
    }

    /// <summary>
    /// sync qqvip info from svr
    /// </summary>
    public void SyncQQVIPInfo(uint uin, Callback<CRspRefreshVIPInfoPara> callback = null)
	{
        // Sends uin with the open ID and access token from LoginHelper. A non-null callback
        // replaces the handler's own.
        Log.I(ELogTag.GALSATOR, "====>CRspRefreshVIPInfoPara,uin:" + uin);
        var protocol = ProtocolManager.Instance().GetProtocol<SyncVIPProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.szOpendID = Encoding.UTF8.GetBytes(LoginHelper.GetInstance().GetOpenId());
            param.szOpenKey = Encoding.UTF8.GetBytes(LoginHelper.GetInstance().GetAccessTokenId());
            SendDefaultProtocol(protocol, callback);
        }
    }

    /// <summary>
    /// 上报客户端启动状态
    /// </summary>
    public void ReportClientStart(EnumPlayerExtraIdentStat state)
    {
        // The log line runs even when the request is skipped. If GameInfo marks privileges as
        // closed, the method returns without sending.
        Log.I(ELogTag.GALSATOR, "====>ReportClientStart,state: " + state);
        if (GameInfo.Instance().IsPrivillegeClosed)
        {
            return;
        }

        var protocol = ProtocolManager.Instance().GetProtocol<ReportClientStartHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            // Sets the report type to 1 and passes it to construct before stGameCenterInfo is
            // written, so the detail is prepared for that type first. state is stored in the mask
            // as its unsigned value.
            param.iReportType = 1;
            param.stReportDetail.construct(param.iReportType);
            param.stReportDetail.stGameCenterInfo.dwGameCenterMask = (uint)state;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// batch query player base info for caring list
    /// </summary>
    public void GetPlayerProfile(uint uin, List<uint> uinList, Callback<CRspQueryPlayerBaseStatePara> preCallback)
    {
        // Copies uinList into UinList by index and sets iCount to its length, so UinList must hold
        // at least that many entries. The pre-callback is added alongside the handler's default
        // callback.
        var protocol = ProtocolManager.Instance().GetProtocol<PlayerQueryCareListProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.iCount = uinList.Count;
            for (int i = 0; i < param.iCount; i++)
            {
                // Each uint widens to the array's element type. For two uins, iCount is 2 and
                // UinList[0] and UinList[1] are filled.
                param.UinList[i] = uinList[i];
            }
            SendDefaultProtocol(protocol, null, preCallback);
        }
    }


    /// <summary>
    /// Sends the list length as a short in nNum and copies each uin into BatchUin by index, so
    /// BatchUin must have room for the whole list. The response version comes from
    /// CRspBatchPlayerInfoPara.CURRVERSION.
    /// </summary>
    public void BatchGetPlayerInfo(uint uin, List<uint> uinList)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<GetGamePocketPlayerInfoHandler>();
        if (protocol != null)
        {
            Log.I(ELogTag.GALSATOR, "====>BatchGetPlayerInfo");
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.iRspVersion = (int) CRspBatchPlayerInfoPara.CURRVERSION;
            param.nNum = (short) uinList.Count;
            for (int i = 0; i < param.nNum; i++)
            {
                param.BatchUin[i] = uinList[i];
            }
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Has the same structure as BatchGetPlayerInfo but uses the title handler and sends no
    /// response version.
    /// </summary>
    public void BatchGetPlayerTitle(uint uin, List<uint> uinList)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<GetPlayerTitleHandler>();
        if (protocol != null)
        {
            Log.I(ELogTag.GALSATOR, "====>BatchGetPlayerInfo");
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.nNum = (short)uinList.Count;
            for (int i = 0; i < param.nNum; i++)
            {
                param.BatchUin[i] = uinList[i];
            }
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Requests the mail index for uin. Only the uin is set.
    /// </summary>
    public void RequestMailIndex(ulong uin)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<MailIndexProtocol>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Requests one mail by ID, with the current detail response version so the reply layout
    /// matches this client.
    /// </summary>
    public void RequestMailDetail(ulong uin, int mailID)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<MailDetailProtocol>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.iMailID = mailID;
            param.iRspVersion = (int)CRspGetMailDetailPara.CURRVERSION;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Passes stMails through exactly as the caller built it.
    /// </summary>
    public void RequestDeleteMail(ulong uin ,DBMailIdList stMails)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<MailDeleteProtocol>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.stMails = stMails;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// bRecvAll is a raw byte flag. It is sent together with mailID, both as given.
    /// </summary>
    public void RequestReceiveMail(ulong uin, byte bRecvAll, int mailID)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<MailReceiveProtocol>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.bRecvAll = bRecvAll;
            param.iMailID = mailID;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Passes the sender and receiver uins, plus the content and accessory built by the caller,
    /// through unchanged.
    /// </summary>
    public void RequestSendMail(ulong recUin, ulong SedUin, DBMailContent stContent, AccessoryBlob stAccessory)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<MailSendProtocol>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullRecvUin = recUin;
            param.ullSendUin = SedUin;
            param.stContent = stContent;
            param.stAccessory = stAccessory;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Requests the unread mail count for uin. Only the uin is set.
    /// </summary>
    public void RequestMailUnreadNum(ulong uin)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<MailUnreadNumProtocol>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends uin with the open ID from LoginHelper and the login mode as the platform ID. The quest
    /// and achievement requests below add the same pair.
    /// </summary>
    public void QuestSayHello(uint uin)
    {
        Log.I(ELogTag.GALSATOR, "====>QuestSayHello,uin:" + uin);
        var protocol = ProtocolManager.Instance().GetProtocol<QuestSayHelloProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.szOpenId = Encoding.UTF8.GetBytes(LoginHelper.GetInstance().GetOpenId());
            param.iPlatID = (int)GameInfo.Instance().LoginMode;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Fetches quest info using the same identity fields as QuestSayHello.
    /// </summary>
    public void PlayerFetchQuestInfoRequest(uint uin)
    {
        Log.I(ELogTag.GALSATOR, "====>PlayerFetchQuestInfoRequest,uin:" + uin);
        var protocol = ProtocolManager.Instance().GetProtocol<PlayerFetchQuestInfoProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.szOpenId = Encoding.UTF8.GetBytes(LoginHelper.GetInstance().GetOpenId());
            param.iPlatID = (int)GameInfo.Instance().LoginMode;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Claims the prize for one quest ID. The identity fields are added as in QuestSayHello.
    /// </summary>
    public void GetQuestPrizeRequest(uint uin, int questid)
    {
        Log.I(ELogTag.GALSATOR, "====>GetQuestPrizeRequest,questid:" + questid);
        var protocol = ProtocolManager.Instance().GetProtocol<GetQuestPrizeProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.iQuestID = questid;
            param.szOpenId = Encoding.UTF8.GetBytes(LoginHelper.GetInstance().GetOpenId());
            param.iPlatID = (int)GameInfo.Instance().LoginMode;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Claims all quest rewards in one request. Only the identity fields are sent.
    /// </summary>
    public void ReqQuestPrizeByOneKey(uint uin)
    {
        Log.I(ELogTag.GALSATOR, "====>ReqQuestPrizeByOneKey");
        var protocol = ProtocolManager.Instance().GetProtocol<QuestOneKeyGetRewardHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.szOpenId = Encoding.UTF8.GetBytes(LoginHelper.GetInstance().GetOpenId());
            param.iPlatID = (int)GameInfo.Instance().LoginMode;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Unlike the quest methods, this takes the uin from GameInfo instead of from the caller. lv
    /// selects the achievement level to claim.
    /// </summary>
    public void GetAchievePrizeRequest(int lv)
    {
        Log.I(ELogTag.GALSATOR, "====>ReqGetAchievePrize");
        var protocol = ProtocolManager.Instance().GetProtocol<GetAchievePrizeProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = GameInfo.Instance().Uin;
            param.iLv = lv;
            param.szOpenId = Encoding.UTF8.GetBytes(LoginHelper.GetInstance().GetOpenId());
            param.iPlatID = (int) GameInfo.Instance().LoginMode;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Asks for another player's achievement data by uin. A non-null callback replaces the
    /// handler's own.
    /// </summary>
    public void GetOtherPlayerAchievementRequest(uint uin, Callback<CRspGetOtherPlayerQuestInfoPara> callback = null)
    {
        Log.I(ELogTag.GALSATOR, "====>GetOtherPlayerAchievementRequest,uin:" + uin);
        var protocol = ProtocolManager.Instance().GetProtocol<GetOtherPlayerAchievementProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            SendDefaultProtocol(protocol, callback);
        }
    }

    /// <summary>
    /// Requests auxiliary player info for uin. Only the uin is set.
    /// </summary>
    public void GetPlayerAuxInfoRequest(uint uin)
    {
        Log.I(ELogTag.GALSATOR, "====>GetPlayerAuxInfoRequest uin:" + uin);
        var protocol = ProtocolManager.Instance().GetProtocol<PlayerAuxInfoHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;            
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// rewardType is sent as its int value and nWeekIndex as the reward parameter. The pre-callback
    /// is sent alongside the default callback.
    /// </summary>
    public void GetClaimRewardRequest(uint uin, EnumClaimRewardType rewardType, int nWeekIndex, Callback<CRspClaimRewardPara> preCallback = null)
    {
        Log.I(ELogTag.GALSATOR, "====>GetClaimRewardRequest uin:" + uin + "  index = " + nWeekIndex);
        var protocol = ProtocolManager.Instance().GetProtocol<GetDayLoginRewardHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            param.iRewardType = (int)rewardType;
            param.iRewardPara = nWeekIndex;
            SendDefaultProtocol(protocol, null, preCallback);
        }
    }

    /// <summary>
    /// nNum is set to the length of onlineType. Both arrays are assigned to the request as given.
    /// </summary>
    public void RequestSceneIDOnline(ulong myUin ,int[] onlineType,int[]onlineTypeId)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<GetSceneIDOnlineProtocolHandler>();
        if (protocol != null)
        {
                var param = protocol.GenRequestParam();
                param.ullUin = myUin;
                param.nNum = (short)onlineType.Length;
                param.OnlineType = onlineType;
                param.OnlineTypeID = onlineTypeId;
                SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Builds the pay info used by register, login, session update and player info requests. Zone
    /// ID, account type and, when present, the access token are set first. After that, each missing
    /// value logs a warning and returns what has been filled so far. A caller can therefore get a
    /// pay info without Pf, PfKey, OpenId, OpenKey or session fields, and those requests are still
    /// sent.
    /// </summary>
    private ClientPayInfo GeneratePayInfo()
    {
        var payInfo = new ClientPayInfo();
        payInfo.szZoneId = Encoding.UTF8.GetBytes("2");
        payInfo.szAccountType = Encoding.UTF8.GetBytes("common");

        // Written only when LoginHelper reports an access token. Otherwise szAccessToken keeps
        // whatever ClientPayInfo starts with.
        if (LoginHelper.GetInstance().GetAccessTokenId() != null)
        {
            payInfo.szAccessToken = Encoding.UTF8.GetBytes(LoginHelper.GetInstance().GetAccessTokenId());
        }

        var logInHelper = LoginHelper.GetInstance();
        if (logInHelper == null)
        {
            Log.W(ELogTag.Apollo, "warning: apollo instance is null");
            return payInfo;
        }
        var loginInfo = LoginHelper.GetInstance().GetAccountInfo();
        if (loginInfo == null)
        {
            Log.W(ELogTag.Apollo, "warning: loginfo got through GetAccountInfo() is null");
            return payInfo;
        }
        if (loginInfo.Pf == null)
        {
            Log.W(ELogTag.Apollo, "warning: loginfo Pf is null");
            return payInfo;
        }

        if (loginInfo.PfKey == null)
        {
            Log.W(ELogTag.Apollo, "warning: loginfo PfKey is null");
            return payInfo;
        }

        // An empty PfKey does not stop the build. It is reported through PlayerPerformanceReport
        // as LOGINFO_PFKEY_IS_NULL, and the empty key is still encoded below.
        if (loginInfo.PfKey.Length <= 0)
        {
            PlayerPerformanceReport.GetInstance().UploadReConnectAction("LOGINFO_PFKEY_IS_NULL");
        }
        
        if (loginInfo.OpenId == null)
        {
            Log.W(ELogTag.Apollo, "warning: loginfo OpenId is null");
            return payInfo;
        }

        // The pay token, separate from the access token set above, is the value that becomes
        // szOpenKey.
        var payToken = LoginHelper.GetInstance().GetPayTokenValue();
        if (payToken == null)
        {
            Log.W(ELogTag.Apollo, "warning: apollo payToken is null");
            return payInfo;
        }

        payInfo.szPf = Encoding.UTF8.GetBytes(loginInfo.Pf);
        payInfo.szPfKey = Encoding.UTF8.GetBytes(loginInfo.PfKey);
        payInfo.szOpenId = Encoding.UTF8.GetBytes(loginInfo.OpenId);                     // openid
        payInfo.szOpenKey = Encoding.UTF8.GetBytes(payToken);

        // Uses the same login-mode-to-session mapping as BuyGoods. A login mode other than QQ, WX
        // or Guest leaves both session fields unset.
        if (GameInfo.Instance().LoginMode == LoginMode.QQ)
        {
            payInfo.szSessionId = Encoding.UTF8.GetBytes("openid");         // fixed
            payInfo.szSessionType = Encoding.UTF8.GetBytes("kp_actoken");   // fixed
        }
        else if (GameInfo.Instance().LoginMode == LoginMode.WX)
        {
            payInfo.szSessionId = Encoding.UTF8.GetBytes("hy_gameid");
            payInfo.szSessionType = Encoding.UTF8.GetBytes("wc_actoken");
        }
        else if (GameInfo.Instance().LoginMode == LoginMode.Guest)
        {
            payInfo.szSessionId = Encoding.UTF8.GetBytes("hy_gameid");
            payInfo.szSessionType = Encoding.UTF8.GetBytes("st_dummy");
        }

        return payInfo;
    }

    /// <summary>
    /// 请求拉取公告数据的协议
    /// </summary>
    public void RequestBroadcastData()
    {
        // Asks for bulletin data for GameInfo's uin with the current bulletin response version.
        // The log line runs after the send call returns.
        var protocol = ProtocolManager.Instance().GetProtocol<BroadcastProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = GameInfo.Instance().Uin;
            param.iRspVersion = (int)(CRspGetBulletinPara.CURRVERSION);
            //发送协议
            SendDefaultProtocol(protocol);
            Log.I(ELogTag.GALSATOR, "<====ZF:RequestBroadcastData");
        }
    }

    /// <summary>
    /// 请求拉取活动数据的协议
    /// </summary>
    public void ReqActivityInfo(int activityType, ProtocolConfig.ProtocolType forceProType = ProtocolConfig.ProtocolType.Default, Action<CRspGetPlayerActivityInfoPara> callback = null)
    {
        // The optional callback is stored on the handler through OBExtraClientPara instead of
        // going to SendDefaultProtocol. The send itself passes no delegates, so the handler's
        // default callback is used.
        Log.I(ELogTag.GALSATOR, "====>ReqActivityInfo activityType:" + activityType);
        var protocol = ProtocolManager.Instance().GetProtocol<PlayerActivityInfoProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = GameInfo.Instance().Uin;
            // activityType is narrowed to short. The response version ties the reply to
            // CRspGetPlayerActivityInfoPara.
            param.nActivityType = (short)activityType;
            param.iRspVersion = (int)CRspGetPlayerActivityInfoPara.CURRVERSION;
            protocol.OBExtraClientPara = callback;
            //发送协议
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// 达成兑换条件
    /// </summary>
    public void ReqCollectExchange(int id)
    {
        // Sends GameInfo's uin and the exchange ID. Nothing else is set.
        Log.I(ELogTag.GALSATOR, "====>CollectExchangeProtocolHandler Id:" + id);
        var protocol = ProtocolManager.Instance().GetProtocol<CollectExchangeProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = GameInfo.Instance().Uin;
            param.iExchangeID = id;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// 请求拉取活动数据的协议
    /// </summary>
    public void RequestActivityData(ulong uin, ActivityOPenType openType, int openActID = 0)
    {
        // Stores openActID and openType on the handler as an ActivityProtocolPara before the
        // request is built, so they travel with the handler for this send. Only uin goes into the
        // request itself.
        Log.D(ELogTag.Lottery, "RequestActivityData: ActivityEntryProtocolHandler");
        var protocol = ProtocolManager.Instance().GetProtocol<ActivityEntryProtocolHandler>();
        if (protocol != null)
        {
            //activity openType ProtocolPara
            protocol.OBExtraClientPara = new ActivityProtocolPara(openActID, openType);
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// 请求--获得奖励
    /// </summary>
    public void ReqActivityPrize(int activityID, int[] parms, bool needLock = true, Callback<CRspGetActivityPrizePara> postCallback = null)
    {
        // Sends an activity prize claim through the handler that Init registers. Only the
        // post-callback slot is filled.
        var protocol = ProtocolManager.Instance().GetProtocol<NotifyActivityPrizeProtocolHandler>();
        if (protocol != null)
        {
            // A null parms is treated as empty, which results in a padded array of eight zeros.
            if (parms == null)
            {
                parms = new int[0];
            }
            var addedParas = new int[8];//数组长度需要为8
            // Pads or trims the values to exactly eight. parms {5, 7} becomes {5, 7, 0, 0, 0, 0,
            // 0, 0}, and a ten-element parms keeps only its first eight.
            for (int i = 0; i < addedParas.Length; i++)
            {
                addedParas[i] = i < parms.Length ? parms[i] : 0;
            }
            var param = protocol.GenRequestParam();
            param.ullUin = GameInfo.Instance().Uin;
            // activityID is narrowed to short for iActivityID.
            param.iActivityID = (short)activityID;
            param.AddedParaArray = addedParas;
            param.bProxyNeedRsp = 0;
            // needLock is sent as 1 or 0. bProxyNeedRsp is always 0 from this method.
            param.bNeedLock = (byte)(needLock ? 1 : 0);
            SendDefaultProtocol(protocol, null, null, postCallback);
        }
    }

    /// <summary>
    /// Forwards the report body and the caller's length unchanged, together with the open ID from
    /// LoginHelper.
    /// </summary>
    public void RequestTssReport(byte[] data, int length)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<TssReportProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.szOpenId = Encoding.UTF8.GetBytes(LoginHelper.GetInstance().GetOpenId());

            // iPhone and iPad map to platform 0 and Android to 1. Any other client type leaves
            // bPlatID as GenRequestParam set it.
            if (GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_IPHONE ||
                GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_IPAD)
            {
                param.bPlatID = 0;
            }
            else if (GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_ANDROID)
            {
                param.bPlatID = 1;
            }

            param.iTssLength = length;
            param.szTssBody = data;
            
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// 上传指引状态
    /// </summary>
    public void SyncTutor(ClientCommonOperType operType, ulong value = (ulong)1)
    {
        // Uploads the tutorial state with store type 1. The operation type is narrowed to sbyte.
        var protocol = ProtocolManager.Instance().GetProtocol<TutorialUpLoadProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.chOperType = (sbyte)operType;
            param.chStoreType = 1;
            // Only a set operation writes the value, both into the request and into
            // GameInfo.tutorState. The local state is updated before the send, so it changes
            // whatever the outcome of the send. For other operation types, ullOperValue is sent as
            // the request object holds it.
            if (operType == ClientCommonOperType.CLIENTCOMMON_OPER_SET)
            {
                param.ullOperValue = value;
                GameInfo.Instance().tutorState = value;
                Log.D(ELogTag.Tutorial, "SyncTutor GameInfo.Instance().tutorState:{0}", GameInfo.Instance().tutorState);
            }
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Fetches wheel round info with the optional post-callback. No request fields are set.
    /// </summary>
    public void ReqWheelRoundInfo(Callback<CRspWheelSvrFetchRoundInfoPara> postCallback = null)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<WheelSvrFetchRoundProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            SendDefaultProtocol(protocol, null, null, postCallback);
        }
    }

    /// <summary>
    /// Fetches wheel ball info the same way as ReqWheelRoundInfo, with only the post-callback
    /// supplied.
    /// </summary>
    public void ReqWheelBallInfo(Callback<CRspWheelSvrFetchPlayerBallInfoPara> postCallback = null)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<WheelSvrFetchBallInfoProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            SendDefaultProtocol(protocol, null, null, postCallback);
        }
    }
        
    public void ReqTFUserEnterRoomForceRobot()
    {
        // Always targets the room at base plus 1, which is 28101. It sends the enter-room message
        // with an empty parameter object and does no tutorial check.
        var processId = TFServerId + 1;//spec fixed
        // The result of GetProtocol(int) is cast with `as`. An ID that finds no handler, or one of
        // another type, gives null, and the method sends nothing and logs nothing.
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TFRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTFUserEnterRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTFRoomProtocol.REQTFROOMMSG.MSGID_101;
            param.stTFRoomReqMsg.stCReqTFUserEnterRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    public void ReqTFUserEnterRoom(int nRoomId)
    {
        Log.D(ELogTag.GALSATOR, "GameSvrLogic->ReqTFUserEnterRoom() roomId={0}", nRoomId);
		// If the tutorial flag check passes, the tutorial starts before the request is built. If
		// that leaves IsTutorial set, SendDefaultProtocol below hands the handler to
		// TutorialSystem instead of the channel.
		if (TutorialSystem.GetInstance().CheckTutorialFlag28())
		{
			TutorialSystem.GetInstance().Start(HOME_GAME_MODE.HOMEMODE_LUCK25);
		}

        // nRoomId 3 gives process ID 28103, which selects the handler instance for room 3.
        var processId = TFServerId + nRoomId; // spec fixed
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TFRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTFUserEnterRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            // The platform ID comes from GameInfo's client type through PlayerDataUtil and is
            // narrowed to short. Every room request below fills it in the same way.
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTFRoomProtocol.REQTFROOMMSG.MSGID_101;
            param.stTFRoomReqMsg.stCReqTFUserEnterRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Each TF room action below follows the same pattern: resolve the handler from TFServerId plus
    /// the room, create the action's parameter object, set nPlatID and the action's message ID, and
    /// store the object in the matching member of stTFRoomReqMsg.
    /// </summary>
    public void ReqTFUserLeaveRoom(int nRoomId)
    {
        var processId = TFServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TFRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTFUserLeaveRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTFRoomProtocol.REQTFROOMMSG.MSGID_102;
            param.stTFRoomReqMsg.stCReqTFUserLeaveRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends a table switch for the room with an empty parameter object and message MSGID_103.
    /// </summary>
    public void ReqTFUserSwitchTable(int nRoomId)
    {
        var processId = TFServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TFRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTFUserSwitchTableMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTFRoomProtocol.REQTFROOMMSG.MSGID_103;
            param.stTFRoomReqMsg.stCReqTFUserSwitchTableMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Uses MSGID_100. The fetch requests of all four families use the same ID in their own enums.
    /// </summary>
    public void ReqTFUserFetchRoom(int nRoomId)
    {
        var processId = TFServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TFRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTFUserFetchRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTFRoomProtocol.REQTFROOMMSG.MSGID_100;
            param.stTFRoomReqMsg.stCReqTFUserFetchRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends one heartbeat message for the room. RegisterTFUserHeartBeat below passes the room
    /// number to NetworkWeakManager instead of sending anything.
    /// </summary>
    public void ReqTFUserHeartBeat(int nRoomId)
    {
        var processId = TFServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TFRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTFUserHeartBeatMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTFRoomProtocol.REQTFROOMMSG.MSGID_104;
            param.stTFRoomReqMsg.stCReqTFUserHeartBeatMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);

        }
    }

    /// <summary>
    /// Passes only the room number to NetworkWeakManager. The TO, HP and FB register methods make
    /// the same call, so the room number is the only value that differs between families.
    /// </summary>
    public void RegisterTFUserHeartBeat(int nRoomId)
    {
        NetworkWeakManager.Instance().RegisterUserHeartBeat(nRoomId);
    }

    /// <summary>
    /// Takes no room number. The TO, HP and FB unregister methods make exactly the same call.
    /// </summary>
    public void UnRegisterTFUserHeartBeat()
    {
        NetworkWeakManager.Instance().UnRegisterUserHeartBeat();
    }

    /// <summary>
    /// bNeedBall becomes 1 or 0 in bWantBall, and betNum is cast to int for iBetNum. The debug log
    /// after the if block runs even when no handler was found.
    /// </summary>
    public void ReqTfUserBet(int nRoomId, long betNum, bool bNeedBall)
    {
        var processId = TFServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TFRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTFUserBetMsgPara();
            reqRoomPara.bWantBall = (byte)(bNeedBall ? 1 : 0);
            reqRoomPara.iBetNum = (int)betNum;
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTFRoomProtocol.REQTFROOMMSG.MSGID_106;
            param.stTFRoomReqMsg.stCReqTFUserBetMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
        Log.D(ELogTag.Luck25, "ReqTfUserBet nRoomId:" + nRoomId + " betNum:" + betNum + " bNeedBall:" + bNeedBall);
    }

    /// <summary>
    /// Sends a give-up for the room with an empty parameter object and message MSGID_107.
    /// </summary>
    public void ReqTfUserGiveUp(int nRoomId)
    {
        var processId = TFServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TFRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTFUserGiveUpMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTFRoomProtocol.REQTFROOMMSG.MSGID_107;
            param.stTFRoomReqMsg.stCReqTFUserGiveUpMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// The talk parameters carry their own platform ID, the target uin (0 unless given) and the
    /// table ID read from DataReader's GetLuck25Model. Type and config index are narrowed to short.
    /// The same platform ID is set again on the outer request.
    /// </summary>
    public void ReqTfUserChat(int nRoomId, int iType, int iChatCfgIndex, uint dstUin = 0)
    {
        var processId = TFServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TFRoomProtocolHandler;
        if (protocol != null)
        {
            //fill your request parameter
            var reqPara = new CRequestTalkOnTable();
            reqPara.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            reqPara.dwDstUin = dstUin;
            reqPara.nTableID = (short)DataReader.GetInstance().GetLuck25Model().TableId;
            reqPara.nType = (short)iType;
            reqPara.nTalkID = (short)iChatCfgIndex;


            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTFRoomProtocol.REQTFROOMMSG.MSGID_109;
            param.stTFRoomReqMsg.stCRequestTalkOnTable = reqPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends the show-ball message MSGID_110 with an empty CReqTFShowBalls.
    /// </summary>
    public void ReqTfShowBall(int nRoomId)
    {
        var processId = TFServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TFRoomProtocolHandler;
        if (protocol != null)
        {
            //fill your request parameter
            var reqPara = new CReqTFShowBalls();
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTFRoomProtocol.REQTFROOMMSG.MSGID_110;
            param.stTFRoomReqMsg.stCRequestTFShowBalls = reqPara;
            SendDefaultProtocol(protocol);
        }
    }

    // ---------------------- to -------------------
    public void ReqTOUserEnterRoom(int nRoomId)
    {
        // Uses the same tutorial gate as ReqTFUserEnterRoom, but with the TO flag and
        // HOMEMODE_BLACKJACK.
        if (TutorialSystem.GetInstance().CheckTutorialFlag21())
        {
            TutorialSystem.GetInstance().Start(HOME_GAME_MODE.HOMEMODE_BLACKJACK);
        }
        var processId = TOServerId + nRoomId; // spec fixed
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTOUserEnterRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_101;
            param.stTORoomReqMsg.stCReqTOUserEnterRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends the same request as ReqTOUserEnterRoom without the tutorial flag check or Start call.
    /// SendDefaultProtocol still diverts it while IsTutorial is true.
    /// </summary>
    public void ReqTOUserEnterRoomForTutorial(int nRoomId)
    {
        var processId = TOServerId + nRoomId; // spec fixed
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTOUserEnterRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_101;
            param.stTORoomReqMsg.stCReqTOUserEnterRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Each TO room action below follows the TF pattern, using TOServerId, the REQTOROOMMSG IDs and
    /// the members of stTORoomReqMsg.
    /// </summary>
    public void ReqTOUserLeaveRoom(int nRoomId)
    {
        var processId = TOServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTOUserLeaveRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_102;
            param.stTORoomReqMsg.stCReqTOUserLeaveRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends a table switch with an empty parameter object and message MSGID_103.
    /// </summary>
    public void ReqTOUserSwitchTable(int nRoomId)
    {
        var processId = TOServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTOUserSwitchTableMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_103;
            param.stTORoomReqMsg.stCReqTOUserSwitchTableMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Fetches room state with MSGID_100 and an empty parameter object.
    /// </summary>
    public void ReqTOUserFetchRoom(int nRoomId)
    {
        var processId = TOServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTOUserFetchRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_100;
            param.stTORoomReqMsg.stCReqTOUserFetchRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// multi is stored in iQZMulti unchanged and sent as MSGID_106.
    /// </summary>
    public void ReqTOUserQiangZhuang(int nRoomId, int multi)
    {
        var processId = TOServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTOUserQiangZhuangMsgPara();
            reqRoomPara.iQZMulti = multi;
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_106;
            param.stTORoomReqMsg.stCReqTOUserQiangZhuangMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// multi is stored in iXZMulti unchanged and sent as MSGID_107.
    /// </summary>
    public void ReqTOUserXiazhu(int nRoomId, int multi)
    {
        var processId = TOServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTOUserXiaZhuMsgPara();
            reqRoomPara.iXZMulti = multi;
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_107;
            param.stTORoomReqMsg.stCReqTOUserXiaZhuMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// reqType is stored in iReqType unchanged and sent as MSGID_108.
    /// </summary>
    public void ReqTOUserRequestCard(int nRoomId, int reqType)
    {
        var processId = TOServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTOUserRequestCardMsgPara();
            reqRoomPara.iReqType = reqType;
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_108;
            param.stTORoomReqMsg.stCReqTOUserRequestCardMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Asks the room handler for one player's game info by uin, using MSGID_109 in the TO
    /// numbering.
    /// </summary>
    public void ReqTOGetPlayerInfo(int nRoomId, uint uin)
    {
        var processId = TOServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            var reqPara = new CReqGetPlayerTOGameInfo();
            reqPara.ullUin = uin;
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_109;
            param.stTORoomReqMsg.stCReqGetPlayerTOGameInfo = reqPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends one TO heartbeat message, MSGID_104, for the room.
    /// </summary>
    public void ReqTOUserHeartBeat(int nRoomId)
    {
        var processId = TOServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqTOUserHeartBeatMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_104;
            param.stTORoomReqMsg.stCReqTOUserHeartBeatMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Makes the same NetworkWeakManager call as RegisterTFUserHeartBeat.
    /// </summary>
    public void RegisterTOUserHeartBeat(int nRoomId)
    {
        NetworkWeakManager.Instance().RegisterUserHeartBeat(nRoomId);
    }

    public void UnRegisterTOUserHeartBeat()
    {
        NetworkWeakManager.Instance().UnRegisterUserHeartBeat();
    }

    /// <summary>
    /// Fills the same fields as ReqTfUserChat, in a CRequestTOTalkOnTable with message MSGID_110.
    /// The table ID also comes from GetLuck25Model.
    /// </summary>
    public void ReqTOUserChat(int nRoomId, int iType, int iChatCfgIndex, uint dstUin = 0)
    {
        var processId = TOServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as TORoomProtocolHandler;
        if (protocol != null)
        {
            //fill your request parameter
            var reqPara = new CRequestTOTalkOnTable();
            reqPara.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            reqPara.dwDstUin = dstUin;
            reqPara.nTableID = (short)DataReader.GetInstance().GetLuck25Model().TableId;
            reqPara.nType = (short)iType;
            reqPara.nTalkID = (short)iChatCfgIndex;


            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqTORoomProtocol.REQTOROOMMSG.MSGID_110;
            param.stTORoomReqMsg.stCRequestTOTalkOnTable = reqPara;
            SendDefaultProtocol(protocol);
        }
    }

    // ---------------------- to -------------------
    // ---------------------- hp -------------------
    public void ReqHPUserEnterRoom(int nRoomId)
    {
        // There is no tutorial check here, and SendDefaultProtocol does not divert HP handlers to
        // the tutorial.
        var processId = HPServerId + nRoomId; // spec fixed
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqHPUserEnterRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_101;
            param.stHPRoomReqMsg.stCReqHPUserEnterRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    public void ReqHPUserLeaveRoom(int nRoomId)
    {
        // Each HP room action below follows the TF pattern, using HPServerId, the REQHPROOMMSG IDs
        // and the members of stHPRoomReqMsg.
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqHPUserLeaveRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_102;
            param.stHPRoomReqMsg.stCReqHPUserLeaveRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends a single bet entry. nXZCount is 1 and only astXZDataArray[0] is filled: the player
    /// index and the enum are narrowed to short and XZNum is widened to long.
    /// </summary>
    public void ReqHPUserReqXiaZhu(int nRoomId, int playerIndex, HPEnumXZBORS bigOrSmall, int XZNum)
    {
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqHPUserXiaZhuMsgPara();
            reqRoomPara.nXZCount = 1;
            reqRoomPara.astXZDataArray[0].nXZPlayerIndex = (short)playerIndex;
            reqRoomPara.astXZDataArray[0].nXZBigOrSmall = (short)bigOrSmall;
            reqRoomPara.astXZDataArray[0].llXZNum = (long)XZNum;

            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_106;
            param.stHPRoomReqMsg.stCReqHPUserXiaZhuMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// The enum value is narrowed to sbyte for chOperType and sent as MSGID_111.
    /// </summary>
    public void ReqHPUserReqAutoXiaZhu(int nRoomId, HPEnumOperAutoXZ AutoXZ)
    {
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqHPOperAutoXZ();
            reqRoomPara.chOperType = (sbyte)AutoXZ;
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_111;
            param.stHPRoomReqMsg.stCReqHPOperAutoXZ = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Requests the current bet info with an empty CRequestHPGetXZInfo and MSGID_109.
    /// </summary>
    public void ReqHpUserXiaZhuInfo(int nRoomId)
    {
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CRequestHPGetXZInfo();
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_109;
            param.stHPRoomReqMsg.stCRequestHPGetXZInfo = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends a table switch with an empty parameter object and message MSGID_103.
    /// </summary>
    public void ReqHPUserSwitchTable(int nRoomId)
    {
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqHPUserSwitchTableMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_103;
            param.stHPRoomReqMsg.stCReqHPUserSwitchTableMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// The only HP room request that accepts a callback. A non-null callback replaces the handler's
    /// default for this fetch.
    /// </summary>
    public void ReqHPUserFetchRoom(int nRoomId, Callback<CRspHPRoomProtocol> callback = null)
    {
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqHPUserFetchRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_100;
            param.stHPRoomReqMsg.stCReqHPUserFetchRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol, callback);
        }
    }

    /// <summary>
    /// Asks for one player's game info by uin, using MSGID_107 in the HP numbering.
    /// </summary>
    public void ReqHPGetPlayerInfo(int nRoomId, uint uin)
    {
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqPara = new CReqGetPlayerHPGameInfo();
            reqPara.ullUin = uin;
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_107;
            param.stHPRoomReqMsg.stCReqGetPlayerHPGameInfo = reqPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends one HP heartbeat message, MSGID_104, for the room.
    /// </summary>
    public void ReqHPUserHeartBeat(int nRoomId)
    {
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqHPUserHeartBeatMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_104;
            param.stHPRoomReqMsg.stCReqHPUserHeartBeatMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    public void RegisterHPUserHeartBeat(int nRoomId)
    {
        NetworkWeakManager.Instance().RegisterUserHeartBeat(nRoomId);
    }

    public void UnRegisterHPUserHeartBeat()
    {
        NetworkWeakManager.Instance().UnRegisterUserHeartBeat();
    }

    /// <summary>
    /// Fills the same talk fields as the TF and TO chat methods, in a CRequestHPTalkOnTable with
    /// MSGID_108.
    /// </summary>
    public void ReqHPUserChat(int nRoomId, int iType, int iChatCfgIndex, uint dstUin = 0)
    {
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            //fill your request parameter
            var reqPara = new CRequestHPTalkOnTable();
            reqPara.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            reqPara.dwDstUin = dstUin;
            reqPara.nTableID = (short)DataReader.GetInstance().GetLuck25Model().TableId;
            reqPara.nType = (short)iType;
            reqPara.nTalkID = (short)iChatCfgIndex;


            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_108;
            param.stHPRoomReqMsg.stCRequestHPTalkOnTable = reqPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Requests trend data with iReserve set to 0 and message MSGID_110.
    /// </summary>
    public void ReqHPTrend(int nRoomId)
    {
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqHPGetXianJiaTrend();
            reqRoomPara.iReserve = 0;
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqHPRoomProtocol.REQHPROOMMSG.MSGID_110;
            param.stHPRoomReqMsg.stCReqHPGetXianJiaTrend = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    public void ReqHPRank(int nRoomId)
    {
        var processId = HPServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as HPRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqHPGetXianJiaTrend();
            reqRoomPara.iReserve = 0;
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.stHPRoomReqMsg.stCReqHPGetXianJiaTrend = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    // ---------------------- hp -------------------

    // --------------------- stuffyBrand -----------

    

    public void ReqFBUserEnterRoom(int nRoomId)
    {
        // Same tutorial gate as the TF and TO enter methods, with the FB flag and
        // HOMEMODE_STUFFY_BRAND.
        if (TutorialSystem.GetInstance().CheckTutorialFlagStuffyBrand())
        {
            TutorialSystem.GetInstance().Start(HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND);
        }

        var processId = FBServerId + nRoomId; // spec fixed
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqFBUserEnterRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_101;
            param.stFBRoomReqMsg.stCReqFBUserEnterRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends the same request as ReqFBUserEnterRoom without the tutorial flag check or Start call.
    /// SendDefaultProtocol still diverts it while IsTutorial is true.
    /// </summary>
    public void ReqFBUserEnterRoomForTutorial(int nRoomId)
    {
        var processId = FBServerId + nRoomId; // spec fixed
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqFBUserEnterRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_101;
            param.stFBRoomReqMsg.stCReqFBUserEnterRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }
   
    /// <summary>
    /// Each FB room action below follows the TF pattern, using FBServerId, the REQFBROOMMSG IDs and
    /// the members of stFBRoomReqMsg.
    /// </summary>
    public void ReqFBUserSwitchTable(int nRoomId)
    {
        var processId = FBServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqFBUserSwitchTableMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_103;
            param.stFBRoomReqMsg.stCReqFBUserSwitchTableMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// The table ID comes from DataReader's GetStuffyBrandModel, unlike the other three chat
    /// methods. The message is MSGID_111.
    /// </summary>
    public void ReqFBUserChat(int nRoomId, int iType, int iChatCfgIndex, uint dstUin = 0)
    {
        var processId = FBServerId + nRoomId; // spec fixed
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            // fill your request parameter
            var reqPara = new CRequestFBTalkOnTable();
            reqPara.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            reqPara.dwDstUin = dstUin;
            reqPara.nTableID = (short)DataReader.GetInstance().GetStuffyBrandModel().TableId;
            reqPara.nType = (short)iType;
            reqPara.nTalkID = (short)iChatCfgIndex;


            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_111;
            param.stFBRoomReqMsg.stCRequestFBTalkOnTable = reqPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// szNum goes into iXZNum unchanged, and isXuePing becomes 1 or 0 in chIsXuePin.
    /// </summary>
    public void ReqFBUserXiazhu(int nRoomId, int szNum, bool isXuePing)
    {
        var processId = FBServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var reqPara = new CReqFBUserXiaZhuMsgPara();
            reqPara.iXZNum = szNum;
            reqPara.chIsXuePin = (sbyte)(isXuePing ? 1 : 0);
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_108;
            param.stFBRoomReqMsg.stCReqFBUserXiaZhuMsgPara = reqPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// tutorialIndex, 0 by default, is written into the give-up parameter's bReserve field and sent
    /// as MSGID_109.
    /// </summary>
    public void ReqFBUserGiveUp(int nRoomId,byte tutorialIndex = 0)
    {
        var processId = FBServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqFBUserGiveUpMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_109;
            param.stFBRoomReqMsg.stCReqFBUserGiveUpMsgPara = reqRoomPara;
            reqRoomPara.bReserve = tutorialIndex;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// tutorialIndex, 0 by default, is written into iReserve and sent as MSGID_107.
    /// </summary>
    public void ReqFBUserSeeCard(int nRoomId,int tutorialIndex = 0)
    {
        var processId = FBServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqFBSeeCardMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_107;
            param.stFBRoomReqMsg.stCReqFBSeeCardMsgPara = reqRoomPara;
            reqRoomPara.iReserve = tutorialIndex;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends the uin of the player to compare cards with, as dwDstUin under MSGID_106.
    /// </summary>
    public void ReqFBUserCompareCard(int nRoomId, uint dwDstUin)
    {
        var processId = FBServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqFBCompareCardMsgPara();
            reqRoomPara.dwDstUin = dwDstUin;
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_106;
            param.stFBRoomReqMsg.stCReqFBCompareCardMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Makes the same NetworkWeakManager call as the TF, TO and HP register methods.
    /// </summary>
    public void RegisterFBUserHeartBeat(int nRoomId)
    {
        NetworkWeakManager.Instance().RegisterUserHeartBeat(nRoomId);
    }

    public void UnRegisterFBUserHeartBeat()
    {
        NetworkWeakManager.Instance().UnRegisterUserHeartBeat();
    }

    /// <summary>
    /// Sends one FB heartbeat message, MSGID_104, for the room.
    /// </summary>
    public void ReqFBUserHeartBeat(int nRoomId)
    {
        var processId = FBServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqFBUserHeartBeatMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_104;
            param.stFBRoomReqMsg.stCReqFBUserHeartBeatMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Fetches FB room state with MSGID_100 and an empty parameter object.
    /// </summary>
    public void ReqFBUserFetchRoom(int nRoomId)
    {
        var processId = FBServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqFBUserFetchRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_100;
            param.stFBRoomReqMsg.stCReqFBUserFetchRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends an FB leave-room request, MSGID_102, with an empty parameter object.
    /// </summary>
    public void ReqFBUserLeaveRoom(int nRoomId)
    {
        var processId = FBServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var reqRoomPara = new CReqFBUserLeaveRoomMsgPara();
            //fill your request parameter
            var param = protocol.GenRequestParam();
            param.nPlatID =(short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_102;
            param.stFBRoomReqMsg.stCReqFBUserLeaveRoomMsgPara = reqRoomPara;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Sends the show-cards message MSGID_112 with an empty CReqFBShowCards.
    /// </summary>
    public void ReqFBShowCard(int nRoomId)
    {
        var processId = FBServerId + nRoomId;
        var protocol = ProtocolManager.Instance().GetProtocol(processId) as FBRoomProtocolHandler;
        if (protocol != null)
        {
            var req = new CReqFBShowCards();
            var param = protocol.GenRequestParam();
            param.nPlatID =(short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
            param.nMsgID = (int)CReqFBRoomProtocol.REQFBROOMMSG.MSGID_112;
            param.stFBRoomReqMsg.stCReqFBShowCards = req;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Requests a gold unlock for uin. Only the uin is set.
    /// </summary>
    public void ReqUnLockGold(ulong uin)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<UnLockGoldProtocolHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            SendDefaultProtocol(protocol);
        }
    }

    /// <summary>
    /// Asks for the gold lock flag of uin. A non-null callback replaces the handler's default for
    /// this send.
    /// </summary>
    public void ReqPlayerGoldLockFlag(ulong uin, Callback<CRspGetPlayerLockFlagPara> callback = null)
    {
        var protocol = ProtocolManager.Instance().GetProtocol<PlayerGoldLockFlagHandler>();
        if (protocol != null)
        {
            var param = protocol.GenRequestParam();
            param.ullUin = uin;
            SendDefaultProtocol(protocol, callback);
        }
    }
}
