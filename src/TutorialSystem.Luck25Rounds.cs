/*
 * Lets the tutorial play a three-seat ball game with no server. Requests the client would send to
 * the room server are queued by OnRecv28Protocol, drained by Process28Protocol and answered here.
 * Each answer is built as a response or notify message and handed to the room handler's
 * OnRecvForTutorial. All handlers share _curTableData, _curBetIndex, _activeFlag and the round
 * counters, and turns advance through MoveToNextPlayer28, which either ends the game or asks the
 * next seat to bet. Scripted draws and actions come from GetStepResult28, keyed by game, seat and
 * round. Guide games pause by broadcasting Event_3000 steps and resume when ProcessEvent consumes
 * a queued tutorial event.
 */
using System.Collections.Generic;
using Pocket;
using UnityEngine;
using com.tencent.branevik.happy28;
using pocket.tencent.com;

public partial class TutorialSystem
{
    #region Common
    //说播放聊天信息
    private void NotifyPlayChatInfo()
    {

        // The room handler is looked up under the room id plus TFServerId, so _roomId28 must
        // already have been set by OnReqEnterRoom; without a registered handler no chat is played.
        int protocolID = _roomId28 + TFServerId;
        TFRoomProtocolHandler roomProtocol = ProtocolManager.Instance().GetProtocol(protocolID) as TFRoomProtocolHandler;

        if (roomProtocol == null)
        {
            return;
        }

        // A fake message-105 notify of type 10 carries a table-talk entry from the seat whose uin
        // is _myUin + 1, one of the two profiles InitRobotProfile registers.
        var rsp = new CRspTFRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 105;

        CNotifyTFGameNotify notify = new CNotifyTFGameNotify();
        rsp.stTFRoomRspMsg.stCNotifyTFGameNotify = notify;
        notify.bNotifyType = 10;

        CNotifyTableTalkPara talkPara = new CNotifyTableTalkPara();
        notify.stDetail.stPlayerTalk = talkPara;
        talkPara.iSrcUin = (int)_myUin + 1;
        talkPara.nType = 1;
        talkPara.nTalkID = 101;
        roomProtocol.OnRecvForTutorial(rsp);

        // After 5000 ms the same rsp and talkPara objects are edited in place and delivered again,
        // so the second line comes from _myUin + 2 with talk id 110.
        GameTimer.GetInstance().Register(Time_NotifyPlayChatInfo, 5000, 1, (count, ms) =>
        {
            talkPara.iSrcUin = (int)_myUin + 2;
            talkPara.nType = 1;
            talkPara.nTalkID = 110;
            roomProtocol.OnRecvForTutorial(rsp);
        });
    }
    #endregion

    #region Happy28
    /// <summary>
    /// Handles every request queued since the last call, in arrival order, then empties the queue.
    /// The loop re-reads Count, so if OnReqEnterRoom runs Reset28 and clears the list, requests
    /// queued after it in the same batch are dropped.
    /// </summary>
    private void Process28Protocol()
    {
        for (int i = 0; i < _jokerProtocols.Count; i++)
        {
            Process28Protocol(_jokerProtocols[i]);
        }
        _jokerProtocols.Clear();
    }

    /// <summary>
    /// Only TFRoomProtocolHandler requests whose OBReqPara is a CReqTFRoomProtocol are handled;
    /// anything else, and any message id not matched by the switch, is ignored without a reply.
    /// </summary>
    private void Process28Protocol(JokerProtocol protocol)
    {
        var roomProtocol = protocol as TFRoomProtocolHandler;
        if (roomProtocol == null)
        {
            return;
        }
        var reqParam = roomProtocol.OBReqPara as CReqTFRoomProtocol;
        if (reqParam == null)
        {
            return;
        }
        var msgId = (TF_INTER_MSGID)reqParam.nMsgID;
        switch (msgId)
        {
            case TF_INTER_MSGID.TF_MSGID_TFSVR_ENTER_ROOM:
                OnReqEnterRoom(roomProtocol, reqParam);
                break;
            case TF_INTER_MSGID.TF_MSGID_TFSVR_BET:
                OnReqUserBet(roomProtocol, reqParam);
                break;
            case TF_INTER_MSGID.TF_MSGID_TFSVR_GIVEUP:
                OnReqUserGiveup(roomProtocol, reqParam);
                break;
            case TF_INTER_MSGID.TF_MSGID_TFSVR_LEAVE_ROOM:
                OnReqLeaveRoom(roomProtocol, reqParam);
                break;
            case TF_INTER_MSGID.TF_MSGID_TFSVR_TALK:
                OnReqTalk(roomProtocol, reqParam);
                break;
            case TF_INTER_MSGID.TF_MSGID_TFSVR_SHOW_BALLS:
                OnReqShowBall(roomProtocol, reqParam);
                break;
        }
    }

