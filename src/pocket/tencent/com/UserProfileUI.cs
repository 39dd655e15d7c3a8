/*
 * Builds and runs a player profile popup. Initialize creates the panel prefab under the UI root
 * and caches its widgets through InitializeInfo. It wires the click handlers, then fills the view
 * from the local player model for the own profile, or asks the game server for another player's
 * data. ShowInfo and RefreshInfo draw level, gold and per-mode statistics, while UpdateQQVipView
 * and UpdateFollowBtn separately set the badges and follow buttons. All of these read widgets
 * cached by Initialize, so _uin must be set through Uin and Initialize must run first. Friend
 * actions go out through UIGameFriendOperSignal and come back through GameFriendOperCompleted.
 */
using com.tencent.pandora;
using pocket.tencent.com;
using System;
using System.Linq;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using blackjack.se.tencent.com;
using Pocket;
using strange.extensions.injector.api;




namespace pocket.tencent.com
{
    public class UserProfileUI : View
    {
        /// <summary>
        /// Public signal carrying a string and two ints; nothing in this class dispatches it.
        /// </summary>
        public Signal<string, int, int> OpsSignal = new Signal<string, int, int>();

        [Inject]
        public IFriendModel FriendModel { get; set; }


        /// <summary>
        /// Fired by the add and remove buttons with the shown player's uin and the requested
        /// operation; the outcome comes back through GameFriendOperCompleted.
        /// </summary>
        public Signal<uint, GameFriendOperType> UIGameFriendOperSignal = new Signal<uint, GameFriendOperType>();

        /// <summary>
        /// Dispatched by OnClickVIPRecharge with a VIPFrom value cast to int, telling the listener
        /// which purchase dialog to open.
        /// </summary>
        public Signal<int> ViPbuySignal = new Signal<int>();

        public const string SHOW_PROFILE = "Show Profile";

        //主界面
        private GameObject _mainPanel;

        //左边角色信息栏
        private bool _nickInit;
        private bool _headInit;
        private UITexture _avatarTexture;
        private UILabel _nick;
        private UILabel _lvInfo;
        private UILabel _lvProcessInfo;
        private UIProgressBar _expBar;
        private UISprite _gender;
        private UILabel _goldInfo;
        private Transform _goldInfoBox;

        //动画
        private Animation UIAnimation;
        /// <summary>
        /// Becomes true only when the opening clip has finished playing, through the Invoke
        /// scheduled at the end of Initialize.
        /// </summary>
        private bool animationEnd = false;

        private GameObject _tab;
        //标准玩家情况
        private GameObject _standardTab;
        private GameObject _leisureTab;
        private GameObject _hundredTab;


        private Transform _StandardInfoBox;
        private UILabel _sWinRound;
        private UILabel _sBestEarn;
        private UILabel _s28Times;
        private UILabel _s28TotoalEarn;

        private Transform _LeisureInfoBox;
        private UILabel _lWinRound;
        private UILabel _lBestEarn;
        private UILabel _l28Times;
        private UILabel _l28TotoalEarn;

        private Transform _HundredInfoBox;
        private UILabel _hWinRate;
        private UILabel _hTotalGames;
        private UILabel _hTotoalEarn;


        //右上角信息栏
        private GameObject _vipRechargeBtn;
        private UILabel _vipRechargeLabel;
        private UISprite _qqVipSprite;


        //关注游戏好友按钮
        private GameObject _addGameFriendObject;
        private GameObject _waitGameFriendObject;
        private GameObject _removeGameFriendObject;
        public UISprite _weixinStartSprite;
        public UISprite _qqStartSprite;

        private TweenAlpha _bgAlpha;
        private UIButton _addButton;
        private UIButton _removeButton;
        private uint _uin;

        private GameObject _loading;

        private GameObject _idleEffect;

        /// <summary>
        /// Set to 1 by InitializeInfo; the tab handlers toggle the boxes directly and do not update
        /// it.
        /// </summary>
        private int _currentTab;

        /// <summary>
        /// Player record most recently passed to RefreshInfo, kept after the view is drawn.
        /// </summary>
        private CPocketPlayerInfo _otherPlayerInfo;

        /// <summary>
        /// Write-only setter for the profiled player's id; it must be assigned before Initialize,
        /// which uses _uin to choose between local data and a server request.
        /// </summary>
        public uint Uin
        {
            set { _uin = value; }
        }

        /// <summary>
        /// Extra gate on the add-friend button: showGameFriendBtn shows it only when this is true
        /// and the caller asked for it.
        /// </summary>
        public bool IsShowAddGameFriendBtn
        {
            get;
            set;
        }

