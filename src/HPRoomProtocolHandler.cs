/*
 * Handles responses to the HP room protocol. OnRecv measures a ping from the latest encode, then
 * routes each response by nMsgID to one private handler, passing it the matching member of
 * stHPRoomRspMsg. The handlers write results into the injected IHundredModel, switch between
 * HundredScene and HomeScene, start or stop the room heartbeat on GameSvrLogic, show dialogs for
 * failure codes, and broadcast Messenger events to listeners. A null response counts as a timeout.
 * Game notifications wait in HundModel.GameNotifyList until HundredInitFinish is set, and the
 * fetch and enter handlers empty that list before applying new table data.
 */
using System;
using UnityEngine;
using Pocket;
using pocket.tencent.com;
using com.tencent.branevik.happy28;

internal class HPRoomProtocolHandler : GameSvrProtocolWithPara<CReqHPRoomProtocol, CRspHPRoomProtocol>
{
    /// <summary>
    /// Time of the most recent EncodeImp on this handler; every response's ping, timeouts included,
    /// is measured from it, so overlapping requests share one start time.
    /// </summary>
    private int _sendMsgTime;

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    [Inject]
    public IHundredModel HundModel { get; set; }

    [Inject]
    public LockAllRoomSignal LockAllRoom { get; set; }

    /// <summary>
    /// Supplies 0xef to the base class as the message target type byte.
    /// </summary>
    protected override byte msgTargetType
    {
        get { return 0xef; }
    }

    public HPRoomProtocolHandler()
        : base()
    {
    }