    /// <summary>
    /// Acknowledges with message 109 first, so the reply goes out even if the cost lookup below
    /// bails out early.
    /// </summary>
    private void OnReqTalk(TFRoomProtocolHandler roomProtocol, CReqTFRoomProtocol reqParam)
    {
        var rsp = new CRspTFRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 109;
        rsp.stTFRoomRspMsg.stCResponseTalkOnTable = new CResponseTalkOnTable();
        roomProtocol.OnRecvForTutorial(rsp);

        var luck25Model = DataReader.GetInstance().GetLuck25Model();
        if (luck25Model == null || luck25Model.RoomCfg == null)
        {
            return;
        }
        var playerInfo = _curTableData.astPlayer[0];
        if (playerInfo == null)
        {
            return;
        }
        var matchCfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(luck25Model.RoomCfg.ID);
        if (matchCfg == null)
        {
            return;
        }
        // The expression cost comes from the TPVPMatchCfg of the current room. During a game it is
        // taken from seat 0's table coins, otherwise from the pocket balance. Either balance is
        // clamped at 0 rather than going negative, e.g. 30 coins against a cost of 50 leaves 0.
        if (_gameStarted)
        {
            if (playerInfo.llCoinNum > matchCfg.ExpressionGoldCost)
            {
                playerInfo.llCoinNum -= matchCfg.ExpressionGoldCost;
            }
            else
            {
                playerInfo.llCoinNum = 0;
            }
        }
        else if (_playerModel.PlayerPocketInfo.llCoin64 > matchCfg.ExpressionGoldCost)
        {
            _playerModel.PlayerPocketInfo.llCoin64 -= matchCfg.ExpressionGoldCost;
        }
        else
        {
            _playerModel.PlayerPocketInfo.llCoin64 = 0;
        }
    }

    /// <summary>
    /// Outside guide games, the coin difference is settled before leaving. Passing 0 as the winner
    /// uin means the loss branch of ReqGameReward28 is taken unless seat 0's uin is 0.
    /// </summary>
    private void OnReqLeaveRoom(TFRoomProtocolHandler roomProtocol, CReqTFRoomProtocol reqParam)
    {
        if (!IsGuideGame)
        {
            ReqGameReward28(0);
        }
        var rsp = new CRspTFRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 102;
        rsp.stTFRoomRspMsg.stCRspTFUserLeaveRoomMsgPara = new CRspTFUserLeaveRoomMsgPara();
        roomProtocol.OnRecvForTutorial(rsp);
        // The leave reply (102) is delivered before Destroy tears down the tutorial.
        Destroy();
    }

    private void OnReqEnterRoom(TFRoomProtocolHandler roomProtocol, CReqTFRoomProtocol reqParam)
    {
        // Entering resets all per-game state, including the request queue being drained.
        Reset28();
        if (_luck25Model == null)
        {
            _luck25Model = DataReader.GetInstance().GetLuck25Model();
        }
        if (_luck25Model != null)
        {
            _roomId28 = _luck25Model.RoomId;
        }
        // A negative room id from the model is replaced by 1, so the protocol id built in
        // NotifyPlayChatInfo stays derived from a non-negative room.
        if (_roomId28 < 0)
        {
            _roomId28 = 1;
        }
        var rsp = new CRspTFRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 101;
        var enterRoomMsg = new CRspTFUserEnterRoomMsgPara();
        rsp.stTFRoomRspMsg.stCRspTFUserEnterRoomMsgPara = enterRoomMsg;
        ConstructEnterRoomMsg(enterRoomMsg);
        roomProtocol.OnRecvForTutorial(rsp);
        // A guide game waits 3000 ms and then broadcasts tutorial step 1 instead of starting the
        // countdown; the countdown later comes from the GameReady event in ProcessEvent.
        if (IsGuideGame)
        {
            GameTimer.GetInstance().Register(Time_GameReady28, 3000, 1, (count, ms) =>
            {
                Messenger<int>.Broadcast("Event_3000", 1);
            });
        }
        else
        {
            NotifyStartCountDown28();
        }
    }

