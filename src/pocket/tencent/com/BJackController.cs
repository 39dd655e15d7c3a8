using System;
using System.Collections.Generic;
using com.tencent.branevik.happy28;
using Pocket;
using UnityEngine;
using DG.Tweening;
using CMD = Pocket.TO_GAME_CMD;
using NOTIFY = Pocket.TO_GAME_NOTIFY;
using STATE = Pocket.TO_GAME_STATE;
using strange.extensions.context.impl;

namespace pocket.tencent.com
{
    public class BJackController
    {
        public BlackJackGameMainView GameMainView
        {
            get { return _gameMainView; }
        }

        private static BJackController _instance;

        /// <summary>
        /// Lazy singleton with a double check, so the lock is taken only while no instance exists
        /// yet.
        /// </summary>
        public static BJackController GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                        _instance = new BJackController();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Notifications that reached the model before the table was opened are moved into the
        /// local queue in their original order, then cleared from the model, so Update replays each
        /// of them exactly once.
        /// </summary>
        public void Init(Pocket3DProjectRoot pocketRoot)
        {
            _openedUIList.Clear();
            _rootContextView = pocketRoot;
            _jackModel = DataReader.GetInstance().GetBJackModel();
            if (_jackModel != null)
            {
                _jackModel.Init();
                CTOTableData tableData = _jackModel.GetTableData();
                _jackModel.SyncTableData(tableData);

                // The starting state comes from the synced table status, so a player who joins
                // mid-round starts in the current phase instead of waiting.
                _gameState = (STATE)_jackModel.TableStatus;

                if (_jackModel.BJackNotifyList.Count > 0)
                {
                    for (int i = 0; i < _jackModel.BJackNotifyList.Count; i++)
                    {
                        _notifyList.Add(_jackModel.BJackNotifyList[i]);
                    }
                    _jackModel.BJackNotifyList.Clear();
                }
            }

            InitEventListener();
            // InitUI must run after the model is read, because it sets BJackInitFinish on that
            // model and would throw if no model was found.
            InitUI();
            NetworkWeakManager.Instance().Init();
        }

        private void BindIOC()
        {
            if (_rootContextView == null)
            {
                return;
            }

            var context = _rootContextView.context as Pocket3DContext;
            if (context == null)
            {
                return;
            }

            // The view is bound by value and then injected, so it has to exist first; InitUI calls
            // this after taking the view from the new panel and before Initialize.
            context.injectionBinder.Bind<BlackJackGameMainView>().ToValue(_gameMainView);
            context.injectionBinder.injector.Inject(_gameMainView);
        }

        private void UnBindIOC()
        {
            if (_rootContextView == null)
            {
                return;
            }

            var context = _rootContextView.context as Pocket3DContext;
            if (context == null)
            {
                return;
            }

            context.injectionBinder.Unbind<BlackJackGameMainView>();
        }

        public void ClearNotifyData()
        {
            _notifyList.Clear();
        }

        public TO_GAME_STATE GameState
        {
            get { return _gameState; }
            set { _gameState = value; }
        }

