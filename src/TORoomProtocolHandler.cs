/*
 * Sends and receives the BlackJack room protocol, whose replies carry a sub-message id that picks
 * the handler. The ids are 100 fetch room, 101 enter, 102 leave, 103 switch table, 104 heartbeat,
 * 105 game notify and 110 chat, while 106 to 108 close the tutorial main view. EncodeImp stamps
 * the send time so each reply or timeout can report a ping. The handlers sync the BlackJack model,
 * change scenes, show dialogs keyed by language ids, register or unregister the room heartbeat and
 * broadcast Messenger events.
 */
using UnityEngine;
using System;
using com.tencent.branevik.happy28;
using pocket.tencent.com;

internal class TORoomProtocolHandler : GameSvrProtocolWithPara<Pocket.CReqTORoomProtocol, Pocket.CRspTORoomProtocol>
{
    /// <summary>
    /// Holds the send time of the latest encoded request. All requests share this one field, so
    /// with overlapping requests the ping is measured from the most recent send.
    /// </summary>
    private int _sendMsgTime;

    [Inject]
    public IPlayerModel PlayerModel { get; set; }
    [Inject]
    public IBJackModel BJackModel { get; set; }
    [Inject]
    public LockAllRoomSignal LockAllRoom { get; set; }

    protected override byte msgTargetType
    {
        // This handler uses target type 239, while the other handlers in this code use 199.
        get { return 239; }
    }

