/*
 * Drives a prize-wheel panel: Initialize builds the wheel slots from config and reads draw prices
 * once, then ShowPanel resets the panel's state, picks free or paid mode and starts polling round
 * and ball data. A single draw spins the wheel with DOTween in stages: an eased start, a linear
 * spin until a timeout, a snap to the target slot and an eased stop. ShowOtherAward supplies the
 * prize slot that ends the spin, and playGetEffect then shows the reward. StartBtnClicked is the
 * shared busy flag that blocks buttons and defers polling during a draw. A history tab feeds a
 * reusable grid through the handler methods at the end.
 */
using System;
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using pocket.tencent.com;
using Pocket;
using com.tencent.branevik.happy28;
using strange.extensions.mediation.impl;
using Random = System.Random;

public class WheelPanel : View, IResuableGridHandler {
	/// <summary>
	/// Slot count per wheel; at 30 degrees per slot the slots fill 360 degrees, and slot configs
	/// are only used when exactly this many exist.
	/// </summary>
	public const int REWARD_ITEM_COUNT = 12;
	/// <summary>
	/// When set, start buttons skip cost checks and server calls, the linear spin lasts a fifth of
	/// EffectTimeOut, and the target slot is the current second modulo 12.
	/// </summary>
	public bool DebugMode = false;
	public const string NAME = "WHEELPANEL";
	public GameObject BackBtn;
	public GameObject RuleBtn;
	public GameObject MainGameObj;
	public UILabel LeftRuleLabel;
	public UILabel RightRuleLabel;
	public UISprite CostTypeSprite;
	public UILabel CostTypeLabel;
	public GameObject AddDiamonBtn;
	public GameObject LeftPanel;
	public GameObject RightPanel;
	public GameObject LeftPanelObj;
	public GameObject RightPanelObj;
	public GameObject StartBtn1;
	public GameObject StartBtn10;
	public GameObject StartBtn50;
	public UILabel CostLabel1;
	public UILabel CostLabel10;
	public UILabel CostLabel50;
	public UISprite CostType1;
	public UISprite CostType10;
	public UISprite CostType50;
	public GameObject WheelGameObject;
	public TweenAlpha WheelTweenAlpha;
	public Ease StartEase = Ease.InCubic;
	public Ease StopEase = Ease.OutCubic;
    public UILabel CurrentTitleLabel;
    public UILabel CurrentRewardLabel;
    public UIProgressBar ProgressBar;
    public UILabel ProgressLabel;
    public UILabel NeedLabel;
    public UILabel MyBallNumLabel;
	public GameObject ShowBallListBtn;
	public UILabel CurrentConditionLabel;
    public UIToggle CurrentToggle;
    public UIToggle PreListToggle;
    public GameObject AllBallBg;
    public UIGrid AllBallGrid;
    public UIScrollView AllBallScrollView;
    public GameObject AllBallItem;
    public GameObject AllBallMask;
    public UIScrollView PreListScrollView;
    public GameObject ItemGameObj;
    public GameObject WheelRotateEffectObj;
    public GameObject WheelNormalEffectObj;
    public GameObject WheelEffectMidObj;
    public GameObject WheelEffectEndObj;
    public GameObject WheelEffectBallObj;
    public GameObject WheelEffect10BallObj;
    public GameObject WheelEffect50BallObj;
    public GameObject WheelEffectEndObj1;
    public GameObject StartBtnEffectObj;
    public GameObject SwitchEffectObj;
    public GameObject RoundTitleEffectObj;
    public UILabel NoHistoryLabel;
    public AnimationCurve StartCurve;
    public AnimationCurve StopCurve;


    /// <summary>
    /// Price type and price for the three start buttons, indexed 0, 1 and 2 by getItemIndex and
    /// filled from market config in Initialize; type 1 shows the diamond icon and type 2 the coin
    /// icon.
    /// </summary>
    private int[] CostTypes = new int[3];
    private int[] Costs = new int[3];
    /// <summary>
    /// Speed of the linear spin in slots per second: the wheel turns 30 * ZAngleAdd degrees per
    /// second, 450 with the default 15, and StopRotate uses the same rate to time its snap.
    /// </summary>
    public int ZAngleAdd = 15;
    public float EaseTime = 2.0f;
    /// <summary>
    /// Degrees added by the eased start and again by the eased stop; a multiple of 360 keeps the
    /// stop landing on the snapped slot.
    /// </summary>
    public float StartRotateAngle = 720;
    /// <summary>
    /// Seconds the rotate effect is taken to need for one lap of all 12 slots when StopWheelEffect
    /// times the reward effect.
    /// </summary>
    public float EffectTime = 1.2f;
    /// <summary>
    /// Length in seconds of the linear spin before a single draw counts as timed out.
    /// </summary>
    public float EffectTimeOut = 10.0f;
    /// <summary>
    /// Minimum seconds of spinning before a prize result may stop the wheel.
    /// </summary>
    public int RotateMinTime = 3;
	/// <summary>
	/// Server time of the last free draw; isFreeCost compares only its date.
	/// </summary>
	private DateTime _lastFreeTime;

    /// <summary>
    /// Pooled label objects for the ball list, reused across OnBallInfoCallback calls and hidden
    /// when not needed.
    /// </summary>
    private List<GameObject> ballNumPool = new List<GameObject>();
	private GameObject _gameObject;
    [Inject]
    public ShowRechargeExchangeSignal RechargeExchangeSignal { get; set; }
    [Inject]
    public ShowMarketSignal ShowMarketSignal { get; set; }
    [Inject]
    public ShowUserProfileSignal ShowUserProfileSignal { get; set; }

    /// <summary>
    /// Wheel slot objects in wheel order; each name holds its config ID so GetTargetIndex can find
    /// the slot for a prize.
    /// </summary>
    private readonly List<GameObject> _itemList=new List<GameObject>();
    /// <summary>
    /// Copies of the slots placed under WheelTweenAlpha at the same angles, kept in step with
    /// _itemList by ShowWheelItems.
    /// </summary>
    private readonly List<GameObject> _itemAlphaList = new List<GameObject>();
    private bool _startBtnClicked = false;