        private void InitUI()
        {
            // If the prefab fails to load or does not instantiate, the method returns early and
            // BJackInitFinish stays false.
            GameObject mainUIRoot     = GameObject.Find("UI Root");
            Asset asset               = AssetManager.GetInstance().LoadAsset("BlackJackGameMainView", eAssetType.UIPrefab);
            if (asset == null || asset.Value == null)
                return;
            GameObject globalObject   = GameObject.Find("GlobalObject");
            GameObject newPanel       = asset.Instantiate() as GameObject;
            if (newPanel == null)
                return;
            newPanel.transform.parent = mainUIRoot.transform;
            newPanel.transform.localPosition = Vector3.zero;
            newPanel.transform.localScale = Vector3.one;

            _gameMainView = newPanel.GetComponent<BlackJackGameMainView>();
            BindIOC();
            _gameMainView.Initialize();

            if (globalObject != null)
            {
                BroadcastInfo.Instance().broadcastMode = 3;
                GameObject broadcastUi = new GameObject();
                broadcastUi.name = "BroadcastUI";
                broadcastUi.AddComponent<BroadcastUI>();
                broadcastUi.transform.parent = globalObject.transform;
                _openedUIList.Add(broadcastUi);
            }

			if (globalObject != null)
			{
				// An earlier reward box under the global object is destroyed first so that only
				// one named instance remains after the new one is added.
				Transform act = globalObject.transform.Find("ActOnlineRewardBoxUI");
				if (act)
				{
					GameObject.Destroy(act.gameObject);
				}

				GameObject actionOnlineRewardUI = new GameObject();
                actionOnlineRewardUI.name = "ActOnlineRewardBoxUI";
				actionOnlineRewardUI.transform.parent = globalObject.transform;
                actionOnlineRewardUI.AddComponent<ActOnlineRewardBoxUI>();
                _openedUIList.Add(actionOnlineRewardUI);
			}

            ActOnlineRewardBoxUI.instacne.OpenUI(ActOnlineRewardBoxUI.ORBSceneType.BLACKJACK_ROOM);

            _jackModel.BJackInitFinish = true;
        }

        public void Update()
        {
            // This runs every frame, including while F5 has paused the processing of
            // notifications.
            CheckUinActive();

            // 切换请求时间
            if (Input.GetKeyUp(KeyCode.F7))
            {
                NetworkWeakManager.Instance().ChangeReqTime();
            }

            // 关闭页面刷新
            if (Input.GetKeyUp(KeyCode.F5))
            {
                _update = false;
            }

            // 打开页面刷新
            if (Input.GetKeyUp(KeyCode.F6))
            {
                _update = true;
            }

            if (!_update)
                return;

            // The queue is drained completely each frame from the front, which keeps the server's
            // order; notifications that arrive during processing are handled in the same frame.
            while (_notifyList.Count > 0)
            {
                CNotifyTOGameNotify data = _notifyList[0];
                _notifyList.RemoveAt(0);
                ProcessListData(data);
                Log.I(ELogTag.BlackJack, "BJackController _notifyList.Count = {0}", _notifyList.Count);
            }
        }

        public void Destroy()
        {
            for (int i = 0; i < _openedUIList.Count; i++)
            {
                if (_openedUIList[i] != null)
                {
                    GameObject.Destroy(_openedUIList[i]);
                }
            }

            _openedUIList.Clear();

            _notifyList.Clear();
            UnBindIOC();
            RemoveEventListener();
            NetworkWeakManager.Instance().Destroy();
            // This runs last, after the listeners are removed, so no late push can touch a model
            // that has already been destroyed.
            _jackModel.Destroy();
        }

        /// <summary>
        /// Ends any running expression effect tied to a uin that no longer has a player at this
        /// table, for example after that player leaves.
        /// </summary>
        private void CheckUinActive()
        {
            if (ExpressionManager.Instance == null)
            {
                return;
            }

            var effects = ExpressionManager.Instance.GetEffects();
            if (effects == null)
            {
                return;
            }

            foreach (var effKVP in effects)
            {
                uint uin = effKVP.Key;
                CTOPlayerInfo playerInfo = _jackModel.GetPlayerByUin(uin);
                if (playerInfo != null)
                {
                    continue;
                }
                var uids = effKVP.Value;
                for (int i = 0; i < uids.Count; ++i)
                {
                    ExpressionEffect effect = ExpressionManager.Instance.GetEffect(uids[i]);
                    if (effect != null)
                    {
                        effect.SetEnd();
                    }
                }
            }
        }

