/*
 * Drives the table screen of a three-seat ball game. Clicks on its buttons become requests sent
 * through GameSvrLogic. Server pushes arrive on "Event_415" and wait in a first-in, first-out
 * list, and only the head of that list is handled at a time. ProcessListData updates the shared
 * luck25Model according to the notify type, then calls a handler. Each handler hands control back
 * through RemoveNowData, which drops the head and starts the next notify. Bet, game-start and
 * game-end handlers wait for an animation or a timed reveal first. ShowGameMainView has to run
 * before pushes can be handled, because it loads the model and registers the listeners.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pocket;
using pocket.tencent.com;
using com.tencent.branevik.happy28;
using strange.extensions.signal.impl;
using UnityEngine;

public class Luck25GameMainView : MonoBehaviour
{
    /// <summary>
    /// Shared table state, loaded lazily by ShowGameMainView. ProcessListData writes into it, and
    /// every refresh method reads seats, bet indices, pools and config from it, so no method here
    /// works before it is set.
    /// </summary>
    private Luck25Model luck25Model;

    /// <summary>
    /// Key under which GameTimer holds the one-by-one hidden-ball reveal. The same key unregisters
    /// that reveal on destroy, on room fetch, on table change and before each new registration, so
    /// only one reveal runs at a time.
    /// </summary>
    private const string TimerName = "DelayShowPrivateOneByOne";
    /// <summary>
    /// Number of seats walked when the table is rebuilt. Seat numbers are turned into
    /// playerHeadView slots by GetPlayerPosIndx, and several loops (Start, OnDestroy,
    /// ShowUserProfileClick) hardcode 3, so playerHeadView needs at least three entries.
    /// </summary>
    private int maxPlayerNum = 3;
    private int mySeatIdx;
    /// <summary>
    /// Index into gameConfig.BetList of the stake the local player picked from the raise buttons.
    /// -1 means no pick, and then the table's chCurBetIndex sets the amount. It is reset to -1 when
    /// the local player's turn begins and set to 0 for the first-bet layout. FollowBet raises it to
    /// at least the current table index before sending.
    /// </summary>
    private int choiceAddBetIndex = -1;

    public Luck25PlayerHeadView[] playerHeadView;
    public UILabel matchLab;
    public UILabel nowRoundLab;
    public UILabel betRangeLab;
    public UILabel betRangeTopLab;

    public UIGrid tableBallGrid;
    public GameObject tableBallRoot;
    public GameObject sideRoot;
    public UISprite tableBallBg;
    public UISprite[] tabBallsSpr;

    public GameObject gameStartSigRoot;

    public GameObject backToHomeBtn;
    public GameObject gameRuleBtn;

    public UISprite pingLattice;
    public UILabel pingVal;

    public GameObject chatBtn;
    public GameObject btn_roundQuest;
    public GameObject changeTabBtn;
    public GameObject opBtnRoot;
    public UIGrid addBetGroup;
    public GameObject giveUpBtn;
    public CustomUIButton quickNeedBallBtn;
    public CustomUIButton quickDontNeedBallBtn;
    public UILabel quickNeedBallText;
    public UILabel quickDontNeedBallText;
    public GameObject quickNeedBallBtnEffect;
    public GameObject quickDontNeedBallBtnEffect;
    public GameObject autoFollowBtn;
    public GameObject autoFollowSig;
    public UILabel autoFollowText;
    public GameObject addBetBtn;
    public CustomUIButton[] addBetLvBtn;
    public UILabel[] addBetLvLab;
    public GameObject addBetBackBtnBox;
    public GameObject addBetBackBtn;

    public UIGrid allPoolRootGrid;
    public UILabel mainPoolGoldLab;
    public GameObject subPoolRoot;
    public UILabel subPoolGoldLab;

    public GameObject gameStatusTipRoot;
    public UILabel gameStatusLab;

    public GameObject gameFirstTipRoot;
    public UILabel gameFirstLab;

    public Luck25TabBallsAni tableBallAni;
    public Luck25StartBallAni startBallAni;
    public Luck25TableGoldMgr tableGoldMgr;

    /// <summary>
    /// Makes registration happen once and removal happen only after a registration, so repeated
    /// ShowGameMainView calls do not stack duplicate Messenger handlers.
    /// </summary>
    private bool _InitEvent;
    private int _nowRound;
    /// <summary>
    /// Player and table snapshot from the latest to-bet notify. The fire-effect logic in
    /// OnLuckGameNotifyToBet reads the first-max-bet round and seat from them.
    /// </summary>
    private uint _curBetUin;
    private CTFTableData _curBetTabData;
    /// <summary>
    /// Bet notify kept while the table-ball animation plays. BallAniPlayEnd reads it back to finish
    /// that bet once the animation signals its end.
    /// </summary>
    private CTFPlayerPlayerBet _cyrplayerDoBet;
    private CTFGameEndNotify _curEndNotify;
    /// <summary>
    /// Game-end notify kept after ProcessGameEnd. The timed reveal, the win-money pass, the fail
    /// and win panels and the show-ball handler all read results from it after the queue has moved
    /// on.
    /// </summary>
    private CTFGameEndNotify _gameEndDelayNotify;

    //FIRE
    private bool _fireEffect;
    /// <summary>
    /// Table-wide fire object shown while the private _fireEffect flag is true. ToggleFireEffect
    /// switches it, and a clear call (isClear true) turns it off together with every head view's
    /// effect.
    /// </summary>
    public GameObject _FireEffectFair;

    /// <summary>
    /// Set when the game-start countdown begins. Whichever comes first, the countdown reaching 3
    /// seconds or the game-start notify, zeroes both pools and clears the flag, so the pools reset
    /// once per countdown.
    /// </summary>
    private bool _waitStartGame;

    /// <summary>
    /// When set, the local player's turn triggers DelayAutoFollow one second later, which calls
    /// QuickDontNeedBallClick instead of waiting for input. OnLuck25GameStart clears it for each
    /// new game.
    /// </summary>
    private bool _isAutoFollow;
    /// <summary>
    /// Becomes true the first time a to-bet notify carries a nonzero bNeedNotBetFlag, so the toast
    /// in AnimationEndNotifyToBet shows on that change and not on every following turn.
    /// </summary>
    private bool _bNeedNotBetFlag;
    /// <summary>
    /// Makes the ticket tip and the max-win tip appear only for the first game this view instance
    /// sees.
    /// </summary>
    private bool _firstGameTips;

    //通知队列
    private List<CNotifyTFGameNotify> _notifyList = new List<CNotifyTFGameNotify>();

    /// <summary>
    /// Indices into _gameEndDelayNotify.astGameRes in the order the hidden balls are revealed.
    /// GetPlayerPrivateShowOrder builds it, and DelayShowPrivateOneByOne reads it with the count
    /// the timer supplies.
    /// </summary>
    private List<int> lisPlayerPrivateShowOrder;

    public GameObject btnTask;
    public GameObject btnOnlineReward;

    public UISprite ChangeTabBtnText;
    public UILabel ChangeTabBtnTextLabel;

    /// <summary>
    /// True while the local player is not seated, after ReSetGameUI or a leave with reason 1. While
    /// it is true, the change-table button and the menu item ask to enter the room (after a gold
    /// check) instead of switching tables, and pause handling skips the room fetch.
    /// </summary>
    public bool _isStandUp;

    public Signal<string> opsSignal = new Signal<string>();
    public Signal<string, uint> userProfileSignal = new Signal<string, uint>();
    public ChatSideBarUI _chatSideBarUI;
    public IItemModel _itemModel;

    public Signal<string, object> RoundQuestSingal = new Signal<string, object>();

    public GameObject _FailCompareRoot;
    public GameObject _GameEndNotifyTip;
    public UILabel _GameEndNotifyTipLab;
    public GameObject _GameEndNotifyTipSpri;
    public UILabel _GameEndNotifyTipSpriLab;
    public UISprite _GameEndNotifyTipSpriSpri;

    public GameObject _WinCompareRoot;
    public GameObject _WinGameEndNotifyTip;
    public UILabel _WinGameEndNotifyTipLab;
    public GameObject _WinGameEndNotifyTipSpri;
    public UILabel _WinGameEndNotifyTipSpriLab;
    public UISprite _WinGameEndNotifyTipSpriSpri;

    public GameObject _ShowBallBtn;
    public Signal<int> FastBuyGold = new Signal<int>();

    public GameObject _ShowBallRoot;
    public UIGrid _ShowBallGird;
    public UISprite _ShowBallBombSpri;
    public UILabel _ShowBallBombLabel;
    public GameObject _ShowBallBallObj;
    public GameObject _28TipsPanel;
    /// <summary>
    /// Reset to true for each game in ResetGameInfo. ProcessPlayerBet consumes it the first time
    /// the local player's ball sum equals gameRuleMaxPoint, so the tip panel and its sound play at
    /// most once per game.
    /// </summary>
    private bool _28TipsOnceForOneGame;
    /// <summary>
    /// Tracks who first raised to the top stake. 0 means no one is tracked. 1 is set when a to-bet
    /// notify carries no first max bet, so the next notify that does carry one may light the fire.
    /// Any other value is the uin of that player, whose next turn or departure puts the fire out.
    /// </summary>
    private uint firstMaxBetUin;

    /// <summary>
    /// Offset added to a raise button's index to choose its BetList entry and chip sprite.
    /// ResetGameInfo sets it to BBPT_LEFT, whose integer value is 0, so button i then maps to
    /// BetList[i].
    /// </summary>
    private BetBtnPosType mBetBtnPosType;

    /// <summary>
    /// Pairs an astGameRes index with the number of revealed opponents that beat that player.
    /// CompareTo orders by that count, ascending. Any exception, such as the NullReferenceException
    /// from an argument that is not an SPlayerIndex, is rethrown as a plain Exception that keeps
    /// only the message.
    /// </summary>
    private class SPlayerIndex : IComparable
    {
        public int nPlayerIndex;
        public int nPlayerWinOrder;

        public SPlayerIndex(int playerIndex, int playerWinOrder)
        {
            nPlayerIndex = playerIndex;
            nPlayerWinOrder = playerWinOrder;
        }

        public int CompareTo(object obj)
        {
            try
            {
                int returnValue;
                SPlayerIndex spie = obj as SPlayerIndex;
                if (nPlayerWinOrder > spie.nPlayerWinOrder)
                    returnValue = 1;
                else if (nPlayerWinOrder == spie.nPlayerWinOrder)
                    returnValue = 0;
                else
                    returnValue = -1;
                return returnValue;

            }
            catch (Exception except)
            {
                throw (new Exception(except.Message));
            }
        }
    }

    /// <summary>
    /// Values 0, 1 and 2 in declaration order. RefreshBetBtn, AddBetBtnClick and RefreshBetBtnInfo
    /// use the cast integer as the BetList offset.
    /// </summary>
    private enum BetBtnPosType
    {
        BBPT_LEFT,
        BBPT_CENTER,
        BBPT_RIGHT
    }

    /// <summary>
    /// Holder for the chat sidebar, created in Start under the GlobalObject transform and destroyed
    /// in OnDestroy, because it does not sit under this view's hierarchy.
    /// </summary>
    private GameObject _chatUI;

    /// <summary>
    /// The static Instance is set here and cleared in OnDestroy. Code that reaches the view through
    /// it must handle null between scenes.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    public static Luck25GameMainView Instance;

    // Use this for initialization
    void Start()
    {
        // Wires every button. The head-view loop hardcodes three seats and also subscribes to each
        // head's HandleSignal, which OnDestroy unsubscribes.
        UIEventListener.Get(backToHomeBtn).onClick = ShowMenuClick;

        for (int i = 0; i < addBetLvBtn.Length; i++)
        {
            UIEventListener.Get(addBetLvBtn[i].gameObject).onClick = AddBetBtnClick;
        }

        for (int i = 0; i < 3; i++)
        {
            UIEventListener.Get(playerHeadView[i].playerHeadTex.gameObject).onClick = ShowUserProfileClick;
            playerHeadView[i].HandleSignal.AddListener(OnHeadViewHandleSignal);
        }

        UIEventListener.Get(addBetBtn).onClick = AddBetClick;
        UIEventListener.Get(giveUpBtn).onClick = GiveUpClick;
        UIEventListener.Get(changeTabBtn).onClick = ChangeTableClick;
        UIEventListener.Get(addBetBackBtnBox).onClick = AddBetBackClick;
        UIEventListener.Get(gameRuleBtn).onClick = RuleBtnClick;

        UIEventListener.Get(quickNeedBallBtn.gameObject).onClick = QuickNeedBallClick;
        UIEventListener.Get(quickDontNeedBallBtn.gameObject).onClick = QuickDontNeedBallClick;

        UIEventListener.Get(autoFollowBtn).onClick = AutoFollowClick;

        UIEventListener.Get(btnTask).onClick = OnBtnTaskClick;

        UIEventListener.Get(chatBtn).onClick = OnBtnChatClick;
        UIEventListener.Get(_ShowBallBtn).onClick = OnBtnShowBallClick;

        //init chataside
        Pocket3DProjectRoot pocketContainer = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
        // GlobalObject must exist and carry Pocket3DProjectRoot. Otherwise GetComponent is called
        // on a null GameObject and Start throws before the chat sidebar exists.
        Transform trans = pocketContainer.transform;
        _chatUI = new GameObject();
        _chatUI.name = "ChatSideBarUI";
        _chatUI.transform.parent = trans;
        _chatUI.AddComponent<ChatSideBarUI>();
        _chatSideBarUI = _chatUI.GetComponent<ChatSideBarUI>();
        GameObject globalUI = GameObject.Find("UI Root");
        _chatSideBarUI.Initialize(_itemModel, globalUI);

        // Task and chat entry points stay hidden while the tutorial runs. RefreshGameInfo and
        // ResetGameInfo apply the same rule again.
        btnTask.SetActive(!TutorialSystem.GetInstance().IsTutorial);
    }

    /// <summary>
    /// Head views raise "WarningTime" as their bet countdown runs low. This view vibrates the
    /// device for that signal and ignores any other.
    /// </summary>
    private void OnHeadViewHandleSignal(string signal)
    {
        if (signal == "WarningTime")
        {
            GameUtil.Vibrate();
        }
    }

    /// <summary>
    /// Registers the room, give-up and game-notify handlers. The "Event_415" handler feeds the
    /// notify queue, and the others rebuild the table or leave the scene.
    /// </summary>
    private void InitEvnetListener()
    {
        if (!_InitEvent)
        {
            Messenger.AddListener("Event_401", OnChangeTableSuc);
            Messenger.AddListener("Event_402", OnLeaveRoomSuc);
            Messenger.AddListener("Event_403", OnFetchRoomSuc);

            Messenger.AddListener("Event_411", OnGiveUpSuc);
            Messenger<CNotifyTFGameNotify>.AddListener("Event_415", OnLuck25GameDataPush);

            _InitEvent = true;
        }
    }

    /// <summary>
    /// Besides the Messenger handlers, this also detaches both animation end signals and drops
    /// queued notifies, so no handler runs on a destroyed view.
    /// </summary>
    private void RemoveEventListener()
    {
        if (_InitEvent)
        {
            Messenger.RemoveListener("Event_401", OnChangeTableSuc);
            Messenger.RemoveListener("Event_402", OnLeaveRoomSuc);
            Messenger.RemoveListener("Event_403", OnFetchRoomSuc);

            Messenger.RemoveListener("Event_411", OnGiveUpSuc);
            Messenger<CNotifyTFGameNotify>.RemoveListener("Event_415", OnLuck25GameDataPush);

            tableBallAni.aniEndSig.RemoveListener(BallAniPlayEnd);
            startBallAni.aniEndSig.RemoveListener(OnStartPrivateBallEnd);

            _notifyList.Clear();
            _InitEvent = false;
        }
    }

    /// <summary>
    /// Matches the clicked texture against the three heads and dispatches that seat's _playerUin.
    /// </summary>
    private void ShowUserProfileClick(GameObject go)
    {
        for (int i = 0; i < 3; i++)
        {
            if (go == playerHeadView[i].playerHeadTex.gameObject)
            {
                userProfileSignal.Dispatch("Show Profile", playerHeadView[i]._playerUin);
            }
        }
    }

    /// <summary>
    /// Returns Vector3.zero both for an out-of-range index and for a head without the
    /// "PlayerHead/ChatBubbleTag" child, so callers cannot tell those cases from a real position at
    /// the origin.
    /// </summary>
    public Vector3 GetBubbleBindPos(int index)
    {
        if (index >= 0 && index < playerHeadView.Length)
        {
            Transform t = playerHeadView[index].transform.FindChild("PlayerHead/ChatBubbleTag");
            if (t == null)
            {
                Log.E(ELogTag.Luck25, "bubbleTag not found!");
                return Vector3.zero;
            }
            return t.position;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Same lookup as GetBubbleBindPos for the emotion anchor, with the same zero fallback.
    /// </summary>
    public Vector3 GetEmotionBindPos(int index)
    {
        if (index >= 0 && index < playerHeadView.Length)
        {
            Transform t = playerHeadView[index].transform.FindChild("PlayerHead/EmotionTag");
            if (t == null)
            {
                Log.E(ELogTag.Luck25, "emotionTag not found!");
                return Vector3.zero;
            }
            return t.position;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Head transform position for a slot, or zero when the index is out of range.
    /// </summary>
    public Vector3 GetHeadPicPos(int index)
    {
        if (index >= 0 && index < playerHeadView.Length)
        {
            return playerHeadView[index].GetHeadTrans().position;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Entry point when the table screen opens. Notifies that the model buffered before the view
    /// existed are moved into the queue in order, the model's copy is cleared, and the head is
    /// processed. Each handler then pulls the next one through RemoveNowData.
    /// </summary>
    public void ShowGameMainView()
    {
        if (this.luck25Model == null)
        {
            this.luck25Model = DataReader.GetInstance().GetLuck25Model();
        }
        InitEvnetListener();

        RefreshGameInfo();

        if (luck25Model.Luck25NotifyList.Count > 0)
        {
            for (int i = 0; i < luck25Model.Luck25NotifyList.Count; i++)
            {
                _notifyList.Add(luck25Model.Luck25NotifyList[i]);
            }
            luck25Model.Luck25NotifyList.Clear();
            ProcessListData(_notifyList[0]);
        }

        UpdateTaskState();

        ResetCtrlByGameMode();
    }

    /// <summary>
    /// Cancels every delayed method by name and the reveal timer, so none fire on a destroyed
    /// object. "Event_501" is sent with 0 here, while OnBtnChatClick sends 1.
    /// </summary>
    void OnDestroy()
    {
        Log.D(ELogTag.Luck25, "Luck25GameMainView OnDestroy:");
        TitleControl.GetInstance().Destroy();
        RemoveEventListener();

        if (IsInvoking("RefreshWaitCountDown"))
            CancelInvoke("RefreshWaitCountDown");
        if (IsInvoking("RefreshGameStartCountDown"))
            CancelInvoke("RefreshGameStartCountDown");
        if (IsInvoking("DelayShowPrivate"))
            CancelInvoke("DelayShowPrivate");

        if (IsInvoking("DelayShowWinMoney"))
            CancelInvoke("DelayShowWinMoney");

        if (IsInvoking("CloseShowBallRoot"))
            CancelInvoke("CloseShowBallRoot");

        if (IsInvoking("OnDelayShowTutorialNewStep4"))
            CancelInvoke("OnDelayShowTutorialNewStep4");

        GameTimer.GetInstance().UnRegister(TimerName);
        _chatSideBarUI = null;

        Messenger<int>.Broadcast("Event_501", 0);

        for (int i = 0; i < 3; i++)
        {
            playerHeadView[i].HandleSignal.RemoveListener(OnHeadViewHandleSignal);
        }

        if (_chatUI)
        {
            Destroy(_chatUI);
        }

        Instance = null;
    }

    /// <summary>
    /// Rebuilds the whole table from the model. It runs when the screen opens, after a room fetch
    /// or table change, and on a wait countdown. TableStatus is set by ProcessListData: 0 on a wait
    /// countdown, 1 on a game-start countdown, 2 on game start. Each status selects one layout
    /// below.
    /// </summary>
    private void RefreshGameInfo()
    {
        _isStandUp = false;
        ChangeTabBtnText.spriteName = "btn_text_huanzhuo";
        ChangeTabBtnTextLabel.text = "换桌";
        ChangeTabBtnText.MakePixelPerfect();

        btnTask.SetActive(!TutorialSystem.GetInstance().IsTutorial);
        chatBtn.SetActive(!TutorialSystem.GetInstance().IsTutorial);
        _FailCompareRoot.SetActive(false);
        _WinCompareRoot.SetActive(false);
        CTFTableData tableData = luck25Model.GetCTFTableData();
        List<uint> list = new List<uint>();
        for (int i = 0; i < tableData.astPlayer.Length; i++)
        {
            list.Add(tableData.astPlayer[i].dwUin);
        }

        // Asks for titles of every uin in astPlayer, empty slots included, in one request.
        GameSvrLogic.Instance().BatchGetPlayerTitle(GameInfo.Instance().Uin, list);

        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        TPVPMatchCfg roomCfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(luck25Model.RoomCfg.ID);
        // Everything below needs both the game config and the room config. If either is missing,
        // the screen keeps whatever it showed before.
        if (gameConfig != null && roomCfg != null)
        {
            RefreshNowRound();

            // Drops the first four characters of the configured room name. A name shorter than
            // four characters makes Substring throw.
            matchLab.text = roomCfg.Name.Substring(4);
            // Fills the raise labels from BetList[0] upward with no offset, so BetList needs at
            // least as many entries as there are labels. RefreshBetBtnInfo later relabels them
            // using mBetBtnPosType.
            for (int i = 0; i < addBetLvLab.Length; i++)
            {
                addBetLvLab[i].text = string.Format("[b]{0}[-]", PlayerDataUtil.MoneyToString(gameConfig.BetList[i],4));
            }
            _nowRound = luck25Model.RoundIdx;

            for (int i = 0; i < maxPlayerNum; i++)
            {
                CTFPlayerInfo adverInfo = luck25Model.GetPlayerBySeat(i);
                int posIdx = luck25Model.GetPlayerPosIndx(i);
                if (adverInfo != null)
                {
                    playerHeadView[posIdx].ShowPlayerHead(adverInfo);
                    playerHeadView[posIdx].RefreshPlayerStatus(LUCK25_PLAYERSTATUS.LUCK25_STATE_CLEAR, true);
                    playerHeadView[posIdx].RefreshPlayerWinMoney(0);

                    playerHeadView[posIdx].RefreshPlayerHandGold(0);
                    // Local player at a running table (status 2) with bStatus 0 or 3, where 3 is
                    // what GiveUpClick writes. The buttons are hidden, the head is masked and the
                    // first-tip text is shown in place of play controls.
                    if (adverInfo.dwUin == GameInfo.Instance().Uin && luck25Model.TableStatus == 2)
                    {
                        if (adverInfo.bStatus == 0 || adverInfo.bStatus == 3)
                        {
                            Log.D(ELogTag.Luck25,
                                "111RefreshGameInfo TabStatus:" + luck25Model.TableStatus + ", Uin:" +
                                adverInfo.dwUin);
                            RefreshOptBtnStatus(0);

                            gameFirstTipRoot.SetActive(true);
                            string tip = ConfigManager.GetInstance().GetLanguage("#91028");
                            gameFirstLab.text = tip;
                            playerHeadView[posIdx].SetPlayerHeadMask(true);
                        }
                    }
                    // Auto-follow is hidden on every seat pass. AnimationEndNotifyToBet decides
                    // whether it reappears.
                    autoFollowBtn.SetActive(false);
                    Log.D(ELogTag.Luck25,
                        "222RefreshGameInfo adObj.bStatus:" + adverInfo.bStatus + ", Uin:" + adverInfo.dwUin +
                        ",chCurBetIndex:" + luck25Model.GetCTFTableData().chCurBetIndex);
                    // bStatus 2 marks the seat whose bet countdown runs, counted from StartTime.
                    // For the local player, luck25 mode with chCurBetIndex -1 (no stake set yet)
                    // gets the first-bet layout 1. Every other case gets the follow layout 2.
                    if (adverInfo.bStatus == 2)
                    {
                        playerHeadView[posIdx].StartBetCountDown(luck25Model.StartTime,
                            (int) gameConfig.dwGameBetCountDownTime);
                        if (adverInfo.dwUin == GameInfo.Instance().Uin)
                        {
                            gameFirstTipRoot.SetActive(false);
                            playerHeadView[posIdx].SetPlayerHeadMask(false);

                            if ((luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25) && luck25Model.GetCTFTableData().chCurBetIndex == -1)
                            {
                                RefreshOptBtnStatus(1);
                            }
                            else
                            {
                                RefreshOptBtnStatus(2);
                            }
                        }
                    }
                    else if (adverInfo.bStatus == 1)
                    {
                        if (adverInfo.dwUin == GameInfo.Instance().Uin)
                        {
                            RefreshOptBtnStatus(0);
                            gameFirstTipRoot.SetActive(false);
                            playerHeadView[posIdx].SetPlayerHeadMask(false);
                            playerHeadView[posIdx].ResetBetCountDown();
                        }
                        else
                        {
                            playerHeadView[posIdx].ResetBetCountDown();
                        }
                    }
                    else
                    {
                        playerHeadView[posIdx].ResetBetCountDown();
                    }
                }
                else
                {
                    playerHeadView[posIdx].ClosePlyaerHead();
                }
            }

            // Wait phase. Only the wait countdown runs, the start countdown is cancelled, and
            // changing tables is allowed except in the tutorial.
            if (luck25Model.TableStatus == 0)
            {
                RefreshOptBtnStatus(0);
                allPoolRootGrid.gameObject.SetActive(false);
                if (TutorialSystem.GetInstance().IsGuideGame)
                {
                    gameStatusTipRoot.SetActive(false);
                }
                else
                {
                    gameStatusTipRoot.SetActive(true);
                }

                if (TutorialSystem.GetInstance().IsTutorial)
                {
                    changeTabBtn.SetActive(false);
                }
                else
                {
                    changeTabBtn.SetActive(true);
                }
                string tip = ConfigManager.GetInstance().GetLanguage("#91019", string.Empty);
                gameStatusLab.text = tip;
                _FailCompareRoot.SetActive(false);
                _WinCompareRoot.SetActive(false);

                tableBallRoot.SetActive(false);
                gameStartSigRoot.SetActive(true);
                gameFirstTipRoot.SetActive(false);
                if (IsInvoking("RefreshGameStartCountDown"))
                    CancelInvoke("RefreshGameStartCountDown");
                // Ticks every 0.5 s starting now. RefreshWaitCountDown cancels itself when the
                // remaining time reaches 0.
                if (!IsInvoking("RefreshWaitCountDown"))
                    InvokeRepeating("RefreshWaitCountDown", 0f, 0.5f);
            }
            else if (luck25Model.TableStatus == 1)
            {
                RefreshOptBtnStatus(0);
                allPoolRootGrid.gameObject.SetActive(false);
                changeTabBtn.SetActive(false);
                gameStatusTipRoot.SetActive(true);

                tableBallRoot.SetActive(false);
                gameStartSigRoot.SetActive(true);
                gameFirstTipRoot.SetActive(false);

                if (!IsInvoking("RefreshGameStartCountDown"))
                    InvokeRepeating("RefreshGameStartCountDown", 0f, 0.5f);
            }
            else if (luck25Model.TableStatus == 2)
            {
                tableGoldMgr.ResetTableGold();
                allPoolRootGrid.gameObject.SetActive(luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25);
                changeTabBtn.SetActive(false);
                gameStatusTipRoot.SetActive(false);

                tableBallRoot.SetActive(true);
                gameStartSigRoot.SetActive(false);
                Log.D(ELogTag.Luck25, "RefreshGameInfo Create Pool Gold:" +(luck25Model.MainPoolGoldNum+luck25Model.SubPoolGoldNum).ToString());
                if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
                {
                    tableGoldMgr.RandCreatePoolGold(luck25Model);
                }
            }
            else if (luck25Model.TableStatus == 3)
            {
                RefreshOptBtnStatus(0);
                allPoolRootGrid.gameObject.SetActive(luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25);
                changeTabBtn.SetActive(false);
                gameStatusTipRoot.SetActive(false);

                tableBallRoot.SetActive(true);
                gameStartSigRoot.SetActive(false);
            }

            RefreshPoolGold();
            RefreshTableBall();
            // A clear call (isClear true) stops the fire music if it plays, hides all fire effects
            // and resets firstMaxBetUin, because a rebuilt table cannot know the earlier fire
            // state.
            ToggleFireEffect(false, true);
        }
    }

    /// <summary>
    /// Standing layout after the local player lost the seat. A fake seat-0 entry with the pocket
    /// coin count is added to the model so the local head still shows. The change-table button
    /// becomes the start button.
    /// </summary>
    private void ReSetGameUI()
    {
        Log.D(ELogTag.Luck25, "ReSetGameUI called");
        _isStandUp = true;
        ChangeTabBtnText.spriteName = "btn_text_start";
        ChangeTabBtnText.MakePixelPerfect();
        ChangeTabBtnTextLabel.text = "开始";
        RefreshNowRound();
        if (luck25Model.RoomCfg != null)
        {
            nowRoundLab.gameObject.SetActive(true);
            nowRoundLab.text = luck25Model.RoomCfg.Name;
            betRangeTopLab.text = "最少携带：" + PlayerDataUtil.GetItemCountString(luck25Model.RoomCfg.EntryFee);
        }

        PlayerModel playerModel = DataReader.GetInstance().GetPlayerModel();
        if (playerModel != null)
        {
            CTFPlayerInfo playerObj = new CTFPlayerInfo();
            playerObj.dwUin = GameInfo.Instance().Uin;
            playerObj.bSeatNum = 0;
            playerObj.llCoinNum = playerModel.PlayerPocketInfo.llCoin64;
            luck25Model.AddFakePlayer(playerObj);
        }

        for (int i = 0; i < maxPlayerNum; i++)
        {
            CTFPlayerInfo adverInfo = luck25Model.GetPlayerBySeat(i);
            int posIdx = luck25Model.GetPlayerPosIndx(i);
            if (adverInfo != null)
            {
                playerHeadView[posIdx].ShowPlayerHead(adverInfo);
                playerHeadView[posIdx].RefreshPlayerStatus(LUCK25_PLAYERSTATUS.LUCK25_STATE_CLEAR, true);
                playerHeadView[posIdx].RefreshPlayerWinMoney(0);

                playerHeadView[posIdx].RefreshPlayerHandGold(0);
                playerHeadView[posIdx].ResetBetCountDown();
            }
            else
            {
                playerHeadView[posIdx].ClosePlyaerHead();
            }
        }

        RefreshOptBtnStatus(0);
        allPoolRootGrid.gameObject.SetActive(false);
        nowRoundLab.gameObject.SetActive(false);
        changeTabBtn.SetActive(true);
        autoFollowBtn.SetActive(false);
        _FailCompareRoot.SetActive(false);
        _WinCompareRoot.SetActive(false);

        gameStatusTipRoot.SetActive(false);

        tableBallRoot.SetActive(false);
        gameStartSigRoot.SetActive(true);
        gameFirstTipRoot.SetActive(false);
        _ShowBallRoot.SetActive(false);

        startBallAni.ResetBallPos();
        tableGoldMgr.ResetTableGold();

        RefreshPoolGold();
        RefreshTableBall();
        ToggleFireEffect(false, true);
    }

    /// <summary>
    /// Only bShow true changes anything, showing the back button and its hit box. Calls with false
    /// leave them as set elsewhere.
    /// </summary>
    private void ShowNeedAndDontBall(float fXpos, bool bShow)
    {
        if (bShow)
        {
            addBetBackBtn.SetActive(true);
            addBetBackBtnBox.SetActive(true);
        }
    }

    void OnDelayShowTutorialNewStep4()
    {
    }

    /// <summary>
    /// Sets the play buttons for one of three layouts. 0 hides them for a turn that is not ours. 1
    /// is our first bet, where "don't need" is disabled. 2 is a following turn. Every layout first
    /// recomputes the raise buttons and hides the raise group and the button effects.
    /// </summary>
    public void RefreshOptBtnStatus(int status)
    {
        RefreshBetBtn();
        addBetGroup.gameObject.SetActive(false);
        quickNeedBallBtnEffect.SetActive(false);
        quickDontNeedBallBtnEffect.SetActive(false);

        if (status == 0)
        {
            opBtnRoot.SetActive(false);
            CTFGameConfig tfConfig = luck25Model.GetTFGameConfigData();
            CTFTableData tabData = luck25Model.GetCTFTableData();
            int needGold = 0;
            if (tfConfig != null && tabData != null)
            {
                // Stake shown on the buttons. Example: BetList [10, 20, 50, 100, 200],
                // chCurBetIndex 2 and no pick (-1) gives 50. A pick of 3 gives 100. An index
                // outside bBetCount leaves 0.
                if (choiceAddBetIndex == -1)
                {
                    if (tabData.chCurBetIndex >= 0 && tabData.chCurBetIndex < tfConfig.bBetCount && tfConfig.BetList != null)
                        needGold = tfConfig.BetList[tabData.chCurBetIndex];
                }
                else
                {
                    if (choiceAddBetIndex >= 0 && choiceAddBetIndex < tfConfig.bBetCount)
                    {
                        if (tfConfig.BetList != null)
                            needGold = tfConfig.BetList[choiceAddBetIndex];
                    }
                    else
                    {
                        needGold = 0;
                    }
                }
            }
            CTFPlayerInfo myInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);

            if (myInfo != null && tabData != null)
            {
                // Uses <= so a coin count exactly equal to the stake already shows "allin". When
                // bNeedNotBetFlag is nonzero the text is left unchanged.
                if (myInfo.llCoinNum <= needGold && tabData.bNeedNotBetFlag == 0)
                {
                    ResetNeedBallBtnState(string.Format("allin"), true);
                }
                else if (tabData.bNeedNotBetFlag == 0)
                {
                    ResetNeedBallBtnState(PlayerDataUtil.MoneyToString(needGold,4));
                }
            }
        }
        else if (status == 1)
        {
            opBtnRoot.SetActive(true);
            giveUpBtn.SetActive(true);
            addBetBtn.SetActive(luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25);
            quickNeedBallBtn.gameObject.SetActive(true);
            quickNeedBallBtn.SetButtonEnable(true);
            quickDontNeedBallBtn.gameObject.SetActive(true);
            quickDontNeedBallBtn.SetButtonEnable(false);
            autoFollowBtn.SetActive(false);
            addBetGroup.gameObject.SetActive(false);
            ShowNeedAndDontBall(0f, false);

            int needGold = 0;
            // The first bet always starts from the lowest stake, index 0. The player can still
            // raise through the raise group before confirming.
            choiceAddBetIndex = 0;
            CTFGameConfig tfConfig = luck25Model.GetTFGameConfigData();
            CTFTableData tabData = luck25Model.GetCTFTableData();
            if (tfConfig != null && tabData != null)
            {
                if (choiceAddBetIndex >= 0 && choiceAddBetIndex < tfConfig.bBetCount)
                {
                    if (tfConfig.BetList != null)
                        needGold = tfConfig.BetList[choiceAddBetIndex];
                }
                else
                {
                    needGold = 0;
                }
            }
            ResetNeedBallBtnState(PlayerDataUtil.MoneyToString(needGold,4));
            addBetBackBtn.SetActive(false);
            addBetBackBtnBox.SetActive(false);
        }
        else if (status == 2)
        {
            if (luck25Model.RoundIdx == 1)
            {
                //第一轮不能 => 不加注
                quickDontNeedBallBtn.SetButtonEnable(false);
            }
            else
            {
                quickDontNeedBallBtn.SetButtonEnable(true);
            }
            opBtnRoot.SetActive(true);
            giveUpBtn.SetActive(true);
            addBetBackBtn.SetActive(false);
            addBetBackBtnBox.SetActive(false);

            CTFGameConfig tfConfig = luck25Model.GetTFGameConfigData();
            CTFTableData tabData = luck25Model.GetCTFTableData();
            int needGold = 0;
            bool bContinue = true;
            if (tfConfig != null && tabData != null)
            {
                if (choiceAddBetIndex == -1)
                {
                    if (tabData.chCurBetIndex >= 0 && tabData.chCurBetIndex < tfConfig.bBetCount)
                    {
                        if (tfConfig.BetList != null)
                            needGold = tfConfig.BetList[tabData.chCurBetIndex];
                    }
                    else
                    {
                        needGold = 0;
                    }
                }
                else
                {
                    if (choiceAddBetIndex >= 0 && choiceAddBetIndex < tfConfig.bBetCount)
                    {
                        if (tfConfig.BetList != null)
                            needGold = tfConfig.BetList[choiceAddBetIndex];
                    }
                    else
                    {
                        needGold = 0;
                    }
                }
                // Raising is impossible when the table stake is already the top entry, or when it
                // is index 2 during rounds 1 and 2. With bBetCount 5, index 4 blocks raises in any
                // round and index 2 blocks them before round 3.
                if (tabData.chCurBetIndex == tfConfig.bBetCount - 1
                    || luck25Model.RoundIdx < 3 && tabData.chCurBetIndex == 2)
                {
                    bContinue = false;
                }
            }
            quickNeedBallBtn.gameObject.SetActive(true);
            quickDontNeedBallBtn.gameObject.SetActive(true);

            CTFPlayerInfo myInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);
            if (myInfo != null && tfConfig != null && tabData != null)
            {
                // Sums every ball the local player holds from index 0, unlike the end-game totals
                // that start at 1 and add the hidden ball separately.
                int myTotalBall = 0;
                for (int i = 0; i < myInfo.bBallCount; i++)
                {
                    if (myInfo.szBall == null)
                        break;
                    myTotalBall += myInfo.szBall[i];
                }

                int otherNeedBall = 0;
                if (tabData.szBall != null)
                {
                    // szBall[0] of the table is the ball a "need" action would add. The need
                    // button is enabled only if the local total plus that ball stays at or under
                    // gameRuleMaxPoint; a local total of 18 with a table ball of 5 gives 23
                    // against that limit.
                    otherNeedBall = tabData.szBall[0];
                }
                // With no coins left, the pick is pinned to the table index and the amount texts
                // are hidden, because the player can only pass or take a ball at the current
                // stake.
                if (myInfo.llCoinNum == 0L)
                {
                    choiceAddBetIndex = luck25Model.GetCTFTableData().chCurBetIndex;
                    addBetBtn.SetActive(false);
                    ResetNeedBallBtnState(string.Empty, false);
                }
                else if (myInfo.llCoinNum <= needGold && tabData.bNeedNotBetFlag == 0)
                {
                    addBetBtn.SetActive(false);
                    ShowNeedAndDontBall(0f, false);
                    ResetNeedBallBtnState(string.Format("allin"), true);
                }
                else if (tabData.bNeedNotBetFlag == 0)
                {
                    if (bContinue)
                    {
                        addBetBtn.SetActive(luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25);
                        RefreshBetBtn();
                    }
                    else
                    {
                        addBetBtn.SetActive(false);
                    }
                    
                    ShowNeedAndDontBall(0f, false);
                    ResetNeedBallBtnState(PlayerDataUtil.MoneyToString(needGold,4));
                }
                else
                {
                    choiceAddBetIndex = luck25Model.GetCTFTableData().chCurBetIndex;
                    addBetBtn.SetActive(false);
                    ResetNeedBallBtnState(string.Empty, false);
                }
                quickNeedBallBtn.SetButtonEnable(myTotalBall + otherNeedBall <= Luck25PlayerHeadView.gameRuleMaxPoint);

                // A local total already above the limit triggers the bomb display on the local
                // player's head slot.
                if (myTotalBall > Luck25PlayerHeadView.gameRuleMaxPoint)
                {
                    int posIdx = luck25Model.GetPlayerPosIndx(myInfo.bSeatNum);
                    playerHeadView[posIdx].PlayerAllTotalBomb();
                }
            }
        }
    }

    /// <summary>
    /// Sends the leave request directly. Success returns as "Event_402" to OnLeaveRoomSuc, which
    /// clears the players and loads the home scene.
    /// </summary>
    void BackToHomeClick(GameObject go)
    {
        GameSvrLogic.Instance().ReqTFUserLeaveRoom(luck25Model.RoomId);
    }

    /// <summary>
    /// Opens the in-game menu with two items. Both check whether the local player is still in a
    /// game, because leaving or switching then needs a confirmation dialog or is refused.
    /// </summary>
    void ShowMenuClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false);
        MenuController menu = MenuController.GetInstance();

        Dictionary<string, Action> btns = new Dictionary<string, Action>();
        // A standing player re-enters the room if gold allows. A seated player still in the game
        // only gets a dialog. Anyone else confirms and then switches tables.
        btns.Add("Menu_Btn_Changing_tables", () =>
        {
            if (_isStandUp)
            {
                if (IsGoldEnough())
                {
                    GameSvrLogic.Instance().ReqTFUserEnterRoom(luck25Model.RoomId);
                }
            }
            else if (luck25Model.IsPlayerInGame(GameInfo.Instance().Uin))
            {
                MessageManager.GetInstance().Dialog("#91015");
            }
            else
            {
                MessageManager.GetInstance().Dialog("#91031", delegate { GameSvrLogic.Instance().ReqTFUserSwitchTable(luck25Model.RoomId); }, delegate { });
            }
        });

        btns.Add("Menu_Btn_Exit", () =>
        {
            if (luck25Model.IsPlayerInGame(GameInfo.Instance().Uin))
            {
                MessageManager.GetInstance().Dialog("#91016", delegate
                {
                    GameSvrLogic.Instance().ReqTFUserLeaveRoom(luck25Model.RoomId);
                }
                    , delegate
                    {
                    }
                    );
            }
            else
            {
                GameSvrLogic.Instance().ReqTFUserLeaveRoom(luck25Model.RoomId);
            }
        });
        menu.InitImageMenuItem(btns);
        menu.ShowMenu();
    }


    /// <summary>
    /// Loads HomeScene only while the Luck25Scene is loaded, so a late reply after a scene change
    /// does not reload anything.
    /// </summary>
    private void OnLeaveRoomSuc()
    {
        luck25Model.ClearPlayerInfo();
        if (Application.loadedLevelName == "Luck25Scene")
        {
            ToggleFireEffect(false, true);
            SceneManager.GetInstance().LoadLevel("HomeScene");
        }
    }


    /// <summary>
    /// The fetched room state replaces everything in flight. Pending end-game reveals and queued
    /// notifies are dropped before the table is rebuilt from the model.
    /// </summary>
    private void OnFetchRoomSuc()
    {
        if (IsInvoking("DelayShowPrivate"))
            CancelInvoke("DelayShowPrivate");

        if (IsInvoking("DelayShowWinMoney"))
            CancelInvoke("DelayShowWinMoney");

        GameTimer.GetInstance().UnRegister(TimerName);
        _notifyList.Clear();
        RefreshGameInfo();
    }

    /// <summary>
    /// Same reset as OnFetchRoomSuc, for the reply to a table switch.
    /// </summary>
    private void OnChangeTableSuc()
    {
        if (IsInvoking("DelayShowPrivate"))
            CancelInvoke("DelayShowPrivate");

        if (IsInvoking("DelayShowWinMoney"))
            CancelInvoke("DelayShowWinMoney");

        GameTimer.GetInstance().UnRegister(TimerName);
        _notifyList.Clear();
        RefreshGameInfo();
    }

    /// <summary>
    /// Handles whose turn it is and drives the fire effect. A notify with no first max bet (round 0
    /// or seat -1) sets firstMaxBetUin to the marker 1. The next notify with a seat while the
    /// marker is 1 records that player's uin and lights the fire once. When the turn returns to
    /// that seat, the fire goes out and tracking resets to 0. No relight follows until a notify
    /// without a first max bet sets the marker again.
    /// </summary>
    void OnLuckGameNotifyToBet(uint uin, CTFTableData tableData)
    {
        _curBetUin = uin;
        _curBetTabData = tableData;
        AnimationEndNotifyToBet(uin, tableData);

        if (_curBetTabData.chFirstMaxBetRound != 0 && _curBetTabData.chFirstMaxBetSeat != -1)
        {
            if (firstMaxBetUin == 1)
            {
                CTFPlayerInfo player = luck25Model.GetPlayerBySeat(_curBetTabData.chFirstMaxBetSeat);
                if (player == null)
                {
                    // The seat named in the notify has no player in the model, so tracking stops
                    // instead of lighting the fire for an empty seat.
                    firstMaxBetUin = 0;
                }
                else
                {
                    firstMaxBetUin = player.dwUin;
                
                    //点燃战火
                    if (!_fireEffect)
                    {
                        _fireEffect = true;
                        Log.D(ELogTag.Luck25,
                            "[jdoe] _curBetTabData.bRoundIdx:" + _curBetTabData.bRoundIdx + " _curBetTabData.chCurBetIndex:" +
                            _curBetTabData.chCurBetIndex
                            + " _curBetTabData.chFirstMaxBetRound:" + tableData.chFirstMaxBetRound
                            + " _curBetTabData.chFirstMaxBetSeat:" + tableData.chFirstMaxBetSeat + " _cueSeatNum: " + luck25Model.GetPlayerByUin(_curBetUin).bSeatNum
                            + " fireEffect change false 2 true");
                        ToggleFireEffect(true);

                        int posIdx = luck25Model.GetPlayerPosIndx(_curBetTabData.chFirstMaxBetSeat);
                        playerHeadView[posIdx].ToggleFireEffect(true);
                    }
                }
            }
            else if (firstMaxBetUin != 0)
            {
                if (tableData.chFirstMaxBetSeat == luck25Model.GetPlayerByUin(_curBetUin).bSeatNum)
                {
                    //熄灭战火
                    if (_fireEffect)
                    {
                        Log.D(ELogTag.Luck25,
                            "[jdoe] _curBetTabData.bRoundIdx:" + _curBetTabData.bRoundIdx + " _curBetTabData.chCurBetIndex:" +
                            _curBetTabData.chCurBetIndex
                            + " _curBetTabData.chFirstMaxBetRound:" + tableData.chFirstMaxBetRound
                            + " _curBetTabData.chFirstMaxBetSeat:" + tableData.chFirstMaxBetSeat + " _cueSeatNum: " + luck25Model.GetPlayerByUin(_curBetUin).bSeatNum
                            + " fireEffect change true 2 false");
                        _fireEffect = false;
                        ToggleFireEffect(false);

                        int posIdx = luck25Model.GetPlayerPosIndx(_curBetTabData.chFirstMaxBetSeat);
                        playerHeadView[posIdx].ToggleFireEffect(false);
                    }

                    firstMaxBetUin = 0;
                }
            }
        }
        else
        {
            //第一次加注
            firstMaxBetUin = 1;
        }

        RemoveNowData();
    }

    /// <summary>
    /// Puts every seat into the bet state, highlighting only the acting uin, and restarts that
    /// seat's countdown from StartTime with the configured bet time. The local player then gets the
    /// first-bet, auto-follow or follow layout.
    /// </summary>
    private void AnimationEndNotifyToBet(uint uin, CTFTableData tableData)
    {
        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        RefreshNowRound();
        _nowRound = luck25Model.RoundIdx;
        for (int i = 0; i < maxPlayerNum; i++)
        {
            CTFPlayerInfo adverInfo = luck25Model.GetPlayerBySeat(i);
            int posIdx = luck25Model.GetPlayerPosIndx(i);
            if (adverInfo != null && gameConfig != null)
            {
                playerHeadView[posIdx].RefreshPlayerStatus(LUCK25_PLAYERSTATUS.LUCK25_STATE_BET,
                    adverInfo.dwUin == uin);
                if (adverInfo.dwUin == uin)
                {
                    playerHeadView[posIdx].StartBetCountDown(luck25Model.StartTime,
                        (int) gameConfig.dwGameBetCountDownTime);
                    playerHeadView[posIdx].SetBetAndPassBallStatus(BetStatus.STATUS_NONE, false, false);
                    // Shows the all-in mark on the acting seat when its coin count is 0.
                    playerHeadView[posIdx].SetAllInSigShow(adverInfo.llCoinNum == 0L);
                }
            }
        }

        if (!_bNeedNotBetFlag && tableData.bNeedNotBetFlag != 0)
        {
            _bNeedNotBetFlag = true;
            if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
            {
                MessageManager.GetInstance().Toast("#91017");
            }
        }
        RefreshTableBall();
        Log.D(ELogTag.Luck25, "AnimationEndNotifyToBet uin:{0} chCurBetIndex:{1}", uin, tableData.chCurBetIndex);
        // Our turn clears any earlier raise pick. Luck25 mode with no stake set yet gets the
        // first-bet layout. Otherwise auto-follow passes one second later, or the follow layout is
        // shown.
        if (uin == GameInfo.Instance().Uin)
        {
            choiceAddBetIndex = -1;
            if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25 && tableData.chCurBetIndex == -1)
            {
                RefreshOptBtnStatus(1);
                autoFollowBtn.SetActive(false);
            }
            else if (_isAutoFollow)
            {
                Invoke("DelayAutoFollow", 1f);
                autoFollowBtn.SetActive(luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25);
            }
            else
            {
                RefreshOptBtnStatus(2);
                autoFollowBtn.SetActive(false);
            }
        }
        else
        {
            RefreshOptBtnStatus(0);
            // While someone else acts after round 1, the auto-follow toggle is offered only if we
            // are still in the game, meaning bStatus is neither 0 nor the value 3 that GiveUpClick
            // writes.
            if (luck25Model.RoundIdx > 1)
            {
                CTFPlayerInfo myPlayerInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);
                if (myPlayerInfo != null && myPlayerInfo.bStatus != 3 && myPlayerInfo.bStatus != (byte)0)
                {
                    autoFollowBtn.SetActive(luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25);
                    RefreshAutoFollowStatus(_isAutoFollow);
                }
            }
        }
    }

    /// <summary>
    /// Called one second after our turn starts with auto-follow on. It takes the same path as
    /// pressing the "don't need" button.
    /// </summary>
    void DelayAutoFollow()
    {
        QuickDontNeedBallClick(null);
    }

    /// <summary>
    /// Instantiates the rule panel prefab each time it is clicked. A missing asset simply does
    /// nothing.
    /// </summary>
    void RuleBtnClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false);
        string rulePath = "Luck25RulePanel";
        Asset res = AssetManager.GetInstance().LoadAsset(rulePath, eAssetType.UIPrefab);
        if (res == null || res.Value == null)
        {
            return;
        }
        GameObject rule = (GameObject) res.Instantiate();
        rule.name = rulePath;

        Luck25RulePanel rulePanel = rule.GetComponent<Luck25RulePanel>();
        rulePanel.SetRuleType(this.luck25Model.GameMode);
        rulePanel.Show(false);
    }

    /// <summary>
    /// Turns a raise-button press into a stake pick. choiceAddBetIndex is the button index plus the
    /// mBetBtnPosType offset; button 2 with offset 0 picks BetList[2], shown on both quick buttons.
    /// Switching each text object off and on restarts its Animation so the new amount flashes.
    /// </summary>
    void AddBetBtnClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false);
        for (int i = 0; i < addBetLvBtn.Length; i++)
        {
            if (go == addBetLvBtn[i].gameObject)
            {
                choiceAddBetIndex = i + (int)mBetBtnPosType;
                CTFGameConfig tfConfig = luck25Model.GetTFGameConfigData();
                if (tfConfig != null)
                {
                    int needGold = 0;
                    if (choiceAddBetIndex >= 0 && choiceAddBetIndex < tfConfig.bBetCount && tfConfig.BetList != null)
                    {
                        needGold = tfConfig.BetList[choiceAddBetIndex];
                    }
                    ResetNeedBallBtnState(PlayerDataUtil.MoneyToString(needGold,4));

                    Animation anim1 = quickNeedBallText.GetComponent<Animation>();
                    anim1.enabled = true;
                    anim1.gameObject.SetActive(false);
                    anim1.gameObject.SetActive(true);

                    Animation anim2 = quickDontNeedBallText.GetComponent<Animation>();
                    anim2.enabled = true;
                    anim2.gameObject.SetActive(false);
                    anim2.gameObject.SetActive(true);
                }
                break;
            }
        }
        addBetGroup.gameObject.SetActive(false);
        addBetBackBtn.SetActive(false);
        addBetBackBtnBox.SetActive(false);
        // The highlight effects follow whichever quick buttons are currently enabled, cueing the
        // player to confirm the pick.
        quickNeedBallBtnEffect.SetActive(quickNeedBallBtn.GetEnable());
        quickDontNeedBallBtnEffect.SetActive(quickDontNeedBallBtn.GetEnable());
    }

    void QuickNeedBallClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false);
        FollowBet(false);
    }

    void QuickDontNeedBallClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false);
        FollowBet(true);
    }

    void AutoFollowClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false);
        RefreshAutoFollowStatus(!_isAutoFollow);
    }

    /// <summary>
    /// Opens the raise group and enables only reachable, affordable stakes. curCount is how many
    /// steps above the current index are allowed: up to index 2 in tutorial or rounds 1 and 2, up
    /// to index 4 later. In round 3 with index 1, buttons 1 to 4 are eligible. In round 1 with
    /// index -1, buttons 0 to 2 are eligible. Unlike RefreshBetBtn, buttons are indexed without the
    /// mBetBtnPosType offset.
    /// </summary>
    void AddBetClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false);
        addBetGroup.gameObject.SetActive(true);
        int curCount = 2;
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            curCount = 2 - luck25Model.GetCTFTableData().chCurBetIndex;
        }
        else if (luck25Model.RoundIdx < 3)
        {
            curCount = 2 - luck25Model.GetCTFTableData().chCurBetIndex;
        }
        else
        {
            curCount = 4 - luck25Model.GetCTFTableData().chCurBetIndex;
        }

        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        CTFPlayerInfo myInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);

        for (int i = 0; i < addBetLvBtn.Length; i++)
        {
            if (i < luck25Model.GetCTFTableData().chCurBetIndex ||i > luck25Model.GetCTFTableData().chCurBetIndex + curCount)
            {
                addBetLvBtn[i].SetButtonEnable(false);
            }
            else if (gameConfig != null && myInfo != null)
            {
                // A stake is enabled only if BetList[i] does not exceed the local coin count.
                int needCoin = gameConfig.BetList[i];
                if (needCoin <= myInfo.llCoinNum)
                {
                    addBetLvBtn[i].SetButtonEnable(true);
                }
                else
                {
                    addBetLvBtn[i].SetButtonEnable(false);
                }
            }
            else
            {
                addBetLvBtn[i].SetButtonEnable(false);
            }
        }
        addBetGroup.Reposition();
        addBetBackBtn.SetActive(true);
        addBetBackBtnBox.SetActive(true);
    }

    /// <summary>
    /// Same rule as AddBetClick, applied with the mBetBtnPosType offset, to refresh raise buttons
    /// without opening the group. Every layout change calls it through RefreshOptBtnStatus.
    /// </summary>
    private void RefreshBetBtn()
    {
        int curCount = 2;
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            curCount = 2 - luck25Model.GetCTFTableData().chCurBetIndex;
        }
        else if (luck25Model.RoundIdx < 3)
        {
            curCount = 2 - luck25Model.GetCTFTableData().chCurBetIndex;
        }
        else
        {
            curCount = 4 - luck25Model.GetCTFTableData().chCurBetIndex;
        }

        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        CTFPlayerInfo myInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);

        for (int i = 0; i < addBetLvBtn.Length; i++)
        {
            int index = i + (int) mBetBtnPosType;
            if (index < luck25Model.GetCTFTableData().chCurBetIndex ||
                index > luck25Model.GetCTFTableData().chCurBetIndex + curCount)
            {
                addBetLvBtn[i].SetButtonEnable(false);
            }
            else if (gameConfig != null && myInfo != null)
            {
                int needCoin = gameConfig.BetList[index];
                if (needCoin <= myInfo.llCoinNum)
                {
                    addBetLvBtn[i].SetButtonEnable(true);
                }
                else
                {
                    addBetLvBtn[i].SetButtonEnable(false);
                }
            }
            else
            {
                addBetLvBtn[i].SetButtonEnable(false);
            }
        }
    }

    /// <summary>
    /// Marks the local player as status 3 before the server replies. Refresh checks such as
    /// OpenFailPanel and AnimationEndNotifyToBet treat 3 as out of the game. Confirmation arrives
    /// as "Event_411" to OnGiveUpSuc.
    /// </summary>
    void GiveUpClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false);
        CTFPlayerInfo myInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);
        if (myInfo != null)
        {
            myInfo.bStatus = 3;
        }
        GameSvrLogic.Instance().ReqTfUserGiveUp(luck25Model.RoomId);
    }

    /// <summary>
    /// Re-enters the room only when standing and when IsGoldEnough passes. IsGoldEnough may open
    /// fast buy instead. A seated player switches tables with no confirmation.
    /// </summary>
    void ChangeTableClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false);
        if (_isStandUp)
        {
            if (IsGoldEnough())
            {
                GameSvrLogic.Instance().ReqTFUserEnterRoom(luck25Model.RoomId);
            }
        }
        else
        {
            GameSvrLogic.Instance().ReqTFUserSwitchTable(luck25Model.RoomId);
        }
    }

    /// <summary>
    /// Closes the raise group by restoring the layout that fits the table: 1 when no stake is set
    /// yet, otherwise 2.
    /// </summary>
    void AddBetBackClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false);

        if (luck25Model.GetCTFTableData().chCurBetIndex == -1)
        {
            RefreshOptBtnStatus(1);
        }
        else
        {
            RefreshOptBtnStatus(2);
        }
        quickNeedBallBtnEffect.SetActive(quickNeedBallBtn.GetEnable());
        quickDontNeedBallBtnEffect.SetActive(quickDontNeedBallBtn.GetEnable());
    }

    /// <summary>
    /// Applies a bet notify. The acting head is updated at once. A bet that takes a new ball first
    /// animates the table balls toward that player's free ball slot and finishes in BallAniPlayEnd.
    /// A bet without a ball finishes straight away in ProcessPlayerBet.
    /// </summary>
    void OnLuckGamePlayerBetSuc(CTFPlayerPlayerBet playerBet)
    {
        _cyrplayerDoBet = playerBet;
        RefreshOptBtnStatus(0);

        if (IsInvoking("DelayHidPlayerHandGold"))
            CancelInvoke("DelayHidPlayerHandGold");

        CTFTableData tableData = luck25Model.GetCTFTableData();
        if (tableData != null)
        {
            Transform ballToTopTran = null;
            CTFPlayerInfo playerBetInfo = luck25Model.GetPlayerByUin(playerBet.dwUin);
            if (playerBetInfo != null)
            {
                int playerTargetIdx = luck25Model.GetPlayerPosIndx(playerBetInfo.bSeatNum);
                playerHeadView[playerTargetIdx].SyncPlayerInfo(playerBetInfo);

                playerHeadView[playerTargetIdx].RefreshPlayerBallRoot();
                ballToTopTran = playerHeadView[playerTargetIdx].GetValidBallPos();
                playerHeadView[playerTargetIdx].ResetBetCountDown();

                playerHeadView[playerTargetIdx].RefreshPlayerStatus(LUCK25_PLAYERSTATUS.LUCK25_STATE_PASSBALL,
                    playerBet.bNewBall == 0);
                playerHeadView[playerTargetIdx].SetBetAndPassBallStatus(luck25Model.CurBetStatus, playerBet.bNewBall == 0,
                    playerBet.chCurBetIndex == 4);
            }

            Log.D(ELogTag.Luck25, "[jdoe]下注结果： " + "CurBetStatus:" + luck25Model.CurBetStatus + " 是否加注:" + ((luck25Model.CurBetStatus == BetStatus.STATUS_ADD_BET)) 
                + " 当前下注值:" + playerBet.chCurBetIndex
                + " tableData.chFirstMaxBetRound:" + tableData.chFirstMaxBetRound
                + " tableData.chFirstMaxBetSeat:" + tableData.chFirstMaxBetSeat + " iBetNum:" + playerBet.iBetNum + " llCoinNum:" + playerBet.llCoinNum);

            // Our own raise to index 4 lights the fire locally and writes the first-max round and
            // seat into the table data. The next to-bet notify then finds that bet already
            // recorded.
            if ((luck25Model.CurBetStatus == BetStatus.STATUS_ADD_BET) && playerBet.dwUin == GameInfo.Instance().Uin && playerBet.chCurBetIndex == 4)
            {
                _fireEffect = true;
                tableData.chFirstMaxBetRound = (sbyte)tableData.bRoundIdx;
                if (playerBetInfo != null)
                {
                    tableData.chFirstMaxBetSeat = (sbyte)playerBetInfo.bSeatNum;

                    int posIdx = luck25Model.GetPlayerPosIndx(playerBetInfo.bSeatNum);
                    playerHeadView[posIdx].ToggleFireEffect(true);
                }
                Log.D(ELogTag.Luck25, "[jdoe]下注者为自己，并加注到最大额度");

                ToggleFireEffect(true);
            }

            if (playerBet.bNewBall != 0)
            {
                List<GameObject> moveBallObjList = new List<GameObject>();
                List<int> curTableBallList = new List<int>();

                // Collects only the balls the table currently holds, up to the number of sprites,
                // as the animation's inputs.
                for (int i = 0; i < tabBallsSpr.Length; i++)
                {
                    if (i < tableData.bBallCount)
                    {
                        curTableBallList.Add(tableData.szBall[i]);
                        moveBallObjList.Add(tabBallsSpr[i].gameObject);
                    }
                }

                tableBallAni.StartPlayAni(moveBallObjList, curTableBallList, playerBet.bNewBall, ballToTopTran);
                // The listener is added after the animation starts, and BallAniPlayEnd removes it,
                // so each animation finishes one bet.
                tableBallAni.aniEndSig.AddListener(BallAniPlayEnd);
            }
            else
            {
                ProcessPlayerBet(playerBet);
            }
        }
    }

    /// <summary>
    /// Finishes a bet after any ball animation. Round, pool and head are refreshed, bomb and all-in
    /// marks are shown, and the queue moves on.
    /// </summary>
    private void ProcessPlayerBet(CTFPlayerPlayerBet playerBet)
    {
        CTFTableData tableData = luck25Model.GetCTFTableData();
        if (tableData != null)
        {
            RefreshNowRound();
            RefreshPoolGold();

            CTFPlayerInfo playerBetInfo = luck25Model.GetPlayerByUin(playerBet.dwUin);
            if (playerBetInfo != null)
            {
                int playerTargetIdx = luck25Model.GetPlayerPosIndx(playerBetInfo.bSeatNum);
                playerHeadView[playerTargetIdx].RefreshPlayerInfo();
                // While CurBetStatus is all-in, the all-in mark keeps its earlier state, so a bet
                // that leaves coins at 0 under that status does not toggle it again.
                if (luck25Model.CurBetStatus != BetStatus.STATUS_ALLIN)
                {
                    playerHeadView[playerTargetIdx].SetAllInSigShow(playerBet.llCoinNum == 0L);
                }
                playerHeadView[playerTargetIdx].StartMoveHandGold();
                playerHeadView[playerTargetIdx].ShowBombPointSign(playerBet.bIsBomb != 0);
                playerHeadView[playerTargetIdx].RefreshPlayerBall();
                if (playerBet.bIsBomb != 0)
                {
                    playerHeadView[playerTargetIdx].SetBetAndPassBallStatus(BetStatus.STATUS_NONE, false, false);
                    playerHeadView[playerTargetIdx].SetAllInSigShow(false);
                    if (playerBet.dwUin == GameInfo.Instance().Uin)
                    {
                        playerHeadView[playerTargetIdx].PlayerPublicTotalBomb();
                    }
                }

                if (playerBet.dwUin == GameInfo.Instance().Uin)
                {
                    // The same index-0-based sum as in RefreshOptBtnStatus. A total exactly equal
                    // to gameRuleMaxPoint shows the tip, limited to once per game by
                    // _28TipsOnceForOneGame.
                    int myBall = 0;
                    for (int i = 0; i < playerBetInfo.bBallCount; i++)
                    {
                        myBall += playerBetInfo.szBall[i];
                    }
                    if (myBall == Luck25PlayerHeadView.gameRuleMaxPoint)
                    {
                        if (_28TipsOnceForOneGame)
                        {
                            _28TipsPanel.SetActive(true);
                            GameSound.Instance.Play("Luck2528Point", 1.0f, false);
                            _28TipsOnceForOneGame = false;
                        }
                    }
                }
            }
        }
        RemoveNowData();
    }

    /// <summary>
    /// Ends the table-ball animation for the kept bet. The local player's head also runs its
    /// need-ball end effect before the bet is processed and the table balls are redrawn.
    /// </summary>
    private void BallAniPlayEnd()
    {
        tableBallAni.aniEndSig.RemoveListener(BallAniPlayEnd);

        if (_cyrplayerDoBet.dwUin == GameInfo.Instance().Uin)
        {
            CTFPlayerInfo playerBetInfo = luck25Model.GetPlayerByUin(_cyrplayerDoBet.dwUin);
            if (playerBetInfo != null)
            {
                int playerTargetIdx = luck25Model.GetPlayerPosIndx(playerBetInfo.bSeatNum);
                playerHeadView[playerTargetIdx].NeedBallEnd();
            }
        }
        ProcessPlayerBet(_cyrplayerDoBet);

        RefreshTableBall();
    }


    /// <summary>
    /// Starts the game-start countdown. The quest id is passed on, the table is reset for a new
    /// game, the wait countdown is swapped for the start countdown, and pools are marked to be
    /// cleared once RefreshGameStartCountDown reaches 3 seconds.
    /// </summary>
    private void OnGameCountDown(CTFCountDownNotify rspNotify)
    {
        strange.extensions.signal.impl.Signal<string, object> _roundQuestInfoReceiveSignal = RoundQuestSingal;
        Log.D(ELogTag.RoundQuest, "Luck25GameMainView->OnGameCountDown() round quest id=" + rspNotify.iQuestID);
        _roundQuestInfoReceiveSignal.Dispatch("QUEST_SINGAL_CMD_COUNT_DOWN_ROUND_QUEST", rspNotify.iQuestID);

        startBallAni.ResetBallPos();
        gameStatusTipRoot.SetActive(true);
        gameFirstTipRoot.SetActive(false);
        changeTabBtn.SetActive(false);
        RefreshOptBtnStatus(0);

        RefreshNowRound();
        RefreshPoolGold();
        ResetGameInfo();

        if (!IsInvoking("RefreshGameStartCountDown"))
            InvokeRepeating("RefreshGameStartCountDown", 0f, 0.5f);

        if (IsInvoking("RefreshWaitCountDown"))
            CancelInvoke("RefreshWaitCountDown");
        _waitStartGame = true;

        RemoveNowData();
    }

    /// <summary>
    /// Remaining time is the configured start time minus the time elapsed since StartTime, cut to
    /// an int. A config of 10 with 6.4 s elapsed gives 3, which clears the pools if still waiting.
    /// At 0 or below the label is blanked and the repeat stops. Guide games show 0 at once.
    /// </summary>
    private void RefreshGameStartCountDown()
    {
        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        if (gameConfig != null)
        {
            DateTime startTime = TimeHelper.ConvertUtcToDateTime(luck25Model.StartTime);
            DateTime now = TimeHelper.ServerTime();
            TimeSpan tp = now - startTime;
            int time = (int)(gameConfig.dwGameStartCountTime - tp.TotalSeconds);
            if (TutorialSystem.GetInstance().IsGuideGame)
            {
                time = 0;
            }
            string tip = ConfigManager.GetInstance().GetLanguage("#91018", time);
            gameStatusLab.text = tip;

            if (time == 3 && _waitStartGame)
            {
                _waitStartGame = false;
                luck25Model.MainPoolGoldNum = 0;
                luck25Model.SubPoolGoldNum = 0;
                RefreshPoolGold();
            }
            if (time <= 0)
            {
                tip = ConfigManager.GetInstance().GetLanguage("#91018", string.Empty);
                gameStatusLab.text = tip;
                CancelInvoke("RefreshGameStartCountDown");
            }
        }

        // Every tick also stops the wait countdown, because both must not write gameStatusLab at
        // once.
        if (IsInvoking("RefreshWaitCountDown"))
            CancelInvoke("RefreshWaitCountDown");
    }

    /// <summary>
    /// A new wait phase clears table gold and the start-ball positions before rebuilding from the
    /// model. ProcessListData has already set TableStatus to 0.
    /// </summary>
    private void OnLuckGameWaitCountDown(CTFCountDownNotify countDonwNtf)
    {
        tableGoldMgr.ResetTableGold();
        startBallAni.ResetBallPos();
        RefreshGameInfo();

        changeTabBtn.SetActive(true);

        RemoveNowData();
    }

    /// <summary>
    /// Same computation as the start countdown, using dwWaitCountTime. Each tick also zeroes every
    /// seated head's win-money display.
    /// </summary>
    private void RefreshWaitCountDown()
    {
        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        if (gameConfig != null)
        {
            DateTime startTime = TimeHelper.ConvertUtcToDateTime(luck25Model.StartTime);
            DateTime now = TimeHelper.ServerTime();
            TimeSpan tp = now - startTime;
            int time = (int)(gameConfig.dwWaitCountTime - tp.TotalSeconds);
            string tip = ConfigManager.GetInstance().GetLanguage("#91019", time);
            gameStatusLab.text = tip;
            if (time <= 0)
            {
                tip = ConfigManager.GetInstance().GetLanguage("#91019", string.Empty);
                gameStatusLab.text = tip;
                CancelInvoke("RefreshWaitCountDown");
            }
        }

        for (int i = 0; i < maxPlayerNum; i++)
        {
            CTFPlayerInfo adverInfo = luck25Model.GetPlayerBySeat(i);
            int posIdx = luck25Model.GetPlayerPosIndx(i);
            if (adverInfo != null)
            {
                playerHeadView[posIdx].RefreshPlayerWinMoney(0);
            }
        }
    }

    /// <summary>
    /// Starts a new game. Our quest id is passed on, pools are zeroed if the countdown has not done
    /// so, and every player in the table data is marked status 1. The opening ball animation starts
    /// from each head's first ball position. The queue resumes in OnStartPrivateBallEnd.
    /// </summary>
    private void OnLuck25GameStart(CTFGameStartNotify startNotify)
    {
        CTFPlayerInfo myInfo = null;
        for (int i = 0; i < startNotify.bPlayerCount; i++)
        {
            if (startNotify.astPlayer[i].dwUin == GameInfo.Instance().Uin)
            {
                myInfo = startNotify.astPlayer[i];
                break;
            }
        }
        if(myInfo==null)
        {
            Log.D(ELogTag.RoundQuest, "Luck25GameMainView->OnLuck25GameStart() myinfo is null");
        }
        else
        {
            strange.extensions.signal.impl.Signal<string, object> _roundQuestInfoReceiveSignal = RoundQuestSingal;
            Log.D(ELogTag.RoundQuest, "Luck25GameMainView->OnLuck25GameStart() myInfo round quest id=" + myInfo.iQuestID);
            _roundQuestInfoReceiveSignal.Dispatch("QUEST_SINGAL_CMD_GAME_START_ROUND_QUEST", myInfo.iQuestID);
        }
        
        ShowLuckyTaskTips(false);
        _ShowBallRoot.SetActive(false);
        MessageManager.GetInstance().CloseDialog();
        if (_waitStartGame)
        {
            _waitStartGame = false;
            luck25Model.MainPoolGoldNum = 0;
            luck25Model.SubPoolGoldNum = 0;
            ResetGameInfo();
        }
        tableGoldMgr.ResetTableGold();

        _isAutoFollow = false;
        _nowRound = 0;

        gameStatusTipRoot.SetActive(false);

        for (int i = 0; i < luck25Model.GetCTFTableData().bPlayerCount; i++)
        {
            luck25Model.GetCTFTableData().astPlayer[i].bStatus = 1;
        }
        GameSound.Instance.Play("Luck25Opening", 1.0f, false);
        if (IsInvoking("RefreshGameStartCountDown"))
            CancelInvoke("RefreshGameStartCountDown");

        _curBetUin = 0;
        _curBetTabData = null;

        startBallAni.ResetBallPos();
        for (int i = 0; i < maxPlayerNum; i++)
        {
            CTFPlayerInfo adverInfo = luck25Model.GetPlayerBySeat(i);
            int posIdx = luck25Model.GetPlayerPosIndx(i);
            if (adverInfo != null)
            {
                playerHeadView[posIdx].SyncPlayerInfo(adverInfo);
                playerHeadView[posIdx].RefreshPlayerWinMoney(0);

                Transform ballFromTran = playerHeadView[posIdx].GetFirstBallPos();
                playerHeadView[posIdx].StartPlayerBallsInit();
                startBallAni.AddBallAniPara(ballFromTran);
            }
        }
        startBallAni.StartBallGameAni();

        startBallAni.aniEndSig.AddListener(OnStartPrivateBallEnd);

        luck25Model.PassBallNum = 0;

        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        // Runs for the first game seen by this view only: the ticket tip, then 1.5 s later the
        // possible maximum win, then 1.5 s after that the tip is hidden.
        if (gameConfig != null && !_firstGameTips)
        {
            _firstGameTips = true;
            gameFirstTipRoot.SetActive(true);
            string tip = ConfigManager.GetInstance().GetLanguage("#91020", gameConfig.iTicket);
            gameFirstLab.text = tip;
            Invoke("ShowMaybeMaxWinNum", 1.5f);
        }
    }

    void ShowMaybeMaxWinNum()
    {
        long maxNum = CalculateMaybeMaxWinNum();
        string tip = ConfigManager.GetInstance().GetLanguage("#112010001", PlayerDataUtil.MoneyToString(maxNum,4));
        gameFirstLab.text = tip;

        Invoke("HidGameFirstTip", 1.5f);
    }

    /// <summary>
    /// Estimates the largest win as the top stake times the maximum rounds times 3. A top stake of
    /// 200 over 10 rounds gives 6000. It needs bBetCount of at least 1, because it reads
    /// BetList[bBetCount - 1].
    /// </summary>
    private long CalculateMaybeMaxWinNum()
    {
        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        if (gameConfig == null)
        {
            return 0L;
        }
        else
        {
            int maxBet = gameConfig.BetList[gameConfig.bBetCount-1];
            long maybeMaxWinNum = maxBet * gameConfig.iMaxGameRound * 3;
            Log.D(ELogTag.Luck25,"Luck25GameMainView->CalculateMaybeMaxWinNum() maxBet={0}, betCount={1}, maxRound={2}, maybeMaxWinNum={3}",maxBet,gameConfig.bBetCount,gameConfig.iMaxGameRound,maybeMaxWinNum);
            return maybeMaxWinNum;
        }

    }
    /// <summary>
    /// Ends the opening animation. The table balls, base bets and head info are shown, and the pool
    /// appears in luck25 mode. Removing the game-start notify from the queue lets the first to-bet
    /// notify run.
    /// </summary>
    private void OnStartPrivateBallEnd()
    {
        startBallAni.aniEndSig.RemoveListener(OnStartPrivateBallEnd);
        gameStartSigRoot.SetActive(false);
        tableBallRoot.SetActive(true);
        GameSound.Instance.Play("Luck25OpenBall", 1.0f, false);

        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();

        for (int i = 0; i < maxPlayerNum; i++)
        {
            CTFPlayerInfo adverInfo = luck25Model.GetPlayerBySeat(i);
            int posIdx = luck25Model.GetPlayerPosIndx(i);
            if (adverInfo != null)
            {
                playerHeadView[posIdx].RefreshPlayerBall();
                playerHeadView[posIdx].StartAddBaseBet();
                playerHeadView[posIdx].RefreshPlayerInfo();
                if (adverInfo.dwUin == GameInfo.Instance().Uin)
                {
                    playerHeadView[posIdx].StartBallAniEnd();
                }
            }
        }

        Invoke("OnDelayShowTutorialNewStep4", 3f);
        RefreshPoolGold();
        allPoolRootGrid.gameObject.SetActive(luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25);

        RemoveNowData();
    }

    void OnLuck25GameEnd(CTFGameEndNotify endNotify)
    {
        ProcessGameEnd(endNotify);
    }

    /// <summary>
    /// Handles the game-end notify. Our result is looked up and passed to the quest signal even
    /// when null. The notify is kept for the delayed steps, and each result's head is synced and
    /// shows its experience. The reveal sequence starts one second later in DelayShowPrivate. The
    /// queue advances only after DelayShowWinMoney.
    /// </summary>
    void ProcessGameEnd(CTFGameEndNotify endNotify)
    {
        CTFPlayerResInfo tfPlayerResInfo = null;
        for (int i = 0; i < endNotify.bCount; i++)
        {
            if (endNotify.astGameRes[i].dwUin == GameInfo.Instance().Uin)
            {
                tfPlayerResInfo = endNotify.astGameRes[i];
                break;
            }
        }
        if (tfPlayerResInfo == null)
        {
            Log.E(ELogTag.RoundQuest,"Luck25GameMainView->ProcessGameEnd() game end my info is null");
        }
        else
        {
            Log.D(ELogTag.RoundQuest, "Luck25GameMainView->ProcessGameEnd() game end iQuestID={0}, my prize finish={1}",tfPlayerResInfo.iQuestID,tfPlayerResInfo.chHasQuestFinished);
        }
        RoundQuestSingal.Dispatch("QUEST_SINGAL_CMD_GAME_END_ROUND_QUEST", tfPlayerResInfo);
        _gameEndDelayNotify = endNotify;
        for (int i = 0; i < endNotify.bCount; i++)
        {
            CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(endNotify.astGameRes[i].dwUin);
            if (adInfo != null)
            {
                int posIdx = luck25Model.GetPlayerPosIndx(adInfo.bSeatNum);
                if (posIdx != -1)
                {
                    playerHeadView[posIdx].SyncPlayerInfo(adInfo);
                    playerHeadView[posIdx].RefreshPlayerHandGold(0);

                    playerHeadView[posIdx].SetBetAndPassBallStatus(BetStatus.STATUS_NONE, false, false);
                    playerHeadView[posIdx].ResetBetCountDown();

                    playerHeadView[posIdx].RefreshExp(endNotify.astGameRes[i].iExp);
                }
            }
        }
        Invoke("DelayShowPrivate", 1f);

        _curEndNotify = null;
        autoFollowBtn.SetActive(false);
        RefreshOptBtnStatus(0);
        ToggleFireEffect(false, true);
    }

    /// <summary>
    /// Reveals one player's hidden ball. currCount indexes lisPlayerPrivateShowOrder, which gives
    /// the astGameRes index. The head shows the ball with the state from
    /// CheckPlayerPrivateShowState. For the local player, a decided result also plays the bomb or
    /// no-bomb tutorial cue.
    /// </summary>
    private void DelayShowPrivateOneByOne(int currCount,float millisecond=0)
    {
        Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder DelayShowPrivateOneByOne currCount:" + currCount);
        int i = lisPlayerPrivateShowOrder[currCount];
        Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder DelayShowPrivateOneByOne lilisPlayerPrivateShowOrders value:" + i + " uin:" + _gameEndDelayNotify.astGameRes[i].dwUin);
        CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(_gameEndDelayNotify.astGameRes[i].dwUin);
        if (adInfo != null)
        {
            int posIdx = luck25Model.GetPlayerPosIndx(adInfo.bSeatNum);
            if (adInfo != null)
            {
                playerHeadView[posIdx].SyncPlayerInfo(adInfo);

                int iCoinNum = _gameEndDelayNotify.astGameRes[i].iCoinNum;

                eLuck25GameEndState ePrivateShowState = CheckPlayerPrivateShowState(_gameEndDelayNotify, adInfo,
                    _gameEndDelayNotify.astGameRes[i].bHiddenBall, iCoinNum > 0, 0);
                Log.D(ELogTag.Luck25,
                    "CTFGameEndNotify DelayShowPrivate i:" + i + " iCoinNum:" + _gameEndDelayNotify.astGameRes[i].iCoinNum
                    +
                    " dwUin:" + _gameEndDelayNotify.astGameRes[i].dwUin + " bHiddenBall:" +
                    _gameEndDelayNotify.astGameRes[i].bHiddenBall
                    + " iExp:" + _gameEndDelayNotify.astGameRes[i].iExp + " ePrivateShowState:" + ePrivateShowState.ToString());
                playerHeadView[posIdx].ShowPrivateBall(_gameEndDelayNotify.astGameRes[i].bHiddenBall,
                    iCoinNum > 0,
                    ePrivateShowState);

                if (ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_BallCountWin
                    || ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_MaxBallWin
                    ||ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_Lose)
                {
                    int nTfPlayerTotal = 0;
                    int nTfPlayerMaxBallVal = 0;
                    // Public balls start at index 1, because index 0 holds the hidden ball
                    // (ProcessGameShowBall draws index 0 from bHiddenBall). The total is therefore
                    // the public sum plus the revealed hidden ball.
                    for (int j = 1; j < adInfo.bBallCount; j++)
                    {
                        nTfPlayerTotal += adInfo.szBall[j];
                        if (adInfo.szBall[j] > nTfPlayerMaxBallVal)
                            nTfPlayerMaxBallVal = adInfo.szBall[j];
                        Log.D(ELogTag.Luck25,
                        "CTFGameEndNotify DelayShowPrivate j:" + j + " szBall:" + adInfo.szBall[j] + " nTfPlayerMaxBallVal:" + nTfPlayerMaxBallVal);
                    }
                    nTfPlayerTotal += _gameEndDelayNotify.astGameRes[i].bHiddenBall;

                    if (adInfo.dwUin == GameInfo.Instance().Uin)
                    {
                        if (nTfPlayerTotal <= Luck25PlayerHeadView.gameRuleMaxPoint)
                        {
                            playerHeadView[posIdx].PlayerGameEndNoBombTutorial();
                        }
                        else
                        {
                            playerHeadView[posIdx].PlayerGameEndBombTutorial();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts results that carry a hidden ball, that is, players whose ball gets revealed at the
    /// end.
    /// </summary>
    private int IsEndPlayAllRound()
    {
        
        int EndPlayAllRound = 0;
        if (_gameEndDelayNotify!=null)
        {
            for (int i = 0; i < _gameEndDelayNotify.bCount; i++)
            {
                if (_gameEndDelayNotify.astGameRes[i].bHiddenBall > 0)
                    EndPlayAllRound++;
            }
        }
        return EndPlayAllRound;
    }


    /// <summary>
    /// Runs the reveal sequence. The first ball is shown at once. The timer is registered with 1000
    /// ms and a count of n - 1 for the rest, and win money follows after (n - 1) × 1 s + 0.2 s.
    /// With three reveals that is 2.2 s. With none, win money shows at once.
    /// </summary>
    private void DelayShowPrivate()
    {
        if (_gameEndDelayNotify != null)
        {
            lisPlayerPrivateShowOrder = GetPlayerPrivateShowOrder(_gameEndDelayNotify);
            int EndPlayAllRound = lisPlayerPrivateShowOrder.Count;
            RefreshPoolGold();

            if (EndPlayAllRound > 0)
            {
                float showTime = 1f;
                DelayShowPrivateOneByOne(0,0);
                GameTimer.GetInstance().UnRegister(TimerName);

                if (EndPlayAllRound > 1)
                {
                    GameTimer.GetInstance().Register(TimerName,
                        showTime*1000f,
                        EndPlayAllRound - 1,
                        DelayShowPrivateOneByOne);
                }

                float delayTime = 0.2f;
                Invoke("DelayShowWinMoney", (EndPlayAllRound - 1) * showTime + delayTime);
            }
            else
            {
                DelayShowWinMoney();
            }

            GameSound.Instance.Play("7Combo", 1.0f, false);
        }
    }

    /// <summary>
    /// Handles payouts. Each winner gets a gold animation entry and a win mark, and coin totals are
    /// updated. Winners fly gold in descending order, then the fail panel is evaluated and the
    /// game-end notify finally leaves the queue.
    /// </summary>
    private void DelayShowWinMoney()
    {
        Log.D(ELogTag.Luck25,"DelayShowWinMoney");
        if (_gameEndDelayNotify != null)
        {
            int EndPlayAllRound = IsEndPlayAllRound();

            List<WinAniData> aniList = new List<WinAniData>();
            for (int i = 0; i < _gameEndDelayNotify.bCount; i++)
            {
                CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(_gameEndDelayNotify.astGameRes[i].dwUin);
                if (adInfo != null)
                {
                    int posIdx = luck25Model.GetPlayerPosIndx(adInfo.bSeatNum);
                    if (adInfo != null)
                    {
                        playerHeadView[posIdx].SyncPlayerInfo(adInfo);

                        if (_gameEndDelayNotify.astGameRes[i].iCoinNum > 0)
                        {
                            WinAniData data = new WinAniData();
                            data.dwUin = _gameEndDelayNotify.astGameRes[i].dwUin;
                            data.index = posIdx;
                            data.nWinGold = _gameEndDelayNotify.astGameRes[i].iCoinNum;
                            data.dstPos = playerHeadView[posIdx].GetHeadTrans();
                            aniList.Add(data);

                            playerHeadView[posIdx].SetWinSigShow(true);
                            // Slot 0 triggers OpenWinPanel, which only acts on the local player's
                            // own winning result.
                            if (posIdx == 0)
                            {
                                OpenWinPanel();
                            }

                            //金币飞向头像后更新头像金币数
                            playerHeadView[posIdx].RefreshPlayerMoney(adInfo.llCoinNum);
                        }
                        else
                        {
                            playerHeadView[posIdx].RefreshPlayerInfo();
                        }
                    }
                }
            }
            // Largest win first: entries with 300 and 120 are sorted as 300, 120.
            aniList.Sort((WinAniData obj1, WinAniData obj2) =>
            {
                if (obj1.nWinGold < obj2.nWinGold)
                    return 1;
                if (obj1.nWinGold > obj2.nWinGold)
                    return -1;
                else
                    return 0;
            });
            tableGoldMgr.GoldFlyToWiner(aniList);
            OpenFailPanel();

            RemoveNowData();
        }
    }

    /// <summary>
    /// Shows loss details while we are still in the game (bStatus not 0 or 3). For ourselves,
    /// losing with a revealed ball opens the fail root. For opponents, the tie-break tip for a
    /// ball-count or public-ball win is shown, with the bust and no-bust cases worded differently.
    /// </summary>
    private void OpenFailPanel()
    {
        for (int i = 0; i < _gameEndDelayNotify.bCount; i++)
        {
            CTFPlayerInfo tfPlayer = luck25Model.GetPlayerByUin(_gameEndDelayNotify.astGameRes[i].dwUin);
            if (tfPlayer != null)
            {
                int nTfPlayerTotal = 0;
                int nTfPlayerMaxBallVal = 0;
                for (int j = 1; j < tfPlayer.bBallCount; j++)
                {
                    nTfPlayerTotal += tfPlayer.szBall[j];
                    if (tfPlayer.szBall[j] > nTfPlayerMaxBallVal)
                        nTfPlayerMaxBallVal = tfPlayer.szBall[j];
                    Log.D(ELogTag.Luck25,
                        "CTFGameEndNotify OpenFailPanel j:" + j + " szBall:" + tfPlayer.szBall[j] + " nTfPlayerMaxBallVal:"
                        + nTfPlayerMaxBallVal + " dwUin:" + tfPlayer.dwUin);
                }
                nTfPlayerTotal += _gameEndDelayNotify.astGameRes[i].bHiddenBall;

                int iCoinNum = _gameEndDelayNotify.astGameRes[i].iCoinNum;

                eLuck25GameEndState ePrivateShowState = CheckPlayerPrivateShowState(_gameEndDelayNotify, tfPlayer,
                    _gameEndDelayNotify.astGameRes[i].bHiddenBall, iCoinNum > 0);
                CTFPlayerInfo myPlayerInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);
                if (myPlayerInfo != null)
                {
                    Log.D(ELogTag.Luck25,
                        "CTFGameEndNotify OpenFailPanel myPlayerInfo.bStatus:" + myPlayerInfo.bStatus +
                        " ePrivateShowState:" + ePrivateShowState +
                        " nTfPlayerTotal:" + nTfPlayerTotal);
                }
                if (myPlayerInfo!=null && myPlayerInfo.bStatus != (byte)0 && myPlayerInfo.bStatus != 3)
                {
                    if (tfPlayer.dwUin == GameInfo.Instance().Uin)
                    {
                        if (iCoinNum == 0 && _gameEndDelayNotify.astGameRes[i].bHiddenBall > 0)
                        {
                            _FailCompareRoot.SetActive(true);
                            GameSound.Instance.Play("Luck25Fail", 1.0f, false);
                        }
                    }
                    else
                    {
                        if (tfPlayer.dwUin != GameInfo.Instance().Uin) //对方
                        {
                            // Both opponent tips are hidden before the evaluation, so only the tip
                            // matching the last opponent evaluated remains visible.
                            _GameEndNotifyTip.SetActive(false);
                            _GameEndNotifyTipSpri.SetActive(false);

                            if (nTfPlayerTotal <= Luck25PlayerHeadView.gameRuleMaxPoint)
                            {
                                if (ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_BallCountWin)
                                {
                                    if (_GameEndNotifyTip != null)
                                    {
                                        _GameEndNotifyTip.SetActive(true);
                                    }
                                    if (_GameEndNotifyTipLab != null)
                                    {
                                        _GameEndNotifyTipLab.text = "点数相同，" + tfPlayer.bBallCount.ToString() +
                                                                    "球获胜！";
                                    }
                                }
                                else if (ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_MaxBallWin)
                                {
                                    if (_GameEndNotifyTipSpri != null)
                                    {
                                        _GameEndNotifyTipSpri.SetActive(true);
                                    }
                                    if (_GameEndNotifyTipSpriLab != null)
                                    {
                                        _GameEndNotifyTipSpriLab.text = "点数、球数相同，公开球";
                                    }

                                    if (_GameEndNotifyTipSpriSpri != null)
                                        _GameEndNotifyTipSpriSpri.spriteName = string.Format("Ball_{0}Big",
                                            nTfPlayerMaxBallVal);
                                }
                            }
                            else
                            {
                                if (ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_BallCountWin)
                                {
                                    if (_GameEndNotifyTip != null)
                                    {
                                        _GameEndNotifyTip.SetActive(true);
                                    }
                                    if (_GameEndNotifyTipLab != null)
                                    {
                                        _GameEndNotifyTipLab.text = "双方爆点，" + tfPlayer.bBallCount.ToString() +
                                                                    "球获胜！";
                                    }
                                }
                                else if (ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_MaxBallWin)
                                {
                                    if (_GameEndNotifyTipSpri != null)
                                    {
                                        _GameEndNotifyTipSpri.SetActive(true);
                                    }
                                    if (_GameEndNotifyTipSpriLab != null)
                                    {
                                        _GameEndNotifyTipSpriLab.text = "爆点且球数相同，公开球";
                                    }

                                    if (_GameEndNotifyTipSpriSpri != null)
                                        _GameEndNotifyTipSpriSpri.spriteName = string.Format("Ball_{0}Big",
                                            nTfPlayerMaxBallVal);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows our own win details while we are still in the game. A win without a hidden ball offers
    /// the show-ball button, and outside the tutorial a revealed win does not. A tie-break win
    /// shows the same ball-count or public-ball tip as OpenFailPanel, on the win panel.
    /// </summary>
    private void OpenWinPanel()
    {
        for (int i = 0; i < _gameEndDelayNotify.bCount; i++)
        {
            CTFPlayerInfo tfPlayer = luck25Model.GetPlayerByUin(_gameEndDelayNotify.astGameRes[i].dwUin);
            if (tfPlayer != null)
            {
                int nTfPlayerTotal = 0;
                int nTfPlayerMaxBallVal = 0;
                for (int j = 1; j < tfPlayer.bBallCount; j++)
                {
                    nTfPlayerTotal += tfPlayer.szBall[j];
                    if (tfPlayer.szBall[j] > nTfPlayerMaxBallVal)
                        nTfPlayerMaxBallVal = tfPlayer.szBall[j];
                    Log.D(ELogTag.Luck25,
                        "CTFGameEndNotify OpenWinPanel j:" + j + " szBall:" + tfPlayer.szBall[j] +
                        " nTfPlayerMaxBallVal:" + nTfPlayerMaxBallVal + " dwUin:" + tfPlayer.dwUin);
                }
                nTfPlayerTotal += _gameEndDelayNotify.astGameRes[i].bHiddenBall;

                int iCoinNum = _gameEndDelayNotify.astGameRes[i].iCoinNum;

                eLuck25GameEndState ePrivateShowState = CheckPlayerPrivateShowState(_gameEndDelayNotify, tfPlayer,
                    _gameEndDelayNotify.astGameRes[i].bHiddenBall, iCoinNum > 0);
                CTFPlayerInfo myPlayerInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);
                if (myPlayerInfo != null)
                {
                    Log.D(ELogTag.Luck25,
                        "CTFGameEndNotify OpenWinPanel myPlayerInfo.bStatus:" + myPlayerInfo.bStatus +
                        " ePrivateShowState:" + ePrivateShowState +
                        " nTfPlayerTotal:" + nTfPlayerTotal);
                }
                if (myPlayerInfo != null && myPlayerInfo.bStatus != (byte) 0 && myPlayerInfo.bStatus != 3)
                {
                    if (tfPlayer.dwUin == GameInfo.Instance().Uin)
                    {
                        if (iCoinNum > 0)
                        {
                            _WinCompareRoot.SetActive(true);
                            _WinGameEndNotifyTip.SetActive(false);
                            _WinGameEndNotifyTipSpri.SetActive(false);

                            if (_gameEndDelayNotify.astGameRes[i].bHiddenBall == 0)
                            {
                                _ShowBallBtn.SetActive(true);
                            }
                            else if (_gameEndDelayNotify.astGameRes[i].bHiddenBall > 0)
                            {
                                _ShowBallBtn.SetActive(TutorialSystem.GetInstance().IsTutorial);

                                if (nTfPlayerTotal <= Luck25PlayerHeadView.gameRuleMaxPoint)
                                {
                                    if (ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_BallCountWin)
                                    {
                                        if (_WinGameEndNotifyTip != null)
                                        {
                                            _WinGameEndNotifyTip.SetActive(true);
                                        }
                                        if (_WinGameEndNotifyTipLab != null)
                                        {
                                            _WinGameEndNotifyTipLab.text = "点数相同，" + tfPlayer.bBallCount.ToString() +
                                                                           "球获胜！";
                                        }
                                    }
                                    else if (ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_MaxBallWin)
                                    {
                                        if (_WinGameEndNotifyTipSpri != null)
                                        {
                                            _WinGameEndNotifyTipSpri.SetActive(true);
                                        }
                                        if (_WinGameEndNotifyTipSpriLab != null)
                                        {
                                            _WinGameEndNotifyTipSpriLab.text = "点数、球数相同，公开球";
                                        }
                                        if (_WinGameEndNotifyTipSpriSpri != null)
                                            _WinGameEndNotifyTipSpriSpri.spriteName = string.Format("Ball_{0}Big",
                                                nTfPlayerMaxBallVal);
                                    }
                                }
                                else
                                {
                                    if (ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_BallCountWin)
                                    {
                                        if (_WinGameEndNotifyTip != null)
                                        {
                                            _WinGameEndNotifyTip.SetActive(true);
                                        }
                                        if (_WinGameEndNotifyTipLab != null)
                                        {
                                            _WinGameEndNotifyTipLab.text = "双方爆点，" + tfPlayer.bBallCount.ToString() +
                                                                           "球获胜！";
                                        }
                                    }
                                    else if (ePrivateShowState == eLuck25GameEndState.eLuck25GameEndState_MaxBallWin)
                                    {
                                        if (_WinGameEndNotifyTipSpri != null)
                                        {
                                            _WinGameEndNotifyTipSpri.SetActive(true);
                                        }
                                        if (_WinGameEndNotifyTipSpriLab != null)
                                        {
                                            _WinGameEndNotifyTipSpriLab.text = "爆点且球数相同，公开球";
                                        }
                                        if (_WinGameEndNotifyTipSpriSpri != null)
                                            _WinGameEndNotifyTipSpriSpri.spriteName = string.Format("Ball_{0}Big",
                                                nTfPlayerMaxBallVal);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Plays the return of unmatched bets on each head. The coins were already added to the model
    /// in ProcessListData, so this step only animates and refreshes before the queue moves on.
    /// </summary>
    void OnLuck25GameReturnBet(CTFReturnBetNotify returnBet)
    {
        for (int i = 0; i < returnBet.bCount; i++)
        {
            CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(returnBet.astReturnBet[i].dwUin);
            if (adInfo != null)
            {
                int posIdx = luck25Model.GetPlayerPosIndx(adInfo.bSeatNum);
                if (adInfo != null)
                {
                    playerHeadView[posIdx].SyncPlayerInfo(adInfo);
                    playerHeadView[posIdx].ReturnBetAni(returnBet.astReturnBet[i].iCoinNum);
                    playerHeadView[posIdx].RefreshPlayerInfo();
                }
            }
        }
        RefreshPoolGold();

        RemoveNowData();
    }

    /// <summary>
    /// Handles a player leaving. For the local player, reasons 50 to 65 open a dialog keyed "#"
    /// plus the reason (57 gives "#57"), and reasons 1 to 6 each choose a dialog, a re-entry or the
    /// standing layout. For others, the head is closed and the fire goes out if that player held
    /// the first max bet. The table data is synced in every case.
    /// </summary>
    void OnLuck25GamePlayerLeave(CTFPlayerLeave leaveData)
    {
        if (leaveData.dwUin == GameInfo.Instance().Uin)
        {
            if (leaveData.bReason >= 50 && leaveData.bReason <= 65) // 如果是风控状态，有就提示并且返回大厅
            {
                MessageManager.GetInstance().Dialog(("#" + leaveData.bReason), delegate
                {
                    if (Application.loadedLevelName == "Luck25Scene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene");
                    }
                });
            }
            else if (leaveData.bReason == 1)
            {
                // Marking the player as standing first means the re-enter choice, and any later
                // gold change, use the enter-room path.
                _isStandUp = true;
                MessageManager.GetInstance().Dialog("#91021", delegate
                {
                    if (luck25Model != null)
                    {
                        GameSvrLogic.Instance().ReqTFUserEnterRoom(luck25Model.RoomId);
                    }
                    else if (Application.loadedLevelName == "Luck25Scene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene");
                    }
                }, delegate
                {
                    if (Application.loadedLevelName == "Luck25Scene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene");
                    }
                });
            }
            else if (leaveData.bReason == 2)
            {
                // Shows the standing layout. IsGoldEnough is called for its side effect, because a
                // short balance dispatches FastBuyGold.
                ReSetGameUI();
                IsGoldEnough();
            }
            else if (leaveData.bReason == 3)
            {
                MessageManager.GetInstance().Dialog("结算异常", delegate
                {
                    if (Application.loadedLevelName == "Luck25Scene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene");
                    }
                });
            }
            else if (leaveData.bReason == 4)
            {
                MessageManager.GetInstance().Dialog("#91023", delegate
                {
                    if (Application.loadedLevelName == "Luck25Scene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene");
                    }
                });
            }
            else if (leaveData.bReason == 5)
            {
                int EntryMaxGold = 0;
                if (luck25Model != null && luck25Model.RoomCfg != null)
                    EntryMaxGold = luck25Model.RoomCfg.EntryMaxGold;

                DialogMessage dialog = new DialogMessage();
                dialog.Content = ConfigManager.GetInstance().GetLanguage("#00323", EntryMaxGold);
                dialog.ButtonText1 = "立即前往";
                dialog.ButtonText2 = "取消";
                // Looks up a quick-start room for the current mode and enters it only if the
                // returned id is positive. The model's RoomId is updated first so later requests
                // target the new room.
                dialog.CallBack1 = delegate
                {
                    TPVPMatchCfg findRoom = null;
                    int targetip = -1;
                    if (luck25Model != null && luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
                    {
                        targetip = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeLuck25, ref findRoom);
                    }
                    else
                    {
                        targetip = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeLuck28Relax, ref findRoom);
                    }
                    if (targetip > 0 && luck25Model != null)
                    {
                        luck25Model.RoomId = targetip;
                        GameSvrLogic.Instance().ReqTFUserEnterRoom(targetip);
                    }
                };
                dialog.CallBack2 = delegate
                {
                    if (Application.loadedLevelName == "Luck25Scene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene");
                    }
                };
                MessageManager.GetInstance().Dialog(dialog);
            }
            else if (leaveData.bReason == 6)
            {
                MessageManager.GetInstance().Dialog("#91043", delegate
                {
                    if (Application.loadedLevelName == "Luck25Scene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene");
                    }
                }, null, DialogMessage.CloseBtnCB.CallBack1);
            }
        }
        else
        {
            if (luck25Model != null)
            {
                CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(leaveData.dwUin);
                if (adInfo != null)
                {
                    int posIdx = luck25Model.GetPlayerPosIndx(adInfo.bSeatNum);
                    if (adInfo != null)
                    {
                        playerHeadView[posIdx].ClosePlyaerHead();
                    }
                }
                if(leaveData.dwUin == firstMaxBetUin)
                {
                    Log.D(ELogTag.Luck25,"OnLuck25GamePlayerLeave() firstMaxBetUin leave={0}, _fireEffect={1}",firstMaxBetUin,_fireEffect);
                    firstMaxBetUin = 0;
                    if (_fireEffect)
                    {
                        _fireEffect = false;
                        ToggleFireEffect(false);
                    }
                }
            }
        }


        if (luck25Model != null)
        {
            luck25Model.SyncCTFTableData(leaveData.stTableData);
        }

        RemoveNowData();
    }

    /// <summary>
    /// Shows a newly seated opponent. The title is fetched, a sound plays, and the head is cleared.
    /// The head is masked when the table is in a game (status 2), because a player joining mid-game
    /// waits for the next one.
    /// </summary>
    void OnLuck25GamePlayerEnter(CTFPlayerEnterNotify enterData)
    {
        if (enterData.dwUin != GameInfo.Instance().Uin)
        {
            List<uint> list = new List<uint>();
            list.Add(enterData.dwUin);
            GameSvrLogic.Instance().BatchGetPlayerTitle(GameInfo.Instance().Uin, list);

            GameSound.Instance.Play("Luck28PlayerEnter", 1.0f, false);
            CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(enterData.dwUin);
            if (adInfo != null)
            {
                int posIdx = luck25Model.GetPlayerPosIndx(adInfo.bSeatNum);
                if (adInfo != null)
                {
                    playerHeadView[posIdx].ShowPlayerHead(adInfo);
                    playerHeadView[posIdx].RefreshPlayerStatus(LUCK25_PLAYERSTATUS.LUCK25_STATE_CLEAR, true);
                    playerHeadView[posIdx].RefreshPlayerWinMoney(0);

                    playerHeadView[posIdx].RefreshPlayerHandGold(0);
                    playerHeadView[posIdx].ResetBetCountDown();
                }

                if (enterData.stTableData.bTableStatus == 2)
                {
                    playerHeadView[posIdx].SetPlayerHeadMask(true);
                }
                else
                {
                    playerHeadView[posIdx].SetPlayerHeadMask(false);
                }
            }
        }

        RemoveNowData();
    }

    void OnLuck25GamePlayerOut(CTFPlayerOutNotify outNotify)
    {
        // Only out type 2 is shown, with the same give-up mark and sound as OnGiveUpSuc.
        if (outNotify.bOutType == 2)
        {
            CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(outNotify.dwUin);
            if (adInfo != null)
            {
                int posIdx = luck25Model.GetPlayerPosIndx(adInfo.bSeatNum);
                if (adInfo != null)
                {
                    playerHeadView[posIdx].SetGiveUpSigShow(true);
                    playerHeadView[posIdx].PlayerOut();

                    int nMin = 1;
                    int nMax = 3;
                    // The integer overload of Random.Range excludes the upper bound, so this
                    // yields 1 or 2 and picks one of two give-up sound variants. Gender 1 selects
                    // the male set.
                    int randNum = UnityEngine.Random.Range(nMin, nMax);
                    if (randNum == nMax)
                    {
                        randNum = nMin;
                        Log.E(ELogTag.Luck25, "random == nMax");
                    }
                    DataReader.GetInstance().GetPlayerProfile(outNotify.dwUin, delegate(CPlayerBaseState getPlayer)
                    {
                        if (getPlayer != null)
                        {
                            if (getPlayer.iGender == 1) //male
                            {
                                GameSound.Instance.Play(string.Format("Luck28_Game_giveup0{0}_male", randNum), 1.0f, false);
                            }
                            else
                            {
                                GameSound.Instance.Play(string.Format("Luck28_Game_giveup0{0}_famale", randNum), 1.0f, false);
                            }
                        }
                    }, false);
                }
            }
        }

        RemoveNowData();
    }

    /// <summary>
    /// Routes a table chat line to the chat system through "Event_503" with the sender's head
    /// object and a bubble offset. Slot 2 places the bubble 100 units left, and other slots place
    /// it 130 units right.
    /// </summary>
    void OnLuck25GameChat(CNotifyTableTalkPara chatNotify)
    {
        CTFPlayerInfo adInfo =
            DataReader.GetInstance().GetLuck25Model().GetPlayerByUin((uint) chatNotify.iSrcUin);
        if (adInfo != null)
        {
            int posIdx = DataReader.GetInstance().GetLuck25Model().GetPlayerPosIndx(adInfo.bSeatNum);

            GameObject playerHeadGO = playerHeadView[posIdx].transform.Find("PlayerHead").gameObject;
            int xdelta = posIdx == 2 ? -100 : 130;

            if (playerHeadGO != null)
            {
                ChatNotifyData chatData = new ChatNotifyData();
                chatData.InitFrom(chatNotify);
                Messenger<ChatNotifyData, GameObject, Vector3>.Broadcast("Event_503",
                    chatData, playerHeadGO, new Vector3(xdelta, 80, 0));
            }
        }
        RemoveNowData();
    }

    /// <summary>
    /// Server confirmation of our give-up. The head gets the give-up mark and voice, and the play
    /// buttons are hidden.
    /// </summary>
    void OnGiveUpSuc()
    {
        CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);
        if (adInfo != null)
        {
            int posIdx = luck25Model.GetPlayerPosIndx(adInfo.bSeatNum);
            if (adInfo != null)
            {
                playerHeadView[posIdx].SetGiveUpSigShow(true);
                playerHeadView[posIdx].PlayerOut();

                int nMin = 1;
                int nMax = 3;
                int randNum = UnityEngine.Random.Range(nMin, nMax);
                if (randNum == nMax)
                {
                    randNum = nMin;
                    Log.E(ELogTag.Luck25, "random == nMax");
                }
                DataReader.GetInstance().GetPlayerProfile(GameInfo.Instance().Uin, delegate(CPlayerBaseState getPlayer)
                {
                    if (getPlayer != null)
                    {
                        if (getPlayer.iGender == 1) //male
                        {
                            GameSound.Instance.Play(string.Format("Luck28_Game_giveup0{0}_male", randNum), 1.0f, false);
                        }
                        else
                        {
                            GameSound.Instance.Play(string.Format("Luck28_Game_giveup0{0}_famale", randNum), 1.0f, false);
                        }
                    }
                }, false);
                RefreshOptBtnStatus(0);
            }
        }
    }

    /// <summary>
    /// Relabels the raise buttons with the mBetBtnPosType offset, including chip sprites numbered
    /// from 1: button 0 with offset 0 uses "chip_1". It then re-checks which buttons are enabled.
    /// </summary>
    void RefreshBetBtnInfo()
    {
        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        if (gameConfig != null)
        {
            for (int i = 0; i < addBetLvLab.Length; i++)
            {
                addBetLvLab[i].text =
                    string.Format("[b]{0}[-]", PlayerDataUtil.MoneyToString(gameConfig.BetList[i + (int)mBetBtnPosType],4));
            }
            for (int i = 0; i < addBetLvBtn.Length; i++)
            {
                addBetLvBtn[i].SetSpriteName(string.Format("chip_{0}", i + (int)mBetBtnPosType + 1));
            }
        }
        RefreshBetBtn();
    }

    private void DelayHidPlayerHandGold()
    {
    }

    void HidGameFirstTip()
    {
        gameFirstTipRoot.SetActive(false);
    }

    /// <summary>
    /// Shows the round against the maximum rounds and the bet range from the first to the last
    /// configured stake. With bBetCount 0 the range reads 0/0 instead of indexing BetList.
    /// </summary>
    void RefreshNowRound()
    {
        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        if (gameConfig != null)
        {
            string tip = ConfigManager.GetInstance().GetLanguage("#91025", luck25Model.RoundIdx,
                gameConfig.iMaxGameRound);
            nowRoundLab.gameObject.SetActive(true);
            nowRoundLab.text = tip;

            if (gameConfig.bBetCount > 0)
            {
                betRangeLab.text = string.Format("{0}/{1}", gameConfig.BetList[0], gameConfig.BetList[gameConfig.bBetCount-1]);
                tip = ConfigManager.GetInstance().GetLanguage("#91026", gameConfig.BetList[0], gameConfig.BetList[gameConfig.bBetCount-1]);
                betRangeTopLab.text = tip;
            }
            else
            {
                betRangeLab.text = string.Format("{0}/{1}", 0, 0);
                tip = ConfigManager.GetInstance().GetLanguage("#91026", 0, 0);
                betRangeTopLab.text = tip;
            }
        }
    }

    /// <summary>
    /// Shows one sprite per table ball, named from the ball's value, and hides the unused sprites
    /// before the grid is repositioned.
    /// </summary>
    void RefreshTableBall()
    {
        CTFTableData tabData = luck25Model.GetCTFTableData();
        if (tabData != null)
        {
            for (int i = 0; i < tabBallsSpr.Length; i++)
            {
                if (i < tabData.bBallCount)
                {
                    tabBallsSpr[i].gameObject.SetActive(true);
                    tabBallsSpr[i].spriteName = string.Format("Ball_{0}Big", tabData.szBall[i]);
                }
                else
                {
                    tabBallsSpr[i].gameObject.SetActive(false);
                }
            }
            tableBallGrid.Reposition();
            sideRoot.SetActive(false);
        }
    }

    /// <summary>
    /// The sub pool row is shown only when its amount is not 0.
    /// </summary>
    void RefreshPoolGold()
    {
        string mainlabelStr = luck25Model.MainPoolGoldNum.ToString();
        mainPoolGoldLab.text = mainlabelStr;

        if (luck25Model.SubPoolGoldNum != 0)
        {
            subPoolRoot.SetActive(true);
            string sublabelStr = luck25Model.SubPoolGoldNum.ToString();
            subPoolGoldLab.text = sublabelStr;
        }
        else
            subPoolRoot.SetActive(false);
        allPoolRootGrid.Reposition();
    }

    /// <summary>
    /// Per-game reset called from the countdown and game start. Heads and the table are cleared,
    /// the raise offset goes back to BBPT_LEFT, and the once-per-game tip is re-armed.
    /// </summary>
    void ResetGameInfo()
    {
        for (int i = 0; i < maxPlayerNum; i++)
        {
            CTFPlayerInfo adverInfo = luck25Model.GetPlayerBySeat(i);
            int posIdx = luck25Model.GetPlayerPosIndx(i);
            if (adverInfo != null)
            {
                playerHeadView[posIdx].SyncPlayerInfo(adverInfo);
                playerHeadView[posIdx].ResetPlayerHeadStatus();
            }
        }
        _FailCompareRoot.SetActive(false);
        _WinCompareRoot.SetActive(false);
        tableGoldMgr.ResetTableGold();

        // Stops any running table-ball animation so its end signal cannot finish a bet from the
        // previous game.
        tableBallAni.StopAmni();
        tableBallRoot.SetActive(false);
        gameStartSigRoot.SetActive(true);
        RefreshPoolGold();
        mBetBtnPosType = BetBtnPosType.BBPT_LEFT;
        _28TipsPanel.SetActive(false);
        _28TipsOnceForOneGame = true;        
        RefreshBetBtnInfo();
        btnTask.SetActive(!TutorialSystem.GetInstance().IsTutorial);
    }

    /// <summary>
    /// Sends our bet. QuickNeedBallClick passes false, so realPassBall becomes true, and the "don't
    /// need" path sends false. Relax mode always bets 0 and forces the ball in round 1. Other modes
    /// send BetList[choice] with the ball forced in round 1.
    /// </summary>
    void FollowBet(bool bPassBall)
    {
        // A missing pick (-1) or a pick below the table index becomes the current table index, so
        // a bet is never below the table stake.
        if(choiceAddBetIndex < luck25Model.GetCTFTableData().chCurBetIndex)
        {
            choiceAddBetIndex = luck25Model.GetCTFTableData().chCurBetIndex;
        }
        bool realPassBall = !bPassBall;
        CTFGameConfig gameConfig = luck25Model.GetTFGameConfigData();
        if (gameConfig != null)
        {
            if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
            {
                //28闲情
                if (luck25Model.RoundIdx == 1)
                {
                    realPassBall = true;
                }
                GameSvrLogic.Instance().ReqTfUserBet(this.luck25Model.RoomId, 0L, realPassBall);
                RefreshOptBtnStatus(0);
            }
            else
            {
                //25乐园或28爆机
                if (luck25Model.RoundIdx == 1)
                {
                    //第一轮不能 => 不加注
                    if (choiceAddBetIndex >= 0 && choiceAddBetIndex < gameConfig.bBetCount)
                    {
                        int needGold = gameConfig.BetList[choiceAddBetIndex];
                        GameSvrLogic.Instance().ReqTfUserBet(luck25Model.RoomId, needGold, true);
                        RefreshOptBtnStatus(0);
                    }
                }
                else
                {
                    if (choiceAddBetIndex >= 0 && choiceAddBetIndex < gameConfig.bBetCount)
                    {
                        int needGold = gameConfig.BetList[choiceAddBetIndex];
                        // In later rounds, a nonzero bNeedNotBetFlag sends 0. A balance below the
                        // stake sends the whole balance instead. That all-in path leaves the
                        // buttons for the next notify to reset.
                        if (luck25Model.GetCTFTableData().bNeedNotBetFlag != 0)
                            needGold = 0;
                        CTFPlayerInfo myPlayerInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);
                        if (myPlayerInfo != null && gameConfig != null)
                        {
                            if (myPlayerInfo.llCoinNum < needGold)
                            {
                                GameSvrLogic.Instance().ReqTfUserBet(luck25Model.RoomId, myPlayerInfo.llCoinNum,
                                    realPassBall);
                            }
                            else
                            {
                                GameSvrLogic.Instance().ReqTfUserBet(luck25Model.RoomId, needGold, realPassBall);
                                RefreshOptBtnStatus(0);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the auto-follow choice and shows its check mark. AnimationEndNotifyToBet reads the
    /// flag on our next turn.
    /// </summary>
    void RefreshAutoFollowStatus(bool bFollow)
    {
        _isAutoFollow = bFollow;
        autoFollowSig.SetActive(_isAutoFollow);
    }

    /// <summary>
    /// Every push is appended. Processing starts at once only when the list was empty, because
    /// otherwise the handler chain will reach the new push through RemoveNowData.
    /// </summary>
    void OnLuck25GameDataPush(CNotifyTFGameNotify data)
    {
        if (_notifyList.Count > 0)
        {
            Log.D(ELogTag.Luck25, "OnLuck25GameDataPush Count:" + _notifyList.Count + ", Type:" + (TF_GAME_NOTIFY)data.bNotifyType);
            _notifyList.Add(data);
        }
        else
        {
            Log.D(ELogTag.Luck25, "OnLuck25GameDataPush Count:" + _notifyList.Count + ", Type:" + (TF_GAME_NOTIFY)data.bNotifyType);
            _notifyList.Add(data);
            ProcessListData(data);
        }
    }

    /// <summary>
    /// This notify leaves the queue before the show-ball display is built. A following queued
    /// notify is therefore processed first, and the balls are shown afterwards.
    /// </summary>
    void OnLuck25GameShowBall(CTFGameShowBallsNotify data)
    {
        RemoveNowData();
        if (data == null)
            return;

        if (_gameEndDelayNotify != null)
        {
            for (int i = 0; i < _gameEndDelayNotify.bCount; i++)
            {
                CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(_gameEndDelayNotify.astGameRes[i].dwUin);
                if (adInfo != null)
                {
                    int posIdx = luck25Model.GetPlayerPosIndx(adInfo.bSeatNum);
                    if (adInfo != null)
                    {
                        playerHeadView[posIdx].SetWinSigShow(false);
                    }
                }
            }
        }
        ProcessGameShowBall(data);
    }

    /// <summary>
    /// Shows a player's full hand after the game. Grid children named "0", "1" and so on are
    /// reused, and missing ones are created from _ShowBallBallObj. Child 0 shows the hidden ball
    /// and extra children are hidden. The panel closes after 3 s unless a close is already
    /// scheduled.
    /// </summary>
    void ProcessGameShowBall(CTFGameShowBallsNotify data)
    {
        _ShowBallRoot.SetActive(true);
        _FailCompareRoot.SetActive(false);
        _WinCompareRoot.SetActive(false);
        playerHeadView[0].SetWinSigShow(false);
        GameSound.Instance.Play("Luck25Ontheball", 1.0f, false);

        CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(data.dwUin);

        // The uin is not at the table. The seated uins are logged and the panel is left empty.
        if (adInfo == null)
        {
            string chagestr = string.Empty;
            CTFTableData tabData = luck25Model.GetCTFTableData();
            if (tabData != null)
            {
                for (int i = 0; i < tabData.astPlayer.Length; i++)
                {
                    if (tabData.astPlayer[i] != null)
                    {
                        chagestr += "index=" + i + "  uin=" + tabData.astPlayer[i].dwUin + "  ";
                    }
                }
                Log.E(ELogTag.Luck25, "Luck25GameMainView->ProcessGameShowBall() uin not find ={0},myuin={1},tableUin={2}",
                    data.dwUin, GameInfo.Instance().Uin, chagestr);
            }
            return;
        }
        int nTfPlayerTotal = 0;

        for (int j = 1; j < adInfo.bBallCount; j++)
        {
            nTfPlayerTotal += adInfo.szBall[j];
        }
        nTfPlayerTotal += data.bHiddenBall;

        // Total equals the public balls from index 1 plus the hidden ball. The bomb sprite shows
        // when it exceeds gameRuleMaxPoint.
        _ShowBallBombLabel.text = "总点数："+nTfPlayerTotal.ToString()+"点";
        _ShowBallBombSpri.gameObject.SetActive((nTfPlayerTotal > Luck25PlayerHeadView.gameRuleMaxPoint));

        int iShowBallGirdChildsCount = _ShowBallGird.gameObject.transform.childCount;
        int idx;
        UISprite tempBallObjSprite = null;
        for (idx = 0; idx < adInfo.bBallCount; idx++)
        {
            if (idx < iShowBallGirdChildsCount)
                tempBallObjSprite = _ShowBallGird.gameObject.transform.FindChild(idx.ToString()).GetComponent<UISprite>();
            else
            {
                GameObject tempBallObj = Instantiate(_ShowBallBallObj) as GameObject;
                UiUtil.AddToParent(tempBallObj, _ShowBallGird.gameObject, null);
                tempBallObj.name = idx.ToString();

                tempBallObjSprite = tempBallObj.GetComponent<UISprite>();
            }
            
            if (idx == 0)
                tempBallObjSprite.spriteName = string.Format("Ball_{0}Big", data.bHiddenBall);
            else
                tempBallObjSprite.spriteName = string.Format("Ball_{0}Big", adInfo.szBall[idx]);
            tempBallObjSprite.gameObject.SetActive(true);
        }
        for (; idx < iShowBallGirdChildsCount; idx++)
        {
            tempBallObjSprite = _ShowBallGird.gameObject.transform.FindChild(idx.ToString()).GetComponent<UISprite>();
            tempBallObjSprite.gameObject.SetActive(false);
        }
        _ShowBallGird.Reposition();
        if (!IsInvoking("CloseShowBallRoot"))
            Invoke("CloseShowBallRoot", 3f);
    }

    void CloseShowBallRoot()
    {
        if (_ShowBallRoot != null)
        {
            _ShowBallRoot.SetActive(false);
        }
    }
    /// <summary>
    /// Dispatches the queue head by notify type. Model updates happen before the handler, so
    /// handlers read the new state: start time, status, pools, synced table or bet data, winnings,
    /// returned coins. Each handler leads to RemoveNowData, directly or after an animation or
    /// delay.
    /// </summary>
    void ProcessListData(CNotifyTFGameNotify data)
    {
        StringBuilder debugstr = new StringBuilder();
        debugstr.AppendFormat("ProcessListData GameDataCount:{0}, Type:{1}", _notifyList.Count,(TF_GAME_NOTIFY)data.bNotifyType);

        // Wait countdown: status 0, round 0, and the countdown start time that
        // RefreshWaitCountDown counts from.
        if (data.bNotifyType == (int) TF_GAME_NOTIFY.TF_GAME_WAIT_COUNTDOWN)
        {
            luck25Model.StartTime = data.stDetail.stWaitCountDown.dwStartCountDownTime;
            luck25Model.TableStatus = 0;
            luck25Model.RoundIdx = 0;
            Log.D(ELogTag.Luck25, debugstr.ToString());
            OnLuckGameWaitCountDown(data.stDetail.stWaitCountDown);
        }
        else if (data.bNotifyType == (int)TF_GAME_NOTIFY.TF_GAME_GAMESTART_COUNTDOWN)
        {
            luck25Model.StartTime = data.stDetail.stGameStartCountDown.dwStartCountDownTime;
            luck25Model.TableStatus = 1;
            luck25Model.RoundIdx = 0;
            OnGameCountDown(data.stDetail.stGameStartCountDown);
        }
        else if (data.bNotifyType == (int)TF_GAME_NOTIFY.TF_GAME_PLAYER_ENTER)
        {
            luck25Model.SyncCTFTableData(data.stDetail.stPlayerEnter.stTableData);
            debugstr.AppendFormat("ProcessListData PLAYER_ENTER player:{0}", data.stDetail.stPlayerEnter.dwUin);
            for (int i = 0; i < data.stDetail.stPlayerEnter.stTableData.bPlayerCount; i++)
            {
                debugstr.AppendFormat("ProcessListData PLAYER_ENTER end Player[{0}] dwUin{1}", i,
                    data.stDetail.stPlayerEnter.stTableData.astPlayer[i].dwUin);
            }
            Log.D(ELogTag.Luck25, debugstr.ToString());
            OnLuck25GamePlayerEnter(data.stDetail.stPlayerEnter);
        }
        else if (data.bNotifyType == (int)TF_GAME_NOTIFY.TF_GAME_PLAYER_LEAVE)
        {
            debugstr.AppendFormat("ProcessListData PLAYER_LEAVE player:{0}", data.stDetail.stPlayerLeave.dwUin);
            debugstr.AppendFormat("ProcessListData PLAYER_LEAVE bReason:{0}", data.stDetail.stPlayerLeave.bReason);
            for (int i = 0; i < data.stDetail.stPlayerLeave.stTableData.bPlayerCount; i++)
            {
                debugstr.AppendFormat("ProcessListData PLAYER_LEAVE end Player[{0}] dwUin{1}", i,
                    data.stDetail.stPlayerLeave.stTableData.astPlayer[i].dwUin);
            }
            Log.D(ELogTag.Luck25, debugstr.ToString());
            OnLuck25GamePlayerLeave(data.stDetail.stPlayerLeave);

            // After our own leave, the heartbeat registration is dropped. The handler above may
            // already have processed later queued notifies through RemoveNowData.
            if (data.stDetail.stPlayerLeave.dwUin == GameInfo.Instance().Uin)
            {
                GameSvrLogic.Instance().UnRegisterTFUserHeartBeat();
            }
        }
        else if (data.bNotifyType == (int) TF_GAME_NOTIFY.TF_GAME_START)
        {
            debugstr.AppendFormat("ProcessListData GAME_START bPlayerCount:{0}",
                data.stDetail.stGameStart.bPlayerCount);
            debugstr.AppendFormat("ProcessListData GAME_START wTicket:{0}", data.stDetail.stGameStart.wTicket);
            debugstr.AppendFormat("ProcessListData GAME_START iFirstBet:{0}", data.stDetail.stGameStart.iFirstBet);
            debugstr.AppendFormat("ProcessListData GAME_START PrizePoolInfo[0]:{0}",
                data.stDetail.stGameStart.PrizePoolInfo[0]);
            debugstr.AppendFormat("ProcessListData GAME_START PrizePoolInfo[1]:{0}",
                data.stDetail.stGameStart.PrizePoolInfo[1]);
            for (int i = 0; i < data.stDetail.stGameStart.bPlayerCount; i++)
            {
                debugstr.AppendFormat("ProcessListData Player[{0}] iLastBetNum{1}", i,
                    data.stDetail.stGameStart.astPlayer[i].iLastBetNum);
            }
            Log.D(ELogTag.Luck25, debugstr.ToString());
            // Game start: pools from PrizePoolInfo[0] and [1], status 2, the first bet, and every
            // starting player added to the model before OnLuck25GameStart reads them.
            luck25Model.MainPoolGoldNum = data.stDetail.stGameStart.PrizePoolInfo[0];
            luck25Model.SubPoolGoldNum = data.stDetail.stGameStart.PrizePoolInfo[1];
            luck25Model.TableStatus = 2;
            luck25Model.FirstBetNum = data.stDetail.stGameStart.iFirstBet;
            for (int i = 0; i < data.stDetail.stGameStart.bPlayerCount; i++)
            {
                luck25Model.AddPlayerInfo(data.stDetail.stGameStart.astPlayer[i]);
            }
            OnLuck25GameStart(data.stDetail.stGameStart);
        }
        else if (data.bNotifyType == (int) TF_GAME_NOTIFY.TF_GAME_PLAYER_TOBET)
        {
            luck25Model.SyncCTFTableData(data.stDetail.stPlayerToBet.stTableData);
            debugstr.AppendFormat("bNotifyType PLAYER_TO_BET dwUin:{0}", data.stDetail.stPlayerToBet.dwUin);
            debugstr.AppendFormat("bNotifyType PLAYER_TO_BET Time:{0}", data.stDetail.stPlayerToBet.stTableData.dwTime);
            for (int i = 0; i < data.stDetail.stPlayerToBet.stTableData.bPlayerCount; i++)
            {
                debugstr.AppendFormat("ProcessListData PLAYER_TO_BET Player[{0}] dwUin{1}", i,
                    data.stDetail.stPlayerToBet.stTableData.astPlayer[i].dwUin);
            }
            Log.D(ELogTag.Luck25, debugstr.ToString());
            OnLuckGameNotifyToBet(data.stDetail.stPlayerToBet.dwUin, data.stDetail.stPlayerToBet.stTableData);
        }
        else if (data.bNotifyType == (int) TF_GAME_NOTIFY.TF_GAME_PLAYER_BET)
        {
            luck25Model.SyncPlayerBetData(data.stDetail.stPlayerBet);
            debugstr.AppendFormat("bNotifyType PLAYER_BET dwUin:{0}", data.stDetail.stPlayerBet.dwUin);
            debugstr.AppendFormat("bNotifyType PLAYER_BET PrizePoolInfo[0]:{0}", data.stDetail.stPlayerBet.PrizePoolInfo[0]);
            debugstr.AppendFormat("bNotifyType PLAYER_BET PrizePoolInfo[1]:{0}", data.stDetail.stPlayerBet.PrizePoolInfo[1]);
            debugstr.AppendFormat("bNotifyType PLAYER_BET bNewBall:{0}", data.stDetail.stPlayerBet.bNewBall);
            debugstr.AppendFormat("bNotifyType PLAYER_BET bIsBomb:{0}", data.stDetail.stPlayerBet.bIsBomb);
            debugstr.AppendFormat("bNotifyType PLAYER_BET iBetNum:{0}", data.stDetail.stPlayerBet.iBetNum);
            Log.D(ELogTag.Luck25, debugstr.ToString());
            OnLuckGamePlayerBetSuc(data.stDetail.stPlayerBet);
        }
        else if (data.bNotifyType == (int) TF_GAME_NOTIFY.TF_GAME_END)
        {
            debugstr.AppendFormat("bNotifyType GAME_END bCount:{0}", data.stDetail.stGameEnd.bCount);
            for (int i = 0; i < data.stDetail.stGameEnd.bCount; i++)
            {
                debugstr.AppendFormat("bNotifyType GAME_END i:{0}, uin:{1}, gold:{2}", i, data.stDetail.stGameEnd.astGameRes[i].dwUin, data.stDetail.stGameEnd.astGameRes[i].iCoinNum);
            }
            Log.D(ELogTag.Luck25, debugstr.ToString());
            luck25Model.SyncPlayerWinData(data.stDetail.stGameEnd);
            OnLuck25GameEnd(data.stDetail.stGameEnd);
        }
        else if (data.bNotifyType == (int) TF_GAME_NOTIFY.TF_GAME_PLAYER_RETURN_BET)
        {
            debugstr.AppendFormat("bNotifyType PLAYER_RETURN_BET bCount:{0}", data.stDetail.stPlayerReturnBet.bCount);
            for (int i = 0; i < data.stDetail.stPlayerReturnBet.bCount; i++)
            {
                CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(data.stDetail.stPlayerReturnBet.astReturnBet[i].dwUin);
                if (adInfo != null)
                {
                    // Returned coins are added to the model here, so OnLuck25GameReturnBet can
                    // sync heads from already updated totals.
                    adInfo.llCoinNum += data.stDetail.stPlayerReturnBet.astReturnBet[i].iCoinNum;
                }
                debugstr.AppendFormat("bNotifyType PLAYER_RETURN_BET i:{0}, uin:{1}, gold:{2}", i, data.stDetail.stPlayerReturnBet.astReturnBet[i].dwUin
                    , data.stDetail.stPlayerReturnBet.astReturnBet[i].iCoinNum);
            }

            luck25Model.MainPoolGoldNum = data.stDetail.stPlayerReturnBet.PrizePoolInfo[0];
            luck25Model.SubPoolGoldNum = data.stDetail.stPlayerReturnBet.PrizePoolInfo[1];

            debugstr.AppendFormat("bNotifyType PLAYER_RETURN_BET PrizePoolInfo[0]:{0}",
                data.stDetail.stPlayerReturnBet.PrizePoolInfo[0]);
            debugstr.AppendFormat("bNotifyType PLAYER_RETURN_BET PrizePoolInfo[1]:{0}",
                data.stDetail.stPlayerReturnBet.PrizePoolInfo[1]);
            Log.D(ELogTag.Luck25, debugstr.ToString());
            OnLuck25GameReturnBet(data.stDetail.stPlayerReturnBet);
        }
        else if (data.bNotifyType == (int) TF_GAME_NOTIFY.TF_GAME_PLAYER_OUT)
        {
            debugstr.AppendFormat("bNotifyType PLAYER_OUT dwUin:{0}", data.stDetail.stPlayerOut.dwUin);
            debugstr.AppendFormat("bNotifyType PLAYER_OUT bOutType:{0}", data.stDetail.stPlayerOut.bOutType);
            Log.D(ELogTag.Luck25, debugstr.ToString());
            OnLuck25GamePlayerOut(data.stDetail.stPlayerOut);
        }
        else if (data.bNotifyType == (int) TF_GAME_NOTIFY.TF_GAME_PLAYER_TALK)
        {
            debugstr.AppendFormat("bNotifyType PLAYER_TALK iSrcUin:{0}", data.stDetail.stPlayerTalk.iSrcUin);
            debugstr.AppendFormat("bNotifyType PLAYER_TALK nType:{0}", data.stDetail.stPlayerTalk.nType);
            debugstr.AppendFormat("bNotifyType PLAYER_TALK nTalkID:{0}", data.stDetail.stPlayerTalk.nTalkID);
            Log.D(ELogTag.Luck25, debugstr.ToString());
            OnLuck25GameChat(data.stDetail.stPlayerTalk);
        }
        else if (data.bNotifyType == (int)TF_GAME_NOTIFY.TF_GAME_PLAYER_SHOW_BALLS)
        {
            debugstr.AppendFormat("bNotifyType SHOW_BALLS dwUin:{0}", data.stDetail.stShowBalls.dwUin);
            debugstr.AppendFormat("bNotifyType SHOW_BALLS bHiddenBall:{0}", data.stDetail.stShowBalls.bHiddenBall);
            Log.D(ELogTag.Luck25, debugstr.ToString());
            OnLuck25GameShowBall(data.stDetail.stShowBalls);
        }
    }

    /// <summary>
    /// Drops the finished head and processes the next notify. This recurses, so a long queue is
    /// handled inside the stack of the handler that finished first.
    /// </summary>
    void RemoveNowData()
    {
        Log.D(ELogTag.Luck25, "RemoveNowData GameDataCount:" + _notifyList.Count + ", Type:" + (TF_GAME_NOTIFY)(_notifyList.Count > 0 ? _notifyList[0].bNotifyType : 0));
        if (_notifyList.Count > 0)
        {
            _notifyList.RemoveAt(0);
        }
        if (_notifyList.Count > 0)
        {
            ProcessListData(_notifyList[0]);
        }
    }

    /// <summary>
    /// Checks for a broken balance, and when standing, refreshes our head and re-enters the room
    /// once the balance covers the entry fee.
    /// </summary>
    public void OnPlayerGoldChange()
    {
        DataReader.GetInstance().ApplyBroken();

        if (_isStandUp)
        {
            RefreshLocalPlayerInfo();
            if (IsGoldEnough())
            {
                GameSvrLogic.Instance().ReqTFUserEnterRoom(luck25Model.RoomId);
            }
        }
    }

    public void OnPlayerBroken()
    {
        RefreshLocalPlayerInfo();
    }

    /// <summary>
    /// Colours the ping: 200 ms or less is green, up to 500 ms is yellow, more is red. A ping of
    /// 350 shows yellow.
    /// </summary>
    public void OnTFHeartBeat(int ping)
    {
        if (pingVal && pingLattice)
        {
            if (ping <= 200)
            {
                pingLattice.spriteName = "Green";
                pingVal.text = "[51b53e]" + ping + "ms[-]";
            }
            else if (ping > 200 && ping <= 500)
            {
                pingLattice.spriteName = "Yellow";
                pingVal.text = "[ad6f16]" + ping + "ms[-]";
            }
            else
            {
                pingLattice.spriteName = "Red";
                pingVal.text = "[99321a]" + ping + "ms[-]";
            }
        }
    }

    /// <summary>
    /// Copies the pocket coin count into our model entry before syncing the head, so the head shows
    /// the current balance.
    /// </summary>
    void RefreshLocalPlayerInfo()
    {
        CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(GameInfo.Instance().Uin);
        if (adInfo != null)
        {
            int posIdx = luck25Model.GetPlayerPosIndx(adInfo.bSeatNum);
            adInfo.llCoinNum = DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64;
            playerHeadView[posIdx].SyncPlayerInfo(adInfo);
            playerHeadView[posIdx].RefreshPlayerInfo();
        }
    }

    /// <summary>
    /// Returning from pause while seated asks for the room state, whose reply rebuilds the table in
    /// OnFetchRoomSuc. Pausing, or resuming while standing, stops every seated bet countdown. Guide
    /// games skip both.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (TutorialSystem.GetInstance().IsGuideGame)
        {
            return;
        }

        Log.D(ELogTag.Luck25, "OnApplicationPause..." + pause);
        if (!pause && !_isStandUp)
        {
            GameSvrLogic.Instance().ReqTFUserFetchRoom(luck25Model.RoomId);
        }
        else
        {
            for (int i = 0; i < maxPlayerNum; i++)
            {
                CTFPlayerInfo adverInfo = luck25Model.GetPlayerBySeat(i);
                int posIdx = luck25Model.GetPlayerPosIndx(i);
                if (adverInfo != null)
                {
                    playerHeadView[posIdx].ResetBetCountDown();
                }
            }
        }
    }

    void OnBtnTaskClick(GameObject obj)
    {
        opsSignal.Dispatch("open task ui");
    }

    void OnBtnChatClick(GameObject obj)
    {
        Messenger<int>.Broadcast("Event_501", 1);
    }

    void OnBtnShowBallClick(GameObject obj)
    {
        GameSvrLogic.Instance().ReqTfShowBall(luck25Model.RoomId);
    }

    public void UpdateTaskState()
    {
        ShowLuckyTaskTips();
    }

    private void ShowLuckyTaskTips(bool taskUpdate = true)
    {
        RefreshLuckyTaskBtnState();
    }

    private void RefreshLuckyTaskBtnState()
    {
        // The red dot on the task button shows whether a quest for this room's scene type has a
        // reward to collect.
        bool val = DataReader.GetInstance().HasQuestToReward(0, (TaskSceneType)luck25Model.RoomCfg.ID);
        btnTask.transform.Find("RedPoint").gameObject.SetActive(val);
    }

    /// <summary>
    /// True only when the room config and player model exist and the pocket coins reach the entry
    /// fee. A short balance also dispatches FastBuyGold with the room's exchange id.
    /// </summary>
    private bool IsGoldEnough()
    {
        if (luck25Model.RoomCfg == null)
        {
            return false;
        }

        var playerModel = DataReader.GetInstance().GetPlayerModel();
        if (playerModel == null)
        {
            return false;
        }
        if (playerModel.PlayerPocketInfo.llCoin64 < luck25Model.RoomCfg.EntryFee)
        {
            FastBuyGold.Dispatch(luck25Model.RoomCfg.ExchangeGoldId);
            return false;
        }
        return true;
    }

    /// <summary>
    /// The round label uses font size 22 in luck25 mode and 26 in the other modes.
    /// </summary>
    private void ResetCtrlByGameMode()
    {
        if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
        {
            nowRoundLab.fontSize = 22;
        }
        else
        {
            nowRoundLab.fontSize = 26;
        }
    }

    /// <summary>
    /// Writes the stake text on the need, don't-need and auto-follow buttons. In relax mode only
    /// the two quick texts are blanked and their visibility is left unchanged.
    /// </summary>
    private void ResetNeedBallBtnState(string needStr, bool needShow = true)
    {
        Log.D(ELogTag.Luck25,"ResetNeedBallBtnState needStr:{0}, needShow:{1}",needStr,needShow);
        if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
        {
            quickNeedBallText.text = string.Empty;
            quickDontNeedBallText.text = string.Empty;
        }
        else
        {
            quickNeedBallText.text = string.Format("[b]{0}[-]", needStr);
            quickNeedBallText.gameObject.SetActive(needShow);
            quickDontNeedBallText.text = string.Format("[b]{0}[-]", needStr);
            quickDontNeedBallText.gameObject.SetActive(needShow);

            autoFollowText.text = string.Format("[b]{0}[-]", needStr);
            autoFollowText.gameObject.SetActive(needShow);
        }
    }

    /// <summary>
    /// Orders the revealed players from worst to best. Each player with a hidden ball counts the
    /// opponents that beat them, and the list is sorted by that count in descending order, so the
    /// winner is revealed last. If A beats everyone, B loses only to A and C loses to both, the
    /// order is C, B, A. List.Sort is not stable, so players with equal counts may come in any
    /// order.
    /// </summary>
    List<int> GetPlayerPrivateShowOrder(CTFGameEndNotify gameEndNotify)
    {
        List<SPlayerIndex> playerPriorityList = new List<SPlayerIndex>();
        int playerWinOrder1 = gameEndNotify.bCount;
        for (int iPlayerIndex = 0; iPlayerIndex < gameEndNotify.bCount; iPlayerIndex++)
        {
            playerWinOrder1 = gameEndNotify.bCount;
            if (_gameEndDelayNotify.astGameRes[iPlayerIndex].bHiddenBall <= 0)
                continue;
            playerWinOrder1 = 0;
            CTFPlayerInfo iBallPlayer = luck25Model.GetPlayerByUin(_gameEndDelayNotify.astGameRes[iPlayerIndex].dwUin);
            if (iBallPlayer == null)
                continue;

            int nTfPlayerTotal1 = 0;
            int nTfPlayerMaxBallVal1 = 0;

            int nTfPlayerBallCount1 = iBallPlayer.bBallCount;

            nTfPlayerTotal1 += _gameEndDelayNotify.astGameRes[iPlayerIndex].bHiddenBall;
            for (int j = 1; j < iBallPlayer.bBallCount; j++)
            {
                nTfPlayerTotal1 += iBallPlayer.szBall[j];
                if (iBallPlayer.szBall[j] > nTfPlayerMaxBallVal1)
                    nTfPlayerMaxBallVal1 = iBallPlayer.szBall[j];
                Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder  iBallIndex:" + j
                    + " szBall:" + iBallPlayer.szBall[j]);
            }

            Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder  iPlayerIndex:" + iPlayerIndex
                + " dwUin:" + iBallPlayer.dwUin + " nTfPlayerTotal:" + nTfPlayerTotal1 + " nTfPlayerMaxBallVal:" + nTfPlayerMaxBallVal1
                + " HiddenBall:" + _gameEndDelayNotify.astGameRes[iPlayerIndex].bHiddenBall);


            for (int jPlayerIndex = 0; jPlayerIndex < gameEndNotify.bCount; jPlayerIndex++)
            {
                if (_gameEndDelayNotify.astGameRes[jPlayerIndex].bHiddenBall <= 0)
                    continue;

                CTFPlayerInfo jBallPlayer = luck25Model.GetPlayerByUin(_gameEndDelayNotify.astGameRes[jPlayerIndex].dwUin);
                if (jBallPlayer == null)
                    continue;

                if (iBallPlayer == jBallPlayer)
                    continue;
                int nTfPlayerTotal2 = 0;
                int nTfPlayerMaxBallVal2 = 0;

                int nTfPlayerBallCount2 = jBallPlayer.bBallCount;

                nTfPlayerTotal2 += _gameEndDelayNotify.astGameRes[jPlayerIndex].bHiddenBall;
                for (int j = 1; j < jBallPlayer.bBallCount; j++)
                {
                    nTfPlayerTotal2 += jBallPlayer.szBall[j];
                    if (jBallPlayer.szBall[j] > nTfPlayerMaxBallVal2)
                        nTfPlayerMaxBallVal2 = jBallPlayer.szBall[j];
                }

                Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder  jPlayerIndex" + jPlayerIndex
                    + " dwUin:" + jBallPlayer.dwUin + " nTfPlayerTotal2:" + nTfPlayerTotal2 + " nTfPlayerMaxBallVal2:" + nTfPlayerMaxBallVal2
                    + " HiddenBall:" + _gameEndDelayNotify.astGameRes[jPlayerIndex].bHiddenBall);



                // Pairwise rule when this player is bust. A bust opponent wins on more balls, and
                // on equal balls on a higher largest public ball. A tie in that ball counts as a
                // loss. An opponent who is not bust always beats a bust player.
                if (nTfPlayerTotal1 > Luck25PlayerHeadView.gameRuleMaxPoint)
                {
                    if (nTfPlayerTotal2 > Luck25PlayerHeadView.gameRuleMaxPoint)
                    {
                        //都爆点
                        if (nTfPlayerBallCount1 == nTfPlayerBallCount2)
                        {
                            if (nTfPlayerMaxBallVal1 > nTfPlayerMaxBallVal2)
                            {
                                //胜
                            }
                            else
                            {
                                playerWinOrder1++;
                                Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder 双方都爆点 输，公开球小");
                            }
                        }
                        else if (nTfPlayerBallCount1 > nTfPlayerBallCount2)
                        {
                            //胜
                        }
                        else
                        {
                            playerWinOrder1++;
                            Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder 双方都爆点  输，球数少");
                        }
                    }
                    else
                    {
                        //输,对方没有爆点，自己爆点，肯定输的了，不用排序
                        playerWinOrder1++;
                        Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder 输，对方没有爆点，自己爆点");
                    }
                }
                else
                {
                    //自己没有爆点
                    if (nTfPlayerTotal2 > Luck25PlayerHeadView.gameRuleMaxPoint)
                    {
                        //胜
                    }
                    else
                    {
                        //对方没有爆点
                        if (nTfPlayerTotal1 > nTfPlayerTotal2)
                        {
                            //胜
                        }
                        else if (nTfPlayerTotal1 < nTfPlayerTotal2)
                        {
                            playerWinOrder1++;
                            Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder 双方没爆点 输，点数小");
                        }
                        else
                        {
                            //相等
                            if (nTfPlayerBallCount1 == nTfPlayerBallCount2)
                            {
                                if (nTfPlayerMaxBallVal1 > nTfPlayerMaxBallVal2)
                                {
                                    //胜
                                }
                                else
                                {
                                    playerWinOrder1++;
                                    Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder 双方没爆点 输，公开球小");
                                }
                            }
                            else if (nTfPlayerBallCount1 > nTfPlayerBallCount2)
                            {
                                //胜
                            }
                            else
                            {
                                playerWinOrder1++;
                                Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder 双方没爆点 输，球数少");
                            }
                        }
                    }
                }
            }
            playerPriorityList.Add(new SPlayerIndex(iPlayerIndex, playerWinOrder1));
            Log.D(ELogTag.Luck25, "GetPlayerPrivateShowOrder  iPlayerIndex:" + iPlayerIndex
                + " nOrderIndex：" + playerWinOrder1);
        }
        playerPriorityList.Sort((x, y) => -x.CompareTo(y));
        List<int> GetPlayerPrivateShowOrder = new List<int>();
        for (int i = 0; i < playerPriorityList.Count; i++)
        {
            GetPlayerPrivateShowOrder.Add(playerPriorityList[i].nPlayerIndex);
        }
        return GetPlayerPrivateShowOrder;
    }

    /// <summary>
    /// Classifies a revealed player's result for the tip panels. Opponents with tying totals, or
    /// all-bust opponents, are collected and then compared by ball count and then by largest public
    /// ball. The result is BallCountWin, MaxBallWin or Lose. An opponent above us while we won
    /// triggers a recursive call that skips that uin through nfirstWinUin. No hidden ball gives
    /// Normal.
    /// </summary>
    eLuck25GameEndState CheckPlayerPrivateShowState(CTFGameEndNotify gameEndNotify, CTFPlayerInfo tfPlayer, int HiddenBall, bool bWin, uint nfirstWinUin = 0)
    {
        if (HiddenBall == 0)
            return eLuck25GameEndState.eLuck25GameEndState_Normal;

        if (luck25Model == null)
            return eLuck25GameEndState.eLuck25GameEndState_Normal;

        int nTfPlayerTotal = 0;
        int nTfPlayerMaxBallVal = 0;
        for (int j = 1; j < tfPlayer.bBallCount; j++)
        {
            nTfPlayerTotal += tfPlayer.szBall[j];
            if (tfPlayer.szBall[j] > nTfPlayerMaxBallVal)
                nTfPlayerMaxBallVal = tfPlayer.szBall[j];

            Log.D(ELogTag.Luck25, "CTFGameEndNotify CheckPlayerPrivateShowState i:" + j + " szBall:" + tfPlayer.szBall[j]);
        }
        nTfPlayerTotal += HiddenBall;

        int nTfPlayerBallCount = tfPlayer.bBallCount;

        Log.D(ELogTag.Luck25, "CTFGameEndNotify dwUin:" + tfPlayer.dwUin + " nTfPlayerTotal:" + nTfPlayerTotal + " nTfPlayerMaxBallVal:" + nTfPlayerMaxBallVal + " HiddenBall:" + HiddenBall);
        int tfPlayerTotal = 0;
        int maxPlayerMaxBallVal = 0;
        List<uint> lisMaxTotalUin = new List<uint>();
        List<uint> lisOtherPlayerUin = new List<uint>();

        if (nTfPlayerTotal > Luck25PlayerHeadView.gameRuleMaxPoint)
        {
            //大于爆点         

            lisMaxTotalUin.Clear();
            for (int i = 0; i < gameEndNotify.bCount; i++)
            {
                if (tfPlayer.dwUin == gameEndNotify.astGameRes[i].dwUin)//是自己
                {
                    continue;
                }
                if (nfirstWinUin == gameEndNotify.astGameRes[i].dwUin) //是已经获胜，显示结果的人
                {
                    continue;
                }

                //有暗牌
                if (gameEndNotify.astGameRes[i].bHiddenBall != 0)
                {
                    CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(gameEndNotify.astGameRes[i].dwUin);
                    if (adInfo != null)
                    {
                        int nOtherTfPlayerTotal = 0;
                        for (int j = 1; j < adInfo.bBallCount; j++)
                        {
                            nOtherTfPlayerTotal += adInfo.szBall[j];
                        }
                        nOtherTfPlayerTotal += gameEndNotify.astGameRes[i].bHiddenBall;

                        // A revealed opponent who is not bust beats a bust player. If we still
                        // won, that opponent is skipped by recursing. If we lost, the result is a
                        // plain loss and needs no tie-break tip.
                        if (nOtherTfPlayerTotal <= Luck25PlayerHeadView.gameRuleMaxPoint && bWin)
                        {
                            //有爆点 并且 自己赢了
                            return CheckPlayerPrivateShowState(gameEndNotify, tfPlayer, HiddenBall, true, gameEndNotify.astGameRes[i].dwUin);
                        }
                        else if (nOtherTfPlayerTotal <= Luck25PlayerHeadView.gameRuleMaxPoint && !bWin)
                        {
                            //有爆点 并且 自己输了,但不是获取爆点者，就不是第一个判断，返回
                            return eLuck25GameEndState.eLuck25GameEndState_Normal;
                        }
                        lisMaxTotalUin.Add(adInfo.dwUin);
                    }
                }
            }

            lisOtherPlayerUin.Clear();
            for (int j = 0; j < lisMaxTotalUin.Count; j++)
            {
                uint otherUin = lisMaxTotalUin[j];
                CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(otherUin);
                // Only bust opponents with at least as many balls are kept. If none are kept,
                // maxPlayerMaxBallVal stays 0, so a winner with 5 balls against an opponent with 4
                // returns BallCountWin.
                if (adInfo != null && nTfPlayerBallCount <= adInfo.bBallCount)
                {
                    if (adInfo.bBallCount > nTfPlayerBallCount && bWin)
                    {
                        //自己赢了
                        return CheckPlayerPrivateShowState(gameEndNotify, tfPlayer, HiddenBall, true, otherUin);
                    }
                    maxPlayerMaxBallVal = adInfo.bBallCount;
                    lisOtherPlayerUin.Add(adInfo.dwUin);
                }
            }

            // Equal ball counts: our largest public ball must beat every kept opponent's largest
            // public ball to give MaxBallWin. An equal ball gives Lose.
            if (nTfPlayerBallCount == maxPlayerMaxBallVal)
            {
                int CalcMaxBallVal = 0;

                for (int j = 0; j < lisOtherPlayerUin.Count; j++)
                {
                    uint otherUin = lisOtherPlayerUin[j];
                    CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(otherUin);
                    if (adInfo != null)
                    {
                        int playerMaxBallVal = 0;
                        for (int b = 1; b < adInfo.bBallCount; b++)
                        {
                            if (adInfo.szBall[b] > playerMaxBallVal)
                            {
                                playerMaxBallVal = adInfo.szBall[b];
                            }
                        }
                        if (nTfPlayerMaxBallVal < playerMaxBallVal && bWin)
                        {
                            return CheckPlayerPrivateShowState(gameEndNotify, tfPlayer, HiddenBall, true, otherUin);
                        }
                        else
                        {
                            if (playerMaxBallVal > CalcMaxBallVal)
                            {
                                CalcMaxBallVal = playerMaxBallVal;
                            }
                        }
                    }
                }
                if (CalcMaxBallVal < nTfPlayerMaxBallVal)
                {
                    if (bWin)
                    {
                        //公开球胜
                        return eLuck25GameEndState.eLuck25GameEndState_MaxBallWin;
                    }
                    else
                    {
                        //公开球输
                        return eLuck25GameEndState.eLuck25GameEndState_Lose;
                    }
                }
                else
                    return eLuck25GameEndState.eLuck25GameEndState_Lose;
            }
            else if (nTfPlayerBallCount < maxPlayerMaxBallVal)
            {
                return eLuck25GameEndState.eLuck25GameEndState_Lose;
            }
            else
            {
                if (bWin)
                {
                    //表示有获胜，并且球数少于对方，这时候到外层进行操作 有球数胜不同牌胜
                    return eLuck25GameEndState.eLuck25GameEndState_BallCountWin;
                }
                else
                {
                    //球数输
                    return eLuck25GameEndState.eLuck25GameEndState_Lose;
                }
            }
        }
        else//小于爆点
        {
            lisMaxTotalUin.Clear();
            for (int i = 0; i < gameEndNotify.bCount; i++)
            {
                if (tfPlayer.dwUin == gameEndNotify.astGameRes[i].dwUin)//是自己
                {
                    continue;
                }
                if (nfirstWinUin == gameEndNotify.astGameRes[i].dwUin) //是已经获胜，显示结果的人
                {
                    continue;
                }
                //有暗牌
                if (gameEndNotify.astGameRes[i].bHiddenBall == 0)
                    continue;

                CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(gameEndNotify.astGameRes[i].dwUin);
                if (adInfo != null)
                {
                    int nOtherTfPlayerTotal = 0;

                    for (int j = 1; j < adInfo.bBallCount; j++)
                    {
                        nOtherTfPlayerTotal += adInfo.szBall[j];
                    }
                    nOtherTfPlayerTotal += gameEndNotify.astGameRes[i].bHiddenBall;

                    //有暗牌没爆点
                    if (nOtherTfPlayerTotal <= Luck25PlayerHeadView.gameRuleMaxPoint && nOtherTfPlayerTotal >= nTfPlayerTotal)
                    {
                        //有更大的牌
                        if (nOtherTfPlayerTotal > nTfPlayerTotal && bWin)
                        {
                            //自己赢了，这是计算不正确
                            return CheckPlayerPrivateShowState(gameEndNotify, tfPlayer, HiddenBall, true, adInfo.dwUin);
                        }
                        else if (nOtherTfPlayerTotal > nTfPlayerTotal && !bWin && gameEndNotify.astGameRes[i].iCoinNum > 0)
                        {
                            continue;
                        }
                        else if (nOtherTfPlayerTotal == nTfPlayerTotal)
                        {
                            if (!bWin && gameEndNotify.astGameRes[i].iCoinNum > 0 || bWin)
                            {
                                //普池赢了
                                lisMaxTotalUin.Add(adInfo.dwUin);
                                tfPlayerTotal = nOtherTfPlayerTotal;
                                continue;
                            }
                        }
                    }
                }
            }

            // A recorded tie goes through the same ball-count and public-ball resolution as the
            // bust branch. With no tie recorded, tfPlayerTotal stays 0, so a positive total
            // returns TotalWin.
            if (nTfPlayerTotal == tfPlayerTotal)
            {
                lisOtherPlayerUin.Clear();
                for (int i = 0; i < lisMaxTotalUin.Count; i++)
                {
                    uint otherUin = lisMaxTotalUin[i];
                    CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(otherUin);
                    if (adInfo != null && nTfPlayerBallCount <= adInfo.bBallCount)
                    {
                        if (adInfo.bBallCount > nTfPlayerBallCount && bWin)
                        {
                            //自己赢了
                            return CheckPlayerPrivateShowState(gameEndNotify, tfPlayer, HiddenBall, true, otherUin);
                        }
                        maxPlayerMaxBallVal = adInfo.bBallCount;
                        lisOtherPlayerUin.Add(adInfo.dwUin);
                    }
                }

                if (nTfPlayerBallCount == maxPlayerMaxBallVal)
                {
                    int CalcMaxBallVal = 0;

                    for (int j = 0; j < lisOtherPlayerUin.Count; j++)
                    {
                        uint otherUin = lisOtherPlayerUin[j];
                        CTFPlayerInfo adInfo = luck25Model.GetPlayerByUin(otherUin);
                        if (adInfo != null)
                        {
                            int playerMaxBallVal = 0;
                            for (int b = 1; b < adInfo.bBallCount; b++)
                            {
                                if (adInfo.szBall[b] > playerMaxBallVal)
                                {
                                    playerMaxBallVal = adInfo.szBall[b];
                                }
                            }
                            if (nTfPlayerMaxBallVal < playerMaxBallVal && bWin)
                            {
                                return CheckPlayerPrivateShowState(gameEndNotify, tfPlayer, HiddenBall, true, otherUin);
                            }
                            else
                            {
                                if (playerMaxBallVal > CalcMaxBallVal)
                                {
                                    CalcMaxBallVal = playerMaxBallVal;
                                }
                            }
                        }
                    }
                    if (CalcMaxBallVal < nTfPlayerMaxBallVal)
                    {
                        if (bWin)
                        {
                            //公开球胜利
                            return eLuck25GameEndState.eLuck25GameEndState_MaxBallWin;
                        }
                        else
                        {
                            //公开球输
                            return eLuck25GameEndState.eLuck25GameEndState_Lose;
                        }
                    }
                    else
                        return eLuck25GameEndState.eLuck25GameEndState_Lose;
                }
                else if (nTfPlayerBallCount < maxPlayerMaxBallVal)
                {
                    return eLuck25GameEndState.eLuck25GameEndState_Lose;
                }
                else
                {
                    if (bWin)
                    {
                        //表示有获胜，并且球数少于对方，这时候到外层进行操作 有球数胜不同牌胜
                        return eLuck25GameEndState.eLuck25GameEndState_BallCountWin;
                    }
                    else
                    {
                        //球数输
                        return eLuck25GameEndState.eLuck25GameEndState_Lose;
                    }
                }
            }
            else if (nTfPlayerTotal < tfPlayerTotal)
            {
                return eLuck25GameEndState.eLuck25GameEndState_Normal;
            }
            else
            {
                return eLuck25GameEndState.eLuck25GameEndState_TotalWin;
            }
        }
    }


    /// <summary>
    /// Switches the fire effect and its music. A clear call stops the fire music only if it is
    /// playing and restores the background track at 0.2 volume. It also hides the table and head
    /// effects and resets _fireEffect and firstMaxBetUin. Otherwise, true starts the looping fire
    /// music and shows the effect, and false reverses that for the table effect only.
    /// </summary>
    void ToggleFireEffect(bool flag, bool isClear = false)
    {
        if (isClear)
        {
            Log.D(ELogTag.Luck25, "[jdoe]清理重置点燃战火效果");
            if (GameSound.Instance.IsPlaying("xuepin.ogg", SoundType.Type_Music))
            {
                Log.D(ELogTag.Luck25, "[jdoe]需要清理音效");
                GameSound.Instance.StopMusic("xuepin.ogg", false);
                GameSound.Instance.Play("BlackJackBg", 0.2f, true, SoundType.Type_Music);
            }

            _fireEffect = false;
            _FireEffectFair.gameObject.SetActive(false);

            for (int i = 0; i < playerHeadView.Length; i++)
            {
                if (playerHeadView[i] != null)
                {
                    playerHeadView[i].ToggleFireEffect(false);
                }
            }

            firstMaxBetUin = 0;
        }
        else if (flag)
        {
            Log.D(ELogTag.Luck25, "[jdoe]开始点燃战火效果");
            GameSound.Instance.StopMusic("GameMusic");
            GameSound.Instance.Play("xuepin.ogg", 1.0f, true, SoundType.Type_Music);

            _FireEffectFair.gameObject.SetActive(true);

        }
        else
        {
            Log.D(ELogTag.Luck25, "[jdoe]结束点燃战火效果");
            GameSound.Instance.StopMusic("xuepin.ogg");
            GameSound.Instance.Play("BlackJackBg", 0.2f, true, SoundType.Type_Music);

            _FireEffectFair.gameObject.SetActive(false);

        }
    }
}
