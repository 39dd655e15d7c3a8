/*
 * Drives the table screen of a five-seat card game on Unity with NGUI widgets. It forwards button
 * clicks to server requests through GameSvrLogic. It turns server notifications, received as
 * string-keyed Messenger events and injected signals, into head-view, chip, prize-pool and result
 * animations. Game state lives in two model references: suffyBrandModel, which is injected, and
 * _stuffyBrandModel, which is read from DataReader. The handlers read and write that state and
 * then redraw from it. Initialize must run once to create the child views, then ShowGameMainView
 * subscribes listeners and rebuilds the screen. Later round changes arrive as events, and
 * OnDestroy unsubscribes everything and tears the controller down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.tencent.branevik.happy28;
using pocket.tencent.com;
using DG.Tweening;
using Pocket;
using strange.extensions.mediation.impl;
using System;

/// <summary>
/// Scene component that owns the five StuffyBrandPlayerHeadView slots and the child views built in
/// Initialize. Index 0 of playerHeadView is used throughout as the local player's slot (RefreshBag,
/// PlayGameEnd, the see-card handler). Server seat numbers are turned into slot indexes through
/// GetPlayerPosIndx or GetPlayerPosByUin before any slot is touched.
/// </summary>
public class StuffyBrandGameMainView : MonoBehaviour
{
	/// <summary>
	/// Delay in seconds between the first cards of two consecutive players during the deal.
	/// PlayGameEnd and PlayShowMyCards also use it as the pause between revealing a hand and
	/// showing its points.
	/// </summary>
	const float DispatchTimeInterval = 0.3f;
	/// <summary>
	/// Extra delay for a player's second card after their first. With DispatchTimeInterval 0.3 the
	/// third dealt player gets cards at 0.6 s and 0.7 s.
	/// </summary>
	const float DispatchSecondInterval = 0.1f;

	/// <summary>
	/// Exactly five entries are expected, because Start, OnDestroy, ResetGameInfo and the seat
	/// loops index 0 to 4 without checking Length.
	/// </summary>
	public StuffyBrandPlayerHeadView[] playerHeadView;
	public GameObject backToHomeBtn;
	public GameObject chatBtn;
	public GameObject expressBtn;
	public GameObject changeTabBtn;
	public Transform trsm_gameGoingAnchor;//gameGoing和开局tip随机器适的节点

	public GameObject gameStatusTipRoot;
	public UILabel gameStatusLab;
	public UISprite tipsBg;
	public UISprite StatusLabLeft;
	public UILabel StatusLabNum;

	public GameObject GameStart;

	public GameObject cardState;
	public GameObject needCard;
	public GameObject dontCard;

	public GameObject TotalMask;
	public GameObject go_xpEffect;
	public GameObject xianOrigalPos;
	public GameObject xian;

	public GameObject gameFirstTipRoot;
	public UILabel gameFirstLab;

    public GameObject btnTask;
    public GameObject btnOnlineReward;

	/// <summary>
	/// Guards InitEvnetListener and RemoveEventListener so each Messenger and signal subscription
	/// is added at most once and removed only if it was added.
	/// </summary>
	bool _InitEvent = false;

	/// <summary>
	/// True after the local player was stood up or reset to a spectator (ReSetGameUI, leave reason
	/// 1). While true, change-table and gold refills try ReqFBUserEnterRoom instead of switching
	/// tables, and OnApplicationPause skips the fetch.
	/// </summary>
	public bool _isStandUp = false;

	public UIFont winFont;
	public UIFont failureFont;
	public UIFont AddCoinFont;
	public UIFont ReduceCoinFont;
	public GameObject RuleObj;

	/// <summary>
	/// Set once the round is known to be running. CheckGameStart uses it to drop the first in-round
	/// notification and request a full room fetch when the view missed the start.
	/// </summary>
	bool _bGameStart = false;
	/// <summary>
	/// Padding in pixels added to the status sprite width to size tipsBg. A 180-pixel sprite gives
	/// a 380-pixel background.
	/// </summary>
	int bgAddWidth = 200;
	StuffyBrandUserControlBtn _UserControlBtnView;
	StuffyBrandResultView _resultView;
	StuffyBrandJettonMgr _JettonMgr;
	StuffyBrandPrizePoolView _PrizePoolView;
	StuffyBrandCompareCardView _compareCardView;
	/// <summary>
	/// Set when the local player's own cards were revealed by the see-card notification.
	/// PlayGameEnd then skips re-revealing them, and the give-up path leaves the see-card button
	/// alone.
	/// </summary>
	bool _MyCardShow = false;
	StuffyBrandModel _stuffyBrandModel;
	public GameObject CompareTips;
	/// <summary>
	/// Never reset by ResetGameInfo, so the entry-ticket tip chain in OnStuffyBrandGameStart plays
	/// only for the first round this view sees.
	/// </summary>
	bool _hasShowTicket = false;
	string Gender = "famale";
	/// <summary>
	/// Records whether the latest player-out was a give-up. The compare and to-bet handlers clear
	/// it. OnStuffyBrandGameEnd reads it to choose a 2.5 s or 0.5 s delay before PlayGameEnd, and
	/// PlayGameEnd reads it to show the show-cards button.
	/// </summary>
	bool _GameEndTypeForGiveUp = false;

	/// <summary>
	/// Static handle for other code; it is set in Awake and Initialize and cleared in OnDestroy, so
	/// it is null once the scene object is gone.
	/// </summary>
	public static StuffyBrandGameMainView Instance;
	/// <summary>
	/// Remembers whether the action bar has already been shown in its status 1 or status 4 form
	/// during this round. RefreshOptBtnStatus uses it to show status 4 only once before falling
	/// back to 2. ResetGameInfo clears it.
	/// </summary>
	bool OptBtnStatusMyRound = false;
	
	#region inject
	/// <summary>
	/// Not injected; Start creates it on a new GameObject under the project root and initializes it
	/// with the item model and the "UI Root" object.
	/// </summary>
	public StuffyBrandChatSideBarUI ChatSideBarView { get; set; }
	[Inject]public FastBuyGoldSignal FastBuySignal { get; set; }
	[Inject]public BuyingItemsSignal BuyingItemsSignal { get; set; }
	[Inject]public IItemModel ItemModel { get; set; }
	[Inject]public IStuffyBrandModel suffyBrandModel{ get; set; }
	[Inject]public UpdatePlayerDataSignal PlayerDataChange { get; set; }
	[Inject]public PlayerBrokenSignal PlayerBroken { get; set; }
	[Inject]public OpenTaskSignal OpenTaskSignal { get; set; }
	[Inject]public TaskSignal QuestSignal { get; set; }
	[Inject]public UpdateItemsSignal UpdateItemsSignal { get; set; }
	[Inject]public LockAllRoomSignal LockAllRoom { get; set; }
	#endregion

	/// <summary>
	/// Runs before Start and Initialize, so Instance and _stuffyBrandModel exist before any other
	/// method on this view uses them. The rule panel starts inactive; ShowRulePanel activates it on
	/// first use.
	/// </summary>
	void Awake()
	{
		Instance = this;
		RuleObj.SetActive(false);
        _stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
	}

	/// <summary>
	/// Wires click handlers and builds the chat sidebar. The loop assumes five head views. The mask
	/// child of CompareTips cancels compare selection when clicked.
	/// </summary>
	void Start()
	{
		UIEventListener.Get(backToHomeBtn).onClick = ShowMenuClick;

		for (int i = 0; i < 5; i++)
        {
			UIEventListener.Get(playerHeadView[i].playerHeadTex.gameObject).onClick = ShowUserProfileClick;
			playerHeadView[i].HandleSignal.AddListener(OnHeadViewHandleSignal);
        }
	
        expressBtn.SetActive(false);
        GameObject gobj = CompareTips.transform.Find("mask").gameObject;
		UIEventListener.Get(changeTabBtn).onClick = ChangeTableClick;
		UIEventListener.Get(chatBtn).onClick = OnBtnChatClick;
        UIEventListener.Get(btnTask).onClick = OnBtnTaskClick;
        UIEventListener.Get(expressBtn).onClick = OnBtnExpressionClick;
		UIEventListener.Get(gobj).onClick = OnCancelCompare;

		// Looks up "GlobalObject" by name and resolves IItemModel from its context, overwriting
		// the injected ItemModel. Start fails with a null reference if that object or component is
		// absent from the scene.
		Pocket3DProjectRoot uiProjectRoot = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
		Pocket3DContext uiContext = uiProjectRoot.context as Pocket3DContext;
		ItemModel = uiContext.GetComponent<IItemModel>() as IItemModel;
		// A gender value of 1 selects "male"; any other value keeps the default string.
		Gender = (_stuffyBrandModel.GetGender() == 1)?"male":"famale";

		Transform parent = uiProjectRoot.transform;
		GameObject chatObj = new GameObject();
		chatObj.name = "ChatSideBarUI";
		chatObj.transform.parent = parent;
		ChatSideBarView = chatObj.AddComponent<StuffyBrandChatSideBarUI> ();

        GameObject gameObjRoot = GameObject.Find("UI Root");
		ChatSideBarView.Initialize (ItemModel, gameObjRoot);

        // The task button is hidden during the tutorial. ResetGameInfo reapplies the same rule
        // after each reset.
        btnTask.SetActive(!TutorialSystem.GetInstance().IsTutorial);
	}

	/// <summary>
	/// Builds the child views from UI prefabs in a fixed order: the action bar under
	/// "BottomAnchor", then the result view, prize pool, chip manager and compare view under
	/// "CenterRoot". Only after all five load does it wire the rule panel, call ShowGameMainView
	/// and dispatch LockAllRoom with false. A missing asset returns early, leaving later fields
	/// null and the screen unrefreshed.
	/// </summary>
	public void Initialize()
	{
		Instance = this;
		GameObject anchor = GameObject.Find("BottomAnchor");
		// The action bar is placed at a fixed local offset and hidden with its auto-bet reset, so
		// it stays invisible until RefreshOptBtnStatus shows a non-zero status.
		Asset asset = AssetManager.GetInstance().LoadAsset("StuffyBrandUserControlBtn",eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        GameObject obj = asset.Instantiate() as GameObject;
		obj.transform.parent = anchor.transform;
		obj.transform.localPosition = new Vector3 (-281, 40f);
		obj.transform.localScale = Vector3.one;
		obj.name = "StuffyBrandUserControlBtn";
		_UserControlBtnView = obj.GetComponent<StuffyBrandUserControlBtn>();
		_UserControlBtnView.Hide (true);

		anchor = GameObject.Find("CenterRoot");
		asset = AssetManager.GetInstance().LoadAsset("StuffyBrandResultView",eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        obj = asset.Instantiate() as GameObject;
		obj.transform.parent = anchor.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.SetActive (true);
		_resultView = obj.GetComponent<StuffyBrandResultView> ();
		_resultView.Initialize ();

		asset = AssetManager.GetInstance().LoadAsset("StuffyBrandPrizePoolView",eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        obj = asset.Instantiate() as GameObject;
		obj.transform.parent = anchor.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.SetActive (true);
		_PrizePoolView = obj.GetComponent<StuffyBrandPrizePoolView> ();
		// Pools start hidden; OnStuffyBrandGameStart shows them and ResetGameInfo and PlayGameEnd
		// hide them again.
		_PrizePoolView.ShowHidePools (false);

		anchor = GameObject.Find("CenterRoot");
		asset = AssetManager.GetInstance().LoadAsset("StuffyBrandJettonRoot",eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        obj = asset.Instantiate() as GameObject;
		obj.transform.parent = anchor.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.SetActive (true);
		_JettonMgr = obj.GetComponent<StuffyBrandJettonMgr> ();

		anchor = GameObject.Find("CenterRoot");
		asset = AssetManager.GetInstance().LoadAsset("StuffyBrandCompareCardView",eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        obj = asset.Instantiate() as GameObject;
		obj.transform.parent = anchor.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.SetActive (true);
		_compareCardView = obj.GetComponent<StuffyBrandCompareCardView> ();
		_compareCardView.Hide ();

		// 规则
		UIEventListener.Get (RuleObj).onClick = delegate(GameObject go) {
			// Clicking the opened rule panel itself closes it by scaling it down.
			ShowRulePanel(false);
		};
		ShowGameMainView();
		LockAllRoom.Dispatch (false);
	}

	/// <summary>
	/// Head views raise string signals; only "WarningTime" is handled here, by vibrating the
	/// device.
	/// </summary>
	private void OnHeadViewHandleSignal(string obj){
		if("WarningTime".Equals(obj)){
			GameUtil.Vibrate();
		}
	}

    /// <summary>
    /// Subscribes every server notification handler by its Messenger key, along with the injected
    /// player-data, broken, quest and item signals. The payload type in the generic argument must
    /// match the broadcaster's exactly, or the Messenger treats it as a different listener.
    /// </summary>
    private void InitEvnetListener()
    {
		if (!_InitEvent)
		{
			Messenger<uint>.AddListener("Event_4417", OnStuffyBrandGameWaitCountDown);
			Messenger<uint>.AddListener("Event_4406", OnStuffyBrandGameCountDown);
			Messenger.AddListener("Event_4407", OnStuffyBrandGameStart);
			Messenger<uint>.AddListener("Event_4409", OnStuffyBrandGamePlayerEnter);
			Messenger<CFBPlayerXiaZhuNotify>.AddListener("Event_4421", OnStuffyBrandGamePlayerXiazhuNotify);
			Messenger<CRspFBSeeCardMsgPara>.AddListener("Event_4422", OnStuffyBrandGameMyselfSeeCardNotify);
			Messenger<uint>.AddListener("Event_4423", OnStuffyBrandGameOtherSeeCardNotify);
			Messenger<CFBPlayerToXZNotify>.AddListener("Event_4429", OnStuffyBrandToXiazhuNotify);
			Messenger<CFBPlayerOutNotify>.AddListener("Event_4414", OnStuffyBrandGamePlayerOut);
			Messenger<CFBPlayerLeave>.AddListener("Event_4410", OnStuffyBrandGamePlayerLeave);
			Messenger<CFBGameEndNotify>.AddListener("Event_4408", OnStuffyBrandGameEnd);
			Messenger<CFBGameShowCardsNotify>.AddListener("Event_4435", OnStuffyBrandShowCard);
			Messenger.AddListener("Event_4401", OnChangeTableSuc);
			Messenger.AddListener("Event_4402", OnLeaveRoomSuc);
			Messenger.AddListener("Event_4403", OnFetchRoomSuc);
			Messenger<CFBNotifyTableTalkPara>.AddListener("Event_4425", OnStuffyBrandGameChat);
            Messenger.AddListener("Event_4427", OnRobotGameEnd);
			Messenger<StuffyBrandUserControlType, int>.AddListener("Event_4428", OnUserControlBtnClick);
			Messenger<uint>.AddListener("Event_4430", OnStuffyBrandCompareCardChoosePlayer);
			Messenger<CFBPlayerCompareCardNotify>.AddListener("Event_4433", OnStuffyBrandCompareCardResultNotify);
			Messenger.AddListener("Event_4437", RefreshMyXPTicket);
            Messenger<int>.AddListener("Event_4436", OnBuyXuePing);
            Messenger.AddListener("Event_4439", OnRobotPlayerInfoRefresh);//添加机器人头像信息展示

			PlayerDataChange.AddListener(OnPlayerDataChange);
			PlayerBroken.AddListener (OnPlayerBroken);
			QuestSignal.AddListener (OnUpdateMissionCompleteSign);
            UpdateItemsSignal.AddListener(RefreshBag);
			_InitEvent = true;
		}
    }

    /// <summary>
    /// Mirror of InitEvnetListener, called from OnDestroy. Each key and delegate pair must match
    /// the one added, or the handler stays registered on a destroyed object.
    /// </summary>
    private void RemoveEventListener()
    {
        if (_InitEvent)
        {
            Messenger<uint>.RemoveListener("Event_4417", OnStuffyBrandGameWaitCountDown);
            Messenger<uint>.RemoveListener("Event_4406", OnStuffyBrandGameCountDown);
			Messenger.RemoveListener("Event_4407", OnStuffyBrandGameStart);
            Messenger<uint>.RemoveListener("Event_4409", OnStuffyBrandGamePlayerEnter);
            Messenger<CFBPlayerXiaZhuNotify>.RemoveListener("Event_4421", OnStuffyBrandGamePlayerXiazhuNotify);
            Messenger<CRspFBSeeCardMsgPara>.RemoveListener("Event_4422", OnStuffyBrandGameMyselfSeeCardNotify);
			Messenger<uint>.RemoveListener("Event_4423", OnStuffyBrandGameOtherSeeCardNotify);
			Messenger<CFBPlayerToXZNotify>.RemoveListener("Event_4429", OnStuffyBrandToXiazhuNotify);
            Messenger<CFBPlayerOutNotify>.RemoveListener("Event_4414", OnStuffyBrandGamePlayerOut);
			Messenger<CFBPlayerLeave>.RemoveListener("Event_4410", OnStuffyBrandGamePlayerLeave);
			Messenger<CFBGameEndNotify>.RemoveListener("Event_4408", OnStuffyBrandGameEnd);
			Messenger<CFBGameShowCardsNotify>.RemoveListener("Event_4435", OnStuffyBrandShowCard);
			Messenger.RemoveListener("Event_4401", OnChangeTableSuc);
            Messenger.RemoveListener("Event_4402", OnLeaveRoomSuc);
            Messenger.RemoveListener("Event_4403", OnFetchRoomSuc);
            Messenger<CFBNotifyTableTalkPara>.RemoveListener("Event_4425", OnStuffyBrandGameChat);
            Messenger.RemoveListener("Event_4427", OnRobotGameEnd);
			Messenger<StuffyBrandUserControlType, int>.RemoveListener("Event_4428", OnUserControlBtnClick);
			Messenger<uint>.RemoveListener("Event_4430", OnStuffyBrandCompareCardChoosePlayer);
			Messenger<CFBPlayerCompareCardNotify>.RemoveListener("Event_4433", OnStuffyBrandCompareCardResultNotify);
			Messenger<int>.RemoveListener("Event_4436", OnBuyXuePing);
			PlayerDataChange.RemoveListener(OnPlayerDataChange);
			PlayerBroken.RemoveListener (OnPlayerBroken);
			QuestSignal.RemoveListener (OnUpdateMissionCompleteSign);
            Messenger.RemoveListener("Event_4437", RefreshMyXPTicket);
            Messenger.RemoveListener("Event_4439", OnRobotPlayerInfoRefresh);
            UpdateItemsSignal.RemoveListener(RefreshBag);
			_InitEvent = false;
        }
    }
        
    #region RobotInfo
    /// <summary>
    /// Runs only in tutorial mode. It refreshes the head and name of every occupied slot that is
    /// not the local player.
    /// </summary>
    private void OnRobotPlayerInfoRefresh(){
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            for (int i = 0; i < playerHeadView.Length; i++)
            {
                StuffyBrandPlayerHeadView player = playerHeadView[i];
                if (player != null && player._playerUin != GameInfo.Instance().Uin)
                {
                    player.RefreshHeadAndName(true);
                }
            }
        }
    }

    #endregion
    /// <summary>
    /// Forwards the requested count of the special ticket item to the buy-items signal.
    /// </summary>
    void OnBuyXuePing(int nums)
    {
        BuyingItemsSignal.Dispatch(new ItemDetails(PocketMacros.SPEC_ITEM_ID_XUEPIN_TICKET, nums));
    }

    /// <summary>
    /// Runs on item updates. It reads the ticket count from the bag and shows it on slot 0, and
    /// does nothing if the item is not in the bag.
    /// </summary>
    void RefreshBag()
    {
        CItemStoreElement itemData = ItemModel.GetItemByID(PocketMacros.SPEC_ITEM_ID_XUEPIN_TICKET);
        if (itemData != null)
        {
            playerHeadView[0].RefreshPlayerXP((int)itemData.iCount);
        }
    }

    /// <summary>
    /// Same display as RefreshBag, but the count comes from the table model's entry for the local
    /// player instead of the bag.
    /// </summary>
    void RefreshMyXPTicket()
    {
        CFBPlayerInfo info = DataReader.GetInstance().GetStuffyBrandModel().GetPlayerByUin(GameInfo.Instance().Uin);
        if (info != null)
        {
            playerHeadView[0].RefreshPlayerXP(info.iXuePinTicket);
        }
    }

	/// <summary>
	/// Quest-signal callback; the command and parameter are ignored and the red point is
	/// recomputed, except before the model is available.
	/// </summary>
	void OnUpdateMissionCompleteSign (string cmd, object parm)
	{
		if (_stuffyBrandModel == null)
			return;
		UpdateTaskState ();
	}

	/// <summary>
	/// Shows the task button's "RedPoint" child when DataReader reports a reward to claim for this
	/// room's scene type. The room config ID is cast to TaskSceneType.
	/// </summary>
	void UpdateTaskState()
	{
		bool show = DataReader.GetInstance().HasQuestToReward (0, (TaskSceneType)_stuffyBrandModel.RoomCfg.ID);
		Transform tsfm = btnTask.transform.Find ("RedPoint");
		if (tsfm == null)
			return;
		
		tsfm.gameObject.SetActive (show);
    }

    /// <summary>
    /// Compares the clicked object against each slot's head texture and opens a profile panel for
    /// the matching slot's uin. The panel is created under "GlobalObject" with its send-all control
    /// hidden.
    /// </summary>
    void ShowUserProfileClick(GameObject go)
	{
		for (int i = 0; i < 5; i++) {
			if (go == playerHeadView[i].playerHeadTex.gameObject) {
				GameObject globalObj = GameObject.Find ("GlobalObject");
				GameObject gameProfileObj = new GameObject ();
				gameProfileObj.name = "GameProfileUI";
				var gameProfileView = gameProfileObj.AddComponent<GameProfileUI> ();
				gameProfileView.Uin = playerHeadView [i]._playerUin;
				gameProfileView.IsShowAddGameFriendBtn = true;
				gameProfileView.Initialize(suffyBrandModel.RoomCfg.ID);
				gameProfileObj.transform.parent = globalObj.transform;
				gameProfileView._sendAll.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Returns the world position of the slot's chat bubble anchor, or Vector3.zero for an index
	/// outside the array or a missing child path.
	/// </summary>
	public Vector3 GetBubbleBindPos(int index)
	{
		if (index < 0 || index >= playerHeadView.Length) {
			return Vector3.zero;
		}
		Transform bubbleTag = playerHeadView [index].transform.FindChild ("AnchorRoot/PlayerHead/ChatBubbleTag");
		if(bubbleTag == null){
			Log.E(ELogTag.Luck25, "bubbleTag not found!");
			return Vector3.zero;
		}
		return bubbleTag.position;
	}

	/// <summary>
	/// Same lookup as GetBubbleBindPos but for the emotion anchor child.
	/// </summary>
	public Vector3 GetEmotionBindPos(int index)
	{
		if (index < 0 || index >= playerHeadView.Length) {
			return Vector3.zero;
		}
		Transform emotionTag = playerHeadView [index].transform.FindChild ("AnchorRoot/PlayerHead/EmotionTag");
		if(emotionTag == null){
			Log.E(ELogTag.StuffyBrand, "emotionTag not found!");
			return Vector3.zero;
		}
		return emotionTag.position;
	}
	//用于获取头像的位置
	public Vector3 GetHeadPicPos(int index)
	{
		// Out-of-range indexes yield Vector3.zero rather than throwing.
		if (index < 0 || index >= playerHeadView.Length) {
			return Vector3.zero;
		}
		return playerHeadView[index].GetHeadTrans().position;
	}

	//刷新界面
	public void ShowGameMainView()
	{
		// Subscribes listeners first (idempotent), then clears the table visuals, rebuilds them
		// from the current model state and refreshes the task red point. OnFetchRoomSuc and
		// OnChangeTableSuc repeat the middle two steps without re-subscribing.
		InitEvnetListener ();
		ResetGameInfo ();
		RefreshGameInfo ();
		UpdateTaskState ();
	}

    /// <summary>
    /// Tear-down order: unsubscribe events, cancel the "KanPaiDelay" timer so its callback cannot
    /// touch destroyed head views, broadcast Event_501 with 0, detach head signals, mark the model
    /// uninitialised, destroy the controller and clear Instance. Stopping the effect restores the
    /// background music.
    /// </summary>
    void OnDestroy()
    {
        Log.D(ELogTag.StuffyBrand, "Luck25GameMainView OnDestroy:" );
        RemoveEventListener();
		// The timer is registered in DispachFirstRound; it is unregistered here by the same name.
		GameTimer.GetInstance().UnRegister("KanPaiDelay");
        ChatSideBarView = null;
		Messenger<int>.Broadcast("Event_501",0);

		for (int i = 0; i < 5; i++)
		{
			playerHeadView[i].HandleSignal.RemoveListener(OnHeadViewHandleSignal);
		}
		//重新变成未初始化
		suffyBrandModel.StuffyBrandInitFinish = false;
        // StuffyBrandInitFinish was just set to false on the injected model so the next entry
        // re-initialises.
        StuffyBrandController.GetInstance().Destroy();
		Instance = null;
		ShowHideXPEffect (false,false);
		ShowXPStartFlag (-1);
		TitleControl.GetInstance().Destroy();
    }


	/// <summary>
	/// Rebuilds the whole table from the model, as after entering, fetching or switching a table.
	/// It requests titles for every listed player, fills or closes the five slots, then restores
	/// the screen for the current table status: waiting countdown, start countdown, an in-progress
	/// betting round, or the end-of-round wait. Returns early if config, room config or table data
	/// is missing.
	/// </summary>
	void RefreshGameInfo()
	{
		_isStandUp = false;

		CFBTableData tableInfo = _stuffyBrandModel.GetTableData();
		CFBGameConfig gameConfig = suffyBrandModel.GetGameConfigData();
		TPVPMatchCfg roomCfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(suffyBrandModel.RoomCfg.ID);
		if (gameConfig == null || roomCfg == null || tableInfo == null)
			return;



		// Collects the uins of every entry in astPlayer for one batched title request.
		List<uint> playerList = new List<uint>();
		for (int i = 0; i < tableInfo.astPlayer.Length; i++)
		{
			playerList.Add(tableInfo.astPlayer[i].dwUin);
		}
		GameSvrLogic.Instance().BatchGetPlayerTitle(GameInfo.Instance().Uin, playerList);
		Messenger.Broadcast("Event_4434", MessengerMode.DONT_REQUIRE_LISTENER);
		// Seat i is mapped to its slot through GetPlayerPosIndx, so empty seats close their slot
		// instead of leaving stale heads.
		for (int i = 0; i < 5; i++)
		{
			CFBPlayerInfo info = suffyBrandModel.GetPlayerBySeat(i);
			int pos = suffyBrandModel.GetPlayerPosIndx(i);
			if (info != null)
			{
				playerHeadView[pos].ShowPlayerHead(info);
			}
			else
			{
				playerHeadView[pos].ClosePlyaerHead();
			}
		}

		//桌子状态
		if (suffyBrandModel.TableStatus == TableStatus.TABLE_WAITTING)
		{
			// Waiting state: the start banner is hidden and the wait countdown resumes from the
			// model's StartTime.
			GameStart.SetActive(false);
			OnStuffyBrandGameWaitCountDown(_stuffyBrandModel.StartTime);
			_bGameStart = false;
		}
		else if (suffyBrandModel.TableStatus == TableStatus.TABLE_START)
		{
			// Countdown-to-start state. The round is not considered running yet, so _bGameStart
			// stays false.
			OnStuffyBrandGameCountDown(_stuffyBrandModel.StartTime);
			_bGameStart = false;
		}
		else if (suffyBrandModel.TableStatus == TableStatus.TABLE_XIAZHU)
		{
			// Joining mid-round: restore bet controls, dealer marker and a random spread of pool
			// chips. A local player whose status is 0 gets the game-going tip placed at
			// trsm_gameGoingAnchor.
			RefreshGameInfoOnXiaZhuState();
			RefreshXianIcon ();
			RefreshJetton();
			CFBPlayerInfo info = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
			if (info != null && info.bStatus == 0)
			{
				ShowGameStatusTip(true,true);
				gameStatusLab.text = ConfigManager.GetInstance().GetLanguage("#150004");
				StatusLabNum.text = string.Empty;
			}
			_bGameStart = true;
		}
		else if (suffyBrandModel.TableStatus == TableStatus.TABLE_END)
		{
			// End state: hides the action bar, moves the dealer marker and starts the wait for the
			// next round.
			RefreshOptBtnStatus(0);
			RefreshXianIcon ();
			OnWaitOtherGameEnd();
			_bGameStart = false;
		}
	}

	/// <summary>
	/// Shown when the view arrives after a round ended. It clears the local hand, stops effects,
	/// and restarts a one-second repeating countdown to the table's dwTime. CancelInvoke followed
	/// by the IsInvoking check keeps at most one repeating call alive.
	/// </summary>
	void OnWaitOtherGameEnd()
	{
		CFBPlayerInfo playerInfo = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
		if(playerInfo != null){
			playerHeadView[0].ResetPokers();
			playerHeadView[0].SetNowPointVisable(false);
		}

		// Stops any earlier repeating call first, so the countdown restarts from this call.
		CancelInvoke("RefreshWaitOtherGameEnd");
		CFBTableData tableData = _stuffyBrandModel.GetTableData();
		if (tableData == null)
			return;

		DateTime startTimeDate = TimeHelper.ConvertUtcToDateTime(tableData.dwTime);
		Log.D(ELogTag.StuffyBrand, "StuffyBrandGameMainView->OnGameSettleWaitOtherGameEnd() startTimeDate =" + startTimeDate );

		ShowGameStatusTip(true,true);

		ShowHideXPEffect (false,false);
		ShowXPStartFlag (-1);
		if (!IsInvoking("RefreshWaitOtherGameEnd"))
		{
			InvokeRepeating("RefreshWaitOtherGameEnd", 0.0f, 1.0f);
		}
	}

	/// <summary>
	/// Restores a betting round in progress from table data. It shows the effect and flag if
	/// chLastXPSeat is non-negative and sets the see-card button and action bar from the local
	/// player's status. Then it starts the bet countdown on the slot whose seat is bCurXZSeat.
	/// </summary>
	void RefreshGameInfoOnXiaZhuState()
	{
		CFBTableData tableInfo = _stuffyBrandModel.GetTableData();
		if (tableInfo == null)
			return;
		// chLastXPSeat below zero means no seat holds the flag, so the effect is turned off and
		// ShowXPStartFlag(-1) hides the flags.
		ShowHideXPEffect (tableInfo.chLastXPSeat >= 0,false);
		ShowXPStartFlag (tableInfo.chLastXPSeat);
		CFBPlayerInfo playerInfo = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
		if (playerInfo != null)
		{
			int localSeat = suffyBrandModel.GetPlayerPosByUin(GameInfo.Instance().Uin);
			// See-card button rule: hidden once cards were seen, shown for status 1 or 2, hidden
			// otherwise.
			if (playerInfo.bHasSeeCard >= 1)
			{
				playerHeadView[localSeat].SetKanPaiVisable(false);
			}
			else if (playerInfo.bStatus == 1 || playerInfo.bStatus == 2)
			{
				playerHeadView[localSeat].SetKanPaiVisable(true);
			}
			else
			{
				playerHeadView[localSeat].SetKanPaiVisable(false);
			}

			// Action bar rule: status 0 hides it, status 4 shows bar status 3, the current bet
			// seat shows status 1, and anyone else falls to RefreshOtherPlayerXiaZhuBtn.
			if (playerInfo.bStatus == 0)
			{
				RefreshOptBtnStatus(0);
			}
			else if (playerInfo.bStatus == 4)
			{
				RefreshOptBtnStatus(3);
			}
			else if (tableInfo.bCurXZSeat == playerInfo.bSeatNum)//该我加注
			{
				RefreshOptBtnStatus(1);
			}
			else//轮到别人加注
			{
				RefreshOtherPlayerXiaZhuBtn();
			}
		}
		//每个人出现加注倒计时
		int localpos = suffyBrandModel.GetPlayerPosIndx(tableInfo.bCurXZSeat);
		if (localpos >= 0 && localpos < playerHeadView.Length)
		{
			playerHeadView[localpos].StartReqCardCountDown(
					_stuffyBrandModel.StartTime,
				(int) _stuffyBrandModel.GetGameConfigData().dwXiaZhuCountDownTime);
		}
	
	}

	/// <summary>
	/// Picks the action bar status while someone else is betting: 4 during round index 1, 2 in
	/// later rounds.
	/// </summary>
	void RefreshOtherPlayerXiaZhuBtn()
	{
		CFBTableData tableInfo = suffyBrandModel.GetTableData();
		if (tableInfo == null)
			return;
		if (tableInfo.bRoundIdx == 1)
			RefreshOptBtnStatus (4);
		else
			RefreshOptBtnStatus (2);
	}

	/// <summary>
	/// Central switch for the action bar. Status 0 hides it, and bResetAutoBet decides whether
	/// auto-bet state is reset. Any other status is ignored when the local player is missing or has
	/// status 0. Status 3 is shown even for an out player (bStatus 4). Statuses 1, 2 and 4 are
	/// ignored for an out player.
	/// </summary>
	void RefreshOptBtnStatus(int status, bool bResetAutoBet = true)
	{
		Log.I (ELogTag.StuffyBrand, "StuffyBrandGameMainView->RefreshOptBtnStatus()  status={0}",status);
		if (status == 0)
		{
			_UserControlBtnView.Hide (bResetAutoBet);
		}
		else
		{
			CFBPlayerInfo info = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
			if (info == null || info.bStatus == 0)
			{
				return;
			}
			if (status == 3)
			{
				_UserControlBtnView.Show (status);
				return;
			}
			if (info.bStatus == 4)
			{
				return;
			}
			// Status 1 marks that the local player's turn has come this round.
			if (status == 1)
			{
				OptBtnStatusMyRound = true;
			}
			// Status 4 is shown only the first time in a round. For example, in round 1 the first
			// RefreshOtherPlayerXiaZhuBtn call shows 4 and sets the flag. A later call, or any
			// call after the player's own turn, shows 2 instead.
			if (status == 4)
			{
				if (!OptBtnStatusMyRound)
				{
					OptBtnStatusMyRound = true;
				}
				else
				{
					status = 2;
				}
			}
			_UserControlBtnView.Show (status);
		}
	}

	/// <summary>
	/// Broadcasts Event_4432 with true; the prize pool and table totals listen for it elsewhere.
	/// </summary>
	void RefreshTableView()
	{
		Messenger<bool>.Broadcast ("Event_4432", true);
	}

	/// <summary>
	/// Sends a leave-room request; this method is not registered in Start, which assigns
	/// ShowMenuClick to the back button instead.
	/// </summary>
	void BackToHomeClick(GameObject go)
	{
		GameSvrLogic.Instance().ReqFBUserLeaveRoom(suffyBrandModel.RoomId);
	}

	/// <summary>
	/// Builds the three-item menu each time it opens. Rules opens the rule panel. Change tables
	/// behaves like ChangeTableClick but blocks with a dialog while the player is in a round and
	/// asks for confirmation otherwise. Exit asks for confirmation only while the player is in a
	/// round.
	/// </summary>
	void ShowMenuClick(GameObject go)
	{
		GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false, SoundType.Type_Sound, false, false);

		MenuController menuControl = MenuController.GetInstance();
		Dictionary<string, Action> _MenuItems = new Dictionary<string,Action>();
		_MenuItems.Add("Menu_Btn_Rule",() => {
			ShowRulePanel(true);
		});
		_MenuItems.Add("Menu_Btn_Changing_tables",() => {
			// A stood-up player re-enters the same room, but only when IsGoldEnough passes;
			// otherwise the fast-buy flow is offered.
			if (_isStandUp == true)
			{
                if (IsGoldEnough())
                {
                    GameSvrLogic.Instance().ReqFBUserEnterRoom(DataReader.GetInstance().GetStuffyBrandModel().RoomId);
				}
			}
			else if (suffyBrandModel.IsPlayerInGame(GameInfo.Instance().Uin))
			{
				MessageManager.GetInstance().Dialog("#91015", null, null, DialogMessage.CloseBtnCB.None);
			}
			else
			{
                MessageManager.GetInstance().Dialog("#91031", () => {
					GameSvrLogic.Instance().ReqFBUserSwitchTable(DataReader.GetInstance().GetStuffyBrandModel().RoomId);
				}, () => {
					
				}, DialogMessage.CloseBtnCB.None);
			}
		});
		_MenuItems.Add("Menu_Btn_Exit", () => {
			if (DataReader.GetInstance().GetStuffyBrandModel().IsPlayerInGame(GameInfo.Instance().Uin))
			{
				MessageManager.GetInstance().Dialog("#91056", () => {
					GameSvrLogic.Instance().ReqFBUserLeaveRoom(DataReader.GetInstance().GetStuffyBrandModel().RoomId);
				}, () => {
					
				}, DialogMessage.CloseBtnCB.None);
			}
			else
			{
				GameSvrLogic.Instance().ReqFBUserLeaveRoom(DataReader.GetInstance().GetStuffyBrandModel().RoomId);
			}
		});
		menuControl.InitImageMenuItem(_MenuItems);
		menuControl.ShowMenu();
	}

	/// <summary>
	/// Makes sure the panel is active, then tweens its scale to one or zero over 0.3 s. Closing
	/// leaves the object active at zero scale.
	/// </summary>
	void ShowRulePanel(bool IsShow)
	{
		if (!RuleObj.activeSelf){
			RuleObj.SetActive(true);
		}

		const float duration = 0.3f;
		if (IsShow)
		{
			RuleObj.transform.DOScale(Vector3.one,duration);
		}
		else
		{
			RuleObj.transform.DOScale(Vector3.zero,duration);
		}
	}
	//离开房间
	void OnLeaveRoomSuc()
	{
		// Clears model state first, then goes home only if the active scene is "StuffyBrandScene",
		// so a leave confirmed after another scene change does not reload home.
		suffyBrandModel.Reset ();
		if (Application.loadedLevelName == "StuffyBrandScene") {
			SceneManager.GetInstance().LoadLevel("HomeScene", false);
		}
	}
	//切换房间
	void OnFetchRoomSuc()
	{
		// Pending notify data is cleared before the redraw, so stale notifications from the old
		// table are not replayed onto the fetched state.
		StuffyBrandController.GetInstance().ClearNotifyData();
		ResetGameInfo();
		RefreshGameInfo();
	}

	/// <summary>
	/// Maps action-bar buttons to server requests: give up; the ticket raise, costed by
	/// GetCurrentXuePingCost; compare, which selects a target; and call, which sends para1's cost
	/// or all coins.
	/// </summary>
	void OnUserControlBtnClick(StuffyBrandUserControlType type, int para1)
	{
		if (type == StuffyBrandUserControlType.enum_SBUCT_GiveUp)//我弃牌
		{
			GameSvrLogic.Instance().ReqFBUserGiveUp(_stuffyBrandModel.RoomId, 0);
		}
		else if (type == StuffyBrandUserControlType.enum_SBUCT_XuePing)//我加注
		{
			int nextXZNum = _stuffyBrandModel.GetCurrentXuePingCost();
			GameSvrLogic.Instance().ReqFBUserXiazhu(_stuffyBrandModel.RoomId, nextXZNum, true);
		}
		else if (type == StuffyBrandUserControlType.enum_SBUCT_CompareCard)//我选择比牌
		{
			// Counts opponents who can be compared: present, not the local player, and with status
			// not 0, 3 or 4. Each one gets its compare marker shown, and the last one's uin is
			// kept.
			int otherPlayerCount = 0;
			uint otherPlayerUin = 0;
			for (int i = 0; i < 5; i++)
			{
				CFBPlayerInfo otherPlayerInfo = suffyBrandModel.GetPlayerBySeat(i);
				if (otherPlayerInfo == null || otherPlayerInfo.bStatus == 0 || otherPlayerInfo.bStatus == 4
					|| otherPlayerInfo.bStatus == 3)
				{
					continue;
				}
				if (otherPlayerInfo.dwUin == GameInfo.Instance().Uin)
				{
					continue;
				}
				int localpos = suffyBrandModel.GetPlayerPosIndx(i);
				playerHeadView[localpos].SetCompareCardVisable(true);
				otherPlayerCount++;
				otherPlayerUin = playerHeadView[localpos]._playerUin;
			}
			// With exactly one opponent, the choice is made automatically by broadcasting
			// Event_4430, which this view itself handles in OnStuffyBrandCompareCardChoosePlayer.
			// Otherwise the markers stay up with the CompareTips overlay for a manual pick.
			if (otherPlayerCount == 1)//我只和唯一一个玩家进行比牌
			{
				for ( int i = 0; i < playerHeadView.Length;i++)
				{
					playerHeadView[i].SetCompareCardVisable(false);
				}
				Messenger<uint>.Broadcast("Event_4430", otherPlayerUin);
				CompareTips.SetActive(false);
			}
			else
			{
				CompareTips.SetActive(true);
			}
		}
		else if (type == StuffyBrandUserControlType.enum_SBUCT_Call)//要加注的最小值
		{
			// If coins do not exceed the call cost, the whole stack is bet. With 300 coins and a
			// cost of 500, the request sends 300. The final false argument is the opposite of the
			// ticket raise's true.
			CFBPlayerInfo playerInfo = suffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
			if (playerInfo != null)
			{
				int nextXZNum = _stuffyBrandModel.GetCurrentGengPaiCost(para1);
				if (playerInfo.llCoinNum <= nextXZNum)//钱不够 直接allin
				{
					nextXZNum = (int)playerInfo.llCoinNum;
				}
				GameSvrLogic.Instance().ReqFBUserXiazhu(_stuffyBrandModel.RoomId, nextXZNum, false);
			}
		}
	}

	//自己是机器人并且牌局结束的时候 把界面变成准备状态
	void OnRobotGameEnd()
	{
		// The robot's round ended: become a spectator, check gold (offering a fast buy if short),
		// show the change-table button, and switch tables after 2 s unless ChangeTableClick runs
		// first.
		ReSetGameUI();
		IsGoldEnough();
        changeTabBtn.SetActive(true);
        Invoke("DoRobotGameEnd", 2.0f);
	}

    /// <summary>
    /// Delayed target of OnRobotGameEnd; CancelAllCountDown and ChangeTableClick both cancel it by
    /// name.
    /// </summary>
    void DoRobotGameEnd()
    {
        ChangeTableClick(null);
    }

    /// <summary>
    /// Same reset-and-redraw as OnFetchRoomSuc, after the server confirms a table switch.
    /// </summary>
    void OnChangeTableSuc()
    {
		StuffyBrandController.GetInstance().ClearNotifyData();
		ResetGameInfo();
		RefreshGameInfo();
    }

	/// <summary>
	/// Spectators re-enter the room if they have enough gold; seated players request a table
	/// switch. The pending robot auto-switch is cancelled so a manual click does not trigger a
	/// second request.
	/// </summary>
	void ChangeTableClick(GameObject go)
	{
		GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false, SoundType.Type_Sound, false, false);
		if (_isStandUp == true)
		{
            if (IsGoldEnough())
            {
                GameSvrLogic.Instance().ReqFBUserEnterRoom(suffyBrandModel.RoomId);
			}
		}
		else
		{
			GameSvrLogic.Instance().ReqFBUserSwitchTable(suffyBrandModel.RoomId);
		}
        CancelInvoke("DoRobotGameEnd");
	}



	/// <summary>
	/// Resets the table and shows the waiting tip with the incoming start time as its first number.
	/// A one-second repeating RefreshWaitCountDown then replaces it with the computed remaining
	/// seconds.
	/// </summary>
	void OnStuffyBrandGameWaitCountDown(uint uStartTime)
	{
		Log.D(ELogTag.StuffyBrand, "StuffyBrandGameMainView->OnStuffyBrandGameWaitCountDown() uStartTime =" + uStartTime );
		ResetGameInfo();
		ShowGameStatusTip(true, false);
		string str = ConfigManager.GetInstance().GetLanguage("#91019");
	    // The label text is set directly, and the visible caption comes from the "text_ddwjjr"
	    // sprite; the language lookup above is not applied.
	    gameStatusLab.text =  string.Format("等待玩家进入:");
		StatusLabLeft.spriteName = "text_ddwjjr";
		// Resizes the caption sprite to its atlas size and widens tipsBg by bgAddWidth. If the
		// sprite name is not in the atlas, the old sizes stay.
		UISpriteData spriteData = StatusLabLeft.atlas.GetSprite(StatusLabLeft.spriteName);
		if (spriteData != null) {
			StatusLabLeft.SetDimensions (spriteData.width, spriteData.height);
			tipsBg.width = spriteData.width + bgAddWidth;
		}
		StatusLabNum.gameObject.SetActive (true);
		StatusLabNum.text = uStartTime.ToString ();
        changeTabBtn.SetActive(true);
		// IsInvoking prevents a second repeating timer when the wait notification arrives again.
		if (!IsInvoking("RefreshWaitCountDown"))
		{
			InvokeRepeating("RefreshWaitCountDown", 0.0f, 1.0f);
		}
		else
		{
			Log.D(ELogTag.StuffyBrand,"StuffyBrandGameMainView->OnStuffyBrandGameWaitCountDown() IsInvoking(RefreshWaitCountDown)");
		}
	}

	/// <summary>
	/// Recomputes the wait countdown each second from server time. The result is dwWaitCountTime
	/// minus the seconds since StartTime, truncated toward zero: 15 s of wait and 3.7 s elapsed
	/// display 11. At zero or below every countdown is cancelled and the tip hidden. The dealer
	/// marker is hidden while waiting.
	/// </summary>
	void RefreshWaitCountDown()
	{
		CFBGameConfig gameConfig = suffyBrandModel.GetGameConfigData();
		if (gameConfig != null)
		{
			DateTime startTimeDate =TimeHelper.ConvertUtcToDateTime(suffyBrandModel.StartTime);
			DateTime nowTimeDate = TimeHelper.ServerTime();
			TimeSpan ts = nowTimeDate - startTimeDate;
			int countDown = (int)(gameConfig.dwWaitCountTime - ts.TotalSeconds);

			string str = ConfigManager.GetInstance().GetLanguage("#91019");
			gameStatusLab.text = string.Format("等待玩家进入:");
		    StatusLabLeft.spriteName = "text_ddwjjr";
			UISpriteData spriteData = StatusLabLeft.atlas.GetSprite(StatusLabLeft.spriteName);
			if (spriteData != null) {
				StatusLabLeft.SetDimensions (spriteData.width, spriteData.height);
				tipsBg.width = spriteData.width + bgAddWidth;
			}
			StatusLabNum.text = countDown.ToString ();
			StatusLabNum.gameObject.SetActive (true);
			if (countDown <= 0)
			{
				CancelAllCountDown();
			}
			if (xian.activeSelf) {
				xian.SetActive (false);
			}

		}
	}
	/// <summary>
	/// Switches from the wait countdown to the start countdown. The wait invoke is cancelled by
	/// name before the reset, and the start countdown is started only if not already running.
	/// </summary>
	void OnStuffyBrandGameCountDown(uint uStartTime)
	{
		CancelInvoke("RefreshWaitCountDown");
		Log.D(ELogTag.StuffyBrand,"StuffyBrandGameMainView->OnStuffyBrandGameCountDown() uStartTime ="+ uStartTime );
		ResetGameInfo();

		ShowGameStatusTip(true, false);
		if (!IsInvoking("RefreshGameStartCountDown"))
		{
			InvokeRepeating("RefreshGameStartCountDown", 0.0f, 1.0f);
		}
	}
	/// <summary>
	/// Same arithmetic as RefreshWaitCountDown but against dwGameStartCountTime, with the
	/// "text_djjjks" caption sprite.
	/// </summary>
	void RefreshGameStartCountDown()
	{
		CFBGameConfig gameConfig = suffyBrandModel.GetGameConfigData();
		if (gameConfig != null)
		{
			DateTime startTimeDate =TimeHelper.ConvertUtcToDateTime(suffyBrandModel.StartTime);
			DateTime nowTimeDate = TimeHelper.ServerTime();
			TimeSpan ts = nowTimeDate - startTimeDate;
			int countDown = (int)(gameConfig.dwGameStartCountTime - ts.TotalSeconds);

			string str = string.Format("对局即将开始:");
			gameStatusLab.text = str;
		    StatusLabLeft.spriteName = "text_djjjks";
			UISpriteData spriteData = StatusLabLeft.atlas.GetSprite(StatusLabLeft.spriteName);
			if (spriteData != null) {
				StatusLabLeft.SetDimensions (spriteData.width, spriteData.height);
				tipsBg.width = spriteData.width + bgAddWidth;
			}
			StatusLabNum.text = countDown.ToString ();
			StatusLabNum.gameObject.SetActive (true);
			if (countDown <= 0)
			{
				CancelAllCountDown();
			}
		}
	}

	/// <summary>
	/// Counts down to the table's dwTime, which is read here as a future time. The gap is rounded
	/// up and clamped to 0–99, so 4.2 s shows 5 and a time already passed shows 0, which cancels
	/// all countdowns.
	/// </summary>
	void RefreshWaitOtherGameEnd()
	{
		CFBTableData tableData = _stuffyBrandModel.GetTableData();
		if (tableData == null)
			return;
		DateTime startTimeDate = TimeHelper.ConvertUtcToDateTime(tableData.dwTime);
		DateTime nowTimeDate = TimeHelper.ServerTime();
		TimeSpan ts = startTimeDate - nowTimeDate;
		float fCurRoomTime = (float)ts.TotalSeconds;
		int countDown = Mathf.Clamp(Mathf.CeilToInt(fCurRoomTime), 0, 99);

		gameStatusLab.text = ConfigManager.GetInstance().GetLanguage("#150003");
		StatusLabNum.text = countDown.ToString ();
		StatusLabNum.gameObject.SetActive (true);
		if (countDown <= 0)
		{
			CancelAllCountDown();
		}
	}

	/// <summary>
	/// Round start: stop countdowns, reset the table, mark the round running, show pools and the
	/// start banner, and close any open dialog. On the first start this view sees, the ticket tip
	/// runs. Then it refreshes each seated player's money, deals after 2.5 s and moves the dealer
	/// marker.
	/// </summary>
	void OnStuffyBrandGameStart()
	{
		CancelAllCountDown();
		ResetGameInfo();
		_bGameStart = true;
		_PrizePoolView.ShowHidePools(true);
		RefreshTableView();

		MessageManager.GetInstance().CloseDialog ();
        changeTabBtn.SetActive(false);
		GameSound.Instance.Play("21_Begin.mp3", 1.0f, false, SoundType.Type_Sound, false, false);

		GameStart.SetActive (true);
		GameStart.transform.Find ("mark2").gameObject.SetActive (true);

        CFBTableData tableData = suffyBrandModel.GetTableData();
        if (tableData == null)
        {
            return;
        }

		if (!_hasShowTicket)
		{
			ShowTicketFee ();
			_hasShowTicket = true;
		}

		UpdateTaskState ();

		// Only the first bPlayerCount entries of astPlayer are valid; each is mapped to a slot and
		// bounds-checked before use.
		for (int i = 0; i < tableData.bPlayerCount; i++)
		{
			CFBPlayerInfo player = tableData.astPlayer[i];
			int pos = _stuffyBrandModel.GetPlayerPosIndx(player.bSeatNum);
			if (pos >= 0 && pos < playerHeadView.Length)
			{
				playerHeadView[pos].RefreshPlayerMoney(player.llCoinNum);
				playerHeadView[pos].RefreshHeadMask();
			}
		}
		// The 2.5 s delay leaves time for the start banner before cards fly. ResetGameInfo and
		// OnStuffyBrandGameEnd stop this coroutine through StopAllCoroutines.
		StartCoroutine(DispachFirstRound (2.5f));
		RefreshXianIcon ();
		
		
	}

	/// <summary>
	/// Skipped in the tutorial. It shows the entry-ticket text, then after 1.5 s ShowMaybeMaxWinNum
	/// replaces it, and after another 1.5 s HideTicketFee hides the tip.
	/// </summary>
	void ShowTicketFee()
	{
		//如果处于引导模式，直接退出
		if (TutorialSystem.GetInstance().IsTutorial) return;
		gameFirstTipRoot.SetActive (true);
		CFBGameConfig gameConfigInfo = _stuffyBrandModel.GetGameConfigData();
		if (gameConfigInfo == null)
			return;

		string strText = ConfigManager.GetInstance().GetLanguage("#91060");
		strText += gameConfigInfo.iTicket.ToString();
		gameFirstLab.text = strText;
		Invoke ("ShowMaybeMaxWinNum", 1.5f);
	}

	/// <summary>
	/// Shows the largest possible win, formatted by MoneyToString with 4 as its second argument,
	/// then schedules the hide.
	/// </summary>
	void ShowMaybeMaxWinNum()
	{
		long maybeMaxWinNum = CalculateMaybeMaxWinNum();

		string strText =
			ConfigManager.GetInstance().GetLanguage("#112010001", PlayerDataUtil.MoneyToString(maybeMaxWinNum, 4));
		gameFirstLab.text = strText;
		Invoke ("HideTicketFee", 1.5f);
	}

	/// <summary>
	/// Estimates the top win as the last multiplier of bet list 1, times 2, times iMaxGameRound,
	/// times 5. Example: a multiplier of 1000 and 10 rounds give 1000 × 2 × 10 × 5 = 100000.
	/// Returns 0 without config.
	/// </summary>
	long CalculateMaybeMaxWinNum()
	{
		CFBGameConfig gameConfigInfo = _stuffyBrandModel.GetGameConfigData();
		if (gameConfigInfo == null)
			return 0;
		int maxXPNum = gameConfigInfo.astBetListArray[1].MultiArray[
			gameConfigInfo.astBetListArray[1].bMultiCount - 1];
		long maybeMaxWinNum = maxXPNum * 2 * gameConfigInfo.iMaxGameRound * 5;
		Log.D(ELogTag.BlackJack,"BlackJackGameMainView ->CalculateMaybeMaxWinNum() maxXPNum={0}, iMaxGameRound={1}, maybeMaxWinNum={2}"
			,maxXPNum,gameConfigInfo.iMaxGameRound,maybeMaxWinNum);
		return maybeMaxWinNum;
	}

	void HideTicketFee()
	{
		gameFirstTipRoot.SetActive (false);
	}
		
	/// <summary>
	/// After the delay, deals cards and learns how many players were dealt. A one-shot
	/// "KanPaiDelay" timer of count × 0.4 s then enables the local see-card button and the first
	/// player's action bar and countdown, and posts the opening stakes. Three players give a 1200
	/// ms delay, just after the last card at 0.7 s.
	/// </summary>
	IEnumerator DispachFirstRound(float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		int count = DispatchPokerOneByOne ();
		//然后玩家可以看牌
		GameTimer.GetInstance ().Register ("KanPaiDelay", count * 0.4f*1000, 1, (int timeCount, float millisecond) => {
			// The callback runs later, so it re-reads table data and returns if the table has
			// gone. The see-card button is enabled before that check.
			int tempSeat = suffyBrandModel.GetPlayerPosByUin(GameInfo.Instance().Uin);
			playerHeadView[tempSeat].SetKanPaiVisable(true);
			CFBTableData table = suffyBrandModel.GetTableData();
			if(table == null) return;
			CFBPlayerInfo playerInfo = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
			Log.D(ELogTag.StuffyBrand, "DispachFirstRound bFirstNeedCardSeat:{0}", table.bFirstNeedCardSeat);
			// Only the seat in bFirstNeedCardSeat gets the own-turn bar; everyone else gets the
			// waiting variant.
			if(playerInfo != null && playerInfo.bSeatNum == table.bFirstNeedCardSeat){
				RefreshOptBtnStatus (1);
			}else{
				RefreshOtherPlayerXiaZhuBtn ();
			}
			for (int i = 0; i < playerHeadView.Length; i++)
			{
				playerHeadView[i].ResetReqCardCountDown();
			}
			tempSeat = suffyBrandModel.GetPlayerPosIndx(table.bFirstNeedCardSeat);
			if (tempSeat >= 0 && tempSeat < playerHeadView.Length)
			{
				playerHeadView[tempSeat].StartReqCardCountDown(_stuffyBrandModel.StartTime, (int) _stuffyBrandModel.GetGameConfigData().
					dwXiaZhuCountDownTime);
			}
			// Posts each active player's opening stake after the first countdown starts.
			FirstRoundPlayJetton();
		});
	}

	/// <summary>
	/// Deals in seat order starting at bFirstNeedCardSeat and wrapping with % 5, skipping empty
	/// seats and status 0. The n-th dealt player gets cards at 0.3·n s and 0.3·n + 0.1 s. With the
	/// first seat 3 and all seats filled the order is 3, 4, 0, 1, 2. Returns the number of players
	/// dealt.
	/// </summary>
	int DispatchPokerOneByOne()
	{
		CFBTableData tableData = suffyBrandModel.GetTableData();
		int count = 0;
		for (int i = 0; i < 5; i++)
		{
			int idx = (tableData.bFirstNeedCardSeat + i) % 5;
			CFBPlayerInfo info = suffyBrandModel.GetPlayerBySeat(idx);
			if (info == null || info.bStatus == 0)
				continue;
			StartCoroutine(DispatchPoker (info, DispatchTimeInterval*count, 0));
			StartCoroutine(DispatchPoker (info, DispatchTimeInterval*count+DispatchSecondInterval, 1));
			count++;
		}
		return count;
	}

	/// <summary>
	/// Animates each active player's opening stake, the first multiplier of bet list 0, in the same
	/// seat order as the deal.
	/// </summary>
	void FirstRoundPlayJetton()
	{
		CFBTableData tableData = suffyBrandModel.GetTableData();
		for (int i = 0; i < 5; i++)
		{
			int idx = (tableData.bFirstNeedCardSeat + i) % 5;
			CFBPlayerInfo info = suffyBrandModel.GetPlayerBySeat(idx);
			if (info == null || info.bStatus == 0)
				continue;
			_JettonMgr.PlayJetton (info.dwUin, _stuffyBrandModel.GetGameConfigData().astBetListArray[0].MultiArray[0], false);
		}
	}

	/// <summary>
	/// Waits, then hands the card code at cardIndex (0 or 1) to the owner's slot. info is captured
	/// at scheduling time, so later model changes to that object are seen when the card is built.
	/// </summary>
	IEnumerator DispatchPoker (CFBPlayerInfo info, float delayTime, int cardIndex)
	{
		yield return new WaitForSeconds(delayTime);
		int localSeat = suffyBrandModel.GetPlayerPosIndx(info.bSeatNum);
		StuffyBrandCardBase card = new StuffyBrandCardBase (info.szCardCharArray [cardIndex]);
		playerHeadView[localSeat].DispatchPoker(card, null);
	}

	/// <summary>
	/// Ignores the local player's own entry. For others it fetches the title, plays the enter sound
	/// and fills their slot if the model already has them.
	/// </summary>
	void OnStuffyBrandGamePlayerEnter(uint uUin)
	{
		if (uUin != GameInfo.Instance().Uin)
		{
			List<uint> playerList = new List<uint>();
			playerList.Add(uUin);
			GameSvrLogic.Instance().BatchGetPlayerTitle(GameInfo.Instance().Uin, playerList);
			GameSound.Instance.Play("Luck28PlayerEnter", 1.0f, false, SoundType.Type_Sound, false, false);
			CFBPlayerInfo info = suffyBrandModel.GetPlayerByUin(uUin);
			if (info != null)
			{
				int pos = suffyBrandModel.GetPlayerPosIndx(info.bSeatNum);
				playerHeadView[pos].ShowPlayerHead(info);
			}
		}
	}

	/// <summary>
	/// Applies a bet: copies the bet size and remaining coins into the model, updates pools and bet
	/// indexes, animates chips and refreshes the bettor's money. It then plays one sound in
	/// priority order: ticket raise, then all-in (coins ≤ 0), then raise, then call.
	/// </summary>
	void OnStuffyBrandGamePlayerXiazhuNotify(CFBPlayerXiaZhuNotify notify)
	{
		uint uin = notify.dwUin;
		CFBPlayerInfo playerInfo = _stuffyBrandModel.GetPlayerByUin(uin);
		if (playerInfo == null) return;
		playerInfo.iLastXZNum = notify.iXZNum;
		playerInfo.llCoinNum = notify.llCoinNum;
		// A raise is detected when the notify's bet index is above the table's stored index; the
		// stored indexes are overwritten afterwards, so this must be compared first.
		bool isFilled = false;
		CFBTableData tableInfo = _stuffyBrandModel.GetTableData();
		if (tableInfo != null)
		{
			tableInfo.bPrizePoolCount = notify.bPrizePoolCount;
			tableInfo.PrizePoolInfo = notify.PrizePoolInfo;
			RefreshTableView();
			if (notify.chCurXZNumIndex > tableInfo.chCurXZIndex)
			{
				isFilled = true;//加注
			}
			tableInfo.chCurXZIndex = notify.chCurXZNumIndex;
			tableInfo.chCurXPIndex = notify.chCurXPNumIndex;
		}

		bool isOneMillion = false;
		CFBGameConfig gameConfig = _stuffyBrandModel.GetGameConfigData();
		// Large-chip animation applies when the bet exceeds twice the last multiplier of bet list
		// 0. A last multiplier of 1000 makes any bet above 2000 large.
		if(gameConfig != null && notify.iXZNum > 2*gameConfig.astBetListArray[0].MultiArray[gameConfig.astBetListArray[0].bMultiCount - 1])
		{
			isOneMillion = true;
		}
		_JettonMgr.PlayJetton (uin, notify.iXZNum, isOneMillion);
		int localSeat = suffyBrandModel.GetPlayerPosByUin(uin);

		if (localSeat >= 0 && localSeat < playerHeadView.Length)
		{
			playerHeadView[localSeat].RefreshPlayerMoney(playerInfo.llCoinNum);
		}
		if (notify.bIsXuePin != 0)
		{
			GameUtil.PlaySoundInGame("StuffyBrand_Game_XuePing0{0}_{1}", 1, 2, notify.dwUin);
		}
		else if (notify.llCoinNum <= 0)
		{
			GameUtil.PlaySoundInGame("Luck28_Game_allin0{0}_{1}", 1, 2, notify.dwUin);
		}
		else if (isFilled)
		{
			GameUtil.PlaySoundInGame("Luck28_Game_fill0{0}_{1}", 1, 2, notify.dwUin);
		}
		else
		{
			GameUtil.PlaySoundInGame("Luck28_Game_follow0{0}_{1}", 1, 3, notify.dwUin);
		}

	}



	/// <summary>
	/// Marks whose turn it is. The auto-bet timer is closed before the CheckGameStart test, so it
	/// closes even when the notify is dropped. Table data is synced from the notify, the effect and
	/// flag follow chLastXPSeat, the action bar is set, compare selection is cleared, and only the
	/// new bettor's countdown runs.
	/// </summary>
	void OnStuffyBrandToXiazhuNotify(CFBPlayerToXZNotify notify)
    {
		_UserControlBtnView.CloseAutoBetTime ();
		if (!CheckGameStart())
			return;
		_GameEndTypeForGiveUp = false;
		_stuffyBrandModel.SyncTableData(notify.stTableData);
		// Any positive chIsLastOneXZ sets IsLastPlayerBet on the model.
		_stuffyBrandModel.IsLastPlayerBet = notify.chIsLastOneXZ > 0;
		CFBTableData tableData = _stuffyBrandModel.GetTableData();
		//轮到某个人下注了，有的时候手动下注，有的时候超时自动下
		if (tableData != null){
			ShowHideXPEffect (tableData.chLastXPSeat >= 0);
			ShowXPStartFlag (tableData.chLastXPSeat);
		}
		
		if (notify.dwUin == GameInfo.Instance().Uin)
		{
			RefreshOptBtnStatus(1);
		}
		else
		{
			RefreshOtherPlayerXiaZhuBtn();
		}
		// Clearing every countdown before starting one keeps a single running timer on the table.
		for (int i = 0; i < playerHeadView.Length; i++)
		{
			playerHeadView[i].ResetReqCardCountDown();
			playerHeadView[i].SetCompareCardVisable(false);
		}
		CompareTips.SetActive(false);
		int localpos = suffyBrandModel.GetPlayerPosByUin(notify.dwUin);
		if (localpos >= 0 && localpos < playerHeadView.Length)
		{
			playerHeadView[localpos].StartReqCardCountDown(_stuffyBrandModel.StartTime,
				(int)_stuffyBrandModel.GetGameConfigData().dwXiaZhuCountDownTime);
		}
		RefreshTableView();
    }

	/// <summary>
	/// The local player's cards arrived: the model entry is marked seen, both codes are stored, and
	/// the see-card button on slot 0 is hidden. Event_4431 is then broadcast and the cards are
	/// shown on the local slot with points. The model steps run only if the model has the player;
	/// the card display runs regardless.
	/// </summary>
	void OnStuffyBrandGameMyselfSeeCardNotify(CRspFBSeeCardMsgPara para)
	{
        CFBPlayerInfo playerInfo = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (playerInfo != null){
            playerInfo.bHasSeeCard = 1;
            playerHeadView[0].SetKanPaiVisable(false);
			playerInfo.szCardCharArray[0] = para.szCardCharArray [0];
			playerInfo.szCardCharArray[1] = para.szCardCharArray [1];
			Messenger<uint>.Broadcast("Event_4431", GameInfo.Instance().Uin, MessengerMode.DONT_REQUIRE_LISTENER);
        }
		// Read later by PlayGameEnd and the give-up path so own cards are not revealed twice.
		_MyCardShow = true;

		int localpos = suffyBrandModel.GetPlayerPosByUin(GameInfo.Instance().Uin);

		if (localpos >= 0 && localpos < playerHeadView.Length)
		{
			StuffyBrandCardBase[] cards = new StuffyBrandCardBase[2];
			for (int i = 0; i < 2; i++)
			{
				cards[i] = new StuffyBrandCardBase(para.szCardCharArray[i]);
			}

			playerHeadView[localpos].ShowHiddenCard(cards, false);
			playerHeadView[localpos].RefreshNowPoint();
		}
	}

	/// <summary>
	/// Another player looked at their cards: the model is marked and broadcast, and a seen-card
	/// status badge is shown on their slot; the local player's slot is left unchanged.
	/// </summary>
	void OnStuffyBrandGameOtherSeeCardNotify(uint Uin)
	{
		if (!CheckGameStart())
			return;
		CFBPlayerInfo playerInfo = _stuffyBrandModel.GetPlayerByUin(Uin);
		if (playerInfo != null){
			playerInfo.bHasSeeCard = 1;
			Messenger<uint>.Broadcast("Event_4431", Uin, MessengerMode.DONT_REQUIRE_LISTENER);
		}
			
		int localpos = suffyBrandModel.GetPlayerPosByUin(Uin);
		if (localpos >= 0 && localpos < playerHeadView.Length)
		{
			if (Uin != GameInfo.Instance().Uin)
			{
				playerHeadView[localpos].SetPlayerStatus(true, 
					StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_SEECARD);
			}

		}
		GameUtil.PlaySoundInGame("StuffyBrand_Game_SeeCard0{0}_{1}", 1, 2, Uin);
	}

	/// <summary>
	/// Clicking the CompareTips mask backs out of choosing a compare target.
	/// </summary>
	void OnCancelCompare(GameObject go)
	{
		for (int i = 0; i < playerHeadView.Length; i++)
		{
			playerHeadView[i].SetCompareCardVisable(false);
		}
		CompareTips.SetActive(false);
	}
	/// <summary>
	/// Target chosen, either by clicking a marker or by the single-opponent auto broadcast. It
	/// clears the selection UI and sends the compare request.
	/// </summary>
	void OnStuffyBrandCompareCardChoosePlayer(uint Uin)
	{
		for (int i = 0; i < playerHeadView.Length; i++){
			playerHeadView[i].SetCompareCardVisable(false);
		}
		CompareTips.SetActive(false);

		GameSvrLogic.Instance().ReqFBUserCompareCard(_stuffyBrandModel.RoomId, Uin);
	}

	/// <summary>
	/// Applies the compare charge before the animation. Either participant's action bar is hidden
	/// without resetting auto-bet. Countdowns and markers are cleared, and chips equal to the
	/// current bet are played for the requester. The bet is doubled if the requester had seen
	/// cards. The sender's money is refreshed and the face-off coroutine starts.
	/// </summary>
	void OnStuffyBrandCompareCardResultNotify(
		CFBPlayerCompareCardNotify notify)
	{
		_GameEndTypeForGiveUp = false;
		uint bisraiseUin = notify.dwSrcUin;
		// bisraiseUin is the requester (dwSrcUin).
		if(bisraiseUin == GameInfo.Instance().Uin || notify.dwDstUin == GameInfo.Instance().Uin){
			RefreshOptBtnStatus(0, false);
		}
		CFBPlayerInfo senderInfo = _stuffyBrandModel.GetPlayerByUin(bisraiseUin);
		if (senderInfo == null) return;

		CFBTableData tableData = _stuffyBrandModel.GetTableData();
		if (tableData != null)
		{
			RefreshTableView();
		}

		for (int i = 0; i < playerHeadView.Length; i++)
		{
			playerHeadView[i].ResetReqCardCountDown();
			playerHeadView[i].SetCompareCardVisable(false);
		}
		CompareTips.SetActive(false);
		int xiaZhuNum = 0;
		CFBGameConfig gameConfig = _stuffyBrandModel.GetGameConfigData();
		if(gameConfig != null && tableData != null){
			// With a ticket raise active the bet comes from list 1 at chCurXPIndex, otherwise from
			// list 0 at chCurXZIndex. A list-0 multiplier of 200 becomes 400 for a requester who
			// has seen cards.
			if (tableData.chLastXPSeat >= 0)
			{
				xiaZhuNum = gameConfig.astBetListArray[1].MultiArray[tableData.chCurXPIndex];
			}
			else
			{
				xiaZhuNum = gameConfig.astBetListArray[0].MultiArray[tableData.chCurXZIndex];
			}
			CFBPlayerInfo info = null;
			// The requester's seen flag is taken from the notify's own table snapshot, not the
			// local model.
			for (int i = 0; i < notify.stTableData.bPlayerCount;i++ )
			{
				if (notify.stTableData.astPlayer[i].dwUin == notify.dwSrcUin)
				{
					info = notify.stTableData.astPlayer[i];
					break;
				}
			}

			if (info != null)
			{
				int xiaZhuRate = info.bHasSeeCard != 0 ? 2 : 1;
				xiaZhuNum *= xiaZhuRate;
			}
		}
		if(tableData != null){
			_JettonMgr.PlayJetton (notify.dwSrcUin, 
				xiaZhuNum, (tableData.chLastXPSeat >= 0));
		}
		
		int localpos = suffyBrandModel.GetPlayerPosByUin(notify.dwSrcUin);
		if (localpos >= 0 && localpos < playerHeadView.Length)
		{
			playerHeadView[localpos].RefreshPlayerMoney(senderInfo.llCoinNum);
		}

		StartCoroutine(HandelStuffyBrandCompareCardResultNotify (notify));
	}

	/// <summary>
	/// Plays the face-off. Winner and loser are derived from dwWinUin. Both slots' point, see-card
	/// and status visibility is saved and hidden during the 3.2 s compare view, then restored, with
	/// both hands redrawn. After a frame, a local participant who lost gets action bar status 3.
	/// The controller then drops the notification it was processing.
	/// </summary>
	IEnumerator HandelStuffyBrandCompareCardResultNotify (CFBPlayerCompareCardNotify notify)
	{
		uint dwLooserUin;
		if (notify.dwWinUin == notify.dwSrcUin)
		{
			dwLooserUin = notify.dwDstUin;
		}
		else
		{
			dwLooserUin = notify.dwSrcUin;
		}
		//保存状态
		bool winnerNowPointShow = false;
		// Saved so the overlay can hide these elements and restore them exactly afterwards.
		bool winnerKanPaiBtn = false;
		StuffyBrandPlayerHeadView.enumPlayerStatus winnerStatus = 
			StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_NORMAL;
		bool loserNowPointShow = false;
		bool loserKanPaiBtn = false;
		int winLocalSeat = _stuffyBrandModel.GetPlayerPosByUin(notify.dwWinUin);
		if (winLocalSeat >= 0 && winLocalSeat < playerHeadView.Length)
		{
			winnerNowPointShow = playerHeadView[winLocalSeat].GetNowPointVisable();
			winnerKanPaiBtn = playerHeadView[winLocalSeat].GetKanPaiVisable();
			winnerStatus = playerHeadView[winLocalSeat].Status;
			playerHeadView[winLocalSeat].SetNowPointVisable(false);
			playerHeadView[winLocalSeat].SetKanPaiVisable(false);
			playerHeadView[winLocalSeat].SetPlayerStatus(false, winnerStatus);
		}
		int loserLocalSeat = _stuffyBrandModel.GetPlayerPosByUin(dwLooserUin);
		if (loserLocalSeat >= 0 && loserLocalSeat < playerHeadView.Length)
		{
			loserNowPointShow = playerHeadView[loserLocalSeat].GetNowPointVisable();
			loserKanPaiBtn = playerHeadView[loserLocalSeat].GetKanPaiVisable();
			playerHeadView[loserLocalSeat].SetNowPointVisable(false);
			playerHeadView[loserLocalSeat].SetKanPaiVisable(false);
			playerHeadView[loserLocalSeat].SetPlayerStatus(false,
				StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_NORMAL);
		}

		// The sound variant is chosen from 1 to 3 by PlaySoundInGame, keyed to the requester.
		GameUtil.PlaySoundInGame("StuffyBrand_Game_Compare0{0}_{1}", 1, 3, notify.dwSrcUin);
		_compareCardView.Show (notify.dwWinUin, dwLooserUin);
		yield return new WaitForSeconds (3.2f);
		_compareCardView.Hide ();

		//还原状态
		if (winLocalSeat >= 0 && winLocalSeat < playerHeadView.Length)
		{
			playerHeadView[winLocalSeat].RefreshPokers();
			playerHeadView[winLocalSeat].SetNowPointVisable(winnerNowPointShow);
			playerHeadView[winLocalSeat].SetKanPaiVisable(winnerKanPaiBtn);
			// The winner's status badge is restored only for a non-zero status; the zero value is
			// kept hidden.
			if(winnerStatus == 0)
			{
				playerHeadView[winLocalSeat].SetPlayerStatus(false, winnerStatus);
			}
			else
			{
				playerHeadView[winLocalSeat].SetPlayerStatus(true, winnerStatus);
			}
			
		}
		if (loserLocalSeat >= 0 && loserLocalSeat < playerHeadView.Length)
		{
			playerHeadView[loserLocalSeat].RefreshPokers();
			playerHeadView[loserLocalSeat].SetNowPointVisable(loserNowPointShow);
			playerHeadView[loserLocalSeat].SetKanPaiVisable(loserKanPaiBtn);
		}
			
		// Waits one frame after restoring visibility before changing the action bar.
		yield return new WaitForEndOfFrame();

		uint myUin = GameInfo.Instance().Uin;
		if (notify.dwSrcUin == myUin || notify.dwDstUin == myUin)
		{
			if (notify.dwWinUin != myUin)
			{
				RefreshOptBtnStatus(3);
			}
		}
		// Removing the current data lets the controller move to its next queued notification; the
		// game-end coroutine does the same at its end.
		StuffyBrandController.GetInstance().RemoveNowData();
	}

	/// <summary>
	/// Logs both card indexes, reveals the hand on the local slot, then shows its points after
	/// DispatchTimeInterval. No code in this view starts it.
	/// </summary>
	IEnumerator PlayShowMyCards(StuffyBrandCardBase[] cards)
	{
		string cardInfo = string.Empty;
		for (int i = 0; i < 2; i++)
		{
			cardInfo += " " + cards[i].CardIndex;
		}
		int tempSeat = suffyBrandModel.GetPlayerPosByUin(GameInfo.Instance().Uin);
		Log.I (ELogTag.StuffyBrand, "StuffyBrandGameMainView StuffyBrandCardBase[] cards playerHeadView[{0}].ShowHiddenCard,szCardCharArray = {1}" , 
			tempSeat, cardInfo);
		playerHeadView[tempSeat].ShowHiddenCard(cards, false);
		yield return new WaitForSeconds(DispatchTimeInterval);
		playerHeadView[tempSeat].RefreshNowPoint();
	}

	/// <summary>
	/// Marks a player out: model status becomes 4 and the out cards and type are stored. A compare
	/// loss shows the lose badge. A give-up records _GameEndTypeForGiveUp, gives the local player
	/// bar status 3, hides the local see-card button if cards were unseen, and folds the hand with
	/// a sound.
	/// </summary>
	void OnStuffyBrandGamePlayerOut(CFBPlayerOutNotify notify)
	{
		if (!CheckGameStart())
			return;
		CFBPlayerInfo playerInfo = _stuffyBrandModel.GetPlayerByUin(notify.dwUin);
		if (playerInfo != null){
			// Status 4 is what RefreshOptBtnStatus and the compare-target filter treat as out.
			playerInfo.bStatus = 4;//出局
			playerInfo.szCardCharArray[0] = notify.szCardCharArray[0];
			playerInfo.szCardCharArray[1] = notify.szCardCharArray[1];
			playerInfo.bOutType = notify.bOutType;
		}

		if(notify.bOutType == (byte)Pocket.SBCompareCardType.enum_SBCCT_CompareCardOut){
			_GameEndTypeForGiveUp = false;
			int localSeat = suffyBrandModel.GetPlayerPosByUin(notify.dwUin);
			if (localSeat >= 0 && localSeat < playerHeadView.Length)
			{
				playerHeadView[localSeat].SetPlayerStatus(true,
					StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_COMPARECARD_LOSE);
				playerHeadView[localSeat].PlayerOut();
			}
		}
		else if (notify.bOutType == (byte)Pocket.SBCompareCardType.enum_SBCCT_GiveUpOut)
		{
			// Remembered so a game end that follows a give-up waits 2.5 s before revealing hands.
			_GameEndTypeForGiveUp = true;
			if (notify.dwUin == GameInfo.Instance().Uin)
			{
				RefreshOptBtnStatus(3);
			}
			// If the local player folds without having seen cards, the see-card button is removed.
			if (notify.dwUin == GameInfo.Instance().Uin && !_MyCardShow)
			{
				int localpos = suffyBrandModel.GetPlayerPosByUin(notify.dwUin);
				if (localpos >= 0 && localpos < playerHeadView.Length)
				{
					playerHeadView[localpos].SetKanPaiVisable(false);
				}
			}
            // Uses the seat mapping on the model entry. If the model has no entry for the player,
            // only the flags above change.
            if (playerInfo != null)
            {
                int pos = suffyBrandModel.GetPlayerPosIndx(playerInfo.bSeatNum);
                playerHeadView[pos].PlayerOut();
                GameUtil.PlaySoundInGame("Luck28_Game_giveup0{0}_{1}", 1, 2, notify.dwUin);
                playerHeadView[pos].GiveupPoker();
            }
		}
	}

	/// <summary>
	/// Handles the local player's removal by reason code, and any other player's by closing their
	/// slot. Reason 0 does nothing. Reasons 50–65 show the dialog keyed "#" plus the code, so 52
	/// uses "#52", and return home. Reason 1 offers re-entry. Reason 2 resets to spectator. Reasons
	/// 3, 4 and 6 return home after a dialog. Reason 5 offers a quick-start room.
	/// </summary>
	void OnStuffyBrandGamePlayerLeave(CFBPlayerLeave leaveData)
	{
		Log.D(ELogTag.StuffyBrand, "StuffyBrandGameMainView->OnStuffyBrandGamePlayerLeave()");
		// Branch for the local player's own removal.
		if (leaveData.dwUin == GameInfo.Instance().Uin)
		{        
			if (leaveData.bReason == 0) { // 主动离开

			}
			else if (leaveData.bReason >= 50 && leaveData.bReason <= 65) { // 提示错误返回Home
				// Any other code, including 7–49, falls through with no action.
				string detail = "#" + leaveData.bReason;
				MessageManager.GetInstance().Dialog(detail, () => {
					if (Application.loadedLevelName == "StuffyBrandScene") {
						SceneManager.GetInstance().LoadLevel("HomeScene", false);
					}
				}, null, DialogMessage.CloseBtnCB.None);
			}
			else if (leaveData.bReason == 1) { // 提示站起
				// Marked stood up before the dialog, so gold changes and table clicks re-enter
				// instead of switching tables.
				_isStandUp = true;
                MessageManager.GetInstance().Dialog("#91021", () => {
					if (suffyBrandModel != null) {
                        GameSvrLogic.Instance().ReqFBUserEnterRoom(suffyBrandModel.RoomId);
					} else if (Application.loadedLevelName == "StuffyBrandScene") {
						SceneManager.GetInstance().LoadLevel("HomeScene", false);
					}
				}, () => {
					if (Application.loadedLevelName == "StuffyBrandScene") {
						SceneManager.GetInstance().LoadLevel("HomeScene", false);
					}
				}, DialogMessage.CloseBtnCB.None);
			}
			else if (leaveData.bReason == 2) {
				//点击破产时不会立刻刷新金币数量， 点击转入按钮进行破产检测，金币不足 再次申请破产
				ReSetGameUI();
				// Spectator reset, then IsGoldEnough, which opens fast-buy if coins are below the
				// entry fee. OnPlayerGoldChange re-enters once gold arrives.
				IsGoldEnough();
                changeTabBtn.SetActive(true);
			}
			else if(leaveData.bReason == 3){
				MessageManager.GetInstance().Dialog("结算异常", () => {
					if (Application.loadedLevelName == "StuffyBrandScene") {
						SceneManager.GetInstance().LoadLevel("HomeScene", false);
					}
				}, null, DialogMessage.CloseBtnCB.None);
			}
			else if(leaveData.bReason == 4){
				MessageManager.GetInstance().Dialog("#91023", () => {
					if (Application.loadedLevelName == "StuffyBrandScene") {
						SceneManager.GetInstance().LoadLevel("HomeScene", false);
					}
				}, null, DialogMessage.CloseBtnCB.None);
			}
			else if (leaveData.bReason == 5) {
				// Reason 5 offers a room picked by GetQuickStartRoomId. Only a positive room id is
				// accepted; it is written to the model before the enter request. The dialog text
				// is formatted with this room's entry maximum.
				int enterMaxGold = 0;
				if (suffyBrandModel != null && suffyBrandModel.RoomCfg != null)
				{
					enterMaxGold = (int)suffyBrandModel.RoomCfg.EntryMaxGold;
				}
                DialogMessage msg = new DialogMessage();
                msg.Content = ConfigManager.GetInstance().GetLanguage("#00323",enterMaxGold);
				msg.ButtonText1 = "立即前往";
				msg.ButtonText2 = "取消";
				// The room id starts at -1, so a failed lookup sends no request.
				msg.CallBack1 = () => {
					TPVPMatchCfg cfg = null;
					int roomId = -1;
					roomId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeStuffyBrand, ref cfg);
					if (roomId > 0 && suffyBrandModel != null) {
						suffyBrandModel.RoomId = roomId;
						GameSvrLogic.Instance().ReqFBUserEnterRoom(roomId);
					}
				};
				msg.CallBack2 = () => {
					if (Application.loadedLevelName == "StuffyBrandScene") {
						SceneManager.GetInstance().LoadLevel("HomeScene", false);
					}
				};
                MessageManager.GetInstance().Dialog(msg);
			}
			else if (leaveData.bReason == 6) {
				MessageManager.GetInstance().Dialog("#91043", () => {
					if (Application.loadedLevelName == "StuffyBrandScene") {
						SceneManager.GetInstance().LoadLevel("HomeScene", false);
					}
				}, null, DialogMessage.CloseBtnCB.CallBack1);
			}
		}
		else
		{
			// Another player left: their slot is closed only if the model still has their entry.
			if(suffyBrandModel != null){
				CFBPlayerInfo info = suffyBrandModel.GetPlayerByUin(leaveData.dwUin);
				if (info != null)
				{
					int pos = suffyBrandModel.GetPlayerPosIndx(info.bSeatNum);
					playerHeadView [pos].ClosePlyaerHead ();
				}
			}

		}
	}

	/// <summary>
	/// Round over: cancel countdowns and every running coroutine, drop the ticket effects, store
	/// the end data, hide every see-card button, update pools, hide the action bar with auto-bet
	/// reset, clear countdowns and compare markers, then play the end sequence.
	/// </summary>
	void OnStuffyBrandGameEnd(CFBGameEndNotify endNotify)
	{
		CancelAllCountDown();
		// Stops any in-flight deal, compare or earlier end sequence so they cannot draw over the
		// results.
		StopAllCoroutines ();
		ShowXPStartFlag (-1);
		ShowHideXPEffect (false,false);
		Log.D(ELogTag.StuffyBrand, "StuffyBrandGameMainView->OnStuffyBrandGameEnd() _GameEndTypeForGiveUp:{0}", _GameEndTypeForGiveUp );
		suffyBrandModel.GameEndData = endNotify;
		CFBTableData tableData = suffyBrandModel.GetTableData();
		if (tableData != null)
		{
			//隐藏所有看牌按钮
			for (int i = 0; i < tableData.bPlayerCount; i++)
			{
				CFBPlayerInfo player = tableData.astPlayer[i];
				int localpos = suffyBrandModel.GetPlayerPosByUin(player.dwUin);
				if (localpos < 0 || localpos >= playerHeadView.Length)
				{
					continue;
				}
				playerHeadView[localpos].SetKanPaiVisable(false);
			}
			tableData.bPrizePoolCount = endNotify.bPrizePoolCount;
			tableData.PrizePoolInfo = endNotify.PrizePoolInfo;
			RefreshTableView();
		}

		RefreshOptBtnStatus(0, true);

		// Syncs the model with the same table object it just returned, after the pool update.
		suffyBrandModel.SyncTableData(tableData);
		// A give-up ending waits 2.5 s so the fold animation can finish; other endings wait 0.5 s.
		if (_GameEndTypeForGiveUp)
		{
			StartCoroutine(PlayGameEnd (endNotify, 2.5f));
		}
		else
		{
			StartCoroutine(PlayGameEnd (endNotify, 0.5f));
		}

		for (int i = 0; i < playerHeadView.Length; i++)
		{
			playerHeadView[i].ResetReqCardCountDown();
			playerHeadView[i].SetCompareCardVisable(false);
		}
	}

	/// <summary>
	/// A player chose to show their hand: the codes are stored on their model entry and the hand is
	/// shown with true as the second ShowHiddenCard argument, where reveals elsewhere pass false.
	/// Points are drawn and the status badge is cleared.
	/// </summary>
	private void OnStuffyBrandShowCard(CFBGameShowCardsNotify Notify)
	{
		Log.I (ELogTag.StuffyBrand, "ShowCard uin:{0},card:{1}|{2}", Notify.dwUin, 
			Notify.szCardCharArray[0], Notify.szCardCharArray[1]);
		int localpos = suffyBrandModel.GetPlayerPosByUin(Notify.dwUin);
		if (localpos >= 0 && localpos < playerHeadView.Length)
		{
			CFBPlayerInfo playerInfo = suffyBrandModel.GetPlayerByUin(Notify.dwUin);
			if (playerInfo != null)
			{
				playerInfo.szCardCharArray[0] = Notify.szCardCharArray[0];
				playerInfo.szCardCharArray[1] = Notify.szCardCharArray[1];
			}
			StuffyBrandCardBase[] cards = new StuffyBrandCardBase[2];
			for (int i = 0; i < 2; i++)
			{
				cards[i] = new StuffyBrandCardBase(Notify.szCardCharArray[i]);
			}

			playerHeadView[localpos].ShowHiddenCard(cards, true);
			playerHeadView[localpos].RefreshNowPoint();
			playerHeadView[localpos].SetPlayerStatus(false,StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_NORMAL);
		}
	}

	/// <summary>
	/// Linear search over the first bCount results. The last matching entry wins, and null is
	/// returned when the uin is absent.
	/// </summary>
	CFBPlayerResInfo GetResInfoByUin(CFBGameEndNotify endNotify, uint Uin)
	{
		CFBPlayerResInfo resNotifyInfo = null;
		for (int i = 0; i < endNotify.bCount; i++)
		{
			if (endNotify.astGameRes[i].dwUin == Uin)
			{
				resNotifyInfo = endNotify.astGameRes[i];
			}
		}
		return resNotifyInfo;
	}
	/// <summary>
	/// End sequence. The local show-cards button appears if the local player lost or folded,
	/// outside the tutorial. Final cards are cached into the model, and each result is revealed in
	/// turn. The local result banner and sound play, chips fly to winners, coin changes and
	/// balances are shown, the pools are hidden, and the controller queue advances.
	/// </summary>
	IEnumerator PlayGameEnd (CFBGameEndNotify endNotify, float time)
	{
		yield return new WaitForSeconds (time);
		if (playerHeadView [0] != null)
		{
			// Slot 0 is checked for a give-up or compare-lose badge; either qualifies for the
			// show-cards button.
			if (playerHeadView[0].Status == StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_GIVEUP
				|| playerHeadView[0].Status == StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_COMPARECARD_LOSE)
			{
				if (TutorialSystem.GetInstance().IsTutorial == false)
				{
					playerHeadView[0].SetLiangPaiVisable(true);
				}
			}
			CFBPlayerInfo myPlayerInfo = suffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
			if (_GameEndTypeForGiveUp && myPlayerInfo != null && myPlayerInfo.bStatus != 0 && 
				TutorialSystem.GetInstance().IsTutorial == false)
			{
				playerHeadView[0].SetLiangPaiVisable(true);
			}
		}
		//缓存所有牌局结束时的所有参与玩家的牌数据
		for (int i = 0; i < endNotify.bCount; i++)
		{
			// Cards are copied into the model before the reveal loop so later redraws use the
			// final hands.
			CFBPlayerInfo playerInfo = suffyBrandModel.GetPlayerByUin(endNotify.astGameRes[i].dwUin);
			if (playerInfo != null)
			{
				playerInfo.szCardCharArray[0] = endNotify.astGameRes[i].szCardCharArray[0];
				playerInfo.szCardCharArray[1] = endNotify.astGameRes[i].szCardCharArray[1];
			}
		}
		// Walks the five slots starting at the index equal to bFirstNeedCardSeat and wrapping 4 →
		// 0. A start of 3 visits 3, 4, 0, 1, 2. Each slot is matched to a result by its uin.
		int bankerSeat = suffyBrandModel.GetTableData().bFirstNeedCardSeat;
		int tempSeat = bankerSeat;
		for (int i = 0; i < 5; i++, tempSeat++)
		{
			if (tempSeat > 4)
			{
				tempSeat = 0;
			}
			Log.I(ELogTag.StuffyBrand, "StuffyBrandGameMainView PlayGameEnd tempSeat = {0}", tempSeat );
			CFBPlayerResInfo resNotifyInfo = GetResInfoByUin(endNotify, playerHeadView[tempSeat]._playerUin);

			if (resNotifyInfo != null)
			{
				
				// A first card code of 0 means there is no hand to reveal, so the slot is skipped.
				if (resNotifyInfo.szCardCharArray[0] == 0) {
					continue;
				}
				// The local hand is skipped when it was already opened during the round.
				if(resNotifyInfo.dwUin == GameInfo.Instance().Uin && _MyCardShow)
				{
					continue;
				}
				StuffyBrandCardBase[] cards = new StuffyBrandCardBase[2];

				string cardInfo = string.Empty;
				for (int j = 0; j < 2; j++)
				{
					cardInfo += " " + resNotifyInfo.szCardCharArray[j];
					cards[j] = new StuffyBrandCardBase(resNotifyInfo.szCardCharArray[j]);
				}
				Log.I (ELogTag.StuffyBrand, "StuffyBrandGameMainView PlayGameEnd playerHeadView[{0}].ShowHiddenCard," +
					"szCardCharArray = {1},uin = {2} coin = {3},exp = {4}",
					tempSeat, cardInfo, resNotifyInfo.dwUin, resNotifyInfo.llCoinNum, resNotifyInfo.iExp);
				playerHeadView[tempSeat].ShowHiddenCard(cards, false);

				// Points appear DispatchTimeInterval after the cards. Other players with a
				// positive result show win points and the gold marker instead of the hand points.
				yield return new WaitForSeconds(DispatchTimeInterval);
				if (resNotifyInfo.dwUin == GameInfo.Instance().Uin)
				{
					playerHeadView[tempSeat].RefreshNowPoint();
				}
				else
				{
					if (resNotifyInfo.llCoinNum > 0)
					{
						playerHeadView[tempSeat].RefreshWinPoint();
						playerHeadView[tempSeat].SetNowPointVisable(false);
						playerHeadView[tempSeat].SetWinGlodShow(true);
					}
					else
					{
						playerHeadView[tempSeat].RefreshNowPoint();
					}
				}
				playerHeadView[tempSeat].SetPlayerStatus(false, StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_NORMAL);
				playerHeadView[tempSeat].ShowTotalPoint(resNotifyInfo.llCoinNum > 0, winFont);
					
				// Slot 4 waits 0.2 s before moving on and every other revealed slot 0.4 s; skipped
				// slots add no wait.
				yield return new WaitForSeconds(tempSeat == 4 ? 0.2f : 0.4f);
			}
			else
			{
				Log.I (ELogTag.StuffyBrand, "StuffyBrandGameMainView PlayGameEnd info == null tempSeat = {0}", tempSeat);
			}
		}
		// Stops here if the local player is no longer in the model, so chips and balances are not
		// animated.
		CFBPlayerInfo myInfo = suffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
		if (myInfo == null)
			yield break;
		if (myInfo.bStatus != 0)
		{
			CFBPlayerResInfo myResInfo = GetResInfoByUin(endNotify, GameInfo.Instance().Uin);
			if(myResInfo == null)
			{
				Log.E (ELogTag.StuffyBrand, "StuffyBrandGameMainView PlayGameEnd resInfo == null");
			}
			else
			{
				// A positive result shows the win banner and holds for 2.8 s; zero or negative
				// only plays the failure sound.
				if (myResInfo.llCoinNum > 0)
				{
					_resultView.ShowResult (true);
					GameSound.Instance.Play ("21_Win.oog", 1.0f, false, SoundType.Type_Sound, false, false);
					Log.I (ELogTag.StuffyBrand, "StuffyBrandGameMainView::PlayGameEnd My Info llCoinNum ={0},uin = {1}", 
						myResInfo.llCoinNum, myResInfo.dwUin);
					yield return new WaitForSeconds (2.8f);
				}
				else if (myResInfo.llCoinNum <= 0)
				{
					GameSound.Instance.Play ("21_Failure.mp3", 1.0f, false, SoundType.Type_Sound, false, false);
					Log.I (ELogTag.StuffyBrand, "StuffyBrandGameMainView::PlayGameEnd My Info llCoinNum ={0},uin = {1}", 
						myResInfo.llCoinNum, myResInfo.dwUin);
				}
			}
		}
		// Only positive results are gathered as chip-fly targets, with the winner's slot and head
		// transform as destination.
		List<WinAniData> winAniData = new List<WinAniData>();
		for (int i = 0; i < endNotify.bCount; i++)
		{
			if(endNotify.astGameRes[i].llCoinNum <= 0){
				continue;
			}
			CFBPlayerInfo info = suffyBrandModel.GetPlayerByUin(endNotify.astGameRes[i].dwUin);
			if(info != null){
				int fromLocalSeat = suffyBrandModel.GetPlayerPosByUin(endNotify.astGameRes[i].dwUin);
				WinAniData winData = new WinAniData();
				winData.dwUin = endNotify.astGameRes[i].dwUin;
				winData.index = fromLocalSeat;
				winData.nWinGold = (int)endNotify.astGameRes[i].llCoinNum;
				winData.dstPos = playerHeadView [fromLocalSeat].playerHeadTex.transform;
				winAniData.Add (winData);
			}
		}
		_JettonMgr.JettonFlyToWiner (winAniData);
		// Coin-change labels wait 1.5 s so the chips land first.
		yield return new WaitForSeconds (1.5f);
		for (int i = 0; i < endNotify.bCount; i++)
		{
			CFBPlayerInfo info = suffyBrandModel.GetPlayerByUin(endNotify.astGameRes[i].dwUin);
			if(info != null){
				int fromLocalSeat = suffyBrandModel.GetPlayerPosByUin(endNotify.astGameRes[i].dwUin);
				playerHeadView[fromLocalSeat].ShowCoinChange (endNotify.astGameRes[i].llCoinNum, 0);
			}
		}
		//刷新余额
		CFBTableData table = suffyBrandModel.GetTableData ();
		// Balances are redrawn from table data after the change labels.
		for (int i = 0; i < table.bPlayerCount; i++) {
			int pos = suffyBrandModel.GetPlayerPosIndx (table.astPlayer [i].bSeatNum);
			if (pos >= 0 && pos < playerHeadView.Length) {
				playerHeadView [pos].RefreshPlayerMoney (table.astPlayer [i].llCoinNum);
			}
		}

		//玩家赢取奖池
		_PrizePoolView.ShowHidePools (false);
		// The final one-second hold runs before RemoveNowData, so the controller's next
		// notification waits for the end animation.
		yield return new WaitForSeconds (1);

		StuffyBrandController.GetInstance().RemoveNowData();
	}
	/// <summary>
	/// Checks both slots before starting the coin flight; a uin of 0 marks an empty slot and is
	/// logged and skipped. The upper bound is checked only for the source.
	/// </summary>
	void DelayFlyGold(int fromLocalSeat, int toLoacalSeat, float time)
	{
		if (fromLocalSeat < 0 || fromLocalSeat >= playerHeadView.Length || toLoacalSeat < 0)
		{
			return;
		}
		if (playerHeadView[fromLocalSeat]._playerUin == 0)
		{
			Log.D(ELogTag.StuffyBrand, "StuffyBrandGameMainView DelayFlyGold playerUin == 0 LocalSeat = {0}", 
				fromLocalSeat);
			return;
		}
		if (playerHeadView[toLoacalSeat]._playerUin == 0)
		{
			Log.D(ELogTag.StuffyBrand, "StuffyBrandGameMainView DelayFlyGold playerUin == 0 LocalSeat = {0}", 
				toLoacalSeat);
			return;
		}
		StartCoroutine(FlyGold(fromLocalSeat, toLoacalSeat));
	}

	/// <summary>
	/// Instantiates the source slot's gold animation under that slot and flies coins from its head
	/// to the target head. On arrival the target's win gold is shown and later hidden. Nothing
	/// happens if the prefab lacks StuffyBrandTableGoldMgr.
	/// </summary>
	IEnumerator FlyGold(int fromLocalSeat, int toLoacalSeat)
	{
		if (fromLocalSeat >= 0 && toLoacalSeat >= 0)
		{
			GameObject fromPlayerHead = playerHeadView[fromLocalSeat].playerHeadTex.gameObject;
			GameObject toPlayerHead = playerHeadView[toLoacalSeat].playerHeadTex.gameObject;
			GameObject goldObj = Instantiate(playerHeadView[fromLocalSeat].GoldAniObj) as GameObject;
			goldObj.transform.parent = playerHeadView[fromLocalSeat].transform;
			goldObj.transform.localPosition = Vector3.zero;
			goldObj.transform.localScale = Vector3.one;
			StuffyBrandTableGoldMgr script = goldObj.GetComponent<StuffyBrandTableGoldMgr>();
			if (script != null)
			{
				StuffyBrandPlayerHeadView view = playerHeadView[toLoacalSeat];
				script.CoinFly(fromPlayerHead.transform.position, toPlayerHead.transform.position, 40, () => {
					view.SetWinGlodShow(true);
                    view.HideWinGoldLater();
				});
			}
		}
		yield return 0;
	}

	/// <summary>
	/// Routes a table chat line to the speaker's "AnchorRoot/PlayerHead" object through Event_503.
	/// Slot 2 gets an x offset of -100 and every other slot 130, at a y offset of 80. Unknown
	/// speakers are ignored.
	/// </summary>
	void OnStuffyBrandGameChat (CFBNotifyTableTalkPara chatNotify)
	{
		CFBPlayerInfo playerInfo = suffyBrandModel.GetPlayerByUin ((uint)chatNotify.iSrcUin);
		if (playerInfo != null) {
			int localSeat = suffyBrandModel.GetPlayerPosIndx (playerInfo.bSeatNum);
			GameObject playerHeadOnly = 
				playerHeadView [localSeat].transform.Find("AnchorRoot/PlayerHead").gameObject;
			int offsetX = (localSeat == 2) ? -100 : 130;
			if (playerHeadOnly != null) {
				ChatNotifyData dto = new ChatNotifyData ();
				dto.InitFrom (chatNotify);
				Messenger<ChatNotifyData, GameObject, Vector3>.Broadcast ("Event_503", dto, playerHeadOnly, new Vector3 (offsetX, 80, 0));
			}
		}
	}

	/// <summary>
	/// Turns the local player into a spectator: stood up, the model's player list cleared and
	/// replaced by the local player alone at seat 0 with current pocket coins, then the action bar
	/// hidden and the table reset.
	/// </summary>
	void ReSetGameUI()
	{
		Log.D (ELogTag.StuffyBrand,"ReSetGameUI called");
		_isStandUp = true;
		_stuffyBrandModel.ClearPlayerInfo ();
		PlayerModel playerModel = DataReader.GetInstance().GetPlayerModel();
		if (playerModel != null) {
			CFBPlayerInfo playerInfo = new CFBPlayerInfo();
			playerInfo.dwUin = GameInfo.Instance().Uin;
			playerInfo.bSeatNum = 0;
			playerInfo.llCoinNum = playerModel.PlayerPocketInfo.llCoin64;
			_stuffyBrandModel.SyncPlayerInfo(playerInfo);
		}
		RefreshOptBtnStatus(0, true);
		ResetGameInfo();
	}

	/// <summary>
	/// Returns every visual to a blank table. Occupied slots are re-synced and reset and empty ones
	/// closed. Overlays, banners, tips and the ticket effect are turned off, countdowns and
	/// coroutines stopped, chips cleared and pools hidden. The per-round flags reset and the
	/// auto-bet timer closes. Called at every state change, so anything added to the table must be
	/// cleared here.
	/// </summary>
	void ResetGameInfo()
	{
		Log.D (ELogTag.StuffyBrand, "ResetGameInfo");
		// The slot loop assumes five slots and relies on GetPlayerPosIndx mapping each of seats
		// 0–4 to a valid slot.
		if (suffyBrandModel != null)
		{
			for (int i = 0; i < 5; i++)
			{
				CFBPlayerInfo info = suffyBrandModel.GetPlayerBySeat(i);
				int pos = suffyBrandModel.GetPlayerPosIndx(i);

				if (info != null)
				{
					playerHeadView[pos].SyncPlayerInfo(info);
					playerHeadView[pos].Reset();
				}
				else
				{
					playerHeadView[pos].ClosePlyaerHead();
				}
			}
		}
      
		ShowHideXPEffect (false, false);
        RefreshOptBtnStatus(0,true);
		CompareTips.SetActive(false);
		GameStart.SetActive (false);
        changeTabBtn.SetActive(false);
		ShowGameStatusTip (false,false);
		gameFirstTipRoot.SetActive (false);
		CancelAllCountDown();
		// StopAllCoroutines also stops dealing, compare and end sequences started by this
		// component.
		StopAllCoroutines ();
        btnTask.SetActive(!TutorialSystem.GetInstance().IsTutorial);
		_JettonMgr.ResetTableGold();
		_PrizePoolView.ShowHidePools (false);
		_MyCardShow = false;
		_stuffyBrandModel.IsLastPlayerBet = false;
		OptBtnStatusMyRound = false;
		_bGameStart = false;
		_UserControlBtnView.CloseAutoBetTime ();
	}






    /// <summary>
    /// isGameGoingTips moves the tip to trsm_gameGoingAnchor; otherwise it sits at the local
    /// origin. The background follows the same visibility.
    /// </summary>
    void ShowGameStatusTip(bool bShow, bool isGameGoingTips = false)
    {
        if (isGameGoingTips)
        {
            gameStatusTipRoot.transform.localPosition = trsm_gameGoingAnchor.localPosition;
        }
        else
        {
            gameStatusTipRoot.transform.localPosition = Vector3.zero;
        }
        
        gameStatusTipRoot.SetActive(bShow);
        tipsBg.gameObject.SetActive (bShow);
    }

    /// <summary>
    /// Hides the status tip and cancels every repeating or delayed invoke this view schedules by
    /// name, including the robot's pending table switch.
    /// </summary>
    void CancelAllCountDown()
    {
        ShowGameStatusTip(false);
        CancelInvoke("RefreshWaitCountDown");
        CancelInvoke("RefreshGameStartCountDown");
        CancelInvoke("DoRobotGameEnd");
		CancelInvoke("RefreshWaitOtherGameEnd");
    }

    /// <summary>
    /// Only gold changes are acted on; other notify types are logged and ignored.
    /// </summary>
    public void OnPlayerDataChange(CNotifyPlayerDataChange data)
    {
		Log.I (ELogTag.StuffyBrand, "StuffyBrandGameMainView OnPlayerDataChange uin:{0},type:{1},value:{2}", 
			data.ullUin, data.nType, data.llValue);
        EnumNotifyDataType type = (EnumNotifyDataType)data.nType;
        if (type == EnumNotifyDataType.NOTIFY_DATA_TYPE_GOLD)
        {
            OnPlayerGoldChange();
        }
    }
    /// <summary>
    /// After applying any broken-player state, a stood-up player's coins are refreshed from the
    /// pocket. If they now cover the entry fee the player re-enters; otherwise IsGoldEnough opens
    /// fast-buy again.
    /// </summary>
    public void OnPlayerGoldChange()
    {
		Log.I ( ELogTag.StuffyBrand,"StuffyBrandGameMainView OnPlayerGoldChange");
        //玩家的金币刷新的回调
        DataReader.GetInstance().ApplyBroken();
        if (_isStandUp) {
			RefreshLocalPlayerInfo();
            if (IsGoldEnough()) {
                GameSvrLogic.Instance().ReqFBUserEnterRoom(suffyBrandModel.RoomId);
            }
        }
    }

	/// <summary>
	/// Broken-player signal: copies pocket coins into the local model entry and its slot.
	/// </summary>
	public void OnPlayerBroken()
	{
		RefreshLocalPlayerInfo();
	}
	public void OnFBHeartBeat(int ping)
    {
    }
    /// <summary>
    /// Shows the ticket-raise flag on one slot. -1, or a seat mapped to slot 0, hides the flags on
    /// slots 1–4. Another seat hides them and shows its own, and returns early if its flag is
    /// already on. Slot 0's flag is never changed here.
    /// </summary>
    void ShowXPStartFlag(int pos)
    {
		if (pos == -1) {
			for (int i = 1; i < playerHeadView.Length; i++) {
				playerHeadView [i].XPStartFlag.SetActive (false);
			}
		} else {
			int localpos = _stuffyBrandModel.GetPlayerPosIndx (pos);

			if(localpos == 0){
				for (int i = 1; i < playerHeadView.Length; i++) {
					playerHeadView [i].XPStartFlag.SetActive (false);
				}
			}else{
				if(playerHeadView [localpos].XPStartFlag.activeSelf)
				{
					return;
				}
				for (int i = 1; i < playerHeadView.Length; i++) {
					playerHeadView [i].XPStartFlag.SetActive (false);
				}
				playerHeadView [localpos].XPStartFlag.SetActive (true);
			}

		}
		

    }
    /// <summary>
    /// Turns the effect object on or off and switches music only on a real change. Turning on stops
    /// "BlackJackBg" and loops "xuepin.ogg"; turning off does the reverse at 0.2 volume.
    /// </summary>
    void ShowHideXPEffect(bool show, bool isClear = false)
    {
		if (!go_xpEffect.activeSelf && show) {
			GameSound.Instance.StopMusic ("BlackJackBg", false);
			GameSound.Instance.Play ("xuepin.ogg", 1.0f, true, SoundType.Type_Music, false, false);
		} else if (go_xpEffect.activeSelf && !show) {
			GameSound.Instance.StopMusic ("xuepin.ogg", false);
			GameSound.Instance
				.Play ("BlackJackBg", 0.2f, true, SoundType.Type_Music, false, false);
		}
        go_xpEffect.SetActive(show);
    }

	/// <summary>
	/// Copies pocket coins into the local player's model entry and refreshes that slot's money when
	/// the slot index is in range.
	/// </summary>
	void RefreshLocalPlayerInfo()
	{
		CFBPlayerInfo info = suffyBrandModel.GetPlayerByUin (GameInfo.Instance().Uin);
		if (info != null) {
			int pos = suffyBrandModel.GetPlayerPosIndx (info.bSeatNum);
			PlayerModel playerModel = DataReader.GetInstance().GetPlayerModel();
			info.llCoinNum = playerModel.PlayerPocketInfo.llCoin64;
			if (pos >= 0 && pos < playerHeadView.Length) {
				playerHeadView [pos].RefreshPlayerMoney (info.llCoinNum);
			}
		}
	}

	/// <summary>
	/// Scatters pool chips for a table joined mid-round.
	/// </summary>
	void RefreshJetton()
	{
		_JettonMgr.RandCreatePoolGold ();
	}

	/// <summary>
	/// Activates the dealer marker and tweens it over 0.5 s to the xianPosition of the slot whose
	/// seat equals bFirstNeedCardSeat. If that seat is absent the marker stays where it is.
	/// </summary>
	void RefreshXianIcon()
	{
		CFBTableData data = _stuffyBrandModel.GetTableData ();
		if (data == null)
			return;
		if (!xian.activeSelf) {
			xian.SetActive (true);
		}
		for (int i = 0; i < data.bPlayerCount; i++)
		{
			CFBPlayerInfo player = data.astPlayer[i];

			int localpos = _stuffyBrandModel.GetPlayerPosIndx(player.bSeatNum);
			if (localpos >= 0 && localpos < playerHeadView.Length && player.bSeatNum == data.bFirstNeedCardSeat)
			{
				xian.transform.DOMove (playerHeadView [localpos].xianPosition.transform.position, 0.5f);
				break;
			}
		}
	}

    // application pause
    public void OnApplicationPause(bool pause)
    {
		// Skipped entirely in a guided game. On resume, a seated player fetches the room to
		// resync. Pausing, or resuming as a spectator, clears every occupied slot's countdown and
		// compare marker.
		if (TutorialSystem.GetInstance().IsGuideGame)
			return;
        Log.D(ELogTag.StuffyBrand, "OnApplicationPause..." + pause);
        if (pause == false && _isStandUp == false)
        {
            GameSvrLogic.Instance().ReqFBUserFetchRoom(suffyBrandModel.RoomId);
        }
        else
        {
			for (int i = 0; i < 5; i++)
			{
				CFBPlayerInfo info = suffyBrandModel.GetPlayerBySeat(i);
				int pos = suffyBrandModel.GetPlayerPosIndx(i);
				if (info != null)
				{
					playerHeadView[pos].ResetReqCardCountDown();
					playerHeadView[pos].SetCompareCardVisable(false);
				}
			}
        }
    }

	//任务
	void OnBtnTaskClick(GameObject obj)
	{
		// Opens daily tasks filtered by this room's scene type, derived from the room config ID.
		OpenTaskSignal.Dispatch (TaskTypeEnum.DAILY,
			(TaskSceneType)suffyBrandModel.RoomCfg.ID);
	}

    //聊天按钮
    void OnBtnChatClick(GameObject obj)
    {
        // Event_501 with 1 opens the chat side bar from the chat button, 2 from the expression
        // button; OnDestroy sends 0.
        Messenger<int>.Broadcast("Event_501", 1);
    }

    //表情按钮
    void OnBtnExpressionClick(GameObject obj)
    {
        Messenger<int>.Broadcast("Event_501", 2);
    }

	/// <summary>
	/// Guard for in-round notifications. If the view never saw the round start, it requests a full
	/// room fetch, marks the round started and rejects this notification; later ones pass.
	/// </summary>
	bool CheckGameStart()
	{
		//手机从后台返回来（不是从应用按home，是从后台返回的），可见的玩家的头像显示的有问题
		//重进房间
		if (!_bGameStart)
		{
			// Setting the flag right after the request means only one fetch is made however many
			// notifications arrive meanwhile.
			GameSvrLogic.Instance().ReqFBUserFetchRoom(suffyBrandModel.RoomId);
			_bGameStart = true;
			return false;
		}
		return true;
	}

    /// <summary>
    /// False without room config or player model. When pocket coins are below the room's entry fee
    /// it dispatches fast-buy with OnBuyGoldCallBack and returns false. Callers then skip their
    /// enter request; a coin change later re-enters through OnPlayerGoldChange.
    /// </summary>
    bool IsGoldEnough()
    {
        if (suffyBrandModel.RoomCfg == null) return false;
        PlayerModel _model = DataReader.GetInstance ().GetPlayerModel();
        if (_model == null) return false;
        if (_model.PlayerPocketInfo.llCoin64 < suffyBrandModel.RoomCfg.EntryFee) {
			FastBuySignal.Dispatch(suffyBrandModel.RoomCfg.ExchangeGoldId, OnBuyGoldCallBack);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Declining the fast-buy offer sends a leave-room request; accepting does nothing here and
    /// waits for the gold-change signal.
    /// </summary>
    void OnBuyGoldCallBack(bool bConfirm) {
        if (!bConfirm)
        {
            GameSvrLogic.Instance().ReqFBUserLeaveRoom(DataReader.GetInstance().GetStuffyBrandModel().RoomId);
        }
    }
}
