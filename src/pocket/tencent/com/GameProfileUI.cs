/*
 * Builds and runs a player profile popup. Initialize loads the panel prefab under the UI Root and
 * caches its widgets. It then fills them from data already held locally (your own profile, or
 * tutorial robots), or sends server requests whose replies come back through ShowInfo,
 * UpdateQQVipView, UpdateFollowBtn and the achievement message handlers. PlayerInfo and the four
 * per-mode stat arrays are the shared state; RefreshInfo redraws the header and replays the
 * selected tab's handler so the stats box shows the current array. Uin must be set before
 * Initialize, and closing plays a shrink clip before ClosePanel destroys the
 * GlobalObject/GameProfileUI object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using pocket.tencent.com;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using UnityEngine;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    public class GameProfileUI : View
    {
        public const string SHOW_PROFILE = "Show Profile";
        /// <summary>
        /// OnExpressionClick sends this as the target uin, in place of the clicked player's uin,
        /// when the send-all toggle is visible and checked.
        /// </summary>
        public const uint SEND_ALL_UIN = 0; // 发送给房间内所有玩家
        /// <summary>
        /// Bit masks tested against dwExtraIdentFlag in UpdateQQVipView. QQ login keeps only the 4
        /// bit and WeChat login only the 8 bit, so a flag of 12 passes both tests and a flag of 3
        /// passes neither.
        /// </summary>
        private const uint QQ_CAN_START_FLAG = 4u;
        private const uint WECHAT_CAN_START_FLAG = 8u;
        /// <summary>
        /// Static, so the one-second expression throttle in OnExpressionClick is shared by every
        /// profile instance. It starts at the server time when the type is first initialized.
        /// </summary>
        private static DateTime mLastHeGuanClickTime = TimeHelper.ServerTime();

        /// <summary>
        /// Root of the instantiated prefab. Every cached widget below is found under it, and
        /// OnDestroy destroys it.
        /// </summary>
        public GameObject _mainPanel;

        /// <summary>
        /// Set to true by RefreshHeadAndNick only when a name or avatar source was actually found:
        /// robot data, or a non-empty cache entry.
        /// </summary>
        private bool _nickInit = false;
        private bool _headInit = false;
        private UITexture _avatarTexture;
        private UILabel _nick;
        private UILabel _lvInfo;
        private UILabel _lvProcessInfo;
        private UIProgressBar _expBar;
        private UISprite _gender;
        private UILabel _goldInfo;
        private UILabel _labDiamond;
        private Transform _goldInfoBox;

        private Transform _transTabArr;
        /// <summary>
        /// Index of the highlighted tab (0 leisure, 1 stuffy, 2 standard, 3 hundred), written only
        /// by ShowTab. RefreshInfo reads it to redraw the same tab after new data arrives.
        /// </summary>
        private int _curTabIndex;
        private Animation UIAnimation;

        //Tab
        private GameObject _tab;
        private GameObject _leisureTab;
        private GameObject _stuffyTab;
        private GameObject _standardTab;
        private GameObject _hundredTab;

        //Info
        private Transform InfoBox;
        private UILabel TotalGames;
        private UILabel WinRate;
        private UILabel TotoalEarn;

        //VIP变量
        private GameObject _vipRechargeBtn;
        private UILabel _vipRechargeLabel;
        private UISprite _qqVipSprite;

        private GameObject _addGameFriendObject;
        private GameObject _waitGameFriendObject;
        private GameObject _removeGameFriendObject;

        //微信启动游戏相关
        public UISprite _weixinStartSprite;
        public UISprite _qqStartSprite;

        public UIToggle _sendAll; // 发给所有玩家开关

        //成就
        private UISprite _TitleSprite;
        private UILabel _AchievementLevelLabel;
        private GameObject _AchievementBtn;
        private UISprite _AchievementLevelSprite;
        private UISprite _AchievementBGSpriSprite;
        [Inject]
        public IFriendModel FriendModel { get; set; }
        [Inject]
        public IPlayerModel PlayerModel { get; set; }
        [Inject]
        public IQuestModel QuestModel { get; set; }
        [Inject]
        public OpenAchievementSignal OpenAchievementSignal { get; set; }

        /// <summary>
        /// Starts as an empty object so RefreshInfo can run before any reply; ShowInfo or
        /// ShowLocalInfo replaces it wholesale.
        /// </summary>
        public Pocket.CPocketPlayerInfo PlayerInfo = new Pocket.CPocketPlayerInfo();

        /// <summary>
        /// Each array starts with one null element. The tab handlers only ever read element 0 and
        /// skip a null, so the stats stay blank until ShowInfo or ShowLocalInfo swaps in real
        /// arrays.
        /// </summary>
        public Pocket.CTFSubGameInfo[] SubGameInfos = new Pocket.CTFSubGameInfo[1];
        public Pocket.CTOSubGameInfo[] SubToGameInfos = new Pocket.CTOSubGameInfo[1];
        public Pocket.CHPSubGameInfo[] SubHpGameInfos = new Pocket.CHPSubGameInfo[1];
        public Pocket.CFBSubGameInfo[] SubFbGameInfos = new Pocket.CFBSubGameInfo[1];
        private TweenAlpha _bgAlpha;
        private UIButton _addButton;
        private UIButton _removeButton;

        public Signal<string, int, int> OpsSignal = new Signal<string, int, int>();
        /// <summary>
        /// Dispatched with _uin and SEND_APPLY by AddButtonClicked, or with _uin and DELETE_FRIEND
        /// by RemoveButtonClicked. Both first hide all three follow buttons, so the buttons stay
        /// hidden until GameFriendOperCompleted or UpdateFollowBtn shows one.
        /// </summary>
        public Signal<uint, Pocket.GameFriendOperType> UIGameFriendOperSignal = new Signal<uint, Pocket.GameFriendOperType>();
        private uint _uin;
        /// <summary>
        /// Write-only. It has to be set before Initialize, because Initialize, the refresh paths
        /// and every server request read _uin to tell your own profile from another player's.
        /// </summary>
        public uint Uin
        {
            set
            {
                this._uin = value;
            }
        }
        private GameObject _loading;

        private GameObject _idleEffect;
        private UIButton _tittleButton;

        /// <summary>
        /// showGameFriendBtn ANDs this with its add argument, so while it is false the add button
        /// stays hidden whatever the friend state is.
        /// </summary>
        public bool IsShowAddGameFriendBtn { get; set; }

        private int _currentTab;
        /// <summary>
        /// Resting position of InfoBox, captured in InitializeInfo; switchTab places the fade clone
        /// here and fades both boxes relative to it.
        /// </summary>
        private Vector3 infoBoxPos;
        private bool animationEnd = false;

        /// <summary>
        /// Carries 3 for a QQ_VIP user and 2 otherwise; see OnClickVIPRecharge.
        /// </summary>
        public Signal<int> ViPbuySignal = new Signal<int>();

        /// <summary>
        /// Order matters here. Listeners are registered first, so replies to the requests sent
        /// further down cannot arrive unheard. InitializeInfo must run before the follow and VIP
        /// buttons are wired and before _loading is used, because it assigns those fields. If the
        /// prefab fails to load, the method returns with the listeners still registered; OnDestroy
        /// removes them. A roomId of 0 means no room, which InitExpression treats like viewing
        /// yourself.
        /// </summary>
        public void Initialize(int roomId = 0)
        {
            InitEvnetListener();
            {
                // The models are taken straight from the root context, overwriting whatever the
                // injector placed in PlayerModel and QuestModel.
                Pocket3DProjectRoot root = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
                Pocket3DContext context = root.context as Pocket3DContext;
                this.PlayerModel = context.GetComponent<IPlayerModel>() as IPlayerModel;
                this.QuestModel = context.GetComponent<IQuestModel>() as IQuestModel;
            }
            GameObject rootObj = GameObject.Find("UI Root");
            //GameObject.Instantiate实例化的对象并没有调用awake和start 所以调用原来的接口
            //谨慎使用挂脚本和Collider 没有调用Awake和Start

            Asset prefab = AssetManager.GetInstance().LoadAsset("Game Profile Panel", eAssetType.UIPrefab);
            if (prefab == null || prefab.Value == null)
            {
                return;
            }
            // A failed cast leaves _mainPanel null and ends setup here, before any widget lookup.
            _mainPanel = prefab.Instantiate() as GameObject;
            if (_mainPanel == null)
            {
                return;
            }
            // Parented under UI Root with unit scale and zero offset, so the prefab's own layout
            // decides placement.
            _mainPanel.transform.parent = rootObj.transform;
            _mainPanel.transform.localScale = new Vector3(1, 1, 1);
            _mainPanel.transform.localPosition = new Vector3(0, 0, 0);
            _mainPanel.name = "Game Profile Panel";

            var blackBG = _mainPanel.transform.Find("BlackBG").gameObject;
            // Outside HomeScene the dark backdrop is used; inside it the mask is used. Both close
            // the panel on click, but only the mask gets the TweenAlpha that OnBackClick fades.
            blackBG.SetActive(Application.loadedLevelName != "HomeScene");
            blackBG.GetComponent<UISprite>().color = new Color(1, 1, 1, 0.5f);

            UIEventListener.Get(blackBG).onClick = OnBackClick;
            var mask = _mainPanel.transform.Find("Mask").gameObject;
            mask.SetActive(Application.loadedLevelName == "HomeScene");
            UIEventListener.Get(mask).onClick = OnBackClick;
            _bgAlpha = mask.AddComponent<TweenAlpha>();
            _bgAlpha.enabled = false;
            var ani = _mainPanel.transform.Find("Root").gameObject;
            // Uses the legacy Animation component on Root; it must hold the clips "tongyongfangda"
            // and "tongyongsuoxiao" that Initialize and OnBackClick look up.
            UIAnimation = ani.animation;

            Transform top = _mainPanel.transform.Find("Root/Left/top");
            _avatarTexture = top.Find("Avatar Frame/Avartar").gameObject.GetComponent<UITexture>();
            _nick = top.Find("Sp_Gender/Nick").gameObject.GetComponent<UILabel>();
            _lvInfo = top.Find("Avatar Frame/star/Lv").gameObject.GetComponent<UILabel>();
            _lvProcessInfo = top.Find("EXP Bar/Info").gameObject.GetComponent<UILabel>();
            _expBar = top.Find("EXP Bar").GetComponent<UIProgressBar>();
            _qqVipSprite = top.Find("QQVIP").gameObject.GetComponent<UISprite>();
            _gender = top.Find("Sp_Gender/Sprite").GetComponent<UISprite>();
            _goldInfoBox = top.Find("GoldInfo");
            _goldInfo = top.Find("GoldInfo/Gold").gameObject.GetComponent<UILabel>();
            _labDiamond = top.Find("DiamondInfo/Diamond").gameObject.GetComponent<UILabel>();
            _TitleSprite = _mainPanel.transform.Find("Root/Left/top/TitleSprite").GetComponent<UISprite>();
            // Reads the local player's PlayerPocketInfo.iTitle. A non-zero value shows and sets
            // the title sprite; 0 hides it.
            if (PlayerModel.PlayerPocketInfo.iTitle != 0)
            {
                _TitleSprite.gameObject.SetActive(true);
                UiUtil.SetPlayerTitle(_TitleSprite, PlayerModel.PlayerPocketInfo.iTitle, true);
            }
            else
            {
                _TitleSprite.gameObject.SetActive(false);
            }
            _AchievementBtn = _mainPanel.transform.Find("Root/Left/middle/AchievementLevelBtn").gameObject;
            _AchievementLevelLabel = _mainPanel.transform.Find("Root/Left/middle/AchievementLevelLabel").GetComponent<UILabel>();
            _AchievementLevelSprite = _mainPanel.transform.Find("Root/Left/middle/AchievementLevelBtn/LevelSpri").GetComponent<UISprite>();
            _AchievementBGSpriSprite = _mainPanel.transform.Find("Root/Left/middle/AchievementLevelBtn/BGSpri").GetComponent<UISprite>();
            _transTabArr = _mainPanel.transform.Find("Root/Right/SpArr");

            // The toggle's visibility is decided later in InitExpression. OnExpressionClick reads
            // its value only while it is active in the hierarchy.
            _sendAll = _mainPanel.transform.Find("Root/Right/Down/FrontPanel/SendAll").GetComponent<UIToggle>();
            UIEventListener.Get(_sendAll.gameObject).onClick = OnSendAllClick;

            // Must come before the wiring below, because it assigns _addButton, _removeButton,
            // _vipRechargeBtn, _loading and the start sprites.
            InitializeInfo();

            //名称按钮
            _tittleButton = _mainPanel.transform.Find("Root/Left/down/TitleBtn").GetComponent<UIButton>();
            EventDelegate.Add(_tittleButton.onClick, OnClickTitle);

            EventDelegate.Add(_addButton.onClick, AddButtonClicked);
            EventDelegate.Add(_removeButton.onClick, RemoveButtonClicked);
            UIEventListener.Get(_vipRechargeBtn).onClick = OnClickVIPRecharge;
            var closeRoot = _mainPanel.transform.Find("Root/Bg/Back Button");
            UIEventListener.Get(closeRoot.gameObject).onClick = OnBackClick;
            // RefreshHeadAndNick fills the name and avatar from the cache or robot data.
            // ShowLocalInfo then fills the stats, but only for a tutorial robot.
            RefreshHeadAndNick();
            ShowLocalInfo();
            // Fast path for your own profile when the 28 info is already held. A reply object is
            // built from the player model with iResult 0, so ShowInfo accepts it, and no request
            // is sent. In every other case the server is asked, and the title button is hidden so
            // it is only reachable from your own profile.
            if (_uin == GameInfo.Instance().Uin && DataReader.GetInstance().GetPlayerModel().Player28Info != null)
            {
                _loading.SetActive(false);
                Pocket.CRspGetPlayerInfoPara data = new Pocket.CRspGetPlayerInfoPara
                {
                    stPlayerInfo = DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo,
                    stExtraIdentInfo = DataReader.GetInstance().GetPlayerModel().PlayerExtraIdentInfo,
                    stTFGameInfo = DataReader.GetInstance().GetPlayerModel().Player28Info,
                    stTOGameInfo = DataReader.GetInstance().GetPlayerModel().Player21Info,
                    stHPGameInfo = DataReader.GetInstance().GetPlayerModel().PlayerHpInfo,
                    stFBGameInfo = DataReader.GetInstance().GetPlayerModel().PlayerMpInfo
                };
                data.iResult = 0;
                ShowInfo(data);

                //如果没有QQ好友系统和微信好友系统,用默认的按钮
                showGameFriendBtn(false, false, false);

                if (PlayerModel.PlayerPocketInfo.iTitle != 0)
                {
                    UiUtil.SetPlayerTitle(_TitleSprite, PlayerModel.PlayerPocketInfo.iTitle, true);
                    _TitleSprite.gameObject.SetActive(true);
                }
                else
                {
                    _TitleSprite.gameObject.SetActive(false);
                }
                RefreshAchievement(QuestModel.AchievePrizeInfo.iLv);
            }
            else
            {
                // Requests player info, the other player's achievements and a batch title lookup
                // for _uin. _loading stays visible until RefreshInfo hides it when a reply is
                // applied.
                GameSvrLogic.Instance().GetPlayerInfo(_uin, true, true, true);
                GameSvrLogic.Instance().GetOtherPlayerAchievementRequest(_uin);
                _tittleButton.gameObject.SetActive(false);
                List<uint> playerList = new List<uint>();
                playerList.Add(_uin);
                GameSvrLogic.Instance().BatchGetPlayerTitle(GameInfo.Instance().Uin, playerList);
            }
            InitExpression(roomId);
            UIEventListener.Get(_AchievementBtn).onClick = OnClickAchievement;
            // Keeps the mask fully opaque while the tween is idle; OnBackClick later sets from 1
            // to 0 and enables it.
            _bgAlpha.value = 1f;
            _bgAlpha.enabled = false;
            // OnAnimateEnd fires 0.3 s after the opening clip ends; for a 0.5 s clip that is 0.8 s
            // after Initialize.
            Invoke("OnAnimateEnd", UIAnimation.GetClip("tongyongfangda").length + 0.3f);
        }
        private void OnSendAllClick(GameObject go)
        {

        }
        /// <summary>
        /// Builds the expression grid and its hint label. For your own profile, or with roomId 0,
        /// the label gets a fixed title, send-all is hidden and items are built without a target.
        /// In hundred mode the send-all toggle replaces the hint. In other modes the hint shows
        /// ExpressionGoldCost from the room's TPVPMatchCfg, and a missing config ends the method
        /// before any item is built.
        /// </summary>
        private void InitExpression(int _roomId)
        {
            Transform trans = _mainPanel.transform.Find("Root/Right/Down");
            if (trans == null) return;
            Transform _transExpressionCost = _mainPanel.transform.Find("Root/Right/Down/ExpressionCost");
            if (_uin == GameInfo.Instance().Uin || _roomId == 0)
            {
                if (_transExpressionCost)
                {
                    UILabel label = _transExpressionCost.GetComponent<UILabel>();
                    if (label)
                    {
                        label.text = "魔法表情";
                    }
                    _transExpressionCost.gameObject.SetActive(true);
                }
                _sendAll.gameObject.SetActive(false);
                // hide _SendAll ui
            }
            else
            {
                if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_HUNDREN)
                {
                    _sendAll.gameObject.SetActive(true);
                    if (_transExpressionCost)
                    {
                        _transExpressionCost.gameObject.SetActive(false);
                    }
                }
                else
                {
                    _sendAll.gameObject.SetActive(false);
                    TPVPMatchCfg roomData = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_roomId);
                    if (roomData == null) return;
                    if (_transExpressionCost)
                    {
                        UILabel label = _transExpressionCost.GetComponent<UILabel>();
                        if (label)
                        {
                            label.text = "使用魔法表情消耗[ffe222]" + roomData.ExpressionGoldCost + "[-]金币";
                        }
                    }
                }
            }
            // Mode used to pick chat configs. HOMEMODE_NONE, or your own profile, falls back to
            // the stuffy-brand set, so a profile opened outside a game still gets items.
            HOME_GAME_MODE gameMode = GameState.GetInstance().CurGameMode;
            if (gameMode == HOME_GAME_MODE.HOMEMODE_NONE || _uin == GameInfo.Instance().Uin)
            {
                gameMode = HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND;
            }

            List<TChatCfg> _list = new List<TChatCfg>();
            ArrayList cfgs = ConfigManager.GetInstance().GetConfigList<TChatCfg>();
            if (null != cfgs)
            {
                // Keeps only configs with TalkType 3 whose ModeType equals the chosen mode.
                // Entries that are null or not TChatCfg fail the as-cast and are skipped.
                for (int i = 0; i < cfgs.Count; i++)
                {
                    TChatCfg cfg = cfgs[i] as TChatCfg;
                    if (cfg == null) continue;
                    if (cfg.TalkType != 3)
                        continue;
                    if (cfg.ModeType != (int)gameMode)
                        continue;
                    //战况不出现在个人信息界面
                    if (cfg.TalkType != 3)
                        continue;
                    _list.Add(cfg);
                }
            }

            // A missing grid is logged and ends the method, leaving the hint label already set.
            Transform expressionMenu = _mainPanel.transform.Find("Root/Right/Down/Scroll View/Grid");
            if (expressionMenu == null)
            {
                Log.E(ELogTag.Luck25, "Root/Right/Down/Scroll View/Grid not found!");
                return;
            }
            UIGrid grid = expressionMenu.GetComponent<UIGrid>();

            Transform templateTrans = expressionMenu.Find("ExpressionItem");
            // Each kept config gets a clone of the ExpressionItem template, parented under the
            // grid with its transform reset; grid.Reposition lays them out afterwards.
            for (int i = 0; i < _list.Count; i++)
            {
                TChatCfg chat = _list[i];

                GameObject expressionClone = UnityEngine.Object.Instantiate(templateTrans.gameObject) as GameObject;
                ExpressionItem expressionItem = expressionClone.GetComponent<ExpressionItem>();

                Transform expressionTrans = expressionClone.transform;
                expressionTrans.parent = expressionMenu;
                expressionTrans.localPosition = Vector3.zero;
                expressionTrans.rotation = Quaternion.identity;
                expressionTrans.localScale = Vector3.one;
                // Without a target (your own profile or no room), items get uin 0, null callbacks
                // and false. Otherwise they get _uin, OnBackClick, OnExpressionClick and true.
                if (_uin == GameInfo.Instance().Uin || _roomId == 0)
                {
                    expressionItem.Init(chat, 0, null, null, false);
                }
                else
                {
                    expressionItem.Init(chat, _uin, OnBackClick, OnExpressionClick, true);
                }
            }
            // The template is hidden only after the loop, so the clones were copied while it was
            // still active.
            templateTrans.gameObject.SetActive(false);
            grid.Reposition();
        }

        /// <summary>
        /// Fills gender, nickname and avatar. Gender arrives through the GetPlayerProfile callback:
        /// iGender 1 gives "boy", any other value gives "Girl", and a null profile leaves the
        /// sprite as it was.
        /// </summary>
        private void RefreshHeadAndNick()
        {
            DataReader.GetInstance().GetPlayerProfile(_uin, (Pocket.CPlayerBaseState getPlayer) =>
            {
                if (getPlayer != null)
                {
                    if (getPlayer.iGender == 1)
                    {
                        _gender.spriteName = "boy";
                    }
                    else
                    {
                        _gender.spriteName = "Girl";
                    }
                }

            });
            //初始化昵称或者头像
            if (_uin != GameInfo.Instance().Uin && TutorialSystem.GetInstance().IsTutorial)
            {
                // In a tutorial, any uin other than your own is a robot. Its data comes from the
                // current game's entry, or from entry 1 when that game has none. A uin of your own
                // uin + 1 uses robot 0 and any other uses robot 1: for own uin 10000, uin 10001
                // gets robot 0 and 10002 gets robot 1.
                int gameId = TutorialSystem.GetInstance().CurGameIdx;
                TutorialSystem.RobotData[] robotData = null;
                if (TutorialSystem.GetInstance().robotDataMap.ContainsKey(gameId))
                {
                    robotData = TutorialSystem.GetInstance().robotDataMap[gameId];
                }
                else
                {
                    robotData = TutorialSystem.GetInstance().robotDataMap[1];
                }

                if (_uin == GameInfo.Instance().Uin + 1)
                {
                    _nick.text = robotData[0].Nick;
                    IconUtil.SetTexture(_avatarTexture, robotData[0].HeadImage);
                }
                else
                {
                    _nick.text = robotData[1].Nick;
                    IconUtil.SetTexture(_avatarTexture, robotData[1].HeadImage);
                }
                _headInit = true;
                _nickInit = true;
            }
            else
            {
                // Outside that case the InfoCache is used. An empty head URL leaves the avatar
                // untouched and _headInit false, and the load callback only logs on failure.
                InfoCache cache = InfoCache.Instance();
                string headUrl = cache.GetCacheHeadUrl(_uin);
                if (!string.IsNullOrEmpty(headUrl))
                {
                    _headInit = true;
                    CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, _avatarTexture, isLoaded =>
                    {
                        if (!isLoaded)
                        {
                            Log.E(ELogTag.Avatar, "头像拉取失败");
                        }
                    });
                }

                bool isMine = _uin == GameInfo.Instance().Uin;
                string nickName = cache.GetCacheNickName(_uin);
                if (!string.IsNullOrEmpty(nickName))
                {
                    _nickInit = true;
                }
                // The label is always written, even when the cache had no name. GetPlayerName gets
                // the cached value plus whether the profile belongs to someone else.
                _nick.text = PlayerDataUtil.GetPlayerName(nickName, !isMine);
            }
        }

        /// <summary>
        /// Runs once, from the Invoke in Initialize. Switching the scroll view off and on again
        /// re-runs its disable and enable handling after the opening animation; a view that is
        /// already inactive is left alone.
        /// </summary>
        private void OnAnimateEnd()
        {
            animationEnd = true;
            //animation end,重置滚动控件显示，修复tips被遮挡问题。
            Transform down = _mainPanel.transform.Find("Root/Right/Down/Scroll View");
            if (down.gameObject.activeSelf)
            {
                down.gameObject.SetActive(false);
                down.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Caches the tab and stats widgets and picks the starting tab from the game mode: LUCK25
        /// gives standard, HUNDREN gives hundred, STUFFY_BRAND gives stuffy, and anything else
        /// gives leisure. At this point the stat arrays still hold null, so the chosen handler only
        /// moves the arrow, sets the highlight and plays its sound.
        /// </summary>
        private void InitializeInfo()
        {
            _currentTab = 1;
            Transform globalTrans = _mainPanel.transform;
            _tab = globalTrans.Find("Root/Right/Tab").gameObject;
            _leisureTab = _tab.transform.Find("LeisureTab").gameObject;
            _stuffyTab = _tab.transform.Find("StuffyTab").gameObject;
            _standardTab = _tab.transform.Find("StandardTab").gameObject;
            _hundredTab = _tab.transform.Find("HundredTab").gameObject;

            UIEventListener.Get(_leisureTab).onClick = OnClickLeisureTab;
            UIEventListener.Get(_stuffyTab).onClick = OnClickStuffyTab;
            UIEventListener.Get(_standardTab).onClick = OnClickStandardTab;
            UIEventListener.Get(_hundredTab).onClick = OnClickHundredTab;
            ILuck25Model luckModel = DataReader.GetInstance().GetLuck25Model();
            InfoBox = globalTrans.Find("Root/Right/InfoRoot/Info");
            TotalGames = InfoBox.Find("Label/Games").GetComponent<UILabel>();
            WinRate = InfoBox.Find("Label/WinRate").GetComponent<UILabel>();
            TotoalEarn = InfoBox.Find("sp/totalEarn").GetComponent<UILabel>();

            // Captured before any tab animation can move the box.
            infoBoxPos = InfoBox.localPosition;

            if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
            {
                OnClickStandardTab(_standardTab);
            }
            else if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_HUNDREN)
            {
                OnClickHundredTab(_hundredTab);
            }
            else if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
            {
                OnClickStuffyTab(_stuffyTab);
            }
            else
            {
                OnClickLeisureTab(_leisureTab);
            }
            _loading = globalTrans.Find("Root/Right/Down/FrontPanel/Loading").gameObject;
            // Stays visible until RefreshInfo, or the own-profile fast path in Initialize, hides
            // it.
            _loading.SetActive(true);

            _addGameFriendObject = globalTrans.Find("Root/Left/down/carebtn").gameObject;
            _addButton = _addGameFriendObject.GetComponent<UIButton>();

            _removeGameFriendObject = globalTrans.Find("Root/Left/down/Cancel Care Button").gameObject;
            _removeButton = _removeGameFriendObject.GetComponent<UIButton>();

            _waitGameFriendObject = globalTrans.Find("Root/Left/down/waitGameFriendButton").gameObject;
            _vipRechargeBtn = globalTrans.Find("Root/QQVIP_recharge").gameObject;
            _vipRechargeLabel = _vipRechargeBtn.transform.Find("Label").GetComponent<UILabel>();
            // Hidden here, and hidden again by each RefreshInfo; UpdateQQVipView never shows it.
            _vipRechargeBtn.SetActive(false);

            _weixinStartSprite = globalTrans.Find("Root/WeixinStart").GetComponent<UISprite>();
            _qqStartSprite = globalTrans.Find("Root/QQStart").GetComponent<UISprite>();

            // Both start sprites share one handler, which does nothing unless the profile is your
            // own.
            UIEventListener.Get(_weixinStartSprite.gameObject).onClick = OnClickStart;
            UIEventListener.Get(_qqStartSprite.gameObject).onClick = OnClickStart;
        }

        /// <summary>
        /// Each tab has two children: child 0 is shown when unselected and child 1 when selected.
        /// </summary>
        void TabSelected(GameObject obj, bool bSel)
        {
            obj.transform.GetChild(0).gameObject.SetActive(!bSel);
            obj.transform.GetChild(1).gameObject.SetActive(bSel);
        }

        /// <summary>
        /// Index must follow the list order: 0 leisure, 1 stuffy, 2 standard, 3 hundred. An index
        /// outside 0 to 3 leaves every tab unselected but is still stored in _curTabIndex.
        /// </summary>
        public void ShowTab(int index)
        {
            _curTabIndex = index;
            List<GameObject> tabs = new List<GameObject> { _leisureTab, _stuffyTab, _standardTab, _hundredTab };
            for (int i = 0; i < tabs.Count; i++)
            {
                TabSelected(tabs[i], i == index);
            }
        }

        /// <summary>
        /// Applies only to a tutorial robot. Your own profile, a non-tutorial session, or a uin
        /// with no robot data each return early; otherwise the robot's arrays and PlayerInfo
        /// replace the current ones and RefreshInfo redraws.
        /// </summary>
        private void ShowLocalInfo()
        {
            if (_uin == GameInfo.Instance().Uin)
            {
                return;
            }

            if (!TutorialSystem.GetInstance().IsTutorial)
            {
                return;
            }

            int gameId = TutorialSystem.GetInstance().CurGameIdx;

            TutorialSystem.RobotData robotData = TutorialSystem.GetInstance().GetRobotDatas(_uin);
            if (robotData == null)
            {
                return;
            }

            SubToGameInfos = robotData.SubToGameInfos;
            SubGameInfos = robotData.SubGameInfos;
            SubHpGameInfos = robotData.SubHpGameInfos;
            SubFbGameInfos = robotData.SubFbGameInfos;
            PlayerInfo = robotData.PlayerInfo;
            RefreshInfo();
        }

        /// <summary>
        /// Applies a player-info reply. It is ignored while a tutorial robot is shown
        /// (ShowLocalInfo owns that view), when data is null, when iResult is non-zero, when there
        /// is no player info, or when the reply's ullUin differs from _uin. Otherwise all four stat
        /// arrays and PlayerInfo are replaced and RefreshInfo redraws.
        /// </summary>
        public void ShowInfo(Pocket.CRspGetPlayerInfoPara data)
        {
            if (TutorialSystem.GetInstance().IsTutorial && _uin != GameInfo.Instance().Uin)
            {
                return;
            }
            if (data == null || data.iResult != 0 || data.stPlayerInfo == null)
            {
                return;
            }
            if (data.stPlayerInfo.ullUin != _uin)
            {
                return;
            }

            SubToGameInfos = data.stTOGameInfo.astGameInfo;
            SubGameInfos = data.stTFGameInfo.astGameInfo;
            SubHpGameInfos = data.stHPGameInfo.astGameInfo;
            SubFbGameInfos = data.stFBGameInfo.astGameInfo;
            PlayerInfo = data.stPlayerInfo;
            RefreshInfo();
        }

        public void RefreshInfo()
        {
            // InfoBox is set in InitializeInfo, so a call before Initialize returns without
            // touching anything.
            if (InfoBox == null)
            {
                return;
            }
            Pocket.CPocketPlayerInfo playerInfo = PlayerInfo;

            if (_loading != null)
            {
                _loading.SetActive(false);
            }
            bool isMine = (playerInfo.ullUin == GameInfo.Instance().Uin);

            // Runs the head and nick lookup again each time a reply is applied.
            RefreshHeadAndNick();

            int need = 0;
            int cur = playerInfo.iExp;
            // After the call, the code treats cur as experience earned into the current level and
            // need as what is still missing. need 0 shows "Max" and leaves the bar untouched; cur
            // 300 with need 700 shows "300/1000" and sets the bar to 0.3.
            int lv = PlayerDataUtil.GetLvFromExp(ref cur, ref need);

            if (_lvInfo != null)
            {
                _lvInfo.text = lv.ToString();
            }
            if (_lvProcessInfo != null)
            {
                if (need == 0)
                {
                    _lvProcessInfo.text = "Max";
                }
                else
                {
                    int total = cur + need;
                    _lvProcessInfo.text = cur + "/" + total;
                    float progress = (float)cur / total;
                    if (_expBar != null)
                    {
                        _expBar.value = progress;
                    }
                }
            }
            if (_goldInfo != null)
            {
                // Whether the caller is your own profile or not, coin and diamond counts come from
                // playerInfo and are formatted by GetItemCountString; this does not use
                // GoldChange.
                _goldInfo.text = PlayerDataUtil.GetItemCountString(playerInfo.llCoin64);
                _goldInfoBox.gameObject.SetActive(true);
            }
            if (null != _labDiamond)
            {
                _labDiamond.text = PlayerDataUtil.GetItemCountString(playerInfo.iDiamond);
            }
            // Replays the selected tab's handler so the stats box reads the newly assigned array.
            // This also replays that tab's click sound.
            switch (_curTabIndex)
            {
                case 0:
                    OnClickLeisureTab(_leisureTab);
                    break;
                case 1:
                    OnClickStuffyTab(_stuffyTab);
                    break;
                case 2:
                    OnClickStandardTab(_standardTab);
                    break;
                case 3:
                    OnClickHundredTab(_hundredTab);
                    break;
                default: break;
            }

            // Every refresh hides the recharge button and all VIP and start icons. UpdateQQVipView
            // is what shows icons again, and its isUpdate path returns early while the recharge
            // button is hidden.
            if (_vipRechargeBtn != null && _qqVipSprite != null && _qqStartSprite != null && _weixinStartSprite != null)
            {
                _vipRechargeBtn.SetActive(false);
                _qqVipSprite.gameObject.SetActive(false);
                _qqStartSprite.gameObject.SetActive(false);
                _weixinStartSprite.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shortens gold totals for the stats box. Values of 100000000 and up are divided by 10^8
        /// and get the 亿 suffix; values of 100000 and up are divided by 10^4 and get 万; smaller
        /// values print whole. With "#.#", 150000000 gives "1.5亿", 250000 gives "25万", 100000000
        /// gives "1亿" and 99999 gives "99999".
        /// </summary>
        private string GoldChange(long gold)
        {
            if (gold >= 100000000)
            {
                return (gold / 100000000.0).ToString("#.#") + "亿";
            }
            else if (gold >= 100000)
            {
                return (gold / 10000.0).ToString("#.#") + "万";
            }
            else
            {
                return gold.ToString();
            }
        }

        #region vip界面处理
        /// <summary>
        /// 更新vip界面,isUpdate参数 标明是否有局数变更时调用该函数，这样在非首次拉取个人信息将不更新按钮，因为按钮来源是CRespGetExtraInfo中，
        /// 在RspPlayerInfo的回调中会拉取CRspGetExtraInfo
        /// </summary>
        public void UpdateQQVipView(ulong uin,bool isUpdate = false, Pocket.CPlayerExtraIdentInfo startInfo = null)
        {
            // Returns if any VIP or start widget is missing, or if this is the iOS check version,
            // before any icon changes.
            if (!_vipRechargeBtn || !_vipRechargeLabel || !_qqVipSprite || !_qqStartSprite || !_weixinStartSprite)
            {
                return;
            }

            if (GameConfig.IsIOSCheckVersion)
            {
                return;
            }

            bool isMySelf = (uin == GameInfo.Instance().Uin);

            // With isUpdate set, the method only proceeds while the recharge button is active, so
            // a later refresh cannot re-show icons that a first pass left hidden.
            if (isUpdate && (!_vipRechargeBtn.activeSelf))
            {
                return;
            }

            // Without startInfo the flag stays 0, so the not-startable QQ icon is picked for
            // yourself and no start icon is shown for others.
            uint flag = 0;
            if (startInfo != null)
            {
                flag = startInfo.dwExtraIdentFlag;
            }

            if (GameInfo.Instance().LoginMode == LoginMode.QQ)
            {
                flag &= QQ_CAN_START_FLAG;
                // For yourself, the label and VIP badge follow GameInfo.vipType. The QQ start
                // sprite is shown unless privileges are closed, and its icon depends on whether
                // bit 4 survived the mask.
                if (isMySelf)
                {
                    if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_SuperVIP)
                        _vipRechargeLabel.text = "续费超级会员";
                    else
                        _vipRechargeLabel.text = "开通超级会员";

                    if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_SuperVIP)
                    {
                        _qqVipSprite.gameObject.SetActive(true);
                        _qqVipSprite.spriteName = "Information_icon_svip";
                        _qqVipSprite.MakePixelPerfect();
                    }
                    else if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_VIP)
                    {
                        _qqVipSprite.gameObject.SetActive(true);
                        _qqVipSprite.spriteName = "Information_icon_vip";
                        _qqVipSprite.MakePixelPerfect();
                    }
                    _qqStartSprite.gameObject.SetActive(!GameInfo.Instance().IsPrivillegeClosed);
                    if (flag == QQ_CAN_START_FLAG) //云端返回可启动游戏
                    {
                        _qqStartSprite.spriteName = "qq-game-starts-starts_icon02";
                    }
                    else
                    {
                        _qqStartSprite.spriteName = "qq-game-starts-starts_icon";
                    }
                }
                else
                {
                    // For another player, the badge comes from InfoCache.GetVIPInfo. When bit 4 is
                    // set, _weixinStartSprite is shown with the same can-start icon used for
                    // yourself.
                    if (InfoCache.Instance().GetVIPInfo(uin) == GameInfo.VIPType.QQ_SuperVIP)
                    {
                        _qqVipSprite.gameObject.SetActive(true);
                        _qqVipSprite.spriteName = "Information_icon_svip";
                        _qqVipSprite.MakePixelPerfect();
                    }
                    else if (InfoCache.Instance().GetVIPInfo(uin) == GameInfo.VIPType.QQ_VIP)
                    {
                        _qqVipSprite.gameObject.SetActive(true);
                        _qqVipSprite.spriteName = "Information_icon_vip";
                        _qqVipSprite.MakePixelPerfect();
                    }
                    if (flag == QQ_CAN_START_FLAG) //云端返回可启动游戏
                    {
                        _weixinStartSprite.gameObject.SetActive(true);
                        _weixinStartSprite.spriteName = "qq-game-starts-starts_icon02";
                    }
                }
            }
            else if (GameInfo.Instance().LoginMode == LoginMode.WX)
            {
                // Under WeChat login, the badge and start icon appear together, and only when bit
                // 8 is set; otherwise both stay hidden from RefreshInfo.
                flag &= WECHAT_CAN_START_FLAG;
                if (flag == WECHAT_CAN_START_FLAG) //云端返回可启动游戏
                {
                    _qqVipSprite.gameObject.SetActive(true);
                    _qqVipSprite.spriteName = "Micro-letter_icon_vip";
                    _weixinStartSprite.gameObject.SetActive(true);
                    _weixinStartSprite.spriteName = "Micro-channel-game-starts_icon";
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets the follow buttons from a player-info reply. It hides all three first, then stops
        /// on a null reply or missing player info, on your own uin, or on a reply for a uin other
        /// than _uin. ullUin is cast to uint before the comparison.
        /// </summary>
        public void UpdateFollowBtn(IFriendModel friendModel, Pocket.CRspGetPlayerInfoPara playerinfo)
        {
            if (_addGameFriendObject != null && _removeGameFriendObject != null && _waitGameFriendObject != null)
            {
                //根据playerinfo中的dwFlags判断是否是自己的好友，设置UI
                showGameFriendBtn(false, false, false);

                if (playerinfo != null && playerinfo.stPlayerInfo != null)
                {
                    uint uin = (uint)playerinfo.stPlayerInfo.ullUin;
                    if (uin == GameInfo.Instance().Uin || uin != _uin)
                    {
                        return;
                    }
                    UpdateFollowBtnSpriteAndAction(friendModel);
                }
            }
        }

        //根据好友状态，初始化界面按钮
        private void UpdateFollowBtnSpriteAndAction(IFriendModel friendModel)
        {
            //是自己好友的情况
            if (friendModel.InFriendList(_uin))
            {
                // Checks run in this order, so a player found in several lists gets the first
                // match: full friend, then game friend (remove button), then sent apply (wait
                // button), then received apply; only a uin that is none of these and not yours
                // gets the add button.
                showGameFriendBtn(false, false, false);
            }
            else if (friendModel.InGameFriendList(_uin))
            {
                showGameFriendBtn(false, false, true);
            }
            else if (friendModel.InSentApplyList(_uin))//等待回复的情况
            {
                showGameFriendBtn(false, true, false);

            }
            else if (friendModel.InRecvApplyList(_uin))  //对方添加你~
            {
                showGameFriendBtn(false, false, false);
            }
            else if (_uin != GameInfo.Instance().Uin)  //还不是好友的情况
            {
                showGameFriendBtn(true, false, false);
            }
            else //自己查看自己，初始化按钮，
            {
                showGameFriendBtn(false, false, false);
            }
        }

        //设置3个好友状态显示按钮
        private void showGameFriendBtn(bool add, bool wait, bool remove)
        {
            // Does nothing until InitializeInfo has found all three buttons. The add button also
            // needs IsShowAddGameFriendBtn to be true.
            if (_addGameFriendObject != null && _removeGameFriendObject != null && _waitGameFriendObject != null)
            {
                _addGameFriendObject.SetActive(add && IsShowAddGameFriendBtn);
                _waitGameFriendObject.SetActive(wait);
                _removeGameFriendObject.SetActive(remove);
            }
        }

        //响应好友操作成功回复,设置3个好友状态显示按钮
        public void GameFriendOperCompleted(uint uin, Pocket.GameFriendOperType type, Pocket.GameFriendOperMode mode)
        {
            // In ACTIVE mode only SEND_APPLY and DELETE_FRIEND change anything: they toast the
            // shown nickname and switch to the wait or add button, skipping both when the label
            // has no text. In PASSIVE mode, grants switch to the remove button for any uin,
            // SEND_APPLY hides all three, and rejects or deletes switch to the add button only
            // when uin equals _uin.
            switch (mode)
            {
                case Pocket.GameFriendOperMode.GAMEFIREND_OPER_MODE_ACTIVE:
                    switch (type)
                    {
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:

                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:

                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:

                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:

                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                            if (_nick == null || _nick.text == null) break;
                            MessageManager.GetInstance().Toast("#1517308", _nick.text);
                            showGameFriendBtn(false, true, false);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                            if (_nick == null || _nick.text == null) break;
                            MessageManager.GetInstance().Toast("#1517309", _nick.text);
                            showGameFriendBtn(true, false, false);
                            break;
                        default: break;
                    }

                    break;
                case Pocket.GameFriendOperMode.GAMEFIREND_OPER_MODE_PASSIVE:
                    switch (type)
                    {
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                            showGameFriendBtn(false, false, true);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                            if (uin == _uin)
                            {
                                showGameFriendBtn(true, false, false);
                            }
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                            showGameFriendBtn(false, false, true);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                            if (uin == _uin)
                            {
                                showGameFriendBtn(true, false, false);
                            }
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                            showGameFriendBtn(false, false, false);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                            if (uin == _uin)
                            {
                                showGameFriendBtn(true, false, false);
                            }
                            break;
                        default: break;
                    }
                    break;

            }
        }

        //跳转到称号界面
        private void OnClickTitle()
        {
            // Opens the title panel under UI Root and hides this panel without destroying it. A
            // failed prefab load leaves the profile as it is.
            GameObject rootObj = GameObject.Find("UI Root");
            Asset prefab = AssetManager.GetInstance().LoadAsset("Title", eAssetType.UIPrefab);
            if (prefab == null || prefab.Value == null)
            {
                return;
            }
            GameObject titleObj = prefab.Instantiate() as GameObject;
            titleObj.transform.parent = rootObj.transform;
            titleObj.transform.localPosition = Vector3.zero;
            titleObj.transform.localScale = Vector3.one;
            titleObj.SetActive(true);
            TitleUI title = titleObj.GetComponent<TitleUI>();
            title.Initialize();
            title.Show();
            _mainPanel.SetActive(false);
        }

        //点击关注按钮响应
        private void AddButtonClicked()
        {
            if (_addButton == null)
            {
                return;
            }

            // When the game friend list is full, the toast depends on which apply list has
            // entries: received first, then sent, then neither. Only when there is room are the
            // buttons hidden and SEND_APPLY dispatched for _uin.
            if (FriendModel.IsGameFriendFull())
            {
                if (!FriendModel.IsRecvApplyListEmpty())
                {
                    MessageManager.GetInstance().Toast("#1517310");
                }
                else if (!FriendModel.IsSentApplyListEmpty())
                {
                    MessageManager.GetInstance().Toast("#1517311");
                }
                else
                {
                    MessageManager.GetInstance().Toast("#1517312");
                }
            }
            else  //添加好友
            {
                showGameFriendBtn(false, false, false);
                UIGameFriendOperSignal.Dispatch(_uin, Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY);
            }
        }

        //点击取消关注按钮相应
        private void RemoveButtonClicked()
        {
            // Asks for confirmation first. Only the confirm delegate hides the buttons and
            // dispatches DELETE_FRIEND; the cancel delegate does nothing.
            if (_removeButton != null)
            {
                MessageManager.GetInstance().Dialog("您确定要删除好友？", delegate
                {
                    showGameFriendBtn(false, false, false);
                    UIGameFriendOperSignal.Dispatch(_uin, Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND);
                }, delegate
                {

                });
            }
        }

        /// <summary>
        /// Starts closing. The mask fades from 1 to 0 over one second, the shrink clip is queued
        /// after anything still playing, and ClosePanel is invoked after the clip's length. Without
        /// that clip only the sound and fade run, and the panel stays.
        /// </summary>
        public void OnBackClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1.0f);
            if (_bgAlpha != null)
            {
                _bgAlpha.from = 1;
                _bgAlpha.to = 0;
                _bgAlpha.duration = 1;
                _bgAlpha.enabled = true;
            }
            if (_idleEffect != null)
            {
                Destroy(_idleEffect);
                _idleEffect = null;
            }
            if (UIAnimation != null && UIAnimation.GetClip("tongyongsuoxiao") != null)
            {
                CancelInvoke("setCueSpriteVisible");
                UIAnimation.PlayQueued("tongyongsuoxiao");
                Invoke("ClosePanel", UIAnimation.GetClip("tongyongsuoxiao").length);
            }
        }

        private void ClosePanel()
        {
            // Destroys the GlobalObject/GameProfileUI object found by path. When this view sits on
            // that object, its OnDestroy then removes the listeners and destroys _mainPanel.
            var obj = GameObject.Find("GlobalObject/GameProfileUI");
            if (obj != null)
            {
                Destroy(obj);
                obj = null;
            }
        }

        private void OnClickVIPRecharge(GameObject go)
        {
            // Dispatches 3 when the user is QQ_VIP and 2 for any other VIP type, including none.
            if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_VIP)
            {
                //有开通sVIP，否则有续费sVIP
                ViPbuySignal.Dispatch(3);
            }
            else
            {
                //有开通VIP，否则有开通sVIP
                ViPbuySignal.Dispatch(2);
            }
        }

        /// <summary>
        /// Ignored on another player's profile. StartIntroUI is created once under GlobalObject; a
        /// later click finds the existing object and adds nothing.
        /// </summary>
        private void OnClickStart(GameObject go)
        {
            //返回仓库不能点击
            if (_uin != GameInfo.Instance().Uin)
            {
                return;
            }

            GameSound.Instance.Play("CommonConfirm.wav", 1.0f);
            var until = GameObject.Find("GlobalObject").transform;
            if (until.Find("StartIntroUI") == null)
            {
                GameObject req = new GameObject() { name = "StartIntroUI", transform = { parent = until } };
                req.AddComponent<StartIntroUI>();
            }
        }

        private void OnExpressionClick(int _chatCfgId, uint _destUin)
        {
            // Clicks less than 1000 ms apart are rejected, and the timestamp is not updated on a
            // rejection. Clicks at 0 s and 0.6 s leave the second refused; a click at 1.0 s is
            // accepted again.
            DateTime now = TimeHelper.ServerTime();
            TimeSpan _heGuanBtnClickTimeSpan = now - mLastHeGuanClickTime;
            if (_heGuanBtnClickTimeSpan.TotalMilliseconds < 1000)
            {
                //频繁点击过滤
                MessageManager.GetInstance().Toast("操作太频繁，请休息片刻再发送");
                return;
            }
            mLastHeGuanClickTime = now;

            uint destUin = _destUin;
            // activeInHierarchy is checked first, so a toggle that InitExpression hid is ignored
            // even if its value is still true.
            if (_sendAll.gameObject.activeInHierarchy && _sendAll.value)
            {
                destUin = SEND_ALL_UIN;
            }
            Messenger<int, uint>.Broadcast("Event_506", _chatCfgId, destUin);
            Log.D(ELogTag.Chat, "GameProfileUI::OnExpressionClick chatId:{0},uin:{1}", _chatCfgId, destUin);
        }

        /// <summary>
        /// Because it compares index with _curTabIndex, it must start before ShowTab changes that
        /// field; an equal index ends it at once. A higher index slides right to left and a lower
        /// one left to right. The clone fades out while the real box fades in, one frame after
        /// cloning.
        /// </summary>
        private IEnumerator switchTab(int index)
        {
            if (index == _curTabIndex)
                yield break;
            UiUtil.FadeInType type = index > _curTabIndex ? UiUtil.FadeInType.RightToLeft : UiUtil.FadeInType.LeftToRight;
            var tempObj = UiUtil.GetCloneSelf(InfoBox.gameObject);
            tempObj.transform.localPosition = infoBoxPos;
            yield return null;
            UiUtil.FadeOut(tempObj, infoBoxPos, type);
            UiUtil.FadeIn(InfoBox.gameObject, infoBoxPos, type);
        }

        private void OnClickStandardTab(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1.0f);
            // Arrow x per tab: leisure -89, stuffy 44, standard 177, hundred 310, all at y 130.
            Vector2 arrVec = new Vector2(177, 130);
            _transTabArr.localPosition = arrVec;
            ShowTab(2);


            // Standard tab shows the TF array, leisure the TO array, hundred the HP array, and
            // stuffy the FB array; a null element leaves the previous numbers on screen.
            Pocket.CTFSubGameInfo info = SubGameInfos[0];
            if (info != null && WinRate != null && TotalGames != null && TotoalEarn != null)
            {
                TotalGames.text = info.iTotRound.ToString();
                // Rounds the win rate to a whole percent: 3 wins in 4 rounds shows "75%". Zero
                // rounds shows "0" with no percent sign, so there is no division by zero.
                WinRate.text = info.iTotRound == 0 ? "0" : ((float)info.iTotWinRound / info.iTotRound * 100f).ToString("f0") + "%";
                TotoalEarn.text = GoldChange(info.llTotWinGold);
            }
        }

        private void OnClickLeisureTab(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1.0f);
            Vector2 arrVec = new Vector2(-89, 130);
            _transTabArr.localPosition = arrVec;
            ShowTab(0);


            // Same layout as the standard tab, fed from SubToGameInfos[0].
            Pocket.CTOSubGameInfo info = SubToGameInfos[0];
            if (info != null && WinRate != null && TotalGames != null && TotoalEarn != null)
            {
                TotalGames.text = info.iTotRound.ToString();
                WinRate.text = info.iTotRound == 0 ? "0" : ((float)info.iTotWinRound / info.iTotRound * 100f).ToString("f0") + "%";
                TotoalEarn.text = GoldChange(info.llTotWinGold);
            }
        }

        private void OnClickHundredTab(GameObject go)
        {
            Vector2 arrVec = new Vector2(310, 130);
            _transTabArr.localPosition = arrVec;
            ShowTab(3);
            GameSound.Instance.Play("CommonSelect.wav", 1.0f);


            // Plays its sound after ShowTab, unlike the standard and leisure handlers; the shown
            // result is the same.
            Pocket.CHPSubGameInfo info = SubHpGameInfos[0];
            if (info != null && WinRate != null && TotalGames != null && TotoalEarn != null)
            {
                TotalGames.text = info.iTotRound.ToString();
                WinRate.text = info.iTotRound == 0 ? "0" : ((float)info.iTotWinRound / info.iTotRound * 100f).ToString("f0") + "%";
                TotoalEarn.text = GoldChange(info.llTotWinGold);
            }
        }

        private void OnClickStuffyTab(GameObject go)
        {
            Vector2 arrVec = new Vector2(44, 130);
            _transTabArr.localPosition = arrVec;
            ShowTab(1);
            GameSound.Instance.Play("CommonSelect.wav", 1.0f);


            // Fed from SubFbGameInfos[0]; index 1 matches the StuffyTab position in ShowTab's
            // list.
            Pocket.CFBSubGameInfo info = SubFbGameInfos[0];
            if (info != null && WinRate != null && TotalGames != null && TotoalEarn != null)
            {
                TotalGames.text = info.iTotRound.ToString();
                WinRate.text = info.iTotRound == 0 ? "0" : ((float)info.iTotWinRound / info.iTotRound * 100f).ToString("f0") + "%";
                TotoalEarn.text = GoldChange(info.llTotWinGold);
            }
        }

        /// <summary>
        /// Removes the five message listeners and destroys the panel, which was parented under UI
        /// Root rather than under this object.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            RemoveEventListener();
            if (_mainPanel != null)
            {
                UnityEngine.Object.Destroy(_mainPanel);
                _mainPanel = null;
            }
        }

        #region 成就
        /// <summary>
        /// Each AddListener here must have a RemoveListener in RemoveEventListener with the same
        /// event name, type arguments and handler. Otherwise the handler stays registered after
        /// this view is destroyed and would touch destroyed widgets.
        /// </summary>
        private void InitEvnetListener()
        {
            Messenger.AddListener("Event_4502", OnRefreshTitle);
            Messenger<Pocket.CRspUpdateEquip>.AddListener("Event_4505", OnRefreshTitleEquip);
            Messenger<Pocket.CRspGetAchievePrize>.AddListener("Event_4504", OnRefreshAchieveLevelReward);
            Messenger<Pocket.CRspGetOtherPlayerQuestInfoPara>.AddListener("Event_4506", OnRespGetOtherPlayerAchievement);
            Messenger<Pocket.CRspGetQuestPrizePara>.AddListener("Event_4503", OnRefreshAchieveGetReward);
        }

        private void RemoveEventListener()
        {
            Messenger.RemoveListener("Event_4502", OnRefreshTitle);
            Messenger<Pocket.CRspUpdateEquip>.RemoveListener("Event_4505", OnRefreshTitleEquip);
            Messenger<Pocket.CRspGetAchievePrize>.RemoveListener("Event_4504", OnRefreshAchieveLevelReward);
            Messenger<Pocket.CRspGetOtherPlayerQuestInfoPara>.RemoveListener("Event_4506", OnRespGetOtherPlayerAchievement);
            Messenger<Pocket.CRspGetQuestPrizePara>.RemoveListener("Event_4503", OnRefreshAchieveGetReward);
        }

        /// <summary>
        /// Shows the stored title id for _uin from the title store model. The sprite is made
        /// visible whatever id comes back, including 0.
        /// </summary>
        private void OnRefreshTitle()
        {
            TitleStoreModel titleModel = DataReader.GetInstance().GetTitleStoreModel();
            int titleid = titleModel.GetTitle(_uin);
            UiUtil.SetPlayerTitle(_TitleSprite, titleid, true);
            _TitleSprite.gameObject.SetActive(true);
        }

        /// <summary>
        /// Ignores res and redraws from the local player's PlayerPocketInfo.iTitle, even when
        /// another player's profile is open.
        /// </summary>
        private void OnRefreshTitleEquip(Pocket.CRspUpdateEquip res)
        {
            UiUtil.SetPlayerTitle(_TitleSprite, PlayerModel.PlayerPocketInfo.iTitle, true);
            _TitleSprite.gameObject.SetActive(true);
        }

        /// <summary>
        /// Ignores res and redraws from QuestModel's own level, which is the local player's.
        /// </summary>
        private void OnRefreshAchieveLevelReward(Pocket.CRspGetAchievePrize res)
        {

            RefreshAchievement(QuestModel.AchievePrizeInfo.iLv);
        }

        /// <summary>
        /// Like the level-reward handler, it ignores res and uses QuestModel's level.
        /// </summary>
        private void OnRefreshAchieveGetReward(Pocket.CRspGetQuestPrizePara res)
        {
            RefreshAchievement(QuestModel.AchievePrizeInfo.iLv);
        }

        private void OnRespGetOtherPlayerAchievement(Pocket.CRspGetOtherPlayerQuestInfoPara res)
        {
            // Takes the level from the reply, which is how another player's achievement level
            // reaches the panel.
            RefreshAchievement(res.stAchievePrizeInfo.iLv);
        }

        /// <summary>
        /// Creates the AchievementUI holder once under GlobalObject. The static _Uin is set to the
        /// viewed uin before OpenAchievementSignal is dispatched.
        /// </summary>
        private void OnClickAchievement(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1.0f);
            var until = GameObject.Find("GlobalObject").transform;
            // Checks for the "AchievementUI" object it creates, so an existing one is reused.
            if (until.Find("AchievementUI") == null)
            {
                GameObject req = new GameObject() { name = "AchievementUI", transform = { parent = until } };
                req.AddComponent<AchievementUI>();
            }
            AchievementUIControl._Uin = _uin;
            this.OpenAchievementSignal.Dispatch();
        }

        /// <summary>
        /// Level 12 sets the label to "成就等级:12", the icon to "LV_12" and the background to
        /// "LV_bg_2". Above 16 uses LV_bg_1, 9 to 16 uses LV_bg_2, and 8 or below (including 0 or
        /// negative values) uses LV_bg_3.
        /// </summary>
        private void RefreshAchievement(int lv)
        {
            _AchievementLevelLabel.text = "成就等级:" + lv;
            _AchievementLevelSprite.spriteName = "LV_" + lv;
            if (lv > 16)
            {
                _AchievementBGSpriSprite.spriteName = "LV_bg_1";
            }
            else if (lv > 8)
            {
                _AchievementBGSpriSprite.spriteName = "LV_bg_2";
            }
            else
            {
                _AchievementBGSpriSprite.spriteName = "LV_bg_3";
            }
        }

        #endregion
    }
}
