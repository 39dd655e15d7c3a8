/*
 * Handles the login reply and the system notifications that govern the player's session, plus a
 * reply that fills the shared profile cache. The login handler reads feature switches from a bit
 * mask, resets per-account caches and requests follow-up data. It also queries the social profile
 * and offers to rejoin a game room that the server reports as still open. System notifications can
 * force a logout, freeze the account or return the player to the login scene, and one of them
 * triggers a fresh login request whose reply comes back to the login handler. The base-state
 * handler copies nicknames and head URLs into InfoCache, the same cache that login fills.
 */
using System;
using UnityEngine;
using Pocket;
using pocket.tencent.com;
using Apollo;

//进二区:未知指令处理
public class PlayerNotifyProtocolHandler : SingleNotifyProtocol<CSystemNotifyPara>
{
    public static int id = 19904;

    public override int GetID()
    {
        return id;
    }

    protected override void OnRecv(CSystemNotifyPara response)
    {
        if(response == null)
        {
            return;
        }

        Log.D(ELogTag.NetSys, "PlayerNotifyProtocolHandler response type=" + response.iType + "  id=" + response.iID);

        // The switch uses iID, not iType; ids not listed below are only logged above and otherwise
        // ignored.
        enSystemNotify_SysType_IDDef nDef = (enSystemNotify_SysType_IDDef)response.iID;
        switch (nDef)
        {
            case enSystemNotify_SysType_IDDef.ESYSNOTI_SYSTYPE_DOUBLE_LOGIN:
                //重复登陆
                Log.D(ELogTag.GALSATOR, "PlayerNotifyProtocolHandler->DOUBLE_LOGIN DisconnectAll");
                // The flag is set before disconnecting; PlayerLoginProtocolHandler clears it again
                // on the next login reply.
                GameInfo.Instance().IsForceLogout = true;
                NetworkAdaptor.DisconnectLotus();
                ProtocolChannelManager.Instance().ResetToDisconnect();
                LoginHelper.GetInstance().Logout();

                // The connection is already torn down before the dialog appears; its callback only
                // finishes the game-side logout.
                MessageManager.GetInstance().Dialog("已经在别的地方登陆", () =>
                {
                    LoginHelper.GetInstance().GameLogout(true);
                }, null, DialogMessage.CloseBtnCB.CallBack1);
                break;
            case enSystemNotify_SysType_IDDef.ESYSNOTI_SYSTYPE_NEED_LOGIN:
                //处理Session过期
                ProtocolChannelManager.Instance().NeedClearQueue(ChannelEnum.CHANNEL_LOTUS);
                ProtocolChannelManager.Instance().NeedClearQueue(ChannelEnum.CHANNEL_TSS);
                NetworkManager.Instance().IsFirstLogin = true;
                GameSvrLogic.Instance().PlayerLoginRequest(GameInfo.Instance().Uin);
                break;
            case enSystemNotify_SysType_IDDef.ESYSNOTI_SYSTYPE_FREEZE_ACCOUNT:
                //冻结账号
                string reason = CByteArray2String.Convent(response.szDesc);

                // An empty or missing description falls back to a fixed text key, and confirming
                // the dialog quits the application.
                if (string.IsNullOrEmpty(reason))
                {
                    reason = "#00414";
                }
                MessageManager.GetInstance().Dialog(reason, () =>
                {
                    Application.Quit();
                }, null, DialogMessage.CloseBtnCB.None);
                break;
            case enSystemNotify_SysType_IDDef.ESYSNOTI_SYSTYPE_PAY_EXPIRED:
                // Only handled outside a game scene; during a game the notification is dropped.
                // Confirming resets game info and network flags, disconnects, logs out and loads
                // the login scene.
                if (!SceneManager.GetInstance().IsGameScene())
                {
                    MessageManager.GetInstance().Dialog("#00067", () =>
                    {
                        GameInfo.Instance().Reset();
                        NetworkManager.Instance().IsConnected = false;
                        NetworkManager.Instance().IsFirstLogin = true;
                        //断开网络
                        NetworkAdaptor.DisconnectLotus();
                        ProtocolChannelManager.Instance().ResetToDisconnect();
                        LoginHelper.GetInstance().Logout();
                        SceneManager.GetInstance().DestroyDelayObjects();
                        Application.LoadLevel("LoginScene");
                    }, null, DialogMessage.CloseBtnCB.None);
                }
                break;
        }
    }

}