    public override int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField)
    {
        // Heartbeat requests (sub-message 104) are not logged; every other request is.
        if (GetReqPara().nMsgID != 104)
        {
            Log.I(ELogTag.BlackJack, "TORoomProtocolHandler->Req CReqTORoomProtocol proctolid={0}, msgid={1}", GetID(), GetReqPara().nMsgID);
        }

        // The time is stamped on every encode, before the base encoding, so OnRecv can subtract
        // it.
        _sendMsgTime = TimeHelper.CurrentTimeMeasured();
        return base.EncodeImp(ref head, ref buffer, ref usedSize, ref isCarryOptionalField);
    }

    /// <summary>
    /// Passes a response in without a request. This means the timeout branch cannot unlock the
    /// rooms, and the ping is measured from whichever request was encoded last.
    /// </summary>
    public void OnRecvForTutorial(Pocket.CRspTORoomProtocol response)
    {
        OnRecv(response, null, null);
    }

    protected override void OnRecv(Pocket.CRspTORoomProtocol response, Pocket.CReqTORoomProtocol cReqTORoomProtocol, object reqExtraClientPara)
    {
        int tmp = TimeHelper.CurrentTimeMeasured();
        // Example: a request sent at 5000 and answered at 5120 gives a ping of 120 in TimeHelper's
        // units.
        int ping = tmp - _sendMsgTime;
        // A null response is handled as a timeout. The elapsed time still goes out as Event_4050,
        // and only a timed-out enter request (101) unlocks the rooms.
        if (response == null)
        {
            Messenger<int>.Broadcast("Event_4050", ping);

            Log.D(ELogTag.BlackJack, "CRspTORoomProtocol TimeOut");
            if (cReqTORoomProtocol != null && cReqTORoomProtocol.nMsgID == 101)
            {
                // 进场超时
                LockAllRoom.Dispatch(false);
            }
            return;
        }

        // Heartbeat replies are not logged, matching the send side.
        if (response.nMsgID != 104)
        {
            Log.D(ELogTag.BlackJack, "CRspTORoomProtocol nMsgID:" + response.nMsgID + ", iResult:" + response.iResult + ", ping:" + ping);
        }
        ShowErrorDialog(response.iResult);

        // Each branch reads the member of stTORoomRspMsg that matches its sub-message id. Ids not
        // listed, such as 109, get nothing beyond the log.
        if (response.nMsgID == 100)
        {
            FetchRoomHandler(response.iResult, response.stTORoomRspMsg.stCRspTOUserFetchRoomMsgPara);
        }
        else if (response.nMsgID == 101)
        {
            UserEnterRoomHandler(response.iResult, response.stTORoomRspMsg.stCRspTOUserEnterRoomMsgPara);
        }
        else if (response.nMsgID == 102)
        {
            UserLeaveRoomHandler(response.iResult, response.stTORoomRspMsg.stCRspTOUserLeaveRoomMsgPara);
        }
        else if (response.nMsgID == 103)
        {
            UserSwitchTableHandler(response.iResult, response.stTORoomRspMsg.stCRspTOUserSwitchTableMsgPara);
        }
        else if (response.nMsgID == 104)
        {
            UserHeartBeatHandler(response.iResult, response.stTORoomRspMsg.stCRspTOUserHeartBeatMsgPara, ping);
        }
        else if (response.nMsgID == 105)
        {
            GameNotifyDetailHandler(response.iResult, response.stTORoomRspMsg.stCNotifyTOGameNotify);
        }
        else if (response.nMsgID == 106)
        {
            TutorialManager.GetInstance().CloseMainView();
        }
        else if (response.nMsgID == 107)
        {
            TutorialManager.GetInstance().CloseMainView();
        }
        else if (response.nMsgID == 108)
        {
            TutorialManager.GetInstance().CloseMainView();
        }
        else if (response.nMsgID == 110)
        {
            UserChatHandler(response.iResult, response.stTORoomRspMsg.stCResponseTOTalkOnTable);
        }
    }

    private void ShowErrorDialog(int iResult)
    {
    }

    /// <summary>
    /// If the player is still seated, this restores the config and table data, loads BlackJackScene
    /// when another scene is active, broadcasts Event_4003 and starts the heartbeat. If the player
    /// is not seated, it shows a dialog, stops the heartbeat and asks to unlock gold when gold is
    /// locked. If the request failed, it stops the heartbeat and asks to unlock gold regardless.
    /// </summary>
    private void FetchRoomHandler(int result, Pocket.CRspTOUserFetchRoomMsgPara para)
    {
        Log.D(ELogTag.BlackJack, "CRspTOUserFetchRoomMsgPara response.iReuslt:" + result);
        Log.D(ELogTag.BlackJack, "CRspTOUserFetchRoomMsgPara response.bOnTable:" + para.bOnTable);

        // Cached game notifies are discarded before the new table state is applied.
        BJackModel.BJackNotifyList.Clear();
        if (result == 0)
        {
            if (para.bOnTable != 0)
            {
                Log.D(ELogTag.BlackJack, "TOUserFetchRoom RoomID:" + para.stTableData.iRoomID);
                Log.D(ELogTag.BlackJack, "TOUserFetchRoom TableID:" + para.stTableData.iTableID);
                Log.D(ELogTag.BlackJack, "TOUserFetchRoom TableStatus:" + para.stTableData.bTableStatus);
                Log.D(ELogTag.BlackJack, "TOUserFetchRoom RoundIdx:" + para.stTableData.bRoundIdx);
                Log.D(ELogTag.BlackJack, "TOUserFetchRoom Time:" + para.stTableData.dwTime);
                Log.D(ELogTag.BlackJack, "TOUserEnterRoom PlayerCount:" + para.stTableData.bPlayerCount);
                for (int i = 0; i < para.stTableData.bPlayerCount; i++)
                {
                    Log.D(ELogTag.BlackJack, string.Format("Player[{0}] dwUin{1}", i, para.stTableData.astPlayer[i].dwUin));
                    Log.D(ELogTag.BlackJack, string.Format("Player[{0}] bSeatNum{1}", i, para.stTableData.astPlayer[i].bSeatNum));
                    Log.D(ELogTag.BlackJack, string.Format("Player[{0}] bStatus{1}", i, para.stTableData.astPlayer[i].bStatus));
                }
                
                // 初始化房间信息
                BJackModel.SyncGameConfigData(para.stGameConfig);
                // 初始化桌面信息
                BJackModel.SyncTableData(para.stTableData);

                // The model is filled before the scene load and before Event_4003 goes out.
                if (Application.loadedLevelName != "BlackJackScene")
                {
                    // 重连的场景跳转
                    GameState.GetInstance().IsSelectRoomView = false;
                    SceneManager.GetInstance().LoadLevel("BlackJackScene");
                }
                Messenger.Broadcast("Event_4003");
                GameSvrLogic.Instance().RegisterTOUserHeartBeat(para.stTableData.iRoomID);
            }
            else
            {
                // 解锁金币
                MessageManager.GetInstance().Dialog("#91038", delegate()
                {
                    // The dialog callback resets the model and goes home only if BlackJackScene is
                    // still loaded when the callback runs.
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        DataReader.GetInstance().GetBJackModel().Reset();
                        SceneManager.GetInstance().LoadLevel("HomeScene");
                    }
                }, null, DialogMessage.CloseBtnCB.None);

                GameSvrLogic.Instance().UnRegisterTOUserHeartBeat();
                // Here the gold unlock is requested only when the player model reports gold as
                // locked; the failure path below requests it unconditionally.
                if(PlayerModel.IsGoldLock)
                    GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);     
            }
        }
        else
        {
            // 通知服务器解锁金币
            GameSvrLogic.Instance().UnRegisterTOUserHeartBeat();
            GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
        }
    }

    /// <summary>
    /// On success this fills the model as the fetch path does, loads BlackJackScene first when
    /// another scene is active, and in either case broadcasts Event_4003 and registers the
    /// heartbeat. Any failure releases the room lock, shows a dialog for some codes and stops the
    /// heartbeat.
    /// </summary>
    private void UserEnterRoomHandler(int result, Pocket.CRspTOUserEnterRoomMsgPara para)
    {
        Log.D(ELogTag.BlackJack, "CRspTOUserEnterRoomMsgPara response.iReuslt:" + result);

        BJackModel.BJackNotifyList.Clear();
        if (result == 0)
        {
            Log.D(ELogTag.BlackJack, "TOUserEnterRoom RoomID:" + para.stTableData.iRoomID);
            Log.D(ELogTag.BlackJack, "TOUserEnterRoom TableID:" + para.stTableData.iTableID);
            Log.D(ELogTag.BlackJack, "TOUserEnterRoom TableStatus:" + para.stTableData.bTableStatus);
            Log.D(ELogTag.BlackJack, "TOUserEnterRoom RoundIdx:" + para.stTableData.bRoundIdx);
            Log.D(ELogTag.BlackJack, "TOUserEnterRoom Time:" + TimeHelper.ConvertUtcToDateTime(para.stTableData.dwTime));
            Log.D(ELogTag.BlackJack, "TOUserEnterRoom Time:" + para.stTableData.dwTime);
            Log.D(ELogTag.BlackJack, "TOUserEnterRoom bLeftCardCount:" + para.stTableData.bLeftCardCount);
            Log.D(ELogTag.BlackJack, "TOUserEnterRoom PlayerCount:" + para.stTableData.bPlayerCount);
            for (int i = 0; i < para.stTableData.bPlayerCount; i++)
            {
                Log.D(ELogTag.BlackJack, string.Format("Player[{0}] dwUin{1}", i, para.stTableData.astPlayer[i].dwUin));
                Log.D(ELogTag.BlackJack, string.Format("Player[{0}] bCardCount{1}", i, para.stTableData.astPlayer[i].bCardCount));
                Log.D(ELogTag.BlackJack, string.Format("Player[{0}] bSeatNum{1}", i, para.stTableData.astPlayer[i].bSeatNum));
                Log.D(ELogTag.BlackJack, string.Format("Player[{0}] bStatus{1}", i, para.stTableData.astPlayer[i].bStatus));
            }

            // 初始化房间信息
            BJackModel.SyncGameConfigData(para.stGameConfig);
            // 初始化桌面信息
            BJackModel.SyncTableData(para.stTableData);

            if (Application.loadedLevelName != "BlackJackScene")
            {
                // 重连的场景跳转
                GameState.GetInstance().IsSelectRoomView = false;
                SceneManager.GetInstance().LoadLevel("BlackJackScene");
                Messenger.Broadcast("Event_4003");
                GameSvrLogic.Instance().RegisterTOUserHeartBeat(para.stTableData.iRoomID);
            }
            else
            {
                Messenger.Broadcast("Event_4003");
                GameSvrLogic.Instance().RegisterTOUserHeartBeat(para.stTableData.iRoomID);
            }
        }
        else
        {
            // The rooms are unlocked for every failure code, before any code-specific dialog is
            // shown.
            LockAllRoom.Dispatch(false);

            // The code-specific dialogs are: 609 shows #91023 and returns home, 610 shows #91037,
            // and 50 to 65 use the code as the key, so 57 shows "#57". Any other code shows no
            // dialog.
            if (result == 609)
            {
                // 买入失败， 金豆不足
                MessageManager.GetInstance().Dialog("#91023", delegate()
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene");
                    }

                }, null, DialogMessage.CloseBtnCB.None);
            }
            else if (result == 610)
            {//除牌中
                MessageManager.GetInstance().Dialog("#91037", null, null, DialogMessage.CloseBtnCB.None);
            }
            else if (result >= 50 && result <= 65)
            {
                // 下注乘积大于100倍，加倍，保险，分牌金额判定
                MessageManager.GetInstance().Dialog("#" + result, null, null, DialogMessage.CloseBtnCB.None);
            }

            // The heartbeat is stopped for every failure, whatever dialog was shown.
            GameSvrLogic.Instance().UnRegisterTOUserHeartBeat();
        }
    }

    /// <summary>
    /// Leaving ignores the result code. The model is reset, Event_4002 is broadcast and the
    /// heartbeat stops even if the server reported an error.
    /// </summary>
    private void UserLeaveRoomHandler(int result, Pocket.CRspTOUserLeaveRoomMsgPara para)
    {
        Log.D(ELogTag.BlackJack, "CRspTOUserLeaveRoomMsgPara response.iReuslt:" + result);

        BJackModel.Reset();
        Messenger.Broadcast("Event_4002");
        GameSvrLogic.Instance().UnRegisterTOUserHeartBeat();
    }

    /// <summary>
    /// Switching table updates only the table data, not the game config, and broadcasts Event_4001.
    /// Result 609 shows the #91023 dialog that returns home from BlackJackScene, and other failure
    /// codes do nothing.
    /// </summary>
    private void UserSwitchTableHandler(int result, Pocket.CRspTOUserSwitchTableMsgPara para)
    {
        Log.D(ELogTag.BlackJack, "CRspTOUserSwitchTableMsgPara response.iReuslt:" + result);

        if (result == 0)
        {
            Log.D(ELogTag.NetMsg, "TOUserSwitchTable RoomID:" + para.stTableData.iRoomID);
            Log.D(ELogTag.NetMsg, "TOUserSwitchTable TableID:" + para.stTableData.iTableID);
            Log.D(ELogTag.NetMsg, "TOUserSwitchTable TableStatus:" + para.stTableData.bTableStatus);
            Log.D(ELogTag.NetMsg, "TOUserSwitchTable RoundIdx:" + para.stTableData.bRoundIdx);
            Log.D(ELogTag.NetMsg, "TOUserSwitchTable Time:" + TimeHelper.ConvertUtcToDateTime(para.stTableData.dwTime));
            Log.D(ELogTag.NetMsg, "TOUserEnterRoom Time:" + para.stTableData.dwTime);
            Log.D(ELogTag.NetMsg, "TOUserSwitchTable bPlayerCount:" + para.stTableData.bPlayerCount);
            for (int i = 0; i < para.stTableData.bPlayerCount; i++)
            {
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] dwUin{1}", i, para.stTableData.astPlayer[i].dwUin));
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] bCardCount{1}", i, para.stTableData.astPlayer[i].bCardCount));
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] bSeatNum{1}", i, para.stTableData.astPlayer[i].bSeatNum));
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] bStatus{1}", i, para.stTableData.astPlayer[i].bStatus));
            }

            BJackModel.SyncTableData(para.stTableData);

            Messenger.Broadcast("Event_4001");
        }
        else if (result == 609)
        {
            MessageManager.GetInstance().Dialog("#91023", delegate() 
            {
                if (Application.loadedLevelName == "BlackJackScene")
                {
                    SceneManager.GetInstance().LoadLevel("HomeScene");
                }

            }, null, DialogMessage.CloseBtnCB.None);
        }
    }

    /// <summary>
    /// Passes the measured ping to NetworkWeakManager and broadcasts it as Event_4050, the same
    /// event the timeout path sends.
    /// </summary>
    private void UserHeartBeatHandler(int result, Pocket.CRspTOUserHeartBeatMsgPara para, int ping)
    {
        NetworkWeakManager.Instance().OnUserHeartBeat(ping);
        Messenger<int>.Broadcast("Event_4050", ping);
    }

    private void UserChatHandler(int result, Pocket.CResponseTOTalkOnTable para)
    {
        Log.D(ELogTag.NetMsg, "CResponseTalkOnTable response.iReuslt:" + result);
        // Only the result code reaches listeners; the chat payload is not forwarded.
        Messenger<int>.Broadcast("Event_505", result);
    }

    private void GameNotifyDetailHandler(int result, Pocket.CNotifyTOGameNotify para)
    {
        Log.D(ELogTag.NetMsg, "CNotifyTOGameNotify response.iReuslt:" + result);
        Log.D(ELogTag.NetMsg, "CNotifyTOGameNotify bNotifyType:" + (Pocket.TO_GAME_NOTIFY)para.bNotifyType);

        Log.D(ELogTag.NetMsg, "CNotifyTOGameNotify loadedLevelName:" + Application.loadedLevelName);
        // Notifies that arrive before BJackInitFinish is true are queued in BJackNotifyList
        // instead of being broadcast. That list is cleared whenever a fetch or enter reply
        // arrives.
        if (BJackModel.BJackInitFinish == false)
        {//未初始化完成, 加入消息cache中
            BJackModel.BJackNotifyList.Add(para);
            return;
        }
       
        // GameNotify
        Messenger<Pocket.CNotifyTOGameNotify>.Broadcast("Event_4015", para);

    }

    /// <summary>
    /// Adds nothing to the base timeout handling.
    /// </summary>
    public override void OnTimeout(Delegate callback, object reqPara, object extraPara)
    {
        base.OnTimeout(callback, reqPara, extraPara);
    }
}
