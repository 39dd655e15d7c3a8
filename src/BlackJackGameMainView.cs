/*
 * Drives the main table screen of a blackjack-style card game, turning server events and injected
 * signals into updates of the seat heads, the bid (QZ) and bet (XiaZhu) panels, the result panel
 * and the status tip. A round runs through a wait countdown, a start countdown, the first deal,
 * bidding, betting, the second deal, card requests, and finally the end-of-game reveal and coin
 * flights. Each step reads shared table state from the injected JackModel or from a second model
 * reference fetched in Awake. Timed steps use named InvokeRepeating timers and coroutines, and
 * every reset path cancels them by name or with StopAllCoroutines. Initialize builds the sub-views
 * and then calls ShowGameMainView, which registers the listeners and draws the table from the
 * model.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using Pocket;
using UnityEngine;
using pocket.tencent.com;
using com.tencent.branevik.happy28;

/// <summary>
/// Published through the static Instance, which Awake and Initialize set and OnDestroy clears, so
/// other code can reach the live table view.
/// </summary>
public class BlackJackGameMainView : MonoBehaviour
{
    /// <summary>
    /// Seconds left on the card-request countdown below which the device vibrates and the looping
    /// hurry sound starts, once per request phase.
    /// </summary>
    private const int TIMER_WARNING_TIME = 5;
    /// <summary>
    /// Spacing in seconds between cards dealt to consecutive players; it also sizes the wait before
    /// bidding opens and the pause after head 4 during the reveal.
    /// </summary>
    private const float DispatchTimeInterval = 0.2f;
    public BlackJackPlayerHeadView[] playerHeadView;
    public GameObject backToHomeBtn;
    public GameObject chatBtn;
    public GameObject expressBtn;
    public GameObject changeTabBtn;
    public GameObject gameStatusTipRoot;
    public UILabel gameStatusLab;
    public UILabel matchLab;
    public UILabel baseScoreLab;
    public UISprite tipsBg;
    public UISprite StatusLabLeft;
    public UILabel StatusLabNum;
    public GameObject GameStart;
    public GameObject cardState;
    public GameObject needCard;
    public GameObject dontCard;
    public GameObject TotalMask;
    public GameObject gameFirstTipRoot;
    public UILabel gameFirstLab;
    public GameObject btnTask;
    public GameObject btnOnlineReward;
    /// <summary>
    /// True while the Messenger and signal listeners are registered; it guards both against double
    /// registration and against double removal.
    /// </summary>
    private bool _InitEvent;
    /// <summary>
    /// True when the local player is watching without a seat. Leave reasons 1 and 2 and a robot
    /// game end set it, and it makes change-table and gold-change handling re-enter the room
    /// instead of switching tables.
    /// </summary>
    public bool _isStandUp;
    public UIFont winFont;
    public UIFont failureFont;
    public UIFont AddCoinFont;
    public UIFont ReduceCoinFont;
    public GameObject RuleObj;
    private bool _waitStartGame;
    /// <summary>
    /// Suffix for the voice clips in PlayGameEnd. Start sets it from the model's gender value: 1
    /// gives "male", anything else gives "famale".
    /// </summary>
    private string Gender = "famale";
    private BlackJackQiangZhuangView _qzView;
    private BlackJackXiaZhuView _xiaZhuView;
    private BJackResultView _resultView;
    /// <summary>
    /// Model fetched from DataReader in Awake; table state is read through it or through the
    /// injected JackModel.
    /// </summary>
    private pocket.tencent.com.BJackModel _jackModel;
    /// <summary>
    /// Makes the card-request warning fire only once; it is cleared whenever a new card-request
    /// phase begins.
    /// </summary>
    private bool IsWarninged;
    /// <summary>
    /// Limits the ticket-fee tip to the first game start this view instance sees.
    /// </summary>
    private bool _hasShowTicket;

    public static BlackJackGameMainView Instance;

    public BlackJackChatSideBarUI ChatSideBarView { get; set; }

    [Inject]
    public FastBuyGoldSignal FastBuySignal { get; set; }

    [Inject]
    public IItemModel ItemModel { get; set; }

    [Inject]
    public IBJackModel JackModel { get; set; }

    [Inject]
    public UpdatePlayerDataSignal PlayerDataChange { get; set; }

    [Inject]
    public PlayerBrokenSignal PlayerBroken { get; set; }

    [Inject]
    public OpenTaskSignal OpenTaskSignal { get; set; }

    [Inject]
    public TaskSignal QuestSignal { get; set; }

    [Inject]
    public LockAllRoomSignal LockAllRoom { get; set; }

    void Awake()
    {
        Instance = this;
        // The rule panel starts inactive; ShowRulePanel activates it the first time it is used.
        RuleObj.SetActive(false);
        gameStatusTipRoot.SetActive(false);
        _jackModel = DataReader.GetInstance().GetBJackModel();
    }

    void Start()
    {
        UIEventListener.Get(backToHomeBtn).onClick = ShowMenuClick;
        // Every seat's head picture opens a profile, and head-view signals are relayed so the
        // warning handle can vibrate the device; OnDestroy removes the same listeners.
        for (int i = 0; i < (int)RoomPlayerMaxNum.ROOM_PLAYER_MAX_NUM; ++i)
        {
            UIEventListener.Get(playerHeadView[i].playerHeadTex.gameObject).onClick = ShowUserProfileClick;
            playerHeadView[i].HandleSignal.AddListener(OnHeadViewHandleSignal);
        }
        UIEventListener.Get(changeTabBtn).onClick = ChangeTableClick;
        UIEventListener.Get(chatBtn).onClick = OnBtnChatClick;
        UIEventListener.Get(btnTask).onClick = OnBtnTaskClick;
        UIEventListener.Get(expressBtn).onClick = OnBtnExpressionClick;
        UIEventListener.Get(needCard).onClick = OnBtnNeedCardClick;
        UIEventListener.Get(dontCard).onClick = OnBtnDontNeedCardClick;

        // Replaces the injected item model with the one held by the global project context; the
        // chat side bar is then initialised with that model.
        Pocket3DProjectRoot project3d = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
        Pocket3DContext context = project3d.context as Pocket3DContext;
        ItemModel = context.GetComponent<IItemModel>() as IItemModel;

        Gender = _jackModel.GetGender() == 1 ? "male" : "famale";

        Transform transForm = project3d.transform;
        // The chat side bar is created as its own object under the global project root, not under
        // this view, so OnDestroy has to destroy it explicitly.
        GameObject chatSideBarObj = new GameObject();
        chatSideBarObj.name = "ChatSideBarUI";
        chatSideBarObj.transform.parent = transForm;
        this.ChatSideBarView = chatSideBarObj.AddComponent<BlackJackChatSideBarUI>();
        GameObject ui_root = GameObject.Find("UI Root");
        this.ChatSideBarView.Initialize(this.ItemModel, ui_root);

        // The task button is hidden during tutorials; ResetGameInfo applies the same rule again
        // after every reset.
        btnTask.SetActive(!TutorialSystem.GetInstance().IsTutorial);
    }

    /// <summary>
    /// Loads the bid, bet and result prefabs under CenterRoot, in that order. If any load fails the
    /// method returns at that point: later views stay null, the rule-panel click is not wired, no
    /// listeners are registered and LockAllRoom is not dispatched.
    /// </summary>
    public void Initialize()
    {
        Instance = this;
        GameObject layer = GameObject.Find("CenterRoot");
        Asset asset = AssetManager.GetInstance().LoadAsset("BlackJackGameQZ", eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        // After reparenting, each prefab is set to zero local position and unit scale, so it sits
        // at the layer's origin whatever transform it was saved with.
        GameObject tempObj = asset.Instantiate() as GameObject;
        tempObj.transform.parent = layer.transform;
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localScale = Vector3.one;
        _qzView = tempObj.GetComponent<BlackJackQiangZhuangView>();
        _qzView.Initialize();
        _qzView.Hide();

        asset = AssetManager.GetInstance().LoadAsset("BlackJackGameXiaZhu", eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        tempObj = asset.Instantiate() as GameObject;
        tempObj.transform.parent = layer.transform;
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localScale = Vector3.one;
        _xiaZhuView = tempObj.GetComponent<BlackJackXiaZhuView>();
        // The bet panel is deactivated before its Initialize runs, while the bid panel is hidden
        // through its own Hide after Initialize.
        _xiaZhuView.gameObject.SetActive(false);
        _xiaZhuView.Initialize();

        asset = AssetManager.GetInstance().LoadAsset("BlackJackResultView", eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        tempObj = asset.Instantiate() as GameObject;
        tempObj.transform.parent = layer.transform;
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localScale = Vector3.one;
        tempObj.SetActive(true);
        _resultView = tempObj.GetComponent<BJackResultView>();
        _resultView.Initialize();

        // Clicking anywhere on the rule panel shrinks it away; it is opened only from the menu.
        UIEventListener.Get(RuleObj).onClick = (GameObject go) =>
        {
            ShowRulePanel(false);
        };
        ShowGameMainView();

        this.LockAllRoom.Dispatch(false);
    }

    /// <summary>
    /// Only the "WarningTime" handle does anything, vibrating the device; any other string is
    /// ignored.
    /// </summary>
    void OnHeadViewHandleSignal(string handle)
    {
        if (handle == "WarningTime")
        {
            GameUtil.Vibrate();
        }
    }

    /// <summary>
    /// Each key added here has a matching removal in RemoveEventListener, so a new event must be
    /// added in both places.
    /// </summary>
    void InitEvnetListener()
    {
        if (!_InitEvent)
        {
            Messenger<uint>.AddListener("Event_4017", OnBJackGameWaitCountDown);
            Messenger<uint>.AddListener("Event_4006", OnBJackGameCountDown);
            Messenger.AddListener("Event_4007", OnBJackGameStart);
            Messenger<uint>.AddListener("Event_4009", OnBJackGamePlayerEnter);
            Messenger<uint, int>.AddListener("Event_4018", OnBJackGameQZ);
            Messenger<uint, byte>.AddListener("Event_4019", OnBJackGameQZEnd);
            Messenger<uint>.AddListener("Event_4021", OnBJackGamePlayerXiazhuNotify);
            Messenger.AddListener("Event_4022", OnBJackGameXiazhuEndNotify);
            Messenger<uint, CTOTableData>.AddListener("Event_4023", OnBJackGameNeedReqCard);
            Messenger<CTOGameGiveCardNotify>.AddListener("Event_4024", OnBJackGameGiveCard);
            Messenger<uint, byte>.AddListener("Event_4014", OnBJackGamePlayerOut);
            Messenger<CTOPlayerLeave>.AddListener("Event_4010", OnBJackGamePlayerLeave);
            Messenger<CTOGameEndNotify>.AddListener("Event_4008", OnBJackGameEnd);
            Messenger.AddListener("Event_4001", OnChangeTableSuc);
            Messenger.AddListener("Event_4002", OnLeaveRoomSuc);
            Messenger.AddListener("Event_4003", OnFetchRoomSuc);
            Messenger<CTONotifyTableTalkPara>.AddListener("Event_4025", OnBJackGameChat);
            Messenger.AddListener("Event_4027", OnRobotGameEnd);
            Messenger<int>.AddListener("Event_3000", OnGameEventArrive);
            Messenger.AddListener("Event_4028", OnRobotPlayerInfoRefresh);

            this.PlayerDataChange.AddListener(new Action<CNotifyPlayerDataChange>(this.OnPlayerDataChange));
            this.PlayerBroken.AddListener(new Action(this.OnPlayerBroken));
            this.QuestSignal.AddListener(new Action<string, object>(this.OnUpdateMissionCompleteSign));

            _InitEvent = true;
        }
    }

    void RemoveEventListener()
    {
        if (_InitEvent)
        {
            Messenger<uint>.RemoveListener("Event_4017", OnBJackGameWaitCountDown);
            Messenger<uint>.RemoveListener("Event_4006", OnBJackGameCountDown);
            Messenger.RemoveListener("Event_4007", OnBJackGameStart);
            Messenger<uint>.RemoveListener("Event_4009", OnBJackGamePlayerEnter);
            Messenger<uint, int>.RemoveListener("Event_4018", OnBJackGameQZ);
            Messenger<uint, byte>.RemoveListener("Event_4019", OnBJackGameQZEnd);
            Messenger<uint>.RemoveListener("Event_4021", OnBJackGamePlayerXiazhuNotify);
            Messenger.RemoveListener("Event_4022", OnBJackGameXiazhuEndNotify);
            Messenger<uint, CTOTableData>.RemoveListener("Event_4023", OnBJackGameNeedReqCard);
            Messenger<CTOGameGiveCardNotify>.RemoveListener("Event_4024", OnBJackGameGiveCard);
            Messenger<uint, byte>.RemoveListener("Event_4014", OnBJackGamePlayerOut);
            Messenger<CTOPlayerLeave>.RemoveListener("Event_4010", OnBJackGamePlayerLeave);
            Messenger<CTOGameEndNotify>.RemoveListener("Event_4008", OnBJackGameEnd);
            Messenger.RemoveListener("Event_4001", OnChangeTableSuc);
            Messenger.RemoveListener("Event_4002", OnLeaveRoomSuc);
            Messenger.RemoveListener("Event_4003", OnFetchRoomSuc);
            Messenger<CTONotifyTableTalkPara>.RemoveListener("Event_4025", OnBJackGameChat);
            Messenger.RemoveListener("Event_4027", OnRobotGameEnd);
            Messenger<int>.RemoveListener("Event_3000", OnGameEventArrive);
            Messenger.RemoveListener("Event_4028", OnRobotPlayerInfoRefresh);

            this.PlayerDataChange.RemoveListener(new Action<CNotifyPlayerDataChange>(this.OnPlayerDataChange));
            this.PlayerBroken.RemoveListener(new Action(this.OnPlayerBroken));
            this.QuestSignal.RemoveListener(new Action<string, object>(this.OnUpdateMissionCompleteSign));
            _InitEvent = false;
        }
    }

    /// <summary>
    /// In tutorials, redraws the head and name of every head that isn't the local player; outside
    /// tutorials the event is ignored.
    /// </summary>
    void OnRobotPlayerInfoRefresh()
    {
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            for (int i = 0; i < playerHeadView.Length; i++)
            {
                BlackJackPlayerHeadView headView = playerHeadView[i];
                if (headView != null && headView._playerUin != GameInfo.Instance().Uin)
                {
                    headView.RefreshHeadAndName(true);
                }
            }
        }
    }

    /// <summary>
    /// Quest updates refresh the red point only once the model exists.
    /// </summary>
    private void OnUpdateMissionCompleteSign(string cmd, object parm) {
        if (this._jackModel == null) {
            return;
        }
        UpdateTaskState();
    }

    /// <summary>
    /// Shows the RedPoint child of the task button when a quest in this room's scene can be
    /// rewarded. The room config ID is cast to the scene type, and a missing child leaves the
    /// button unchanged.
    /// </summary>
    private void UpdateTaskState() {
        bool hasQuestFinish = DataReader.GetInstance().HasQuestToReward(0, (pocket.tencent.com.TaskSceneType)this._jackModel.RoomCfg.ID);
        Transform finishTagTrans = this.btnTask.transform.Find("RedPoint");
        if (finishTagTrans == null) {
            return;
        }
        finishTagTrans.gameObject.SetActive(hasQuestFinish);
    }

    /// <summary>
    /// Finds which seat's picture was clicked and builds a profile window for that seat's player
    /// under GlobalObject, with the add-friend button shown.
    /// </summary>
    void ShowUserProfileClick(GameObject go)
    {
        for (int i = 0; i < (int)RoomPlayerMaxNum.ROOM_PLAYER_MAX_NUM; ++i)
        {
            if (go == playerHeadView[i].playerHeadTex.gameObject)
            {
                GameObject cacheObj = GameObject.Find("GlobalObject");
                GameObject profileObj = new GameObject();
                profileObj.name = "GameProfileUI";
                GameProfileUI profile = profileObj.AddComponent<GameProfileUI>();
                profile.Uin = playerHeadView[i]._playerUin;
                profile.IsShowAddGameFriendBtn = true;
                profile.Initialize(JackModel.RoomCfg.ID);
                profileObj.transform.parent = cacheObj.transform;
            }
        }
    }

    /// <summary>
    /// Returns the world position of the chat bubble anchor under a seat's head. An out-of-range
    /// index or a missing child gives Vector3.zero, which looks the same as a real origin to
    /// callers.
    /// </summary>
    public Vector3 GetBubbleBindPos(int index)
    {
        if (index < 0 || index >= playerHeadView.Length)
            return Vector3.zero;
        Transform bubbleBindTrans = playerHeadView[index].transform.FindChild("AnchorRoot/PlayerHead/ChatBubbleTag");
        if (null == bubbleBindTrans)
        {
            Log.E(ELogTag.Luck25, "bubbleTag not found!");
            return Vector3.zero;
        }
        return bubbleBindTrans.position;
    }

    /// <summary>
    /// Same lookup for the emotion anchor, with the same Vector3.zero result for a bad index or a
    /// missing child.
    /// </summary>
    public Vector3 GetEmotionBindPos(int index)
    {
        if (index < 0 || index >= playerHeadView.Length)
            return Vector3.zero;
        Transform emotionBindTrans = playerHeadView[index].transform.FindChild("AnchorRoot/PlayerHead/EmotionTag");
        if (null == emotionBindTrans)
        {
            Log.E(ELogTag.BlackJack, "emotionTag not found!");
            return Vector3.zero;
        }
        return emotionBindTrans.position;
    }

    public Vector3 GetHeadPicPos(int index)
    {
        if (index < 0 || index >= playerHeadView.Length)
            return Vector3.zero;
        return playerHeadView[index].GetHeadTrans().position;
    }

    /// <summary>
    /// Order matters: listeners first, then ResetGameInfo clears every seat and timer, then
    /// RefreshGameInfo redraws from the model and resumes the current phase.
    /// </summary>
    public void ShowGameMainView()
    {
        InitEvnetListener();
        ResetGameInfo();
        RefreshGameInfo();
        UpdateTaskState();
    }

    /// <summary>
    /// Removes the listeners, destroys the side bar, broadcasts Event_501 with 0 (the chat and
    /// expression buttons send 1 and 2), detaches the head signals, clears the model's init flag
    /// and destroys the controller, and only then clears Instance.
    /// </summary>
    void OnDestroy()
    {
        TitleControl.GetInstance().Destroy();
        Log.D(ELogTag.BlackJack, "Luck25GameMainView OnDestroy:");
        RemoveEventListener();

        if (this.ChatSideBarView)
        {
            GameObject.Destroy(ChatSideBarView.gameObject);
            ChatSideBarView = null;
        }

        Messenger<int>.Broadcast("Event_501", 0);

        for (int i = 0; i < (int)RoomPlayerMaxNum.ROOM_PLAYER_MAX_NUM; ++i)
        {
            playerHeadView[i].HandleSignal.RemoveListener(OnHeadViewHandleSignal);
        }

        JackModel.BJackInitFinish = false;
        BJackController.GetInstance().Destroy();

        Instance = null;
    }

    /// <summary>
    /// Rebuilds the whole table from the model; it runs on entry, after a room fetch and after a
    /// table change. It resets _isStandUp, fills each seat, sets the local player's buttons and
    /// tips from their status, then resumes the phase held in TableStatus.
    /// </summary>
    void RefreshGameInfo()
    {
        _isStandUp = false;
        CTOTableData tableData = JackModel.GetTableData();
        CTOGameConfig gameConfig = JackModel.GetGameConfigData();
        TPVPMatchCfg mathCfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(JackModel.RoomCfg.ID);
        // Without game config or match config nothing is drawn, and the heads keep whatever
        // ResetGameInfo left.
        if (gameConfig == null || mathCfg == null)
        {
            return;
        }
        // Shows the match name from its fifth character onward.
        matchLab.text = mathCfg.Name.Substring(4);
        baseScoreLab.text = "底注:" + gameConfig.iBasicScore.ToString();

        // Titles for every player in the table data are requested in one batch.
        List<uint> UinList = new List<uint>();
        for (int i = 0; i < tableData.astPlayer.Length; i++)
        {
            UinList.Add(tableData.astPlayer[i].dwUin);
        }
        GameSvrLogic.Instance().BatchGetPlayerTitle(GameInfo.Instance().Uin, UinList);

        // Server seat i maps to local head index pos through the model, so the same player can sit
        // at a different head for each viewer.
        for (int i = 0; i < (int)RoomPlayerMaxNum.ROOM_PLAYER_MAX_NUM; ++i)
        {
            CTOPlayerInfo playerInfo = JackModel.GetPlayerBySeat(i);
            int pos = JackModel.GetPlayerPosIndx(i);
            if (playerInfo != null)
            {
                playerHeadView[pos].ShowPlayerHead(playerInfo);
                // Once bidding or a later phase has begun, a local player whose status is
                // not-in-game or out-of-game gets the spectator tip and no action buttons.
                if (playerInfo.dwUin == GameInfo.Instance().Uin &&
                    JackModel.TableStatus >= (int)TO_TABLE_STATUS.TO_TABLE_STATUS_QIANGZHUANG)
                {
                    if (playerInfo.bStatus == (int)TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME ||
                        playerInfo.bStatus == (int)TO_PLAYER_STATE.TO_PLAYER_OUT_GAME)
                    {
                        Log.D(ELogTag.BlackJack, "RefreshGameInfo TabStatus:" + JackModel.TableStatus + ", Uin:" +
                                      playerInfo.dwUin);
                        RefreshOptBtnStatus(0);
                        gameFirstTipRoot.SetActive(true);
                        string tip = ConfigManager.GetInstance().GetLanguage("#91028");
                        gameFirstLab.text = tip;

                        // The tip background is the word sprite's width plus 120; for example, a
                        // 200-wide sprite gives a 320-wide background.
                        StatusLabLeft.spriteName = "text_ddwjjr";
                        UISpriteData wordSprite = StatusLabLeft.atlas.GetSprite(StatusLabLeft.spriteName);
                        if (wordSprite != null)
                        {
                            StatusLabLeft.SetDimensions(wordSprite.width, wordSprite.height);
                            tipsBg.width = wordSprite.width + 120;
                        }
                        StatusLabNum.gameObject.SetActive(false);
                    }
                }
                Log.D(ELogTag.BlackJack, "RefreshGameInfo adObj.bStatus:" + playerInfo.bStatus +
                    ", Uin:" + playerInfo.dwUin);
                // A player in the OK state shows the banker mark when they are the banker. For the
                // local player it also hides the first tip, starts the card-request timer and
                // shows the buttons, whatever the table phase.
                if (playerInfo.bStatus == (int)TO_PLAYER_STATE.TO_PLAYER_OK)
                {
                    if (JackModel.IsBanker(playerInfo.dwUin))
                    {
                        playerHeadView[pos].banker.SetActive(true);
                    }

                    if (playerInfo.dwUin == GameInfo.Instance().Uin)
                    {
                        gameFirstTipRoot.SetActive(false);

                        InvokeRepeating("RefreshReqPokerCountDown", 0f, 1f);
                        ShowGameStatusTip(true);
                        RefreshOptBtnStatus(1);
                    }
                }
                else if (playerInfo.bStatus == 1 &&
                        playerInfo.dwUin == GameInfo.Instance().Uin)
                {
                    // A local player with raw status 1 gets no buttons and no status tip.
                    RefreshOptBtnStatus(0);
                    gameFirstTipRoot.SetActive(false);
                    ShowGameStatusTip(false);
                }
            }
            else
            {
                playerHeadView[pos].ClosePlyaerHead();
            }
        }

        // Resumes the phase the table is in. Wait and ready restart their countdowns from the
        // model's start time, bid and bet reopen their panels, and end hides the buttons; any
        // other value does nothing.
        switch (JackModel.TableStatus)
        {
            case (int)TO_TABLE_STATUS.TO_TABLE_STATUS_WAIT:
                {
                    GameStart.SetActive(false);
                    OnBJackGameWaitCountDown(_jackModel.StartTime);
                }
                break;
            case (int)TO_TABLE_STATUS.TO_TABLE_STATUS_READY:
                {
                    OnBJackGameCountDown(_jackModel.StartTime);
                }
                break;
            case (int)TO_TABLE_STATUS.TO_TABLE_STATUS_QIANGZHUANG:
                {
                    ShowQiangZhuangCountDown();
                }
                break;
            case (int)TO_TABLE_STATUS.TO_TABLE_STATUS_XIAZHU:
                {
                    ShowXiaZhuCountDown();
                }
                break;
            case (int)TO_TABLE_STATUS.TO_TABLE_STATUS_END:
                {
                    RefreshOptBtnStatus(0);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets the hit and stand buttons. Hit is disabled at a total of 21 or more. Status 0 hides the
    /// buttons; any other status shows them, unless a second total fetched with the extra flag is
    /// over 21, in which case a stand request (0) is sent at once and the buttons stay hidden.
    /// </summary>
    void RefreshOptBtnStatus(int status)
    {
        int myTotalPoint = JackModel.GetTotalPointByUin(GameInfo.Instance().Uin);
        Log.I(ELogTag.BlackJack, "myTotalPoint = {0}", myTotalPoint);
        if (needCard == null)
        {
            return;
        }

        if (myTotalPoint >= 21)
        {
            needCard.GetComponent<UIButton>().isEnabled = false;
            needCard.GetComponent<UISprite>().ShowInGray = true;
        }
        else
        {
            needCard.GetComponent<UIButton>().isEnabled = true;
            needCard.GetComponent<UISprite>().ShowInGray = false;
        }

        if (status == 0)
        {
            cardState.SetActive(false);
        }
        else
        {
            int myTotalPoint2 = JackModel.GetTotalPointByUin(GameInfo.Instance().Uin, true);
            if (myTotalPoint2 > 21)
            {
                Log.D(ELogTag.BlackJack, "ReqTOUserRequestCard 1");
                GameSvrLogic.Instance().ReqTOUserRequestCard(JackModel.RoomId, 0);
                cardState.SetActive(false);
            }
            else
            {
                cardState.SetActive(true);
            }
        }
    }

    void BackToHomeClick(GameObject go)
    {
        GameSvrLogic.Instance().ReqTOUserLeaveRoom(JackModel.RoomId);
    }

    /// <summary>
    /// Builds the three menu entries as callbacks keyed by menu item name, then shows the menu.
    /// Each callback reads model state when it is clicked, not when the menu opens.
    /// </summary>
    void ShowMenuClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false, false);
        MenuController menu = MenuController.GetInstance();
        Dictionary<string, System.Action> actionlist = new Dictionary<string, System.Action>();
        actionlist.Add("Menu_Btn_Rule", () =>
        {
            ShowRulePanel(true);
        });


        // A standing player re-enters the room if their gold is enough. A seated player still in
        // the game is refused with a dialog; otherwise they are asked to confirm before the table
        // switch.
        actionlist.Add("Menu_Btn_Changing_tables", () =>
        {
            if (_isStandUp)
            {
                if (IsGoldEnough())
                {
                    GameSvrLogic.Instance().ReqTOUserEnterRoom(DataReader.GetInstance().GetBJackModel().RoomId);
                }
            }
            else
            {
                if (JackModel.IsPlayerInGame(GameInfo.Instance().Uin))
                {
                    MessageManager.GetInstance().Dialog("#91015", null);
                }
                else
                {
                    MessageManager.GetInstance().Dialog("#91031", () =>
                    {
                        GameSvrLogic.Instance().ReqTOUserSwitchTable(DataReader.GetInstance().GetBJackModel().RoomId);
                    }, () => { }, DialogMessage.CloseBtnCB.None);
                }
            }
        });

        // Leaving while in the game asks for confirmation; otherwise the leave request is sent at
        // once.
        actionlist.Add("Menu_Btn_Exit", () =>
        {
            if (DataReader.GetInstance().GetBJackModel().IsPlayerInGame(GameInfo.Instance().Uin))
            {
                MessageManager.GetInstance().Dialog("#91056", () =>
                {
                    GameSvrLogic.Instance().ReqTOUserLeaveRoom(DataReader.GetInstance().GetBJackModel().RoomId);
                }, () => { }, DialogMessage.CloseBtnCB.None);
            }
            else
            {
                GameSvrLogic.Instance().ReqTOUserLeaveRoom(DataReader.GetInstance().GetBJackModel().RoomId);
            }
        });

        menu.InitImageMenuItem(actionlist);
        menu.ShowMenu();
    }

    /// <summary>
    /// Activates the panel if needed, then tweens its scale to one or to zero over 0.3 s; closing
    /// leaves the object active at zero scale.
    /// </summary>
    void ShowRulePanel(bool IsShow)
    {
        if (!RuleObj.activeSelf)
        {
            RuleObj.SetActive(true);
        }
        if (IsShow)
        {
            RuleObj.transform.DOScale(Vector3.one, 0.3f);
        }
        else
        {
            RuleObj.transform.DOScale(Vector3.zero, 0.3f);
        }
    }

    /// <summary>
    /// Clears the model, then returns to HomeScene only when the blackjack scene is the one loaded.
    /// </summary>
    void OnLeaveRoomSuc()
    {
        JackModel.Reset();
        if (Application.loadedLevelName == "BlackJackScene")
        {
            SceneManager.GetInstance().LoadLevel("HomeScene", false);
        }
    }

    /// <summary>
    /// Clears the controller's pending notify data and re-initialises both panels, then does the
    /// same reset and redraw as a table change.
    /// </summary>
    void OnFetchRoomSuc()
    {
        BJackController.GetInstance().ClearNotifyData();
        // The entry brings the table's own config: the bid and bet panels take its multiples.
        _qzView.Initialize();
        _xiaZhuView.Initialize();
        ResetGameInfo();
        RefreshGameInfo();
    }

    /// <summary>
    /// After a robot game the player becomes a spectator and gets a gold top-up offer if short.
    /// After 2 s the table changes automatically, unless the change-table button is pressed first
    /// or CancelAllCountDown runs in between.
    /// </summary>
    void OnRobotGameEnd()
    {
        ReSetGameUI();
        IsGoldEnough();
        changeTabBtn.SetActive(true);
        Invoke("DoRobotGameEnd", (float)2);
    }

    void DoRobotGameEnd()
    {
        ChangeTableClick(null);
    }

    void OnChangeTableSuc()
    {
        BJackController.GetInstance().ClearNotifyData();
        ResetGameInfo();
        RefreshGameInfo();
    }

    /// <summary>
    /// Sends a hit request (1) and hides the buttons; the stand handler below sends 0 in the same
    /// way.
    /// </summary>
    void OnBtnNeedCardClick(GameObject sender)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false, false);
        cardState.SetActive(false);
        CancelInvoke("RefreshReqCardCountDown");
        Log.D(ELogTag.BlackJack, "ReqTOUserRequestCard 1");
        GameSvrLogic.Instance().ReqTOUserRequestCard(JackModel.RoomId, 1);
    }

    void OnBtnDontNeedCardClick(GameObject sender)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false, false);
        cardState.SetActive(false);
        CancelInvoke("RefreshReqCardCountDown");
        Log.D(ELogTag.BlackJack, "ReqTOUserRequestCard 1");
        GameSvrLogic.Instance().ReqTOUserRequestCard(JackModel.RoomId, 0);
    }

    /// <summary>
    /// DoRobotGameEnd also calls this with null. It cancels any pending automatic change, so only
    /// one request goes out.
    /// </summary>
    void ChangeTableClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false, false);

        if (_isStandUp)
        {
            if (IsGoldEnough())
            {
                GameSvrLogic.Instance().ReqTOUserEnterRoom(JackModel.RoomId);
            }
        }
        else
        {
            GameSvrLogic.Instance().ReqTOUserSwitchTable(JackModel.RoomId);
        }
        CancelInvoke("DoRobotGameEnd");
    }

    /// <summary>
    /// Handles the waiting-for-players event: resets the table, shows the passed start time as the
    /// number, and starts the one-second RefreshWaitCountDown timer only if it isn't already
    /// running; its ticks replace the number with the computed countdown.
    /// </summary>
    void OnBJackGameWaitCountDown(uint uStartTime)
    {
        Log.D(ELogTag.BlackJack, "BlackJackGameMainView->OnBJackGameWaitCountDown() uStartTime ="
                      + uStartTime);
        ResetGameInfo();
        ShowGameStatusTip(true);
        string tip = ConfigManager.GetInstance().GetLanguage("#91019", uStartTime);

        gameStatusLab.text = tip;
        StatusLabLeft.spriteName = "text_ddwjjr";
        UISpriteData wordSprite = StatusLabLeft.atlas.GetSprite(StatusLabLeft.spriteName);
        if (wordSprite != null)
        {
            StatusLabLeft.SetDimensions(wordSprite.width, wordSprite.height);
            tipsBg.width = wordSprite.width + 120;
            // The number label sits half the word sprite's width plus 5 to the right of centre; a
            // 200-wide sprite puts it at x = 105.
            StatusLabNum.transform.localPosition = new Vector3(wordSprite.width / 2 + 5, StatusLabNum.transform.localPosition.y);
        }
        StatusLabNum.gameObject.SetActive(true);
        StatusLabNum.text = uStartTime.ToString();

        changeTabBtn.SetActive(true);

        if (!IsInvoking("RefreshWaitCountDown"))
        {
            InvokeRepeating("RefreshWaitCountDown", 0f, 1f);
        }
        else
        {
            Log.D(ELogTag.BlackJack, "BlackJackGameMainView->OnBJackGameWaitCountDown() IsInvoking(RefreshWaitCountDown)");
        }
    }

    /// <summary>
    /// Each tick, remaining seconds are the configured wait time minus the seconds elapsed since
    /// the model's StartTime on the server clock, truncated toward zero. For example, a wait of 15
    /// with 4.6 s elapsed shows 10. At zero or below, all countdowns stop and the tip hides.
    /// </summary>
    void RefreshWaitCountDown()
    {
        CTOGameConfig gameConfig = JackModel.GetGameConfigData();
        if (gameConfig != null)
        {
            DateTime serverTime = TimeHelper.ConvertUtcToDateTime(JackModel.StartTime);
            DateTime localTime = TimeHelper.ServerTime();
            TimeSpan ts = localTime - serverTime;
            int countDownTime = (int)(gameConfig.dwWaitCountTime - ts.TotalSeconds);
            ShowGameStatusTip(true);
            string tip = ConfigManager.GetInstance().GetLanguage("#91019", countDownTime);
            gameStatusLab.text = tip;
            StatusLabLeft.spriteName = "text_ddwjjr";
            UISpriteData wordSprite = StatusLabLeft.atlas.GetSprite(StatusLabLeft.spriteName);
            if (wordSprite != null)
            {
                StatusLabLeft.SetDimensions(wordSprite.width, wordSprite.height);
                tipsBg.width = wordSprite.width + 120;
                StatusLabNum.transform.localPosition = new Vector3(wordSprite.width / 2 + 5, StatusLabNum.transform.localPosition.y);
            }
            StatusLabNum.text = countDownTime.ToString();
            StatusLabNum.gameObject.SetActive(true);
            if (countDownTime <= 0)
            {
                CancelAllCountDown();
            }
        }
    }

    /// <summary>
    /// Ready phase: stops the wait timer, resets the table and starts the start-countdown timer
    /// unless it is already running.
    /// </summary>
    void OnBJackGameCountDown(uint uStartTime)
    {
        CancelInvoke("RefreshWaitCountDown");
        Log.D(ELogTag.BlackJack, "BlackJackGameMainView->OnBJackGameCountDown() uStartTime ="
                      + uStartTime);
        ResetGameInfo();
        ShowGameStatusTip(true);

        if (!IsInvoking("RefreshGameStartCountDown"))
        {
            InvokeRepeating("RefreshGameStartCountDown", 0f, 1f);
        }
    }

    /// <summary>
    /// Same arithmetic as the wait countdown, but with dwGameStartCountTime and a different word
    /// sprite.
    /// </summary>
    void RefreshGameStartCountDown()
    {
        CTOGameConfig gameConfig = JackModel.GetGameConfigData();
        if (gameConfig != null)
        {
            DateTime serverTime = TimeHelper.ConvertUtcToDateTime(JackModel.StartTime);
            DateTime localTime = TimeHelper.ServerTime();
            TimeSpan ts = localTime - serverTime;
            int countDownTime = (int)(gameConfig.dwGameStartCountTime - ts.TotalSeconds);
            string tip = string.Format("对局即将开始:{0}", countDownTime);
            gameStatusLab.text = tip;
            StatusLabLeft.spriteName = "text_djjjks";
            UISpriteData wordSprite = StatusLabLeft.atlas.GetSprite(StatusLabLeft.spriteName);
            if (wordSprite != null)
            {
                StatusLabLeft.SetDimensions(wordSprite.width, wordSprite.height);
                tipsBg.width = wordSprite.width + 120;
                StatusLabNum.transform.localPosition = new Vector3(wordSprite.width / 2 + 5, StatusLabNum.transform.localPosition.y);
            }
            StatusLabNum.text = countDownTime.ToString();
            StatusLabNum.gameObject.SetActive(true);

            if (countDownTime <= 0)
            {
                CancelAllCountDown();
            }
        }
    }

    /// <summary>
    /// Closes any dialog, hides change-table, shows the start banner and plays its sound, shows the
    /// ticket tip once, and refreshes money and masks for every listed player. The first cards are
    /// dealt 2.5 s later.
    /// </summary>
    void OnBJackGameStart()
    {
        CancelAllCountDown();
        MessageManager.GetInstance().CloseDialog();
        if (_waitStartGame)
        {
            _waitStartGame = false;
            ResetGameInfo();
        }
        changeTabBtn.SetActive(false);
        GameSound.Instance.Play("21_Begin.mp3");
        GameStart.SetActive(true);
        GameStart.transform.Find("mark2").gameObject.SetActive(true);
        CTOTableData tableData = JackModel.GetTableData();
        if (tableData == null)
        {
            return;
        }

        if (!_hasShowTicket)
        {
            this.ShowTicketFee();
            _hasShowTicket = true;
        }

        UpdateTaskState();

        // Only the first bPlayerCount entries of astPlayer are used, and seats that map outside
        // the head array are skipped.
        for (int i = 0; i < tableData.bPlayerCount; i++)
        {
            CTOPlayerInfo playerInfo = tableData.astPlayer[i];
            int localPos = _jackModel.GetPlayerPosIndx(playerInfo.bSeatNum);
            if (localPos >= 0 && localPos < playerHeadView.Length)
            {
                playerHeadView[localPos].RefreshPlayerMoney(playerInfo.llCoinNum);
                playerHeadView[localPos].RefreshHeadMask();
            }
        }
        StartCoroutine(DispachFirstRound(2.5f));
    }

    /// <summary>
    /// Chains three timed steps: the ticket fee text now, the possible maximum win 1.5 s later, and
    /// hiding 1.5 s after that. Tutorials skip it, and the tip root is already shown before the
    /// config check.
    /// </summary>
    void ShowTicketFee()
    {
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            return;
        }
        this.gameFirstTipRoot.SetActive(true);
        CTOGameConfig gameConfig = _jackModel.GetGameConfigData();
        if (gameConfig == null)
        {
            return;
        }
        string fristTip = ConfigManager.GetInstance().GetLanguage("#91060");
        fristTip += gameConfig.iTicket.ToString();
        this.gameFirstLab.text = fristTip;

        Invoke("ShowMaybeMaxWinNum", 1.5f);
    }

    private void ShowMaybeMaxWinNum()
    {
        long maybeMaxWinNum1 = this.CalculateMaybeMaxWinNum();
        string maybeMaxWinTip = ConfigManager.GetInstance().GetLanguage("#112010001", PlayerDataUtil.MoneyToString(maybeMaxWinNum1, 4));
        this.gameFirstLab.text = maybeMaxWinTip;

        Invoke("HideTicketFee", 1.5f);
    }

    /// <summary>
    /// Takes the last entry of each multiple array, as counted by its count field, and multiplies
    /// the base score, both multiples, 4 and 3. For example, base 10 with last multiples 4 and 5
    /// gives 10*4*5*4*3 = 2400. Without config it returns 0.
    /// </summary>
    private long CalculateMaybeMaxWinNum()
    {
        CTOGameConfig gameConfig = _jackModel.GetGameConfigData();
        if (gameConfig == null)
        {
            return 0;
        }

        int maxQiangZhuangMultiple = gameConfig.QiangZhuangMultiArray[gameConfig.bQiangZhuangMultiCount - 1];
        int maxXiaZhuMultiple = gameConfig.XiaZhuMultiArray[gameConfig.bXiaZhuMultiCount - 1];
        long maybeMaxWinNum = gameConfig.iBasicScore * maxQiangZhuangMultiple * maxXiaZhuMultiple * 4 * 3;
        Log.D(ELogTag.BlackJack, "BlackJackGameMainView ->CalculateMaybeMaxWinNum() maxQiangZhuangMultiple={0}, maxXiaZhuMultiple={1}, iBasicScore={2}, maybeMaxWinNum={3}", maxQiangZhuangMultiple, maxXiaZhuMultiple, gameConfig.iBasicScore, maybeMaxWinNum);
        return maybeMaxWinNum;
    }

    private void HideTicketFee()
    {
        this.gameFirstTipRoot.SetActive(false);
    }

    /// <summary>
    /// Deals card 0 to every playing seat, then, outside the guide game, opens bidding once the
    /// last card is out; with 4 players the wait is 4*0.2+0.5 = 1.3 s.
    /// </summary>
    IEnumerator DispachFirstRound(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        int count = DispatchPokerOneByOne(0);
        if (!TutorialSystem.GetInstance().IsGuideGame)
        {
            // In the guide game no bidding timer starts here; OnGameEventArrive can open bidding
            // on the tutorial event.
            StartCoroutine("DelayQZ", count * DispatchTimeInterval + 0.5f);
        }
    }

    /// <summary>
    /// Walks every server seat starting from bFirstNeedCardSeat and wraps with the seat maximum,
    /// skipping empty seats and players not in the game. Each remaining player's card is scheduled
    /// at 0.2 s times their order; with first seat 3 and five seats, the order is 3, 4, 0, 1, 2.
    /// Returns how many cards were scheduled.
    /// </summary>
    int DispatchPokerOneByOne(int cardIndex)
    {
        CTOTableData tableData = JackModel.GetTableData();
        int playerCount = 0;
        for (int i = 0; i < (int)RoomPlayerMaxNum.ROOM_PLAYER_MAX_NUM; i++)
        {
            int dealSeat = (tableData.bFirstNeedCardSeat + i) % (int)RoomPlayerMaxNum.ROOM_PLAYER_MAX_NUM;
            CTOPlayerInfo playerInfo = JackModel.GetPlayerBySeat(dealSeat);
            if (playerInfo == null || playerInfo.bStatus == (int)TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME)
            {
                continue;
            }
            StartCoroutine(DispatchPoker(playerInfo, DispatchTimeInterval * playerCount, cardIndex));
            playerCount++;
        }
        return playerCount;
    }

    /// <summary>
    /// When the delay ends, reads the card at cardIndex from the player's card array and hands it
    /// to that player's head view.
    /// </summary>
    IEnumerator DispatchPoker(CTOPlayerInfo info, float delayTime, int cardIndex)
    {
        yield return new WaitForSeconds(delayTime);
        int localSeat = JackModel.GetPlayerPosIndx(info.bSeatNum);
        BlackJackCardBase card = new BlackJackCardBase(info.szCardCharArray[cardIndex]);
        playerHeadView[localSeat].DispatchPoker(card);
    }

    IEnumerator DelayQZ(float time)
    {
        yield return new WaitForSeconds(time);
        ShowQiangZhuangCountDown();
    }

    /// <summary>
    /// Opens the bid phase: stops timers, hides the start UI and refreshes each listed player's
    /// head. The panel countdown starts only when the controller is in the bid state and the local
    /// player is present and in the game; spectators see just the refreshed heads.
    /// </summary>
    void ShowQiangZhuangCountDown()
    {
        CancelAllCountDown();
        changeTabBtn.SetActive(false);
        GameStart.SetActive(false);
        CTOTableData tableData = JackModel.GetTableData();
        if (tableData != null)
        {
            for (int i = 0; i < tableData.bPlayerCount; i++)
            {
                CTOPlayerInfo playerInfo = tableData.astPlayer[i];
                int localPos = _jackModel.GetPlayerPosIndx(playerInfo.bSeatNum);
                if (localPos >= 0 && localPos < playerHeadView.Length)
                {
                    playerHeadView[localPos].RefreshPlayerInfo();
                }
            }
        }

        if (BJackController.GetInstance().GameState != TO_GAME_STATE.TO_GAME_QIANGZHUANG)
        {
            return;
        }

        CTOGameConfig gameConfig = JackModel.GetGameConfigData();
        if (gameConfig != null && _qzView != null)
        {
            CTOPlayerInfo myInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
            if (myInfo != null && myInfo.bStatus != (int)TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME)
            {
                _qzView.StartCountDown(JackModel.StartTime, gameConfig.dwQiangZhuangCountDownTime);
            }
        }
    }

    /// <summary>
    /// When another player joins, their title is requested, the enter sound plays and their head is
    /// drawn; the local player's own enter event is ignored.
    /// </summary>
    void OnBJackGamePlayerEnter(uint uUin)
    {
        if (uUin != GameInfo.Instance().Uin)
        {
            List<uint> UinList = new List<uint>();
            UinList.Add(uUin);
            GameSvrLogic.Instance().BatchGetPlayerTitle(GameInfo.Instance().Uin, UinList);

            GameSound.Instance.Play("Luck28PlayerEnter");
            CTOPlayerInfo info = JackModel.GetPlayerByUin(uUin);
            if (info != null)
            {
                int pos = JackModel.GetPlayerPosIndx(info.bSeatNum);
                playerHeadView[pos].ShowPlayerHead(info);
            }
        }
    }

    /// <summary>
    /// Each bid notice only refreshes that player's multiple display; iQZMulti is not used here.
    /// </summary>
    void OnBJackGameQZ(uint uUin, int iQZMulti)
    {
        int localPos = JackModel.GetPlayerPosByUin(uUin);
        if (localPos >= 0 && localPos < playerHeadView.Length)
        {
            playerHeadView[localPos].RefreshQZMultiple();
        }
    }

    /// <summary>
    /// Hides the bid panel, refreshes the heads, masks the table and plays the banker-selection
    /// animation. OnQZPlayEnd then opens betting. The uin and multiple parameters are not used.
    /// </summary>
    void OnBJackGameQZEnd(uint uUin, byte bBankerMulti)
    {
        _qzView.Hide();
        changeTabBtn.SetActive(false);
        GameStart.SetActive(false);
        CTOTableData tableData = JackModel.GetTableData();
        if (tableData != null)
        {
            for (int i = 0; i < tableData.bPlayerCount; i++)
            {
                CTOPlayerInfo playerInfo = tableData.astPlayer[i];
                int localPos = _jackModel.GetPlayerPosIndx(playerInfo.bSeatNum);
                if (localPos >= 0 && localPos < playerHeadView.Length)
                {
                    playerHeadView[localPos].RefreshPlayerInfo();
                }
            }
        }

        TotalMask.SetActive(true);
        transform.GetComponent<GrabBanker>().ShowGrabBanker(this.OnQZPlayEnd);
    }

    /// <summary>
    /// Plays the banker sound, opens betting, then broadcasts Event_4026 and Event_507 to other
    /// listeners.
    /// </summary>
    private void OnQZPlayEnd()
    {
        GameSound.Instance.Play("21_BankerFinal.mp3");
        ShowXiaZhuCountDown();
        Messenger.Broadcast("Event_4026");
        Messenger.Broadcast("Event_507");
    }

    /// <summary>
    /// Runs only while the controller is in the bet state and config is present. It clears the bid
    /// UI, refreshes the banker and bid marks, then starts the bet countdown. The first argument is
    /// true for a local player not in the game or for the banker, and false for an in-game
    /// non-banker, who also hears the bet prompt outside the guide game.
    /// </summary>
    void ShowXiaZhuCountDown()
    {
		if (BJackController.GetInstance().GameState != TO_GAME_STATE.TO_GAME_XIAZHU)
		{
			return;
		}

        CTOGameConfig gameConfig = JackModel.GetGameConfigData();
        if (gameConfig == null)
        {
            return;
        }

        TotalMask.SetActive(false);
        _qzView.Hide();
        transform.GetComponent<GrabBanker>().Hide();
        CTOTableData tableData = JackModel.GetTableData();
        for (int i = 0; i < tableData.bPlayerCount; i++)
        {
            CTOPlayerInfo info = tableData.astPlayer[i];
            int localPos = JackModel.GetPlayerPosByUin(info.dwUin);
            if (localPos >= 0 && localPos < playerHeadView.Length)
            {
                playerHeadView[localPos].RefreshBanker();
                playerHeadView[localPos].RefreshQZMultiple();
            }
        }

        CTOPlayerInfo playerInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (playerInfo == null)
        {
            return;
        }

        if (playerInfo.bStatus == (int)TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME)
        {
            _xiaZhuView.StartCountDown(true, JackModel.StartTime, gameConfig.dwXiaZhuCountDownTime);
        }
        else
        {
            if (JackModel.IsBanker(GameInfo.Instance().Uin))
            {
                _xiaZhuView.StartCountDown(true, JackModel.StartTime, gameConfig.dwXiaZhuCountDownTime);
            }
            else
            {
                if (!TutorialSystem.GetInstance().IsGuideGame)
                {
                    GameSound.Instance.Play("21_Game_BetTime_famale");
                }
                _xiaZhuView.StartCountDown(false, JackModel.StartTime, gameConfig.dwXiaZhuCountDownTime);
            }
        }
    }

    void OnBJackGamePlayerXiazhuNotify(uint uin)
    {
        int localPos = JackModel.GetPlayerPosByUin(uin);
        if (localPos >= 0 && localPos < playerHeadView.Length)
        {
            playerHeadView[localPos].RefreshXZMultiple();
        }
    }

    /// <summary>
    /// Clears every earlier panel and timer, shows the final banker, bet and bid marks, then deals
    /// card 1 to each playing seat after 0.5 s.
    /// </summary>
    void OnBJackGameXiazhuEndNotify()
    {
        changeTabBtn.SetActive(false);
        GameStart.SetActive(false);
        TotalMask.SetActive(false);
        _qzView.Hide();
        transform.GetComponent<GrabBanker>().Hide();
        CTOTableData m_tableData = JackModel.GetTableData();
        CancelAllCountDown();
        _xiaZhuView.Hide();
        for (int i = 0; i < m_tableData.bPlayerCount; i++)
        {
            CTOPlayerInfo info = m_tableData.astPlayer[i];
            int localPos = JackModel.GetPlayerPosByUin(info.dwUin);
            if (localPos >= 0 && localPos < playerHeadView.Length)
            {
                playerHeadView[localPos].RefreshBanker();
                playerHeadView[localPos].RefreshXZMultiple();
                playerHeadView[localPos].RefreshQZMultiple();
            }
        }

        StartCoroutine(DispatchSecondRound(0.5f));
    }

    IEnumerator DispatchSecondRound(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);

        DispatchPokerOneByOne(1);
    }

    /// <summary>
    /// Enters the card-request phase; the parameters are only logged, and the table is read from
    /// the model. Stopping all coroutines cuts off any deal animations still pending, and every
    /// hand is then redrawn from the model with RefreshPokers and RefreshNowPoint.
    /// </summary>
    void OnBJackGameNeedReqCard(uint uUin, CTOTableData stTableData)
    {
        Log.D(ELogTag.BlackJack, "OnBJackGameNeedReqCard uUin:{0}", uUin);
        CTOPlayerInfo info = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        // Returns before touching any timer when the local player isn't in the model.
        if (info == null)
        {
            return;
        }
        CancelAllCountDown();
        StopAllCoroutines();
        CTOTableData tableData = JackModel.GetTableData();
        for (int i = 0; i < tableData.bPlayerCount; i++)
        {
            CTOPlayerInfo tempInfo = tableData.astPlayer[i];
            int localPos = JackModel.GetPlayerPosByUin(tempInfo.dwUin);
            if (localPos >= 0 && localPos < playerHeadView.Length)
            {
                playerHeadView[localPos].RefreshPokers();
                playerHeadView[localPos].RefreshNowPoint();
            }
        }

        ShowGameStatusTip(true);

        // Clearing the flag lets this phase vibrate and play the hurry sound once.
        IsWarninged = false;
        InvokeRepeating("RefreshReqPokerCountDown", 0f, 1f);

        GameSound.Instance.Play("21_TakeCardPlease");

        if (info.bStatus != (int)TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME)
        {
            RefreshOptBtnStatus(1);
        }
        else
        {
            RefreshOptBtnStatus(0);
        }
    }

    /// <summary>
    /// Ticks each second; remaining time is dwGiveCardCountDownTime minus the seconds elapsed since
    /// StartTime. The word sprite is text_ddqtwjyp when the local player wants no more cards or is
    /// over 21, and text_qxzybyp otherwise. At zero or below the buttons hide (except in the guide
    /// game), the hurry sound stops and all timers are cancelled.
    /// </summary>
    void RefreshReqPokerCountDown()
    {
        CTOGameConfig gameConfig = JackModel.GetGameConfigData();
        CTOPlayerInfo info = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (info == null || gameConfig == null)
        {
            cardState.SetActive(false);
            CancelAllCountDown();
            return;
        }

        DateTime serverTime = TimeHelper.ConvertUtcToDateTime(JackModel.StartTime);
        DateTime localTime = TimeHelper.ServerTime();
        TimeSpan ts = localTime - serverTime;
        int countDownTime = (int)(gameConfig.dwGiveCardCountDownTime - ts.TotalSeconds);
        int totalPoint = JackModel.GetTotalPointByUin(GameInfo.Instance().Uin);
        if (info.bNoNeedCard == 1 || totalPoint > 21)
        {
            StatusLabLeft.spriteName = "text_ddqtwjyp";
        }
        else
        {
            StatusLabLeft.spriteName = "text_qxzybyp";
        }

        UISpriteData wordSprite = StatusLabLeft.atlas.GetSprite(StatusLabLeft.spriteName);
        if (wordSprite != null)
        {
            StatusLabLeft.SetDimensions(wordSprite.width, wordSprite.height);
            tipsBg.width = wordSprite.width + 120;
            StatusLabNum.transform.localPosition = new Vector3(wordSprite.width / 2 + 5, StatusLabNum.transform.localPosition.y);
        }
        StatusLabNum.text = countDownTime.ToString();
        StatusLabNum.gameObject.SetActive(true);
        if (countDownTime <= 0)
        {
            if (!TutorialSystem.GetInstance().IsGuideGame)
            {
                cardState.SetActive(false);
            }
            GameSound.Instance.StopSound("Luck25Hurry.ogg");
            CancelAllCountDown();
        }
        // Under 5 s, for example at 4, the vibration and the looping hurry sound fire once per
        // phase; the zero branch and ResetGameInfo stop the sound.
        if (countDownTime < TIMER_WARNING_TIME && !IsWarninged)
        {
            IsWarninged = true;
            GameUtil.Vibrate();
            GameSound.Instance.Play("Luck25Hurry.ogg", 1f, true, SoundType.Type_Sound, false, false);
        }
    }

    /// <summary>
    /// Card-give notices for players the model can place are handled in a coroutine with a zero
    /// delay.
    /// </summary>
    void OnBJackGameGiveCard(CTOGameGiveCardNotify stGameGiveCard)
    {
        int localPos = JackModel.GetPlayerPosByUin(stGameGiveCard.dwUin);
        if (localPos >= 0)
        {
            StartCoroutine(DelayGiveCard(stGameGiveCard, 0f));
        }
    }

    /// <summary>
    /// A given card is added to the head; a refusal (bIsGiveCard not 1) resets that head's request
    /// countdown instead. At five cards the model's player is marked as needing no more cards
    /// before the need/don't display refreshes. After a new card, a local player still under five
    /// cards has the buttons re-evaluated 0.5 s later, which can auto-stand above 21.
    /// </summary>
    IEnumerator DelayGiveCard(CTOGameGiveCardNotify stGameGiveCard, float timeDelay)
    {
        yield return new WaitForSeconds(timeDelay);
        int localSeat = JackModel.GetPlayerPosByUin(stGameGiveCard.dwUin);
        if (localSeat < 0 || localSeat >= playerHeadView.Length)
        {
            yield break;
        }
        if (stGameGiveCard.bIsGiveCard == 1)
        {
            BlackJackCardBase poker = new BlackJackCardBase(stGameGiveCard.bNewCardChar);
            playerHeadView[localSeat].DispatchPoker(poker);
        }
        else
        {
            playerHeadView[localSeat].ResetReqCardCountDown();
        }
        CTOPlayerInfo playerInfo = JackModel.GetPlayerByUin(stGameGiveCard.dwUin);
        if (playerInfo == null)
        {
            yield break;
        }
        if (playerInfo.bCardCount >= 5)
        {
            playerInfo.bNoNeedCard = (int)BJackNoNeedCard.BJack_NoNeedCard;
        }
        playerHeadView[localSeat].RefreshNeedDontCard();
        if (stGameGiveCard.dwUin == GameInfo.Instance().Uin
            && playerInfo.bCardCount < 5
            && stGameGiveCard.bIsGiveCard == 1)
        {
            StartCoroutine(ContinueNeedCard(0.5f));
        }
    }

    IEnumerator ContinueNeedCard(float time)
    {
        yield return new WaitForSeconds(time);
        RefreshOptBtnStatus(1);
        yield return 0;
    }

    /// <summary>
    /// Only user give-ups are shown. The head plays its out state, and Random.Range with ints
    /// returns 1 or 2, which picks the voice clip number.
    /// </summary>
    void OnBJackGamePlayerOut(uint uUin, byte bOutType)
    {
        if (bOutType == (int)TO_GIVE_TYPE.TO_GIVE_TYPE_USER)
        {
            CTOPlayerInfo playerInfo = JackModel.GetPlayerByUin(uUin);
            if (playerInfo != null)
            {
                int localPos = JackModel.GetPlayerPosIndx(playerInfo.bSeatNum);
                playerHeadView[localPos].PlayerOut();
                int _base = 1;
                int _max = 3;
                int random = UnityEngine.Random.Range(_base, _max);
                if (random == _max)
                {
                    random = _base;
                    Log.E(ELogTag.Luck25, "random == nMax");
                }

                // The clip follows the gender in the fetched profile; for example, 2 for a woman
                // gives Luck28_Game_giveup02_famale. A null profile plays nothing.
                DataReader.GetInstance().GetPlayerProfile(uUin, (CPlayerBaseState getPlayer) =>
                {
                    if (getPlayer != null)
                    {
                        if (getPlayer.iGender == (int)GenderEnum.Woman)
                        {
                            GameSound.Instance.Play(string.Format("Luck28_Game_giveup0{0}_famale", random));
                        }
                        else
                        {
                            GameSound.Instance.Play(string.Format("Luck28_Game_giveup0{0}_male", random));
                        }
                    }
                }, false);
            }
        }
    }

    /// <summary>
    /// For the local player, the reason code picks the reaction: 0 does nothing, 50 to 65 show a
    /// dialog keyed "#" plus the code (52 gives "#52") and then go home, 3, 4 and 6 show a dialog
    /// and go home, and any other code is ignored. Codes 1, 2 and 5 are handled below. For other
    /// players, their seat's head is closed.
    /// </summary>
    void OnBJackGamePlayerLeave(CTOPlayerLeave leaveData)
    {
        Log.D(ELogTag.BlackJack, "BlackJackGameMainView->OnBJackGamePlayerLeave()");

        if (leaveData.dwUin == GameInfo.Instance().Uin)
        {
            if (leaveData.bReason == 0)
            {
            }
            else if (leaveData.bReason >= 50 && leaveData.bReason <= 65)
            {
                MessageManager.GetInstance().Dialog("#" + leaveData.bReason, () =>
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }

                }, null, DialogMessage.CloseBtnCB.None);
            }
            else if (leaveData.bReason == 1)
            {
                // Reason 1 makes the local player a spectator and offers a rejoin; declining goes
                // home.
                _isStandUp = true;
                MessageManager.GetInstance().Dialog("#91021", () =>
                {
                    if (JackModel != null)
                    {
                        GameSvrLogic.Instance().ReqTOUserEnterRoom(JackModel.RoomId);
                    }
                    else
                    {
                        if (Application.loadedLevelName == "BlackJackScene")
                        {
                            SceneManager.GetInstance().LoadLevel("HomeScene", false);
                        }
                    }
                }, () =>
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }

                }, DialogMessage.CloseBtnCB.None);
            }
            else if (leaveData.bReason == 2)
            {
                // Reason 2 keeps the player on the table as a spectator, checks gold (which can
                // open the fast-buy offer) and shows change-table.
                ReSetGameUI();
                IsGoldEnough();
                changeTabBtn.SetActive(true);
            }
            else if (leaveData.bReason == 3)
            { //结算出错
                MessageManager.GetInstance().Dialog("结算异常", () =>
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                });
            }
            else if (leaveData.bReason == 4)
            {
                MessageManager.GetInstance().Dialog("#91023", () =>
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                });
            }
            else if (leaveData.bReason == 5)
            {
                // The amount in the dialog comes from the room config's EntryMaxGold; it stays 0
                // without a model or config.
                int minEntryFee = 0;
                if (JackModel != null && JackModel.RoomCfg != null)
                {
                    minEntryFee = JackModel.RoomCfg.EntryMaxGold;
                }

                DialogMessage dmsg = new DialogMessage();
                dmsg.Content = ConfigManager.GetInstance().GetLanguage("#00323", minEntryFee);
                dmsg.ButtonText1 = "立即前往";
                dmsg.ButtonText2 = "取消";

                dmsg.CallBack1 = () =>
                {
                    TPVPMatchCfg roomCfg = null;
                    int roomid = -1;
                    // Quick start picks a blackjack room. Only a positive id is entered, and the
                    // model's RoomId is updated before the request.
                    roomid = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeBlackJack, ref roomCfg);
                    if (roomid > 0 && JackModel != null)
                    {
                        JackModel.RoomId = roomid;
                        GameSvrLogic.Instance().ReqTOUserEnterRoom(roomid);
                    }
                };

                dmsg.CallBack2 = () =>
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                };

                MessageManager.GetInstance().Dialog(dmsg);
            }
            else if (leaveData.bReason == 6)
            {
                MessageManager.GetInstance().Dialog("#91043", () =>
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                }, null, DialogMessage.CloseBtnCB.CallBack1);
            }
        }
        else
        {
            if (JackModel != null)
            {
                CTOPlayerInfo playerInfo = JackModel.GetPlayerByUin(leaveData.dwUin);
                if (playerInfo != null)
                {
                    int pos = JackModel.GetPlayerPosIndx(playerInfo.bSeatNum);
                    playerHeadView[pos].ClosePlyaerHead();
                }
            }
        }
    }

    /// <summary>
    /// Stops timers and coroutines, stores the end data in the model and redraws hands. Each
    /// result's hidden card is then written into card slot 0 of the matching player and the table
    /// is synced back, before the table is marked END and the reveal starts after 0.5 s.
    /// </summary>
    void OnBJackGameEnd(CTOGameEndNotify endNotify)
    {
        cardState.SetActive(false);
        CancelAllCountDown();
        StopAllCoroutines();
        Log.D(ELogTag.BlackJack, "BlackJackGameMainView->OnBJackGameEnd()");
        JackModel.GameEndData = endNotify;
        CTOTableData tableData = JackModel.GetTableData();
        for (int i = 0; i < tableData.bPlayerCount; i++)
        {
            CTOPlayerInfo info = tableData.astPlayer[i];
            int localPos = JackModel.GetPlayerPosByUin(info.dwUin);
            if (localPos >= 0 && localPos < playerHeadView.Length)
            {
                playerHeadView[localPos].RefreshPokers();
                playerHeadView[localPos].RefreshNowPoint();
            }
        }
        RefreshOptBtnStatus(0);
        for (int i = 0; i < endNotify.bCount; i++)
        {
            for (int j = 0; j < tableData.bPlayerCount; j++)
            {
                if (tableData.astPlayer[j].dwUin == endNotify.astGameRes[i].dwUin)
                {
                    // Overwrites card slot 0 with the result's hidden card; PlayGameEnd reads
                    // totals from the model after this sync.
                    tableData.astPlayer[j].szCardCharArray[0] = endNotify.astGameRes[i].bHiddenCardChar;
                }
            }
        }
        JackModel.SyncTableData(tableData);
        _jackModel.TableStatus = (int)TO_TABLE_STATUS.TO_TABLE_STATUS_END;

        StartCoroutine(PlayGameEnd(endNotify, 0.5f));
    }

    /// <summary>
    /// Linear search of the results: the last match wins, and null means the uin has no result.
    /// </summary>
    CTOPlayerResInfo GetResInfoByUin(CTOGameEndNotify endNotify, uint Uin) {
        CTOPlayerResInfo info = null;
        for (int i = 0; i < endNotify.bCount; i++) {
            if (endNotify.astGameRes[i].dwUin == Uin) {
                info = endNotify.astGameRes[i];
            }
        }
        return info;
    }

    /// <summary>
    /// Runs the end sequence on fixed delays: the compare sound, a per-seat reveal, the local
    /// result panel, coins from losers to the banker after 2.8 s, coins from the banker to winners
    /// 1.5 s later, then the banker's change and fresh money on every head.
    /// </summary>
    IEnumerator PlayGameEnd(CTOGameEndNotify endNotify, float time)
    {
        yield return new WaitForSeconds(time);
        GameSound.Instance.Play("21_Game_compare_" + Gender);

        yield return new WaitForSeconds(0.3f);

        // Finds the banker's local head; if no result belongs to the banker, seat 0 is used.
        int bankerSeat = 0;
        int tempSeat = 0;
        for (int i = 0; i < endNotify.bCount; i++)
        {
            CTOPlayerInfo info = JackModel.GetPlayerByUin(endNotify.astGameRes[i].dwUin);
            if(info != null && info.dwUin == JackModel.GetTableData().dwBankerUin)
            {
                bankerSeat = JackModel.GetPlayerPosByUin(endNotify.astGameRes[i].dwUin);
                tempSeat = bankerSeat;
                break;
            }
        }

        // The reveal starts at the head after the banker and wraps after index 4, so the banker
        // comes last; a banker at 3 gives 4, 0, 1, 2, 3.
        tempSeat++;
        for (int i = 0; i < 5; ++i)
        {
            
            if (tempSeat > 4)
            {
                tempSeat = 0;
            }
            Log.I(ELogTag.BlackJack, "BlackJackGameMainView PlayGameEnd tempSeat = {0}", tempSeat);
            // Heads are matched to results through the uin each head holds; a head without a
            // result is skipped with no pause.
            CTOPlayerResInfo resInfo = GetResInfoByUin(endNotify, playerHeadView[tempSeat]._playerUin);
            if(resInfo != null)
            {
                Log.I(ELogTag.BlackJack, "BlackJackGameMainView PlayGameEnd playerHeadView[{0}].ShowHiddenCard,hiddenCardChar = {1},uin = {2} coin = {3},exp = {4}", tempSeat, resInfo.bHiddenCardChar, resInfo.dwUin, resInfo.iCoinNum, resInfo.iExp);
                int index = resInfo.bHiddenCardChar;
                BlackJackCardBase poker = new BlackJackCardBase(index);
                playerHeadView[tempSeat].ShowHiddenCard(poker);

                yield return new WaitForSeconds(0.3f);
                
                int point = JackModel.GetTotalPointByUin(resInfo.dwUin);
                // Plays a point clip for totals 4 to 21, the bust clip above 21, and nothing below
                // 4.
                if (point >= 4 && point <= 21)
                {
                    GameSound.Instance.Play("21_Game_point" + point.ToString() + "_" + Gender);
                }
                else if (point > 21)
                {
                    GameSound.Instance.Play("21_Game_pointblast_" + Gender);
                }
                playerHeadView[tempSeat].RefreshNowPoint();
                // A positive coin change marks the hand as a win; the win font is passed either
                // way.
                playerHeadView[tempSeat].ShowTotalPoint(resInfo.iCoinNum>0,winFont);
                playerHeadView[tempSeat].HideNeedDontCard();
                // The pause after head 4 is 0.2 s; after any other head it is 0.4 s.
                yield return new WaitForSeconds(tempSeat == 4 ? DispatchTimeInterval : 0.4f);
            }
            else
            {
                Log.I(ELogTag.BlackJack, "BlackJackGameMainView PlayGameEnd info == null tempSeat = {0}", tempSeat);
            }

            tempSeat++;
        }

        
        CTOPlayerInfo MyInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (MyInfo == null)
        {
            yield break;
        }
        // The local result panel counts a zero coin change as a win; a missing result only logs.
        if (MyInfo != null && MyInfo.bStatus != (int)TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME)
        {
            CTOPlayerResInfo resInfo = GetResInfoByUin(endNotify, GameInfo.Instance().Uin);
            
            if (resInfo == null)
            {
                Log.E(ELogTag.BlackJack, "BlackJackGameMainView PlayGameEnd resInfo == null");
            }
            else if (resInfo.iCoinNum >= 0)
            {
                _resultView.ShowResult(true);
                GameSound.Instance.Play("21_Win.oog");
                Log.I(ELogTag.BlackJack, "BlackJackGameMainView::PlayGameEnd My Info iCoinNum ={0},uin = {1}", resInfo.iCoinNum, resInfo.dwUin);
            }
            else if (resInfo.iCoinNum < 0)
            {
                _resultView.ShowResult(false);
                GameSound.Instance.Play("21_Failure.mp3");
                Log.I(ELogTag.BlackJack, "BlackJackGameMainView::PlayGameEnd My Info iCoinNum ={0},uin = {1}", resInfo.iCoinNum, resInfo.dwUin);
            }
        }

        // The banker uin and the table are captured before the waits, and both later passes use
        // them.
        uint bankerUin = JackModel.GetTableData().dwBankerUin;
        CTOTableData table = JackModel.GetTableData();
        yield return new WaitForSeconds(2.8f);
        for (int i = 0; i < endNotify.bCount; i++)
        {
            CTOPlayerInfo info = JackModel.GetPlayerByUin(endNotify.astGameRes[i].dwUin);
            if (info == null)
            {
                Log.I(ELogTag.BlackJack, "BlackJackGameMainView::PlayGameEnd 先飞向庄家 info == null iCoinNum={0},uin = {1}", endNotify.astGameRes[i].iCoinNum, endNotify.astGameRes[i].dwUin);
                continue;
            }
            if (info.bStatus == (byte)TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME)
            {
                Log.I(ELogTag.BlackJack, "BlackJackGameMainView::PlayGameEnd 先飞向庄家 TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME iCoinNum={0},uin = {1}", endNotify.astGameRes[i].iCoinNum, endNotify.astGameRes[i].dwUin);
                continue;
            }
            // First pass: each in-game non-banker who lost sends coins from their head to the
            // banker's and shows their loss for 1.5 s.
            if (!JackModel.IsBanker(endNotify.astGameRes[i].dwUin))
            {
                int fromLocalSeat = JackModel.GetPlayerPosByUin(endNotify.astGameRes[i].dwUin);
                if (endNotify.astGameRes[i].iCoinNum < 0)
                {
					int toLoacalSeat = JackModel.GetPlayerPosByUin(bankerUin);
                    if (fromLocalSeat >= 0 && fromLocalSeat < playerHeadView.Length && toLoacalSeat >= 0 && toLoacalSeat < playerHeadView.Length)
                    {
                        DelayFlyGold(fromLocalSeat, toLoacalSeat, 0.5f);
                        playerHeadView[fromLocalSeat].ShowCoinChange(endNotify.astGameRes[i].iCoinNum, 1.5f);
                    }
                }
            }
        }

        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < endNotify.bCount; i++)
        {
            CTOPlayerInfo info = JackModel.GetPlayerByUin(endNotify.astGameRes[i].dwUin);
            if (info == null)
            {
                Log.I(ELogTag.BlackJack, "BlackJackGameMainView::PlayGameEnd 庄家飞向闲家 info == null iCoinNum={0},uin = {1}", endNotify.astGameRes[i].iCoinNum, endNotify.astGameRes[i].dwUin);
                continue;
            }
            if (info.bStatus == (byte)TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME)
            {
                Log.I(ELogTag.BlackJack, "BlackJackGameMainView::PlayGameEnd 庄家飞向闲家 TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME iCoinNum={0},uin = {1}", endNotify.astGameRes[i].iCoinNum, endNotify.astGameRes[i].dwUin);
                continue;
            }
            // Second pass: the banker sends coins to each non-banker with a positive change; a
            // zero change flies nothing.
            if (!JackModel.IsBanker(endNotify.astGameRes[i].dwUin) && endNotify.astGameRes[i].iCoinNum > 0)
            {
                int toLoacalSeat = JackModel.GetPlayerPosByUin(endNotify.astGameRes[i].dwUin);
                int fromLocalSeat = JackModel.GetPlayerPosByUin(bankerUin);
                DelayFlyGold(fromLocalSeat, toLoacalSeat, 0.5f);
                int seat = JackModel.GetPlayerPosByUin(endNotify.astGameRes[i].dwUin);
                playerHeadView[seat].ShowCoinChange(endNotify.astGameRes[i].iCoinNum, 1.5f);
            }
        }

        CTOPlayerResInfo bankInfo = GetResInfoByUin(endNotify, JackModel.GetTableData().dwBankerUin);
        if (bankInfo != null)
        {
            playerHeadView[bankerSeat].ShowCoinChange(bankInfo.iCoinNum, 1.5f);
        }

        // Money labels are refreshed from the table captured before the waits.
        for (int i = 0; i < table.bPlayerCount; ++i)
        {
            int pos = JackModel.GetPlayerPosIndx(table.astPlayer[i].bSeatNum);
            if (pos >= 0 && pos < playerHeadView.Length)
            {
                playerHeadView[pos].RefreshPlayerMoney(table.astPlayer[i].llCoinNum);
            }
        }

    }

    /// <summary>
    /// Starts a coin flight only when the source index is in range, the target is non-negative and
    /// both heads hold a player (uin not 0); the time argument is not used.
    /// </summary>
    void DelayFlyGold(int fromLocalSeat, int toLoacalSeat, float time)
    {
        if(fromLocalSeat < 0 || fromLocalSeat >= playerHeadView.Length ||
            toLoacalSeat < 0 )
        {
            return;
        }
        if(playerHeadView[fromLocalSeat]._playerUin == 0)
        {
            Log.D(ELogTag.BlackJack, "BlackJackGameMainView DelayFlyGold playerUin == 0 LocalSeat = {0}", fromLocalSeat);
            return;
        }
        if (playerHeadView[toLoacalSeat]._playerUin == 0)
        {
            Log.D(ELogTag.BlackJack, "BlackJackGameMainView DelayFlyGold playerUin == 0 LocalSeat = {0}", toLoacalSeat);
            return;
        } 
        StartCoroutine(FlyGold(fromLocalSeat,toLoacalSeat));
    }

    /// <summary>
    /// Clones the source head's gold animation under that head and flies it from the source picture
    /// to the target picture, passing 40 to CoinFly. On arrival it shows the target's win gold, and
    /// the target head hides it later.
    /// </summary>
    IEnumerator FlyGold(int fromLocalSeat,int toLoacalSeat)
    {
        if(fromLocalSeat >= 0 && toLoacalSeat >= 0)
        {
            GameObject from = playerHeadView[fromLocalSeat].playerHeadTex.gameObject;
            GameObject to = playerHeadView[toLoacalSeat].playerHeadTex.gameObject;
            GameObject goldObj = Instantiate(playerHeadView[fromLocalSeat].GoldAniObj) as GameObject;
            goldObj.transform.parent = playerHeadView[fromLocalSeat].transform;
            goldObj.transform.localPosition = Vector3.zero;
            goldObj.transform.localScale = Vector3.one;
            BlackJackTableGoldMgr script = goldObj.GetComponent<BlackJackTableGoldMgr>();
            if (script != null)
            {
                BlackJackPlayerHeadView view = playerHeadView[toLoacalSeat];
                script.CoinFly(from.transform.position, to.transform.position, 40, () =>
                {
                    view.SetWinGlodShow(true);
                    view.HideWinGoldLater();
                });
            }
        }
        yield return 0;
    }

    /// <summary>
    /// Chat from a seated player is shown by broadcasting Event_503 with the head object and an
    /// offset of (130, 80), or (-100, 80) for local head 2.
    /// </summary>
    void OnBJackGameChat(CTONotifyTableTalkPara chatNotify)
    {
        CTOPlayerInfo info = JackModel.GetPlayerByUin((uint)chatNotify.iSrcUin);
        if (info != null)
        {
            int pos = JackModel.GetPlayerPosIndx(info.bSeatNum);
            GameObject myHeadpic = playerHeadView[pos].transform.Find("AnchorRoot/PlayerHead").gameObject;
            int OffsetX = 130;
            if (pos == 2)
            {
                OffsetX = -100;
            }
            if (myHeadpic != null)
            {
                ChatNotifyData chatNotifyData = new ChatNotifyData();
                chatNotifyData.InitFrom(chatNotify);
                Messenger<ChatNotifyData, GameObject, Vector3>.Broadcast("Event_503", chatNotifyData, myHeadpic,
                    new Vector3(OffsetX, 80, 0));
            }
        }
    }

    /// <summary>
    /// Turns the local player into a spectator. The model's players are cleared and only the local
    /// player is put back, at seat 0 with the pocket coin balance; then the buttons are hidden and
    /// the table reset.
    /// </summary>
    void ReSetGameUI()
    {
        Log.D(ELogTag.BlackJack, "ReSetGameUI called");
        _isStandUp = true;
        _jackModel.ClearPlayerInfo();
        PlayerModel model = DataReader.GetInstance().GetPlayerModel();
        if (model != null)
        {
            CTOPlayerInfo playerInfo = new CTOPlayerInfo();
            playerInfo.dwUin = GameInfo.Instance().Uin;
            playerInfo.bSeatNum = 0;
            playerInfo.llCoinNum = model.PlayerPocketInfo.llCoin64;
            _jackModel.SyncPlayerInfo(playerInfo);
        }
        RefreshOptBtnStatus(0);
        ResetGameInfo();
    }

    /// <summary>
    /// Returns every head to its base state from the model, closing empty seats. It hides all phase
    /// UI and stops every named timer and every coroutine on this view, including pending deals,
    /// reveals and the delayed bid opening; callers redraw afterwards when needed.
    /// </summary>
    void ResetGameInfo()
    {
        Log.D(ELogTag.BlackJack, "ResetGameInfo");
        if (JackModel != null)
        {
            for (int i = 0; i < (int)RoomPlayerMaxNum.ROOM_PLAYER_MAX_NUM; i++)
            {
                CTOPlayerInfo playerInfo = JackModel.GetPlayerBySeat(i);
                int pos = JackModel.GetPlayerPosIndx(i);
                if (playerInfo != null)
                {
                    playerHeadView[pos].SyncPlayerInfo(playerInfo);
                    playerHeadView[pos].Reset();
                }
                else
                {
                    playerHeadView[pos].ClosePlyaerHead();
                }
            }
        }

        GameStart.SetActive(false);
        _qzView.gameObject.SetActive(false);
        _xiaZhuView.gameObject.SetActive(false);
        changeTabBtn.SetActive(false);
        cardState.SetActive(false);
        ShowGameStatusTip(false);
        gameFirstTipRoot.SetActive(false);
        CancelAllCountDown();
        StopAllCoroutines();
        btnTask.SetActive(!TutorialSystem.GetInstance().IsTutorial);
        GameSound.Instance.StopSound("Luck25Hurry.ogg");
    }

    /// <summary>
    /// In the guide game the status tip is never toggled.
    /// </summary>
    void ShowGameStatusTip(bool bShow)
    {
        if (TutorialSystem.GetInstance().IsGuideGame)
            return;

        gameStatusTipRoot.SetActive(bShow);
        tipsBg.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// Cancels timers by method name: the repeating timers started in this view plus the delayed
    /// robot table change.
    /// </summary>
    void CancelAllCountDown()
    {
        ShowGameStatusTip(false);
        CancelInvoke("RefreshWaitCountDown");
        CancelInvoke("RefreshGameStartCountDown");
        CancelInvoke("RefreshReqCardCountDown");
        CancelInvoke("RefreshReqPokerCountDown");
		CancelInvoke("DoRobotGameEnd");
    }

    /// <summary>
    /// Only gold-type changes are acted on.
    /// </summary>
    public void OnPlayerDataChange(CNotifyPlayerDataChange data)
    {
        Log.I(ELogTag.BlackJack, "BlackJackGameMainView OnPlayerDataChange uin:{0},type:{1},value:{2}", data.ullUin, data.nType, data.llValue);
        EnumNotifyDataType type = (EnumNotifyDataType)data.nType;
        if (type == EnumNotifyDataType.NOTIFY_DATA_TYPE_GOLD)
        {
            OnPlayerGoldChange();
        }
    }

    /// <summary>
    /// Applies the broken state first. A standing player then sees the new balance and rejoins the
    /// room if it covers the entry fee.
    /// </summary>
    public void OnPlayerGoldChange()
    {
        Log.I(ELogTag.BlackJack, "BlackJackGameMainView OnPlayerGoldChange");
        DataReader.GetInstance().ApplyBroken();
        if (_isStandUp)
        {
            RefreshLocalPlayerInfo();
            if (IsGoldEnough())
            {
                GameSvrLogic.Instance().ReqTOUserEnterRoom(JackModel.RoomId);
            }
        }
    }

    public void OnPlayerBroken()
    {
        RefreshLocalPlayerInfo();
    }

    public void OnTOHeartBeat(int ping)
    {
    }

    /// <summary>
    /// Copies the pocket coin balance into the model's entry for the local player and into their
    /// head.
    /// </summary>
    void RefreshLocalPlayerInfo()
    {
        CTOPlayerInfo playerInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (playerInfo != null)
        {
            int localPos = JackModel.GetPlayerPosIndx(playerInfo.bSeatNum);
            playerInfo.llCoinNum = DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64;
            if (localPos >= 0 && localPos < playerHeadView.Length)
            {
                playerHeadView[localPos].RefreshPlayerMoney(playerInfo.llCoinNum);
            }
        }
    }

    /// <summary>
    /// Skipped in the guide game. Resuming while seated asks the server for the room; pausing, or
    /// resuming while standing, resets each occupied head's request countdown.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        if (TutorialSystem.GetInstance().IsGuideGame)
        {
            return;
        }

        Log.D(ELogTag.BlackJack, "OnApplicationPause..." + pause);

        if (!pause && !_isStandUp)
        {
            GameSvrLogic.Instance().ReqTOUserFetchRoom(JackModel.RoomId);
        }
        else
        {
            for (int i = 0; i < (int)RoomPlayerMaxNum.ROOM_PLAYER_MAX_NUM; i++)
            {
                CTOPlayerInfo playerInfo = JackModel.GetPlayerBySeat(i);
                int pos = JackModel.GetPlayerPosIndx(i);
                if (playerInfo != null)
                {
                    playerHeadView[pos].ResetReqCardCountDown();
                }
            }
        }
    }

    void OnBtnTaskClick(GameObject obj)
    {
        this.OpenTaskSignal.Dispatch(TaskTypeEnum.DAILY, (TaskSceneType)this.JackModel.RoomCfg.ID);
    }

    void OnBtnChatClick(GameObject obj)
    {
        Messenger<int>.Broadcast("Event_501", 1);
    }

    void OnBtnExpressionClick(GameObject obj)
    {
        Messenger<int>.Broadcast("Event_501", 2);
    }

    /// <summary>
    /// Returns true when pocket coins reach the room's EntryFee. When short, it also dispatches the
    /// fast-buy offer, and declining that offer leaves the room. A missing config or player model
    /// returns false with no offer.
    /// </summary>
    private bool IsGoldEnough()
    {
        if (JackModel.RoomCfg == null)
        {
            return false;
        }

        PlayerModel playerModel = DataReader.GetInstance().GetPlayerModel();
        if (playerModel == null)
        {
            return false;
        }

        if (playerModel.PlayerPocketInfo.llCoin64 < JackModel.RoomCfg.EntryFee)
        {
            FastBuySignal.Dispatch(JackModel.RoomCfg.ExchangeGoldId, OnBuyGoldCallBack);
            return false;
        }
        return true;
    }

    void OnBuyGoldCallBack(bool bConfirm)
    {
        if (bConfirm == false)
        {
            GameSvrLogic.Instance().ReqTOUserLeaveRoom(DataReader.GetInstance().GetBJackModel().RoomId);
        }
    }

    /// <summary>
    /// Only the banker-grab tutorial event is handled, and it opens the bid phase.
    /// </summary>
    public void OnGameEventArrive(int param)
    {
        TutorialEvent tutorialEvent = (TutorialEvent)param;
        Log.D(ELogTag.Event, "BlackJackGameMainView Param:" + param);
        switch (tutorialEvent)
        {
            case TutorialEvent.Black_Match_ShowGrabBanker:
                {
                    ShowQiangZhuangCountDown();
                }
                break;
            default:
                break;
        }
    }
}