/// <summary>
/// Processes the game server's login reply. The result code chooses between entering the game,
/// registering a new account, showing a freeze or maintenance dialog, or reporting failure through
/// networkFinishSignal.
/// </summary>
internal class PlayerLoginProtocolHandler : SimpleProtocol<CReqLoginPara, CRspLoginPara>
{
    public static int id = 19903;
    
    [Inject]
    public IPlayerModel PlayerModel { get; set; }
    
    [Inject]
    public IFriendModel FriendModel { get; set; }
    
    [Inject]
    public IRankModel RankModel { get; set; }

    [Inject]
    public ILuck25Model Luck25Model { get; set; }

    [Inject]
    public IBJackModel JackModel { get; set; }

    [Inject]
    public IHundredModel HundredModel { get; set; }

    [Inject]
    public IStuffyBrandModel StuffyBrandModel { get; set; }

    [Inject]
    public NetworkFinishSignal networkFinishSignal { get; set; }

    [Inject]
    public UpdateUserInfoSignal UpdateUserInfoSignal { get; set; }

    [Inject]
    public RequestFriendInfoSignal RequestFriendInfoSignal { get; set; }

    /// <summary>
    /// Kept so that OnRevUrlAndNick can detach itself from the same service it was attached to.
    /// </summary>
    private Apollo.IApolloSnsService _snsService = null;
    
    protected override byte msgTargetType { get { return 199; } }
    protected override int bufferSize { get { return 1024; } }
    public override int GetID()
    {
        return id;
    }

