/*
 * Plays the room server locally for a tutorial game of up to three seats. Each request handler
 * builds the reply or notify messages itself and passes them to the room protocol handler through
 * OnRecvForTutorial, so no network round trip happens. The handlers share table data in
 * _curTableDataStuffyBrand, the acting seat in _curBetIndexStuffyBrand, and the game config
 * captured on entering the room. Play runs from room entry to the start countdown, then a
 * game-start deal, then one NotifyPlayerToXiaZhu per turn. Bet, compare, give-up and see-card
 * requests change the table in between, and NotifyGameEndStuffyBrand settles the prize pool.
 */
using Pocket;
using pocket.tencent.com;
using com.tencent.branevik.happy28;

public partial class TutorialSystem
{
    /// <summary>
    /// Must run before the other handlers, because it captures _curGameConfigStuffyBrand, which the
    /// bet and compare code reads.
    /// </summary>
    private void OnReqEnterRoom(FBRoomProtocolHandler roomProtocol, CReqFBRoomProtocol reqParam)
	{
        ResetStuffyBrand();
		if (_StuffyBrandModel == null)
		{
			_StuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
		}
		if (_StuffyBrandModel != null)
		{
			_roomIdStuffyBrand = _StuffyBrandModel.RoomId;
		}
		// A missing model leaves the previous room id, and a negative id falls back to room 1; the
		// notify methods add this id to FBServerId to find the protocol handler.
		if (_roomIdStuffyBrand < 0)
		{
			_roomIdStuffyBrand = 1;
		}

        CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 101;
        CRspFBUserEnterRoomMsgPara rspMsg = new CRspFBUserEnterRoomMsgPara();
        rsp.stFBRoomRspMsg.stCRspFBUserEnterRoomMsgPara = rspMsg;

        ConstructEnterRoomMsg(rspMsg);

		// Captured from the message that was just built, so later bet-list lookups use the same
		// config the client received.
		_curGameConfigStuffyBrand = rspMsg.stGameConfig;

        // The reply is delivered before the countdown notify below, so the client is already in
        // the room when the countdown arrives.
        roomProtocol.OnRecvForTutorial(rsp);

        Messenger.Broadcast("Event_4439");
        
        if (CurGameIdx == 11)
        {
            ResetStuffyBrand();
            NotifyStartCountDownStuffyBrand();
        }
        else
        {
            NotifyStartCountDownStuffyBrand();
        }
    }

	/// <summary>
	/// The timer is unregistered first so no pending tick fires after the tutorial is destroyed.
	/// Destroy runs last so the leave reply is delivered while the system is still alive.
	/// </summary>
	private void OnReqLeaveRoom(FBRoomProtocolHandler roomProtocol, CReqFBRoomProtocol reqParam)
	{
        GameTimer.GetInstance().UnRegister(Time_TutorialSystem);
        ReqGameRewardStuffyBrand(0);

        CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 102;
        rsp.stFBRoomRspMsg.stCRspFBUserLeaveRoomMsgPara = new CRspFBUserLeaveRoomMsgPara();

        roomProtocol.OnRecvForTutorial(rsp);

        Destroy();
    }

	/// <summary>
	/// bReserve is used as the seat index of the player giving up. Only seat 0, the local player,
	/// gets the direct reply 109, while every give-up is broadcast as notify type 7.
	/// </summary>
	private void OnReqUserGiveup(FBRoomProtocolHandler roomProtocol, CReqFBRoomProtocol reqParam)
	{
		CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
        CReqFBUserGiveUpMsgPara msgPara = reqParam.stFBRoomReqMsg.stCReqFBUserGiveUpMsgPara;

        if (msgPara.bReserve == 0)
        {
            rsp.iResult = 0;
            rsp.nMsgID = 109;
            CRspFBUserGiveUpMsgPara rspPara = new CRspFBUserGiveUpMsgPara();
            rsp.stFBRoomRspMsg.stCRspFBUserGiveUpMsgPara = rspPara;

            roomProtocol.OnRecvForTutorial(rsp);
        }
        
        rsp = new CRspFBRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 105;
        CNotifyFBGameNotify notify = new CNotifyFBGameNotify();
        rsp.stFBRoomRspMsg.stCNotifyFBGameNotify = notify;
        notify.bNotifyType = 7;
        notify.stDetail.stPlayerOut = new CFBPlayerOutNotify();
        // The seat index is not range-checked here; a bReserve beyond the player array would
        // throw.
        notify.stDetail.stPlayerOut.dwUin = _curTableDataStuffyBrand.astPlayer[(int)msgPara.bReserve].dwUin;
        notify.stDetail.stPlayerOut.bOutType = 2;

        // Status 4 marks the seat as out. NotifyPlayerToXiaZhu and NotifyGameEndStuffyBrand both
        // skip seats with status 0 or 4.
        _curTableDataStuffyBrand.astPlayer[(int)msgPara.bReserve].bStatus = 4;
        _curTableDataStuffyBrand.astPlayer[(int)msgPara.bReserve].bOutType = 2;

        roomProtocol.OnRecvForTutorial(rsp);

        MoveToNextPlayerStuffyBrand();
    }

