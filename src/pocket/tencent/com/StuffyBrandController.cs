/*
 * Runs one table room of a multiplayer card game. Init gets the model from DataReader, moves the
 * model's buffered notifications into a local queue, subscribes to Messenger events, builds the
 * main view and helper UI objects, and starts NetworkWeakManager. Server notifications arrive
 * through OnSBrandGameDataPush and are queued. Update dispatches at most one per frame, and only
 * while no entry is marked in progress, to ProcessListData, which updates the model and game state
 * and rebroadcasts the payload. Expression requests are checked against coin balances, sent to the
 * server, and played when a chat result or chat notify arrives. Destroy undoes what Init created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Pocket;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{

    /// <summary>
    /// Shared controller reached through GetInstance. It owns the notification queue and the UI
    /// objects it creates, and it relays server data to the view through Messenger broadcasts.
    /// </summary>
    public class StuffyBrandController
    {
        /// <summary>
        /// Created on the first GetInstance call and never reset here, so the instance outlives
        /// Init/Destroy cycles.
        /// </summary>
        private static StuffyBrandController _instance;

        /// <summary>
        /// Set from the model's TableStatus in Init, then changed by SwitchGameState or the
        /// GameState setter.
        /// </summary>
        private Pocket.FB_GAME_STATE _gameState;
        /// <summary>
        /// FIFO queue of server notifications. The head entry is the one being handled, and it
        /// leaves the queue only through RemoveNowData, ClearNotifyData or Destroy.
        /// </summary>
        private readonly List<Pocket.CNotifyFBGameNotify> _notifyList = new List<Pocket.CNotifyFBGameNotify>();
        /// <summary>
        /// In-progress flag. ProcessListData sets it, and RemoveNowData, ClearNotifyData and
        /// Destroy clear it. While it is true, Update dispatches nothing.
        /// </summary>
        private bool _bHandleingNotify = false;
        /// <summary>
        /// Helper objects created under GlobalObject by InitUI, destroyed in Destroy.
        /// </summary>
        private List<GameObject> _openedUIList = new List<GameObject>();

        /// <summary>
        /// Toggled by F5 (off) and F6 (on) in Update. When false, the queue is not drained but
        /// CheckUinActive still runs.
        /// </summary>
        private bool _update = true;

        private StuffyBrandModel _stuffyBrandodel;

        /// <summary>
        /// Config id of the expression this client last requested. 0 means nothing is pending, and
        /// ShowMyChatInfo resets it to 0 after use.
        /// </summary>
        private int _chatCfgId = 0;
        /// <summary>
        /// Target uin of that request; 0 is passed on to ShowExpressionInfo, which then targets
        /// every other seated player.
        /// </summary>
        private uint _destUin = 0;

        /// <summary>
        /// Keeps InitEventListener and RemoveEventListener from adding or removing listeners twice.
        /// </summary>
        private bool _initEvent = false;

        /// <summary>
        /// Stored in Init; its context is what BindIOC and UnBindIOC bind against.
        /// </summary>
        private strange.extensions.context.impl.ContextView _rootContextView;

        private static readonly System.Object _lockHelper = new System.Object();
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test keeps two threads that both passed the outer test from each creating one.
        /// </summary>
        public static StuffyBrandController GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new StuffyBrandController();
                    }
                }
            }
            return _instance;
        }

        private StuffyBrandGameMainView _gameMainView;
        public StuffyBrandGameMainView GameMainView
        {
            get { return _gameMainView; }
        }

        /// <summary>
        /// Order matters: the model must be fetched before InitUI, because InitUI writes
        /// StuffyBrandInitFinish on it at the end. Listeners are added before the UI is built.
        /// Queued notifications are appended to whatever _notifyList already holds, since Init does
        /// not clear it.
        /// </summary>
        public void Init(Pocket3DProjectRoot pocketRoot)
        {
            _openedUIList.Clear();
            _rootContextView = pocketRoot;
            _stuffyBrandodel = DataReader.GetInstance().GetStuffyBrandModel();
            if (_stuffyBrandodel != null)
            {
                _stuffyBrandodel.Init();
                // The model's own table data is fed back through SyncTableData, and TableStatus is
                // read only afterwards, so _gameState reflects the state after that sync.
                CFBTableData data = _stuffyBrandodel.GetTableData();
                _stuffyBrandodel.SyncTableData(data);
                _gameState = (FB_GAME_STATE)_stuffyBrandodel.TableStatus;
                // Copies the model's buffered notifications in order, then empties the model's
                // list so a later Init cannot enqueue them again.
                if (_stuffyBrandodel.StuffyBrandNotifyList.Count > 0)
                {
                    for (int i = 0; i < _stuffyBrandodel.StuffyBrandNotifyList.Count; i++)
                    {
                        _notifyList.Add(_stuffyBrandodel.StuffyBrandNotifyList[i]);
                    }
                    _stuffyBrandodel.StuffyBrandNotifyList.Clear();
                }
            }

            InitEventListener();
            InitUI();
            NetworkWeakManager.Instance().Init();
        }

        /// <summary>
        /// Binds the current view instance so later injections receive it, then injects into the
        /// view itself. Must run after _gameMainView is assigned. It quietly does nothing if there
        /// is no root or its context is not a Pocket3DContext.
        /// </summary>
        void BindIOC()
        {
            if (_rootContextView == null)
            {
                return;
            }

            Pocket3DContext context = _rootContextView.context as Pocket3DContext;
            if (context == null)
            {
                return;
            }

            context.injectionBinder.Bind<StuffyBrandGameMainView>().ToValue(_gameMainView);

            context.injectionBinder.injector.Inject(_gameMainView);
        }

        /// <summary>
        /// Removes only the binding; members already injected into the view are left as they are.
        /// </summary>
        void UnBindIOC()
        {
            if (_rootContextView == null)
            {
                return;
            }

            Pocket3DContext context = _rootContextView.context as Pocket3DContext;
            if (context == null)
            {
                return;
            }

            context.injectionBinder.Unbind<StuffyBrandGameMainView>();
        }


        /// <summary>
        /// Drops every queued notification, including the one in progress, and clears the flag so
        /// the next pushed entry is dispatched on the next Update.
        /// </summary>
        public void ClearNotifyData()
        {
            Log.D(ELogTag.StuffyBrand, "ClearNotifyData Count:" + _notifyList.Count);
            _notifyList.Clear();
            _bHandleingNotify = false;
        }

        /// <summary>
        /// The setter stores the value directly, with the same effect as SwitchGameState, which
        /// currently only assigns.
        /// </summary>
        public FB_GAME_STATE GameState
        {
            get
            {
                return _gameState;
            }
            set
            {
                _gameState = value;
            }
        }

        /// <summary>
        /// Loads the main view prefab, parents it under "UI Root" with zero position and unit
        /// scale, and binds and initializes it. A failed load or instantiate returns before
        /// StuffyBrandInitFinish is set.
        /// </summary>
        private void InitUI()
        {
            GameObject objRoot = GameObject.Find("UI Root");
            Asset asset = AssetManager.GetInstance().LoadAsset("StuffyBrandGameMainView", eAssetType.UIPrefab, null);
            if (asset == null || asset.Value == null)
            {
                return;
            }

            GameObject globalObject = GameObject.Find("GlobalObject");
            GameObject objUI = asset.Instantiate() as GameObject;
            if (objUI == null)
            {
                return;
            }

            objUI.transform.parent = objRoot.transform;
            objUI.transform.localPosition = Vector3.zero;
            objUI.transform.localScale = Vector3.one;

            _gameMainView = objUI.GetComponent<StuffyBrandGameMainView>();

            // BindIOC runs before Initialize, so injected members are already filled when
            // Initialize executes.
            BindIOC();

            _gameMainView.Initialize();

            if (globalObject != null)
            {
                BroadcastInfo.Instance().broadcastMode = 3;
                GameObject uiBroadcast = new GameObject();
                uiBroadcast.name = "BroadcastUI";
                uiBroadcast.AddComponent<BroadcastUI>();
                uiBroadcast.transform.parent = globalObject.transform;
                _openedUIList.Add(uiBroadcast);
            }

            if (globalObject != null)
            {
                // Any existing ActOnlineRewardBoxUI child is destroyed before a new one is made.
                // Unity's Destroy is deferred to the end of the frame, so for that frame the old
                // and new objects share the name.
                Transform tranOnLineReward = globalObject.transform.Find("ActOnlineRewardBoxUI");
                if (tranOnLineReward)
                {
                    GameObject.Destroy(tranOnLineReward.gameObject);
                }

                GameObject objOnlineReward = new GameObject();
                objOnlineReward.name = "ActOnlineRewardBoxUI";
                objOnlineReward.transform.parent = globalObject.transform;
                objOnlineReward.AddComponent<ActOnlineRewardBoxUI>();
                _openedUIList.Add(objOnlineReward);
            }
            ActOnlineRewardBoxUI.instacne.OpenUI(ActOnlineRewardBoxUI.ORBSceneType.STUFFY_BRAND_ROOM);

            // Only reached when the view was created; this is the sole place this flag is set
            // here.
            _stuffyBrandodel.StuffyBrandInitFinish = true;
        }

        /// <summary>
        /// Called each frame by the owner. It ends stale expression effects, handles the F5/F6/F7
        /// debug keys, then hands the queue head to ProcessListData if nothing is in progress.
        /// </summary>
        public void Update()
        {
            CheckUinActive();
            //test
            if (Input.GetKeyUp(KeyCode.F7))
            {
                // F7 calls ChangeReqTime on NetworkWeakManager.
                NetworkWeakManager.Instance().ChangeReqTime();
            }
            if (Input.GetKeyUp(KeyCode.F5))
            {
                _update = false;
            }
            if (Input.GetKeyUp(KeyCode.F6))
            {
                _update = true;
            }

            if (_update == false)
            {
                return;
            }

            // Example: three queued entries whose handlers each call RemoveNowData are handled
            // over three frames, one per frame. An entry whose handler leaves the flag set blocks
            // every later entry.
            if (!_bHandleingNotify && _notifyList.Count > 0)
            {
                CNotifyFBGameNotify data = _notifyList[0];
                ProcessListData(data);
            }
        }

        /// <summary>
        /// Destroys the helper objects, empties the queue, unbinds the view, unsubscribes, and
        /// stops NetworkWeakManager. The model is destroyed last because nothing after it reads the
        /// model.
        /// </summary>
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
            _bHandleingNotify = false;
            UnBindIOC();
            RemoveEventListener();
            NetworkWeakManager.Instance().Destroy();

            _stuffyBrandodel.Destroy();
        }

        /// <summary>
        /// For each uin that has expression effects, if that uin is no longer a player in the
        /// model, every effect id listed under it is looked up and ended. Players still at the
        /// table keep their effects.
        /// </summary>
        private void CheckUinActive()
        {
            if (ExpressionManager.Instance == null)
            {
                return;
            }
            Dictionary<uint, List<uint>> effects = ExpressionManager.Instance.GetEffects();
            if (effects == null)
            {
                return;
            }
            var itEff = effects.GetEnumerator();
            while (itEff.MoveNext())
            {
                uint key = itEff.Current.Key;
                Pocket.CFBPlayerInfo player = _stuffyBrandodel.GetPlayerByUin(key);
                if (player == null)
                {
                    List<uint> list = itEff.Current.Value;
                    for (int i = 0; i < list.Count; i++)
                    {
                        ExpressionEffect effect = ExpressionManager.Instance.GetEffect(list[i]);
                        if (effect != null)
                        {
                            effect.SetEnd();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Dispatches on bNotifyType. Most branches call RemoveNowData, which pops this entry and
        /// clears the flag so the next one can run. COMPARE_CARD, GAME_END, SHOW_CARD and any
        /// unmatched type do not call it, so the entry stays at the head with the flag set until
        /// RemoveNowData, which is public, is called.
        /// </summary>
        private void ProcessListData(Pocket.CNotifyFBGameNotify data)
        {
            // Re-entry only logs an error; processing continues anyway.
            if (_bHandleingNotify)
            {
                Log.E(ELogTag.StuffyBrand, "ProcessListData GameDataCount Error _bHandleingNotify == true");
            }
            _bHandleingNotify = true;
            Log.D(ELogTag.StuffyBrand, "ProcessListData GameDataCount:" + _notifyList.Count + ", Type:" + (Pocket.FB_GAME_NOTIFY)data.bNotifyType);

            // WAIT resets the round: start time, status and round index are set, all other players
            // are cleared from the model, the start time is broadcast, and a store fetch is
            // requested for the local uin.
            if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_WAIT)
            {
                RemoveNowData();
                _stuffyBrandodel.StartTime = data.stDetail.stWaitCountDown.dwStartCountDownTime;
                _stuffyBrandodel.TableStatus = (int)FB_GAME_STATE.FB_GAME_WAIT;
                _stuffyBrandodel.RoundIdx = 0;
                _stuffyBrandodel.ClearPlayerInfoExceptMe();
                SwitchGameState(FB_GAME_STATE.FB_GAME_WAIT);
                Messenger<uint>.Broadcast("Event_4417", _stuffyBrandodel.StartTime);
                GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_GAME_START_COUNTDOWN)
            {
                RemoveNowData();
                _stuffyBrandodel.StartTime = data.stDetail.stGameStartCountDown.dwStartCountDownTime;
                _stuffyBrandodel.TableStatus = (int)FB_GAME_STATE.FB_GAME_COUNTDOWN;
                _stuffyBrandodel.RoundIdx = 0;
                SwitchGameState(FB_GAME_STATE.FB_GAME_COUNTDOWN);
                Messenger<uint>.Broadcast("Event_4406", _stuffyBrandodel.StartTime);
                GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_PLAYER_ENTER)
            {
                // Only the entering player's entry from the table snapshot is synced; the search
                // stops at the first matching uin. If the uin is not in the snapshot, nothing is
                // synced but the event is still broadcast.
                RemoveNowData();
                Log.D(ELogTag.StuffyBrand, "ProcessListData PLAYER_ENTER player:" + data.stDetail.stPlayerEnter.dwUin);
                CFBTableData tableData1 = data.stDetail.stPlayerEnter.stTableData;
                for (int i = 0; i < tableData1.bPlayerCount; i++)
                {
                    if (tableData1.astPlayer[i].dwUin == data.stDetail.stPlayerEnter.dwUin)
                    {
                        _stuffyBrandodel.SyncPlayerInfo(tableData1.astPlayer[i]);
                        break;
                    }
                }
                for (int i = 0; i < data.stDetail.stPlayerEnter.stTableData.bPlayerCount; i++)
                {
                    Log.D(ELogTag.StuffyBrand, string.Format("ProcessListData PLAYER_ENTER end Player[{0}] dwUin{1}", i, data.stDetail.stPlayerEnter.stTableData.astPlayer[i].dwUin));
                }

                Messenger<uint>.Broadcast("Event_4409", data.stDetail.stPlayerEnter.dwUin);
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_PLAYER_LEAVE)
            {
                // When the leaving uin is the local player, the heartbeat is unregistered. The
                // broadcast goes out before RemovePlayerInfo, so the model still holds the leaving
                // player while listeners run.
                RemoveNowData();
                Log.D(ELogTag.StuffyBrand, "ProcessListData PLAYER_LEAVE player:" + data.stDetail.stPlayerLeave.dwUin);
                Log.D(ELogTag.StuffyBrand, "ProcessListData PLAYER_LEAVE bReason:" + data.stDetail.stPlayerLeave.bReason);
                for (int i = 0; i < data.stDetail.stPlayerLeave.stTableData.bPlayerCount; i++)
                {
                    Log.D(ELogTag.StuffyBrand, string.Format("ProcessListData PLAYER_LEAVE end Player[{0}] dwUin{1}", i, data.stDetail.stPlayerLeave.stTableData.astPlayer[i].dwUin));
                }
                if (data.stDetail.stPlayerLeave.dwUin == GameInfo.Instance().Uin)
                {
                    GameSvrLogic.Instance().UnRegisterFBUserHeartBeat();
                }
                Messenger<CFBPlayerLeave>.Broadcast("Event_4410", data.stDetail.stPlayerLeave);
                _stuffyBrandodel.RemovePlayerInfo(data.stDetail.stPlayerLeave.dwUin);
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_GAME_START)
            {
                // The store fetch is sent before the entry is popped. The whole table snapshot
                // then replaces the model's table before the status moves to XIAZHU and three
                // events are broadcast.
                GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
                RemoveNowData();

                Log.D(ELogTag.StuffyBrand, "ProcessListData GAME_START wTicket:" + data.stDetail.stGameStart.wTicket);
                Log.D(ELogTag.StuffyBrand, "ProcessListData GAME_START bPlayerCount:" + data.stDetail.stGameStart.stTableData.bPlayerCount);
                for (int i = 0; i < data.stDetail.stGameStart.stTableData.bPlayerCount; i++)
                {
                    Pocket.CFBPlayerInfo info = data.stDetail.stGameStart.stTableData.astPlayer[i];
                    Log.D(ELogTag.StuffyBrand, "ProcessListData Player[{0}] bSeatNum:{1}", info.dwUin, info.bSeatNum);
                }

                _stuffyBrandodel.SyncTableData(data.stDetail.stGameStart.stTableData);
                _stuffyBrandodel.StartTime = data.stDetail.stGameStart.dwStartCountDownTime;
                
                _stuffyBrandodel.TableStatus = (int)FB_GAME_STATE.FB_GAME_XIAZHU;
                SwitchGameState(FB_GAME_STATE.FB_GAME_XIAZHU);
                Messenger.Broadcast("Event_4407");
                Messenger.Broadcast("Event_507");

                Messenger.Broadcast("Event_4437");
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_XIAZHU)
            {
                RemoveNowData();
                // Builds a space-led list of pool values for the log. For example, a count of 2
                // with pools 100 and 200 gives " 100 200".
                string pools = string.Empty;
                for (int i = 0; i < data.stDetail.stPlayerXiaZhu.bPrizePoolCount; i++)
                {
                    pools = pools + " " + data.stDetail.stPlayerXiaZhu.PrizePoolInfo[i];
                }
                Log.D(ELogTag.StuffyBrand, "bNotifyType FB_GAME_NOTIFY_XIAZHU Uin: {0}, iXZNum: {1}, xueping:{2}, xzIndex={3}, xpIndex={4}, poolNum={5}, pools={6}", 
                    data.stDetail.stPlayerXiaZhu.dwUin, 
                    data.stDetail.stPlayerXiaZhu.iXZNum,
                    data.stDetail.stPlayerXiaZhu.bIsXuePin,
                    data.stDetail.stPlayerXiaZhu.chCurXZNumIndex,
                    data.stDetail.stPlayerXiaZhu.chCurXPNumIndex,
                    data.stDetail.stPlayerXiaZhu.bPrizePoolCount,
                    pools);

                uint dwUin = data.stDetail.stPlayerXiaZhu.dwUin;
                CFBPlayerInfo playerInfo = _stuffyBrandodel.GetPlayerByUin(dwUin);
                // The per-player event is sent only for a uin the model knows; Event_4437 is
                // broadcast either way.
                if (playerInfo != null)
                {
                    Messenger<Pocket.CFBPlayerXiaZhuNotify>.Broadcast("Event_4421", data.stDetail.stPlayerXiaZhu);
                }
                Messenger.Broadcast("Event_4437");
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_TO_XIAZHU)
            {
                RemoveNowData();

                // Changes only the controller's state; the model's TableStatus is left unchanged.
                SwitchGameState(FB_GAME_STATE.FB_GAME_XIAZHU);
                Log.D(ELogTag.StuffyBrand, "bNotifyType FB_GAME_NOTIFY_TO_XIAZHU Uin: {0} chIsLastOneXZ:{1}", data.stDetail.stPlayerToXiaZhu.dwUin, data.stDetail.stPlayerToXiaZhu.chIsLastOneXZ);
                CFBPlayerInfo playerInfo = _stuffyBrandodel.GetPlayerByUin(data.stDetail.stPlayerToXiaZhu.dwUin);
                if (playerInfo != null)
                {
                    Messenger<CFBPlayerToXZNotify>.Broadcast("Event_4429", data.stDetail.stPlayerToXiaZhu);
                }
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_KAN_CARD)
            {
                RemoveNowData();
                Messenger<uint>.Broadcast("Event_4423", data.stDetail.stPlayerSeeCard.dwUin);
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_COMPARE_CARD)
            {
                // Syncs the table snapshot carried by the comparison before broadcasting it; the
                // entry is not popped here.
                Log.D(ELogTag.StuffyBrand, "bNotifyType FB_GAME_NOTIFY_COMPARE_CARD dwSrcUin: {0}, dwDstUin: {1}, dwWinUin: {2}", data.stDetail.stPlayerCompareCard.dwSrcUin, data.stDetail.stPlayerCompareCard.dwDstUin, data.stDetail.stPlayerCompareCard.dwWinUin);
                _stuffyBrandodel.SyncTableData(data.stDetail.stPlayerCompareCard.stTableData);

                Messenger<CFBPlayerCompareCardNotify>.Broadcast("Event_4433", data.stDetail.stPlayerCompareCard);
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_PLAYER_OUT)
            {
                RemoveNowData();
                Log.D(ELogTag.StuffyBrand, "bNotifyType PLAYER_OUT dwUin:{0} bOutType:{1}", data.stDetail.stPlayerOut.dwUin, data.stDetail.stPlayerOut.bOutType);
                Messenger<CFBPlayerOutNotify>.Broadcast("Event_4414", data.stDetail.stPlayerOut);
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_GAME_END)
            {
                // Logs pools and each result, then syncs win data into the model, sets SETTLE on
                // both the model and the controller, and broadcasts the end payload; the entry is
                // not popped here.
                string pools = string.Empty;
                for (int i = 0; i < data.stDetail.stGameEnd.bPrizePoolCount; i++)
                {
                    pools = pools + " " + data.stDetail.stGameEnd.PrizePoolInfo[i];
                }
                Log.D(ELogTag.StuffyBrand, "bNotifyType GAME_END bCount:{0}, poolNum:{1} pools:{2}", data.stDetail.stGameEnd.bCount, data.stDetail.stGameEnd.bPrizePoolCount, pools);
                for (int i = 0; i < data.stDetail.stGameEnd.bCount; i++)
                {
                    Log.D(ELogTag.StuffyBrand, "bNotifyType GAME_END uin:{0}, gold:{1} szCardCharArray:{2}|{3}", data.stDetail.stGameEnd.astGameRes[i].dwUin, 
                        data.stDetail.stGameEnd.astGameRes[i].llCoinNum, 
                        data.stDetail.stGameEnd.astGameRes[i].szCardCharArray[0],
                        data.stDetail.stGameEnd.astGameRes[i].szCardCharArray[1]);
                }
                _stuffyBrandodel.SyncPlayerWinData(data.stDetail.stGameEnd);
                
                _stuffyBrandodel.TableStatus = (int)FB_GAME_STATE.FB_GAME_SETTLE;
                SwitchGameState(FB_GAME_STATE.FB_GAME_SETTLE);
                Messenger<CFBGameEndNotify>.Broadcast("Event_4408", data.stDetail.stGameEnd);
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_SHOW_CARD)
            {
                // Only logs and broadcasts the shown cards; the model is not changed and the entry
                // is not popped.
                Log.D(ELogTag.StuffyBrand, "bNotifyType GAME_END ShowCard Uin:" + data.stDetail.stPlayerShowCards.dwUin);
                for (int i = 0; i < 2; i++)
                {
                    Log.D(ELogTag.StuffyBrand, "bNotifyType GAME_END uin:{0},  stPlayerShowCards:{1}|{2}", data.stDetail.stPlayerShowCards.dwUin, data.stDetail.stPlayerShowCards.szCardCharArray[0], data.stDetail.stPlayerShowCards.szCardCharArray[1]);
                }
                Messenger<CFBGameShowCardsNotify>.Broadcast("Event_4435", data.stDetail.stPlayerShowCards);
            }
            else if (data.bNotifyType == (byte)Pocket.FB_GAME_NOTIFY.FB_GAME_NOTIFY_TALK)
            {
                // Logs the talk fields and forwards the payload unchanged.
                RemoveNowData();
                Log.D(ELogTag.StuffyBrand, "bNotifyType PLAYER_TALK iSrcUin:" + data.stDetail.stPlayerTalk.iSrcUin);
                Log.D(ELogTag.StuffyBrand, "bNotifyType PLAYER_TALK nType:" + data.stDetail.stPlayerTalk.nType);
                Log.D(ELogTag.StuffyBrand, "bNotifyType PLAYER_TALK nTalkID:" + data.stDetail.stPlayerTalk.nTalkID);
                Messenger<CFBNotifyTableTalkPara>.Broadcast("Event_4425", data.stDetail.stPlayerTalk);
            }
        }

        /// <summary>
        /// Only appends. Dispatch happens later in Update, so notifications pushed in one frame are
        /// handled no sooner than the next Update call.
        /// </summary>
        private void OnSBrandGameDataPush(CNotifyFBGameNotify data)
        {
            _notifyList.Add(data);
            Log.D(ELogTag.StuffyBrand, "OnSBrandGameDataPush Count:" + _notifyList.Count + ", Type:" + (FB_GAME_NOTIFY)data.bNotifyType);
        }

        /// <summary>
        /// Pops the queue head and clears the in-progress flag. If the flag was already false, it
        /// logs an error but still pops. On an empty queue it only clears the flag.
        /// </summary>
        public void RemoveNowData()
        {
            // Logs type 0 when the queue is empty, so the head is not indexed.
            Log.D(ELogTag.StuffyBrand, "RemoveNowData GameDataCount:" + _notifyList.Count + ", Type:" + (FB_GAME_NOTIFY)(_notifyList.Count > 0 ? _notifyList[0].bNotifyType : 0));

            if (!_bHandleingNotify)
            {
                Log.E(ELogTag.StuffyBrand, "RemoveNowData Error _bHandleingNotify == true");
            }
            _bHandleingNotify = false;
            if (_notifyList.Count > 0)
            {
                _notifyList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Subscribes to game data pushes, heartbeat, chat result, expression click and chat
        /// display events once per Init.
        /// </summary>
        private void InitEventListener()
        {
            if (!_initEvent)
            {
                Messenger<CNotifyFBGameNotify>.AddListener("Event_4415", OnSBrandGameDataPush);
                Messenger<int>.AddListener("Event_4450", OnHeartBeat);
                Messenger<int>.AddListener("Event_505", OnChat);
                Messenger<int, uint>.AddListener("Event_506", OnExpressionClick);
                Messenger<ChatNotifyData, GameObject, Vector3>.AddListener("Event_503", ShowExpressionInfo);
                _initEvent = true;
            }
        }

        /// <summary>
        /// Mirrors InitEventListener with the same delegates, so each added listener is removed.
        /// </summary>
        private void RemoveEventListener()
        {
            if (_initEvent)
            {
                Messenger<CNotifyFBGameNotify>.RemoveListener("Event_4415", OnSBrandGameDataPush);
                Messenger<int>.RemoveListener("Event_4450", OnHeartBeat);
                Messenger<int>.RemoveListener("Event_505", OnChat);
                Messenger<int, uint>.RemoveListener("Event_506", OnExpressionClick);
                Messenger<ChatNotifyData, GameObject, Vector3>.RemoveListener("Event_503", ShowExpressionInfo);
                _initEvent = false;
            }
        }

        /// <summary>
        /// Validates an expression request aimed at another player, stores it as pending, and sends
        /// it with the room id. The local player must hold at least ExpressionGoldCost and at least
        /// ten times TaxGold. Example: cost 100, tax 50, coins 400 passes the first check but fails
        /// the second (400 &lt; 500), so the second toast is shown and nothing is sent.
        /// </summary>
        internal void OnExpressionClick(int cfgIndex, uint dstUin)
        {
            if (dstUin == GameInfo.Instance().Uin)
            {
                return;
            }
            if (_stuffyBrandodel.RoomCfg == null)
            {
                return;
            }
            uint selfUin = GameInfo.Instance().Uin;
            CFBPlayerInfo selPlayer = _stuffyBrandodel.GetPlayerByUin(selfUin);
            if (selPlayer == null)
            {
                return;
            }
            TPVPMatchCfg roomCfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_stuffyBrandodel.RoomCfg.ID);
            if (roomCfg == null)
            {
                return;
            }
            if (selPlayer.llCoinNum < roomCfg.ExpressionGoldCost)
            {
                MessageManager.GetInstance().Toast("你的金币不足，不能使用魔法表情了哦");
                return;
            }
            if (selPlayer.llCoinNum < roomCfg.TaxGold * 10)
            {
                MessageManager.GetInstance().Toast("再发魔法表情，就不够在本局中玩了哦");
                return;
            }
            // Remembered so that ShowMyChatInfo can play the expression once OnChat reports result
            // 0.
            _chatCfgId = cfgIndex;
            _destUin = dstUin;

            GameSvrLogic.Instance().ReqFBUserChat(_stuffyBrandodel.RoomId, 3, _chatCfgId, _destUin);
        }

        /// <summary>
        /// Unity's object bool conversion skips a destroyed view as well as a null one.
        /// </summary>
        void OnHeartBeat(int ping)
        {
            if (_gameMainView)
            {
                _gameMainView.OnFBHeartBeat(ping);
            }
        }

        /// <summary>
        /// Every case is empty, so the only effect is storing the new state.
        /// </summary>
        public void SwitchGameState(FB_GAME_STATE newState)
        {
            switch (newState)
            {
                case FB_GAME_STATE.FB_GAME_WAIT:
                    break;
                case FB_GAME_STATE.FB_GAME_COUNTDOWN:
                    break;
                case FB_GAME_STATE.FB_GAME_XIAZHU:
                    break;
                case FB_GAME_STATE.FB_GAME_SETTLE:
                    break;
            }

            _gameState = newState;
        }

        /// <summary>
        /// Maps the player's seat number to a position index through the model, then reads that
        /// head picture position from the view's static Instance. Returns false and leaves pos
        /// unchanged if the uin is not in the model.
        /// </summary>
        public bool GetPlayerPos(uint uin, ref Vector2 pos)
        {
            Pocket.CFBPlayerInfo player = _stuffyBrandodel.GetPlayerByUin(uin);
            if (player == null)
            {
                Log.I(ELogTag.Luck25, "DoPlayExpression uin not found! {0}", uin);
                return false;
            }

            int nPos = _stuffyBrandodel.GetPlayerPosIndx(player.bSeatNum);
            pos = StuffyBrandGameMainView.Instance.GetHeadPicPos(nPos);

            return true;
        }

        /// <summary>
        /// Same lookup as the Vector2 overload, writing into a Vector3.
        /// </summary>
        public bool GetPlayerPos(uint uin, ref Vector3 pos)
        {
            Pocket.CFBPlayerInfo player = _stuffyBrandodel.GetPlayerByUin(uin);
            if (player == null)
            {
                Log.I(ELogTag.Luck25, "DoPlayExpression uin not found! {0}", uin);
                return false;
            }

            int nPos = _stuffyBrandodel.GetPlayerPosIndx(player.bSeatNum);
            pos = StuffyBrandGameMainView.Instance.GetHeadPicPos(nPos);

            return true;
        }

        /// <summary>
        /// Plays nothing unless both source and target positions resolve. bBoom is true only for
        /// config key 303.
        /// </summary>
        private void DoPlayExpression(TChatCfg chatCfg, uint srcUin, uint dstUin)
        {
            Vector2 curVec = Vector2.zero;
            if (!GetPlayerPos(srcUin, ref curVec))
            {
                return;
            }
            Vector2 preVec = Vector2.zero;
            if (!GetPlayerPos(dstUin, ref preVec))
            {
                return;
            }

            bool bBoom = chatCfg.Key == 303;
            ExpressionManager.Instance.PlayExpression(chatCfg, srcUin, curVec, dstUin, preVec, bBoom, true);
        }

        /// <summary>
        /// Handles chat notifies: only configs with TalkType 3 are played, and id 399 is ignored.
        /// </summary>
        internal void ShowExpressionInfo(ChatNotifyData para, GameObject rootObj, Vector3 location)
        {
            if (para.nTalkID < 0 && para.nTalkID >= 1000)
            {
                return;
            }
            TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>((int)para.nTalkID);
            if (chatCfg == null || chatCfg.TalkType != 3)
            {
                return;
            }
            if (para.nTalkID == 399)
            {
                return;
            }
            ShowExpressionInfo(chatCfg, para.iSrcUin, para.iDstUin);
        }

        /// <summary>
        /// A target uin of 0 plays the expression toward every active head view with a nonzero uin
        /// other than the local player. Gold is deducted once per call, however many targets there
        /// are. Example: three other seated players give three plays and one CostExpressionGold.
        /// </summary>
        internal void ShowExpressionInfo(TChatCfg chatCfg, int iSrcUin, int iDstUin)
        {
            if (_gameMainView == null)
            {
                return;
            }
            if (iDstUin == 0)
            {
                for (int i = 0; i < _gameMainView.playerHeadView.Length; i++)
                {
                    if (!_gameMainView.playerHeadView[i].gameObject.activeSelf ||
                        _gameMainView.playerHeadView[i]._playerUin == 0 ||
                        _gameMainView.playerHeadView[i]._playerUin == GameInfo.Instance().Uin)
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
            CostExpressionGold((uint)iSrcUin);
        }

        /// <summary>
        /// Plays the pending request for the local player, except for id 399, then clears it. If
        /// the config is missing or not TalkType 3, it returns before clearing, so _chatCfgId keeps
        /// its value.
        /// </summary>
        internal void ShowMyChatInfo()
        {
            if (_chatCfgId <= 0)
            {
                return;
            }
            TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(_chatCfgId);
            if (chatCfg == null || chatCfg.TalkType != 3)
            {
                return;
            }
            if (_chatCfgId != 399)
            {
                ShowExpressionInfo(chatCfg, (int)GameInfo.Instance().Uin, (int)_destUin);
            }
            _chatCfgId = 0;
        }

        /// <summary>
        /// Deducts ExpressionGoldCost from the source player's cached coins, flooring at 0, and
        /// refreshes that seat's head view. Example: 150 coins with cost 100 gives 50; 100 coins
        /// takes the else branch and gives 0.
        /// </summary>
        void CostExpressionGold(uint srcUin)
        {
            CFBPlayerInfo selfInfo = _stuffyBrandodel.GetPlayerByUin(srcUin);
            if (selfInfo == null)
            {
                return;
            }
            TPVPMatchCfg roomCfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_stuffyBrandodel.RoomCfg.ID);
            if (roomCfg == null)
            {
                return;
            }
            if (selfInfo.llCoinNum > roomCfg.ExpressionGoldCost)
            {
                selfInfo.llCoinNum -= roomCfg.ExpressionGoldCost;
            }
            else
            {
                selfInfo.llCoinNum = 0;
            }
            int nPos = _stuffyBrandodel.GetPlayerPosIndx(selfInfo.bSeatNum);
            _gameMainView.playerHeadView[nPos].RefreshPlayerMoney(selfInfo.llCoinNum);
        }

        /// <summary>
        /// Only a result of 0 plays the pending expression; any other result leaves it pending.
        /// </summary>
        void OnChat(int result)
        {
            if (result != 0)
            {
                return;
            }
            ShowMyChatInfo();
        }

    }//end class
}//end namespace