        /// <summary>
        /// Creates the panel and fills it; the steps are ordered because InitializeInfo assigns
        /// _addButton, _removeButton, _vipRechargeBtn and _loading, which the lines after it use.
        /// </summary>
        public void Initialize()
        {

            GameObject uiRoot = GameObject.Find("UI Root");

            Asset asset = AssetManager.GetInstance().LoadAsset("User Profile Panel", eAssetType.UIPrefab);
            // A missing or empty prefab asset leaves the view uninitialised, so later calls that
            // depend on cached widgets find them null.
            if (asset == null || asset.Value == null)
                return;
            _mainPanel = asset.Instantiate() as GameObject;
            if (_mainPanel == null)
                return;
            // Parented under "UI Root", not under this object, which is why OnDestroy destroys
            // _mainPanel explicitly.
            _mainPanel.transform.parent = uiRoot.transform;
            _mainPanel.transform.localScale = new Vector3(1f, 1f, 1f);
            _mainPanel.transform.localPosition = new Vector3(0, 0, 0);
            _mainPanel.name = "User Profile Panel";


			//背景图片
            GameObject blackBg = _mainPanel.transform.Find("BlackBG").gameObject;
            // BlackBG and Mask take opposite conditions, so exactly one is active: the opaque
            // background in Luck25Scene or the room selection view, the mask elsewhere. Clicking
            // either closes the popup.
            blackBg.SetActive(Application.loadedLevelName == "Luck25Scene" || GameState.GetInstance().IsSelectRoomView);
			UIEventListener.Get(blackBg).onClick = OnBackClick;

            GameObject mask = _mainPanel.transform.Find("Mask").gameObject;
            mask.SetActive(Application.loadedLevelName != "Luck25Scene" && !GameState.GetInstance().IsSelectRoomView);
			UIEventListener.Get(mask).onClick = OnBackClick;
			// Fade on the mask starts disabled; OnBackClick configures it to go from 1 to 0 when
			// closing.
			_bgAlpha = mask.AddComponent<TweenAlpha>();
            _bgAlpha.enabled = false;
			

            GameObject root = _mainPanel.transform.Find("Root").gameObject;
            UIAnimation = root.animation;



            Transform leftTopInfo = _mainPanel.transform.Find("Root/LeftTop Info");
            _avatarTexture = leftTopInfo.Find("Avatar Frame/Avartar").gameObject.GetComponent<UITexture>();
            _nick = leftTopInfo.Find("Nick").gameObject.GetComponent<UILabel>();
            _lvInfo = leftTopInfo.Find("Lv").gameObject.GetComponent<UILabel>();
            _lvProcessInfo = leftTopInfo.Find("EXP Bar/Info").gameObject.GetComponent<UILabel>();
            _expBar = leftTopInfo.Find("EXP Bar").GetComponent<UIProgressBar>();

            _qqVipSprite = leftTopInfo.Find("QQVIP").gameObject.GetComponent<UISprite>();


            _gender = leftTopInfo.Find("Sp_Gender").GetComponent<UISprite>();

            Transform rightTopInfo = _mainPanel.transform.Find("Root/RightTop Info");
            _goldInfoBox = rightTopInfo.Find("GoldInfo");
            _goldInfo = rightTopInfo.Find("GoldInfo/Gold").gameObject.GetComponent<UILabel>();

            // Must run before the EventDelegate.Add calls below, because it assigns _addButton and
            // _removeButton.
            InitializeInfo();

			EventDelegate.Add(_addButton.onClick, AddButtonClicked);
			EventDelegate.Add(_removeButton.onClick, RemoveButtonClicked);

            UIEventListener.Get(_vipRechargeBtn).onClick = OnClickVIPRecharge;

            UIEventListener.Get(_mainPanel.transform.Find("Root/Back Button").gameObject).onClick = OnBackClick;

            // Fills nick, avatar and gender as soon as the panel exists, before any statistics
            // arrive.
            RefreshHeadAndNick();

            // Own profile with its mode data already loaded: the response is assembled from the
            // local player model instead of asking the server, and no follow buttons are shown for
            // oneself.
            if (_uin == GameInfo.Instance().Uin && DataReader.GetInstance().GetPlayerModel().Player28Info != null)
            {
                _loading.SetActive(false);

                CRspGetPlayerInfoPara selfdData = new CRspGetPlayerInfoPara()
                {
                    stPlayerInfo = DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo,
                    stExtraIdentInfo = DataReader.GetInstance().GetPlayerModel().PlayerExtraIdentInfo,
                    stTFGameInfo = DataReader.GetInstance().GetPlayerModel().Player28Info,
                    stTOGameInfo = DataReader.GetInstance().GetPlayerModel().Player21Info,
                    stHPGameInfo = DataReader.GetInstance().GetPlayerModel().PlayerHpInfo,
                };
                // ShowInfo rejects any response whose iResult is not 0, so the locally built one
                // is marked successful.
                selfdData.iResult = 0;
                ShowInfo(selfdData);

                showGameFriendBtn(false, false, false);
            }

            else
            {
                // Other players, or the own profile before its mode data is loaded: data is
                // requested from the server and is expected back through ShowInfo. Meanwhile
                // ShowLocalInfo fills tutorial robots immediately.
                GameSvrLogic.Instance().GetPlayerInfo(_uin, true,true,true);
                ShowLocalInfo();
            }

            // The mask is left fully opaque with the tween idle until closing.
            _bgAlpha.value = 1;
            _bgAlpha.enabled = false;

			// Marks the opening as finished after the length of the "tongyongfangda" clip; a
			// missing clip makes GetClip return null and this line throws.
			this.Invoke("OnAnimateEnd", UIAnimation.GetClip("tongyongfangda").length);

        }