	/// <summary>
	/// The acting seat challenges the seat whose uin is dwDstUin. The lower hand is marked out and
	/// the challenger pays one bet. The challenger wins only on strictly more points, so on a tie
	/// the challenger is the one who goes out.
	/// </summary>
	private void OnReqUserCompareCard(FBRoomProtocolHandler roomProtocol, CReqFBRoomProtocol reqParam)
	{
		CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
        CReqFBCompareCardMsgPara msgPara = reqParam.stFBRoomReqMsg.stCReqFBCompareCardMsgPara;

        StuffyBrandCardPair srcCardPair = new StuffyBrandCardPair();
        srcCardPair.AddOneCard(_curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand].szCardCharArray[0]);
        srcCardPair.AddOneCard(_curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand].szCardCharArray[1]);

        int playerIndex = 0;
		playerIndex = StuffyBrandGetPlayerIndexFromTutorialData(msgPara.dwDstUin);
        StuffyBrandCardPair dstCardPair = new StuffyBrandCardPair();
        dstCardPair.AddOneCard(_curTableDataStuffyBrand.astPlayer[playerIndex].szCardCharArray[0]);
        dstCardPair.AddOneCard(_curTableDataStuffyBrand.astPlayer[playerIndex].szCardCharArray[1]);

        bool hasWin = false;
        uint outPlayerUin = _curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand].dwUin;
        if (srcCardPair.GetCardPoint() > dstCardPair.GetCardPoint())
        {
            hasWin = true;
            outPlayerUin = msgPara.dwDstUin;
        }

        // Only a compare started by the local seat 0 gets the direct result reply; robot compares
        // produce only the notifies.
        if (_curBetIndexStuffyBrand == 0)
        {
            rsp.iResult = 0;
            rsp.nMsgID = 106;
            CRspFBCompareCardMsgPara rspPara = new CRspFBCompareCardMsgPara();
            rsp.stFBRoomRspMsg.stCRspFBCompareCardMsgPara = rspPara;
            rsp.stFBRoomRspMsg.stCRspFBCompareCardMsgPara.bHasWin = hasWin ? (byte)1 : (byte)0;

            roomProtocol.OnRecvForTutorial(rsp);
        }

        rsp = new CRspFBRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 105;
        CNotifyFBGameNotify notify = new CNotifyFBGameNotify();
        rsp.stFBRoomRspMsg.stCNotifyFBGameNotify = notify;
        notify.bNotifyType = 5;
        notify.stDetail.stPlayerCompareCard = new CFBPlayerCompareCardNotify();
        notify.stDetail.stPlayerCompareCard.dwSrcUin = _curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand].dwUin;
        notify.stDetail.stPlayerCompareCard.dwDstUin = msgPara.dwDstUin;
        // The winner is whichever of the two uins is not the out player.
        notify.stDetail.stPlayerCompareCard.dwWinUin = notify.stDetail.stPlayerCompareCard.dwSrcUin == outPlayerUin ? msgPara.dwDstUin : notify.stDetail.stPlayerCompareCard.dwSrcUin;

        int coun = 1;
        // Players who have seen their cards pay double. For example, with entry 20 at chCurXZIndex
        // and seen cards, 40 coins move from the player to the pool.
        if (_curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand].bHasSeeCard == 0)
        {
            coun = 1;
        }
        else
        {
            coun = 2;
        }
        int[] arr = _curGameConfigStuffyBrand.astBetListArray[0].MultiArray;
        _curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand].llCoinNum -= arr[(int)_curTableDataStuffyBrand.chCurXZIndex] * coun;
        _curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand].llAlreadyXZNum += arr[(int)_curTableDataStuffyBrand.chCurXZIndex] * coun;
        _curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand].iLastXZNum = arr[(int)_curTableDataStuffyBrand.chCurXZIndex] * coun;
        _curTableDataStuffyBrand.PrizePoolInfo[0] += arr[(int)_curTableDataStuffyBrand.chCurXZIndex] * coun;
        _curTableDataStuffyBrand.dwTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());

        // The table snapshot is taken after the charge, so the client shows the updated coins and
        // pool.
        CloneStuffyBrandTableData(_curTableDataStuffyBrand, notify.stDetail.stPlayerCompareCard.stTableData);

        roomProtocol.OnRecvForTutorial(rsp);

        rsp = new CRspFBRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 105;
        notify = new CNotifyFBGameNotify();
        rsp.stFBRoomRspMsg.stCNotifyFBGameNotify = notify;
        notify.bNotifyType = 7;
        notify.stDetail.stPlayerOut = new CFBPlayerOutNotify();
        notify.stDetail.stPlayerOut.dwUin = outPlayerUin;
        notify.stDetail.stPlayerOut.bOutType = 1;
        // The loser's cards are taken from the model's player list. The out status is written to
        // the tutorial data copy, and only when both lookups find the player.
        CFBPlayerInfo playerInfo = _StuffyBrandModel.GetPlayerByUin(outPlayerUin);
        if (playerInfo != null)
        {
            notify.stDetail.stPlayerOut.szCardCharArray[0] = playerInfo.szCardCharArray[0];
            notify.stDetail.stPlayerOut.szCardCharArray[1] = playerInfo.szCardCharArray[1];
            CFBPlayerInfo playerInfo2 = StuffyBrandGetPlayerInfoFromTutorialData(outPlayerUin);
            if (playerInfo2 != null)
            {
                playerInfo2.bStatus = 4;
                playerInfo2.bOutType = notify.stDetail.stPlayerOut.bOutType;
            }
        }

        roomProtocol.OnRecvForTutorial(rsp);
    
        MoveToNextPlayerStuffyBrand();

    }

    /// <summary>
    /// Applies a bet of iXZNum from the acting seat, updates the doubled-bet state and the bet
    /// level, broadcasts notify type 3, then passes the turn.
    /// </summary>
    private void OnReqXiaZhu(FBRoomProtocolHandler roomProtocol, CReqFBRoomProtocol reqParam)
	{
        TutorialManager.GetInstance().CloseMainView();

        CFBPlayerInfo curPlayer = _curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand];
        CReqFBUserXiaZhuMsgPara msgPara = reqParam.stFBRoomReqMsg.stCReqFBUserXiaZhuMsgPara;

        curPlayer.llCoinNum -= msgPara.iXZNum;
        curPlayer.llAlreadyXZNum += msgPara.iXZNum;
        curPlayer.iLastXZNum = msgPara.iXZNum;
        // A seat whose coins reach zero or below gets status 3. This status is not skipped by the
        // end-of-game winner search.
        if (curPlayer.llCoinNum <= 0)
        {
            curPlayer.bStatus = 3;
        }
        _curTableDataStuffyBrand.PrizePoolInfo[0] += msgPara.iXZNum;
        sbyte xzIndex = _curTableDataStuffyBrand.chCurXZIndex;

        // A doubled bet records the seat and round and raises chCurXPIndex, capped at the last
        // entry of list 1. For example, with bMultiCount 3, an index of 2 would become 3 and is
        // clamped back to 2.
        if (msgPara.chIsXuePin != 0)
        {
            _curTableDataStuffyBrand.chLastXPSeat = (sbyte)_curBetIndexStuffyBrand;
            _curTableDataStuffyBrand.chCurXPIndex++;
            if (_curTableDataStuffyBrand.chCurXPIndex > _curGameConfigStuffyBrand.astBetListArray[1].bMultiCount - 1)
            {
                _curTableDataStuffyBrand.chCurXPIndex = (sbyte)(_curGameConfigStuffyBrand.astBetListArray[1].bMultiCount - 1);
            }
            _lastXpRound = _curTableDataStuffyBrand.bRoundIdx;
        }
        else
        {
            // While a doubled bet is active, a normal bet leaves chCurXZIndex unchanged. The
            // doubled state stays if this is the same round or the seat comes before the doubling
            // seat; otherwise it is cleared.
            if (_curTableDataStuffyBrand.chLastXPSeat >= 0)
            {
                bool keepXpStatus = false;
                if (_curTableDataStuffyBrand.bRoundIdx == _lastXpRound || _curBetIndexStuffyBrand < _curTableDataStuffyBrand.chLastXPSeat)
                {
                    keepXpStatus = true;
                }
                if (!keepXpStatus)
                {
                    _curTableDataStuffyBrand.chLastXPSeat = -1;
                    _lastXpRound = -1;
                }
            }
            else
            {
                // With no doubled bet active, the bet level is worked out again from the amount
                // and whether the player has seen their cards.
                xzIndex = GetBetIndexStruffyBrand(msgPara.iXZNum, curPlayer.bHasSeeCard == 0 ? false : true);
                _curTableDataStuffyBrand.chCurXZIndex = xzIndex;            
            }
        }            

        CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 105;
        CNotifyFBGameNotify notify = new CNotifyFBGameNotify();
        rsp.stFBRoomRspMsg.stCNotifyFBGameNotify = notify;
        notify.bNotifyType = 3;
        CFBPlayerXiaZhuNotify stPlayerXiaZhu = new CFBPlayerXiaZhuNotify();
        notify.stDetail.stPlayerXiaZhu = stPlayerXiaZhu;
        stPlayerXiaZhu.dwUin = curPlayer.dwUin;
        // xzIndex is the level before this bet, unless it was just worked out again above.
        stPlayerXiaZhu.chCurXZNumIndex = (sbyte)xzIndex;
        stPlayerXiaZhu.chCurXPNumIndex = _curTableDataStuffyBrand.chCurXPIndex;
        stPlayerXiaZhu.iXZNum = msgPara.iXZNum;
        stPlayerXiaZhu.bIsXuePin = (byte)msgPara.chIsXuePin;
        stPlayerXiaZhu.llCoinNum = curPlayer.llCoinNum;
        stPlayerXiaZhu.bPrizePoolCount = _curTableDataStuffyBrand.bPrizePoolCount;
        stPlayerXiaZhu.PrizePoolInfo[0] = _curTableDataStuffyBrand.PrizePoolInfo[0];
        stPlayerXiaZhu.bRoundIdx = _curTableDataStuffyBrand.bRoundIdx;

        roomProtocol.OnRecvForTutorial(rsp);

        MoveToNextPlayerStuffyBrand();
    }

    /// <summary>
    /// iReserve is the seat that looks at its cards. Only seat 0 gets reply 107 carrying its own
    /// two cards; other seats' cards are never sent here.
    /// </summary>
    private void OnReqSeeCard(FBRoomProtocolHandler roomProtocol, CReqFBRoomProtocol reqParam)
	{
		CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
        CReqFBSeeCardMsgPara msgPara = reqParam.stFBRoomReqMsg.stCReqFBSeeCardMsgPara;

        if (msgPara.iReserve == 0)
        {
            rsp.iResult = 0;
            rsp.nMsgID = 107;
            CRspFBSeeCardMsgPara rspPara = new CRspFBSeeCardMsgPara();
            rsp.stFBRoomRspMsg.stCRspFBSeeCardMsgPara = rspPara;
            rsp.stFBRoomRspMsg.stCRspFBSeeCardMsgPara.szCardCharArray[0] = _curTableDataStuffyBrand.astPlayer[0].szCardCharArray[0];
            rsp.stFBRoomRspMsg.stCRspFBSeeCardMsgPara.szCardCharArray[1] = _curTableDataStuffyBrand.astPlayer[0].szCardCharArray[1];

            roomProtocol.OnRecvForTutorial(rsp);
        }
        

        rsp = new CRspFBRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 105;
        CNotifyFBGameNotify notify = new CNotifyFBGameNotify();
        rsp.stFBRoomRspMsg.stCNotifyFBGameNotify = notify;
        notify.bNotifyType = 6;
        notify.stDetail.stPlayerSeeCard = new CFBPlayerSeeCardNotify();
        notify.stDetail.stPlayerSeeCard.dwUin = _curTableDataStuffyBrand.astPlayer[msgPara.iReserve].dwUin;

        // This flag doubles every later cost for the seat in the compare handler and
        // GetBetCostStuffyBrand. The turn does not advance, so the same seat still has to act.
        _curTableDataStuffyBrand.astPlayer[msgPara.iReserve].bHasSeeCard = 1;

        roomProtocol.OnRecvForTutorial(rsp);
    }

    /// <summary>
    /// Replies to a chat emote at once, then charges the emote's gold cost. It returns quietly when
    /// the room config, seat 0 or the match config is missing.
    /// </summary>
    private void OnReqTalk(FBRoomProtocolHandler roomProtocol, CReqFBRoomProtocol reqParam)
	{
		CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 111;
        rsp.stFBRoomRspMsg.stCResponseFBTalkOnTable = new CResponseFBTalkOnTable();

        roomProtocol.OnRecvForTutorial(rsp);

        #region 说话表情消费
        var luck25 = DataReader.GetInstance().GetLuck25Model();
        if (_StuffyBrandModel == null || _StuffyBrandModel.RoomCfg == null)
        {
            return;
        }

        CFBPlayerInfo player = _curTableDataStuffyBrand.astPlayer[0];
        if (player == null)
        {
            return;
        }

        TPVPMatchCfg luckConfig = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_StuffyBrandModel.RoomCfg.ID);
        if (luckConfig == null)
        {
            return;
        }

        // During a game the cost comes from the seat 0 table coins; before a game it comes from
        // the pocket coins. Either balance is floored at zero, so 50 coins against a cost of 80
        // leaves 0.
        if (_gameStarted)
        {
            if (player.llCoinNum > luckConfig.ExpressionGoldCost)
            {
                player.llCoinNum -= luckConfig.ExpressionGoldCost;
            }
            else
            {
                player.llCoinNum = 0;
            }
        }
        else
        {
            if (_playerModel.PlayerPocketInfo.llCoin64 > luckConfig.ExpressionGoldCost)
            {
                _playerModel.PlayerPocketInfo.llCoin64 -= luckConfig.ExpressionGoldCost;
            }
            else
            {
                _playerModel.PlayerPocketInfo.llCoin64 = 0;
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Saves the pocket coins in _CoinBak, sends countdown notify type 1, and sets _startCountDown
    /// in milliseconds.
    /// </summary>
    private void NotifyStartCountDownStuffyBrand()
	{
        // The 64-bit pocket balance is cast to int here.
        _CoinBak = (int)_playerModel.PlayerPocketInfo.llCoin64;

        int serverId = _roomIdStuffyBrand + FBServerId;
        FBRoomProtocolHandler roomProtocol = ProtocolManager.Instance().GetProtocol(serverId) as FBRoomProtocolHandler;
        if (roomProtocol == null)
        {
            return;
        }

        CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
        rsp.iResult = 0;
        rsp.nMsgID = 105;
        CNotifyFBGameNotify notify = new CNotifyFBGameNotify();
        rsp.stFBRoomRspMsg.stCNotifyFBGameNotify = notify;
        notify.bNotifyType = 1;
        notify.stDetail.stGameStartCountDown = new CFBCountDownNotify();        
        notify.stDetail.stGameStartCountDown.dwStartCountDownTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
        
        roomProtocol.OnRecvForTutorial(rsp);

        // Guide game 9 uses a fixed 2000 ms countdown and fires two one-shot Event_3000 broadcasts
        // at 5000 and 6000 ms. Other games use the config's seconds times 1000, so 5 seconds
        // becomes 5000.
        if (IsGuideGame && CurGameIdx == 9)
        {
            _startCountDown = 2000;
            GameTimer.GetInstance().Register(Time_SeeCardSoundStuffyBrand, 5000, 1, (count, ms) =>
            {
                Messenger<int>.Broadcast("Event_3000", 30);
            });
            GameTimer.GetInstance().Register(Time_SeeCardStuffyBrand, 6000, 1, (count, ms) =>
            {
                Messenger<int>.Broadcast("Event_3000", 31);
            });
        }
        else
        {
            _startCountDown = _StuffyBrandModel.GetGameConfigData().dwGameStartCountTime * 1000;
        }
	}

	/// <summary>
	/// Deals the scripted hands, sets the starting seat and round 1, and sends game-start notify
	/// type 2. It then either waits for the local seat or starts the robot's turn after a delay.
	/// </summary>
	private void NotifyGameStartMsgStuffyBrand()
	{
        ResetStuffyBrand();
		if (_playerModel == null)
		{
			_playerModel = DataReader.GetInstance().GetPlayerModel();
		}
		// Only CurGameIdx values 5 to 12 pass this check; anything else is logged and replaced
		// with 10 before it is used to index _gameConfigs.
		int idx = CurGameIdx - 1;
		if (idx < 4 || idx > 11)
		{
			Log.E(ELogTag.AI, "NotifyGameStartMsgStuffyBrand CurGameIdx error CurGameIdx = {0}", CurGameIdx);
			CurGameIdx = 10;
		}
		OneGameConfig cfg = _gameConfigs[CurGameIdx - 1];
		if (cfg != null)
		{
			_curBetIndexStuffyBrand = (byte)cfg.StartIndex;
			_curTableDataStuffyBrand.bFirstNeedCardSeat = (byte)cfg.StartIndex;
		}
		else
		{
			_curTableDataStuffyBrand.bFirstNeedCardSeat = 0;
		}

		int serverId = _roomIdStuffyBrand + FBServerId;
		FBRoomProtocolHandler roomProtocol = ProtocolManager.Instance().GetProtocol(serverId) as FBRoomProtocolHandler;
		if (roomProtocol == null)
		{
			return;
		}

		_curTableDataStuffyBrand.bRoundIdx = 1;

		CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
		rsp.iResult = 0;
		rsp.nMsgID = 105;
		CNotifyFBGameNotify notify = new CNotifyFBGameNotify();
		rsp.stFBRoomRspMsg.stCNotifyFBGameNotify = notify;
		notify.bNotifyType = 2;
		CFBGameStartNotify stGameStart = new CFBGameStartNotify();
		notify.stDetail.stGameStart = stGameStart;
		stGameStart.wTicket = 100;
		stGameStart.dwStartCountDownTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());

		_curTableDataStuffyBrand.bTableStatus = 2;
		// The table is cloned before the seat loop, and each seat is copied again at the end of
		// its loop pass, so the message ends up with the updated players. The player count is
		// forced to 3 on the copy.
		CloneStuffyBrandTableData(_curTableDataStuffyBrand, stGameStart.stTableData);
		stGameStart.stTableData.bPlayerCount = 3;
		for (int i = 0; i < stGameStart.stTableData.bPlayerCount; i++)
		{
			if (_curTableDataStuffyBrand.astPlayer == null)
			{
				continue;
			}

			CFBPlayerInfo player = _curTableDataStuffyBrand.astPlayer[i];
			if (player == null)
			{
				continue;
			}

			player.nPlatID = 1;
			// Seats get consecutive uins from _myUin, so seat 2 is _myUin plus 2.
			player.dwUin = (uint)(_myUin + i);
			if (0 == i && _playerModel != null && _playerModel.PlayerPocketInfo != null)
			{
				player.llCoinNum = _playerModel.PlayerPocketInfo.llCoin64;
			}
			// Every seat pays the same 100 that is sent as wTicket; seat 0 first starts from the
			// pocket balance.
			player.llCoinNum -= 100;
			player.iLastXZNum = 0;
			player.bHasSeeCard = 0;
			player.llAlreadyXZNum = 0;
			player.bOutType = 0;
			player.bStatus = 1;

			#region robot cards arrangement

			// The last flag picks the first or second card of the scripted step. A result of 0 or
			// less keeps the existing card.
			int card = GetStepResultStuffyBrand(CurGameIdx - 1, i, 0, false);
			if (card > 0)
			{
				player.szCardCharArray[0] = (byte)card;
			}
			card = GetStepResultStuffyBrand(CurGameIdx - 1, i, 0, true);
			if (card > 0)
			{
				player.szCardCharArray[1] = (byte)card;
			}

			#endregion

			CloneStuffyBrandPlayerInfo(player, stGameStart.stTableData.astPlayer[i]);
			// The cards are cleared only in the outgoing copy. The table keeps the real cards for
			// compares and the end of the game, while the client sees them only through a see-card
			// or end message.
			stGameStart.stTableData.astPlayer[i].szCardCharArray[0] = 0;
			stGameStart.stTableData.astPlayer[i].szCardCharArray[1] = 0;
		}

		roomProtocol.OnRecvForTutorial(rsp);

		// Switches OnReqTalk to charging table coins instead of pocket coins.
		_gameStarted = true;

		if (_curBetIndexStuffyBrand == 0)
		{
			_xiaZhuCountdownStuffyBrand = _StuffyBrandModel.GetGameConfigData().dwXiaZhuCountDownTime * 1000;
		}
		else
		{
			// When a robot starts, its first turn is sent after 5000 ms; the closure reads
			// _curBetIndexStuffyBrand when it fires.
			GameTimer.GetInstance().Register(Time_OtherPlayerWaitGiveCardFinish, 5000, 1, (count, ms) =>
			{
				NotifyPlayerToXiaZhu(_curBetIndexStuffyBrand);
			});
		}
	}

	/// <summary>
	/// Tells the client whose turn it is with notify type 4 and updates the doubled-bet state. It
	/// then either starts the local countdown or hands the seat to the robot logic. Seats outside 0
	/// to 2 are ignored.
	/// </summary>
	private void NotifyPlayerToXiaZhu(int curBetIndexStuffyBrand)
	{
		if (curBetIndexStuffyBrand < 0 || curBetIndexStuffyBrand >= 3)
		{
			return;
		}

		CFBPlayerInfo nextPlayer = _curTableDataStuffyBrand.astPlayer[curBetIndexStuffyBrand];

		int serverId = _roomIdStuffyBrand + FBServerId;
		FBRoomProtocolHandler roomProtocol = ProtocolManager.Instance().GetProtocol(serverId) as FBRoomProtocolHandler;
		if (roomProtocol == null)
		{
			return;
		}

		CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
		rsp.iResult = 0;
		rsp.nMsgID = 105;
		CNotifyFBGameNotify notify = new CNotifyFBGameNotify();
		rsp.stFBRoomRspMsg.stCNotifyFBGameNotify = notify;
		notify.bNotifyType = 4;
		CFBPlayerToXZNotify stPlayerToXiaZhu = new CFBPlayerToXZNotify();
		notify.stDetail.stPlayerToXiaZhu = stPlayerToXiaZhu;
		stPlayerToXiaZhu.dwUin = nextPlayer.dwUin;
		stPlayerToXiaZhu.chIsLastOneXZ = 0;
		// In the final round a turn is flagged as the last bet when it is the last seat, or when
		// no later seat is still in. For example, seat 1 with seat 2 at status 4 is flagged.
		if (_curTableDataStuffyBrand.bRoundIdx == _curGameConfigStuffyBrand.iMaxGameRound)
		{
			if (curBetIndexStuffyBrand == (_curTableDataStuffyBrand.bPlayerCount - 1))
			{
				stPlayerToXiaZhu.chIsLastOneXZ = 1;
				Log.D(ELogTag.StuffyBrand, "TutorialSystem.cs ->NotifyPlayerToXiaZhu() maxRound set isLastOneXz 1");
			}
			else if (curBetIndexStuffyBrand < (_curTableDataStuffyBrand.bPlayerCount - 1))
			{
				bool canBetFollowPlayer = false;
				for (int i = _curTableDataStuffyBrand.bPlayerCount - 1; i > curBetIndexStuffyBrand; i--)
				{
					if (_curTableDataStuffyBrand.astPlayer[i].bStatus != 0 && _curTableDataStuffyBrand.astPlayer[i].bStatus != 4)
					{
						canBetFollowPlayer = true;
						break;
					}
				}
				if (!canBetFollowPlayer)
				{
					Log.D(ELogTag.StuffyBrand, "TutorialSystem.cs ->NotifyPlayerToXiaZhu() canBetFollowPlayer set isLastOneXz 1");
					stPlayerToXiaZhu.chIsLastOneXZ = 1;
				}
			}
		}

		_curTableDataStuffyBrand.dwTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());

		if (_curTableDataStuffyBrand.chLastXPSeat >= 0)
		{
			bool keepXpStatus = false;
			// When the doubling seat comes before the first seat of a round, the round wraps
			// around it. The state survives within the same round, or for seats from the first
			// seat onward or before the doubling seat. With first seat 1 and doubling seat 0 from
			// an earlier round, seat 2 keeps it and seat 0 clears it.
			if (_curTableDataStuffyBrand.chLastXPSeat < _curTableDataStuffyBrand.bFirstNeedCardSeat)
			{
				if (_curTableDataStuffyBrand.bRoundIdx == _lastXpRound)
				{
					keepXpStatus = true;
				}
				else
				{
					if (_curBetIndexStuffyBrand >= _curTableDataStuffyBrand.bFirstNeedCardSeat || _curBetIndexStuffyBrand < _curTableDataStuffyBrand.chLastXPSeat)
					{
						keepXpStatus = true;
					}
				}
			}
			else
			{
				if (_curTableDataStuffyBrand.bRoundIdx == _lastXpRound || _curBetIndexStuffyBrand < _curTableDataStuffyBrand.chLastXPSeat)
				{
					keepXpStatus = true;
				}
			}
			if (!keepXpStatus)
			{
				_curTableDataStuffyBrand.chLastXPSeat = -1;
				_lastXpRound = -1;
			}
		}

		_curTableDataStuffyBrand.bTableStatus = 2;
		CloneStuffyBrandTableData(_curTableDataStuffyBrand, stPlayerToXiaZhu.stTableData);

		roomProtocol.OnRecvForTutorial(rsp);

		#region guide game  音效
		// Guide-only sounds for the local seat's turns in rounds 2, 3 and 4, each as a pair of
		// one-shot Event_3000 timers a few hundred ms apart.
		if (IsGuideGame && curBetIndexStuffyBrand == 0)
		{
			if (_curTableDataStuffyBrand.bRoundIdx == 2)
			{
				GameTimer.GetInstance().Register(Time_CompareCardSoundStuffyBrand, 500, 1, (count, ms) =>
				{
					Messenger<int>.Broadcast("Event_3000", 34);
				});
				GameTimer.GetInstance().Register(Time_CompareCardStuffyBrand, 800, 1, (count, ms) =>
				{
					Messenger<int>.Broadcast("Event_3000", 35);
				});
			}
			else if (_curTableDataStuffyBrand.bRoundIdx == 3)
			{
				GameTimer.GetInstance().Register(Time_AddSoundStuffyBrand, 3500, 1, (count, ms) =>
				{
					Messenger<int>.Broadcast("Event_3000", 38);
				});
				GameTimer.GetInstance().Register(Time_AddStuffyBrand, 3800, 1, (count, ms) =>
				{
					Messenger<int>.Broadcast("Event_3000", 39);
				});
			}
			else if (_curTableDataStuffyBrand.bRoundIdx == 4)
			{
				GameTimer.GetInstance().Register(Time_XuepingSoundStuffyBrand, 500, 1, (count, ms) =>
				{
					Messenger<int>.Broadcast("Event_3000", 42);
				});
				GameTimer.GetInstance().Register(Time_XuepingStuffyBrand, 800, 1, (count, ms) =>
				{
					Messenger<int>.Broadcast("Event_3000", 43);
				});
			}
		}
		#endregion
		// Robot seats get no countdown and are handed to ProcessOtherPlayerToXZStuffyBrand. Seat 0
		// gets the config countdown in milliseconds.
		if (curBetIndexStuffyBrand != 0)
		{
			_xiaZhuCountdownStuffyBrand = 0;
			ProcessOtherPlayerToXZStuffyBrand(curBetIndexStuffyBrand);
		}
		else
		{
			_xiaZhuCountdownStuffyBrand = _StuffyBrandModel.GetGameConfigData().dwXiaZhuCountDownTime * 1000;
		}
	}

    /// <summary>
    /// Picks the winner among seats still in, sends game-end notify type 8 with every hand
    /// revealed, and pays the whole pool to the winner.
    /// </summary>
    private void NotifyGameEndStuffyBrand()
	{
		int serverId = _roomIdStuffyBrand + FBServerId;
		FBRoomProtocolHandler roomProtocol = ProtocolManager.Instance().GetProtocol(serverId) as FBRoomProtocolHandler;
		if (roomProtocol == null)
		{
			return;
		}

		CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
		rsp.iResult = 0;
		rsp.nMsgID = 105;
		CNotifyFBGameNotify notify = new CNotifyFBGameNotify();
		rsp.stFBRoomRspMsg.stCNotifyFBGameNotify = notify;
		notify.bNotifyType = 8;
		CFBGameEndNotify stGameEnd = new CFBGameEndNotify();
		notify.stDetail.stGameEnd = stGameEnd;
		stGameEnd.bCount = _curTableDataStuffyBrand.bPlayerCount;

		// The winner starts as the local uin with points -100, so the first seat still in replaces
		// it. Because the comparison is strict, a tie keeps the earlier seat.
		uint winUin = GameInfo.Instance().Uin;
		int maxPlayerPoints = -100;
		for (int i = 0; i < stGameEnd.bCount; i++)
		{
			CFBPlayerInfo allPlayers = _curTableDataStuffyBrand.astPlayer[i];
			if (allPlayers.bStatus == 0 || allPlayers.bStatus == 4)
			{
				continue;
			}

			int points = GetPlayerCardPointsStuffyBrand(allPlayers);
			if (points > maxPlayerPoints)
			{
				maxPlayerPoints = points;
				winUin = allPlayers.dwUin;
			}
		}

		Log.D(ELogTag.StuffyBrand, "TutorialSystem.cs ->NotifyGameEndStuffyBrand() robot game end winUin={0} ,poins={1}", winUin, maxPlayerPoints);

		for (int i = 0; i < stGameEnd.bCount; i++)
		{
			CFBPlayerInfo player = _curTableDataStuffyBrand.astPlayer[i];

			CFBPlayerResInfo playerRes = new CFBPlayerResInfo();
			playerRes.dwUin = player.dwUin;

			// The winner's result holds the full pool; every other seat gets 0 and is marked out.
			if (player.dwUin == winUin)
			{
				playerRes.llCoinNum = _curTableDataStuffyBrand.PrizePoolInfo[0];
			}
			else
			{
				if (player.bStatus != 4)
				{
					player.bStatus = 4;
				}
				playerRes.llCoinNum = 0;
			}
			playerRes.szCardCharArray[0] = player.szCardCharArray[0];
			playerRes.szCardCharArray[1] = player.szCardCharArray[1];
			playerRes.iExp = 10;
			playerRes.iXuePinTicket = player.iXuePinTicket;
			stGameEnd.astGameRes[i] = playerRes;
		}
		stGameEnd.bPrizePoolCount = _curTableDataStuffyBrand.bPrizePoolCount;
		stGameEnd.PrizePoolInfo[0] = _curTableDataStuffyBrand.PrizePoolInfo[0];

		roomProtocol.OnRecvForTutorial(rsp);

		// Outside the guide the reward is requested for the winner. The guide only plays
		// Event_3000 44 after 1000 ms.
		if (!IsGuideGame)
		{
			ReqGameRewardStuffyBrand(winUin);
		}
		else
		{
			GameTimer.GetInstance().Register(Time_GameEndStuffyBrand, 1000, 1, (count, ms) =>
			{
				Messenger<int>.Broadcast("Event_3000", 44);
			});
		}
	}

	/// <summary>
	/// Scores a seat's two stored cards with the same StuffyBrandCardPair scoring used by the
	/// compare handler.
	/// </summary>
	private int GetPlayerCardPointsStuffyBrand(CFBPlayerInfo player)
	{
		StuffyBrandCardPair cardPair = new StuffyBrandCardPair();
		cardPair.AddOneCard(player.szCardCharArray[0]);
		cardPair.AddOneCard(player.szCardCharArray[1]);
		return cardPair.GetCardPoint();
	}

	/// <summary>
	/// Returns what the seat would pay: a doubled bet, a call at the current doubled level, or a
	/// normal bet at xzIndex, doubled if the seat has seen its cards. An out-of-range seat costs 0.
	/// </summary>
	private int GetBetCostStuffyBrand(int playerIndex, int xzIndex, bool costXpTicket)
	{
		if (playerIndex < 0 || playerIndex >= _curTableDataStuffyBrand.bPlayerCount)
		{
			return 0;
		}

		int coun = 1;
		if (_curTableDataStuffyBrand.astPlayer[playerIndex].bHasSeeCard == 0)
		{
			coun = 1;
		}
		else
		{
			coun = 2;
		}

		int cost = 0;
		int[] arr = null;

		if (costXpTicket)
		{
			CMultiList xpList = _curGameConfigStuffyBrand.astBetListArray[1];
			// A new doubled bet costs the next level of list 1, capped at its last entry. With 3
			// entries and chCurXPIndex 1 it reads entry 2; at index 2 it stays on entry 2.
			int finalXpIdx = _curTableDataStuffyBrand.chCurXPIndex + 1;
			if (finalXpIdx >= xpList.bMultiCount)
			{
				finalXpIdx = xpList.bMultiCount - 1;
			}

			arr = xpList.MultiArray;
			cost = arr[finalXpIdx];
		}
		else
		{
			// While a doubled bet is active, a normal bet matches the current doubled level and
			// xzIndex is ignored.
			if (_curTableDataStuffyBrand.chLastXPSeat >= 0)
			{
				arr = _curGameConfigStuffyBrand.astBetListArray[1].MultiArray;
				cost = arr[_curTableDataStuffyBrand.chCurXPIndex];
			}
			else
			{
				arr = _curGameConfigStuffyBrand.astBetListArray[0].MultiArray;
				cost = arr[xzIndex];
			}
		}

		return cost * coun;
	}
}