    /// <summary>
    /// Busy flag for a draw in progress: while true, the start, back and ball-list buttons do
    /// nothing and round polling is deferred. Setting it hides the start-button effect while busy
    /// and shows it again when idle.
    /// </summary>
    public bool StartBtnClicked {
        get { return _startBtnClicked; }
        set { _startBtnClicked = value;
            if (StartBtnEffectObj)
                StartBtnEffectObj.SetActive(!value);
        }
    }
    /// <summary>
    /// Item IDs bought by the single, 10 and 50 draw buttons; getItemIndex maps them to 0, 1 and 2.
    /// </summary>
    public static readonly uint START_BUTTON_ITEM_ID_1 = 2099030201;
    public static readonly uint START_BUTTON_ITEM_ID_10 = 2099030202;
    public static readonly uint START_BUTTON_ITEM_ID_50 = 2099030203;
    private bool _inited = false;
    /// <summary>
    /// Prizes from the latest result, shown by DelayShowOtherAward.
    /// </summary>
    private List<CPrizeItem> buffAwards;
    /// <summary>
    /// Item ID of the latest draw request; it decides whether the result spins the wheel (single
    /// draw) or is shown at once.
    /// </summary>
    private uint buffClickReqItemID;
    /// <summary>
    /// True while the panel is in free mode: free-fee slots, centered layout and no side panels.
    /// </summary>
    private bool _openInFree;
    /// <summary>
    /// _currentIndex is the slot at the pointer when idle, _targetIndex the slot a spin must stop
    /// on, and _curEffectIndex the slot the rotate effect started from.
    /// </summary>
    private int _currentIndex;
    private int _targetIndex;
    private int _curEffectIndex;
    private CHistoryRoundList historyRoundList;
    private ReusableGridView historyGridView;
    private CWheelSvrHistoryRoundInfo[] historyInfos;
    /// <summary>
    /// Seconds between round polls, taken from the last round response; it is 0 before any
    /// response.
    /// </summary>
    private short _nSyncInterval;
    private DateTime _rotateStartTime;
    /// <summary>
    /// Runs when the eased stop finishes: StopWheelEffect once a result has arrived, otherwise
    /// errorStopRotateCallback.
    /// </summary>
    private TweenCallback _tweenCallback;
    /// <summary>
    /// _waitForGetEffect marks that a result arrived, _stopRotating keeps StopRotate from running
    /// twice in one spin, and _timeOut marks a stop caused by the linear spin running out.
    /// </summary>
    private bool _waitForGetEffect;
    private bool _stopRotating;
    private bool _timeOut;
    private ulong _currentRound;
    /// <summary>
    /// Delay before the reward effect, computed by StopWheelEffect.
    /// </summary>
    private float _stopDelayTime;
    /// <summary>
    /// Player's ball count in the current round; zero blocks opening the ball list.
    /// </summary>
    private int _myBallCount;
    private GameObject _curEffectBallObj;
	
	public void Initialize()
	{
	    // Runs once; later calls return at once, so wheel slots and listeners are never added
	    // twice.
	    if (_inited) return;
        _gameObject = gameObject;
        _inited = true;
		_itemList.Clear();
        _itemAlphaList.Clear();

		UIEventListener.Get(StartBtn1).onClick += OnStartClick;
		UIEventListener.Get(StartBtn10).onClick += OnStartClick;
		UIEventListener.Get(StartBtn50).onClick += OnStartClick;
		UIEventListener.Get(RuleBtn).onClick += OnRuleClick;
		UIEventListener.Get(AddDiamonBtn).onClick = OnAddDiamonClick;
		UIEventListener.Get(BackBtn).onClick = OnBackBtnClick;
        UIEventListener.Get(ShowBallListBtn).onClick = OnShowAllBallBtnClicked;
        UIEventListener.Get(AllBallMask).onClick = OnAllBallMaskClicked;
        EventDelegate.Add(PreListToggle.onChange, OnToggleValueChanged);
		EventDelegate.Add(WheelTweenAlpha.onFinished, OnWheelTweenAlphaFinish);
	    ConfigManager cm = ConfigManager.GetInstance();
        // Slots are built from fee type 1 configs, and only when there are exactly
        // REWARD_ITEM_COUNT of them; otherwise the slot lists stay empty.
        List<TWheelActivity> list = ConfigManager.GetInstance().GetConfigListWithFilter<TWheelActivity>(cfg => cfg.FeeType == 1);
        if (null != list)
        {
            int count = list.Count;
            if (count == REWARD_ITEM_COUNT && null != ItemGameObj)
            {
                Transform parent = ItemGameObj.transform.parent;
                Transform itemAlphaParent = WheelTweenAlpha.transform;
                UIAtlas atlas = IconUtil.GetIconAtlasByName("ItemIcon_normal");
                for (int i = 0; i < count; i++)
                {
                    TWheelActivity cfg = list[i];
                    GameObject item = Instantiate(ItemGameObj) as GameObject;
                    item.SetActive(true);
                    UiUtil.AddToParent(item, parent);
                    item.name = cfg.ID.ToString();
                    // Slot i sits at -30*i degrees, so a wheel angle of 30*i brings slot i to
                    // zero; for example, slot 4 at -120 is aligned by a wheel angle of 120.
                    item.transform.localEulerAngles = new Vector3(1, 1, i * -30);
                    UISprite itemIcon = item.transform.Find("ItemIcon").GetComponent<UISprite>();
                    itemIcon.spriteName = string.Format("{0}_Normal", cfg.ShowIcon);
                    itemIcon.atlas = atlas;
                    itemIcon.MakePixelPerfect();
                    itemIcon.transform.localScale = new Vector3(0.64f, 0.64f, 1.0f);
                    UILabel itemName = item.transform.Find("ItemName").GetComponent<UILabel>();
                    itemName.text = cfg.ShowName;

                    // The clone copies the finished slot, so the overlay copy shows the same icon
                    // and name at the same angle.
                    GameObject item1 = Instantiate(item) as GameObject;
                    UiUtil.AddToParent(item1, itemAlphaParent);
                    item1.transform.localEulerAngles = new Vector3(1, 1, i * -30);

                    _itemList.Add(item);
                    _itemAlphaList.Add(item1);
                }
            }
        }
	    // Only market entries whose IDs match the three start-button items fill Costs and
	    // CostTypes; other entries are skipped, and an unfilled slot stays 0.
	    ArrayList cfgValues = cm.GetConfigList<TMarketCfg>();
	    if (cfgValues!=null)
	    {
	        var ie = cfgValues.GetEnumerator();
	        while (ie.MoveNext())
	        {
	            var cfg = ie.Current as TMarketCfg;
	            if (null == cfg)
	                continue;
	            int idx = getItemIndex((uint)cfg.ID);
	            if (idx < 0 || idx >= Costs.Length)
                    continue;
	            Costs[idx] = cfg.Price1;
	            CostTypes[idx] = cfg.PriceType1;
	        }
	    }
		LeftRuleLabel.text = cm.GetLanguage("#91002");
		RightRuleLabel.text = cm.GetLanguage("#91003");
        NoHistoryLabel.text = cm.GetLanguage("#91013");
        // The grid view is created once and drives the history list through the handler methods at
        // the end of this class.
        if (historyGridView == null && null != PreListScrollView)
        {
            historyGridView = ReusableGridView.CreateReusableGridView(PreListScrollView, this);
        }
	}

