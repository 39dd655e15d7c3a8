/*
 * Builds and runs the home-scene menu. init finds the ground objects, instantiates the menu prefab
 * under the UI root, caches its children by path, wires click handlers and signal forwarding, and
 * then plays the slide-in animations. Most user actions leave the class as OpsSignal dispatches of
 * a command string and an int. Other screens are created on demand as components on named
 * GameObjects under "GlobalObject". The left rank panel's expanded and animating flags are shared
 * between setRankDetailShowed and the tween-finished callback showRankAnimation.
 * ShowSelectRoomView and OnClickChoiceRoomBackHome swap the home view and the room-selection view
 * and keep GameState's current mode in step; OnDestroy removes the listeners and timers and
 * destroys the tracked objects.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using System;
using System.Text;
using Apollo;
using Pocket;
using blackjack.se.tencent.com;

using System.Xml;
using System.IO;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com{
	/// <summary>
	/// Almost every field is filled by init. Many public methods dereference these fields directly,
	/// so init must have run to completion, with the menu prefab loaded, before any update, show or
	/// open method is called.
	/// </summary>
	public class HomeSceneUI : View 
    {
        /// <summary>
        /// Durations for the staggered slide-in in RightMenuShow. The first active play-mode child
        /// slides for 0.4s and each later active child takes 0.2s longer: with three active
        /// children that is 0.4, 0.6 and 0.8s. The 0.2 value is also the scale-up time of the More
        /// button group.
        /// </summary>
        private const float RIGHT_MENU_MIN_TIME = .4f;
        private const float RIGHT_MUNU_INTERVAL_TIME = .2f;

		private GameObject _leftPersonInfo;
        private UISprite _qqVipSprite;
        private UISprite _qqVipSpriteRoom;

        private GameObject _homeSceneUI;
        private GameObject _groundRoot;
        private GameObject _groundBackGround;

        private GameObject rankDetailInfo;
        private GameObject leftRankInfo;
        private GameObject rightMenuInfo;

        //choice 房间选择
        private GameObject choiceRoomPanel;
        private GameObject choiceRoomTopInfo;
        private GameObject choiceRoomBackBtn;
        private GameObject choiceRoomDiamond;
        private GameObject choiceRoomTicket;
        private GameObject buyTicketBtn;

        private GameObject MailUnreadIcon;
        private Animation MailUnreadIconJump;
        private GameObject FriendGiftIcon;
        private Animation FriendGiftIconJump;
        private GameObject MissionCompleteIcon;
        private Animation MissionCompleteIconJump;
        private GameObject AchievementCompleteIcon;
        private Animation AchievementCompleteIconJump;
        private GameObject SignInGiftIcon;
        private Animation SignInGiftIconJump;
        private GameObject ActivityIcon;
        private Animation ActivityIconJump;
        private GameObject _backpackMark;




		private GameObject _leftTopInfoRoot;
		private GameObject _rightTopInfoRoot;
		private GameObject _bottomMenuRoot;
		private GameObject _rightMenuRoot;
		private GameObject _leftRankInfoRoot;

        private GameObject _playMode;
        private GameObject _classicModeBtn;
        private GameObject _blackJackModeBtnRoot;
        private GameObject _blackJackModeBtn;
        private GameObject _HundrenModeBtn;
        private GameObject _stuffyBrandModeBtn;
        private GameObject _classicModeLock;
        private GameObject _blackJackModeLock;
        private GameObject _HundrenModeLock;
        private GameObject _stuffyBrandModeLock;
		private GameObject _backpackButton;
        private GameObject accountSwitchUI;

        private GameObject _bettingBubble;
        private GameObject _ShopCityBtn;
        private GameObject _MoreBtnGroup;
        private GameObject SignInBtn;
        /// <summary>
        /// Expanded state of the left rank panel; it starts collapsed. _rankAnimating is set while
        /// the width tween runs and is cleared in showRankAnimation. While it is true,
        /// setRankDetailShowed ignores every request, so the panel cannot be toggled halfway
        /// through an animation.
        /// </summary>
        private bool _rankDetialShowed = false;
        private bool _rankAnimating = false;

        /// <summary>
        /// Effect objects that showRankAnimation shows only while the rank panel is collapsed and
        /// effects are enabled; setRankDetailShowed hides them as soon as an expansion starts.
        /// </summary>
        private List<GameObject> _rankEffectObjects = new List<GameObject>();

        private ReusableGridView _rankGridView;
        private HomeSceneRankHandler _homeSceneRankHandler;
        private UISprite _rankBgSprite;
        private UISprite _shrinkRankBtnSprite;
        private GameObject _QQVIPIntroBtn;
        private GameObject _QQbuluoBtn;
        private GameObject _StartPlatform;
        private UIGrid _rightBtnGrid;

        private bool _isLotteryActive;
        /// <summary>
        /// Passed as the second argument of SigOpenUI every time OpenUI runs, so set it before
        /// calling OpenUI when the opened UI needs it.
        /// </summary>
        public string _lotteryCue;
        private GameObject marketReadIcon;
        private bool bWaidEnterGame;
        private GameObject _rankTitleBg;
        private UILabel _rankTipLabel;
        private UIScrollView _rankScrollView;
        private UISprite _rankTitleSprite;
        private GameObject _modePlayer;
        private GameObject xin;
        private TweenWidth _rankBgSpriteTweenWidth;
        private TweenAlpha _rankScrollViewTweenAlpha;
        private TweenAlpha _rankTitleBgTweenAlpha;
        private TweenAlpha _rankTitleSpriteTweenAlpha;
        /// <summary>
        /// Set once the backpack mark has been shown, which limits UpdateBackpackSign to showing
        /// the mark once per instance; OpenPackage uses it to decide whether the mark needs hiding
        /// again.
        /// </summary>
        private bool hasBackPackTutorMarkshow;
        /// <summary>
        /// Gates OnUIClose: while it is false, UI-close callbacks do nothing. init sets it to
        /// false, and it is cleared again when the activity popup closes during the chain OnUIClose
        /// drives.
        /// </summary>
        public bool firstlogin;
        private GameObject _diamondInfoRoot;
        private GameObject _sliverInfoRoot;
        private UILabel _sliverCoinLabel;
        /// <summary>
        /// Static handle set at the very start of init, before the prefab is checked, so it points
        /// at this instance even when init returns early. OnClickGameModeBtn dispatches its
        /// OpsSignal through it.
        /// </summary>
        public static HomeSceneUI Instacne;
        /// <summary>
        /// Passed by reference to the skill-view trigger when the forced classic-mode tutorial
        /// starts, so that call can store the sequence it creates here.
        /// </summary>
        public static Flux.FSequence Sequence = null;

        private bool m_bFirstSessionProtocol = true;
        /// <summary>
        /// Objects created by ShowOnlineRewardUI and OpenUI. OnDestroy destroys every non-null
        /// entry; panels created by the other Open methods are not added and so are not destroyed
        /// here.
        /// </summary>
        private List<GameObject> _openedUIList = new List<GameObject>();

        public Signal clickSignal = new Signal();
        public Signal<int> activityPopupSignal = new Signal<int>();
        /// <summary>
        /// Main outgoing channel: a command string such as "Show MarketUI" or "BackHome" plus an
        /// int argument, which is the market tab for "Show MarketUI" and 0 elsewhere.
        /// </summary>
        public Signal<string,int> OpsSignal = new Signal<string, int>();
        public Signal openSignIn = new Signal();
        public Signal<ulong> actionButtonClickedSignal = new Signal<ulong>();
        public Signal<uint> HeadClickedSignal = new Signal<uint>();
        /// <summary>
        /// Raised by RequestOnlineNum after the cached online counts have been painted; the answer
        /// comes back through ResponeOnlineNum.
        /// </summary>
        public Signal<ulong,int[],int[]> RequestOnlineNumSignal = new Signal<ulong,int[],int[]>();
        public Signal<int> FastBuyGold = new Signal<int>();
        public Signal<int> OpenMarket = new Signal<int>();

        [Inject]
        public IFriendModel FriendModel { get; set; }

        [Inject]
        public IRankModel RankModel { get; set; }

        [Inject]
        public SignalOpenUI SigOpenUI { get; set; }
        [Inject]
        public BroadcastSwitchUISignal broadcastSwitchUISignal { get; set; }

        [Inject]
        public IActivityModel ActivityModel { get; set; }

        [Inject]
        public ILuck25Model Luck25Model { get; set; }

        [Inject]
        public IPlayerModel PlayerModel { get; set; }

        [Inject]
        public BuyingItemsSignal BuyingItemsSignal { get; set; }

        [Inject]
        public RspDaySignInSignal rspDaySignInSignal { get; set; }

        /// <summary>
        /// Runs the whole setup in order: ground objects, prefab load, cached references and
        /// handlers per section, the initial show animations and red dots, theme, offline defaults,
        /// optional switch to room selection, tutorial entry, and a delayed preload broadcast. When
        /// the prefab cannot be loaded the method returns after the ground lookups, leaving the
        /// menu fields null.
        /// </summary>
        internal void init()
        {
            GameObject uiRoot = GameObject.Find("UI Root");
            Instacne = this;
            firstlogin = false;

            GameObject groundRoot = GameObject.Find("GlobalObject/GroundUIRoot");

            // The character backdrop is shown on the home view and hidden by ShowSelectRoomView;
            // LoadTheme may later replace this reference by ref.
            _modePlayer = groundRoot.transform.Find("char_bg").gameObject; 
            _modePlayer.SetActive(true);

            xin = _modePlayer.transform.Find("girl/effect_xin").gameObject;
            xin.SetActive(false);
            // The click goes to OnGirlClick with the "girl" object as sender, which is also the
            // parent AutoHide later searches for the effect.
            UIEventListener.Get(_modePlayer.transform.Find("girl").gameObject).onClick = OnGirlClick;

            _groundBackGround = groundRoot.transform.Find("Background").gameObject;

            Asset asset = AssetManager.GetInstance().LoadAsset("HomeSceneMenu", eAssetType.UIPrefab);
            if(asset == null || asset.Value == null)
                return;

            // Instantiate returns an Object, so the as-cast yields null for a non-GameObject
            // asset, and then nothing else in init runs.
            GameObject uiGo = UnityEngine.Object.Instantiate(asset.Value) as GameObject;
            if(uiGo != null)
            {
                SceneManager.GetInstance().AddDelayDestroy(uiRoot);       
                // Paired with the RemoveListener in OnDestroy; both must name the same event and
                // handler or the messenger keeps a reference to a destroyed view.
                Messenger<bool>.AddListener("Event22", OnLeftAndRightMenuVisible);
                uiGo.name = "HomeSceneMenu";
                _homeSceneUI = uiGo;
                _groundRoot = groundRoot;
                // Setting transform.parent keeps the world scale, which changes the local scale
                // under a scaled UI root. Resetting it to one makes the menu take on the root's
                // scale.
                uiGo.transform.parent = uiRoot.transform;
                uiGo.transform.localScale = new Vector3(1,1,1);

                //玩法
                _playMode = uiGo.transform.Find("RightMenu/RightMenuRoot/PlayMode").gameObject;
                _blackJackModeBtnRoot = _playMode.transform.FindChild("BlackJackModeBtnRoot").gameObject;
                _blackJackModeBtn = _playMode.transform.FindChild("BlackJackModeBtnRoot/BlackJackModeBtn").gameObject;
                _stuffyBrandModeBtn = _playMode.transform.FindChild("OtherModeBtn").gameObject;
                _classicModeBtn = _playMode.transform.FindChild("Other/ClassicModeBtn").gameObject;
                _HundrenModeBtn = _playMode.transform.FindChild("Other/HundrenModeBtn").gameObject;
                // The button is hidden only when the mode state is 2. A state of 1 keeps it
                // visible but shows its lock in CheckPlayBtnState, and OnClickGameModeBtn lets the
                // player in only when the state is 0.
                _HundrenModeBtn.SetActive(!(ClientPkgSync.Instance().gameModeCfg.byHundrenModeState == 2));
                _classicModeLock = _classicModeBtn.transform.FindChild("Sprite/Text/Lock").gameObject;
                _blackJackModeLock = _blackJackModeBtn.transform.FindChild("Sprite/Text/Lock").gameObject;
                _HundrenModeLock = _HundrenModeBtn.transform.FindChild("Sprite/Text/Lock").gameObject;
                _stuffyBrandModeLock = _stuffyBrandModeBtn.transform.FindChild("Sprite/Text/Lock").gameObject;

                // All four mode buttons share one handler, which tells them apart by comparing the
                // sender with these cached references, so the fields must be assigned before any
                // click can arrive.
                UIEventListener.Get(_classicModeBtn).onClick = OnClickGameModeBtn;
                UIEventListener.Get(_blackJackModeBtn).onClick = OnClickGameModeBtn;
                UIEventListener.Get(_HundrenModeBtn).onClick = OnClickGameModeBtn;
                UIEventListener.Get(_stuffyBrandModeBtn).onClick = OnClickGameModeBtn;     

                //左侧排行榜界面
                rankDetailInfo = uiGo.transform.Find("LeftRankInfo/LeftRankInfoRoot/DetailInfo").gameObject;

                //左侧人物
                _qqVipSprite = uiGo.transform.Find("LeftTopInfo/LeftTopInfoRoot/QQVIP").gameObject.GetComponent<UISprite>();
                _qqVipSprite.gameObject.SetActive(false);
                SignInBtn = uiGo.transform.Find("LeftTopInfo/LeftTopInfoRoot/SignInBtn").gameObject;
                UIEventListener.Get(SignInBtn).onClick = delegate(GameObject go){ OpenSigninPanel(); };
                SignInGiftIcon = SignInBtn.transform.Find("MsgSign").gameObject;


                //房间选择界面
                _qqVipSpriteRoom = uiGo.transform.Find("ChoiceRoom/TopInfo/PersonInfo/QQVIP").gameObject.GetComponent<UISprite>();
                _qqVipSpriteRoom.gameObject.SetActive(false);

                //右上按钮
                _rightBtnGrid = uiGo.transform.Find("RightTopInfo/RightTopInfoRoot/RightBtnGrid").GetComponent<UIGrid>();
                _QQVIPIntroBtn = _rightBtnGrid.transform.Find("QQVIPIntroBtn").gameObject;
                _QQbuluoBtn = _rightBtnGrid.transform.Find("QQbuluoBtn").gameObject;
                _StartPlatform = _rightBtnGrid.transform.Find("StartPlatformBtn").gameObject;

                // These right-top buttons start hidden. LeftTopInfoShow hides them again for one
                // login mode and repositions the grid so the remaining buttons close the gaps.
                _QQVIPIntroBtn.SetActive(false);
                _QQbuluoBtn.SetActive(false);
                _StartPlatform.SetActive(false);

                //在线奖励箱子
                if(GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_NONE)
                {
                    ShowOnlineRewardUI();
                }

                //排行榜开数指示
                Transform rankDetailInfoTransform = rankDetailInfo.transform;
                Transform shrinkRankBtnTransform = rankDetailInfoTransform.Find("ShrinkRankBtn");
                _shrinkRankBtnSprite = shrinkRankBtnTransform.GetComponent<UISprite>();
                Transform shrinkRankBtnButtonTransform = shrinkRankBtnTransform.Find("Button");
                UIButton shrinkRankBtn = shrinkRankBtnButtonTransform.GetComponent<UIButton>();
                // The shrink button toggles the panel through OnClickShrinkRankBtn; in offline
                // mode it is disabled, so the panel stays in its starting collapsed state.
                EventDelegate.Add(shrinkRankBtn.onClick, OnClickShrinkRankBtn);
                if(GameInfo.Instance().LoginMode == LoginMode.OFFLINE)
                {
                    shrinkRankBtn.isEnabled = false;
                }

                Transform rankBgTransform = rankDetailInfoTransform.Find("RankBg");
                _rankBgSprite = rankBgTransform.GetComponent<UISprite>();
                _rankBgSpriteTweenWidth = rankBgTransform.GetComponent<TweenWidth>();
                // Every expand or collapse ends in showRankAnimation when this width tween
                // finishes; that callback clears _rankAnimating, so a tween that never finishes
                // leaves the panel locked against further toggles.
                EventDelegate.Add(_rankBgSpriteTweenWidth.onFinished, showRankAnimation);

                Transform rankScrollViewTransform = rankBgTransform.Find("MemberScrollView");
                _rankScrollView = rankScrollViewTransform.GetComponent<UIScrollView>();
                _rankScrollViewTweenAlpha = rankScrollViewTransform.GetComponent<TweenAlpha>();
                // The handler supplies the rank rows and turns its action and head callbacks into
                // this view's actionButtonClickedSignal and HeadClickedSignal. The rank type is
                // the configured hall rank ID cast to RankType.
                _homeSceneRankHandler = new HomeSceneRankHandler(FriendModel, actionButtonClicked, HeadClickCallBack, (RankType)GameConfig.HallRelaRankID);
                //更新一下界面看是否能不用开排行榜
                _homeSceneRankHandler.RankDetialShowed = _rankDetialShowed;
                // The reusable grid view takes its cells from the handler and is rebuilt with
                // UpdateGridView whenever the expanded state or the list order changes.
                _rankGridView = ReusableGridView.CreateReusableGridView(_rankScrollView, _homeSceneRankHandler, UIWidget.Pivot.Left);

                // The theme rank menu stays hidden until showRankAnimation finds the panel
                // expanded.
                HomeSceneThemeCtrl.Instance.ThemeLeftRankMenu.SetActive(false);

                _rankTitleBg = rankBgTransform.Find("TitleBg").gameObject;
                _rankTitleBgTweenAlpha = _rankTitleBg.GetComponent<TweenAlpha>();
                _rankTitleSprite = rankBgTransform.Find("TitleName").GetComponent<UISprite>();
                _rankTitleSpriteTweenAlpha = _rankTitleSprite.GetComponent<TweenAlpha>();

                accountSwitchUI = uiGo.transform.Find("LeftRankInfo/LeftRankInfoRoot/DetailInfo/AccountSwitchUI").gameObject;
                // Shown only for guest logins. setRankDetailShowed hides it for the duration of
                // each animation and showRankAnimation shows it again only when the panel is
                // expanded and the login is a guest.
                accountSwitchUI.SetActive(GameInfo.Instance().LoginMode == LoginMode.Guest);
                UIEventListener.Get(accountSwitchUI.transform.Find("SwitchBtn").gameObject).onClick = OnClickSwitchAccount;

                _rankTipLabel = rankBgTransform.Find("TipsLabel").GetComponent<UILabel>();
                _rankTipLabel.text = ConfigManager.GetInstance().GetLanguage("#00025");

                if(_rankDetialShowed)
                {
                    updateScrollViewPosition();
                }
                //显示活动图标
                ActivityIconCtrl.Instance.ShowActivity(!_rankDetialShowed);

                //初始化完成后，如果需要展开排行榜，执行展开动画
                showRankAnimation();
                _rankScrollView.ResetPosition();

                Log.D(ELogTag.Gift, "POSY: " + _rankScrollView.transform.position.y);

                leftRankInfo = uiGo.transform.Find("LeftRankInfo").gameObject;
                rightMenuInfo = uiGo.transform.Find("RightMenu").gameObject;
                
                //choice 房间
                choiceRoomPanel = uiGo.transform.Find("ChoiceRoom").gameObject;
                choiceRoomTopInfo = choiceRoomPanel.transform.Find("TopInfo").gameObject;
                choiceRoomBackBtn = uiGo.transform.Find("ChoiceRoom/TopInfo/BackHomeBtn").gameObject;
                UIEventListener.Get(choiceRoomBackBtn).onClick = OnClickChoiceRoomBackHome;
                // The room top bar stays hidden on the home view and is shown by
                // ShowSelectRoomView.
                choiceRoomTopInfo.SetActive(false);

                choiceRoomDiamond = choiceRoomPanel.transform.Find("TopRight/DiamondInfo").gameObject;
                // Default room currency display: diamonds visible, tickets hidden.
                // ShowSelectRoomView reverses this for stuffy-brand mode and
                // OnClickChoiceRoomBackHome restores it.
                choiceRoomDiamond.gameObject.SetActive(true);
                choiceRoomTicket = choiceRoomPanel.transform.Find("TopRight/TicketInfo").gameObject;
                choiceRoomTicket.gameObject.SetActive(false);
                buyTicketBtn = choiceRoomTicket.transform.Find("BuyTicketBtn").gameObject;
                UIEventListener.Get(buyTicketBtn).onClick = OnClickBuyTicket;

                ChoiceRoomPanel choicePanelControl = choiceRoomPanel.GetComponent<ChoiceRoomPanel>();
                choicePanelControl.InitView();
                
                //协议请求
                choicePanelControl.GetOnlineSignal.AddListener(RequestOnlineNum);  
                choicePanelControl.FastBuyGold.AddListener((int id)=>{FastBuyGold.Dispatch(id);});
                choicePanelControl.OpenMarket.AddListener((int tab)=>{OpenMarket.Dispatch(tab);});

                //底部按钮
                Transform btnContainer = uiGo.transform.Find("BottomMenu/BottomMenuRoot/Container");
                // Each child of the bottom container gets a press handler for its button effect
                // and a click handler. Both handlers switch on the GameObject name, so renaming a
                // button in the prefab silently disconnects it. In offline mode every child that
                // has a UIButton is disabled.
                for(int i = 0; i < btnContainer.childCount; ++i)
                {
                    GameObject child = btnContainer.GetChild(i).gameObject;
                    UIEventListener.Get(child).onPress = OnPressBottomBtn;
                    if (child.name == "ShopCityBtn")
                    {
                        _ShopCityBtn = child;
                    }
                    UIEventListener.Get(child).onClick = OnBottomButtonClick;
                    UIButton button = child.GetComponent<UIButton>();

                    if(GameInfo.Instance().LoginMode == LoginMode.OFFLINE && button != null)
                    {
                        child.GetComponent<UIButton>().isEnabled = false;
                    }

                    // The More button holds a hidden nested group. Its settings button is also
                    // routed to OnBottomButtonClick, where the "BtnGameSet" case handles it.
                    if(child.name == "MoreBtn")
                    {
                        _MoreBtnGroup = child.transform.Find("MoreBtnGroup").gameObject;
                        _MoreBtnGroup.SetActive(false);

                        GameObject _setBtn = _MoreBtnGroup.transform.Find("BtnGameSet").gameObject;
                        UIEventListener.Get(_setBtn).onClick = OnBottomButtonClick;
                    }
                }

                // Each red-dot icon is paired with the Animation on its parent button. RedIconJump
                // and the Update...Sign methods play or rewind these pairs together.
                MailUnreadIcon = btnContainer.Find("EmailBtn/MsgSign").gameObject;
                MailUnreadIconJump = MailUnreadIcon.transform.parent.GetComponent<Animation>();

                FriendGiftIcon = btnContainer.Find("FriendBtn/MsgSign").gameObject;
                FriendGiftIconJump = FriendGiftIcon.transform.parent.GetComponent<Animation>();

                MissionCompleteIcon = btnContainer.Find("MissionBtn/MsgSign").gameObject;
                MissionCompleteIconJump = MissionCompleteIcon.transform.parent.GetComponent<Animation>();

                AchievementCompleteIcon = btnContainer.Find("AhievementBtn/MsgSign").gameObject;
                AchievementCompleteIconJump = AchievementCompleteIcon.transform.parent.GetComponent<Animation>();

                ActivityIcon = btnContainer.Find("ActivityBtn/MsgSign").gameObject;
                ActivityIconJump = ActivityIcon.transform.parent.GetComponent<Animation>();

                marketReadIcon = btnContainer.Find("ShopCityBtn/MsgSign").gameObject;


                //右侧按钮
                _diamondInfoRoot = uiGo.transform.Find("RightTopInfo/RightTopInfoRoot/DiamondInfo").gameObject;
                _sliverInfoRoot = uiGo.transform.Find("RightTopInfo/RightTopInfoRoot/SliverInfo").gameObject;
                GameObject GoldBtn = uiGo.transform.Find("RightTopInfo/RightTopInfoRoot/GoldInfo/BuyGoldBtn").gameObject;
                GameObject DiamondBtn = uiGo.transform.Find("RightTopInfo/RightTopInfoRoot/DiamondInfo/BuyDiamondBtn").gameObject;


                //房间选择界面的加号按钮
                GameObject RoomGoldAdd = uiGo.transform.Find("ChoiceRoom/TopRight/GoldInfo/BuyGoldBtn").gameObject;
                GameObject RoomGemAdd = uiGo.transform.Find("ChoiceRoom/TopRight/DiamondInfo/BuyDiamondBtn").gameObject;
                GameObject RoomHeadSprite = uiGo.transform.Find("ChoiceRoom/TopInfo/PersonInfo/headQuanSprite").gameObject;
                
                UIEventListener.Get(GoldBtn).onClick = OnClickAddGold;
                UIEventListener.Get(DiamondBtn).onClick = OnClickAddDiamond;
                UIEventListener.Get(RoomGoldAdd).onClick = OnClickAddGold;
                UIEventListener.Get(RoomGemAdd).onClick = OnClickAddDiamond;
                UIEventListener.Get(RoomHeadSprite).onClick = OnClickUserProfile;

                if(GameInfo.Instance().LoginMode == LoginMode.OFFLINE)
                {
                    GoldBtn.GetComponent<UIButton>().isEnabled = false;
                    DiamondBtn.GetComponent<UIButton>().isEnabled = false;
                }

                //LeftTopInfo
                _leftPersonInfo = uiGo.transform.Find("LeftTopInfo").gameObject;
                if(GameInfo.Instance().LoginMode != LoginMode.OFFLINE)
                {
                    UIEventListener.Get(_leftPersonInfo.transform.Find("LeftTopInfoRoot/LeftTopBg").gameObject).onClick = OnClickUserProfile;
                }

                // UpdateUserInfo also refreshes the nickname and loads the head image only when
                // the URL is not empty.
                if (GameInfo.Instance().HeadUrl != null)
                {
                    UpdateUserInfo();
                }

                _leftTopInfoRoot = uiGo.transform.Find("LeftTopInfo/LeftTopInfoRoot").gameObject;
                _rightTopInfoRoot = uiGo.transform.Find("RightTopInfo/RightTopInfoRoot").gameObject;
                _bottomMenuRoot = uiGo.transform.Find("BottomMenu/BottomMenuRoot").gameObject;
                _rightMenuRoot = uiGo.transform.Find("RightMenu/RightMenuRoot").gameObject;
                _leftRankInfoRoot = uiGo.transform.Find("LeftRankInfo/LeftRankInfoRoot").gameObject;

                _leftPersonInfo.transform.Find("LeftTopInfoRoot/LabelName").GetComponent<UILabel>().text = "-";

                //开启显示
                LeftTopInfoShow(true);
                RightTopInfoShow(true);
                BottomMenuShow(true);
                RightMenuShow(true);
                LeftRankInfoShow(true);
                //刷新按钮小红点
                UpdateFriendButtonSign();
                UpdateMissionCompleteSign();
                UpdateBackpackSign(DataReader.GetInstance().GetStoreItemsByType(ITEM_TYPE.CUE));

                // Runs after _groundBackGround and _modePlayer are assigned because the active
                // theme may replace both references by ref.
                LoadTheme();

                // Offline there is no server player data, so a zeroed record fills the home and
                // room labels with 0 gold, 0 diamonds and the level for 0 experience.
                if(GameInfo.Instance().LoginMode == LoginMode.OFFLINE)
                {
                    CPocketPlayerInfo info = new CPocketPlayerInfo();
                    info.llCoin64 = 0;
                    info.iDiamond = 0;
                    info.iExp = 0;
                    UpdatePlayerData(info);
                }

                //如果当前是房间选择面板，则显示
                if(GameState.GetInstance().CurGameMode != HOME_GAME_MODE.HOMEMODE_NONE)
                {
					ShowSelectRoomView(GameState.GetInstance().CurGameMode);
                }
                
                UpdateActivitySign();

                //初始化商城的小红点
                ShowMarketMsgIcon();

                // Lock icons are set from the mode states and then recomputed from level
                // thresholds; see Update28LockState.
                CheckPlayBtnState();

                // Paired with the RemoveListener in OnDestroy.
                rspDaySignInSignal.AddListener(OnDaySignInRespon);

				// Both flags are cleared right after the entry is shown, so a later init does not
				// show the tutorial entry again.
				if(GameInfo.Instance().ShowTutorial)
				{
					TutorialManager.GetInstance().ShowTutorialEntry();
					GameInfo.Instance().IsNewRegisterPlayer = false;
					GameInfo.Instance().ShowTutorial = false;				
				}   

                // The preload broadcast is delayed by three seconds. OnDestroy broadcasts the same
                // event with false.
                StartCoroutine(CoGlobalPreload(3f));

                Log.I(ELogTag.League, "HomeSceneUI Show!{0}", Time.time);
            }
        }

        /// <summary>
        /// Waits, then broadcasts the event with true. Unity stops a coroutine when its GameObject
        /// is destroyed or deactivated, so if the view goes away within the delay the true
        /// broadcast never happens.
        /// </summary>
        private IEnumerator CoGlobalPreload(float timeDelay)
        {
            yield return new WaitForSeconds(timeDelay);

            Messenger<bool>.Broadcast("Event_10000", true);

            yield return null;
        }
          

        /// <summary>
        /// Creates the reward-box object once and tracks it for destruction in OnDestroy. When an
        /// object of that name already exists under GlobalObject nothing happens, so OpenUI is not
        /// called again.
        /// </summary>
        private void ShowOnlineRewardUI()
        {
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.FindChild("ActOnlineRewardBoxUI") == null)
            {
                GameObject orbObj = new GameObject();
                orbObj.name = "ActOnlineRewardBoxUI";
                orbObj.transform.parent = globalObjTrans;
                orbObj.AddComponent<ActOnlineRewardBoxUI>();
                _openedUIList.Add(orbObj);

                ActOnlineRewardBoxUI.instacne.OpenUI(ActOnlineRewardBoxUI.ORBSceneType.HOMESCENE);
            }
        }

        /// <summary>
        /// The effect is started only when it is hidden, so repeated taps during the 1.4s window do
        /// not start more hide coroutines.
        /// </summary>
        private void OnGirlClick(GameObject go)
        {
            if(!xin.activeSelf)
            {
                xin.SetActive(true);
                StartCoroutine(AutoHide(go, 1.4f));
            }
		}

        /// <summary>
        /// Finds the effect under the clicked object by name; for the "girl" sender this is the
        /// same object that xin references.
        /// </summary>
        private IEnumerator AutoHide(GameObject go, float delay)
        {
            yield return new WaitForSeconds(delay);
            go.transform.Find("effect_xin").gameObject.SetActive(false);
        }
        /// <summary>
        /// Maps a mode number onto the matching button and reuses the click handler, so the state,
        /// level and tutorial checks all apply. LUCK25 maps to the classic button; any other value
        /// is ignored.
        /// </summary>
        public void OnChoseMode(int mode)
        {
            if ((int)HOME_GAME_MODE.HOMEMODE_BLACKJACK == mode)
            {
                OnClickGameModeBtn(_blackJackModeBtn);
            }
            else if ((int)HOME_GAME_MODE.HOMEMODE_LUCK25 == mode)
            {
                OnClickGameModeBtn(_classicModeBtn);
            }
            else if ((int)HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND == mode)
            {
                OnClickGameModeBtn(_stuffyBrandModeBtn);
            }
            else if ((int)HOME_GAME_MODE.HOMEMODE_HUNDREN == mode)
            {
                OnClickGameModeBtn(_HundrenModeBtn);
            }
            else
            {
            }
        }
        public void OnPlayerLevelUp(uint oldLvl,int newLvl)
        {

        }

        /// <summary>
        /// Reads the theme config XML and applies the first Theme whose StartTime/EndTime window
        /// contains the current time stamp, as judged by JudgeTheTime returning a positive value.
        /// Themes without both attributes are skipped. A theme that is out of window clears the
        /// theme atlas and rank-coin name. Example: themes A (expired) and B (current) are
        /// processed as A clears, then B applies and the loop stops. If none is current, the values
        /// stay cleared.
        /// </summary>
        private void LoadTheme()
        {
            Asset asset = AssetManager.GetInstance().LoadAsset("HomeSceneCfg", eAssetType.Config);
            if (asset == null || asset.Value == null)
                return;

            TextAsset xml = asset.Value as TextAsset;
            if (xml == null)
                return;

            // The config text is read through a StringReader because it comes from a TextAsset in
            // memory, not from a file path.
            XmlReader xmlReader = XmlReader.Create(new StringReader(xml.text));
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.Load(xmlReader);

            XmlNode themesNode = xmlDoc.SelectSingleNode("Themes");
            if (themesNode == null)
                return;

            XmlNodeList themeNodeList = themesNode.SelectNodes("Theme");
            if (themeNodeList == null)
                return;

            for (int i = 0; i < themeNodeList.Count; ++i)
            {
                XmlNode themeNode = themeNodeList[i];
                if(themeNode != null && themeNode.Attributes != null && themeNode.Attributes["StartTime"] != null && themeNode.Attributes["EndTime"] != null)
                {
                    string time_start = themeNode.Attributes["StartTime"].Value;
                    string time_end = themeNode.Attributes["EndTime"].Value;

                    int nowDateTime = TimeHelper.GetNowDateTimeStamp();
                    if (TimeHelper.JudgeTheTime(time_start, time_end, nowDateTime) > 0)
                    {                   
                        ThemeUtils.ParseBackGroundNode(themeNode.SelectSingleNode("BackGround"), ref _groundBackGround);
                        ThemeUtils.ParseRoleNode(themeNode.SelectSingleNode("Role"), ref _modePlayer);
                        ThemeUtils.ParseThemeAtlasNode(themeNode.SelectSingleNode("ThemeAtlas"));
                        ThemeUtils.ParseRankSendCoinNode(themeNode.SelectSingleNode("RankSendCoin"));
                        break;
                    }
                    else
                    {
                        ThemeUtils.ThemeAtlas = null;
                        ThemeUtils.RankSendCoinName = null;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the market dot when any index is flagged 1 in the tips array and not 1 in the read
        /// array. Example: tips [1,0,1] and read [1,0,0] show the dot because of the last index.
        /// The loop runs over the read array's length.
        /// </summary>
        private void ShowMarketMsgIcon()
        {
            if (marketReadIcon == null)
            {
                return;
            }
            marketReadIcon.SetActive(false);
            byte[] AllArray = MarketDataManager.GetInstance().TipsArray;
            byte[] ReadArray = MarketDataManager.GetInstance().TipsReadArray;
            for (int i = 0; i < ReadArray.Length; i++)
            {
                if (AllArray[i] == 1 && ReadArray[i] != 1)
                {
                    marketReadIcon.SetActive(true);
                    break;
                }
            }
        }

        private void HeadClickCallBack(uint uin)
        {
            HeadClickedSignal.Dispatch(uin);
        }
        /// <summary>
        /// Shows or hides the menu together with the ground scene and refreshes the market dot. On
        /// show it registers the red-icon jump timer under the same key BottomMenuShow uses, but
        /// with 0 rather than 1 as the third argument.
        /// </summary>
        public void ShowHomeSceneUI(bool bShow)
        {
            if ((_homeSceneUI == null) || (_groundRoot) == null)
            {
                return;
            }
            _homeSceneUI.SetActive(bShow);
            _groundRoot.SetActive(bShow);
            ShowMarketMsgIcon();
            if (bShow)
            {
                GameTimer.GetInstance().Register("RedIconJump", 1000, 0, delegate(int count, float millisecond)
                {
                    RedIconJump();
                });
            }
        }
        public void RefreshQQVIPSprite()
        {
            if(!_qqVipSprite || GameConfig.IsIOSCheckVersion)
            {
                return;
            }
        }

        /// <summary>
        /// Writes the nickname, or "-" when it is null or empty, to both the home and room name
        /// labels. Then it normalizes the head URL, derives a cache key from it and loads the same
        /// image into both head textures.
        /// </summary>
        public void UpdateUserInfo()
        {
            //更新background的标签
            UILabel labelName = _leftPersonInfo.transform.Find("LeftTopInfoRoot/LabelName").GetComponent<UILabel>();
            labelName.alignment = NGUIText.Alignment.Left;
            UILabel label = choiceRoomPanel.transform.Find("TopInfo/PersonInfo/LabelName").GetComponent<UILabel>();
            if(!String.IsNullOrEmpty(GameInfo.Instance().NickName))
            {
                labelName.text = GameInfo.Instance().NickName;
                label.text =  GameInfo.Instance().NickName;

            }
            else
            {
                labelName.text = "-";
                label.text = "-";
            }
                
            //更新头像
            Transform userHeadTransform = _leftPersonInfo.transform.Find("LeftTopInfoRoot/headQuanSprite"); 
            Transform roomUserHeadTransform = choiceRoomPanel.transform.Find("TopInfo/PersonInfo/headQuanSprite");
            if(!String.IsNullOrEmpty(GameInfo.Instance().HeadUrl))
            {
                UITexture tex = userHeadTransform.GetComponent<UITexture>();
                UITexture roomTex = roomUserHeadTransform.GetComponent<UITexture>();

                string headURL = PlayerDataUtil.GetHeadUrl(GameInfo.Instance().HeadUrl);

                string pic_key = PlayerDataUtil.GetKeyFromHeadUrl(headURL);
                CacheImageLoader.LoadCacheImage(pic_key, headURL, tex);
                CacheImageLoader.LoadCacheImage(pic_key, headURL, roomTex);
            }
        }
        
        /// <summary>
        /// Fills the home and room labels from a full player record; a null record changes nothing.
        /// The level comes from the single-argument GetLvFromExp on total experience, and gold and
        /// diamonds are formatted by GetItemCountString inside [b] markup.
        /// </summary>
        public void UpdatePlayerData(CPocketPlayerInfo playerInfo)
        {
            if(playerInfo != null)
            {
                if(_leftTopInfoRoot != null)
                {
                    //LV+level
                    UILabel lv_level = _leftTopInfoRoot.transform.Find("LvLabel").GetComponent<UILabel>();
                    int _lv = 0;//等级
                    int _curExp = playerInfo.iExp; //当前剩余经验
                    int _nextLevelDemandexp = 0;//下级需要经验
                    
                    PlayerDataUtil.GetLvFromExp(ref _curExp,ref _nextLevelDemandexp);
                    lv_level.text = "[b]"+PlayerDataUtil.GetLvFromExp(playerInfo.iExp).ToString()+"[-]";//LV
                    int allexp = _curExp + _nextLevelDemandexp;

                    if(choiceRoomPanel != null)
                    {
                        UILabel roomLVLabel = choiceRoomPanel.transform.Find("TopInfo/PersonInfo/LvLabel").GetComponent<UILabel>();
                        roomLVLabel.text = "[b]"+PlayerDataUtil.GetLvFromExp(playerInfo.iExp).ToString()+"[-]";//LV
                    }
                }

                if(_rightTopInfoRoot != null)
                {
                    //Gold
                    UILabel gold_curlevel = _rightTopInfoRoot.transform.Find("GoldInfo/GoldNum").GetComponent<UILabel>();
                    //sliver
                    UILabel sliver_curlevel = _rightTopInfoRoot.transform.Find("DiamondInfo/DiamondNum").GetComponent<UILabel>();
                            
                    gold_curlevel.text = "[b]"+ PlayerDataUtil.GetItemCountString(playerInfo.llCoin64, false)+"[-]";      //Gold          
                    sliver_curlevel.text = "[b]"+ PlayerDataUtil.GetItemCountString(playerInfo.iDiamond, false);  //sliver  
                            
                    if(choiceRoomPanel != null)
                    {
                        UILabel roomGold_curlevel = choiceRoomPanel.transform.Find("TopRight/GoldInfo/GoldNum").GetComponent<UILabel>();
                        //sliver
                        UILabel roomSliver_curlevel = choiceRoomPanel.transform.Find("TopRight/DiamondInfo/DiamondNum").GetComponent<UILabel>();
                        
                        roomGold_curlevel.text = "[b]"+ PlayerDataUtil.GetItemCountString(playerInfo.llCoin64, false)+"[-]";      //Gold          
                        roomSliver_curlevel.text = "[b]"+ PlayerDataUtil.GetItemCountString(playerInfo.iDiamond, false)+"[-]";
                    }
                }
            }
        }

        /// <summary>
        /// Applies one changed value from a server notification. Gold and jewel update the two
        /// matching labels; experience updates both level labels and re-runs the level-based lock
        /// check. Other types are ignored. The room labels are used without their own null check
        /// because init assigns choiceRoomPanel before the top-info roots tested here.
        /// </summary>
        public void UpdatePlayerData(CNotifyPlayerDataChange data)
        {
            if(data != null)
            {
                EnumNotifyDataType type = (EnumNotifyDataType)data.nType;
                GameInfo info = GameInfo.Instance();
                switch(type)
                {
                    case EnumNotifyDataType.NOTIFY_DATA_TYPE_GOLD:
                        //修改右上角
                        if(_rightTopInfoRoot != null)
                        {
                            //Gold
                            UILabel gold_curlevel = _rightTopInfoRoot.transform.Find("GoldInfo/GoldNum").GetComponent<UILabel>();
                            gold_curlevel.text = "[b]"+ PlayerDataUtil.GetItemCountString(data.llValue, false)+"[-]";

                            UILabel roomGold_curlevel = choiceRoomPanel.transform.Find("TopRight/GoldInfo/GoldNum").GetComponent<UILabel>();
                            roomGold_curlevel.text = "[b]"+ PlayerDataUtil.GetItemCountString(data.llValue, false)+"[-]";

                            // Only gold changes trigger this DataReader call, after the new amount
                            // is shown.
                            DataReader.GetInstance().ApplyBroken();
                        }
                        break;

                    case EnumNotifyDataType.NOTIFY_DATA_TYPE_JEWEL:
                        //修改右上角
                        if(_rightTopInfoRoot != null)
                        {
                            //sliver
                            UILabel sliver_curlevel = _rightTopInfoRoot.transform.Find("DiamondInfo/DiamondNum").GetComponent<UILabel>();

                            sliver_curlevel.text = "[b]"+ PlayerDataUtil.GetItemCountString(data.llValue, false)+"[-]";  //sliver  

                            //sliver
                            UILabel roomSliver_curlevel = choiceRoomPanel.transform.Find("TopRight/DiamondInfo/DiamondNum").GetComponent<UILabel>();
                        
                            roomSliver_curlevel.text = "[b]"+ PlayerDataUtil.GetItemCountString(data.llValue, false)+"[-]"; 

                        }
                        break;

                    case EnumNotifyDataType.NOTIFY_DATA_TYPE_EXP:
                        if(_leftTopInfoRoot != null)
                        {
                            //LV+level
                            UILabel lv_level = _leftTopInfoRoot.transform.Find("LvLabel").GetComponent<UILabel>();
                            lv_level.text = "[b]"+PlayerDataUtil.GetLvFromExp((int)data.llValue).ToString()+"[-]";//LV

                            UILabel roomLVLabel = choiceRoomPanel.transform.Find("TopInfo/PersonInfo/LvLabel").GetComponent<UILabel>();
                            roomLVLabel.text = "[b]"+PlayerDataUtil.GetLvFromExp((int)data.llValue).ToString()+"[-]";//LV
                            Update28LockState();
                        }
                    break;

                }
            }
        }

        /// <summary>
        /// Undoes what init and the open methods set up. It broadcasts the preload event with
        /// false, cancels a pending OpenActivityUI invoke, unregisters the rank refresh timer,
        /// destroys the tracked objects, clears the effect list and removes the event and signal
        /// listeners.
        /// </summary>
        protected override void OnDestroy()
        {
            Messenger<bool>.Broadcast("Event_10000", false);
            CancelInvoke();
            GameTimer.GetInstance().UnRegister("UpdateRankList");
            base.OnDestroy();
            for(int i = 0; i < _openedUIList.Count; ++i) 
            {
                if(_openedUIList[i] != null)
                {
                    Destroy(_openedUIList[i]);
                }
            }

            if(HomeSceneEffectCtrl.Instance != null && HomeSceneEffectCtrl.Instance._effect_sub_btn != null)
            {
                HomeSceneEffectCtrl.Instance._effect_sub_btn.Clear();
            }
            Messenger<bool>.RemoveListener("Event22", OnLeftAndRightMenuVisible);
            rspDaySignInSignal.RemoveListener(OnDaySignInRespon);
            GameTimer.GetInstance().UnRegister("Event_10000");//保险的处理一下(可能没有执行HomeSceneMenu的销毁)           
        }

        /// <summary>
        /// Each mode follows the same pattern. With a mode state of 0, the language config entry's
        /// Attitude is the required level and its Content, formatted with that number, is the
        /// refusal toast; any other state shows the locked toast. Passing the checks dispatches the
        /// mode's OpsSignal key. Example: Attitude 5 with a player at level 3 shows the toast and
        /// returns.
        /// </summary>
        public void OnClickGameModeBtn(GameObject button)
        {
            if(button == _classicModeBtn)
            {
                if(ClientPkgSync.Instance().gameModeCfg.byClassicModeState == 0)
                {
                    GameSound.Instance.Play("CommonConfirm.wav", 1f);
                    TLanguageCfg tLang = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#141001");
                    if(PlayerModel == null || tLang == null)
                        return;

                    int temp = tLang.Attitude;
                    int level = PlayerDataUtil.GetLvFromExp(this.PlayerModel.PlayerPocketInfo.iExp);
                    if(level < temp)
                    {
                        MessageManager.GetInstance().Toast(string.Format(tLang.Content, temp));
                        return;
                    }	
                    // In the forced classic tutorial, a second config entry's Attitude is compared
                    // with coins instead of level. The steps then set the tutorial game index,
                    // start the LUCK25 tutorial, trigger the tutorial skill view, set the current
                    // mode and request a room with a server robot, in that order. The method
                    // returns without dispatching "LUCK25UI".
                    if(TutorialSystem.GetInstance().CheckTutorialFlagForce28())
                    {
						tLang = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#141002");
                        if(PlayerModel == null || tLang == null)
                            return;

                        temp = tLang.Attitude;

                        if(this.PlayerModel.PlayerPocketInfo.llCoin64 < temp)
                        {
                            MessageManager.GetInstance().Toast(string.Format(tLang.Content, temp));
                            return;
                        }	
                        TutorialSystem.GetInstance().SetGameIdx(1);		
                        TutorialSystem.GetInstance().Start(HOME_GAME_MODE.HOMEMODE_LUCK25);
                        SkillViewTrigger.Instance.TriggerSkillView(new SkillViewArgument(){ TutorialAssetName = "TutorialSequence" }, ref Sequence);
                        GameState.GetInstance().CurGameMode = HOME_GAME_MODE.HOMEMODE_LUCK25;
                        GameSvrLogic.Instance().ReqTFUserEnterRoomForceRobot();//采用服务器端的机器人
                        return;
                    }
                    Instacne.OpsSignal.Dispatch("LUCK25UI", 0);
                }      
                else
                {
                    string lockStringContent = ConfigManager.GetInstance().GetLanguage("#00042");
                    MessageManager.GetInstance().Toast(lockStringContent);
                }
            }
            if(button == _blackJackModeBtn)
            {
                if(ClientPkgSync.Instance().gameModeCfg.byBlackJackModeState == 0)
                {
                    TLanguageCfg tLang = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#141004");
                    if(PlayerModel == null || tLang == null)
                        return;

                    int temp = tLang.Attitude;
                    int level = PlayerDataUtil.GetLvFromExp(this.PlayerModel.PlayerPocketInfo.iExp);
                    if(level < temp)
                    {
                        MessageManager.GetInstance().Toast(string.Format(tLang.Content, temp));
                        return;
                    }
					// When this tutorial step can still pay its reward, the server is asked for
					// the player's gold-lock flag and the method returns at once; the outcome is
					// handled in the callback. A non-zero result does nothing. Bit 0 of the flag
					// shows the gold-lock tips, and a clear bit claims the reward and starts the
					// blackjack tutorial.
					if(TutorialManager.GetInstance().CheckTutorialStepCanGameReward(TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome))
					{
						Log.D(ELogTag.Tutorial, ".HomeSceneUI  .cs ->CheckGoldLockEnterRoom() TutorialNewStep={0}", TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome);                    
						GameSvrLogic.Instance().ReqPlayerGoldLockFlag(GameInfo.Instance().Uin, delegate(CRspGetPlayerLockFlagPara rsp)
						{
							Log.D(ELogTag.Tutorial, ".HomeSceneUI  .cs ->CheckGoldLockEnterRoom() Rsp GoldLock TutorialNewStep={0}, result={1}, flag={2}", 
							      TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome, rsp.iResult, rsp.dwPlayerLockFlag);
							if(rsp.iResult == 0)
							{
								if((rsp.dwPlayerLockFlag & (1<<0)) != 0)
								{
									ChoiceRoomPanel.ShowPlayerGoldLockTips();
								}
								else
								{
									//领取奖励，进入教程
									TutorialManager.GetInstance().ReqGameReward(TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome);
									TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome);										
								}
							}
						});
						return;
					}
                    Instacne.OpsSignal.Dispatch("blackJack", 0);
                }      
                else
                {
                    string lockStringContent = ConfigManager.GetInstance().GetLanguage("#00042");
                    MessageManager.GetInstance().Toast(lockStringContent);
                }
            }

            if(button == _HundrenModeBtn)
            {
                if(ClientPkgSync.Instance().gameModeCfg.byHundrenModeState == 0)
                {
                    GameSound.Instance.Play("CommonConfirm.wav", 1f);
                    TLanguageCfg tLang = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#141003");
                    if(PlayerModel == null || tLang == null)
                        return;

                    int temp = tLang.Attitude;
                    int level = PlayerDataUtil.GetLvFromExp(this.PlayerModel.PlayerPocketInfo.iExp);
                    if(level < temp)
                    {
                        MessageManager.GetInstance().Toast(string.Format(tLang.Content, temp));
                        return;
                    }             
                    Instacne.OpsSignal.Dispatch("hundren", 0);
                }
                else
                {
                    string lockStringContent = ConfigManager.GetInstance().GetLanguage("#00042");
                    MessageManager.GetInstance().Toast(lockStringContent);
                }
            }
            if(button == _stuffyBrandModeBtn)
            {
                if(ClientPkgSync.Instance().gameModeCfg.byStuffyBrandModeState == 0)
                {
                    GameSound.Instance.Play("CommonConfirm.wav", 1f);
                    TLanguageCfg tLang = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#141005");
                    if(PlayerModel == null || tLang == null)
                        return;

                    int temp = tLang.Attitude;
                    int level = PlayerDataUtil.GetLvFromExp(this.PlayerModel.PlayerPocketInfo.iExp);
                    if(level < temp)
                    {
                        MessageManager.GetInstance().Toast(string.Format(tLang.Content, temp));
                        return;
                    }
					// Same gold-lock flow as blackjack, using the stuffy-brand welcome step: the
					// reply is asynchronous, bit 0 shows the tips, and otherwise the reward is
					// claimed and the stuffy-brand tutorial starts.
					if(TutorialManager.GetInstance().CheckTutorialStepCanGameReward(TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome))
					{
						Log.D(ELogTag.Tutorial, ".HomeSceneUI  .cs ->CheckGoldLockEnterRoom() TutorialNewStep={0}", TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome);                    
						GameSvrLogic.Instance().ReqPlayerGoldLockFlag(GameInfo.Instance().Uin, delegate(CRspGetPlayerLockFlagPara rsp)
						{
							Log.D(ELogTag.Tutorial, ".HomeSceneUI  .cs ->CheckGoldLockEnterRoom() Rsp GoldLock TutorialNewStep={0}, result={1}, flag={2}", 
							      TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome, rsp.iResult, rsp.dwPlayerLockFlag);
							if(rsp.iResult == 0)
							{
								if((rsp.dwPlayerLockFlag & (1<<0)) != 0)
								{
									ChoiceRoomPanel.ShowPlayerGoldLockTips();
								}
								else
								{
									//领取奖励，进入教程
									TutorialManager.GetInstance().ReqGameReward(TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome);
									TutorialManager.GetInstance().ShowTutorialStuffyBrand(TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome);
								}
							}
						});

						return;

					}
                    Instacne.OpsSignal.Dispatch("stuffyBrand", 0);
                }
                else
                {
                    string lockStringContent = ConfigManager.GetInstance().GetLanguage("#00042");
                    MessageManager.GetInstance().Toast(lockStringContent);
                }
            }
        }

        /*
		 * @brief 
		 * 子菜单退出按钮按键
		 * 主菜单显示
		 */
        public void OnClickSubMenuReturn(GameObject button)
		{
            GameSound.Instance.Play("CommonBack.wav", 1f);
            RightMenuShow(true);
		}

        /// <summary>
        /// Flips the current state. During an animation the request is ignored rather than queued.
        /// </summary>
        private void OnClickShrinkRankBtn()
        {
            setRankDetailShowed(!_rankDetialShowed);
        }

        public void OpenShrinkRank()
        {
            setRankDetailShowed(true);
        }

        /// <summary>
        /// Starts an expand or collapse. It sets the new state, tweens the background from its
        /// current width to 380 (expanded) or 120 (collapsed), rebuilds the grid for the new row
        /// layout, fades the list, and cross-fades the title background against the title sprite.
        /// showRankAnimation finishes the change when the width tween ends. Requesting the current
        /// state, or any state while animating, returns immediately.
        /// </summary>
        public void setRankDetailShowed(bool rankDetialShowed)
        {
            if(_rankDetialShowed == rankDetialShowed || _rankAnimating)
            {
                return;
            }

            // The theme rank menu is hidden immediately on collapse; on expand it is shown only
            // after the tween completes.
            if(!rankDetialShowed)
            {
                HomeSceneThemeCtrl.Instance.ThemeLeftRankMenu.SetActive(false);
            }

            _rankAnimating = true;
            _rankDetialShowed = rankDetialShowed;
            _rankBgSpriteTweenWidth.from = _rankBgSprite.width;
            _rankBgSpriteTweenWidth.to = getBgWidth();
            _rankBgSpriteTweenWidth.ResetToBeginning();
            _rankBgSpriteTweenWidth.enabled = true;
            _homeSceneRankHandler.RankDetialShowed = _rankDetialShowed;
            _rankGridView.UpdateGridView(true);

            _rankScrollViewTweenAlpha.ResetToBeginning();
            _rankScrollViewTweenAlpha.enabled = true;

            // Anchors are switched to update every frame so the title, button and list follow the
            // background while its width animates; showRankAnimation switches them back to
            // OnEnable.
            _rankTitleSprite.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
            _shrinkRankBtnSprite.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
            _rankScrollView.panel.updateAnchors = UIRect.AnchorUpdate.OnUpdate;

            // Called with the new state, so for the affected rank IDs the list moves 24 units up
            // on expand and 24 back down on collapse, a net change of zero over each pair.
            updateScrollViewPosition();
            if(!_rankDetialShowed)
            {
                GameSound.Instance.Play("CommonSelect.wav", 1f);
                GameSound.Instance.Play("DialogSwitch.wav", 1f);
            }
            else
            {
                GameSound.Instance.Play("CommonConfirm.wav", 1f);
                GameSound.Instance.Play("DialogSwitch.wav", 1f);
            }

            // Hidden for the duration of the animation; showRankAnimation decides its final
            // visibility.
            accountSwitchUI.SetActive(false);

            if(rankDetialShowed)
            {
                _rankTitleBg.SetActive(true);

                UISprite spr = _rankTitleBg.transform.Find("Sprite").GetComponent<UISprite>();
                if(spr != null)
                {
                    // For rank ID 5 or 1 the title sprite is switched to "Ranking_TitleText" and
                    // resized to its native size; for other IDs the sprite is left unchanged.
                    if(GameConfig.HallRelaRankID == 5u)//#118正式服金币榜的上方，展开状态时，区域要和财富榜一致，显示“财富榜”
                    {
                        spr.spriteName = "Ranking_TitleText";
                        spr.MakePixelPerfect();
                    }
                    else if(GameConfig.HallRelaRankID == 1u)
                    {
                        spr.spriteName = "Ranking_TitleText";
                        spr.MakePixelPerfect();
                    }
                }

                // Expanding fades the title background in after 0.1s while the collapsed title
                // sprite fades out at once; the collapse branch below reverses both directions and
                // delays.
                _rankTitleBgTweenAlpha.from = 0;
                _rankTitleBgTweenAlpha.to = 1;
                _rankTitleBgTweenAlpha.delay = .1f;
                _rankTitleSpriteTweenAlpha.from = 1;
                _rankTitleSpriteTweenAlpha.to = 0;
                _rankTitleSpriteTweenAlpha.delay = 0;

                for(int i = 0, count = _rankEffectObjects.Count; i < count; i++)
                {
                    _rankEffectObjects[i].SetActive(false);
                }
            }
            else
            {
                _rankTitleBgTweenAlpha.from = 1;
                _rankTitleBgTweenAlpha.to = 0;
                _rankTitleBgTweenAlpha.delay = 0;
                _rankTitleSpriteTweenAlpha.from = 0;
                _rankTitleSpriteTweenAlpha.to = 1;
                _rankTitleSpriteTweenAlpha.delay = .1f;

                _rankTitleSprite.enabled = true;
            }

            _rankTitleBgTweenAlpha.ResetToBeginning();
            _rankTitleBgTweenAlpha.PlayForward();
            _rankTitleSpriteTweenAlpha.ResetToBeginning();
            _rankTitleSpriteTweenAlpha.PlayForward();

            // Expanding also hides the activity icons and the More button group so they do not
            // overlap the wider panel.
            if(rankDetialShowed)
            {
                ActivityIconCtrl.Instance.ShowActivity(false);
                _MoreBtnGroup.SetActive(false);
            }
        }

        /// <summary>
        /// 展开状态的下方，原区域尺寸不够—— 排行榜应该往上移， 对应的NGUI层级：UI Root(Mobile)/Camera/NGUISafe/HomeSceneMenu/LeftRankInfo/LeftRankInfoRoot/DetailInfo/RankBg/MemberScrollView 上
        /// 状态下方，原区域尺寸Ok ，排名保持不懂——修改自STAFF
        /// </summary>
        private void updateScrollViewPosition()
        {
            // Only rank IDs 3 and 5 shift the list: -24 when expanded and +24 when collapsed,
            // applied through modifyScrollViewHeight.
            if(GameConfig.HallRelaRankID == 3u ||
               GameConfig.HallRelaRankID == 5u)
            {
                modifyScrollViewHeight(_rankDetialShowed ? -24 : 24, _rankScrollView);
            }
        }

        /// <summary>
        /// Completion step for every toggle, and also the initial layout call from init. It
        /// restores OnEnable anchoring, clears the animating flag, mirrors the shrink button while
        /// collapsed, and snaps the background to its exact target width. Visibility follows the
        /// state: the title sprite and effects show only while collapsed, and the title background
        /// and guest account switch only while expanded.
        /// </summary>
        private void showRankAnimation()
        {
            if(_rankDetialShowed)
            {
                HomeSceneThemeCtrl.Instance.ThemeLeftRankMenu.SetActive(true);
            }

            _rankTitleSprite.updateAnchors = UIRect.AnchorUpdate.OnEnable;
            _shrinkRankBtnSprite.updateAnchors = UIRect.AnchorUpdate.OnEnable;
            _rankScrollView.panel.updateAnchors = UIRect.AnchorUpdate.OnEnable;
            _rankAnimating = false;
            _shrinkRankBtnSprite.flip = _rankDetialShowed ? UISprite.Flip.Nothing : UISprite.Flip.Horizontally;
            _rankBgSprite.SetDimensions(getBgWidth(), _rankBgSprite.height);
            //Activate ReusableGridView
            rankDetailInfo.SetActive(false);
            rankDetailInfo.SetActive(true);

            for(int i = 0, count = _rankEffectObjects.Count; i < count; i++)
            {
                _rankEffectObjects[i].SetActive(!_rankDetialShowed && EffectManager.Instance.ShowEffect());
            }

            _rankTitleSprite.enabled = !_rankDetialShowed;
            _rankTitleBg.SetActive(_rankDetialShowed);
            if(accountSwitchUI != null)
            {
                if(_rankDetialShowed && GameInfo.Instance().LoginMode == LoginMode.Guest)
                {
                    accountSwitchUI.SetActive(true);
                }
                else
                {
                    accountSwitchUI.SetActive(false);    
                }
            }
        }

        /// <summary>
        /// Moves the scroll view by offsetY and shifts the panel's top anchor by the same amount,
        /// so the clipped area moves with the content. Example: an anchor absolute of 10 with
        /// offset -24 becomes -14, and the relative value stays 1.
        /// </summary>
        private void modifyScrollViewHeight(float offsetY, UIScrollView scrollView)
        {
            Vector3 newPos = scrollView.transform.localPosition;
            newPos.y += offsetY;
            scrollView.transform.localPosition = newPos;

            UIPanel panel = scrollView.panel;
            UIRect.AnchorPoint point = panel.topAnchor;
            point.Set(1, point.absolute + offsetY);
            panel.topAnchor = point;
        }

        private int getBgWidth()
        {
            return _rankDetialShowed ? 380 : 120;
        }

        /// <summary>
        /// Ensures the daily-login panel object exists without opening it; OPenSignin does the same
        /// and then dispatches openSignIn.
        /// </summary>
        private void InitDayLoginPanel()
        {
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("DayLoginPanel") == null)
            {
                GameObject obj = new GameObject();
                obj.name = "DayLoginPanel";
                obj.transform.parent = globalObjTrans;
                obj.AddComponent<DayLoginPanel>();
            }
        }

        /// <summary>
        /// 单击返回主界面
        /// </summary>
        private void OnClickChoiceRoomBackHome(GameObject go)
        {
            GameState.GetInstance().IsSelectRoomView = false;
            InitDayLoginPanel();
            ShowOnlineRewardUI();
            OpsSignal.Dispatch("BackHome", 0);
            GameSound.Instance.Play("SideBack.wav", 1f);
            RightMenuShow(true);
            LeftRankInfoShow(true);
            LeftTopInfoShow(true);
            BottomMenuShow(true);
            RightTopInfoShow(true);
            ChoiceRoomPanel choicePanelControl = choiceRoomPanel.GetComponent<ChoiceRoomPanel>();
            choiceRoomDiamond.gameObject.SetActive(true);//钻石显示

            choiceRoomTicket.gameObject.SetActive(false);//门票隐藏
            choicePanelControl.HideAllRoomView();

            _modePlayer.SetActive(true);
            xin.SetActive(false);

            choiceRoomTopInfo.SetActive(false);

            GameState.GetInstance().CurGameMode = HOME_GAME_MODE.HOMEMODE_NONE;
        }

        private void OnLeftAndRightMenuVisible(bool bShow)
        {
        }

        /// <summary>
        /// Paints the last cached online counts first so the room list is not empty while the
        /// request is in flight, then forwards the request through RequestOnlineNumSignal.
        /// </summary>
        private void RequestOnlineNum(ulong myUin, int[] onlineType, int[] onlineTypeId)
        {
            if(PlayerModel.LastRoomOnlineNumCache != null)
            {
                RefreshChoiceRoomOnlineNum(PlayerModel.LastRoomOnlineNumCache);
            }
            RequestOnlineNumSignal.Dispatch(myUin, onlineType, onlineTypeId);
        }

        /// <summary>
        /// Caches the response only when the table holds a non-null "ReceData" entry, but always
        /// repaints from the cache. A reply without data therefore shows the previous counts, or
        /// null if there never was a cached reply.
        /// </summary>
        public void ResponeOnlineNum(Hashtable data)
        {
            if(data != null && data.Contains("ReceData"))
            {
                CRspGetSceneOnlinePara rsp = (CRspGetSceneOnlinePara)data["ReceData"];
                if(rsp != null)
                {
                    PlayerModel.LastRoomOnlineNumCache = rsp;
                }
            }
            RefreshChoiceRoomOnlineNum(PlayerModel.LastRoomOnlineNumCache);
        }

        public void RefreshChoiceRoomOnlineNum(CRspGetSceneOnlinePara para)
        {
            if(choiceRoomPanel != null)
            {
                ChoiceRoomPanel choicePanelControl = choiceRoomPanel.GetComponent<ChoiceRoomPanel>();
                if(choicePanelControl != null)
                {
                    choicePanelControl.ResponeOnlineNum(para);
                }
            }
        }

        /// <summary>
        /// 底部按钮响应
        /// </summary>
        private void OnBottomButtonClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1f);
            switch(obj.name)
            {
                case "ShopCityBtn":
                    OpenMarketUI();
                    break;
                case "FriendBtn":
                    if( GameInfo.Instance().LoginMode == LoginMode.Guest)
                    {
                        MessageManager.GetInstance().Toast("#00917");
                    }
                    else
                    {                
                        PopupTableUI.GetBasePopupUI<FriendListUI>("FriendList");
                        OpsSignal.Dispatch("Show FriendList", 0);
                    }
                    break;
                case "EmailBtn":
                    OpenMailUI();
                    break;
                case "MissionBtn":
                    OpsSignal.Dispatch("Show MissionList", 0);
                    break;
                case "ActivityBtn":
                    OpenActivityUI();
                    break;
                case "RankBtn":
                    OpenRankUI();
                    break;
                case "PackBtn":
                    OpenPackage();
                    break;
				case "MoreBtn":
					OpenMoreBtnPanel();
					break;
                case "BtnGameSet":
                    OpenSettingPanel();
                    break;
                case "SignInBtn":
                    OpenSigninPanel();
                    break;
                case "AhievementBtn":
                    OpenAchievementUI();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Acts only on press-down. Each button's effect object is switched off and then on, which
        /// restarts it, and it stays on only when effects are enabled. Buttons without a case here,
        /// such as the pack and achievement buttons, get no press effect.
        /// </summary>
        private void OnPressBottomBtn(GameObject go, bool isPress)
        {
            if(isPress)
            {
                switch(go.name)
                {
                    case "ShopCityBtn":
                        HomeSceneEffectCtrl.Instance.errect_btn_shopcity.SetActive(false);
                        HomeSceneEffectCtrl.Instance.errect_btn_shopcity.SetActive(EffectManager.Instance.ShowEffect());
                        break;
                    case "FriendBtn":
                        HomeSceneEffectCtrl.Instance.errect_btn_friend.SetActive(false);
                        HomeSceneEffectCtrl.Instance.errect_btn_friend.SetActive(EffectManager.Instance.ShowEffect());
                        break;
                    case "EmailBtn":
                        HomeSceneEffectCtrl.Instance.errect_btn_email.SetActive(false);
                        HomeSceneEffectCtrl.Instance.errect_btn_email.SetActive(EffectManager.Instance.ShowEffect());
                        break;
                    case "MissionBtn":
                        HomeSceneEffectCtrl.Instance.errect_btn_mission.SetActive(false);
                        HomeSceneEffectCtrl.Instance.errect_btn_mission.SetActive(EffectManager.Instance.ShowEffect());
                        break;
                    case "ActivityBtn":
                        HomeSceneEffectCtrl.Instance.errect_btn_activity.SetActive(false);
                        HomeSceneEffectCtrl.Instance.errect_btn_activity.SetActive(EffectManager.Instance.ShowEffect());
                        break;
                    case "RankBtn":
                        HomeSceneEffectCtrl.Instance.errect_btn_rank.SetActive(false);
                        HomeSceneEffectCtrl.Instance.errect_btn_rank.SetActive(EffectManager.Instance.ShowEffect());
                        break;
                    case "MoreBtn":
                        HomeSceneEffectCtrl.Instance.errect_btn_more.SetActive(false);
                        HomeSceneEffectCtrl.Instance.errect_btn_more.SetActive(EffectManager.Instance.ShowEffect());
                        break;
                    case "SignInBtn":
                        HomeSceneEffectCtrl.Instance.errect_btn_signIn.SetActive(false);
                        HomeSceneEffectCtrl.Instance.errect_btn_signIn.SetActive(EffectManager.Instance.ShowEffect());
                        break;
                    default:
                        break;
                }
            }
        }
        
        public void OnClickAddGold(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1f);
            OpenMarketUI(1);
        }

        public void OnClickAddDiamond(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1f);
            OpenMarketUI(2);
        }

        /// <summary>
        /// Requests the purchase of one ticket item through BuyingItemsSignal.
        /// </summary>
        public void OnClickBuyTicket(GameObject go)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1f);
            BuyingItemsSignal.Dispatch(new ItemDetails(PocketMacros.SPEC_ITEM_ID_XUEPIN_TICKET,1));
        }

        /// <summary>
        /// Once the mark has been shown, the recheck takes the hide branch of UpdateBackpackSign
        /// because the flag is already set, so opening the backpack clears the mark. The backpack
        /// UI is created on demand and then shown with "Show BackpackUI".
        /// </summary>
        private void OpenPackage()
        {
            if(hasBackPackTutorMarkshow == true)
            {
                UpdateBackpackSign(DataReader.GetInstance().GetStoreItemsByType(ITEM_TYPE.CUE));
            }
            GameSound.Instance.Play("CommonConfirm.wav", 1f);
            // The name lookup under GlobalObject is the only guard against a second instance, so
            // the object name set below must match the searched name exactly.
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("BackpackUI") == null)
            {
                GameObject backpackObj = new GameObject();
                backpackObj.name = "BackpackUI";
                backpackObj.transform.parent = globalObjTrans;
                backpackObj.AddComponent<BackpackUI>();
            }
            OpsSignal.Dispatch("Show BackpackUI", 0);
        }

        /// <summary>
        /// Only creates the intro UI object when none exists; no signal is dispatched.
        /// </summary>
        private void OnStartPlatformClick(GameObject go)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1f);
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("StartIntroUI") == null)
            {
                GameObject obj = new GameObject();
                obj.name = "StartIntroUI";
                obj.transform.parent = globalObjTrans;
                obj.AddComponent<StartIntroUI>();
            }
        }

        /// <summary>
        /// Only creates the intro UI object when none exists; no signal is dispatched.
        /// </summary>
        public void OnQQVIPIntroClick(GameObject go)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1f);
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("QQVIPUI") == null)
            {
                GameObject qqvipObj = new GameObject();
                qqvipObj.name = "QQVIPUI";
                qqvipObj.transform.parent = globalObjTrans;
                qqvipObj.AddComponent<QQVipUI>();
            }
        }

        /// <summary>
        /// Opens a fixed address through the common service of the Apollo SDK.
        /// </summary>
        private void OnQQInterestClick(GameObject go)
        {
            string _basic_QQ_Interest_URL = "http://community.example/cgi-bin/bar/handle_ticket?"+
                "redirect_url=http://community.example/mobile/barindex.html?bid=100000";

            IApolloCommonService commonService = (IApolloCommonService)IApollo.Instance.GetService(ApolloServiceType.COMMON);
            commonService.OpenUrl(_basic_QQ_Interest_URL);
        }

        private void OnClickUserProfile(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1f);
            OpsSignal.Dispatch("Show Profile", 0);
        }

        #region 界面显示相关
        /// <summary>
        /// DOKill(false) stops any running slide without completing it. Showing places the root 80
        /// units right and eases it to 0 over 0.8s; hiding deactivates it at once. On both paths it
        /// repositions the right button grid and updates the activity icons. It also shows the
        /// gold-broken icon when coins are at or below config value 4, or when that config entry is
        /// missing. Example: a value of 1000 and 800 coins show the icon.
        /// </summary>
        private void LeftTopInfoShow(bool bShow)
        {
            _leftTopInfoRoot.transform.DOKill(false);
            if(bShow)
            {
                _leftTopInfoRoot.SetActive(bShow);
                _leftTopInfoRoot.transform.localPosition = new Vector3(80, 0, 0);
                _leftTopInfoRoot.transform.DOLocalMoveX(0, .8f).SetEase(Ease.OutExpo);

                if(GameInfo.Instance().LoginMode == LoginMode.QQ)
                {
                    _QQVIPIntroBtn.SetActive(false);
                    _QQbuluoBtn.SetActive(false);
                    _StartPlatform.SetActive(false);
                }
            }
            else
            {
                _leftTopInfoRoot.SetActive(bShow);
            }

            _rightBtnGrid.Reposition();
            ActivityIconCtrl.Instance.ShowActivity(bShow);
            bool isShow = bShow && GameInfo.Instance().IsShowActivityEntry;
            ActivityIconCtrl.Instance.ActRootCtrBtn.SetActive(isShow);

            TNumberCfg numberCfg = ConfigManager.GetInstance().GetConfig<TNumberCfg>(4);
            bool goldIsLess = true;
            if(numberCfg != null)
            {
                goldIsLess = DataReader.GetInstance().GetPocketPlayerInfo().llCoin64 <= numberCfg.Value;
            }
            ActivityIconCtrl.Instance.GoldBrokenIcon.SetActive(goldIsLess);
        }

        /// <summary>
        /// Showing eases the root down from y=90 to 0; hiding eases it up to 90 and deactivates it
        /// when done. Killing without completion keeps a pending hide's OnComplete from firing, so
        /// a quick show after a hide is not deactivated afterwards.
        /// </summary>
        private void RightTopInfoShow(bool bShow)
        {
            _rightTopInfoRoot.transform.DOKill(false);
            if(bShow)
            {
                _rightTopInfoRoot.SetActive(bShow);
                _rightTopInfoRoot.transform.localPosition = new Vector3(0, 90, 0);
                _rightTopInfoRoot.transform.DOLocalMoveY(0, .8f).SetEase(Ease.OutExpo);

            }
            else
            {
                _rightTopInfoRoot.transform.localPosition = new Vector3(0, 0, 0);
                _rightTopInfoRoot.transform.DOLocalMoveY(90, .5f).SetEase(Ease.OutExpo).OnComplete(delegate()
                {
                    _rightTopInfoRoot.SetActive(bShow);
                });
            }
        }

        /// <summary>
        /// Same pattern as the top bar but from y=-100. Unless isCallByIni is true, which no call
        /// here passes, each call registers the red-icon jump timer again under the "RedIconJump"
        /// key.
        /// </summary>
        private void BottomMenuShow(bool bShow, bool isCallByIni = false)
        {
            _bottomMenuRoot.transform.DOKill(false);
            if(bShow)
            {
                _bottomMenuRoot.SetActive(bShow);
                _bottomMenuRoot.transform.localPosition = new Vector3(0, -100, 0);
                _bottomMenuRoot.transform.DOLocalMoveY(0, .8f).SetEase(Ease.OutExpo);
            }
            else
            {
                _bottomMenuRoot.transform.localPosition = new Vector3(0, 0, 0);
                _bottomMenuRoot.transform.DOLocalMoveY(-100, .5f).SetEase(Ease.OutExpo).OnComplete(delegate()
                {
                    _bottomMenuRoot.SetActive(bShow);
                });
            }
            if (!isCallByIni)
                GameTimer.GetInstance().Register("RedIconJump", 1000, 1, delegate(int count, float millisecond)
                {
                    RedIconJump();
                });
        }

        /// <summary>
        /// Activates the play-mode root first so activeInHierarchy is true for the enabled
        /// children. Inactive children, such as the hundred-mode button in state 2, take no delay
        /// slot. Each active child is put at x=460 and eased back to its current x. Example: with
        /// two active children the slides last 0.4 and 0.6s. Hiding simply deactivates the root.
        /// </summary>
        private void RightMenuShow(bool bShow)
        {
            if(bShow)
            {
                _playMode.SetActive(bShow);

                Transform parent = _playMode.transform;
                int childCount = parent.childCount;
                float delay = RIGHT_MENU_MIN_TIME;
                for(int i = 0; i < childCount; ++i)
                {
                    Transform child = parent.GetChild(i);
                    if(child.gameObject.activeInHierarchy)
                    {
                        Vector3 orginalPos = child.localPosition;
                        Vector3 newPos = child.localPosition;
                        newPos.x = 460;
                        child.localPosition = newPos;

                        child.DOLocalMoveX(orginalPos.x, delay).SetEase(Ease.OutExpo);
                        delay += RIGHT_MUNU_INTERVAL_TIME;
                    }
                }
            }
            else
            {
                _playMode.SetActive(bShow);
            }
        }

        /// <summary>
        /// Hiding first requests a collapse, which does nothing if the panel is already collapsed
        /// or animating, and then snaps and deactivates the root. Showing slides the root in from
        /// x=-170.
        /// </summary>
        private void LeftRankInfoShow(bool bShow)
        {
            _leftRankInfoRoot.transform.DOKill(false);
            if(bShow)
            {
                _leftRankInfoRoot.SetActive(true);
                _leftRankInfoRoot.transform.localPosition = new Vector3(-170, 0, 0);
                _leftRankInfoRoot.transform.DOLocalMoveX(0, .8f).SetEase(Ease.OutExpo);
            }
            else
            {
                setRankDetailShowed(false);
                _leftRankInfoRoot.transform.localPosition = new Vector3(0, 0, 0);
                _leftRankInfoRoot.SetActive(false);
            }
        }

        /// <summary>
        /// Covers the mail, friend, mission, activity and achievement pairs; the market and sign-in
        /// dots have no jump animation here.
        /// </summary>
        private void RedIconJump()
        {
            OneRedIconJump(MailUnreadIcon, MailUnreadIconJump);
            OneRedIconJump(FriendGiftIcon, FriendGiftIconJump);
            OneRedIconJump(MissionCompleteIcon, MissionCompleteIconJump);
            OneRedIconJump(ActivityIcon, ActivityIconJump);
            OneRedIconJump(AchievementCompleteIcon, AchievementCompleteIconJump);
        }

        /// <summary>
        /// A visible icon plays its button's default clip. A hidden icon rewinds the clip to time
        /// 0, samples it to apply the first-frame pose, and stops it, so the button rests in its
        /// starting pose instead of freezing mid-jump.
        /// </summary>
        private void OneRedIconJump(GameObject icon, Animation anim)
        {
            if(icon != null)
            {
                if(anim != null && anim.clip != null)
                {
                    if(icon.activeSelf)
                        anim.Play();
                    else
                    {
                        anim[anim.clip.name].time = 0;
                        anim.Sample();
                        anim.Stop();
                    }
                }
            }
        }

        private void LeftFriendRankInfoShow(bool bShow)
        {
            
        }
        #endregion

        /// <summary>
        /// 每次登陆后会调用一次使得小红点统一
        /// </summary>
        /// <param name="unReadNum">Un read.</param>
        public void RefeshUnreadMailNum(byte unReadNum)
        {
            // Any count above zero shows the dot and plays the named clip; zero hides it.
            if(MailUnreadIcon != null)
            {
                MailUnreadIcon.SetActive(unReadNum > 0);
                if(unReadNum > 0)
                    MailUnreadIconJump.Play("HomeSceneMenu_SettingBtn_tanchu2");
            }
        }

        /// <summary>
        /// Pending friend applications always show the dot. Without them, the dot needs both
        /// remaining accepts today and a non-empty received list. Example: no applications and 0
        /// accepts left hide it even when items are waiting.
        /// </summary>
        public void UpdateFriendButtonSign()
        {
            if(FriendGiftIcon != null)
            {
                if(FriendModel.IsRecvApplyListEmpty())
                {
                    if(FriendModel.GetTodayAcceptLeft() <= 0)
                    {
                        FriendGiftIcon.SetActive(false);
                        return;
                    }
                    Dictionary<string, CFriendInteractRecvInItem> inList = FriendModel.GetRecvInList();
                    if(inList != null && inList.Count > 0)
                    {
                        FriendGiftIcon.SetActive(true);
                        FriendGiftIconJump.Play("HomeSceneMenu_EmailBtn_tanchu2");
                    }
                    else
                        FriendGiftIcon.SetActive(false);
                }
                else
                {
                    FriendGiftIcon.SetActive(true);
                    FriendGiftIconJump.Play("HomeSceneMenu_EmailBtn_tanchu2");
                }
            }
        }

        public void SetFriendGiftIconActive(bool isActive)
        {
            FriendGiftIcon.SetActive(isActive);
            if(isActive)
                FriendGiftIconJump.Play("HomeSceneMenu_EmailBtn_tanchu2");
        }

        /// <summary>
        /// Lit when a common quest of type 0 has a reward to collect or an activity needs lighting.
        /// When unlit, the named clip is rewound, sampled and stopped, as in OneRedIconJump.
        /// </summary>
        public void UpdateMissionCompleteSign()
        {
            if(MissionCompleteIcon != null)
            {
                bool anyQuestToReward = DataReader.GetInstance().HasQuestToReward(0, TaskSceneType.Common) ||
                    DataReader.GetInstance().NeedLightUpActivity();
                MissionCompleteIcon.SetActive(anyQuestToReward);
                if(anyQuestToReward)
                    MissionCompleteIconJump.Play("HomeSceneMenu_AchievementBtn_tanchu2");
                else
                {
                    MissionCompleteIconJump["HomeSceneMenu_AchievementBtn_tanchu2"].time = 0;
                    MissionCompleteIconJump.Sample();
                    MissionCompleteIconJump.Stop("HomeSceneMenu_AchievementBtn_tanchu2");
                }
            }
        }

        public void SetAchievementSign(bool active)
        {
            AchievementCompleteIcon.SetActive(active);
            if(active)
                AchievementCompleteIconJump.Play();
        }


        public void UpdateSignInGiftSign()
        {
            if(SignInGiftIcon != null)
            {
                //每次登录后会从服务器获取这个标记
                bool anyGiftToReceive = DataReader.GetInstance().GetFreeGiftModel().GetTodayIsSign();
                SignInGiftIcon.SetActive(anyGiftToReceive);
            }
        }

        /// <summary>
        /// A seven-day sign flag of 1 means signed, which hides the dot; any other value shows it.
        /// A response without sign-in info changes nothing.
        /// </summary>
        private void OnDaySignInRespon(CRspFetchPlayerAuxInfoPara response)
        {
            if(response.stSignInInfo == null) return;

            bool isSign = response.stSignInInfo.ch7DaysSignFlag == 1;

            if(SignInGiftIcon && SignInGiftIcon != null)
            {
                SignInGiftIcon.SetActive(!isSign);
            }
        }

        /// <summary>
        /// The activity is urgent when a charge or login prize is pending, when type-10 common
        /// quests have rewards, or when the model reports a new or hot activity. The icon is always
        /// shown and animated. Urgency chooses the sprite, "Bottom_Icon_Tips" when urgent and
        /// "Tips_hot" otherwise, while the hot effect shows only when not urgent. Both cases use
        /// the same position.
        /// </summary>
        public void UpdateActivitySign()
        {
            bool activityTotalPrizeActive = ActivityModel.GetTotalChargePrizeState() ||
                                            DataReader.GetInstance().ActivityTotalLoginHasPirze() ||
                                            DataReader.GetInstance().HasQuestToReward(10, TaskSceneType.Common);

            bool isNewActivity = ActivityModel.NewActivityToCheck;
            bool isHasActivityHot = ActivityModel.HasActivityHot;

            if(ActivityIcon == null)
                return;

            bool activityUrgent = activityTotalPrizeActive || isNewActivity || isHasActivityHot;

            //红点（一般来说不会跑出层）
            GameObject hot = ActivityIcon.transform.Find("effect_hot").gameObject;
            if(hot)
            {
                hot.SetActive(!activityUrgent);
            }

            UISprite iconSprite = ActivityIcon.GetComponent<UISprite>();

            ActivityIcon.SetActive(true);
            ActivityIconJump.Play("HomeSceneMenu_ActivityBtn_tanchu2");

            //大图标
            Vector3 localPosition;
            string spriteName;
            if(activityUrgent)
            {
                localPosition = new Vector3(25, 14, 0);
                spriteName = "Bottom_Icon_Tips";
            }
            else
            {
                localPosition = new Vector3(25, 14, 0);
                spriteName = "Tips_hot";
            }
            ActivityIcon.transform.localPosition = localPosition;
            iconSprite.spriteName = spriteName;
            iconSprite.MakePixelPerfect();
        }

        /// <summary>
        /// Shows the mark only once, and only when all of these hold: tutorial state bit 4 is
        /// clear, the player is level 3 or higher, and no first-look value is stored for this
        /// player under the per-player key. Without player info the level is 0, so the mark stays
        /// hidden. Every other case hides it.
        /// </summary>
        public void UpdateBackpackSign(List<CItemStoreElement> cueList)
        {
            if(_backpackMark != null)
            {
                string isFirstLookCueKey = "isFirstLookCue" + GameInfo.Instance().Uin.ToString();
                int isNoFirstLook = PlayerPrefs.GetInt(isFirstLookCueKey, -5);

                int curLv = 0;
                CPocketPlayerInfo tmpPlayerInfo = DataReader.GetInstance().GetPocketPlayerInfo();
                if(tmpPlayerInfo != null)
                {
                    curLv = PlayerDataUtil.GetLvFromExp(tmpPlayerInfo.iExp);
                }

                //第四个教程步骤之前
                if((GameInfo.Instance().tutorState & 4ul) == 0 &&
                   curLv >= 3 && isNoFirstLook == -5 && !hasBackPackTutorMarkshow)
                {
                    _backpackMark.SetActive(true);
                    hasBackPackTutorMarkshow = true;
                }
                else
                {
                    _backpackMark.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Hands the new nodes to the rank handler; the grid is not rebuilt here.
        /// </summary>
        public void UpdateRankList(int count, TRankNode[] nodes)
        {
            if(_homeSceneRankHandler != null)
            {
                _homeSceneRankHandler.SetList(count, nodes);
            }
        }
        
        /// <summary>
        /// Unregisters first so at most one refresh timer exists. It re-registers only when the
        /// handler reports that updates are needed, and it sorts and rebuilds the grid either way.
        /// Each tick refreshes the button icon of every active row, skipping inactive recycled
        /// cells, and does nothing while the panel is collapsed.
        /// </summary>
        public void UpdateRankList()
        {
            GameTimer gTimer = GameTimer.GetInstance();
            gTimer.UnRegister("UpdateRankList");
            if ( _homeSceneRankHandler != null )
            {
                if(_homeSceneRankHandler.CheckNeedUpdate() == true)
                {
                    gTimer.Register("UpdateRankList", 1000, 0, delegate(int count, float millisecond)
                    {
                        if(!_rankDetialShowed || _rankGridView == null || _rankGridView.Root == null)
                        {
                            return;
                        }

                        Transform child = _rankGridView.Root.transform;
                        int childCount = child.childCount;
                        for(int i = (childCount - 1); i >= 0; --i)
                        {
                            GameObject item = child.GetChild(i).gameObject;
                            if(item.activeSelf == false)
                                continue;

                            RankPlayerDetailUI playerDetailUIControlScript = item.GetComponent<RankPlayerDetailUI>();
                            playerDetailUIControlScript.UpdateButtonIcon();
                        }
                    });
                }
                _homeSceneRankHandler.SortNodes();				
                _rankGridView.UpdateGridView(true);				
            }
        }

        private void actionButtonClicked(ulong friendUin)
        {
            actionButtonClickedSignal.Dispatch(friendUin);
        }
     
        /// <summary>
        /// Ensures the daily-login panel exists before openSignIn is dispatched, so a listener can
        /// find it.
        /// </summary>
        public void OPenSignin()
        {
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("DayLoginPanel") == null)
            {
                GameObject obj = new GameObject();
                obj.name = "DayLoginPanel";
                obj.transform.parent = globalObjTrans;
                obj.AddComponent<DayLoginPanel>();
            }
            openSignIn.Dispatch();
        }

        public void OpenMailUI()
        {
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("MailUI") == null)
            {
                GameObject mailUIObj = new GameObject();
                mailUIObj.name = "MailUI";
                mailUIObj.transform.parent = globalObjTrans;
                mailUIObj.AddComponent<MailUI>();
            }
            OpsSignal.Dispatch("Show MailUI", 0);
        }

        public void OpenRankUI(RankType type=RankType.WRankWealth)
        {
            //改为放缓存中，防止在倒计时间之间发生了切换，又回到了主界面，导致读取错误的缓存
            RankMediator.RankType = type;
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("RankUI") == null)
            {
                GameObject mailUIObj = new GameObject();
                mailUIObj.name = "RankUI";
                mailUIObj.transform.parent = globalObjTrans;
                mailUIObj.AddComponent<RankUI>();
            }
            OpsSignal.Dispatch("Show RankUI", 0);
        }


        public void OpenAchievementUI()
        {
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("AchievementUI") == null)
            {
                GameObject obj = new GameObject();
                obj.name = "AchievementUI";
                obj.transform.parent = globalObjTrans;
                obj.AddComponent<AchievementUI>();
            }
            // The achievement view reads this static player ID, so it is set to the local player
            // before the show command.
            AchievementUIControl._Uin = GameInfo.Instance().Uin;
            OpsSignal.Dispatch("Show AchievementUI", 0);
        }

        public void OpenActivityUI()
        {
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("ActivityUI") == null)
            {
                GameObject obj = new GameObject();
                obj.name = "ActivityUI";
                obj.transform.parent = globalObjTrans;
                obj.AddComponent<ActivityUI>();
            }
            OpsSignal.Dispatch("Show ActivityUI", 0);
        }

        /// <summary>
        /// Creates the activity UI if needed but sends no show command; it asks the server for the
        /// activity's data by ID instead.
        /// </summary>
        public void OpenActivityUIByID(int activityID)
        {
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("ActivityUI") == null)
            {
                GameObject obj = new GameObject();
                obj.name = "ActivityUI";
                obj.transform.parent = globalObjTrans;
                obj.AddComponent<ActivityUI>();
            }
            GameSvrLogic.Instance().RequestActivityData(GameInfo.Instance().Uin,ActivityOPenType.ACTIVITY,activityID);
        }

        /// <summary>
        /// The importance value travels on activityPopupSignal; OnUIClose passes 10 after the sign
        /// reward closes.
        /// </summary>
        public void OpenActivityPopup(int importance)
        {
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("ActivityPopupUI") == null)
            {
                GameObject ActivityPopupObj = new GameObject();
                ActivityPopupObj.name = "ActivityPopupUI";
                ActivityPopupObj.transform.parent = globalObjTrans;
                ActivityPopupObj.AddComponent<ActivityPopupUI>();
            }
            activityPopupSignal.Dispatch(importance);
        }

        /// <summary>
        /// Resolves the component type by name in this class's own namespace through Type.GetType.
        /// Given a namespace-qualified name only, Type.GetType searches just the calling assembly
        /// and the core library. The new object is tracked for OnDestroy, and SigOpenUI is
        /// dispatched whether or not the object was just created.
        /// </summary>
        public void OpenUI(string uiName)
        {
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find(uiName) == null)
            {
                Type uiType = System.Type.GetType("pocket.tencent.com." + uiName);
                GameObject obj = new GameObject(uiName);
                obj.transform.parent = globalObjTrans;
                obj.AddComponent(uiType);
                _openedUIList.Add(obj);
            }
            SigOpenUI.Dispatch(uiName, _lotteryCue);
        }

        public void OpenSlotsUI()
        {
            SlotsUI.OpenUI(SlotsSceneType.HOMESCENE);
        }

        /// <summary>
        /// The tab travels as the signal's int; OnClickAddGold passes 1 and OnClickAddDiamond
        /// passes 2.
        /// </summary>
        public void OpenMarketUI(int tab = 1)
        {
            Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
            if(globalObjTrans.Find("MarketUI") == null)
            {
                GameObject obj = new GameObject();
                obj.name = "MarketUI";
                obj.transform.parent = globalObjTrans;
                obj.AddComponent<MarketUI>();
            }
            OpsSignal.Dispatch("Show MarketUI", tab);
        }

        /// <summary>
        /// Opens a fixed promotion address when the common service is available, logging it first.
        /// </summary>
        public void OpenCrossPromotion()
        {
            StringBuilder url = new StringBuilder("http://promotion.example/v2/index.html");
            
            IApolloCommonService commonService = IApollo.Instance.GetService(ApolloServiceType.COMMON) as IApolloCommonService;
            if(commonService != null)
            {
                Log.W(ELogTag.Test,url.ToString());
                commonService.OpenUrl(url.ToString());
            }
        }

        /// <summary>
        /// The page opens only when a URL is configured and the common service resolves.
        /// </summary>
        public void OpenHtml5ActivityEntry()
        {
            if(GameConfig.Html5ActivityUrl != string.Empty)
            {
                IApolloCommonService commonService = IApollo.Instance.GetService(ApolloServiceType.COMMON) as IApolloCommonService;
                if(commonService != null)
                {
                    Log.W(ELogTag.Test, GameConfig.Html5ActivityUrl);
                    commonService.OpenUrl(GameConfig.Html5ActivityUrl);
                }
            }
        }

        public void checkGuestLoginGuide()
        {
        }

        public void OnClickSwitchAccount(GameObject go)
        {
            OpsSignal.Dispatch("Show SwitchAccountUI", 0);
        }

        /// <summary>
        /// Invoke calls the method by name after 0.1s, so renaming OpenActivityUI breaks this call
        /// without a compile error. OnDestroy's CancelInvoke cancels a pending call.
        /// </summary>
        public void OpenActivityUILogin()
        {
            Invoke("OpenActivityUI", 0.1f);
        }

        /// <summary>
        /// Returns whether the handler reports a rank change for the given rank; when it does not,
        /// the grid view is reset before false is returned.
        /// </summary>
        public bool IsMyRankBeyoundOther(int rank)
        {
            if(_homeSceneRankHandler.IsMyRankChange(rank) == true)
            {
                return true;
            }
            else
            {
                _rankGridView.ResetUI();
                return false;
            }	
        }
        
        /// <summary>
        /// 各个界面调用关闭的时候回调，实现功能要求
        /// </summary>
        /// <param name="uiname"></param>
        public void OnUIClose(int uiname)
        {
            if(firstlogin == false)
            {
                return;
            }
            switch((UIName)uiname)
            {
                case UIName.BROKEN:
                    checkGuestLoginGuide();//检查是否应该弹出游客绑定Email的提示
                    break;
                case UIName.ACTIVITYPOPUP:
                    firstlogin = false;
                    if(GameInfo.Instance().HasTutorial == false)
                    {
                        if(!DataReader.GetInstance().ApplyBroken())//找财神
                        {
                            checkGuestLoginGuide();
                        }
                    }
                    break;
                case UIName.DAILYGOLD:
                    OPenSignin();
                    break;
                case UIName.SIGNREWARD:
                    if(GameInfo.Instance().HasTutorial == false)
                    {
                        OpenActivityPopup(10);
                    }
                    break;
                default:
                    break;
            }
        }

		/// <summary>
		/// Hides the five home sections and the character and shows the room panel with its top
		/// bar. For stuffy-brand mode it switches the currency display to tickets and requests the
		/// player's store, and for the two luck modes it records the mode in Luck25Model.
		/// RoomHomeMode and CurGameMode are set before ShowChoiceRoomView runs.
		/// </summary>
		public void ShowSelectRoomView(HOME_GAME_MODE mode)
		{
            GameState.GetInstance().IsSelectRoomView = true;
            GameSound.Instance.Play("SideEnter.mp3", 1f);
            RightMenuShow(false);
            // Hiding the rank section also collapses an expanded rank panel.
            LeftRankInfoShow(false);
            LeftTopInfoShow(false);
            BottomMenuShow(false);
            RightTopInfoShow(false);

            _modePlayer.SetActive(false);
            xin.SetActive(false);

            choiceRoomPanel.SetActive(true);
            choiceRoomTopInfo.SetActive(true);
            //设置成默认选项
            ChoiceRoomPanel choicePanelControl = choiceRoomPanel.GetComponent<ChoiceRoomPanel>();
            if(mode == HOME_GAME_MODE.HOMEMODE_LUCK25 || mode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
            {
                Luck25Model.GameMode = mode;
            }
            if(mode == HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
            {
                choiceRoomTicket.gameObject.SetActive(true);//门票显示
                choiceRoomDiamond.gameObject.SetActive(false);//钻石隐藏
                GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
            }
            else
            {
                choiceRoomTicket.gameObject.SetActive(false);//门票隐藏
                choiceRoomDiamond.gameObject.SetActive(true);//钻石显示
            }
            choicePanelControl.RoomHomeMode = mode;
            GameState.GetInstance().CurGameMode = mode;
            choicePanelControl.ShowChoiceRoomView();
        }

		/// <summary>
		/// Chooses the lock call from the panel's current room mode; any mode other than blackjack,
		/// hundred or stuffy brand falls through to the Luck25 rooms.
		/// </summary>
		public void LockLuck25Room(bool isLock)
		{
			if(choiceRoomPanel != null)
			{
				ChoiceRoomPanel choicePanelControl = choiceRoomPanel.GetComponent<ChoiceRoomPanel>();
				if(choicePanelControl.RoomHomeMode == HOME_GAME_MODE.HOMEMODE_BLACKJACK)
				{
					choicePanelControl.LockBlackJackAllRoom(isLock);
				}
                else if(choicePanelControl.RoomHomeMode == HOME_GAME_MODE.HOMEMODE_HUNDREN)
                {
                    choicePanelControl.LockHundrenAllRoom(isLock);
                }
                else if(choicePanelControl.RoomHomeMode == HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
                {
                    choicePanelControl.LockStuffyBrandAllRoom(isLock);
                }
				else
				{
					choicePanelControl.LockLuck25AllRoom(isLock);
				}
			}
		}

		/// <summary>
		/// Toggles the group, and on open scales it from 0.6 to 1 over 0.2s after killing earlier
		/// tweens on its transform. The rank panel is collapsed on both open and close.
		/// </summary>
		private void OpenMoreBtnPanel()
		{
			if(_MoreBtnGroup == null)
				return;
            
			_MoreBtnGroup.SetActive(!_MoreBtnGroup.activeSelf);
			
			DG.Tweening.DOTween.Kill(_MoreBtnGroup.transform, false);
			if(_MoreBtnGroup.activeSelf)				
			{
				_MoreBtnGroup.transform.localScale = new Vector3(.6f, .6f, .6f);
				_MoreBtnGroup.transform.DOScale(Vector3.one, RIGHT_MUNU_INTERVAL_TIME);				
			}
			
			setRankDetailShowed(false);
		}
		
		/// <summary>
		/// Closes the More group first so it is not left open over the settings screen.
		/// </summary>
		private void OpenSettingPanel()
		{
			if(_MoreBtnGroup != null)
			{
				_MoreBtnGroup.SetActive(false);
			}
			
			Transform globalObjTrans = GameObject.Find("GlobalObject").transform;
			if(globalObjTrans.Find("GameSettingUI") == null)
			{
				GameObject obj = new GameObject();
				obj.name = "GameSettingUI";
				obj.transform.parent = globalObjTrans;
				obj.AddComponent<GameSettingUI>();
			}
			OpsSignal.Dispatch("Show Setting", 0);
		}
		
		private void OpenSigninPanel()
		{
			OPenSignin();
        }

        /// <summary>
        /// Shows each lock when its mode state is 1, then calls Update28LockState, which overwrites
        /// each lock whose level config is present. If the PlayerModel or the classic config is
        /// missing, that call returns early and the state-based values stay.
        /// </summary>
        public void CheckPlayBtnState()
        {
            _blackJackModeLock.SetActive(ClientPkgSync.Instance().gameModeCfg.byBlackJackModeState == 1);
            _HundrenModeLock.SetActive(ClientPkgSync.Instance().gameModeCfg.byHundrenModeState == 1);
            _stuffyBrandModeLock.SetActive(ClientPkgSync.Instance().gameModeCfg.byStuffyBrandModeState == 1);
            _classicModeLock.SetActive(ClientPkgSync.Instance().gameModeCfg.byClassicModeState == 1);
            Update28LockState();
        }

        /// <summary>
        /// Each lock is shown when the player's level is below the config entry's Attitude.
        /// Example: Attitude 8 and level 10 hide it. The classic entry is required for any of the
        /// checks to run; a missing later entry leaves only that mode's lock untouched.
        /// </summary>
        public void Update28LockState()
        {
            TLanguageCfg tLang = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#141001");
            if(PlayerModel == null || tLang == null)
                return;

            int temp = tLang.Attitude;
            int level = PlayerDataUtil.GetLvFromExp(this.PlayerModel.PlayerPocketInfo.iExp);
            if(level >= temp)
            {
                _classicModeLock.SetActive(false);
            }
            else
            {
                _classicModeLock.SetActive(true);
            }

            tLang = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#141003");
            if(tLang != null)
            {
                temp = tLang.Attitude;
                level = PlayerDataUtil.GetLvFromExp(this.PlayerModel.PlayerPocketInfo.iExp);
                if(level >= temp)
                {
                    _HundrenModeLock.SetActive(false);
                }
                else
                {
                    _HundrenModeLock.SetActive(true);
                }
            }

            tLang = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#141004");
            if(tLang != null)
            {
                temp = tLang.Attitude;
                level = PlayerDataUtil.GetLvFromExp(this.PlayerModel.PlayerPocketInfo.iExp);
                if(level >= temp)
                {
                    _blackJackModeLock.SetActive(false);
                }
                else
                {
                    _blackJackModeLock.SetActive(true);
                }
            }

            tLang = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#141005");
            if(tLang != null)
            {
                temp = tLang.Attitude;
                level = PlayerDataUtil.GetLvFromExp(this.PlayerModel.PlayerPocketInfo.iExp);
                if(level >= temp)
                {
                    _stuffyBrandModeLock.SetActive(false);
                }
                else
                {
                    _stuffyBrandModeLock.SetActive(true);
                }
            }
        }

        /// <summary>
        /// 刷新门票的数量
        /// </summary>
        public void RefreshTicket(int tickets)
        {
            // Writes the ticket count inside [b] markup to the ticket label in the room-selection
            // bar.
            UILabel ticketLabel = choiceRoomTicket.transform.Find("TicketNum").GetComponent<UILabel>();
            if(ticketLabel != null)
            {
                ticketLabel.text = "[b]" + tickets.ToString() + "[-]";
            }
        }
	}
}