        /// <summary>
        /// 调度处理
        /// </summary>
        private void ProcessListData(CNotifyTOGameNotify data)
        {
            Log.D(ELogTag.BlackJack, "ProcessListData GameDataCount:" + _notifyList.Count + ", Type:" + (NOTIFY) data.bNotifyType);
            // Waiting resets the round and clears every seat except the local player, so the next
            // round starts from a table that holds only this player.
            if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_WAIT)
            {
                _jackModel.StartTime = data.stDetail.stWaitCountDown.dwStartCountDownTime;
                _jackModel.TableStatus = (byte) STATE.TO_GAME_WAIT;
                _jackModel.RoundIdx = 0;
                _jackModel.ClearPlayerInfoExceptMe();
                SwitchGameState(STATE.TO_GAME_WAIT);
                Messenger<uint>.Broadcast("Event_4017", _jackModel.StartTime);
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_COUNTDOWN)
            {
                _jackModel.StartTime = data.stDetail.stGameStartCountDown.dwStartCountDownTime;
                _jackModel.TableStatus = (byte) STATE.TO_GAME_COUNTDOWN;
                _jackModel.RoundIdx = 0;
                SwitchGameState(STATE.TO_GAME_COUNTDOWN);
                Messenger<uint>.Broadcast("Event_4006", _jackModel.StartTime);
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_PLAYER_ENTER)
            {
                Log.D(ELogTag.BlackJack, "ProcessListData PLAYER_ENTER player:" + data.stDetail.stPlayerEnter.dwUin);
                var tableData = data.stDetail.stPlayerEnter.stTableData;
                // Only the entering player's entry is synced from the attached table data; the
                // other seats keep their local state.
                for (int i = 0; i < tableData.bPlayerCount; i++)
                {
                    if (tableData.astPlayer[i].dwUin == data.stDetail.stPlayerEnter.dwUin)
                    {
                        _jackModel.SyncPlayerInfo(tableData.astPlayer[i]);
                        break;
                    }
                }

                for (int i = 0; i < data.stDetail.stPlayerEnter.stTableData.bPlayerCount; ++i)
                {
                    Log.D(ELogTag.BlackJack, string.Format("ProcessListData PLAYER_ENTER end Player[{0}] dwUin{1}", i, data.stDetail.stPlayerEnter.stTableData.astPlayer[i].dwUin));
                }
                Messenger<uint>.Broadcast("Event_4009", data.stDetail.stPlayerEnter.dwUin);
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_PLAYER_LEAVE)
            {
                Log.D(ELogTag.BlackJack, "ProcessListData PLAYER_LEAVE player:" + data.stDetail.stPlayerLeave.dwUin);
                Log.D(ELogTag.BlackJack, "ProcessListData PLAYER_LEAVE bReason:" + data.stDetail.stPlayerLeave.bReason);
                for (int i = 0; i < data.stDetail.stPlayerLeave.stTableData.bPlayerCount; ++i)
                {
                    Log.D(ELogTag.BlackJack, string.Format("ProcessListData PLAYER_LEAVE end Player[{0}] dwUin{1}", i, data.stDetail.stPlayerLeave.stTableData.astPlayer[i].dwUin));
                }
                // The heartbeat stops only when the player leaving is the local one.
                if (data.stDetail.stPlayerLeave.dwUin == GameInfo.Instance().Uin)
                    GameSvrLogic.Instance().UnRegisterTOUserHeartBeat();

                // The event is raised before the player is removed, so listeners can still look up
                // the leaving player's seat and info.
                Messenger<CTOPlayerLeave>.Broadcast("Event_4010", data.stDetail.stPlayerLeave);
                _jackModel.RemovePlayerInfo(data.stDetail.stPlayerLeave.dwUin);
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_START)
            {
                Log.D(ELogTag.BlackJack, "ProcessListData GAME_START wTicket:" + data.stDetail.stGameStart.wTicket);
                Log.D(ELogTag.BlackJack, "ProcessListData GAME_START bPlayerCount:" + data.stDetail.stGameStart.stTableData.bPlayerCount);
				for (int i = 0; i < data.stDetail.stGameStart.stTableData.bPlayerCount; i++)
				{
					CTOPlayerInfo player = data.stDetail.stGameStart.stTableData.astPlayer[i];
					// A multiplier of -1 marks a player who has not bid for banker yet; it is set
					// on the incoming data before that data is synced into the model.
					player.nQZMulti = -1;

					Log.D(ELogTag.BlackJack, "ProcessListData Player[{0}] bSeatNum:{1}", player.dwUin, player.bSeatNum);
				}
                _jackModel.SyncTableData(data.stDetail.stGameStart.stTableData);
                _jackModel.StartTime = data.stDetail.stGameStart.dwStartCountDownTime;
                _jackModel.TableStatus = (byte) STATE.TO_GAME_QIANGZHUANG;

                SwitchGameState(STATE.TO_GAME_QIANGZHUANG);
                Messenger.Broadcast("Event_4007");

				Messenger.Broadcast("Event_507");
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_PLAYER_QIANGZHUANG)
            {
                Log.D(ELogTag.BlackJack, "bNotifyType PLAYER_QIANGZHUANG Uin: {0}, iQZMulti: {1}",
                    data.stDetail.stPlayerQiangZhuang.dwUin, data.stDetail.stPlayerQiangZhuang.iQZMulti);
                uint uin = data.stDetail.stPlayerQiangZhuang.dwUin;
                // Bids from a uin the model does not know are dropped without raising an event.
                CTOPlayerInfo playerInfo = _jackModel.GetPlayerByUin(uin);
                if (playerInfo != null)
                {
                    playerInfo.nQZMulti = (short) data.stDetail.stPlayerQiangZhuang.iQZMulti;
                    Messenger<uint, int>.Broadcast("Event_4018",
                        uin, data.stDetail.stPlayerQiangZhuang.iQZMulti);
                }
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_QIANGZHUANG_END)
            {
                Log.D(ELogTag.BlackJack, "bNotifyType NOTIFY_QIANGZHUANG_END dwBankerUin: {0}, bBankerMulti: {1}",
                    data.stDetail.stQiangZhuangEnd.dwBankerUin, data.stDetail.stQiangZhuangEnd.bBankerMulti);
                // Banker and multiplier are written into the model's table data directly, and
                // betting starts.
                CTOTableData tableData = _jackModel.GetTableData();
                if (tableData != null)
                {
                    tableData.dwBankerUin = data.stDetail.stQiangZhuangEnd.dwBankerUin;
                    tableData.bBankerMulti = data.stDetail.stQiangZhuangEnd.bBankerMulti;
                }

                _jackModel.bCandidateCount = data.stDetail.stQiangZhuangEnd.bCandidateCount;
                _jackModel.CandidateArray = data.stDetail.stQiangZhuangEnd.CandidateArray;

                _jackModel.StartTime = data.stDetail.stQiangZhuangEnd.dwStartCountDownTime;
                _jackModel.TableStatus = (byte) STATE.TO_GAME_XIAZHU;

                SwitchGameState(STATE.TO_GAME_XIAZHU);
                Messenger<uint, byte>.Broadcast("Event_4019",
                    data.stDetail.stQiangZhuangEnd.dwBankerUin,
                    data.stDetail.stQiangZhuangEnd.bBankerMulti);
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_PLAYER_XIAZHU)
            {
                Log.D(ELogTag.BlackJack, "bNotifyType NOTIFY_PLAYER_XIAZHU Uin: {0}, iXZMulti: {1}",
                    data.stDetail.stPlayerXiaZhu.dwUin, data.stDetail.stPlayerXiaZhu.iXZMulti);
                uint uin = data.stDetail.stPlayerXiaZhu.dwUin;
                CTOPlayerInfo playerInfo = _jackModel.GetPlayerByUin(uin);
                if (playerInfo != null)
                {
                    playerInfo.nXZMulti = (short) data.stDetail.stPlayerXiaZhu.iXZMulti;
                    Messenger<uint>.Broadcast("Event_4021", data.stDetail.stPlayerXiaZhu.dwUin);
                }
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_XIAZHU_END)
            {
                Log.D(ELogTag.BlackJack, "bNotifyType NOTIFY_XIAZHU_END");
                // When betting ends the whole table is resynced from the server before cards are
                // dealt.
                _jackModel.SyncTableData(data.stDetail.stXiaZhuEnd.stTableData);
                _jackModel.TableStatus = (byte) STATE.TO_GAME_GIVECARD;

                SwitchGameState(STATE.TO_GAME_GIVECARD);
                Messenger.Broadcast("Event_4022");
                Messenger.Broadcast("Event_507");
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_PLAYER_NEEDREQCARD)
            {
                Log.D(ELogTag.BlackJack, "bNotifyType PLAYER_NEEDREQCARD Uin: {0}, bPlayerCount: {1}",
                    data.stDetail.stPlayerNeedReqCard.dwUin, data.stDetail.stPlayerNeedReqCard.stTableData.bPlayerCount);
                _jackModel.SyncTableData(data.stDetail.stPlayerNeedReqCard.stTableData);
                Messenger<uint, CTOTableData>.Broadcast("Event_4023",
                    data.stDetail.stPlayerNeedReqCard.dwUin, data.stDetail.stPlayerNeedReqCard.stTableData);
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_GAME_GIVE_CARD)
            {
                Log.D(ELogTag.BlackJack, "bNotifyType GAME_GIVE_CARD Uin: {0}, bIsGiveCard: {1}, bNewCardChar:{2}, bIsExplosion:{3}",
                    data.stDetail.stGameGiveCard.dwUin, data.stDetail.stGameGiveCard.bIsGiveCard, data.stDetail.stGameGiveCard.bNewCardChar, data.stDetail.stGameGiveCard.bIsExplosion);
                CTOPlayerInfo playerInfo = _jackModel.GetPlayerByUin(data.stDetail.stGameGiveCard.dwUin);
                if (playerInfo != null)
                {
                    // A bust marks the player finished, whether or not a card came with it.
                    if (data.stDetail.stGameGiveCard.bIsExplosion != 0)
                        playerInfo.bStatus = (byte) Happy28BJackPlayerStatus.BJACK_STATUS_FINISH;
                    if (data.stDetail.stGameGiveCard.bIsGiveCard != 0)
                    {
                        // A hand holds at most five cards; a sixth card notification is ignored
                        // but still clears bNoNeedCard.
                        if (playerInfo.bCardCount < 5)
                        {
                            playerInfo.szCardCharArray[playerInfo.bCardCount] = data.stDetail.stGameGiveCard.bNewCardChar;
                            playerInfo.bCardCount++;
                        }
                        playerInfo.bNoNeedCard = 0;
                    }
                    else
                    {
                        playerInfo.bNoNeedCard = 1;
                    }
                }
                // This event is raised even when the uin is not found locally.
                Messenger<CTOGameGiveCardNotify>.Broadcast("Event_4024",
                    data.stDetail.stGameGiveCard);
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_PLAYER_OUT)
            {
                Log.D(ELogTag.BlackJack, "bNotifyType PLAYER_OUT dwUin:" + data.stDetail.stPlayerOut.dwUin);
                Log.D(ELogTag.BlackJack, "bNotifyType PLAYER_OUT bOutType:" + data.stDetail.stPlayerOut.bOutType);
                CTOPlayerInfo playerInfo = _jackModel.GetPlayerByUin(data.stDetail.stPlayerOut.dwUin);
                if (playerInfo != null)
                {
                    playerInfo.bStatus = (byte) Happy28BJackPlayerStatus.BJACK_STATUS_FINISH;
                }
                Messenger<uint, byte>.Broadcast("Event_4014",
                    data.stDetail.stPlayerOut.dwUin, data.stDetail.stPlayerOut.bOutType);
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_GAME_END)
            {
                Log.D(ELogTag.BlackJack, "bNotifyType GAME_END bCount:" + data.stDetail.stGameEnd.bCount);
                for (int i = 0; i < data.stDetail.stGameEnd.bCount; ++i)
                {
                    Log.D(ELogTag.BlackJack, "bNotifyType GAME_END uin:{0}, gold:{1}, bHiddenCardChar{2}",
                        data.stDetail.stGameEnd.astGameRes[i].dwUin,
                        data.stDetail.stGameEnd.astGameRes[i].iCoinNum,
                        data.stDetail.stGameEnd.astGameRes[i].bHiddenCardChar);
                }
                // The win data is applied to the model before the settle event, so listeners read
                // the final totals.
                _jackModel.SyncPlayerWinData(data.stDetail.stGameEnd);
                _jackModel.TableStatus = (byte) STATE.TO_GAME_SETTLE;

                SwitchGameState(STATE.TO_GAME_SETTLE);
                Messenger<CTOGameEndNotify>.Broadcast("Event_4008", data.stDetail.stGameEnd);
            }
            else if (data.bNotifyType == (byte) NOTIFY.TO_GAME_NOTIFY_PLAYER_TALK)
            {
                Log.D(ELogTag.BlackJack, "bNotifyType PLAYER_TALK iSrcUin:" + data.stDetail.stPlayerTalk.iSrcUin);
                Log.D(ELogTag.BlackJack, "bNotifyType PLAYER_TALK nType:" + data.stDetail.stPlayerTalk.nType);
                Log.D(ELogTag.BlackJack, "bNotifyType PLAYER_TALK nTalkID:" + data.stDetail.stPlayerTalk.nTalkID);
                Messenger<CTONotifyTableTalkPara>.Broadcast("Event_4025", data.stDetail.stPlayerTalk);
            }
        }