    private void OnReqUserBet(TFRoomProtocolHandler roomProtocol, CReqTFRoomProtocol reqParam)
    {
        // The bet always belongs to the seat whose turn it is, _curBetIndex; the request itself
        // does not name a seat.
        var playerInfo = _curTableData.astPlayer[_curBetIndex];
        var betPara = reqParam.stTFRoomReqMsg.stCReqTFUserBetMsgPara;
        byte newBall = 0;
        if (betPara.bWantBall != 0)
        {
            // The shared pool is copied into _ballList so the drawn ball can be removed and the
            // pool rewritten compacted.
            _ballList.Clear();
            for (int i = 0; i < _curTableData.bBallCount; i++)
            {
                _ballList.Add(_curTableData.szBall[i]);
            }
            // Seat 0 looks up its scripted ball by its own draw counter, _playerWantedCount, which
            // starts at 1 after Reset28 and rises only when seat 0 draws. Passing a round
            // therefore does not skip the next scripted ball for that seat, while the other seats
            // use the table round.
            int roundIdx = _curTableData.bRoundIdx;
            if (_curBetIndex == 0)
            {
                roundIdx = _playerWantedCount;
            }
            int ball = GetStepResult28(CurGameIdx - 1, _curBetIndex, roundIdx);
            // When no scripted ball is found, a random ball from the pool is drawn instead, so the
            // bet is still answered and the turn advances.
            if (ball <= 0)
            {
                Log.E(ELogTag.Config, "OnReqUserBet GetStepResult error");
                ball = GetRandomBall(_ballList);
            }
            newBall = (byte)ball;
            // The counter rises only after the lookup, so seat 0's first draw uses index 1 and its
            // second uses 2.
            if (_curBetIndex == 0)
            {
                _playerWantedCount++;
            }
            // The pool shrinks by one ball, e.g. from 10 balls to 9, and its first bBallCount
            // entries are rewritten; stale entries past the new count are left in szBall.
            _ballList.Remove(newBall);
            _curTableData.bBallCount = (byte)_ballList.Count;
            for (int i = 0; i < _curTableData.bBallCount; i++)
            {
                _curTableData.szBall[i] = _ballList[i];
            }
            // A hand holds at most 8 balls; a ninth draw still leaves the pool but is not added to
            // the hand.
            if (playerInfo.bBallCount < 8)
            {
                playerInfo.szBall[playerInfo.bBallCount] = newBall;
                playerInfo.bBallCount++;
            }
        }
        else
        {
            // Declining a ball only counts a pass; the bet below is still charged.
            playerInfo.bPassBallNum++;
        }

        var rsp = new CRspTFRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 105;
        var notify = new CNotifyTFGameNotify();
        rsp.stTFRoomRspMsg.stCNotifyTFGameNotify = notify;
        notify.bNotifyType = 3;
        var playerBet = new CTFPlayerPlayerBet();
        notify.stDetail.stPlayerBet = playerBet;

        // The bet is charged whether or not a ball was drawn, and the whole amount goes to prize
        // pool slot 0.
        playerInfo.llCoinNum -= betPara.iBetNum;
        playerInfo.iCurBetNum += betPara.iBetNum;
        playerInfo.iLastBetNum = betPara.iBetNum;
        _curTableData.PrizePoolInfo[0] += betPara.iBetNum;

        playerBet.dwUin = playerInfo.dwUin;
        // The bet amount is mapped back to its BetLevel position and stored on the table, so later
        // automatic bets reuse the same level.
        var betIndex = GetBetIndex(betPara.iBetNum);
        _curTableData.chCurBetIndex = betIndex;
        playerBet.chCurBetIndex = betIndex;
        playerBet.iBetNum = betPara.iBetNum;
        playerBet.llCoinNum = playerInfo.llCoinNum;
        playerBet.bNewBall = newBall;
        playerBet.bPassBallNum = playerInfo.bPassBallNum;
        playerBet.PrizePoolInfo[0] = _curTableData.PrizePoolInfo[0];
        playerBet.PrizePoolInfo[1] = _curTableData.PrizePoolInfo[1];

        // The sum starts at index 1, leaving out szBall[0], the hidden ball that OnReqShowBall
        // reveals. A drawing seat reaching GameBombPoint is marked out in _activeFlag.
        int sum = 0;
        for (int i = 1; i < playerInfo.bBallCount; i++)
        {
            sum += playerInfo.szBall[i];
        }
        playerBet.bIsBomb = 0;
        if (sum >= GameBombPoint)
        {
            playerBet.bIsBomb = 1;
            _activeFlag[_curBetIndex] = 1;
        }
        roomProtocol.OnRecvForTutorial(rsp);

        // In guide games certain bets stop the turn here and broadcast a step instead. These are
        // seat 0 in rounds 1 and 2, and seat 2 in round 2. Play resumes only when ProcessEvent
        // receives the matching result event and calls MoveToNextPlayer28.
        if (IsGuideGame)
        {
            if (_curBetIndex == 0)
            {
                if (_curTableData.bRoundIdx == 1)
                {
                    Messenger<int>.Broadcast("Event_3000", 3);
                    return;
                }
                if (_curTableData.bRoundIdx == 2)
                {
                    Messenger<int>.Broadcast("Event_3000", 7);
                    return;
                }
            }
            else if (_curBetIndex == 2 && _curTableData.bRoundIdx == 2)
            {
                Messenger<int>.Broadcast("Event_3000", 8);
                return;
            }
        }
        MoveToNextPlayer28();
    }