    protected override void OnRecv(CRspLoginPara respone)
    {
       
        // Cleared on every reply, including null and failed ones, which undoes the flag set by the
        // double-login notification.
        GameInfo.Instance().IsForceLogout = false;
        ReportProtocol.ReportLoginStep(16,0);
        if(respone == null)
        {
            // A null reply is reported as a failure before any timing or state changes.
            networkFinishSignal.Dispatch("GameSvrLoginFailed");
            return;
        }
        PlayerPerformanceReport.GetInstance().LoginEndTime = TimeHelper.CurrentTimeMeasured();
        PlayerPerformanceReport.GetInstance().UploadLoginTime();

        Log.I(ELogTag.GALSATOR, "<====PlayerLoginRespone,result: " + respone.iResult + " mask: " + respone.dwFunctionSwitchMask);
        // Each feature flag comes from one bit of the mask, and a clear bit means enabled: value 2
        // for the month card, 1 for sharing, 4 for the activity entry, 8 for privileges (stored
        // inverted as closed) and 32 for the new tutorial. A mask of 10 sets bits 2 and 8, so the
        // month card is hidden, privileges are closed and the rest are enabled.
        uint switchBit2 = respone.dwFunctionSwitchMask & 2;
        GameInfo.Instance().IsShowMonthCard = (switchBit2 == 0);

        bool switchBit0 = ((respone.dwFunctionSwitchMask & 1) == 0);
        GameInfo.Instance().ShareUIEnable = switchBit0;
        
        bool switchBit1 = ((respone.dwFunctionSwitchMask & 4) == 0);
        GameInfo.Instance().IsShowActivityEntry = switchBit1;
        
        bool switchBit3 = ((respone.dwFunctionSwitchMask & 8) == 0);
        GameInfo.Instance().IsPrivillegeClosed = !switchBit3;

        bool switchBit5 = ((respone.dwFunctionSwitchMask & 32u) == 0);
        TutorialManager.GetInstance().IsOpenNewTutorial = switchBit5;

        //联网失败退回微端StartPlatform并清空
        if (GameInfo.Instance().StartPlatform == EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatWeChatGC)
        {
            // A WeChat or mobile QQ start platform is kept only when the login mode matches it.
            // Otherwise both platform fields are reset to None, which also skips the client-start
            // report below. This runs for every non-null reply, successful or not.
            if (GameInfo.Instance().LoginMode != LoginMode.WX)
            {
                GameInfo.Instance().StartPlatform = EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatNone;
                GameInfo.Instance().StartPlatformClient = EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatNone;
            }
        }
        else if (GameInfo.Instance().StartPlatform == EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatMobileQQGC)
        {
            if (GameInfo.Instance().LoginMode != LoginMode.QQ)
            {
                GameInfo.Instance().StartPlatform = EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatNone;
                GameInfo.Instance().StartPlatformClient = EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatNone;
            }
        }
        if(respone.iResult==0)//登陆成功
        {
            // Only bit value 1 of the lock flag is read; the result decides below whether gold is
            // unlocked when no room is open.
            bool isGoldLock = ((respone.dwPlayerLockFlag & 1) != 0);
            PlayerModel.IsGoldLock = isGoldLock;
            NetworkManager.Instance().IsConnected=true;
            NetworkManager.Instance().IsFirstLogin = false;
            Log.I(ELogTag.GALSATOR, "<====PlayerLoginRespone,lastlogin: " + respone.stPlayerInfo.llLastLoginTime);
            
            // Stored before the caches are cleared and before the last-login date check below,
            // which reads llLastLoginTime from this info.
            PlayerModel.PlayerPocketInfo = respone.stPlayerInfo;

            // 1. 所有信息都是根据uin存储的
            // 2. 开发版切换登陆，会导致uin不同的情况出现
            // 3. uin不同清除之前的缓存信息，保证数据的唯一性
            
            FriendModel.Clear();
            RankModel.ClearAllRankNodes();
            RankModel.MyHomeRankIndex = -1;

            InfoCache.Instance().Clear();
           
            // VIP state is only read when sharing is enabled (bit value 1 clear). Status 2 maps to
            // super VIP and 1 to VIP, both cached against the Uin; anything else sets NONE without
            // a cache entry. With the bit set, vipType keeps whatever value it had.
            if (switchBit0)
            {
                Log.I(ELogTag.GALSATOR, "<=================== stPlatVIPInfo.chVIPStat = " + respone.stPlatVIPInfo.chVIPStat);
                if (respone.stPlatVIPInfo.chVIPStat == 2)
                {
                    GameInfo.Instance().vipType = GameInfo.VIPType.QQ_SuperVIP;
                    InfoCache.Instance().AddVIPInfo(GameInfo.Instance().Uin, GameInfo.VIPType.QQ_SuperVIP);
                }
                else if (respone.stPlatVIPInfo.chVIPStat == 1)
                {
                    GameInfo.Instance().vipType = GameInfo.VIPType.QQ_VIP;
                    InfoCache.Instance().AddVIPInfo(GameInfo.Instance().Uin, GameInfo.VIPType.QQ_VIP);
                }
                else
                {
                    GameInfo.Instance().vipType = GameInfo.VIPType.NONE;
                }
            }

            //请求教学影响
            GameSvrLogic.Instance().SyncTutor(ClientCommonOperType.CLIENTCOMMON_OPER_GET, 1);
            
            //联动引擎用于上报客户端启动
            if (GameInfo.Instance().StartPlatformClient != EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatNone)
            {
                GameSvrLogic.Instance().ReportClientStart(GameInfo.Instance().StartPlatformClient);
            }

           // Success is signalled after the tutorial and client-start requests but before the
           // other follow-up requests are sent.
           networkFinishSignal.Dispatch("Sucess");

            blackjack.se.tencent.com.ClientPkgSync.Instance().Init();


            //请求任务信息
            GameSvrLogic.Instance().PlayerFetchQuestInfoRequest(GameInfo.Instance().Uin);

            //请求道具信息
            GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
            
            GameSvrLogic.Instance().RequestBroadcastData();

            DataReader.GetInstance().RequestActivityAfterLogin();
            

            // The service is fetched on every successful login, before the login-mode check,
            // though only non-guest logins use it.
            _snsService = Apollo.IApollo.Instance.GetService(1) as Apollo.IApolloSnsService;
            if (GameInfo.Instance().LoginMode == LoginMode.Guest)
            {
                // Guests get a generated nickname of "V" plus the Uin, so Uin 12345 gives
                // "V12345", with an empty head URL. The UI is updated at once rather than after a
                // platform query.
                string defaultNickName = ("V" + GameInfo.Instance().Uin).ToString();
                GameInfo.Instance().NickName = defaultNickName;
                GameInfo.Instance().HeadUrl = string.Empty;
         
                InfoCache.Instance().AddCache((ulong)GameInfo.Instance().Uin, defaultNickName, string.Empty);

                UpdateUserInfoSignal.Dispatch();
            }
            else
            {
                if (_snsService != null)
                {
                    // The handler is attached before the query is sent and detaches itself when
                    // the reply arrives, so each query gets one callback.
                    _snsService.onRelationEvent += OnRevUrlAndNick;
                    _snsService.QueryMyInfo(LoginHelper.GetInstance().GetPlatformType());
                    Log.I(ELogTag.Apollo, ">>>>>>>>> Apollo QueryMyInfo Platform: " + LoginHelper.GetInstance().GetPlatformType());
                }
            }

            GameSvrLogic.Instance().GetPlayerInfo(GameInfo.Instance().Uin, true, true, true, null, false, true);

            //断线重连
            
            Log.I(ELogTag.Login, "Login Rsp respone.stGameSession.iRoomID= {0}, nGameType={1}",
                respone.stGameSession.iRoomID, respone.stGameSession.nGameType);
            
            // For each known game type, a non-zero room ID means the server still holds the player
            // in a room. The ID goes into that game's model, and a dialog offers to fetch the room
            // after setting the game mode, or to leave it. A zero ID with the gold lock set sends
            // an unlock request instead.
            GameModeType gt = (GameModeType) respone.stGameSession.nGameType;
            if (gt == GameModeType.GAME_MODE_TYPE_25_POINT)
            {
               //游戏中请求为0表示玩家不在游戏状态
               if(respone.stGameSession.iRoomID != 0)
                {
                    Luck25Model.RoomId = respone.stGameSession.iRoomID;
                    
                    MessageManager.GetInstance().Dialog("#00037", () =>
                    {
                        GameState.GetInstance().CurGameMode = HOME_GAME_MODE.HOMEMODE_LUCK25;
                        GameSvrLogic.Instance().ReqTFUserFetchRoom(Luck25Model.RoomId); 
                    }, () =>
                    {
                        GameSvrLogic.Instance().ReqTFUserLeaveRoom(Luck25Model.RoomId);
                    }, DialogMessage.CloseBtnCB.None);
                }
                else
                {
                    //断线重连不在游戏状态退出房间，重新进入大厅解锁金币；
                    if(PlayerModel.IsGoldLock)
                    {
                        GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
                    }

                }
            }
            else if (gt == GameModeType.GAME_MODE_TYPE_21_POINT)
            {
               if(respone.stGameSession.iRoomID != 0)
                {
                    JackModel.RoomId = respone.stGameSession.iRoomID;
                    MessageManager.GetInstance().Dialog("#00037", () =>
                    {
                        GameState.GetInstance().CurGameMode = HOME_GAME_MODE.HOMEMODE_BLACKJACK;
                        GameSvrLogic.Instance().ReqTOUserFetchRoom(JackModel.RoomId); 
                    }, () =>
                    {
                        GameSvrLogic.Instance().ReqTOUserLeaveRoom(JackModel.RoomId);
                    }, DialogMessage.CloseBtnCB.None);
                }
                else
                {
                    if(PlayerModel.IsGoldLock)
                    {
                        GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
                    }
                }

            }else if (gt == GameModeType.GAME_MODE_TYPE_HP)
            {
               if(respone.stGameSession.iRoomID !=0)
                {
                    HundredModel.RoomId = respone.stGameSession.iRoomID;
                    MessageManager.GetInstance().Dialog("#00037", () =>
                    {
                        GameState.GetInstance().CurGameMode = HOME_GAME_MODE.HOMEMODE_HUNDREN;
                        GameSvrLogic.Instance().ReqHPUserFetchRoom(HundredModel.RoomId,null); 
                    }, () =>
                    {
                        GameSvrLogic.Instance().ReqHPUserLeaveRoom(HundredModel.RoomId);
                    }, DialogMessage.CloseBtnCB.None);
                }
                else
                {
                    //断线重连不在游戏状态退出房间，重新进入大厅解锁金币；
                    if(PlayerModel.IsGoldLock)
                    {
                        GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
                    }
                  
                }
            }else if(gt ==GameModeType.GAME_MODE_TYPE_FB)
            {
                if(respone.stGameSession.iRoomID != 0)
                {

                    StuffyBrandModel.RoomId = respone.stGameSession.iRoomID;
                    MessageManager.GetInstance().Dialog("#00037", () =>
                        {
                            GameState.GetInstance().CurGameMode = HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND;
                            GameSvrLogic.Instance().ReqFBUserFetchRoom(StuffyBrandModel.RoomId);
                        }, () =>
                        {
                            GameSvrLogic.Instance().ReqFBUserLeaveRoom(StuffyBrandModel.RoomId);
                        }, DialogMessage.CloseBtnCB.None);
                }
                else
                {
                    if (PlayerModel.IsGoldLock)
                    {
                        GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
                    }


                }
            }
            else if(gt!=GameModeType.GAME_MODE_TYPE_GameModeTypeNone)
            {
                // Any other type except None is only logged; no dialog or unlock request is sent
                // for it.
                Log.E(ELogTag.Login, "unknown GameType {0}", respone.stGameSession.nGameType);
            }


            GameInfo.Instance().IsNewRegisterPlayer = false;


            DateTime now = TimeHelper.ServerTime();
            // Falls back to now when no player info is present, which makes the dates equal. A
            // last login at 23:50 and a server time of 00:10 the next day give different dates, so
            // IsAcitivityOPend is reset.
            DateTime lastLoginServerTime = (PlayerModel.PlayerPocketInfo != null) ? Convert.ToDateTime(TimeHelper.ConvertUtcToDateTime((ulong)PlayerModel.PlayerPocketInfo.llLastLoginTime)) : now;

            if (now.Date != (lastLoginServerTime.Date))
            {
                GameInfo.Instance().IsAcitivityOPend = false;
            }
			//请求好友列表
            RequestFriendInfoSignal.Dispatch();
            
        }
        else if (respone.iResult == 7)
        {
            //新玩家
            //新玩家自动注册账户
            GameSvrLogic.Instance().PlayerRegisterRequest(GameInfo.Instance().Uin, string.Empty, 1);
            // Flags are set right after the registration request is sent; IsNewRegisterPlayer is
            // cleared again by a later successful login.
            GameInfo.Instance().HasTutorial = true;
            GameInfo.Instance().IsNewRegisterPlayer =true;
  
        }else if(respone.iResult==16)
        {//玩家账号冻结
            // Handled like the freeze notification: an empty reason falls back to a fixed key, and
            // confirming quits.
            string reason=CByteArray2String.Convent(respone.szFreezeReason);
            
            if(string.IsNullOrEmpty(reason))
            {
                reason = "#00414";
            }
            MessageManager.GetInstance().Dialog(reason, () =>
            {
                Application.Quit();
            }, null, DialogMessage.CloseBtnCB.None);
        }
        else if (respone.iResult == 17)
        {//服务器维护
            // The configured tip is shown unless it equals the empty string, in which case a fixed
            // key is used; confirming quits.
            string logoutreason = GameConfig.stopsrvTip!=string.Empty? GameConfig.stopsrvTip : "#00415";
            
            MessageManager.GetInstance().Dialog(logoutreason, () =>
            {
                Application.Quit();
            }, null, DialogMessage.CloseBtnCB.None); 
        }
        else
        {
            
            // Any other result code ends, like a null reply, with the failure signal and no
            // dialog.
            networkFinishSignal.Dispatch("GameSvrLoginFailed");
        }

    }