    /// <summary>
    /// Stamps the send time before delegating, so the ping computed in OnRecv spans encoding,
    /// sending and the server's reply.
    /// </summary>
    public override int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField)
    {
        _sendMsgTime = TimeHelper.CurrentTimeMeasured();

        return base.EncodeImp(ref head, ref buffer, ref usedSize, ref isCarryOptionalField);
    }

    /// <summary>
    /// Feeds a response built on the client through the normal dispatch; with no request given, a
    /// null response takes the dialog branch of the timeout path, not the room-unlock branch.
    /// </summary>
    public void OnRecvForTutorial(CRspHPRoomProtocol response)
    {
        OnRecv(response, null, null);
    }

    protected override void OnRecv(CRspHPRoomProtocol response, CReqHPRoomProtocol cReqHPRoomProtocol, object reqExtraClientPara)
    {
        int nowTime = TimeHelper.CurrentTimeMeasured();
        // Example: an encode at 5000 and a receipt at 5120 give a ping of 120, in the units
        // TimeHelper.CurrentTimeMeasured returns.
        int ping = nowTime - _sendMsgTime;

        // A null response means the request timed out; the elapsed time is still broadcast under
        // Event_4116, the same event the heartbeat handler uses.
        if (response == null)
        {
            Messenger<int>.Broadcast("Event_4116", ping);
            Log.D(ELogTag.Hundred, "CRspHPRoomProtocol TimeOut");

            // Only a timed-out request with message ID 101 releases the room lock; any other
            // timeout, including one with no request, can send the player home.
            if (cReqHPRoomProtocol != null && cReqHPRoomProtocol.nMsgID == 101)
            {
                LockAllRoom.Dispatch(false);
            }
            else
            {
                if (Application.loadedLevelName == "HundredScene")
                {
                    // The scene is checked again inside the callback because the player may have
                    // left HundredScene before dismissing the dialog; on confirm the model's
                    // player info is cleared, HomeScene loads and DoReConnectLotusSvr is called.
                    MessageManager.GetInstance().Dialog("#91036", delegate
                    {
                        if (Application.loadedLevelName == "HundredScene")
                        {
                            DataReader.GetInstance().GetHundredModel().ClearPlayerInfo();
                            SceneManager.GetInstance().LoadLevel("HomeScene", false);
                            NetworkAdaptorCallBack.DoReConnectLotusSvr(null);
                        }
                    });
                }
            }
            return;
        }

        Log.D(ELogTag.Hundred, "CRspHPRoomProtocol nMsgID:{0}, iResult:{1}, ping:{2}", response.nMsgID, response.iResult, ping);

        // Each branch reads a different member of stHPRoomRspMsg, so the member read must match
        // the command ID; IDs with no branch are dropped after the log line.
        if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_USER_FETCH_ROOM)
        {
            FetchRoomHandler(response.iResult, response.stHPRoomRspMsg.stCRspHPUserFetchRoomMsgPara);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_USER_ENTER_ROOM)
        {
            UserEnterRoomHandler(response.iResult, response.stHPRoomRspMsg.stCRspHPUserEnterRoomMsgPara);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_USER_LEAVE_ROOM)
        {
            UserLeaveRoomHandler(response.iResult, response.stHPRoomRspMsg.stCRspHPUserLeaveRoomMsgPara);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_USER_SWITCH_TABLE)
        {
            UserSwitchTableHandler(response.iResult, response.stHPRoomRspMsg.stCRspHPUserSwitchTableMsgPara);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_USER_HEARTBEAT)
        {
            // The heartbeat is the only handler that receives the measured ping.
            UserHeartBeatHandler(response.iResult, response.stHPRoomRspMsg.stCRspHPUserHeartBeatMsgPara, ping);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_GAME_NOTIFY_DETAIL)
        {
            GameNotifyDetailHandler(response.iResult, response.stHPRoomRspMsg.stCNotifyHPGameNotify);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_USER_XIAZHU)
        {
            UserXiaZhuRspHandler(response.iResult, response.stHPRoomRspMsg.stCRspHPUserXiaZhuMsgPara);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_USER_TALK)
        {
            UserChatHandler(response.iResult, response.stHPRoomRspMsg.stCResponseHPTalkOnTable);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_USER_GETXZINFO)
        {
            UserGetXZInfoHandler(response.iResult, response.stHPRoomRspMsg.stCResponseHPGetXZInfo);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_USER_GETXJTREND)
        {
            UserXianJiaTrendHandler(response.iResult, response.stHPRoomRspMsg.stCRspHPGetXianJiaTrend);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_AUTO_OPER_XZ)
        {
            UserAutoXiazhuHandler(response.iResult, response.stHPRoomRspMsg.stCRspHPOperAutoXZ);
        }
        else if (response.nMsgID == (int)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_AUTO_OPER_RANK)
        {
            // The rank response is read from stCRspHPOperAutoXZ, the same member the auto-bet
            // branch reads.
            UserRankHandler(response.iResult, response.stHPRoomRspMsg.stCRspHPOperAutoXZ);
        }
    }

    private void ShowErrorDialog(int iResult)
    {
        if (iResult == 0)
        {
            return;
        }
    }

    /// <summary>
    /// On success with bOnTable nonzero the table is restored in place; with bOnTable zero any gold
    /// lock is released and an enter-room request is sent for HundModel.RoomId, whose reply arrives
    /// in UserEnterRoomHandler. On a nonzero result the heartbeat stops and gold is unlocked
    /// without checking IsGoldLock.
    /// </summary>
    private void FetchRoomHandler(int result, CRspHPUserFetchRoomMsgPara para)
    {
        Log.D(ELogTag.Hundred, "CRspHPUserFetchRoomMsgPara response.iReuslt:" + result);
        Log.D(ELogTag.Hundred, "CRspHPUserFetchRoomMsgPara response.bOnTable:" + para.bOnTable);
        // Pending notifications are dropped for every fetch result, success or not, before any new
        // table data is applied.
        HundModel.GameNotifyList.Clear();

        if (result == 0)
        {
            if (para.bOnTable != 0)
            {
                Log.D(ELogTag.NetMsg, "HPUserFetchRoom");
                HundModel.SyncGameConfigData(para.stGameConfig);
                HundModel.SyncTableData(para.stTableData);
                // MyTotalBet is rebuilt from the player's own bets, the nMyXZCount entries of
                // astMyXZArray. For example, bets of 100 and 250 give 350.
                HundModel.MyTotalBet = 0;
                for (int i = 0; i < para.stTableData.nMyXZCount; i++)
                {
                    HundModel.MyTotalBet += para.stTableData.astMyXZArray[i].llXZNum;
                }

                // The scene loads only when it is not already shown, with IsSelectRoomView cleared
                // first; Event_4103 is broadcast in both cases.
                if (Application.loadedLevelName != "HundredScene")
                {
                    GameState.GetInstance().IsSelectRoomView = false;
                    SceneManager.GetInstance().LoadLevel("HundredScene", false);
                }
                Messenger.Broadcast("Event_4103");

                // The heartbeat is tied to the room ID the server returned in stTableData, not to
                // HundModel.RoomId.
                GameSvrLogic.Instance().RegisterHPUserHeartBeat(para.stTableData.iRoomID);
            }
            else
            {
                GameSvrLogic.Instance().UnRegisterHPUserHeartBeat();

                // 子房解锁
                if (PlayerModel.IsGoldLock)
                {
                    GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
                }

                // The enter request follows the unlock request at once, without waiting for the
                // unlock reply.
                GameSvrLogic.Instance().ReqHPUserEnterRoom(HundModel.RoomId);
            }
        }
        else
        {
            GameSvrLogic.Instance().UnRegisterHPUserHeartBeat();
            // 解锁
            GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
        }
    }

    /// <summary>
    /// A successful enter is applied like a seated fetch but leaves MyTotalBet untouched. On
    /// failure the room lock is released, the heartbeat stops and at most one dialog appears, since
    /// codes 627, 628 and 121020005 lie outside 50 to 65.
    /// </summary>
    private void UserEnterRoomHandler(int result, Pocket.CRspHPUserEnterRoomMsgPara para)
    {
        Log.D(ELogTag.Hundred, "CRspHPUserEnterRoomMsgPara response.iReuslt:" + result);
        HundModel.GameNotifyList.Clear();

        if (result == 0)
        {
            Log.D(ELogTag.NetMsg, "HPUserEnterRoom");
            HundModel.SyncGameConfigData(para.stGameConfig);
            HundModel.SyncTableData(para.stTableData);

            if (Application.loadedLevelName != "HundredScene")
            {
                GameState.GetInstance().IsSelectRoomView = false;
                SceneManager.GetInstance().LoadLevel("HundredScene", false);
            }
            Messenger.Broadcast("Event_4103");

            GameSvrLogic.Instance().RegisterHPUserHeartBeat(para.stTableData.iRoomID);
        }
        else
        {
            // 下注筹码子房解锁
            LockAllRoom.Dispatch(false);

            if (result == 627)
            {
                // For 627 the dialog's confirm sends the player to HomeScene only if HundredScene
                // is still loaded when it is dismissed.
                MessageManager.GetInstance().Dialog("#91023", delegate
                {
                    if (Application.loadedLevelName == "HundredScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                });
            }
            else if (result == 628)
            {
                MessageManager.GetInstance().Dialog("#91037", null);
            }
            else if (result == 121020005)
            {
                MessageManager.GetInstance().Dialog("#121020005", null);
            }

            //金币不足，牌桌不存在
            if (result >= 50 && result <= 65)
            {
                // The dialog key is built from the code itself; for example result 57 shows the
                // text key "#57".
                MessageManager.GetInstance().Dialog("#" + result, delegate
                {
                    if (Application.loadedLevelName == "HundredScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                });
            }

            GameSvrLogic.Instance().UnRegisterHPUserHeartBeat();
        }
    }

    /// <summary>
    /// The result is only logged: the model is reset, Event_4102 broadcast and the heartbeat
    /// stopped even when the result is nonzero.
    /// </summary>
    private void UserLeaveRoomHandler(int result, Pocket.CRspHPUserLeaveRoomMsgPara para)
    {
        Log.D(ELogTag.Hundred, "CRspHPUserLeaveRoomMsgPara response.iReuslt:" + result);

        HundModel.Reset();

        Messenger.Broadcast("Event_4102");

        GameSvrLogic.Instance().UnRegisterHPUserHeartBeat();
    }

    /// <summary>
    /// Success replaces only the table data; the game config from the last enter or fetch stays.
    /// Code 627 gets the same dialog as on entering, and other failure codes are only logged.
    /// </summary>
    private void UserSwitchTableHandler(int result, Pocket.CRspHPUserSwitchTableMsgPara para)
    {
        Log.D(ELogTag.Hundred, "CRspHPUserSwitchTableMsgPara response.iReuslt:" + result);

        if (result == 0)
        {
            Log.D(ELogTag.NetMsg, "HPUserSwitchTable");
            HundModel.SyncTableData(para.stTableData);

            Messenger.Broadcast("Event_4101");
        }
        else if (result == 627)
        {
            MessageManager.GetInstance().Dialog("#91023", delegate
            {
                if (Application.loadedLevelName == "HundredScene")
                {
                    SceneManager.GetInstance().LoadLevel("HomeScene", false);
                }
            });
        }
    }

    /// <summary>
    /// Builds one Info-level NetMsg log entry: a table line, then a line for each of the first
    /// iPlayerCount entries of astAllPlayerData followed by that player's first nXZCount bets, then
    /// the first nAllXZCount entries of astAllXZArray.
    /// </summary>
    public static void PrintTableLog(CHPTableData tableData)
    {
        LogStringBuilder builder = new LogStringBuilder();
        builder.Length = 0;
        builder.AppendFormat(ELogLevel.Infomative, "PrintTableLog RoomID:{0} TableID:{1} TableStatus:{2} RoundIdx:{3} DateTime:{4} Time:{5} llPrizePool:{6} iMatchIdx:{7} iPlayerCount:{8}",
            2088u, tableData.iTableID, tableData.bTableStatus, tableData.bRoundIdx,
            TimeHelper.ConvertUtcToDateTime(tableData.dwTime), tableData.dwTime, tableData.llPrizePool,
            tableData.iMatchIdx, tableData.iPlayerCount);

        for (int i = 0; i < tableData.iPlayerCount; i++)
        {
            CHPPlayerInfo playerInfo = tableData.astAllPlayerData[ i];
            builder.AppendFormat(ELogLevel.Infomative, "Player[{0}] dwUin:{1} bStatus:{2}, bSeatNum:{3}, llCoinNum:{4}, nXZCount{5}",
                i, playerInfo.dwUin, playerInfo.bStatus, playerInfo.wSeatNum, playerInfo.llCoinNum, playerInfo.nXZCount);

            for (int j = 0; j < playerInfo.nXZCount; j++)
            {
                CXZPara para = playerInfo.astXZArray[j];
                builder.AppendFormat(ELogLevel.Infomative, "astXZArray[{0}], nXZPlayerIndex:{1}, nXZBigOrSmall:{2}, iXZNum:{3}",
                    j, para.nXZPlayerIndex, para.nXZBigOrSmall, para.llXZNum);
            }
        }

        builder.AppendFormat(ELogLevel.Infomative, "nAllXZCount:{0}", tableData.nAllXZCount);
        for (int i = 0; i < tableData.nAllXZCount; i++)
        {
            CXZPara para = tableData.astAllXZArray[i];
            builder.AppendFormat(ELogLevel.Infomative, "astAllXZArray[{0}], nXZPlayerIndex:{1}, nXZBigOrSmall:{2}, iXZNum:{3}",
                i, para.nXZPlayerIndex, para.nXZBigOrSmall, para.llXZNum);
        }

        Log.I(ELogTag.NetMsg, builder.ToString());
    }

    public static void PrintCHPPlayerInfoLog(CHPPlayerInfo playerInfo, int caller)
    {
    }

    /// <summary>
    /// Result and payload are ignored: any heartbeat reply cancels both pending heartbeat timeout
    /// timers and reports the ping to Event_4116 listeners and to NetworkWeakManager.
    /// </summary>
    private void UserHeartBeatHandler(int result, Pocket.CRspHPUserHeartBeatMsgPara para, int ping)
    {
        GameTimer.GetInstance().UnRegister("HPUserHeartBeatTimeOut2");
        GameTimer.GetInstance().UnRegister("HPUserHeartBeatTimeOut10");
        Messenger<int>.Broadcast("Event_4116", ping);
        NetworkWeakManager.Instance().OnUserHeartBeat(ping);
    }

    /// <summary>
    /// Only the result code reaches listeners, as the Event_505 argument.
    /// </summary>
    private void UserChatHandler(int result, Pocket.CResponseHPTalkOnTable para)
    {
        Log.D(ELogTag.NetMsg, "CResponseTalkOnTable response.iReuslt:" + result);

        Messenger<int>.Broadcast("Event_505", result);
    }

    /// <summary>
    /// Forwards the payload under Event_4117 whatever the result; the result code itself is not
    /// passed on.
    /// </summary>
    private void UserGetXZInfoHandler(int result, Pocket.CResponseHPGetXZInfo para)
    {
        Messenger<CResponseHPGetXZInfo>.Broadcast("Event_4117", para);
    }

    /// <summary>
    /// Same as UserGetXZInfoHandler: the payload goes out under Event_4119 and the result is
    /// dropped.
    /// </summary>
    private void UserXianJiaTrendHandler(int result, Pocket.CRspHPGetXianJiaTrend para)
    {
        Messenger<CRspHPGetXianJiaTrend>.Broadcast("Event_4119", para);
    }

    /// <summary>
    /// Listeners hear of auto betting only on success; code 63 shows a toast and any other failure
    /// is only logged.
    /// </summary>
    private void UserAutoXiazhuHandler(int result, Pocket.CRspHPOperAutoXZ para)
    {
        Log.D(ELogTag.NetMsg, "UserAutoXiazhuHandler response.iReuslt:" + result);
        if (result == 0)
        {
            Messenger<CRspHPOperAutoXZ>.Broadcast("Event_4302", para);
        }
        else
        {
            Log.D(ELogTag.NetMsg, "UserAutoXiazhuHandler response.iReuslt!= 0 result: {0}", result);
            if (result == 63)
            {
                MessageManager.GetInstance().Toast("当前的金币数量不够下回合自动下注");
            }
        }
    }

    /// <summary>
    /// Unlike the auto-bet handler, the payload is broadcast under Event_4304 whatever the result.
    /// </summary>
    private void UserRankHandler(int result, Pocket.CRspHPOperAutoXZ para)
    {
        Log.D(ELogTag.NetMsg, "UserRankHandler response.iReuslt:" + result);

        Messenger<CRspHPOperAutoXZ>.Broadcast("Event_4304", para);
    }

    /// <summary>
    /// Notifications arriving before HundModel.HundredInitFinish is true are kept in GameNotifyList
    /// in arrival order instead of being broadcast; bNotifyType is cast to HP_GAME_NOTIFY only so
    /// the log shows the enum name.
    /// </summary>
    private void GameNotifyDetailHandler(int result, Pocket.CNotifyHPGameNotify para)
    {
        LogStringBuilder builder = new LogStringBuilder();
        builder.AppendFormat(ELogLevel.Debug, "CNotifyHPGameNotify response.iReuslt:{0}, bNotifyType:{1}", result, (HP_GAME_NOTIFY)para.bNotifyType);
        Log.D(ELogTag.NetMsg, builder.ToString());

        if (!HundModel.HundredInitFinish)
        {
            HundModel.GameNotifyList.Add(para);
        }
        else
        {
            Messenger<CNotifyHPGameNotify>.Broadcast("Event_4110", para);
        }
    }

    /// <summary>
    /// Both payload and result go to Event_4306 listeners, which must check the result themselves.
    /// </summary>
    private void UserXiaZhuRspHandler(int result, Pocket.CRspHPUserXiaZhuMsgPara para)
    {
        Log.D(ELogTag.NetMsg, "UserXiaZhuRspHandler response.iReuslt:{0}", result);

        Messenger<CRspHPUserXiaZhuMsgPara, int>.Broadcast("Event_4306", para, result);
    }

    public override void OnTimeout(System.Delegate callback, object reqPara, object extraPara)
    {
        base.OnTimeout(callback, reqPara, extraPara);
    }
}