    /// <summary>
    /// Retargets existing slots to the configs of the given fee type; a list of any length other
    /// than REWARD_ITEM_COUNT leaves the wheel unchanged. Both slot lists must already hold
    /// REWARD_ITEM_COUNT entries, as Initialize builds them.
    /// </summary>
    private void ShowWheelItems(int feeType)
    {
        List<TWheelActivity> list = ConfigManager.GetInstance().GetConfigListWithFilter<TWheelActivity>(cfg => cfg.FeeType == feeType);
        if (null != list && list.Count == REWARD_ITEM_COUNT)
        {
            for (int i = 0; i < REWARD_ITEM_COUNT; i++)
            {
                ChangeWheelItem(_itemList[i], list[i]);
                ChangeWheelItem(_itemAlphaList[i], list[i]);
            }
        }
    }
    /// <summary>
    /// Changes the name, icon and label of an existing slot; the name must stay the numeric config
    /// ID for GetTargetIndex.
    /// </summary>
    private void ChangeWheelItem(GameObject item, TWheelActivity cfg)
    {
        item.name = cfg.ID.ToString();
        UISprite itemIcon = item.transform.Find("ItemIcon").GetComponent<UISprite>();
        itemIcon.spriteName = string.Format("{0}_Normal", cfg.ShowIcon);
        itemIcon.MakePixelPerfect();
        itemIcon.transform.localScale = new Vector3(0.64f, 0.64f, 1.0f);
        UILabel itemName = item.transform.Find("ItemName").GetComponent<UILabel>();
        itemName.text = cfg.ShowName;
    }
	public void ShowPanel(DateTime lastFreeTime)
	{
	    // Initializes lazily on first show; if initialization already ran but left no object, the
	    // panel stays hidden.
	    if (_gameObject == null)
	    {
            if (_inited) return;
            Initialize();
	    }
	    if (_gameObject == null) return;
        // Removing first keeps the handler from being added twice when the panel is shown again.
        MessageManager.GetInstance().GetAwardMsgController().SigClickPlay.RemoveListener(OnClickAgain);
	    MessageManager.GetInstance().GetAwardMsgController().SigClickPlay.AddListener(OnClickAgain);
	    // Paired with the true broadcast in Destory.
	    Messenger<bool>.Broadcast("Event13", false,
	        MessengerMode.DONT_REQUIRE_LISTENER);
	    OnAllBallMaskClicked(null);
	    _gameObject.SetActive(true);
	    StartBtnClicked = false;
        // Seeded from the current timestamp, the start slot is 0 to 7, and the wheel is set to 30
        // degrees per slot; slot 5, for example, gives 150.
        System.Random r = new Random(TimeHelper.GetNowDateTimeStamp());
        _currentIndex = r.Next(0, 8);
	    WheelGameObject.transform.DOKill();
	    WheelGameObject.transform.localEulerAngles = new Vector3(0, 0, 30 * _currentIndex);
	    _lastFreeTime = lastFreeTime;
        updateCost();
        // Free mode is decided by date before the slots, button look and layout are set, since all
        // of them read _openInFree.
        _openInFree = isFreeCost();
        ShowWheelItems(_openInFree ? 0 : 1);
        updateStartButton();
        updatePosition();
		UpdateUserInfo();
		RequestRoundInfo();
		RequestBallInfo();
        WheelEffectMidObj.SetActive(false);
        WheelEffectEndObj.SetActive(false);
        WheelEffectBallObj.SetActive(false);
        WheelEffect10BallObj.SetActive(false);
        WheelEffect50BallObj.SetActive(false);
        if (WheelEffectEndObj1 != null)
            WheelEffectEndObj1.SetActive(false);
        SwitchEffectObj.SetActive(false);
        StartBtnEffectObj.SetActive(true);
        WheelRotateEffectObj.SetActive(false);
        WheelNormalEffectObj.SetActive(true);
        RoundTitleEffectObj.SetActive(false);
	    CurrentToggle.value = true;
        // Lets the history toggle be switched off directly, then restores the rule.
        PreListToggle.optionCanBeNone = true;
        PreListToggle.value = false;
        PreListToggle.optionCanBeNone = false;

        // When this tutorState bit is clear, the tutorial is scheduled once and the bit is saved
        // with the server, so later opens skip it.
        if ((GameInfo.Instance().tutorState & 0x0008) == 0)
        {
            Invoke("ShowTutorial", 0.5f);
            GameSvrLogic.Instance().SyncTutor(Pocket.ClientCommonOperType.CLIENTCOMMON_OPER_SET, GameInfo.Instance().tutorState | 0x0008);
        }

	}

	private void StartPlayGetEffect()
	{
        // Ends the looping spin sound and plays the reward sound for free or paid mode.
        GameSound.Instance.StopSound("WheelRotate.ogg");
	    if (_openInFree)
	        GameSound.Instance.Play("WheelRewardFree");
	    else
	        GameSound.Instance.Play("WheelRewardPay");

        if(this.WheelRotateEffectObj!=null)
            this.WheelRotateEffectObj.SetActive(false);
        if(WheelEffectEndObj1!=null)
            WheelEffectEndObj1.SetActive(false);
        // Clears any pending scheduled call, so a direct call and an Invoke from StopWheelEffect
        // cannot both start the effect.
        CancelInvoke("StartPlayGetEffect");
        StartCoroutine(playGetEffect());
	}