        private void InitEventListener()
        {
            if (!_initEvent)
            {
                Messenger<CNotifyTOGameNotify>.AddListener("Event_4015", OnBJackGameDataPush);
                Messenger<int>.AddListener("Event_4050", OnHeartBeat);
                Messenger<int>.AddListener("Event_505", OnChat);
                Messenger<int, uint>.AddListener("Event_506", OnExpressionClick);
                Messenger<ChatNotifyData, GameObject, Vector3>.AddListener("Event_503", ShowExpressionInfo);
                _initEvent = true;
            }
        }

        private void RemoveEventListener()
        {
            if (_initEvent)
            {
                Messenger<CNotifyTOGameNotify>.RemoveListener("Event_4015", OnBJackGameDataPush);
                Messenger<int>.RemoveListener("Event_4050", OnHeartBeat);
                Messenger<int>.RemoveListener("Event_505", OnChat);
                Messenger<int, uint>.RemoveListener("Event_506", OnExpressionClick);
                Messenger<ChatNotifyData, GameObject, Vector3>.RemoveListener("Event_503", ShowExpressionInfo);
                _initEvent = false;
            }
        }

        /// <summary>
        /// Runs when the local player taps an expression. The cost checks happen on the client and
        /// nothing is deducted here; the gold is taken off only when the server confirms the chat
        /// (see OnChat).
        /// </summary>
        internal void OnExpressionClick(int cfgIndex, uint dstUin)
        {
            if (dstUin == GameInfo.Instance().Uin)
            {
                return;
            }

            if (_jackModel.RoomCfg == null)
            {
                return;
            }

            uint uin = GameInfo.Instance().Uin;
            CTOPlayerInfo playerInfo = _jackModel.GetPlayerByUin(uin);
            if (playerInfo == null)
            {
                return;
            }

            TPVPMatchCfg tmcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_jackModel.RoomCfg.ID);
            if (tmcfg == null)
            {
                return;
            }