        /// <summary>
        /// Sets gender, nick and avatar for _uin. It is called from Initialize and again on every
        /// RefreshInfo, so it must be safe to repeat.
        /// </summary>
        private void RefreshHeadAndNick()
        {
            // Gender comes from the profile callback whenever it runs: iGender 1 shows "boy", any
            // other value shows "Girl"; a null profile leaves the sprite unchanged.
            DataReader.GetInstance().GetPlayerProfile(_uin, (CPlayerBaseState getPlayer) =>
            {
                if (getPlayer != null)
                {
                    if(getPlayer.iGender == 1)
                        _gender.spriteName = "boy";
                    else
                        _gender.spriteName = "Girl";
                }
            });

            // During the tutorial, other seats belong to scripted robots, whose nick and head
            // image come from the tutorial tables instead of the cache.
            if (_uin != GameInfo.Instance().Uin && TutorialSystem.GetInstance().IsTutorial)
            {
                int curGameIdx = TutorialSystem.GetInstance().CurGameIdx;

                TutorialSystem.RobotData[] robotMate = null;

                // Falls back to the robot set stored under key 1 when the current game index has
                // no entry; that key must exist or the lookup throws.
                if (TutorialSystem.GetInstance().robotDataMap.ContainsKey(curGameIdx))
                    robotMate = TutorialSystem.GetInstance().robotDataMap[curGameIdx];
            
                else
                    robotMate = TutorialSystem.GetInstance().robotDataMap[1];

                // The robot chosen depends on the uin: exactly the local uin plus one picks robot
                // 0, any other non-self uin picks robot 1. The array needs at least two entries.
                if(_uin == GameInfo.Instance().Uin+1)
                {
                    _nick.text = robotMate[0].Nick;
                    IconUtil.SetTexture(_avatarTexture, robotMate[0].HeadImage);
                }
                else
                {
                    _nick.text = robotMate[1].Nick;
                    IconUtil.SetTexture(_avatarTexture, robotMate[1].HeadImage);
                }

                _headInit = true;
                _nickInit = true;
            }

            else
            {
                // Normal path: head URL and nick come from InfoCache for _uin.
                InfoCache cacheData = InfoCache.Instance();
                string headUrl = cacheData.GetCacheHeadUrl(_uin);
                if (!string.IsNullOrEmpty(headUrl))
                {
                    _headInit = true;

                    // The image is cached under a key derived from the URL; a failed load is only
                    // logged and leaves the avatar as it was.
                    CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, _avatarTexture, (bool isLoaded) =>
                    {
                        if (!isLoaded)
                        {
                            Log.E(ELogTag.Avatar, "头像拉取失败");
                        }
                    });
                }

                bool isSelf = _uin == GameInfo.Instance().Uin;
                string nick = cacheData.GetCacheNickName(_uin);
                if (!string.IsNullOrEmpty(nick))
                {
                        _nickInit = true;

                }
                // The label is set even when the cached nick is empty, with the name helper told
                // whether the player is someone else (!isSelf).
                _nick.text = PlayerDataUtil.GetPlayerName(nick, !isSelf, false);
            }
        }




        /// <summary>
        /// Target of the Invoke at the end of Initialize.
        /// </summary>
        private void OnAnimateEnd()
        {
            animationEnd = true;
        }