    /// <summary>
    /// Giving up marks the current seat out before anything else, so the end check below already
    /// counts it.
    /// </summary>
    private void OnReqUserGiveup(TFRoomProtocolHandler roomProtocol, CReqTFRoomProtocol reqParam)
    {
        _activeFlag[_curBetIndex] = 1;
        var rsp = new CRspTFRoomProtocol();
        // Only the local player, seat 0, gets the direct 107 reply, but every seat produces the
        // type-6 player-out notify. That notify has out type 2 and sets the seat status to 3.
        if (_curBetIndex == 0)
        {
            rsp.iResult = 0;
            rsp.nMsgID = 107;
            var giveUpMsg = new CRspTFUserGiveUpMsgPara();
            rsp.stTFRoomRspMsg.stCRspTFUserGiveUpMsgPara = giveUpMsg;
            roomProtocol.OnRecvForTutorial(rsp);
        }
        rsp = new CRspTFRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 105;
        var notify = new CNotifyTFGameNotify();
        rsp.stTFRoomRspMsg.stCNotifyTFGameNotify = notify;
        notify.bNotifyType = 6;
        notify.stDetail.stPlayerOut = new CTFPlayerOutNotify();
        notify.stDetail.stPlayerOut.dwUin = _curTableData.astPlayer[_curBetIndex].dwUin;
        notify.stDetail.stPlayerOut.bOutType = 2;
        _curTableData.astPlayer[_curBetIndex].bStatus = 3;
        roomProtocol.OnRecvForTutorial(rsp);
        // If the give-up ends the game, the winner is announced and, outside guide games, the next
        // game is scheduled. Otherwise the turn moves on.
        if (CheckGameEnd28())
        {
            var winner = SearchWinPlayer();
            if (winner != null)
            {
                NotifyGameEnd28(winner.dwUin);
            }
            if (!IsGuideGame)
            {
                DoNextGame28();
            }
            return;
        }
        MoveToNextPlayer28();
    }

    /// <summary>
    /// Showing balls also takes the current seat out of contention, but the turn is not advanced
    /// here.
    /// </summary>
    private void OnReqShowBall(TFRoomProtocolHandler roomProtocol, CReqTFRoomProtocol reqParam)
    {
        _activeFlag[_curBetIndex] = 1;
        var rsp = new CRspTFRoomProtocol();
        if (_curBetIndex == 0)
        {
            rsp.iResult = 0;
            rsp.nMsgID = 110;
            var showBalls = new CRspTFShowBalls();
            rsp.stTFRoomRspMsg.stCResponseTFShowBalls = showBalls;
            roomProtocol.OnRecvForTutorial(rsp);
        }
        rsp = new CRspTFRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 105;
        var notify = new CNotifyTFGameNotify();
        rsp.stTFRoomRspMsg.stCNotifyTFGameNotify = notify;
        // The type-11 notify always names _myUin and reveals seat 0's hidden ball szBall[0],
        // whichever seat is current.
        notify.bNotifyType = 11;
        notify.stDetail.stShowBalls = new CTFGameShowBallsNotify();
        notify.stDetail.stShowBalls.dwUin = _myUin;
        notify.stDetail.stShowBalls.bHiddenBall = _curTableData.astPlayer[0].szBall[0];
        roomProtocol.OnRecvForTutorial(rsp);
    }