    /// <summary>
    /// Handles the social profile reply. It detaches first, so even a failed or null reply ends the
    /// subscription. Only a zero result with at least one person updates GameInfo. The first
    /// person's nickname and large picture are passed through PlayerDataUtil, cached against the
    /// Uin and announced through UpdateUserInfoSignal.
    /// </summary>
    private void OnRevUrlAndNick(Apollo.ApolloRelation response)
    {
        if (_snsService != null)
        {
            _snsService.onRelationEvent -= OnRevUrlAndNick;
        }

        Log.I(ELogTag.Apollo, "<<<<<<<<< Apollo QueryMyInfo Result: " + (response == null ? "null" : response.Result.ToString()));
        if (null != response && (int)response.Result == 0 && null != response.Persons && response.Persons.Count > 0)
        {
            Apollo.ApolloPerson person = response.Persons[0];
            GameInfo gameInfo = GameInfo.Instance();

            gameInfo.NickName = PlayerDataUtil.GetPlayerName(person.NickName, false, false);
            gameInfo.HeadUrl = PlayerDataUtil.GetHeadUrl(person.PictureLarge);
            Log.I(ELogTag.Apollo, "<<<<<<<<< Apollo QueryMyInfo NickName: " + person.NickName);
            Log.I(ELogTag.Apollo, "<<<<<<<<< Apollo QueryMyInfo PictureLarge: " + person.PictureLarge);

            InfoCache.Instance().AddCache((ulong)gameInfo.Uin, gameInfo.NickName, gameInfo.HeadUrl);

            UpdateUserInfoSignal.Dispatch();
        }
    }

}

