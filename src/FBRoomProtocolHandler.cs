/*
 * Handles the server's replies to a room protocol: each reply's nMsgID picks a handler that
 * updates the injected StuffyBrandModel, switches Unity scenes, shows dialogs, and starts or stops
 * the room heartbeat through GameSvrLogic. EncodeImp stamps _sendMsgTime when a request is
 * encoded, and OnRecv subtracts it from the receive time to get the ping used for heartbeats and
 * timeouts. A null response marks a timeout and takes its own path, which either dispatches
 * LockAllRoom or sends the player back to HomeScene. Game notifications are queued in the model
 * until it reports its init as finished, and are broadcast directly after that.
 */
using pocket.tencent.com;
using System;
using Pocket;
using com.tencent.branevik.happy28;

#pragma warning disable 109
class FBRoomProtocolHandler : GameSvrProtocolWithPara<Pocket.CReqFBRoomProtocol, Pocket.CRspFBRoomProtocol>
{
    [Inject]
    public IPlayerModel PlayerModel { set; get; }

	[Inject]
	public IStuffyBrandModel StuffyBrandModel { set; get; }

	[Inject]
	public LockAllRoomSignal LockAllRoom { set; get;}

    /// <summary>
    /// Shared by EncodeImp and OnRecv and holds only the latest send time, so with several requests
    /// in flight the ping is measured from the most recent encode, not from the matching request.
    /// </summary>
    private int _sendMsgTime;
    protected override byte msgTargetType { get { return 0xEF; } }