    /// <summary>
    /// Timeline: the mid effect appears at 0 s and the end effect at 0.5 s; the mid effect hides
    /// and the reward is shown at 1.5 s, and the end effect hides at about 3.7 s.
    /// </summary>
    IEnumerator playGetEffect()
    {
        if(WheelEffectMidObj)
            WheelEffectMidObj.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        if (WheelEffectEndObj != null)
            WheelEffectEndObj.SetActive(true);
        yield return new WaitForSeconds(1);
        if(WheelEffectMidObj)
            WheelEffectMidObj.SetActive(false);
        handleShowReward();
        yield return new WaitForSeconds(0.2f);
        yield return new WaitForSeconds(2);
        if (WheelEffectEndObj != null)
            WheelEffectEndObj.SetActive(false);
    }

    private void OnToggleValueChanged()
    {
        // Only switching the history tab on requests data (request code 5001 as given) and
        // rebuilds the grid; switching it off does nothing.
        if (PreListToggle.value)
        {
            GameSvrLogic.Instance().RequestWorldRank(5001);
            historyGridView.ResetUI();
        }
    }

    private void OnAllBallMaskClicked(GameObject go)
    {
        if (AllBallBg != null)
            AllBallBg.SetActive(false);
        if (AllBallMask != null)
            AllBallMask.SetActive(false);
    }

    private void OnShowAllBallBtnClicked(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm");
        // Blocked during a draw; with no balls this round, a toast shows instead of the list.
        if (StartBtnClicked)
            return;
        if (_myBallCount == 0)
        {
            MessageManager.GetInstance().Toast("#91011");
            return;
        }
        if (AllBallBg != null)
            AllBallBg.SetActive(true);
        if (AllBallMask != null)
            AllBallMask.SetActive(true);
        // Lays out the grid after showing it, so labels activated while hidden are placed
        // correctly.
        AllBallGrid.Reposition();
        AllBallScrollView.ResetPosition();
    }

	/// <summary>
	/// Called from the back button; stops every tween, scheduled call and coroutine so none of them
	/// fires on the hidden panel.
	/// </summary>
	public void Destory()
	{
        MessageManager.GetInstance().GetAwardMsgController().SigClickPlay.RemoveListener(OnClickAgain);
        if (WheelGameObject)
        {
            WheelGameObject.transform.DOKill();
        }
		CancelInvoke();
		StopAllCoroutines();
        Messenger<bool>.Broadcast("Event13", true,
	        MessengerMode.DONT_REQUIRE_LISTENER);
	}

	/// <summary>
	/// Maps the three start-button item IDs to 0, 1 and 2; any other ID gives -1, which getCost and
	/// getCostType turn into 0.
	/// </summary>
	private int getItemIndex(uint itemID)
	{
		if (itemID == START_BUTTON_ITEM_ID_1)
		{
			return 0;
		}
		if (itemID == START_BUTTON_ITEM_ID_10)
		{
			return 1;
		}
		if (itemID == START_BUTTON_ITEM_ID_50)
		{
			return 2;
		}
		return -1;
	}

    /// <summary>
    /// An unknown ID costs 0, which OnStartButtonClickedLogic treats as nothing to buy.
    /// </summary>
    private int getCost(uint itemID)
    {
        int i = getItemIndex(itemID);
        if (i < 0 || i >= Costs.Length) return 0;
        return Costs[i];
    }

    private int getCostType(uint itemID)
    {
        int i = getItemIndex(itemID);
        if (i < 0 || i >= CostTypes.Length) return 0;
        return CostTypes[i];
    }
    /// <summary>
    /// Listener for the award controller's play-again signal; its value is the item ID to draw
    /// again.
    /// </summary>
    private void OnClickAgain(int obj)
    {
        OnStartButtonClickedLogic((uint)obj);
    }
	private void OnBackBtnClick(GameObject go)
	{
		GameSound.Instance.Play("CommonSelect.wav");
        // Closing is ignored while a draw is in progress.
        if (_startBtnClicked)
            return;
        if (_gameObject!=null)
            _gameObject.SetActive(false);
		Destory();
	}

	private void OnAddDiamonClick(GameObject go)
	{
        // When the single draw costs type 2, signal value 1 is dispatched first; then the market
        // UI is ensured and value 2 is always dispatched.
        int costTypeMajar = getCostType(START_BUTTON_ITEM_ID_1);
		if(costTypeMajar == 2)		
            ShowMarketSignal.Dispatch(1);		
		AddRechargeAndExchangeUI();
        ShowMarketSignal.Dispatch(2);
	}

    /// <summary>
    /// Creates a child named MarketUI with a MarketUI component under GlobalObject only if none
    /// exists; without GlobalObject nothing is created.
    /// </summary>
    private void AddRechargeAndExchangeUI()
    {
        GameObject globalObj = GameObject.Find("GlobalObject");
        if (globalObj == null)
            return;
        Transform parentTrans = globalObj.transform;
        if (parentTrans.Find("MarketUI") == null)
        {
            GameObject exchangeObj = new GameObject();
            exchangeObj.transform.parent = parentTrans;
            exchangeObj.name = "MarketUI";
            exchangeObj.AddComponent<MarketUI>();
        }

    }

	private void OnRuleClick(GameObject go)
	{
        GameSound.Instance.Play("CommonConfirm");
        MessageManager.GetInstance().ShowRule("#91001");
	}