/// <summary>
/// Fills InfoCache with the nickname and head URL of each player in a base-state reply.
/// </summary>
internal class PlayerQueryCareListProtocolHandler : GameSvrProtocol<CReqQueryPlayerBaseStatePara, CRspQueryPlayerBaseStatePara>
{
    [Inject]
    public IFriendModel FriendModel { get; set; }

    [Inject]
    public UpdateFriendListViewSignal UpdateFriendListViewSignal { get; set; }

    [Inject]
    public ILuck25Model Luck25Model { get; set; }

    private PlayerStatFetchType type;
    
    /// <summary>
    /// Records the fetch type of the outgoing request in a field, so it reflects the latest request
    /// sent when a reply arrives.
    /// </summary>
    protected override void SaveReqPara(CReqQueryPlayerBaseStatePara reqPara)
    {
        this.type = (PlayerStatFetchType)reqPara.iFetchType;
    }
    protected override void OnRecv(CRspQueryPlayerBaseStatePara respone)
    {
        if(respone == null)
            return;
        Log.I(ELogTag.GALSATOR, "<====CResQueryPlayerBaseStatePara,result: " + respone.iResult);
        if(respone.iResult == 0)
        {
            int num = respone.iCount;
            CPlayerBaseState[] pInfo = respone.astPlayerInfoList;
            InfoCache infoCache = InfoCache.Instance();

            // Reads iCount entries from the array, so the count must not exceed its length; a
            // failed result caches nothing.
            for(int i = 0; i < num; i++)
            {
                CPlayerBaseState base1 = pInfo[i];
                infoCache.AddCache(base1.ullUin, base1.szNick, base1.szHeadUrl);
            }
        }
    }
}