        /// <summary>
        /// Caches every statistic label, the tabs and the follow and VIP widgets, and picks the
        /// initial tab from the current home game mode.
        /// </summary>
        private void InitializeInfo()
        {
            _currentTab = 1;

            Transform rootInfo = _mainPanel.transform;

            _tab =  rootInfo.Find("Root/Tab").gameObject;
            _standardTab = rootInfo.Find("Root/Tab/StandardTab").gameObject;
            _leisureTab = rootInfo.Find("Root/Tab/LeisureTab").gameObject;
            _hundredTab = rootInfo.Find("Root/Tab/HundredTab").gameObject;

            UIEventListener.Get(_standardTab).onClick = OnClickStandardTab;
            UIEventListener.Get(_leisureTab).onClick = OnClickLeisureTab;
            UIEventListener.Get(_hundredTab).onClick = OnClickHundredTab;


            ILuck25Model luck25Model = DataReader.GetInstance().GetLuck25Model();

            _StandardInfoBox = rootInfo.Find("Root/StandardInfoBox");
            _sWinRound = _StandardInfoBox.Find("WinRound").GetComponent<UILabel>();
            _sBestEarn = _StandardInfoBox.Find("SingleBestEarn").GetComponent<UILabel>();
            _s28Times = _StandardInfoBox.Find("28Times").GetComponent<UILabel>();
            _s28TotoalEarn = _StandardInfoBox.Find("TotalChips/totalEarn").GetComponent<UILabel>();
            // Standard box starts active; the mode switch below settles which of the three boxes
            // stays visible.
            _StandardInfoBox.gameObject.SetActive(true);

            _LeisureInfoBox = rootInfo.Find("Root/LeisureInfoBox");
            _lWinRound = _LeisureInfoBox.Find("WinRound").GetComponent<UILabel>();
            _lBestEarn = _LeisureInfoBox.Find("SingleBestEarn").GetComponent<UILabel>();
            _l28Times = _LeisureInfoBox.Find("28Times").GetComponent<UILabel>();
            _l28TotoalEarn = _LeisureInfoBox.Find("TotalChips/totalEarn").GetComponent<UILabel>();

            _HundredInfoBox = rootInfo.Find("Root/HundredInfoBox");
            _hWinRate = _HundredInfoBox.Find("WinRate").GetComponent<UILabel>();
            _hTotalGames = _HundredInfoBox.Find("TotalGames").GetComponent<UILabel>();
            _hTotoalEarn = _HundredInfoBox.Find("TotalChips/totalEarn").GetComponent<UILabel>();


            // The tab matching the current mode is toggled and only its box is shown: Luck25 gives
            // Standard, Hundred gives Hundred, STUFFY_BRAND gives Leisure, and any other mode
            // gives Standard.
            if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
            {
                _standardTab.GetComponent<UIToggle>().value = true;
                _StandardInfoBox.gameObject.SetActive(true);
                _LeisureInfoBox.gameObject.SetActive(false);
                _HundredInfoBox.gameObject.SetActive(false);
            }
            else if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_HUNDREN)
            {
                _hundredTab.GetComponent<UIToggle>().value = true;
                _StandardInfoBox.gameObject.SetActive(false);
                _LeisureInfoBox.gameObject.SetActive(false);
                _HundredInfoBox.gameObject.SetActive(true);
            }
            else if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
            {
                _leisureTab.GetComponent<UIToggle>().value = true;
                _StandardInfoBox.gameObject.SetActive(false);
                _LeisureInfoBox.gameObject.SetActive(true);
                _HundredInfoBox.gameObject.SetActive(false);
            }
            else
            {
                _standardTab.GetComponent<UIToggle>().value = true;
                _StandardInfoBox.gameObject.SetActive(true);
                _LeisureInfoBox.gameObject.SetActive(false);
                _HundredInfoBox.gameObject.SetActive(false);
            }
            _loading = rootInfo.Find("Root/Loading").gameObject;
            // The loading indicator stays visible until RefreshInfo runs, or is hidden at once by
            // Initialize for the own-profile path.
            _loading.SetActive(true);

            _addGameFriendObject = rootInfo.Find("Root/carebtn").gameObject;
            _addButton = _addGameFriendObject.GetComponent<UIButton>() as UIButton;

            _removeGameFriendObject = rootInfo.Find("Root/Cancel Care Button").gameObject;
            _removeButton = _removeGameFriendObject.GetComponent<UIButton>() as UIButton;

            _waitGameFriendObject = rootInfo.Find("Root/waitGameFriendButton").gameObject;

            _vipRechargeBtn = rootInfo.Find("Root/QQVIP_recharge").gameObject;
            _vipRechargeLabel = _vipRechargeBtn.transform.Find("Label").GetComponent<UILabel>();
            // The recharge button starts hidden; RefreshInfo hides it again and no shown path
            // turns it on.
            _vipRechargeBtn.SetActive(false);

            _weixinStartSprite = rootInfo.Find("Root/WeixinStart").GetComponent<UISprite>();
            _qqStartSprite = rootInfo.Find("Root/QQStart").GetComponent<UISprite>();