	/// <summary>
	/// Snaps the spinning wheel to _targetIndex at the linear speed, then adds the eased stop.
	/// </summary>
	public void StopRotate()
	{
		// The flag makes a second call in the same spin a no-op, as when a result arrives after
		// the timeout has already stopped the wheel.
		if (WheelGameObject == null || _stopRotating) return;
		_stopRotating = true;
		var trans = WheelGameObject.transform;
        // Killing the running tween also drops its OnComplete, so a stop during the eased start
        // never reaches the timeout stage.
        trans.DOKill();
		Vector3 stopAngles = trans.localEulerAngles;
		// The remaining turn is made negative to keep spinning the same way: target 3 (90°) from z
		// 200 gives -110, while from z 50 it gives +40, so -320 is used.
		float angle = 30 * _targetIndex - stopAngles.z;
		if (angle > 0)
		    angle -= 360;
		// The duration keeps the linear speed: 110° at 450°/s (ZAngleAdd 15) takes about 0.24 s.
		float duration = -angle / 30f / ZAngleAdd;
		stopAngles.z += angle;
        trans.DOLocalRotate(stopAngles, duration, RotateMode.FastBeyond360)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                // Reuses angle for the eased stop; with StartRotateAngle 720 the wheel adds two
                // full turns and ends where it snapped.
                angle = -StartRotateAngle;
                _currentIndex = _targetIndex;
                if (_openInFree)
                {
                    // A free draw is stamped with server time and broadcast, so isFreeCost stays
                    // false until the server date changes.
                    _lastFreeTime = TimeHelper.ServerTime();
                    Messenger<DateTime>.Broadcast("SetWheelActivityLastFreeTime", _lastFreeTime,
                        MessengerMode.DONT_REQUIRE_LISTENER);
                }
                if (WheelTweenAlpha)
                {
                    // Reverses the overlay fade started in startRotate.
                    WheelTweenAlpha.enabled = true;
                    WheelTweenAlpha.PlayReverse();
                }
                if (null != WheelEffectEndObj1)
                    WheelEffectEndObj1.SetActive(true);
                // No callback means no result arrived, so the stop ends as a timeout.
                if (_tweenCallback == null)
                    _tweenCallback = errorStopRotateCallback;
                var s = trans.DOLocalRotate(new Vector3(0, 0, angle), EaseTime, RotateMode.LocalAxisAdd)
                    .OnComplete(_tweenCallback);
                // INTERNAL_Custom selects the inspector curve instead of a built-in ease;
                // startRotate uses the same rule for the start.
                if (StopEase != Ease.INTERNAL_Custom)
                    s.SetEase(StopEase);
                else
                    s.SetEase(StopCurve);
            });
	}

	/// <summary>
	/// Disables the fade after each run so it stays idle until the next PlayForward or PlayReverse.
	/// </summary>
	void OnWheelTweenAlphaFinish()
	{
		if (WheelTweenAlpha)
		{
			WheelTweenAlpha.enabled = false;
		}
	}

	/// <summary>
	/// Starts a single-draw spin in two chained stages, first resetting the per-spin flags.
	/// </summary>
	private void startRotate()
	{
		_waitForGetEffect = false;
        _stopRotating = false;
        StartBtnClicked = true;
        _timeOut = false;
        // The spin sound loops until StartPlayGetEffect or errorStopRotateCallback stops it.
        GameSound.Instance.Play("WheelRotate.ogg", 1, true);
	    if (WheelGameObject == null) return;
        if (WheelNormalEffectObj != null)
            WheelNormalEffectObj.SetActive(false);
		if (WheelTweenAlpha)
		{
			WheelTweenAlpha.duration = EaseTime;
			WheelTweenAlpha.enabled = true;
			WheelTweenAlpha.PlayForward();
		}
        if (WheelRotateEffectObj)
        {
            WheelRotateEffectObj.SetActive(true);
            // The rotate effect starts turned to the current slot; StopWheelEffect counts its
            // progress from _curEffectIndex.
            WheelRotateEffectObj.transform.localEulerAngles = new Vector3(0, 0, -30 * _currentIndex);
            _curEffectIndex = _currentIndex;
        }
		// Local clock start for the RotateMinTime check and for StopWheelEffect.
		_rotateStartTime = DateTime.Now;
		// Cleared so that a stop without a result falls back to errorStopRotateCallback.
		_tweenCallback = null;
		var angle = -StartRotateAngle;

        var trans = WheelGameObject.transform;
        trans.DOKill();
        var s=trans.DOLocalRotate(new Vector3(0, 0, angle), EaseTime, RotateMode.LocalAxisAdd)
            .OnComplete(() =>
            {
                if (WheelGameObject != null)
                {
                    Vector3 angle1 = trans.localEulerAngles;
                    float eftimeout = EffectTimeOut;
                    if (DebugMode)
                    {
                        eftimeout = eftimeout/5.0f;
                    }
                    // Linear stage: the wheel turns 30*ZAngleAdd degrees per second for eftimeout
                    // seconds, 4500 degrees with the defaults 15 and 10; finishing it means no
                    // result came in time.
                    angle1.z -= ZAngleAdd*30*eftimeout;
                    trans.DOLocalRotate(angle1, eftimeout, RotateMode.FastBeyond360)
                        .SetEase(Ease.Linear)
                        .OnComplete(() =>
                        {
                            if (DebugMode)
                            {
                                _targetIndex = System.DateTime.Now.Second%REWARD_ITEM_COUNT;
                            }
                            else
                            {
                                // Without a result, the wheel stops back on the slot it started
                                // from.
                                _targetIndex = _currentIndex;
                            }
                            _timeOut = true;
                            StopRotate();
                        });
                }
            });
        if (StartEase != Ease.INTERNAL_Custom)
            s.SetEase(StartEase);
        else
            s.SetEase(StartCurve);
	}

	/// <summary>
	/// Ends a spin that stopped without a result. In DebugMode the reward timing runs anyway, and
	/// if a result has arrived meanwhile nothing is reset here.
	/// </summary>
	private void errorStopRotateCallback()
	{
        if (DebugMode)
        {
            StopWheelEffect();
            return;
        }
        else if (_waitForGetEffect)
        {
            return;
        }
        GameSound.Instance.StopSound("WheelRotate.ogg");
        if (_timeOut)
		{
            // The toast shows only when the linear stage timed out.
            MessageManager.GetInstance().Toast("请求超时");
		}
        StartBtnClicked = false;
        if(WheelNormalEffectObj!=null)
            WheelNormalEffectObj.SetActive(true);
        if (WheelRotateEffectObj != null)
            WheelRotateEffectObj.SetActive(false);
	}

    /// <summary>
    /// Delays the reward effect until the rotate effect, taken to lap all 12 slots every EffectTime
    /// seconds from _curEffectIndex, reaches the target slot.
    /// </summary>
    private void StopWheelEffect()
    {
        DateTime now = DateTime.Now;
        var subtime = (now - _rotateStartTime);
        // Example: with EffectTime 1.2, 5.05 s elapsed and start slot 2, 5.05*12/1.2 = 50.5
        // truncates to 50, plus 2 gives 52, which wraps to slot 4.
        int stopPos=(int)(subtime.TotalSeconds*REWARD_ITEM_COUNT/EffectTime)+_curEffectIndex;
        stopPos = stopPos%REWARD_ITEM_COUNT;
        // Target 7 from slot 4 gives (7+12-4)*0.1 = 1.5 s; that is more than one lap, so
        // subtracting EffectTime leaves 0.3 s.
        _stopDelayTime = (_targetIndex + REWARD_ITEM_COUNT - stopPos)*EffectTime/12;
        if (_stopDelayTime > EffectTime)
            _stopDelayTime -= EffectTime;
        // A zero delay starts the effect at once instead of scheduling it.
        if (_stopDelayTime == 0)
            StartPlayGetEffect();
        else
            Invoke("StartPlayGetEffect", _stopDelayTime);
    }
    /// <summary>
    /// Switches from free to paid layout: the main part slides to x -100, matching updatePosition's
    /// paid position, then both side panels grow in width and fade in, and the wheel shows fee type
    /// 1 slots.
    /// </summary>
    private void showFullView()
	{
        if (MainGameObj == null)
            return;
        _openInFree = false;
        updateStartButton();
        MainGameObj.transform.DOLocalMoveX(-100, 0.5f).SetEase(StartEase)
            .OnComplete(() =>
            {
                if (SwitchEffectObj)
                {
                    SwitchEffectObj.SetActive(true);
                }
                // The switch effect is hidden again after 3 seconds.
                Invoke("hideSwitchEffectObj", 3);
                if (LeftPanel == null)
                    return;
                TweenWidth lTweenWidth = LeftPanel.GetComponent<TweenWidth>();
                TweenAlpha lTweenAlpha = LeftPanelObj.GetComponent<TweenAlpha>();
                UIWidget lWidgetWidget = LeftPanelObj.GetComponent<UIWidget>();
                // Content starts transparent; each panel's alpha tween is enabled only when its
                // width tween finishes.
                lWidgetWidget.alpha = 0;
                EventDelegate.Add(lTweenWidth.onFinished, () =>
                {
                    lTweenAlpha.enabled = true;
                });
                lTweenWidth.enabled = true;
                LeftPanel.SetActive(true);
                TweenWidth rTweenWidth = RightPanel.GetComponent<TweenWidth>();
                TweenAlpha rTweenAlpha = RightPanelObj.GetComponent<TweenAlpha>();
                UIWidget rWidgetWidget = RightPanelObj.GetComponent<UIWidget>();
                rWidgetWidget.alpha = 0;
                EventDelegate.Add(rTweenWidth.onFinished, () =>
                {
                    rTweenAlpha.enabled = true;
                });
                rTweenWidth.enabled = true;
                RightPanel.SetActive(true);
                ShowWheelItems(1);
            });
	}

	void hideSwitchEffectObj()
	{
        if (SwitchEffectObj)
            SwitchEffectObj.SetActive(false);
	}

    void hideBallEffectObj()
    {
        if (_curEffectBallObj)
            _curEffectBallObj.SetActive(false);
    }

    void hideTitleEffectObj()
    {
        if (RoundTitleEffectObj)
            RoundTitleEffectObj.SetActive(false);
    }

	void UnsetStartButtonClicked()
	{
		StartBtnClicked = false;
	}

	private void OnStartClick(GameObject go)
	{
		GameSound.Instance.Play("CommonConfirm");
	    // Any other object leaves itemID 0, which has no cost and is ignored.
	    uint itemID = 0;
		if (go == StartBtn1) {
			itemID = START_BUTTON_ITEM_ID_1;
		} else if (go == StartBtn10) {
			itemID = START_BUTTON_ITEM_ID_10;
		} else if (go == StartBtn50) {
			itemID = START_BUTTON_ITEM_ID_50;
		}
		OnStartButtonClickedLogic(itemID);
	}

	/// <summary>
	/// Shared by the start buttons and the play-again signal; the item ID is stored for result
	/// handling even when a check below returns early.
	/// </summary>
	private void OnStartButtonClickedLogic(uint itemID)
    {
        if (StartBtnClicked) return;
        buffClickReqItemID = itemID;
		if (DebugMode)
		{
			startRotate();
			return;
		}
		var cost = getCost(buffClickReqItemID);
        // Unpriced items are ignored.
        if (0 == cost)
			return;
		// A free daily single draw spins at once and requests the activity prize without a
		// purchase.
		if (itemID == START_BUTTON_ITEM_ID_1 && isFreeCost())
		{
		    startRotate();
			GameSvrLogic.Instance().ReqActivityPrize(32, new int[] {1}, false);
			return;
		}
		var info = DataReader.GetInstance().GetPocketPlayerInfo();
		int costType = getCostType(buffClickReqItemID);
        // Type 1 checks diamonds and type 2 checks coins; a shortfall opens a tip dialog leading
        // to recharge or gold exchange instead of buying.
        if (costType == 1)
		{
			if (info.iDiamond < cost)
			{
				new ConfirmPanel().ShowPanel(() =>
				{
                    OnAddDiamonClick(null);
				}, SHOW_TYPE.Tip, PAY_TYPE.DIAMOND, string.Empty, 0, string.Empty);
				return;
			}
		} else if (costType == 2)
		{
			if (info.llCoin64 < cost)
			{
				new ConfirmPanel().ShowPanel(OnExchangeGold, SHOW_TYPE.Tip, PAY_TYPE.GOLD, string.Empty, 0,
					string.Empty);
				return;
			}
		}
		// Only a single draw spins; 10 and 50 draws just buy and wait for their result.
		if (buffClickReqItemID == START_BUTTON_ITEM_ID_1)
		{
		    startRotate();
		}
		GameSvrLogic.Instance().BuyGoods(itemID, 1, ENUM_ITEM_TYPE.ACTIVITY_ITEM);
	}

    private void OnExchangeGold()
    {
        // With no diamonds to exchange, the recharge flow opens instead.
        if (DataReader.GetInstance().GetPocketPlayerInfo().iDiamond <= 0)
        {
            OnAddDiamonClick(null);
            return;
        }
        AddRechargeAndExchangeUI();
        ShowMarketSignal.Dispatch(1);
    }

    private void RequestBallInfo()
    {
        GameSvrLogic.Instance().ReqWheelBallInfo(OnBallInfoCallback);
    }

    private void OnBallInfoCallback(CRspWheelSvrFetchPlayerBallInfoPara para)
    {
        if (null == para)
            return;
        if (para.iResult != 0)
            return;
        // Kept for checkHistory, which marks history rows for rounds listed here.
        historyRoundList = para.stHistRoundInfo;
        var stCurRoundBallInfo = para.stCurRoundBallInfo;
        var stCurRoundBallInfo1 = stCurRoundBallInfo;
        short count = stCurRoundBallInfo1.nBallCount;
        short[] balls = stCurRoundBallInfo1.BallSeqs;
        List<int> showBalls = new List<int>();
        for (int i = 0; i < count; i++)
        {
            showBalls.Add((int)balls[i]);
        }
        // Sorts in descending order of ball number.
        showBalls.Sort((x, y) => y - x);
        int idx = 0;
        for (; idx<count; idx++)
        {
            GameObject ballObj;
            if (ballNumPool.Count > idx)
            {
                ballObj = ballNumPool[idx];
            }
            else
            {
                ballObj = Instantiate(AllBallItem) as GameObject;
                UiUtil.AddToParent(ballObj, AllBallItem.transform.parent);
                ballNumPool.Add(ballObj);
            }
            var label = ballObj.GetComponent<UILabel>();
            ballObj.SetActive(true);
            var ballNum = showBalls[idx];
            // Zero-padded to 8 digits, so ball 1234 shows as 00001234; the same text is used as
            // the object name.
            var name = string.Format("{0:D8}", ballNum);
            if (null != label)
            {
                label.text = name;
            }
            ballObj.name = name;
        }
        // Pooled objects past the current count are hidden; for example, 5 pooled objects and 3
        // balls hides indices 3 and 4.
        for (int i = ballNumPool.Count; idx < i; idx++)
        {
            ballNumPool[idx].SetActive(false);
        }
    }
    private void RequestRoundInfo()
    {
        // Cancels any pending poll, so only one is scheduled at a time.
        CancelInvoke("RequestRoundInfo");
        if (StartBtnClicked)
        {//旋转过程中不更新数据
            // While spinning, the poll is retried after the last sync interval instead; before the
            // first response that interval is 0, so the retry has no delay.
            Invoke("RequestRoundInfo", _nSyncInterval);
            return;
        }
        GameSvrLogic.Instance().ReqWheelRoundInfo(OnRoundInfoCallback);
    }
    private void OnRoundInfoCallback(CRspWheelSvrFetchRoundInfoPara para)
    {
        if (null == para)
        {
            return;
        }
        if (para.iResult != 0)
            return;
        var cm = ConfigManager.GetInstance();
        // A new round ID shows the title effect, which is hidden after 8 seconds.
        if (_currentRound != para.ullCurRoundID)
        {
            _currentRound = para.ullCurRoundID;
            if (RoundTitleEffectObj)
                RoundTitleEffectObj.SetActive(true);
            Invoke("hideTitleEffectObj", 8);
        }

		CurrentTitleLabel.text = cm.GetLanguage("#91004", _currentRound);

        CurrentConditionLabel.text = cm.GetLanguage("#91007", para.iCurPlayerCount);
        int current = para.iCurBallCount;
        int max = para.iMaxBallCount;
        // Example: 30 of 120 balls gives 0.25, the label 30/120 and 90 still needed.
        ProgressBar.value = ((float) current)/max;
        ProgressLabel.text = string.Format("{0}/{1}", current, max);
        NeedLabel.text = cm.GetLanguage("#91005", max - current);
        _myBallCount = para.iMyBallCount;
        MyBallNumLabel.text = cm.GetLanguage("#91006", _myBallCount);
        CurrentRewardLabel.text = string.Format("{0}金币",
            PlayerDataUtil.GetItemCountString(para.iCoinRewardCount, true));
        // Schedules the next poll with the interval the server sent, so polling continues until
        // Destory cancels it.
        _nSyncInterval = para.nSyncInterval;
        Invoke("RequestRoundInfo", _nSyncInterval);
    }

    /// <summary>
    /// Linear search of the player's history rounds; it returns false before any ball info arrives.
    /// </summary>
    public bool checkHistory(ulong roundID)
    {
        if (null == historyRoundList)
            return false;
        int count = historyRoundList.nCount;
        for (int i = 0; i < count; i++)
        {
            var info = historyRoundList.astRoundList[i];
            if (info.ullRoundID == roundID)
            {
                return true;
            }
        }
        return false;
    }
	public void UpdateUserInfo()
	{
        // Shows the balance in the single draw's currency; other cost types leave the label
        // unchanged and give an empty icon.
        int mainCostType=getCostType(START_BUTTON_ITEM_ID_1);
		var pocketPlayer = DataReader.GetInstance().GetPocketPlayerInfo();
        if (mainCostType == 2)
        {
            CostTypeLabel.text = PlayerDataUtil.GetItemCountString(pocketPlayer.llCoin64);
        } else if (mainCostType == 1)
        {
            CostTypeLabel.text = PlayerDataUtil.GetItemCountString(pocketPlayer.iDiamond);
        }
        CostTypeSprite.spriteName = getCostTypeSpriteName(mainCostType);
	}

    /// <summary>
    /// Free mode centers the main part and hides the side panels; paid mode shifts it to x -100 and
    /// shows them.
    /// </summary>
    private void updatePosition()
    {
        LeftPanel.SetActive(!_openInFree);
        RightPanel.SetActive(!_openInFree);
        var trans = MainGameObj.transform;
        Vector3 pos = trans.localPosition;
        pos.x = _openInFree ? 0 : -100;
        trans.localPosition = pos;
    }

    private void updateCost()
    {
        CostLabel1.text = getCost(START_BUTTON_ITEM_ID_1).ToString();
        CostLabel10.text = getCost(START_BUTTON_ITEM_ID_10).ToString();
        CostLabel50.text = getCost(START_BUTTON_ITEM_ID_50).ToString();
        CostType1.spriteName = getCostTypeSpriteName(getCostType(START_BUTTON_ITEM_ID_1));
        CostType10.spriteName = getCostTypeSpriteName(getCostType(START_BUTTON_ITEM_ID_10));
        CostType50.spriteName = getCostTypeSpriteName(getCostType(START_BUTTON_ITEM_ID_50));
    }

    /// <summary>
    /// Unknown types give an empty sprite name.
    /// </summary>
    private string getCostTypeSpriteName(int costType)
    {
        switch (costType)
        {
            case 1:
                return "Diamond_Icon_44x44";
            case 2:
                return "Coin_Icon_44x44";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Free when the server date differs from the last free draw's date; for example, a last free
    /// draw at 23:00 and now 00:05 the next day is free.
    /// </summary>
    private bool isFreeCost()
    {
        DateTime now = TimeHelper.ServerTime();
        bool a = now.Date != _lastFreeTime.Date;
        return a;
    }

    /// <summary>
    /// Free mode uses btn01 and hides the single-draw price.
    /// </summary>
    private void updateStartButton()
    {
        var main = StartBtn1.GetComponent<UIButton>();
        main.normalSprite = _openInFree ? "btn01" : "btn02";
        CostLabel1.gameObject.SetActive(!_openInFree);
    }

    public void ShowTutorial()
    {

        if (RuleBtn)
        {
            Vector3 ruleBtnPos = RuleBtn.transform.position;
        }
    }
	/// <summary>
	/// Receives a draw result. Multi draws show their prizes at once; a single draw sets the stop
	/// slot and stops the spin no earlier than RotateMinTime seconds after it began.
	/// </summary>
	public void ShowOtherAward(List<CPrizeItem> awards, int stopIndex)
	{
		buffAwards = awards;
	    if (buffClickReqItemID != START_BUTTON_ITEM_ID_1)
	    {
	        StartBtnClicked = false;
	        DelayShowOtherAward();
	        return;
	    }
        _targetIndex = GetTargetIndex(stopIndex);
        if (WheelGameObject)
        {
            DateTime now = DateTime.Now;
            var subtime = (now - _rotateStartTime);
            _waitForGetEffect = true;
            // The eased stop now leads to StopWheelEffect, and _waitForGetEffect keeps
            // errorStopRotateCallback from resetting the panel.
            _tweenCallback = StopWheelEffect;
            if (subtime.TotalSeconds < RotateMinTime)
            {
                // Example: after 1.2 s of spinning with RotateMinTime 3, the stop is scheduled in
                // 1.8 s.
                Invoke("StopRotate", (float)(RotateMinTime-subtime.TotalSeconds));
            }
            else
            {
                StopRotate();
            }
        }
	}
    private int GetTargetIndex(int stopId)
    {
        // Slot names are numeric config IDs set in Initialize and ChangeWheelItem; an unknown stop
        // ID is logged and slot 0 is used.
        var index = _itemList.FindIndex((item) => Int32.Parse(item.name) == stopId);
        if (index < 0)
        {
            Log.D(ELogTag.Wheel, "Stop ID is error!");
            return 0;
        }
        return index;
    }
	/// <summary>
	/// Frees the buttons and shows the prizes; after a free draw it also switches to the paid
	/// layout.
	/// </summary>
	private void handleShowReward()
	{
        StartBtnClicked = false;
        DelayShowOtherAward();
        if (_openInFree)
        {
            _openInFree = false;
            showFullView();
        }
	}

    private void DelayShowOtherAward()
    {
        // The award dialog's callback restores the idle wheel effect; round and ball data are
        // refreshed right away.
        MessageManager.GetInstance().AwardMsg(buffAwards, null, "领取成功", () =>
        {
            if(null!=WheelNormalEffectObj)
                WheelNormalEffectObj.SetActive(true);
        }, false, (int)buffClickReqItemID);
        RequestRoundInfo();
        RequestBallInfo();
    }

    /// <summary>
    /// Picks the effect for the draw size; an unknown ID keeps the previous object. The effect is
    /// hidden after 4 seconds.
    /// </summary>
    private void PlayEffectBall()
    {
        if(buffClickReqItemID== START_BUTTON_ITEM_ID_1)
        {
            _curEffectBallObj = WheelEffectBallObj;
        }
        else if (buffClickReqItemID == START_BUTTON_ITEM_ID_10)
        {
            _curEffectBallObj = WheelEffect10BallObj;
        }
        else if (buffClickReqItemID == START_BUTTON_ITEM_ID_50)
        {
            _curEffectBallObj = WheelEffect50BallObj;
        }
        if(_curEffectBallObj)
            _curEffectBallObj.SetActive(true);
        Invoke("hideBallEffectObj", 4);
    }

    /// <summary>
    /// Stores the rows, shows the empty label when there are none, and rebuilds the grid.
    /// </summary>
    public void UpdateHistory(CWheelSvrHistoryRoundInfo[] infos)
    {
        historyInfos = infos;
        if(null!=NoHistoryLabel)
            NoHistoryLabel.gameObject.SetActive(GetCellCount()==0);
        historyGridView.ResetUI();
    }

    /// <summary>
    /// Missing data or an out-of-range index gives null, which CellForIndex skips.
    /// </summary>
    public CWheelSvrHistoryRoundInfo getItem(int index)
    {
        if (historyInfos == null || index<0 || index>= historyInfos.Length)
            return null;
        return historyInfos[index];
    }
    #region IReusableGrid methods
    public int GetCellCount()
    {
        return historyInfos == null ? 0 : historyInfos.Length;
    }

    /// <summary>
    /// Fixed size of every cell, passed to the grid view.
    /// </summary>
    public int GetCellSize()
    {
        return 180;
    }

    /// <summary>
    /// Creates a cell from the WheelWinnerInfo prefab only when the grid has none to reuse, then
    /// fills it for the given index.
    /// </summary>
    public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
    {
        WheelHistoryPanel historyPanel = null;
        bool isCreate = false;
        if (null == reusable)
        {
            isCreate = true;
            Asset winnerInfoAsset = AssetManager.GetInstance().LoadAsset("WheelWinnerInfo", eAssetType.UIPrefab);
            if (null != winnerInfoAsset)
            {
                GameObject info = winnerInfoAsset.Instantiate() as GameObject;
                reusable = info;
            }
        }
        if (null != reusable)
        {
            historyPanel = reusable.GetComponent<WheelHistoryPanel>();
        }
        if (null != historyPanel)
        {
            if (isCreate)
            {
                // The handler is attached once per created cell and reads historyPanel.Info when
                // clicked rather than when created.
                UIEventListener.Get(historyPanel.HeadTex.gameObject).onClick = go =>
                {
                    ShowUserProfileSignal.Dispatch(historyPanel.Info.dwLuckyUin);
                };
            }
            var info = getItem(index);
            // The second argument marks whether the round is in the player's own history.
            if (null!=info)
                historyPanel.UpdateInfo(info, checkHistory(info.ullRoundID));
        }
        return reusable;
    }
    #endregion
    
}
