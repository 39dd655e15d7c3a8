/*
 * Carries room requests and replies exchanged with FE_POCKET_TFSVR through one protocol, with
 * nMsgID naming the operation. EncodeImp records the send time in _sendMsgTime before encoding.
 * OnRecv turns that time into a ping and treats a null reply as a timeout. Otherwise it routes by
 * nMsgID to one private handler, which reads the matching member of stTFRoomRspMsg. The handlers
 * keep luck25Model in step with the table, move between Luck25Scene and HomeScene, raise Messenger
 * events, register or drop the room heartbeat, and ask for the gold lock to be released when
 * fetching, entering or leaving fails.
 */
using System.Text;

using com.tencent.branevik.happy28;
using pocket.tencent.com;
using Pocket;
using UnityEngine;

internal class TFRoomProtocolHandler : GameSvrProtocolWithPara<CReqTFRoomProtocol, CRspTFRoomProtocol>
{
    [Inject]
    public IPlayerModel PlayerModel { get; set; }
    [Inject]
    public ILuck25Model luck25Model { get; set; }
    [Inject]
    public LockAllRoomSignal LockAllRoom { get; set; }
    [Inject]
    public TFHeartBeatSignal HeartBeatSignal { get; set; }
    /// <summary>
    /// Written on each encode and read on each reply; with one field per handler, a reply is timed
    /// against the latest send, e.g. sends at 1000 and 1300 and a reply at 1450 give a ping of 150.
    /// </summary>
    int _sendMsgTime;

    protected override byte msgTargetType
    {
        get
        {
            return EntityTypes.FE_POCKET_TFSVR;
        }
    }