            // Both star badges open the same intro handler, which only reacts on the own profile.
            UIEventListener.Get(_weixinStartSprite.gameObject).onClick = OnClickStart;
            UIEventListener.Get(_qqStartSprite.gameObject).onClick = OnClickStart;

        }

        /// <summary>
        /// Outside the tutorial it does nothing and the view waits for the server response. Inside
        /// it, the robot record for _uin, if found, is drawn at once without a server round trip.
        /// </summary>
        private void ShowLocalInfo()
        {
            if (!TutorialSystem.GetInstance().IsTutorial)
                return;

            int curGameIdx = TutorialSystem.GetInstance().CurGameIdx;

            TutorialSystem.RobotData robotMateInfo = 
                TutorialSystem.GetInstance().GetRobotDatas(_uin);

            if (robotMateInfo == null)
                return;

            RefreshInfo(robotMateInfo.PlayerInfo,robotMateInfo.SubGameInfos,
                robotMateInfo.SubToGameInfos,robotMateInfo.SubHpGameInfos);
        }



        /// <summary>
        /// Entry point for a player-info response. It is ignored unless iResult is 0 and the record
        /// belongs to the shown _uin, so replies for other players are dropped.
        /// </summary>
        public void ShowInfo(CRspGetPlayerInfoPara data)
        {
            if (data == null || data.iResult != 0 || data.stPlayerInfo == null)
                return;

            if (data.stPlayerInfo.ullUin != _uin)
                return;

            CPocketPlayerInfo playeInfo = data.stPlayerInfo;
            // The three mode info blocks are dereferenced without checks, so a response must carry
            // all of them non-null.
            CTFSubGameInfo[] gameinfo = data.stTFGameInfo.astGameInfo;
            CTOSubGameInfo[] ctoGameInfo = data.stTOGameInfo.astGameInfo;
            CHPSubGameInfo[] hundGameInfo = data.stHPGameInfo.astGameInfo;
            CPlayerExtraIdentInfo startInfo = data.stExtraIdentInfo;

            RefreshInfo(playeInfo, gameinfo,ctoGameInfo,hundGameInfo,startInfo);
        }

        /// <summary>
        /// Renders the player record and the first entry of each mode's statistics array. It does
        /// nothing before InitializeInfo has cached the boxes.
        /// </summary>
        public void RefreshInfo(CPocketPlayerInfo playeInfo, CTFSubGameInfo[] gameinfo,CTOSubGameInfo[] ctoGameInfo,CHPSubGameInfo[] hundGameInfo,
            CPlayerExtraIdentInfo startInfo = null)
        {
            if (_StandardInfoBox == null)
                return;
			
			// Mode unlock config can override the tab layout. An open classic mode shows only the
			// Leisure box, and otherwise an open blackjack mode shows only the Standard box;
			// either way the tabs are hidden and the box is raised 20 units.
			if(ClientPkgSync.Instance().gameModeCfg.byClassicModeState == (byte) ModeUnlockStatus.eOPEN)
			{
				_StandardInfoBox.gameObject.SetActive(false);
				_LeisureInfoBox.gameObject.SetActive(true);
				_tab.SetActive(false);
                // The 20-unit offset is added to the current position, so it accumulates on each
                // call that takes this branch.
                _LeisureInfoBox.localPosition = new Vector3(_LeisureInfoBox.localPosition.x,_LeisureInfoBox.localPosition.y +20,_LeisureInfoBox.localPosition.z);

			}
			else if(ClientPkgSync.Instance().gameModeCfg.byBlackJackModeState == (byte) ModeUnlockStatus.eOPEN)
			{
				_StandardInfoBox.gameObject.SetActive(true);
				_LeisureInfoBox.gameObject.SetActive(false);
				_tab.SetActive(false);
                _StandardInfoBox.localPosition = new Vector3(_StandardInfoBox.localPosition.x,_StandardInfoBox.localPosition.y +20,_StandardInfoBox.localPosition.z);
			}
                

            _otherPlayerInfo = playeInfo;

            if (_loading != null)
                _loading.SetActive(false);

            bool isSelf = playeInfo.ullUin == GameInfo.Instance().Uin;

            RefreshHeadAndNick();

            int left = 0;
            int exp = playeInfo.iExp;
            // Exp and left go in by ref and may be rewritten by the level helper. Afterwards exp
            // is shown as progress within the level and left as what remains.
            int curLv = PlayerDataUtil.GetLvFromExp(ref exp, ref left);
            if (_lvInfo != null)
                _lvInfo.text = curLv.ToString();

            if (_lvProcessInfo != null)
            {
                // A remainder of 0 is treated as the top level, shown as "Max", and the bar is
                // left unchanged.
                if (left == 0)
                {
                    _lvProcessInfo.text = "Max";
                }
                else
                {
                    // Example: exp 30 with left 70 gives "30/100" and a bar value of 0.3; all is
                    // never 0 here because left is non-zero.
                    int all = exp + left;
                    _lvProcessInfo.text = exp + "/" + all;
                    float process = (float)exp / all;
                    if (_expBar != null)
                        _expBar.value = process;
                }

            }
            if (_goldInfo != null)
            {
                // Coin count is cast to long and formatted by the shared item-count helper.
                _goldInfo.text = PlayerDataUtil.GetItemCountString((long)playeInfo.llCoin64, false);
                _goldInfoBox.gameObject.SetActive(true);
            }

            // Only element 0 of each mode array is used; an empty array throws here.
            CTFSubGameInfo subGameInfo = gameinfo[0];

            CTOSubGameInfo subInfo_lz = ctoGameInfo[0];

            CHPSubGameInfo subInfo_hpd = hundGameInfo[0];

            
            if(subGameInfo != null && _sWinRound!=null && _sBestEarn!=null && _s28Times!=null && _s28TotoalEarn!= null)
            {
                // Standard box: total wins, best single win and 28P rounds as plain integers, and
                // total winnings through GoldChange.
                _sWinRound.text = subGameInfo.iTotWinRound.ToString();
                _sBestEarn.text = subGameInfo.iMaxWinGold.ToString();
                _s28Times.text = subGameInfo.i28PRound.ToString();
                _s28TotoalEarn.text = GoldChange(subGameInfo.llTotWinGold);

            }

            if (subInfo_lz != null && _lWinRound != null && _lBestEarn != null && _l28Times != null && _l28TotoalEarn != null)
            {
                // Leisure box: the WinRound label receives the total round count and the
                // SingleBestEarn label the win percentage. Zero rounds gives "0" with no percent
                // sign, avoiding a division by zero.
                _lWinRound.text = subInfo_lz.iTotRound.ToString();
                // Example: 7 wins in 9 rounds gives 77.78, formatted with "f0" as "78%".
                _lBestEarn.text = (subInfo_lz.iTotRound == 0) ? "0" : (((float)subInfo_lz.iTotWinRound / (float)subInfo_lz.iTotRound)*100).ToString("f0")  + "%";
                _l28Times.text = subInfo_lz.i21PRound.ToString();
                _l28TotoalEarn.text = GoldChange(subInfo_lz.llTotWinGold);
            }

            if (subInfo_hpd != null && _hWinRate != null && _hTotalGames != null && _hTotoalEarn != null)
            {
                _hTotalGames.text = subInfo_hpd.iTotRound.ToString();
                // Same percentage rule as the Leisure box: wins divided by total rounds times 100,
                // rounded to a whole number, or "0" when no rounds were played.
                _hWinRate.text = (subInfo_hpd.iTotRound == 0) ? "0" : (((float)subInfo_hpd.iTotWinRound / (float)subInfo_hpd.iTotRound)*100).ToString("f0") + "%";
                _hTotoalEarn.text = GoldChange(subInfo_hpd.llTotWinGold);
            }



            // All VIP and star badges are reset to hidden on every refresh; a later
            // UpdateQQVipView call can turn them back on.
            if( _vipRechargeBtn != null && _qqVipSprite != null && _qqStartSprite != null && _weixinStartSprite != null )
            {
                _vipRechargeBtn.SetActive(false);
                _qqVipSprite.gameObject.SetActive(false);
                _qqStartSprite.gameObject.SetActive(false);
                _weixinStartSprite.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Formats chip totals. From 100,000,000 up it divides by 100,000,000 with the 亿 suffix,
        /// e.g. 250,000,000 becomes "2.5亿". From 100,000 up it divides by 10,000 with the 万 suffix,
        /// e.g. 123,456 becomes "12.3万". Anything smaller, including negatives, is printed as is.
        /// </summary>
        private string GoldChange(Int64 gold)
        {
            if(gold>=100000000)
            {
                return (gold/100000000.0).ToString("#.#")+"亿";
            }
            else if(gold>=100000)
            {
                return (gold/10000.0).ToString("#.#")+"万";
            }
            else
            {
                return gold.ToString();
            }
        }

        /// <summary>
        /// Shows the VIP and star badges for uin according to the login platform. It does nothing
        /// if any badge widget is missing or on the iOS check build, and with isUpdate set it only
        /// acts while the recharge button is active.
        /// </summary>
        public void UpdateQQVipView(ulong uin, bool isUpdate = false, CPlayerExtraIdentInfo startInfo = null)
        {
            if(
                _vipRechargeBtn == null ||
                _vipRechargeLabel == null ||
                _qqVipSprite == null ||
                _qqStartSprite == null ||
                _weixinStartSprite == null ||
                GameConfig.IsIOSCheckVersion)
                return;

            bool isSelf = uin == GameInfo.Instance().Uin;

            if(isUpdate && !_vipRechargeBtn.activeSelf)
                return;

            // Without startInfo the flag stays 0, so every star test below fails and only VIP
            // icons can appear.
            uint flag = 0x0;
            if (startInfo != null)
            {
                flag = startInfo.dwExtraIdentFlag;
            }

            if (GameInfo.Instance().LoginMode == LoginMode.QQ)
            {
                // Masking and then comparing with the same constant is true only when every bit of
                // that constant is set in dwExtraIdentFlag.
                flag &= (uint)ePlayerExtraIdentDef.kIdentOfNobleQQStartFlag;
                
                if (isSelf)
                {
                    // Own profile: the recharge label offers renewal to a super member and
                    // activation to everyone else.
                    if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_SuperVIP)
                        _vipRechargeLabel.text = "续费超级会员";
                    else
                        _vipRechargeLabel.text = "开通超级会员";
                    // The VIP icon appears only for QQ VIP or super VIP; other types leave it
                    // hidden as RefreshInfo left it.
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
                    // The own QQ star badge is visible unless privileges are closed; the star flag
                    // only chooses between its two sprite names.
                    _qqStartSprite.gameObject.SetActive(!GameInfo.Instance().IsPrivillegeClosed);
                    if (flag==(uint)ePlayerExtraIdentDef.kIdentOfNobleQQStartFlag)
                        _qqStartSprite.spriteName = "qq-game-starts-starts_icon02";
                    else
                        _qqStartSprite.spriteName = "qq-game-starts-starts_icon";

                }
                else
                {
                    // Other players' VIP type comes from InfoCache rather than GameInfo, which
                    // only describes the local user.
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

                    // For other players the QQ star reuses the Weixin badge object with the QQ
                    // star sprite, and only when the flag is set.
                    if (flag == (uint)ePlayerExtraIdentDef.kIdentOfNobleQQStartFlag)
                    {
                        _weixinStartSprite.gameObject.SetActive(true);
                        _weixinStartSprite.spriteName = "qq-game-starts-starts_icon02";
                    }
                }
                

            }

            else if (GameInfo.Instance().LoginMode == LoginMode.WX)
            {
                // Weixin login shows both the VIP icon and the star badge only when the Weixin
                // star bit is set, whether or not the profile is one's own.
                flag &= (uint)ePlayerExtraIdentDef.kIdentOfNobleWXStartFlag;

                if (flag == (uint)ePlayerExtraIdentDef.kIdentOfNobleWXStartFlag)
                {

                    _qqVipSprite.gameObject.SetActive(true);
                    _qqVipSprite.spriteName = "Micro-letter_icon_vip";

                    _weixinStartSprite.gameObject.SetActive(true);
                    _weixinStartSprite.spriteName = "Micro-channel-game-starts_icon";
                }
            }
        }


        /// <summary>
        /// Hides all follow buttons, then shows one only when the info is for the shown player and
        /// not for oneself. The uin is cast to uint, so only its low 32 bits are compared.
        /// </summary>
        public void UpdateFollowBtn(IFriendModel friendModel, CRspGetPlayerInfoPara playerinfo)
        {
            if (_addGameFriendObject != null &&
                _removeGameFriendObject != null &&
                _waitGameFriendObject != null)
            {
                showGameFriendBtn(false, false, false);

                if (playerinfo != null && playerinfo.stPlayerInfo != null)
                {
                    uint uin = (uint)playerinfo.stPlayerInfo.ullUin;

                    if (uin == GameInfo.Instance().Uin || uin!=_uin)
                        return;

                    UpdateFollowBtnSpriteAndAction(friendModel);
                }

            }
        }

        /// <summary>
        /// The friend lists are checked in order and the first match wins. Friend or received
        /// application shows nothing, game friend shows remove, sent application shows wait, and
        /// anyone else but oneself shows add.
        /// </summary>
        void UpdateFollowBtnSpriteAndAction(IFriendModel friendModel)
        {
            if (friendModel.InFriendList(_uin))
                showGameFriendBtn(false, false, false);
            else if (friendModel.InGameFriendList(_uin))
                showGameFriendBtn(false, false, true);
            else if (friendModel.InSentApplyList(_uin))
                showGameFriendBtn(false, true, false);
            else if (friendModel.InRecvApplyList(_uin))
                showGameFriendBtn(false, false, false);
            else if (_uin != GameInfo.Instance().Uin)
                showGameFriendBtn(true, false, false);
            else
                showGameFriendBtn(false, false, false);
        }




        /// <summary>
        /// The three flags map to the add, wait and remove objects; add is also gated by
        /// IsShowAddGameFriendBtn.
        /// </summary>
        private void showGameFriendBtn(bool add, bool wait, bool remove)
        {
            _addGameFriendObject.SetActive(add && IsShowAddGameFriendBtn);
            _waitGameFriendObject.SetActive(wait);
            _removeGameFriendObject.SetActive(remove);
        }


        /// <summary>
        /// Updates the follow buttons after a friend operation. ACTIVE mode reacts only to send and
        /// delete, and does not check uin. PASSIVE mode reacts to the other side's action and
        /// checks uin for rejects and deletes.
        /// </summary>
        public void GameFriendOperCompleted(uint uin, Pocket.GameFriendOperType type, Pocket.GameFriendOperMode mode)
        {
            switch (mode)
            {
                case GameFriendOperMode.GAMEFIREND_OPER_MODE_ACTIVE:
                    switch (type)
                    {
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                                // A null nick label or text returns early, skipping both the toast
                                // and the switch to the wait button.
                                if (_nick == null || _nick.text == null)
                                    return;
                                MessageManager.GetInstance().Toast("#1517308", _nick.text);
                                showGameFriendBtn(false, true, false);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                                if (_nick == null || _nick.text == null)
                                    return;
                                MessageManager.GetInstance().Toast("#1517309", _nick.text);
                                showGameFriendBtn(true, false, false);
                            break;
                        default:
                            break;
                    }
                    break;
                case GameFriendOperMode.GAMEFIREND_OPER_MODE_PASSIVE:
                    switch (type)
                    {
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                            // A granted application (single or all) turns the player into a game
                            // friend, so only the remove button remains.
                            showGameFriendBtn(false, false, true);
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                            if (uin == _uin)
                                showGameFriendBtn(true, false, false);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                            showGameFriendBtn(false, false, true);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                            if (uin == _uin)
                                showGameFriendBtn(true, false, false);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                            // Hides all buttons when the other side sends an application.
                            showGameFriendBtn(false, false, false);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                            if (uin == _uin)
                                showGameFriendBtn(true, false, false); ;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }


		/// <summary>
		/// Sends a follow request unless the game friend list is full. In that case one of three
		/// toasts is shown, chosen by whether the received list, then the sent list, is non-empty,
		/// and nothing is dispatched.
		/// </summary>
		private void AddButtonClicked()
		{
			if(_addButton == null)
				return;

			if (FriendModel.IsGameFriendFull ()) 
			{
				if(!FriendModel.IsRecvApplyListEmpty())
					MessageManager.GetInstance().Toast("#1517310");
				else if(!FriendModel.IsSentApplyListEmpty())
					MessageManager.GetInstance().Toast("#1517311");
				else
					MessageManager.GetInstance().Toast("#1517312");
				return;
			}

			// Buttons are hidden while the request is pending; GameFriendOperCompleted later shows
			// the wait button.
			showGameFriendBtn(false, false, false);

			UIGameFriendOperSignal.Dispatch(_uin, GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY);
		}

		/// <summary>
		/// Asks for confirmation first; only the confirm callback hides the buttons and dispatches
		/// the delete. Cancelling changes nothing.
		/// </summary>
		private void RemoveButtonClicked()
		{
            if (_removeButton != null)
            {
                MessageManager.GetInstance().Dialog("您确定要删除好友？", () =>
                    {
                        showGameFriendBtn(false, false, false);
                        UIGameFriendOperSignal.Dispatch(_uin, GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND);
                    }, () =>
                    {

                    });
            }
		}

        /// <summary>
        /// Starts closing: click sound, mask fade from 1 to 0 over one second, and removal of the
        /// idle effect.
        /// </summary>
        public void OnBackClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect.wav");

            if (_bgAlpha != null)
            {
                _bgAlpha.from = 1;
                _bgAlpha.to = 0;
                _bgAlpha.duration = 1;
                _bgAlpha.enabled = true;
            }
			
			if(_idleEffect!=null){
				Destroy(_idleEffect);
				_idleEffect = null;
			}
			
			
			
			
			// The panel closes only through the shrink clip. If the animation or the
			// "tongyongsuoxiao" clip is missing, the fade runs but the popup stays.
			if(UIAnimation!=null){
				if(UIAnimation.GetClip("tongyongsuoxiao")!=null){
					this.CancelInvoke("setCueSpriteVisible");
					UIAnimation.PlayQueued("tongyongsuoxiao");
					// Destruction is delayed by the clip's length so the shrink animation can
					// finish first.
					this.Invoke("ClosePanel", UIAnimation.GetClip("tongyongsuoxiao").length);
					
				}
			}
        }



        /// <summary>
        /// Destroys the GlobalObject/UserProfileUI object when it exists; OnDestroy then removes
        /// the instantiated panel.
        /// </summary>
        private void ClosePanel()
        {
            GameObject obj = GameObject.Find("GlobalObject/UserProfileUI");
            if (obj != null)
            {
                Destroy(obj);
                obj = null;
            }
        }

        /// <summary>
        /// QQ VIP users are sent to the noble QQ purchase dialog, and every other VIP type,
        /// including none, to the super VIP one.
        /// </summary>
        private void OnClickVIPRecharge(GameObject go)
        {
            if(GameInfo.Instance().vipType == GameInfo.VIPType.QQ_VIP)
            {
                  ViPbuySignal.Dispatch((int)VIPFrom.VIP_OPEN_DLG_NOBLE_QQ);
            }
            else
            {
                  ViPbuySignal.Dispatch((int)VIPFrom.VIP_OPEN_DLG_SUPER_VIP);
            }

        }

        /// <summary>
        /// Only the own profile opens the star intro. The name check under GlobalObject keeps
        /// repeated clicks from creating a second StartIntroUI.
        /// </summary>
        private void OnClickStart(GameObject go)
        {
            if(_uin != GameInfo.Instance().Uin)
                return ;

            GameSound.Instance.Play("CommonConfirm.wav");
            Transform rootObj = GameObject.Find("GlobalObject").transform;
            if (rootObj.Find("StartIntroUI") == null)
            {
                GameObject startInfoObj = new GameObject();
                startInfoObj.name = "StartIntroUI";
                startInfoObj.transform.parent = rootObj;
                startInfoObj.AddComponent<StartIntroUI>();

            }
        }

        /// <summary>
        /// Each tab handler shows only its own box, so exactly one statistics box stays visible.
        /// </summary>
        private void OnClickStandardTab(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect.wav");
            _StandardInfoBox.gameObject.SetActive(true);
            _LeisureInfoBox.gameObject.SetActive(false);
            _HundredInfoBox.gameObject.SetActive(false);
        }

        private void OnClickLeisureTab(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect.wav");
            _StandardInfoBox.gameObject.SetActive(false);
            _LeisureInfoBox.gameObject.SetActive(true);
            _HundredInfoBox.gameObject.SetActive(false);
        }

        private void OnClickHundredTab(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect.wav");
            _StandardInfoBox.gameObject.SetActive(false);
            _LeisureInfoBox.gameObject.SetActive(false);
            _HundredInfoBox.gameObject.SetActive(true);
        }





        /// <summary>
        /// The panel lives under UI Root rather than under this object, so it has to be destroyed
        /// here or it would outlive the view.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_mainPanel != null)
            {
                Destroy(_mainPanel);
                _mainPanel = null;
            }
        }
    }
}