            // The expression is blocked if the player cannot pay for it, or if the coins left
            // would be below ten times the table tax. For example, with TaxGold 100 a player needs
            // at least 1000 coins.
            if (playerInfo.llCoinNum < tmcfg.ExpressionGoldCost)
            {
                MessageManager.GetInstance().Toast("你的金币不足，不能使用魔法表情了哦");
                return;
            }

            if (playerInfo.llCoinNum < tmcfg.TaxGold * 10)
            {
                MessageManager.GetInstance().Toast("再发魔法表情，就不够在本局中玩了哦");
                return;
            }

            // During the tutorial an extra floor of 4000 coins applies.
            if (TutorialSystem.GetInstance().IsTutorial)
            {
                if (playerInfo.llCoinNum < 4000)
                {
                    MessageManager.GetInstance().Toast("再发魔法表情，就不够在本局中玩了哦");
                    return;
                }
            }

            // Target and config are kept until the server answers, so ShowMyChatInfo can replay
            // the expression locally.
            _chatCfgId = cfgIndex;
            _destUin = dstUin;

            GameSvrLogic.Instance().ReqTOUserChat(_jackModel.RoomId, (byte)TO_CHAT_TYPE.TO_CHAT_EXPRESSION, _chatCfgId, _destUin);
        }

        private void OnHeartBeat(int ping)
        {
            if (_gameMainView)
            {
                _gameMainView.OnTOHeartBeat(ping);
            }
        }

        /// <summary>
        /// Every case is currently empty; the only effect of this method is storing the new state.
        /// </summary>
        public void SwitchGameState(TO_GAME_STATE newState)
        {
            switch (newState)
            {
                case TO_GAME_STATE.TO_GAME_WAIT:
                    break;
                case TO_GAME_STATE.TO_GAME_COUNTDOWN:
                    break;
                case TO_GAME_STATE.TO_GAME_QIANGZHUANG:
                    break;
                case TO_GAME_STATE.TO_GAME_XIAZHU:
                    break;
                case TO_GAME_STATE.TO_GAME_GIVECARD:
                    break;
                case TO_GAME_STATE.TO_GAME_SETTLE:
                    break;
            }

            _gameState = newState;
        }

        /// <summary>
        /// This only queues the notification; the handling is deferred to Update on the main
        /// thread.
        /// </summary>
        private void OnBJackGameDataPush(CNotifyTOGameNotify data)
        {
            Log.D(ELogTag.BlackJack, "OnBJackGameDataPush Count:" + _notifyList.Count + ", Type:" + (NOTIFY) data.bNotifyType);
            _notifyList.Add(data);
        }

        public bool GetPlayerPos(uint uin, ref Vector2 pos)
        {
            CTOPlayerInfo playerInfo= _jackModel.GetPlayerByUin(uin);
            if (playerInfo == null)
            {
                Log.I(ELogTag.Luck25, "DoPlayExpression uin not found! {0}", uin);
                return false;
            }

            int playerPos = _jackModel.GetPlayerPosIndx(playerInfo.bSeatNum);
            // The seat number is mapped to a position index on the screen, so that seat layout
            // stays relative to the local player.
            pos = BlackJackGameMainView.Instance.GetHeadPicPos(playerPos);

            return true;
        }

        public bool GetPlayerPos(uint uin, ref Vector3 pos)
        {
            CTOPlayerInfo playerInfo = _jackModel.GetPlayerByUin(uin);
            if (playerInfo == null)
            {
                Log.I(ELogTag.Luck25, "DoPlayExpression uin not found! {0}", uin);
                return false;
            }

            int playerPos = _jackModel.GetPlayerPosIndx(playerInfo.bSeatNum);
            pos = BlackJackGameMainView.Instance.GetHeadPicPos(playerPos);

            return true;
        }

        private void DoPlayExpression(TChatCfg chatCfg, uint srcUin, uint dstUin)
        {
            Vector2 srcPos = Vector2.zero;
            if (!GetPlayerPos(srcUin, ref srcPos))
            {
                return;
            }

            Vector2 dstPos = Vector2.zero;
            if (!GetPlayerPos(dstUin, ref dstPos))
            {
                return;
            }

            // Config key 303 is played as a multi-target expression.
            bool isMultiTarget = chatCfg.Key == 303;
            ExpressionManager.Instance.PlayExpression(chatCfg, srcUin, srcPos, dstUin, dstPos, isMultiTarget);
        }

        internal void ShowExpressionInfo(ChatNotifyData para, GameObject rootObj, Vector3 location)
        {
            if (para.nTalkID < 0 && para.nTalkID >= 1000)
            {
                return;
            }

            TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>((int)para.nTalkID);
            if (chatCfg == null)
            {
                return;
            }

            if ((TalkingType)chatCfg.TalkType != TalkingType.ExpressionTalk)
            {
                return;
            }

            if (para.nTalkID != 399)
            {
                ShowExpressionInfo(chatCfg, para.iSrcUin, para.iDstUin);
            }
        }

        internal void ShowExpressionInfo(TChatCfg chatCfg, int iSrcUin, int iDstUin)
        {
            if (_gameMainView == null)
            {
                return;
            }

            // A destination of 0 means every active, occupied head except the local player's. The
            // sender pays once, not once per target.
            if (iDstUin == 0)
            {
                for (int i = 0; i < _gameMainView.playerHeadView.Length; i++)
                {
                    if (!_gameMainView.playerHeadView[i].gameObject.activeSelf
                        || _gameMainView.playerHeadView[i]._playerUin == 0 
                        || _gameMainView.playerHeadView[i]._playerUin == GameInfo.Instance().Uin)
                    {
                        continue;
                    }

                    DoPlayExpression(chatCfg, (uint)iSrcUin, _gameMainView.playerHeadView[i]._playerUin);
                }
            }
            else
            {
                DoPlayExpression(chatCfg, (uint)iSrcUin, (uint)iDstUin);
            }

            // The sender's coins are reduced on the local side after the expression plays, even if
            // no position was found.
            CostExpressionGold((uint)iSrcUin);
        }

        internal void ShowMyChatInfo()
        {
            // A value of 0 means no expression is pending; the value is reset to 0 after it has
            // played, so a repeated OK result does not play it again.
            if (_chatCfgId <= 0)
            {
                return;
            }

            TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(_chatCfgId);
            if (chatCfg == null)
            {
                return;
            }

            if ((TalkingType)chatCfg.TalkType != TalkingType.ExpressionTalk)
            {
                return;
            }

            // ID 399 is consumed without being shown.
            if (_chatCfgId != 399)
            {
                ShowExpressionInfo(chatCfg, (int)GameInfo.Instance().Uin, (int)_destUin);
            }

            _chatCfgId = 0;
        }

        private void CostExpressionGold(uint srcUin)
        {
            CTOPlayerInfo playerInfo = _jackModel.GetPlayerByUin(srcUin);
            if (playerInfo == null)
            {
                return;
            }

            TPVPMatchCfg tmcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_jackModel.RoomCfg.ID);
            if (tmcfg == null)
            {
                return;
            }

            // The coins are clamped at zero. For example, with 30 coins and a cost of 50 the
            // result is 0, not -20.
            if (playerInfo.llCoinNum > tmcfg.ExpressionGoldCost)
            {
                playerInfo.llCoinNum -= tmcfg.ExpressionGoldCost;
            }
            else
            {
                playerInfo.llCoinNum = 0;
            }

            int playerPos = _jackModel.GetPlayerPosIndx(playerInfo.bSeatNum);
            _gameMainView.playerHeadView[playerPos].RefreshPlayerMoney(playerInfo.llCoinNum);
        }

        /// <summary>
        /// Only a zero result, which means success, plays the pending expression for the local
        /// player.
        /// </summary>
        private void OnChat(int result)
        {
            if (result != 0)
            {
                return;
            }

            ShowMyChatInfo();
        }

        public BJackController()
        {
        }

        private static readonly object _lockHelper = new object();

        private Pocket.TO_GAME_STATE _gameState;
        private readonly List<CNotifyTOGameNotify> _notifyList = new List<CNotifyTOGameNotify>();
        private bool _update = true;

        private BJackModel _jackModel;

        private int _chatCfgId;
        private uint _destUin;     // 聊天接收者

        private bool _initEvent;
        private readonly List<GameObject> _openedUIList = new List<GameObject>();
        ContextView _rootContextView = null;
        BlackJackGameMainView _gameMainView = null;
    }
}