    /// <summary>
    /// Returns the position of an exact match in BetLevel. An amount not in the table yields 0, the
    /// same as the first level.
    /// </summary>
    private sbyte GetBetIndex(int curBetNum)
    {
        for (int i = 0; i < BetLevel.Length; i++)
        {
            if (curBetNum == BetLevel[i])
            {
                return (sbyte)i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Folds CompareWinner over all seats not flagged in _activeFlag. Returns null when every seat
    /// is flagged, and callers then skip the end notify.
    /// </summary>
    private CTFPlayerInfo SearchWinPlayer()
    {
        CTFPlayerInfo winner = null;
        for (int i = 0; i < _activeFlag.Length; i++)
        {
            var playerInfo = _curTableData.astPlayer[i];
            if (_activeFlag[i] == 1)
            {
                continue;
            }
            if (winner == null)
            {
                winner = playerInfo;
            }
            else
            {
                winner = CompareWinner(winner, playerInfo);
            }
        }
        return winner;
    }

    /// <summary>
    /// Both sums include every ball, the hidden one too. A seat over GameBombPoint loses to one at
    /// or under it. If both are under and the sums differ, the higher sum wins, e.g. 20 beats 18.
    /// In every other case, both over or equal sums, the higher single ball wins, and a tie there
    /// goes to second; with sums 18 and 18 and top balls 9 and 10, second wins.
    /// </summary>
    private CTFPlayerInfo CompareWinner(CTFPlayerInfo first, CTFPlayerInfo second)
    {
        int firstSum = 0;
        int firstMax = 0;
        for (int i = 0; i < first.bBallCount; i++)
        {
            if (first.szBall[i] > firstMax)
            {
                firstMax = first.szBall[i];
            }
            firstSum += first.szBall[i];
        }
        int secondSum = 0;
        int secondMax = 0;
        for (int i = 0; i < second.bBallCount; i++)
        {
            if (second.szBall[i] > secondMax)
            {
                secondMax = second.szBall[i];
            }
            secondSum += second.szBall[i];
        }
        if (firstSum > GameBombPoint && secondSum <= GameBombPoint)
        {
            return second;
        }
        if (firstSum <= GameBombPoint && secondSum > GameBombPoint)
        {
            return first;
        }
        if (firstSum <= GameBombPoint && firstSum != secondSum)
        {
            if (firstSum > secondSum)
            {
                return first;
            }
            return second;
        }
        if (firstMax > secondMax)
        {
            return first;
        }
        return second;
    }

    /// <summary>
    /// Maps the game index to a tutorial bit and a reported step. Game 1 uses bit 1 with step 2,
    /// game 2 bit 40, game 5 bit 41 and game 10 bit 44; other games save nothing.
    /// </summary>
    private void SaveTutorialState()
    {
        ulong tutor;
        int step;
        if (CurGameIdx == 2)
        {
            tutor = 1UL << 40;
            step = 40;
        }
        else if (CurGameIdx == 1)
        {
            tutor = 1UL << 1;
            step = 2;
        }
        else if (CurGameIdx == 5)
        {
            tutor = 1UL << 41;
            step = 41;
        }
        else if (CurGameIdx == 10)
        {
            tutor = 1UL << 44;
            step = 44;
        }
        else
        {
            return;
        }
        // Nothing is synced or reported when the bit is already set, so repeating a game does not
        // send the same step twice. The server receives the full combined mask, not just the new
        // bit.
        var flag = GameInfo.Instance().tutorState & tutor;
        if (flag == 0)
        {
            GameSvrLogic.Instance().SyncTutor(ClientCommonOperType.CLIENTCOMMON_OPER_SET, GameInfo.Instance().tutorState | tutor);
            GameInfo.Instance().tutorState |= tutor;
            Log.D(ELogTag.Tutorial, "SaveTutorialState GameInfo.Instance().tutorState:{0}", GameInfo.Instance().tutorState);
            ReportProtocol.ReportLoginStep(19, step);
        }
    }

    /// <summary>
    /// After game 4 the tutorial waits 7000 ms, destroys itself and asks the server to enter the
    /// model's room. Every other game restarts locally.
    /// </summary>
    private void DoNextGame28()
    {
        if (CurGameIdx == 4)
        {
            GameTimer.GetInstance().Register(Time_GameOver28, 7000, 1, (count, ms) =>
            {
                Destroy();
                GameSvrLogic.Instance().ReqTFUserEnterRoom(_luck25Model.RoomId);
            });
            return;
        }
        Restart28();
    }

    /// <summary>
    /// State is reset immediately, but the game index only increases and the countdown only starts
    /// once the 7000 ms timer fires.
    /// </summary>
    private void Restart28()
    {
        Reset28();
        GameTimer.GetInstance().Register(Time_Restart28, 7000, 1, (count, ms) =>
        {
            CurGameIdx++;
            NotifyStartCountDown28();
            GameTimer.GetInstance().UnRegister(Time_Restart28);
        });
    }

    /// <summary>
    /// Plays a scripted turn for a non-local seat. A bombed seat is passed over first, then after
    /// 2000 ms the script decides the action.
    /// </summary>
    public void ProcessOtherPlayerToBet()
    {
        if (IsPlayerBomb(_curBetIndex))
        {
            MoveToNextPlayer28();
        }
        GameTimer.GetInstance().Register(Time_ProcessOtherPlayerToBet, 2000, 1, (count, ms) =>
        {
            // Script result 0 does nothing and -1 gives up. -2 bets at the current level without a
            // ball, and any other value bets and draws. These go through the same GameSvrLogic
            // requests as the local player's actions.
            int result = GetStepResult28(CurGameIdx - 1, _curBetIndex, _curTableData.bRoundIdx);
            if (result == 0)
            {
                return;
            }
            if (result == -1)
            {
                GameSvrLogic.Instance().ReqTfUserGiveUp(_roomId28);
                return;
            }
            if (result == -2)
            {
                GameSvrLogic.Instance().ReqTfUserBet(_roomId28, BetLevel[_curTableData.chCurBetIndex], false);
            }
            else
            {
                GameSvrLogic.Instance().ReqTfUserBet(_roomId28, BetLevel[_curTableData.chCurBetIndex], true);
            }
            GameTimer.GetInstance().UnRegister(Time_ProcessOtherPlayerToBet);
        });
    }

    /// <summary>
    /// Guide games end once the table reaches round 4, and other games once the round passes
    /// MaxRound. A game also ends when at most one seat is still unflagged in _activeFlag.
    /// </summary>
    private bool CheckGameEnd28()
    {
        if (IsGuideGame && _curTableData.bRoundIdx >= 4)
        {
            return true;
        }
        if (_curTableData.bRoundIdx > MaxRound)
        {
            return true;
        }
        int activeCount = 0;
        for (int i = 0; i < _activeFlag.Length; i++)
        {
            if (_activeFlag[i] == 0)
            {
                activeCount++;
            }
        }
        return activeCount <= 1;
    }

    /// <summary>
    /// Seats rotate 0, 1, 2. Every third advance starts a new round, e.g. from seat 2 with two bets
    /// already made this round, the turn goes to seat 0 and the round rises.
    /// </summary>
    private void MoveToNextPlayer28()
    {
        _curBetIndex++;
        _curBetIndex %= 3;
        _curRoundBetCount++;
        if (_curRoundBetCount >= 3)
        {
            _curTableData.bRoundIdx++;
            _curRoundBetCount = 0;
        }
        // Only one flagged seat is skipped; the skip also counts toward the round. With two seats
        // out, the end check below ends the game before a flagged seat is asked.
        if (_activeFlag[_curBetIndex] == 1)
        {
            _curBetIndex++;
            _curBetIndex %= 3;
            _curRoundBetCount++;
            if (_curRoundBetCount >= 3)
            {
                _curTableData.bRoundIdx++;
                _curRoundBetCount = 0;
            }
        }
        if (CheckGameEnd28())
        {
            var winner = SearchWinPlayer();
            if (winner != null)
            {
                NotifyGameEnd28(winner.dwUin);
            }
            // After the end notify, game 1 stops here; only later games continue through
            // DoNextGame28.
            if (CurGameIdx > 1)
            {
                DoNextGame28();
            }
            return;
        }
        NotifyPlayerToBet(_curBetIndex);
    }

    /// <summary>
    /// Uses the same hidden-ball-free sum as OnReqUserBet, but counts a bomb only when the sum is
    /// strictly above GameBombPoint.
    /// </summary>
    private bool IsPlayerBomb(int curBetIndex)
    {
        var playerInfo = _curTableData.astPlayer[curBetIndex];
        int sum = 0;
        for (int i = 1; i < playerInfo.bBallCount; i++)
        {
            sum += playerInfo.szBall[i];
        }
        return sum > GameBombPoint;
    }

    /// <summary>
    /// The current table is cloned into the reply, then stamped with the current server time in
    /// UTC.
    /// </summary>
    private void ConstructEnterRoomMsg(CRspTFUserEnterRoomMsgPara enterRoomMsg)
    {
        Clone28TableData(_curTableData, enterRoomMsg.stTableData);
        _curTableData.dwTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
        // Games 10 and up allow 5 rounds, game 1 allows 3, and all others 6. MaxRound is also what
        // CheckGameEnd28 compares against.
        if (CurGameIdx >= 10)
        {
            MaxRound = 5;
        }
        else if (GetInstance().CurGameIdx == 1)
        {
            MaxRound = 3;
        }
        else
        {
            MaxRound = 6;
        }
        var gameConfig = enterRoomMsg.stGameConfig;
        gameConfig.iGameModeID = 1;
        gameConfig.iMaxGameRound = MaxRound;
        gameConfig.iTicket = 100;
        gameConfig.dwWaitCountTime = 60;
        gameConfig.dwGameStartCountTime = 6;
        gameConfig.dwGameBetCountDownTime = 15;
        gameConfig.bMaxPassBallNum = 99;
        gameConfig.bBetCount = 3;
        gameConfig.BetList[0] = 100;
        gameConfig.BetList[1] = 300;
        gameConfig.BetList[2] = 500;
        gameConfig.BetList[3] = 1000;
        gameConfig.BetList[4] = 2000;
    }

    /// <summary>
    /// Requests are only queued here and are answered later by Process28Protocol.
    /// </summary>
    public void OnRecv28Protocol(JokerProtocol protocol)
    {
        _jokerProtocols.Add(protocol);
    }

    /// <summary>
    /// Tutorial responses are queued as raw ints and cast to TutorialEvent when ProcessEvent
    /// consumes them.
    /// </summary>
    private void OnTutorialResponse(int type)
    {
        _tutorialEvents.Add(type);
    }

    /// <summary>
    /// Consumes at most one event per call, oldest first, so events queued together are spread over
    /// successive calls.
    /// </summary>
    private void ProcessEvent()
    {
        if (_tutorialEvents.Count == 0)
        {
            return;
        }
        var et = (TutorialEvent)_tutorialEvents[0];
        _tutorialEvents.RemoveAt(0);
        switch (et)
        {
            case TutorialEvent.GameReady:
                NotifyStartCountDown28();
                break;
            case TutorialEvent.GameStart:
                NotifyPlayerToBet(_curBetIndex);
                break;
            case TutorialEvent.IntroAllBalls:
                Messenger<int>.Broadcast("Event_3000", 5);
                break;
            // Automatic bets and draws reuse the level stored in chCurBetIndex by the last bet.
            case TutorialEvent.FirstRoundWantBall:
                GameSvrLogic.Instance().ReqTfUserBet(_roomId28, BetLevel[_curTableData.chCurBetIndex], true);
                break;
            case TutorialEvent.ThirdRoundDontWantBall:
                GameSvrLogic.Instance().ReqTfUserBet(_roomId28, BetLevel[_curTableData.chCurBetIndex], false);
                break;
            case TutorialEvent.GameVictory:
                //隐藏技能透明遮罩
                SkillViewTrigger.Instance.ClearSkillView();
                break;
            case TutorialEvent.FirstRoundWantBallResult:
                MoveToNextPlayer28();
                break;
            case TutorialEvent.SecondRoundWantBall:
                GameSvrLogic.Instance().ReqTfUserBet(_roomId28, BetLevel[_curTableData.chCurBetIndex], true);
                break;
            case TutorialEvent.SecondRoundWantBallResult:
                MoveToNextPlayer28();
                break;
            case TutorialEvent.SecondRoundBomb:
                MoveToNextPlayer28();
                break;
            case TutorialEvent.PlayAgain:
                Restart28();
                break;
            // The blackjack grab-banker step sends the scripted choice for seat 1, then triggers
            // the other players' responses even if no blackjack model exists.
            case TutorialEvent.Black_Match_GrabBanker:
                GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
                var grabBankerResult28 = GetStepResult21(CurGameIdx - 1, 1, _curTableData21.bRoundIdx);
                var bJackModel = DataReader.GetInstance().GetBJackModel();
                if (bJackModel != null)
                {
                    GameSvrLogic.Instance().ReqTOUserQiangZhuang(bJackModel.RoomId, grabBankerResult28);
                }
                NotifyGameOtherPlayerQiangZhuangMsg21();
                break;
            case TutorialEvent.Black_Match_FirstWantCard:
                GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
                var bJackModel_1 = DataReader.GetInstance().GetBJackModel();
                if (bJackModel_1 != null)
                {
                    // Game 7 sends card request option 1; every other game sends 0.
                    if (CurGameIdx == 7)
                    {
                        GameSvrLogic.Instance().ReqTOUserRequestCard(bJackModel_1.RoomId, 1);
                    }
                    else
                    {
                        GameSvrLogic.Instance().ReqTOUserRequestCard(bJackModel_1.RoomId, 0);
                    }
                }
                break;
            case TutorialEvent.Black_2Match_XiaZhu:
                GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
                var firstXiaZhu21 = GetStepResult21(CurGameIdx - 1, 0, _curTableData21.bRoundIdx);
                var bJackModel_2 = DataReader.GetInstance().GetBJackModel();
                if (bJackModel_2 != null)
                {
                    GameSvrLogic.Instance().ReqTOUserXiazhu(bJackModel_2.RoomId, firstXiaZhu21);
                }
               
                break;
            // Two delayed step broadcasts follow the see-card request, at 700 ms and 1000 ms.
            case TutorialEvent.StuffyBrand_Match_SeeCard:
                GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
                GameSvrLogic.Instance().ReqFBUserSeeCard(_roomIdStuffyBrand, 0);
                GameTimer.GetInstance().Register(Time_SeeCardSoundStuffyBrand, 700, 1, (count, ms) =>
                {

                    Messenger<int>.Broadcast("Event_3000", 16 + 16);

                });
                GameTimer.GetInstance().Register(Time_SeeCardStuffyBrand, 1000, 1, (count, ms) =>
                {

                    Messenger<int>.Broadcast("Event_3000", 16 + 17);
                });
                break;
            case TutorialEvent.StuffyBrand_Match_Call:
                GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
                var betCostStuffyCard = GetBetCostStuffyBrand(_curBetIndexStuffyBrand, _curTableDataStuffyBrand.chCurXZIndex, false);
                GameSvrLogic.Instance().ReqFBUserXiazhu(_roomIdStuffyBrand, betCostStuffyCard, false);
              
                break;
            case TutorialEvent.StuffyBrand_Match_CompareCard:
                GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
                Messenger<StuffyBrandUserControlType, int>.Broadcast("Event_4428",
                    StuffyBrandUserControlType.enum_SBUCT_CompareCard, 0);
                break;
            case TutorialEvent.StuffyBrand_Match_CompareCardChoosePlayer:
                GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
                GameSvrLogic.Instance().ReqFBUserCompareCard(_roomIdStuffyBrand, GameInfo.Instance().Uin + 1);
                break;
            // Add only toggles the Event_4438 UI on; Add2 turns it off and bets at level index 3.
            case TutorialEvent.StuffyBrand_Match_Add:
                Messenger<bool>.Broadcast("Event_4438", true);
                break;
            case TutorialEvent.StuffyBrand_Match_Add2:
                Messenger<bool>.Broadcast("Event_4438", false);
                GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
                var betCostStuffyCard2 = GetBetCostStuffyBrand(_curBetIndexStuffyBrand, 3, false);
                GameSvrLogic.Instance().ReqFBUserXiazhu(_roomIdStuffyBrand, betCostStuffyCard2, false);
                break;
            case TutorialEvent.StuffyBrand_Match_Xueping:
                GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
                var betCostStuffyCard3 = GetBetCostStuffyBrand(_curBetIndexStuffyBrand, 3, true);
                GameSvrLogic.Instance().ReqFBUserXiazhu(_roomIdStuffyBrand, betCostStuffyCard3, true);
               
                break;
        }
    }

    #region Common
    /// <summary>
    /// Puts every counter, flag and queue back to a pre-game state and cancels the bet, game-over
    /// and restart timers. _playerWantedCount restarts at 1 so seat 0's first draw reads script
    /// index 1.
    /// </summary>
    private void Reset28()
    {
        Reset28TableData();
        _startCountDown = 0.0f;
        _gameStarted = false;
        _betCountdown = 0.0f;
        _curBetIndex = 0;
        _curRoundBetCount = 0;
        for (int i = 0; i < _activeFlag.Length; i++)
        {
            _activeFlag[i] = 0;
        }
        _jokerProtocols.Clear();
        _jokerProtocols21.Clear();
        _tutorialEvents.Clear();
        _playerWantedCount = 1;
        GameTimer.GetInstance().UnRegister(Time_ProcessOtherPlayerToBet);
        GameTimer.GetInstance().UnRegister(Time_GameOver28);
        GameTimer.GetInstance().UnRegister(Time_Restart28);
    }

    /// <summary>
    /// Settles seat 0's coin change against _CoinBak. A winner's amount is prize pool slot 0 plus
    /// current coins minus _CoinBak, e.g. 600 + 9,500 - 10,000 = 100, sent with type 2. A negative
    /// result is sent as its absolute value with type 1. A loser always sends type 1 with the
    /// absolute difference, e.g. 9,700 against 10,000 gives 300. An amount of 0 is raised to 1 in
    /// both branches.
    /// </summary>
    private void ReqGameReward28(uint dwWinUin)
    {
        var playerInfo = _curTableData.astPlayer[0];
        var reward = ProtocolManager.Instance().GetProtocol<ClientOperItemProtocolHandler>();
        if (reward != null)
        {
            var param = reward.GenRequestParam();
            param.iItemID = IDUtil.ID_POCKET_GOLD;
            if (playerInfo.dwUin == dwWinUin)
            {
                param.chOperType = 2;
                param.iItemCnt = (int)(_curTableData.PrizePoolInfo[0] + playerInfo.llCoinNum - _CoinBak);
                if (param.iItemCnt == 0)
                {
                    param.iItemCnt = 1;
                }
                else if (param.iItemCnt < 0)
                {
                    param.iItemCnt = Mathf.Abs(param.iItemCnt);
                    param.chOperType = 1;
                }
            }
            else
            {
                param.chOperType = 1;
                param.iItemCnt = Mathf.Abs((int)(playerInfo.llCoinNum - _CoinBak));
                if (param.iItemCnt == 0)
                {
                    param.iItemCnt = 1;
                }
            }
            // _CoinBak is refreshed from the pocket balance before the game check, so games other
            // than 2, 3 and 4 also update it even though they return without sending.
            _CoinBak = (int)_playerModel.PlayerPocketInfo.llCoin64;
            param.chOperReason = 1;
            if (CurGameIdx == 2)
            {
                param.chSetFreshManFlag = 51;
            }
            else if (CurGameIdx == 3)
            {
                param.chSetFreshManFlag = 52;
            }
            else if (CurGameIdx == 4)
            {
                param.chSetFreshManFlag = 53;
            }
            else
            {
                return;
            }

            Log.D(ELogTag.Tutorial, "ReqGameReward28 CurGameIdx:{0} chOperType:{1} iItemCnt:{2}", CurGameIdx,
                param.chOperType, param.iItemCnt);

            var manager = ProtocolChannelManager.Instance();
            manager.SendProtocol(reward, reward.GetCallback(), ProtocolConfig.ProtocolType.Default);
            _gameStarted = false;
        }
    }


    /// <summary>
    /// Bit 1 is the flag SaveTutorialState sets after game 1. While it is unset this selects game 1
    /// and returns true.
    /// </summary>
    public bool CheckTutorialFlagForce28()
    {
        var tutor = 1UL << 1;
        var flag = GameInfo.Instance().tutorState & tutor;
        if (flag == 0)
        {
            SetGameIdx(1);
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Game 2 is selected only when neither bit 40, set after game 2, nor bit 51 is present.
    /// </summary>
    public bool CheckTutorialFlag28()
    {
        var tutor = 1UL << 40;
        var flag = GameInfo.Instance().tutorState & tutor;
        var tutor1 = 1UL << 51;
        var flag1 = GameInfo.Instance().tutorState & tutor1;

        if (flag == 0 && flag1 == 0)
        {
            SetGameIdx(2);
            return true;
        }
        return false;
    }


    /// <summary>
    /// Registers profiles for the two scripted seats, _myUin + 1 (gender 2) and _myUin + 2 (gender
    /// 1). Each is removed before being added so a repeated call does not leave an older entry.
    /// </summary>
    private void InitRobotProfile()
    {
        _context = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>().context as Pocket3DContext;
        if (_context == null)
        {
            return;
        }
        var profileModel = _context.GetComponent<IPlayerProfileModel>() as PlayerProfileModel;
        if (profileModel == null)
        {
            return;
        }
        //放一个女的
        var key = _myUin + 1;
        profileModel.RemoveProfile(key);
        var profileInfo2 = new CPlayerBaseState();
        profileInfo2.ullUin = key;
        profileInfo2.iGender = 2;
        profileModel.AddProfile(profileInfo2);

        //放一个男的
        key = _myUin + 2;
        profileModel.RemoveProfile(key);
        var profileInfo3 = new CPlayerBaseState();
        profileInfo3.ullUin = key;
        profileInfo3.iGender = 1;
        profileModel.AddProfile(profileInfo3);
    }

    /// <summary>
    /// Removes the same two profile keys. It relies on _context cached by InitRobotProfile and does
    /// nothing if that was never set.
    /// </summary>
    private void ClearRobotProfile()
    {
        if (_context == null)
        {
            return;
        }
        var profileModel = _context.GetComponent<IPlayerProfileModel>() as PlayerProfileModel;
        if (profileModel == null)
        {
            return;
        }
        profileModel.RemoveProfile(_myUin + 1);
        profileModel.RemoveProfile(_myUin + 2);
    }
    #endregion
    #endregion
}