    /// <summary>
    /// Logs the protocol ID and the request's nMsgID and stamps the time before the base class
    /// encodes, so the encoding itself falls inside the measured ping.
    /// </summary>
    public override int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("TFRoomProtocolHandler->Req CReqTFRoomProtocol proctolid={0}, msgid={1}", GetID(), GetReqPara().nMsgID);
        Log.I(ELogTag.Luck25, sb.ToString());
        _sendMsgTime = TimeHelper.CurrentTimeMeasured();
        return base.EncodeImp(ref head, ref buffer, ref usedSize, ref isCarryOptionalField);
    }

    /// <summary>
    /// 新手引导
    /// </summary>
    public void OnRecvForTutorial(CRspTFRoomProtocol response)
    {
        // Routes a reply built outside the network path through the normal handling; with a null
        // request, a null reply here cannot trigger the enter-room unlock, and the ping is taken
        // from whatever send came last.
        OnRecv(response, null, null);
    }

    protected override void OnRecv(CRspTFRoomProtocol response, CReqTFRoomProtocol cReqTfRoomProtocol, object reqExtraClientPara)
    {
        int now = TimeHelper.CurrentTimeMeasured();
        int ping = now - _sendMsgTime;
        if (response == null)
        {
            // A timeout still dispatches the heartbeat signal with the elapsed time, and
            // LockAllRoom gets false only when the timed-out request had nMsgID 101.
            HeartBeatSignal.Dispatch(ping);

            Log.E(ELogTag.Luck25, "CRspTFRoomProtocol TimeOut");
            // 加入房间超时
            if (cReqTfRoomProtocol != null && cReqTfRoomProtocol.nMsgID == 101)
            {
                LockAllRoom.Dispatch(false);
            }
            else
            {
                if (Application.loadedLevelName == "Luck25Scene")
                {
                }
            }
            return;
        }

        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("TFRoomProtocolHandler<-Resp CReqTFRoomProtocol nMsgID={0}, iResult={1},ping={2}", response.nMsgID, response.iResult, ping);
        // Each branch below reads only the member of stTFRoomRspMsg that matches nMsgID; other
        // IDs, such as 108, match no branch, so the reply is only logged.
        Log.D(ELogTag.Luck25, sb.ToString());

        //拉取房间
        if (response.nMsgID == 100)
        {
            FetchRoomHandler(response.iResult, response.stTFRoomRspMsg.stCRspTFUserFetchRoomMsgPara);
        }
        //用户进入房间
        else if (response.nMsgID == 101)
        {
            UserEnterRoomHandler(response.iResult, response.stTFRoomRspMsg.stCRspTFUserEnterRoomMsgPara);
        }
        //用户离开房间
        else if (response.nMsgID == 102)
        {
            UserLeaveRoomHandler(response.iResult, response.stTFRoomRspMsg.stCRspTFUserLeaveRoomMsgPara);
        }
        //用户切换桌子
        else if (response.nMsgID == 103)
        {
            UserSwitchTableHandler(response.iResult, response.stTFRoomRspMsg.stCRspTFUserSwitchTableMsgPara);
        }
        //用户心跳包
        else if (response.nMsgID == 104)
        {
            UserHeartBeatHandler(response.iResult, response.stTFRoomRspMsg.stCRspTFUserHeartBeatMsgPara, ping);
        }
        //游戏信息notify
        else if (response.nMsgID == 105)
        {
            GameNotifyDetailHandler(response.iResult, response.stTFRoomRspMsg.stCNotifyTFGameNotify);
        }
        //用户下注
        else if (response.nMsgID == 106)
        {
            UserBetHandler(response.iResult, response.stTFRoomRspMsg.stCRspTFUserBetMsgPara);
        }
        //用户弃牌
        else if (response.nMsgID == 107)
        {
            UserGiveUpHandler(response.iResult, response.stTFRoomRspMsg.stCRspTFUserGiveUpMsgPara);
        }
        //用户聊天
        else if (response.nMsgID == 109)
        {
            UserChatHandler(response.iResult, response.stTFRoomRspMsg.stCResponseTalkOnTable);
        }
        //服务器下发开奖牌数据
        else if (response.nMsgID == 110)
        {
            GameShowBallsNotifyHandler(response.iResult, response.stTFRoomRspMsg.stCResponseTFShowBalls);
        }
    }


    /// <summary>
    /// There are three outcomes. Result 0 with bOnTable set restores the table and enters the game.
    /// Result 0 with bOnTable zero shows #91038, drops the heartbeat and releases the gold only if
    /// PlayerModel reports it locked. Any other result drops the heartbeat and asks for release
    /// without that check. The log text gathered in sb is written once at the end on every path.
    /// </summary>
    void FetchRoomHandler(int result, CRspTFUserFetchRoomMsgPara para)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("CRspTFUserFetchRoomMsgPara response.bOnTable:{0}", para.bOnTable);

        if (result == 0)
        {
            if (para.bOnTable != 0)
            {
                sb.AppendFormat("TFUserFetchRoom RoomID:{0}", para.stTableData.iRoomID);
                sb.AppendFormat("TFUserFetchRoom TableID:{0}", para.stTableData.iTableID);
                sb.AppendFormat("TFUserFetchRoom TableStatus:{0}", para.stTableData.bTableStatus);
                sb.AppendFormat("TFUserFetchRoom RoundIdx:{0}", para.stTableData.bRoundIdx);
                sb.AppendFormat("TFUserFetchRoom Time:{0}", para.stTableData.dwTime);
                sb.AppendFormat("TFUserEnterRoom PlayerCount:{0}", para.stTableData.bPlayerCount);
                // Assumes astPlayer holds at least bPlayerCount entries and PrizePoolInfo at least
                // two, or these log lines throw before any model update.
                for (int i = 0; i < para.stTableData.bPlayerCount; i++)
                {
                    sb.AppendFormat("Player[{0}] dwUin{1}", i, para.stTableData.astPlayer[i].dwUin);
                    sb.AppendFormat("Player[{0}] iLastBetNum{1}", i, para.stTableData.astPlayer[i].iLastBetNum);
                    sb.AppendFormat("Player[{0}] bSeatNum{1}", i, para.stTableData.astPlayer[i].bSeatNum);
                    sb.AppendFormat("Player[{0}] bStatus{1}", i, para.stTableData.astPlayer[i].bStatus);
                }

                sb.AppendFormat("TFUserEnterRoom PrizePoolInfo[0]:{0}", para.stTableData.PrizePoolInfo[0]);
                sb.AppendFormat("TFUserEnterRoom PrizePoolInfo[1]:{0}", para.stTableData.PrizePoolInfo[1]);

                // Unlike entering a room, fetching also sets GameMode from the config's
                // iGameModeID.
                luck25Model.SyncTFGameConfigData(para.stGameConfig);
                luck25Model.SyncCTFTableData(para.stTableData);
                luck25Model.GameMode = (HOME_GAME_MODE)para.stGameConfig.iGameModeID;

                // The scene is loaded only when it is not already current, so a fetch from inside
                // Luck25Scene refreshes the model without reloading; IsSelectRoomView is cleared
                // first.
                if (Application.loadedLevelName != "Luck25Scene")
                {
                    GameState.GetInstance().IsSelectRoomView = false;
                    SceneManager.GetInstance().LoadLevel("Luck25Scene", false);
                }

                Messenger.Broadcast("Event_403");
                GameSvrLogic.Instance().RegisterTFUserHeartBeat(para.stTableData.iRoomID);
            }
            else
            {
                // The callback checks the scene when the dialog runs it, so outside Luck25Scene
                // dismissing the dialog changes nothing.
                MessageManager.GetInstance().Dialog("#91038", delegate ()
                {
                    if (Application.loadedLevelName == "Luck25Scene")
                    {
                        DataReader.GetInstance().GetLuck25Model().ClearPlayerInfo();
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                });

                GameSvrLogic.Instance().UnRegisterTFUserHeartBeat();

                // 这种情况有可能是退出游戏后，金额锁的情况下的再次拉房间回包。
                if (PlayerModel.IsGoldLock)
                {
                    GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
                }
            }
        }
        else
        {
            GameSvrLogic.Instance().UnRegisterTFUserHeartBeat();
            // 拉取房间失败，如果已经锁金额了，需要解锁
            GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
        }

        Log.D(ELogTag.Luck25, sb.ToString());
    }

    /// <summary>
    /// 用户进入房间
    /// </summary>
    void UserEnterRoomHandler(int result, CRspTFUserEnterRoomMsgPara para)
    {
        // On success it logs the table and bet list, syncs config then table, loads Luck25Scene if
        // needed, raises Event_403 and registers the heartbeat for the room. On failure
        // LockAllRoom gets false first, then 409 shows #91023 with a return to HomeScene and 410
        // shows #91037. Codes 50 to 65 show a dialog keyed by the code itself, e.g. 57 → "#57",
        // and any other code shows nothing. The heartbeat is dropped in every failure case.
        if (result == 0)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("TFUserEnterRoom RoomID:{0}", para.stTableData.iRoomID);
            sb.AppendFormat("TFUserEnterRoom TableID:{0}", para.stTableData.iTableID);
            sb.AppendFormat("TFUserEnterRoom TableStatus:{0}", para.stTableData.bTableStatus);
            sb.AppendFormat("TFUserEnterRoom RoundIdx:{0}", para.stTableData.bRoundIdx);
            sb.AppendFormat("TFUserEnterRoom Time:{0}", TimeHelper.ConvertUtcToDateTime(para.stTableData.dwTime));
            sb.AppendFormat("TFUserEnterRoom Time:{0}", para.stTableData.dwTime);
            sb.AppendFormat("TFUserEnterRoom PlayerCount:{0}", para.stTableData.bPlayerCount);
            sb.AppendFormat("TFUserEnterRoom bBetCount:{0}", para.stGameConfig.bBetCount);
            // BetList must hold at least bBetCount entries; the loop trusts the count.
            for (int i = 0; i < para.stGameConfig.bBetCount; i++)
            {
                sb.AppendFormat("BetList[{0}]{1}", i, para.stGameConfig.BetList[i]);
            }
            for (int i = 0; i < para.stTableData.bPlayerCount; i++)
            {
                sb.AppendFormat("Player[{0}] dwUin{1}", i, para.stTableData.astPlayer[i].dwUin);
                sb.AppendFormat("Player[{0}] iLastBetNum{1}", i, para.stTableData.astPlayer[i].iLastBetNum);
                sb.AppendFormat("Player[{0}] bSeatNum{1}", i, para.stTableData.astPlayer[i].bSeatNum);
                sb.AppendFormat("Player[{0}] bStatus{1}", i, para.stTableData.astPlayer[i].bStatus);
            }
            sb.AppendFormat("TFUserEnterRoom PrizePoolInfo[0]:{0}", para.stTableData.PrizePoolInfo[0]);
            sb.AppendFormat("TFUserEnterRoom PrizePoolInfo[1]:{0}", para.stTableData.PrizePoolInfo[1]);

            Log.D(ELogTag.Luck25, sb.ToString());

            luck25Model.SyncTFGameConfigData(para.stGameConfig);
            luck25Model.SyncCTFTableData(para.stTableData);

            if (Application.loadedLevelName != "Luck25Scene")
            {
                GameState.GetInstance().IsSelectRoomView = false;
                SceneManager.GetInstance().LoadLevel("Luck25Scene", false);
            }
            Messenger.Broadcast("Event_403");
            GameSvrLogic.Instance().RegisterTFUserHeartBeat(para.stTableData.iRoomID);
        }
        else
        {
            LockAllRoom.Dispatch(false);

            // 进入房间不成功
            if (result == 409)
            {
                MessageManager.GetInstance().Dialog("#91023", delegate ()
                {
                    if (Application.loadedLevelName == "Luck25Scene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                });
            }
            else if (result == 410)
            {
                MessageManager.GetInstance().Dialog("#91037");
            }
            else if (result >= 50 && result <= 65)
            {
                // 入场失败
                MessageManager.GetInstance().Dialog("#" + result);
            }
            GameSvrLogic.Instance().UnRegisterTFUserHeartBeat();
        }
    }

    /// <summary>
    /// Clears players, raises Event_402 and drops the heartbeat whatever the result, so local table
    /// state is reset even when the server reports failure. Only a failure then requests the gold
    /// release and, for codes 50 to 65, shows a dialog keyed by the code.
    /// </summary>
    void UserLeaveRoomHandler(int result, CRspTFUserLeaveRoomMsgPara para)
    {
        Log.D(ELogTag.Luck25, "CRspTFUserLeaveRoomMsgPara response.iReuslt:" + result);

        luck25Model.ClearPlayerInfo();

        Messenger.Broadcast("Event_402");
        GameSvrLogic.Instance().UnRegisterTFUserHeartBeat();

        // 离开房间不成功
        if (result != 0)
        {
            GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
            if (result >= 50 && result <= 65)
            {
                // 退场失败
                MessageManager.GetInstance().Dialog("#" + result);
            }
        }
    }

    /// <summary>
    /// On success the table is synced and then each listed player is added through AddPlayerInfo
    /// before Event_401 is raised. 409 gets the same #91023 dialog as entering a room, and any
    /// other failure is only logged.
    /// </summary>
    void UserSwitchTableHandler(int result, CRspTFUserSwitchTableMsgPara para)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("CRspTFUserSwitchTableMsgPara response.iReuslt:{0}", result);

        if (result == 0)
        {
            sb.AppendFormat("TFUserSwitchTable RoomID:{0}", para.stTableData.iRoomID);
            sb.AppendFormat("TFUserSwitchTable TableID:{0}", para.stTableData.iTableID);
            sb.AppendFormat("TFUserSwitchTable TableStatus:{0}", para.stTableData.bTableStatus);
            sb.AppendFormat("TFUserSwitchTable RoundIdx:{0}", para.stTableData.bRoundIdx);
            sb.AppendFormat("TFUserSwitchTable Time:{0}", TimeHelper.ConvertUtcToDateTime(para.stTableData.dwTime));
            sb.AppendFormat("TFUserEnterRoom Time:{0}", para.stTableData.dwTime);
            sb.AppendFormat("TFUserSwitchTable bPlayerCount:{0}", para.stTableData.bPlayerCount);
            for (int i = 0; i < para.stTableData.bPlayerCount; i++)
            {
                sb.AppendFormat("Player[{0}] dwUin{1}", i, para.stTableData.astPlayer[i].dwUin);
                sb.AppendFormat("Player[{0}] iLastBetNum{1}", i, para.stTableData.astPlayer[i].iLastBetNum);
                sb.AppendFormat("Player[{0}] bSeatNum{1}", i, para.stTableData.astPlayer[i].bSeatNum);
                sb.AppendFormat("Player[{0}] bStatus{1}", i, para.stTableData.astPlayer[i].bStatus);
            }

            luck25Model.SyncCTFTableData(para.stTableData);

            for (int i = 0; i < para.stTableData.bPlayerCount; i++)
            {
                luck25Model.AddPlayerInfo(para.stTableData.astPlayer[i]);
            }
            // 发送切桌成功的消息
            Messenger.Broadcast("Event_401");
        }

        else if (result == 409)
        {
            MessageManager.GetInstance().Dialog("#91023", delegate ()
            {
                if (Application.loadedLevelName == "Luck25Scene")
                {
                    SceneManager.GetInstance().LoadLevel("HomeScene", false);
                }
            });
        }

        Log.D(ELogTag.Luck25, sb.ToString());
    }


    /// <summary>
    /// The result is not checked: each heartbeat reply passes its ping to NetworkWeakManager and
    /// HeartBeatSignal, and dwNowTime is only logged.
    /// </summary>
    void UserHeartBeatHandler(int result, CRspTFUserHeartBeatMsgPara para, int ping)
    {
        Log.D(ELogTag.Luck25, "CRspTFUserHeartBeatMsgPara response.iReuslt:" + result);
        Log.D(ELogTag.Luck25, "CRspTFUserHeartBeatMsgPara response.dwNowTime:" + para.dwNowTime);
        Log.D(ELogTag.Luck25, "CRspTFUserHeartBeatMsgPara ping:" + ping);

        NetworkWeakManager.Instance().OnUserHeartBeat(ping);
        HeartBeatSignal.Dispatch(ping);
    }


    /// <summary>
    /// 回包
    /// </summary>
    void UserBetHandler(int result, CRspTFUserBetMsgPara para)
    {
        // Bet replies are only logged; no event is raised for either result.
        Log.D(ELogTag.Luck25, "CRspTFUserBetMsgPara response.iReuslt:" + result);
        Log.D(ELogTag.Luck25, "CRspTFUserBetMsgPara response.iReserve:" + para.iReserve);
    }

    /// <summary>
    /// 回包
    /// </summary>
    void UserGiveUpHandler(int result, CRspTFUserGiveUpMsgPara para)
    {
        Log.D(ELogTag.Luck25, "CRspTFUserGiveUpMsgPara response.iReuslt:" + result);
        Log.D(ELogTag.Luck25, "CRspTFUserGiveUpMsgPara response.iReserve:" + para.iReserve);

        // Event_411 is raised only for a successful give-up; failures are just logged.
        if (result == 0)
        {
            Messenger.Broadcast("Event_411");
        }
    }

    /// <summary>
    /// 用户聊天
    /// </summary>
    void UserChatHandler(int result, CResponseTalkOnTable para)
    {
        Log.D(ELogTag.Luck25, "CResponseTalkOnTable response.iReuslt:" + result);

        // The result is broadcast as Event_505 whatever its value, leaving success or failure to
        // the listeners.
        Messenger<int>.Broadcast("Event_505", result);
    }

    /// <summary>
    /// 服务器下发开奖牌数据
    /// </summary>
    void GameShowBallsNotifyHandler(int result, CRspTFShowBalls para)
    {
        // Logs only; the data in para beyond iReserve is not read here.
        Log.D(ELogTag.Luck25, "CTFGameShowBallsNotify response.iReuslt:" + result);
        Log.D(ELogTag.Luck25, "CTFGameShowBallsNotify response.iReserve:" + para.iReserve);
    }

    /// <summary>
    /// 游戏信息
    /// </summary>
    void GameNotifyDetailHandler(int result, CNotifyTFGameNotify para)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("CNotifyTFGameNotify response.iReuslt:{0}", result);
        // The byte is cast to TF_GAME_NOTIFY so the log shows the enum name where one is defined.
        sb.AppendFormat("CNotifyTFGameNotify bNotifyType:{0}", (TF_GAME_NOTIFY)para.bNotifyType);
        sb.AppendFormat("CNotifyTFGameNotify loadedLevelName:{0}", Application.loadedLevelName);

        Log.D(ELogTag.Luck25, sb.ToString());

        // Until luck25Model reports initialization finished, notifications are appended to
        // Luck25NotifyList instead of being broadcast, keeping their arrival order; after that,
        // each one goes out at once as Event_415.
        if (!luck25Model.Luck25InitFinish)
        {
            luck25Model.Luck25NotifyList.Add(para);
        }
        else
        {
            Messenger<CNotifyTFGameNotify>.Broadcast("Event_415", para);
        }
    }
}