    public override int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField)
    {        
        Log.I(ELogTag.StuffyBrand, "FBRoomProtocolHandler->Req CReqFBRoomProtocol proctolid={0}, msgid={1}", GetID(), GetReqPara().nMsgID);
        // Taken just before encoding so that OnRecv's ping covers the network round trip and the
        // server's handling.
        _sendMsgTime = TimeHelper.CurrentTimeMeasured();
        return base.EncodeImp(ref head, ref buffer, ref usedSize, ref isCarryOptionalField);
    }

		/// <summary>
		/// Runs a locally built response through the same dispatch with no request, so the ping
		/// comes from whatever _sendMsgTime last held.
		/// </summary>
		public void OnRecvForTutorial(Pocket.CRspFBRoomProtocol response)
		{
			OnRecv (response, null, null);
		}

    protected override void OnRecv(Pocket.CRspFBRoomProtocol response, Pocket.CReqFBRoomProtocol reqPara, System.Object reqExtraClientPara)
    {
        int curTime = TimeHelper.CurrentTimeMeasured();
        // For example, a request encoded at 1000 and answered at 1180 gives a ping of 180, in
        // TimeHelper's units.
        int ping = curTime - _sendMsgTime;
        if (response == null)
        {
            Messenger<int>.Broadcast("Event_4450", ping);
            Log.D(ELogTag.StuffyBrand, "CRspFBRoomProtocol TimeOut");
            // When a request with nMsgID 101 times out, the only action is to dispatch LockAllRoom
            // with false; there is no dialog and no scene change.
            if (reqPara != null && reqPara.nMsgID == 101)
            {
				LockAllRoom.Dispatch(false);
			}
            else if(UnityEngine.Application.loadedLevelName == "StuffyBrandScene")
			{
				MessageManager.GetInstance().Dialog("#91036", ()=>
					{
						// The scene is checked again inside the callback because the player may
						// have left it before closing the dialog. Only then is player info
						// cleared, HomeScene loaded and a reconnect requested.
						if(UnityEngine.Application.loadedLevelName == "StuffyBrandScene")
						{
							DataReader.GetInstance().GetStuffyBrandModel().ClearPlayerInfo();
							SceneManager.GetInstance().LoadLevel("HomeScene", false);
							com.tencent.branevik.happy28.NetworkAdaptorCallBack.DoReConnectLotusSvr(null);
						}
					});
			}
            return;
        }
        else if(response.nMsgID != 104)
        {
            Log.D(ELogTag.StuffyBrand, "CRspFBRoomProtocol nMsgID:" + response.nMsgID + ", iResult:" + response.iResult + ", ping:" + ping);
        }
        
        // Any nMsgID without a branch below, such as 110, is dropped silently.
        if(response.nMsgID == 100)
        {
            FetchRoomHandler(response.iResult, response.stFBRoomRspMsg.stCRspFBUserFetchRoomMsgPara);
        }
        else if(response.nMsgID == 101)
        {
            UserEnterRoomHandler(response.iResult, response.stFBRoomRspMsg.stCRspFBUserEnterRoomMsgPara);
        }
        else if(response.nMsgID == 102)
        {
            UserLeaveRoomHandler(response.iResult, response.stFBRoomRspMsg.stCRspFBUserLeaveRoomMsgPara);
        }
        else if(response.nMsgID == 103)
        {
            UserSwitchTableHandler(response.iResult, response.stFBRoomRspMsg.stCRspFBUserSwitchTableMsgPara);
        }
        else if (response.nMsgID == 104)
        {
            UserHeartBeatHandler(response.iResult, response.stFBRoomRspMsg.stCRspFBUserHeartBeatMsgPara, ping);
        }
        else if(response.nMsgID == 105)
        {
            GameNotifyDetailHandler(response.iResult, response.stFBRoomRspMsg.stCNotifyFBGameNotify);
        }
        else if(response.nMsgID == 107)
        {
            UserSeeCardHandler(response.iResult, response.stFBRoomRspMsg.stCRspFBSeeCardMsgPara);
        }
		else if(response.nMsgID == 108)
		{
			TutorialManager.GetInstance().CloseMainView();
		}
        else if(response.nMsgID == 106)
        {
            UserCompareCardHandler(response.iResult, response.stFBRoomRspMsg.stCRspFBCompareCardMsgPara);
        }
        else if (response.nMsgID == 112)
        {
            UserShowCardHandler(response.iResult, response.stFBRoomRspMsg.stCRspFBShowCards);
        }
        else if (response.nMsgID == 111)
        {
            UserChatHandler(response.iResult, response.stFBRoomRspMsg.stCResponseFBTalkOnTable);
        }
        else if (response.nMsgID == 109)
        {
            UserGiveUpHandler(response.iResult, response.stFBRoomRspMsg.stCRspFBUserGiveUpMsgPara);
        }
    }
    
    /// <summary>
    /// A result of zero means success and shows nothing. Otherwise the code is looked up as a
    /// language key, so 647 becomes "#647", and no dialog appears if that key has no entry.
    /// </summary>
    private void ShowErrorDialog(int iResult)
    {
        if (iResult == 0)
            return;

        TLanguageCfg lanCfg = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#" + iResult);
        if (lanCfg == null)
            return;

        MessageManager.GetInstance().Dialog(lanCfg.Content, null, null, DialogMessage.CloseBtnCB.CallBack1);
    }
    
    private void FetchRoomHandler(int result, Pocket.CRspFBUserFetchRoomMsgPara para)
    {       
        Log.D(ELogTag.StuffyBrand, "CRspFBUserFetchRoomMsgPara response.iReuslt:" + result);
        Log.D(ELogTag.StuffyBrand, "CRspFBUserFetchRoomMsgPara response.bOnTable:" + para.bOnTable);

        // Pending notifications are cleared first, so ones queued for an earlier table are never
        // replayed after a fetch.
        StuffyBrandModel.StuffyBrandNotifyList.Clear();
        
        if (result == 0)
        {
            // A nonzero bOnTable means the server still has the player seated. The game config is
            // synced before the table data, then the scene is loaded if needed, listeners are
            // told, and the heartbeat is started for the room.
            if(para.bOnTable != 0)
            {
                Log.D(ELogTag.StuffyBrand, "FBUserFetchRoom RoomID:" + para.stTableData.iRoomID);
                Log.D(ELogTag.StuffyBrand, "FBUserFetchRoom TableID:" + para.stTableData.iTableID);
                Log.D(ELogTag.StuffyBrand, "FBUserFetchRoom TableStatus:" + para.stTableData.bTableStatus);
                Log.D(ELogTag.StuffyBrand, "FBUserFetchRoom RoundIdx:" + para.stTableData.bRoundIdx);
                Log.D(ELogTag.StuffyBrand, "FBUserFetchRoom Time:" + para.stTableData.dwTime);
        
                Log.D(ELogTag.StuffyBrand, "FBUserEnterRoom PlayerCount:" + para.stTableData.bPlayerCount);
                for (int i = 0; i < para.stTableData.bPlayerCount; i++)
                {
                    Log.D(ELogTag.StuffyBrand, string.Format("Player[{0}] dwUin{1}", i, para.stTableData.astPlayer[i].dwUin));
                    Log.D(ELogTag.StuffyBrand, string.Format("Player[{0}] bSeatNum{1}", i, para.stTableData.astPlayer[i].bSeatNum));
                    Log.D(ELogTag.StuffyBrand, string.Format("Player[{0}] bStatus{1}", i, para.stTableData.astPlayer[i].bStatus));
                }

                StuffyBrandModel.SyncGameConfigData(para.stGameConfig);
                StuffyBrandModel.SyncTableData(para.stTableData);
                
                // The scene is loaded only when it is not already active, so a fetch made during
                // play does not reload it.
                if(UnityEngine.Application.loadedLevelName != "StuffyBrandScene")
                {
                    GameState.GetInstance().IsSelectRoomView = false;
                    SceneManager.GetInstance().LoadLevel("StuffyBrandScene", false);
                }
                Messenger.Broadcast("Event_4403");

                GameSvrLogic.Instance().RegisterFBUserHeartBeat(para.stTableData.iRoomID);
            }
            else
            {
                // When the player is not seated, notify data is cleared and a dialog is shown.
                // Confirming it resets the model and returns to HomeScene, but only if the player
                // is still in the game scene.
                StuffyBrandController.GetInstance().ClearNotifyData();
                MessageManager.GetInstance().Dialog("#91038", ()=>
                    {
                        if (UnityEngine.Application.loadedLevelName == "StuffyBrandScene")
                        {
                            DataReader.GetInstance().GetStuffyBrandModel().Reset();
                            SceneManager.GetInstance().LoadLevel("HomeScene", false);
                        }
                    });

                GameSvrLogic.Instance().UnRegisterFBUserHeartBeat();
                // On success the gold unlock is requested only when the player model reports it
                // locked. The failure branch below requests it unconditionally.
                if (PlayerModel.IsGoldLock)
                {
                    GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
                }
            }
        }
        else
        {
            GameSvrLogic.Instance().UnRegisterFBUserHeartBeat();
            GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
        }
    }

    /// <summary>
    /// On success this follows the same steps as a fetch. On failure it dispatches
    /// LockAllRoom(false), shows a dialog for some codes, and stops the heartbeat.
    /// </summary>
    private void UserEnterRoomHandler(int result, Pocket.CRspFBUserEnterRoomMsgPara para)
    {
        Log.D(ELogTag.StuffyBrand, "CRspFBUserEnterRoomMsgPara response.iReuslt:" + result);

        StuffyBrandModel.StuffyBrandNotifyList.Clear();
        
        if (result == 0)
        {
            Log.D(ELogTag.StuffyBrand, "FBUserEnterRoom RoomID:" + para.stTableData.iRoomID);
            Log.D(ELogTag.StuffyBrand, "FBUserEnterRoom TableID:" + para.stTableData.iTableID);
            Log.D(ELogTag.StuffyBrand, "FBUserEnterRoom TableStatus:" + para.stTableData.bTableStatus);
            Log.D(ELogTag.StuffyBrand, "FBUserEnterRoom RoundIdx:" + para.stTableData.bRoundIdx);
            Log.D(ELogTag.StuffyBrand, "FBUserEnterRoom Time:" + TimeHelper.ConvertUtcToDateTime(para.stTableData.dwTime));
            Log.D(ELogTag.StuffyBrand, "FBUserEnterRoom Time:" + para.stTableData.dwTime);
            Log.D(ELogTag.StuffyBrand, "FBUserEnterRoom bLeftCardCount:" + para.stTableData.bLeftCardCount);

            Log.D(ELogTag.StuffyBrand, "FBUserEnterRoom PlayerCount:" + para.stTableData.bPlayerCount);
            for (int i = 0; i < para.stTableData.bPlayerCount; i++)
            {
                Log.D(ELogTag.StuffyBrand, string.Format("Player[{0}] dwUin{1}", i, para.stTableData.astPlayer[i].dwUin));
                Log.D(ELogTag.StuffyBrand, string.Format("Player[{0}] bSeatNum{1}", i, para.stTableData.astPlayer[i].bSeatNum));
                Log.D(ELogTag.StuffyBrand, string.Format("Player[{0}] bStatus{1}", i, para.stTableData.astPlayer[i].bStatus));
            }

            StuffyBrandModel.SyncGameConfigData(para.stGameConfig);
            StuffyBrandModel.SyncTableData(para.stTableData);

			if(UnityEngine.Application.loadedLevelName != "StuffyBrandScene")
            {
                GameState.GetInstance().IsSelectRoomView = false;
                SceneManager.GetInstance().LoadLevel("StuffyBrandScene", false);
			}
            Messenger.Broadcast("Event_4403");

            GameSvrLogic.Instance().RegisterFBUserHeartBeat(para.stTableData.iRoomID);
        }
        else
        {
			LockAllRoom.Dispatch(false);
            // Codes 647 and 648 get fixed dialogs. Codes 50 to 65 inclusive use the code itself as
            // the dialog key, so 52 becomes "#52". Any other failure shows no dialog.
            if(result == 647)
			{
				MessageManager.GetInstance().Dialog("#91023", ()=>
					{
						if (UnityEngine.Application.loadedLevelName == "StuffyBrandScene")
							SceneManager.GetInstance().LoadLevel("HomeScene", false);
					});
			}
            else if(result == 648)
            {
                MessageManager.GetInstance().Dialog("#91037");
            }
            else if(result >= 50 && result <= 65)
            {
                MessageManager.GetInstance().Dialog("#" + result);
            }
            GameSvrLogic.Instance().UnRegisterFBUserHeartBeat();
        }
    }

    /// <summary>
    /// The result is logged but not checked: the model is reset, listeners are notified and the
    /// heartbeat is stopped even when leaving failed.
    /// </summary>
    private void UserLeaveRoomHandler(int result, Pocket.CRspFBUserLeaveRoomMsgPara para)
    {
        Log.D(ELogTag.StuffyBrand, "CRspFBUserLeaveRoomMsgPara response.iReuslt:" + result);
        
        StuffyBrandModel.Reset();
        Messenger.Broadcast("Event_4402");

        GameSvrLogic.Instance().UnRegisterFBUserHeartBeat();
    }

    /// <summary>
    /// Only the table data is resynced, so the game config from entering stays in place. Code 647
    /// gets the same dialog as in enter, and other failures are ignored.
    /// </summary>
    private void UserSwitchTableHandler(int result, Pocket.CRspFBUserSwitchTableMsgPara para)
    {
        Log.D(ELogTag.StuffyBrand, "CRspFBUserSwitchTableMsgPara response.iReuslt:" + result);
        if (result == 0)
        {
            Log.D(ELogTag.NetMsg, "FBUserSwitchTable RoomID:" + para.stTableData.iRoomID);
            Log.D(ELogTag.NetMsg, "FBUserSwitchTable TableID:" + para.stTableData.iTableID);
            Log.D(ELogTag.NetMsg, "FBUserSwitchTable TableStatus:" + para.stTableData.bTableStatus);
            Log.D(ELogTag.NetMsg, "FBUserSwitchTable RoundIdx:" + para.stTableData.bRoundIdx);
            Log.D(ELogTag.NetMsg, "FBUserSwitchTable Time:" + TimeHelper.ConvertUtcToDateTime(para.stTableData.dwTime));
            Log.D(ELogTag.NetMsg, "FBUserEnterRoom Time:" + para.stTableData.dwTime);

            Log.D(ELogTag.NetMsg, "FBUserSwitchTable bPlayerCount:" + para.stTableData.bPlayerCount);
            for (int i = 0; i < para.stTableData.bPlayerCount; i++)
            {
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] dwUin{1}", i, para.stTableData.astPlayer[i].dwUin));
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] bSeatNum{1}", i, para.stTableData.astPlayer[i].bSeatNum));
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] bStatus{1}", i, para.stTableData.astPlayer[i].bStatus));
            }

            StuffyBrandModel.SyncTableData(para.stTableData);
            Messenger.Broadcast("Event_4401");
        }
        else if(result == 647)
        {
            MessageManager.GetInstance().Dialog("#91023", ()=>
				{
					if (UnityEngine.Application.loadedLevelName == "StuffyBrandScene")
						SceneManager.GetInstance().LoadLevel("HomeScene", false);
				});
        }
    }

    private void UserHeartBeatHandler(int result, Pocket.CRspFBUserHeartBeatMsgPara para, int ping)
    {
        // The measured ping goes to NetworkWeakManager, and it is also broadcast on the same event
        // the timeout path uses, so listeners get a ping value on both paths.
        NetworkWeakManager.Instance().OnUserHeartBeat(ping);

        Messenger<int>.Broadcast("Event_4450", ping);
    }

    private void UserChatHandler(int result, Pocket.CResponseFBTalkOnTable para)
    {
        Log.D(ELogTag.NetMsg, "CResponseFBTalkOnTable response.iReuslt:" + result);
        Messenger<int>.Broadcast("Event_505", result);
    }

    private void UserSeeCardHandler(int result, Pocket.CRspFBSeeCardMsgPara para)
    {
        // The first two card entries are read before the result is checked, so szCardCharArray
        // must hold at least two entries even when the reply reports failure.
        Log.D(ELogTag.NetMsg, "CRspFBSeeCardMsgPara response.iReuslt:{0},szCardCharArray:{1} {2}", 
             result, para.szCardCharArray[0], para.szCardCharArray[1]);
        if (result != 0)
        {
            return;
        }

        // Only successful replies reach listeners; failures end after the log line.
        Messenger<Pocket.CRspFBSeeCardMsgPara>.Broadcast("Event_4422", para);
    }

    private void UserCompareCardHandler(int result, Pocket.CRspFBCompareCardMsgPara para)
    {

    }

    private void UserShowCardHandler(int result, Pocket.CRspFBShowCards para)
    {
        Log.D(ELogTag.NetMsg, "CRspFBSeeCardMsgPara response.iReuslt:{0},stCRspFBShowCards", result);
    }

    private void UserGiveUpHandler(int iResult, Pocket.CRspFBUserGiveUpMsgPara cRspFBUserGiveUpMsgPara)
    {
    }
    
    private void GameNotifyDetailHandler(int result, Pocket.CNotifyFBGameNotify para)
    {
        Log.D(ELogTag.NetMsg, "CNotifyFBGameNotify response.iReuslt:" + result);
        Log.D(ELogTag.NetMsg, "CNotifyFBGameNotify bNotifyType:" + (FB_GAME_NOTIFY)para.bNotifyType);
        Log.D(ELogTag.NetMsg, "CNotifyFBGameNotify loadedLevelName:" + UnityEngine.Application.loadedLevelName);

        
        // GAME_END is broadcast right away whatever the model's init state, and it is never
        // queued.
        if (para.bNotifyType == (byte)FB_GAME_NOTIFY.GAME_END)
        {
            Log.D(ELogTag.StuffyBrand, "bNotifyType GAME_END ShowCard Uin:"+para.stDetail.stPlayerShowCards.dwUin);

            for(int i=0;i<2;i++)
                Log.D(ELogTag.StuffyBrand, "bNotifyType GAME_END uin:{0},  stPlayerShowCards:{1}|{2}",
                     para.stDetail.stPlayerShowCards.dwUin,
                     para.stDetail.stPlayerShowCards.szCardCharArray[0],
                     para.stDetail.stPlayerShowCards.szCardCharArray[1]);
            Messenger<Pocket.CFBGameShowCardsNotify>.Broadcast("Event_4435", para.stDetail.stPlayerShowCards);
            return;
        }
        // Other notifications wait in the model's list until StuffyBrandModel reports init
        // finished. The fetch and enter handlers clear this list.
        if (!StuffyBrandModel.StuffyBrandInitFinish)
        {
            StuffyBrandModel.StuffyBrandNotifyList.Add(para);   
        }
        else
        {
            Messenger<Pocket.CNotifyFBGameNotify>.Broadcast("Event_4415", para);
        }
    }

    public override void OnTimeout(Delegate callback, object reqPara, object extraPara)
    {
        base.OnTimeout(callback, reqPara, extraPara);
    }
}
