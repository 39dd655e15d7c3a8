/*
 * Builds and drives the daily sign-in panel. InitView instantiates the DayLoginRewardPanel prefab
 * under UI Root and caches its widgets by hierarchy path. ShowLoading shows a spinner until data
 * arrives, and ShowView fills the seven weekly slots from config. RefreshDayLogin decodes the
 * server's sign-in bitmasks, then UpdateTotalRewardUI picks a three-slot window of cumulative
 * rewards and sets the progress bar. Clicks send claim requests, and GetLoginReward applies the
 * replies; InitView must run first, since most other methods assume the cached widgets exist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
	public class DayLoginPanel : View
	{
		/// <summary>
		/// Number of cumulative-reward slots visible at once; the progress bar is split into this
		/// many equal parts.
		/// </summary>
		private const int MONTH_REWARD_SHOW_NUM = 3;
		/// <summary>
		/// Added to the bar value only when it lies strictly between 0 and 1, so at 0 it changes
		/// nothing.
		/// </summary>
		private const float MOUTH_REWARD_PROGRESS_OFFSEX = 0f;//短期内保持0
		/// <summary>
		/// Set true once RefreshDayLogin has applied server data; nothing in this class sets it
		/// back to false.
		/// </summary>
		public bool IsInfoRefreshed;

		/// <summary>
		/// Dispatched by DoClose after the close animation delay, once the panel is hidden.
		/// </summary>
		public strange.extensions.signal.impl.Signal closeSignal = new strange.extensions.signal.impl.Signal ();
		private Transform _selfTrans;
		
		private GameObject _holder;
		private GameObject _viewPanel;
		private GameObject uiRoot;
		private GameObject loadingUI;
		/// <summary>
		/// Seconds the loading timer has run, grown by 0.5 per tick; OnCloseBtnClick compares it
		/// against 3.
		/// </summary>
		private float loadingTime;
		private GameObject _siginBtn; 
		private UISprite	_siginTextGetReward; 
		private UISprite	_siginTextConfirm; 
		private GameObject _effectGetReward; 
		private GameObject _effectCoin; 
		/// <summary>
		/// Per-day widgets for the seven weekly slots, where index 0 maps to node DaySignInItem1.
		/// </summary>
		private UISprite[] _signInStates = new UISprite[7];
		private UISprite[] _rewardSprites = new UISprite[7];
		private UISprite[] _dayMasks = new UISprite[7];
		private GameObject _boxCollider;
		private UILabel _curMonthLabel;
		private UILabel _totalSignInCountLabR;
		private UILabel[] _signRewards = new UILabel[7];
		/// <summary>
		/// Indexed by visible slot 0..2, not by reward number: slot i shows reward
		/// _rewardStartIndex + i.
		/// </summary>
		private UILabel[]  _totalRewardLabs = new UILabel[3];
		private UILabel[]  _totalRewardDays = new UILabel[3];
		private GameObject[] _todaySign = new GameObject[7];
		private GameObject _closeBtn;
		private UIProgressBar _totalRewardProg;
		private Animation uiAnimation;
		private TweenAlpha _bgAlpha;

		private uint _flag;

		/// <summary>
		/// Zero-based and capped at _rewardGetState.Length - 3, which is 6, so three slots always
		/// fit.
		/// </summary>
		private int _rewardStartIndex;   // 累计签到奖励起始索引
		private int _rewardPageIndex;
		
		/// <summary>
		/// Entry i mirrors bit i of dwWeekSignMask; _rewardGetState below mirrors bit i of
		/// dwAccumClaimedMask for nine cumulative rewards.
		/// </summary>
		private bool[] _weekSignState = new bool[7];
		private bool[] _rewardGetState = new bool[9];
		/// <summary>
		/// Month sign-in count from the server, incremented locally by GetLoginReward after a
		/// weekly claim.
		/// </summary>
		private int _curSignInCount;
		/// <summary>
		/// Number of claimable cumulative rewards; an unclaimed slot whose zero-based reward index
		/// is below this becomes clickable.
		/// </summary>
		private int _totalRewardCount;
		/// <summary>
		/// Count of set bits in the week mask, also used as the 0-based index of the next day to
		/// sign.
		/// </summary>
		private int _i7DaySignCount;
		/// <summary>
		/// True when the server reports today as signed; the sign-in button then only closes the
		/// panel.
		/// </summary>
		private bool _b7DaysSignFlag;

		private int _firstPos;

		private GameObject _sendMsgBtn;
		private UIInput _typeInput;
		private UIInput _valueInput;

		private FreeGiftModel _freeGiftModel;

	    /// <summary>
	    /// Returns early, leaving every widget field null, if the asset or its instance is missing.
	    /// The prefab must contain every path used below, because a failed Find makes the cast null
	    /// and the following .gameObject throws NullReferenceException.
	    /// </summary>
	    public void InitView()
	    {
	        _holder = GameObject.Find("UI Root");
			Asset asset = AssetManager.GetInstance().LoadAsset("DayLoginRewardPanel", eAssetType.UIPrefab);
	        if (asset == null || asset.Value == null)
	        {
	            return;
	        }

			_viewPanel = asset.Instantiate() as GameObject;
	        if (_viewPanel == null)
	        {
	            return;
	        }
			_viewPanel.transform.name = "DayLoginRewardPanel";
			_viewPanel.transform.parent = _holder.transform;
			_viewPanel.transform.localScale = Vector3.one;
			// Kept inactive until ShowLoading or ShowView.
			_viewPanel.SetActive(false);

			_selfTrans = _viewPanel.transform.Find("view") as Transform;

			// Node names are 1-based (DaySignInItem1 to 7) while the arrays are 0-based.
			for (int i = 0; i < 7; i++)
			{
				string nodename = string.Format("root/WeekSignIn/DaySignInItem{0}/GetState", i+1);
				_signInStates[i] = (_selfTrans.Find(nodename) as Transform).gameObject.GetComponent<UISprite>();

				nodename = string.Format("root/WeekSignIn/DaySignInItem{0}/RewardSprite", i+1);
				_rewardSprites[i] = (_selfTrans.Find(nodename) as Transform).gameObject.GetComponent<UISprite>();

				nodename = string.Format("root/WeekSignIn/DaySignInItem{0}/Mask", i+1);
				_dayMasks[i] = (_selfTrans.Find(nodename) as Transform).gameObject.GetComponent<UISprite>();

				nodename = string.Format("root/WeekSignIn/DaySignInItem{0}/RewardLab", i+1);
				_signRewards[i] = (_selfTrans.Find(nodename) as Transform).gameObject.GetComponent<UILabel>();

				nodename = string.Format("root/WeekSignIn/DaySignInItem{0}/Effect_lingqu", i+1);
				_todaySign[i] = (_selfTrans.Find(nodename) as Transform).gameObject;
			}

			uiRoot = (_selfTrans.Find("root") as Transform).gameObject;
			loadingUI = (_selfTrans.Find("root/bgLoading") as Transform).gameObject;
			uiAnimation = uiRoot.animation;
			_bgAlpha = (_selfTrans.Find("Mask_black") as Transform).gameObject.AddComponent<TweenAlpha>();

			// 签到按钮
			_siginBtn = (_selfTrans.Find("root/GetRewardBtn/BtRoot") as Transform).gameObject;
			_siginTextConfirm = (_selfTrans.Find("root/GetRewardBtn/BtRoot/DisableSp") as Transform).gameObject.GetComponent<UISprite>();
			_effectGetReward = (_selfTrans.Find("root/GetRewardBtn/BtRoot/effect_GetRewardBtn") as Transform).gameObject;
			_effectCoin = (_selfTrans.Find("root/effect_gold") as Transform).gameObject;
			_siginTextGetReward = (_selfTrans.Find("root/GetRewardBtn/BtRoot/Sprite") as Transform).gameObject.GetComponent<UISprite>();
			UIEventListener.Get(_siginBtn).onClick = OnClickSignIn;

			// Clicking the dark background mask goes through the same guarded close path as the
			// close button.
			_boxCollider = (_selfTrans.Find("Mask_black") as Transform).gameObject;
			UIEventListener.Get(_boxCollider).onClick = OnCloseBtnClick;

			_totalSignInCountLabR = (_selfTrans.Find("root/TotalReward/MonthSignInDayLabR") as Transform).gameObject.GetComponent<UILabel>();
			// 当月签到日期
			_curMonthLabel = (_selfTrans.Find("root/Container/Label") as Transform).gameObject.GetComponent<UILabel>();
			_curMonthLabel.text = String.Empty;

			// The three cumulative buttons share OnClickReward, which tells them apart by
			// comparing the clicked object.
			_totalRewardGetState[0] = (_selfTrans.Find("root/TotalReward/FirstReward/RewardBt") as Transform).gameObject;
			_totalRewardGetState[1] = (_selfTrans.Find("root/TotalReward/SecondReward/RewardBt") as Transform).gameObject;
			_totalRewardGetState[2] = (_selfTrans.Find("root/TotalReward/ThreeReward/RewardBt") as Transform).gameObject;
			UIEventListener.Get(_totalRewardGetState[0]).onClick = OnClickReward;
			UIEventListener.Get(_totalRewardGetState[1]).onClick = OnClickReward;
			UIEventListener.Get(_totalRewardGetState[2]).onClick = OnClickReward;

			_totalGetTween[0] = _totalRewardGetState[0].GetComponent<TweenScale>();
			_totalGetTween[1] = _totalRewardGetState[1].GetComponent<TweenScale>();
			_totalGetTween[2] = _totalRewardGetState[2].GetComponent<TweenScale>();

			_totalRewardSprite[0] = (_selfTrans.Find("root/TotalReward/FirstReward/RewardBt/Sprite") as Transform).gameObject.GetComponent<UISprite>();
			_totalRewardSprite[1] = (_selfTrans.Find("root/TotalReward/SecondReward/RewardBt/Sprite") as Transform).gameObject.GetComponent<UISprite>();
			_totalRewardSprite[2] = (_selfTrans.Find("root/TotalReward/ThreeReward/RewardBt/Sprite") as Transform).gameObject.GetComponent<UISprite>();

			_totalIsGetSign[0] = (_selfTrans.Find("root/TotalReward/FirstReward/GetState") as Transform).gameObject;
			_totalIsGetSign[1] = (_selfTrans.Find("root/TotalReward/SecondReward/GetState") as Transform).gameObject;
			_totalIsGetSign[2] = (_selfTrans.Find("root/TotalReward/ThreeReward/GetState") as Transform).gameObject;
			_totalRewardLabs[0] = (_selfTrans.Find("root/TotalReward/FirstReward/BG/RewadLab") as Transform).gameObject.GetComponent<UILabel>();
			_totalRewardLabs[1] = (_selfTrans.Find("root/TotalReward/SecondReward/BG/RewadLab") as Transform).gameObject.GetComponent<UILabel>();
			_totalRewardLabs[2] = (_selfTrans.Find("root/TotalReward/ThreeReward/BG/RewadLab") as Transform).gameObject.GetComponent<UILabel>();
			_totalRewardDays[0] = (_selfTrans.Find("root/TotalReward/FirstReward/Limit") as Transform).gameObject.GetComponent<UILabel>();
			_totalRewardDays[1] = (_selfTrans.Find("root/TotalReward/SecondReward/Limit") as Transform).gameObject.GetComponent<UILabel>();
			_totalRewardDays[2] = (_selfTrans.Find("root/TotalReward/ThreeReward/Limit") as Transform).gameObject.GetComponent<UILabel>();
			_totalRewardGetAnimation[0] = (_selfTrans.Find("root/TotalReward/FirstReward") as Transform).gameObject.animation;
			_totalRewardGetAnimation[1] = (_selfTrans.Find("root/TotalReward/SecondReward") as Transform).gameObject.animation;
			_totalRewardGetAnimation[2] = (_selfTrans.Find("root/TotalReward/ThreeReward") as Transform).gameObject.animation;

			_totalGetEffect[0] = (_selfTrans.Find("root/TotalReward/FirstReward/RewardBt/Effect_lingqu02") as Transform).gameObject;
			_totalGetEffect[1] = (_selfTrans.Find("root/TotalReward/SecondReward/RewardBt/Effect_lingqu02") as Transform).gameObject;
			_totalGetEffect[2] = (_selfTrans.Find("root/TotalReward/ThreeReward/RewardBt/Effect_lingqu02") as Transform).gameObject;

			_closeBtn = (_selfTrans.Find("root/CloseBtn") as Transform).gameObject;
			UIEventListener.Get(_closeBtn).onClick = OnCloseBtnClick;

			_totalRewardProg = (_selfTrans.Find("root/TotalReward/RewardPorgress") as Transform).gameObject.GetComponent<UIProgressBar>();

			// The send button parses the two input fields as a reward type and a value, then sends
			// a raw claim request.
			_sendMsgBtn = (_selfTrans.Find("root/SendMsgBtn") as Transform).gameObject;
			UIEventListener.Get(_sendMsgBtn).onClick = OnSendMsgClic;
			_typeInput = (_selfTrans.Find("root/RewardType") as Transform).gameObject.GetComponent<UIInput>();
			_valueInput = (_selfTrans.Find("root/RewardValue") as Transform).gameObject.GetComponent<UIInput>();

			// Shared model that RefreshDayLogin updates with whether today is signed.
			_freeGiftModel = DataReader.GetInstance().GetFreeGiftModel ();

			_vipGrid = (_selfTrans.Find("root/vipGrid") as Transform).gameObject.GetComponent<UIGrid>();
			_qqvipRoot = (_selfTrans.Find ("root/vipGrid/VIPInfoBGUp") as Transform).gameObject;
			_vipSprite = (_selfTrans.Find ("root/vipGrid/VIPInfoBGUp/VIPIcon") as Transform).GetComponent<UISprite>();
			vipdescLabel = (_selfTrans.Find ("root/vipGrid/VIPInfoBGUp/VIPInfo") as Transform).GetComponent<UILabel>();
			vipNumberLabel = (_selfTrans.Find ("root/vipGrid/VIPInfoBGUp/number") as Transform).GetComponent<UILabel>();

			_startPlatform = (_selfTrans.Find ("root/vipGrid/VIPInfoBGDown") as Transform).gameObject;
			_startSprite = (_selfTrans.Find ("root/vipGrid/VIPInfoBGDown/VIPIcon") as Transform).GetComponent<UISprite>();
			startdescLabel = (_selfTrans.Find ("root/vipGrid/VIPInfoBGDown/VIPInfo") as Transform).GetComponent<UILabel>();
			startNumberLabel = (_selfTrans.Find ("root/vipGrid/VIPInfoBGDown/number") as Transform).GetComponent<UILabel>();

			// 七天签到
			_weekAnimations[0] = (_selfTrans.Find("root/WeekSignIn/DaySignInItem1") as Transform).gameObject.animation;
			_weekAnimations[1] = (_selfTrans.Find("root/WeekSignIn/DaySignInItem2") as Transform).gameObject.animation;
			_weekAnimations[2] = (_selfTrans.Find("root/WeekSignIn/DaySignInItem3") as Transform).gameObject.animation;
			_weekAnimations[3] = (_selfTrans.Find("root/WeekSignIn/DaySignInItem4") as Transform).gameObject.animation;
			_weekAnimations[4] = (_selfTrans.Find("root/WeekSignIn/DaySignInItem5") as Transform).gameObject.animation;
			_weekAnimations[5] = (_selfTrans.Find("root/WeekSignIn/DaySignInItem6") as Transform).gameObject.animation;
			_weekAnimations[6] = (_selfTrans.Find("root/WeekSignIn/DaySignInItem7") as Transform).gameObject.animation;
			
			_QQvipSprites[0] = (_selfTrans.Find ("root/WeekSignIn/DaySignInItem1/QQVIP") as Transform).gameObject.GetComponent<UISprite>();
			_QQvipSprites[1] = (_selfTrans.Find ("root/WeekSignIn/DaySignInItem2/QQVIP") as Transform).gameObject.GetComponent<UISprite>();
			_QQvipSprites[2] = (_selfTrans.Find ("root/WeekSignIn/DaySignInItem3/QQVIP") as Transform).gameObject.GetComponent<UISprite>();
			_QQvipSprites[3] = (_selfTrans.Find ("root/WeekSignIn/DaySignInItem4/QQVIP") as Transform).gameObject.GetComponent<UISprite>();
			_QQvipSprites[4] = (_selfTrans.Find ("root/WeekSignIn/DaySignInItem5/QQVIP") as Transform).gameObject.GetComponent<UISprite>();
			_QQvipSprites[5] = (_selfTrans.Find ("root/WeekSignIn/DaySignInItem6/QQVIP") as Transform).gameObject.GetComponent<UISprite>();
			_QQvipSprites[6] = (_selfTrans.Find ("root/WeekSignIn/DaySignInItem7/QQVIP") as Transform).gameObject.GetComponent<UISprite>();


		}
		
		/// <summary>
		/// Destroys the instance and releases the prefab asset; InitView must run again before the
		/// panel can be shown.
		/// </summary>
		public void DestoryView()
		{
			UnityEngine.Object.Destroy(_viewPanel);
			AssetManager.GetInstance().DisposeAsset("DayLoginRewardPanel", eAssetType.UIPrefab);
		}
		
	    /// <summary>
	    /// Shows the panel with only the spinner, hiding the content root and the background mask.
	    /// It registers a timer keyed dayloginLoading whose tick adds 0.5 to loadingTime. While the
	    /// content is still hidden, each tick hides this spinner whenever the global loading
	    /// indicator is up. ShowView unregisters the timer.
	    /// </summary>
	    public void ShowLoading()
	    {
			_viewPanel.SetActive(true);
			uiRoot.SetActive(false);
			_bgAlpha.gameObject.SetActive(false);
			if (loadingUI != null) {
				loadingUI.SetActive(true);
			}

			GameTimer.GetInstance().Register ("dayloginLoading", 500f, 0, delegate(int count, float millisecond) {
				loadingTime += 0.5f;
				if(loadingUI == null){
					return;
				}
				if(_viewPanel.activeSelf && !uiRoot.activeSelf){
					if(MessageManager.GetInstance().LoadingIsShow()){
						loadingUI.SetActive(false);
					}else{
						loadingUI.SetActive(true);
					}
				}
			});
		}
		
		/// <summary>
		/// Stops the loading timer and reveals the content. It fills the seven weekly slots from
		/// WeekSigninReward config ids 1 to 7, and a slot with no config keeps its previous text
		/// and icon. RefreshDayLogin calls this itself if data arrives while the spinner is
		/// showing.
		/// </summary>
		public void ShowView()
		{
			GameTimer.GetInstance ().UnRegister ("dayloginLoading");
			if (_viewPanel == null) {
	            return;
	        }
			_viewPanel.SetActive(true);
			uiRoot.SetActive(true);
			loadingUI.SetActive(false);
			// Deactivating and then reactivating Mask_black makes its components receive a fresh
			// OnDisable/OnEnable pair.
			_bgAlpha.gameObject.SetActive(false);
			_bgAlpha.gameObject.SetActive(true);
			
			var vip = GameInfo.Instance().vipType;
			for(int i = 0;i<7;i++){
				var rComm = ConfigManager.GetInstance().GetRewardCfg(RewardConfigType.WeekSigninReward,i+1);
				if(rComm == null){
					continue;
				}
				_signRewards[i].text = rComm.ShowName;

				IconUtil.SetItemIcon(_rewardSprites[i], rComm.ShowItemId, eIconSize.NORMAL, true);
				_QQvipSprites[i].gameObject.SetActive(false);
			}

			_qqvipRoot.SetActive (false);
			_startPlatform.SetActive (false);
			_effectCoin.SetActive(false);
	    }

		/// <summary>
		/// Plays the close animation on the prefab's Animator and defers hiding by 0.4 s. Invoke
		/// finds DoClose by its name string on this MonoBehaviour, so renaming DoClose stops the
		/// panel from closing.
		/// </summary>
		public void CloseView()
		{
			GameSound.Instance.Play("CommonSelect.wav", 1.0f, false, SoundType.Type_Sound);
			var ani = _viewPanel.GetComponent<Animator>();
			ani.Play("DayLoginRewardPanel_close");
			Invoke("DoClose", 0.4f);
	    }

		private void DoClose(){
			_viewPanel.SetActive(false);
			closeSignal.Dispatch();
		}
		
		/// <summary>
		/// Applies the player's sign-in info. It copies the counts, decodes both bitmasks, redraws
		/// the day slots and sign-in button, then redraws the cumulative rewards. It does nothing
		/// if InitView never built the widgets.
		/// </summary>
		public void RefreshDayLogin(Pocket.CPlayerAuxSignInInfo signInInfo)
		{
			if (_siginBtn == null) {
				return;
			}

			// 周日期日签到总数
			_curSignInCount = (int)signInInfo.iMonthSignCount;
			_b7DaysSignFlag = signInInfo.ch7DaysSignFlag == 1;
			_freeGiftModel.SetTodayIsSign (_b7DaysSignFlag);

			// 当月签到日期
			if (_curMonthLabel != null)
			{
				DateTime curTime = TimeHelper.ServerTime();
				// The language entry gets the month number, day 1, and the month length; for
				// example, February in a non-leap year gives 2, 1, 28.
				_curMonthLabel.text = ConfigManager.GetInstance().GetLanguage("#00107", curTime.Month, 1, DateTime.DaysInMonth(curTime.Year, curTime.Month));
			}

			if (_totalSignInCountLabR != null)
			{
				string totaltitle = ConfigManager.GetInstance().GetLanguage("#00108");
				_totalSignInCountLabR.text = totaltitle;
			}
			_totalRewardCount = (int)signInInfo.chAccumClaimableCount;

			// For example, week mask 0b0000111 marks days 0 to 2 and yields _i7DaySignCount 3; the
			// 1 << i shift binds tighter than &.
			_i7DaySignCount = 0;
			for (int i = 0; i < _weekSignState.Length; i++) 
			{
				_weekSignState[i] = ((signInInfo.dwWeekSignMask & 1 << i) != 0) ? true : false;
				if(_weekSignState[i])
					_i7DaySignCount++;
			}
			// Bits 0 to 8 of dwAccumClaimedMask mark each cumulative reward as claimed.
			for (int i = 0; i < _rewardGetState.Length; i++) 
			{
				_rewardGetState[i] = ((signInInfo.dwAccumClaimedMask & 1 << i) != 0) ? true : false;
			}

            // The default button state shows the confirm sprite; the loop below switches it at the
            // next unsigned day.
            _siginTextConfirm.gameObject.SetActive(true);
            _siginTextGetReward.gameObject.SetActive(false);

			for (int i = 0; i < _weekSignState.Length; i++) 
			{
				UISprite sp = _signInStates[i];
				UISprite sp1 = _dayMasks[i];
				GameObject effect = _todaySign[i];
				// The claim effect shows only on slot _i7DaySignCount when today is unsigned and
				// effects are enabled; with all seven days signed, no slot matches.
				effect.SetActive(EffectManager.Instance.ShowEffect() && (!_b7DaysSignFlag && i == _i7DaySignCount));
				// Slots are drawn by count, not by their own bit: with three bits set, slots 0 to
				// 2 show as signed regardless of which bits they were.
				if (i < _i7DaySignCount) 
				{
					sp.gameObject.SetActive(true);
					sp1.gameObject.SetActive(true);
				}
				else
				{
					sp1.gameObject.SetActive(false);
					sp.gameObject.SetActive(false);

					// At the next-day slot, the reward sprite shows if today is unsigned and the
					// confirm sprite otherwise; if all seven are signed, the default confirm state
					// stays.
					if(i == _i7DaySignCount)
					{
						_siginTextConfirm.gameObject.SetActive(_b7DaysSignFlag);
						_siginTextGetReward.gameObject.SetActive(!_b7DaysSignFlag);
					}
				}
			}

			UpdateTotalRewardUI();

			IsInfoRefreshed = true;
			// If the spinner is still up, the data came after ShowLoading, so the content is
			// revealed now.
			if(_viewPanel.activeSelf && !uiRoot.activeSelf){
				ShowView();
			}
		}

		/// <summary>
		/// Applies a claim reply; reward types other than the two handled are ignored. A weekly
		/// sign-in marks 1-based day iRewardPara as signed, bumps the local count, and requests
		/// fresh player info. A cumulative claim marks reward iRewardPara as claimed and redraws
		/// the three slots. Granted items are shown through AwardMsg only when the reply lists any.
		/// </summary>
		public void GetLoginReward(Pocket.CRspClaimRewardPara response)
		{
			if (response.iRewardType == (int)Pocket.EnumClaimRewardType.ECRT_WEEK_SIGN_IN) 
			{
				_curSignInCount++;
				
				// For example, day 1 maps to _signInStates[0]; a value outside 1 to 7 throws
				// IndexOutOfRangeException.
				int dayIndex = response.iRewardPara -1;
				UISprite sp = _signInStates[dayIndex];
                sp.gameObject.SetActive(true);

				if (_curMonthLabel != null)
				{
					DateTime curTime = TimeHelper.ServerTime();
					_curMonthLabel.text = ConfigManager.GetInstance().GetLanguage("#00107", curTime.Month, 1, DateTime.DaysInMonth(curTime.Year, curTime.Month));
				}

				string totaltitle = ConfigManager.GetInstance().GetLanguage("#00108");
				if (_totalSignInCountLabR != null)
				{
					_totalSignInCountLabR.text = totaltitle;
				}
				//重新请求下玩家辅助信息
				GameSvrLogic.Instance().GetPlayerAuxInfoRequest(GameInfo.Instance().Uin);
				//传给前端的签到完的奖励表
				if (response.chRewardCount != 0)
				{
					List <Pocket.CPrizeItem> prizeList = new List <Pocket.CPrizeItem>();
					// Copies only the first chRewardCount entries of astRewardList.
					for (int i = 0; i < response.chRewardCount; ++i)
					{
						prizeList.Add(response.astRewardList[i]);
					}

					MessageManager.GetInstance().AwardMsg(prizeList,null, "签到奖励");
				}
			}
			else if (response.iRewardType == (int)Pocket.EnumClaimRewardType.ECRT_MONTH_SIGN_ACCUM) 
			{
				int selectIndex = response.iRewardPara;

				// Converts the 1-based reward number to a bit index; for example, 4 sets
				// _rewardGetState[3].
				int rewardIndex = selectIndex - 1;
				_rewardGetState[rewardIndex] = true;

				UpdateTotalRewardUI();

				//传给前端的签到完的奖励表
				if (response.chRewardCount != 0)
				{
					List <Pocket.CPrizeItem> prizeList = new List <Pocket.CPrizeItem>();
					for (int i = 0; i < response.chRewardCount; ++i)
					{
						prizeList.Add(response.astRewardList[i]);
					}

					// During the tutorial, dismissing the award message also closes this panel.
					if (GameInfo.Instance ().HasTutorial) {
						MessageManager.GetInstance ().AwardMsg (prizeList, null, "累计签到奖励", delegate () {
							CloseView ();
						});
					} else {
						MessageManager.GetInstance ().AwardMsg (prizeList, null, "累计签到奖励");
					}
				}
			}
		}

		/// <summary>
		/// Chooses which three of the nine cumulative rewards to show, sets each slot's
		/// clickability, effect, label and icon, then sets the progress bar.
		/// </summary>
		private void UpdateTotalRewardUI()
		{
			// The start becomes the last claimed index in the leading run of claimed rewards,
			// capped at 6. For example, with 0, 1 and 2 claimed and 3 unclaimed, start is 2 and
			// the slots show config ids 3, 4 and 5, so the last claimed one stays visible.
			_rewardStartIndex = 0;
			for (int i = 0; i < _rewardGetState.Length; i++) 
			{
				if(_rewardGetState[i] && i <= (_rewardGetState.Length - 3))
				{
					_rewardStartIndex = i;
				}

				if(_rewardGetState[i] == false)
				{
					break;
				}
			}

			for (int i = 0; i < MONTH_REWARD_SHOW_NUM; i++) 
			{
				int index = _rewardStartIndex + i;
				int rewardTypeIndex = index + 1;

				// A claimed slot is unclickable, shows the got mark, and has its pulse stopped
				// with scale reset.
				if(_rewardGetState[index])
				{
					_totalRewardGetState[i].collider.enabled = false;
					_totalIsGetSign[i].SetActive(true);
					_totalGetEffect[i].SetActive(false);
					_totalGetTween[i].enabled = false;
					_totalGetTween[i].transform.localScale = Vector3.one;
				}
				else
				{
					// An unclaimed slot below the claimable count is clickable, with an effect and
					// a pulsing tween; beyond that count it is locked and idle.
					if (index < _totalRewardCount)
					{
						_totalRewardGetState[i].collider.enabled = true;
						_totalIsGetSign[i].SetActive(false);
						_totalGetEffect[i].SetActive(EffectManager.Instance.ShowEffect());
						_totalGetTween[i].enabled = true;
					}
					else
					{
						_totalRewardGetState[i].collider.enabled = false;
						_totalIsGetSign[i].SetActive(false);
						_totalGetEffect[i].SetActive(false);
						_totalGetTween[i].enabled = false;
						_totalGetTween[i].transform.localScale = Vector3.one;
					}
				}

				global::com.tencent.branevik.happy28.TPackageRewardCfg rComm = ConfigManager.GetInstance().GetRewardCfg(RewardConfigType.MonthSigninReward, rewardTypeIndex);
				if (rComm != null)
				{
					_totalRewardLabs[i].text = rComm.ShowName;
					var itemtype = IDUtil.GetItemTypeByID (rComm.ShowItemId);

					IconUtil.SetItemIcon(_totalRewardSprite[i], rComm.ShowItemId, eIconSize.NORMAL, true);
					// Shows the condition in days with a 天 suffix, for example 7 gives "7天";
					// claimed and unclaimed slots get two different fixed colors.
					_totalRewardDays[i].text = rComm.RewardCondition + "天";
					if(_rewardGetState[index])
					{
						_totalRewardDays[i].color = new Color(0.9058f, 0.7294f, 0.0549f);
					}
					else
					{
						_totalRewardDays[i].color = new Color(0.933f, 0.898f, 1f);
					}
				}
			}

			// Finds the first visible slot whose day condition is above the current count; if
			// there is none, or a config is missing, the bar is full.
			float progValue = 0f;
			int progrssIndex = -1;
			for (int i = 0; i < MONTH_REWARD_SHOW_NUM; i++) 
			{
				int index = _rewardStartIndex + i;
				int rewardIndex = index + 1;

				global::com.tencent.branevik.happy28.TPackageRewardCfg rComm = ConfigManager.GetInstance().GetRewardCfg(RewardConfigType.MonthSigninReward, rewardIndex);
				if (rComm != null)
				{
					if(_curSignInCount < rComm.RewardCondition)
					{
						progrssIndex = i;
						break;
					}
				}else{
					progrssIndex = -1;
					break;
				}
			}

			if(progrssIndex < 0){
				progValue = 1.0f;
			}else{
				// Each slot owns a third of the bar, filled linearly from the previous reward's
				// condition (0 before the first) to this one's. For example, with start 0,
				// conditions 3, 7, 15 and count 5, slot 1 is the first unmet: (5-3)/(7-3) * 1/3 +
				// 1/3 = 0.5.
				float progressPart = 1.0f / MONTH_REWARD_SHOW_NUM;
				//上一个奖励的index
				int prevRewardIndex = _rewardStartIndex + progrssIndex - 1;
				int prevTargetCount = 0;
				int targetCount = 0;
				// Negative only when both the start and the found slot are 0.
				if(prevRewardIndex < 0){
					prevTargetCount = 0;
				}else{
					global::com.tencent.branevik.happy28.TPackageRewardCfg rComm = ConfigManager.GetInstance().GetRewardCfg(RewardConfigType.MonthSigninReward, prevRewardIndex + 1);
					if (rComm != null)
					{
						prevTargetCount = rComm.RewardCondition;
					}
				}
				global::com.tencent.branevik.happy28.TPackageRewardCfg cComm = ConfigManager.GetInstance().GetRewardCfg(RewardConfigType.MonthSigninReward, _rewardStartIndex + progrssIndex + 1);
				if(cComm != null){
					targetCount = cComm.RewardCondition;
				}
				float preProgress = (float)(_curSignInCount - prevTargetCount) / (float)(targetCount - prevTargetCount) * progressPart;
				progValue = (float)progrssIndex * progressPart + preProgress;
			}

			if(!Mathf.Approximately(progValue, 1.0f) && !Mathf.Approximately(progValue, 0.0f)){
				progValue += MOUTH_REWARD_PROGRESS_OFFSEX;
			}
				
			// An empty bar hides the foreground widget instead of setting the value to 0.
			if(Mathf.Approximately(progValue, 0.0f)){
				_totalRewardProg.foregroundWidget.gameObject.SetActive(false);
			}else{
				_totalRewardProg.foregroundWidget.gameObject.SetActive(true);
				_totalRewardProg.value = progValue;
			}

		}


		/// <summary>
		/// Ignores clicks while the spinner is up and loadingTime is 3 or less; after that the
		/// panel can close even while still loading.
		/// </summary>
		private void OnCloseBtnClick(GameObject go)
		{
			if (loadingUI.activeSelf && loadingTime <= 3) {
				return;
			}
			CloseView();
		}

		/// <summary>
		/// Int32.Parse throws FormatException on empty or non-numeric input, and the parsed type is
		/// cast straight to EnumClaimRewardType.
		/// </summary>
		private void OnSendMsgClic(GameObject go)
		{
			int type = Int32.Parse(_typeInput.value);
			int value = Int32.Parse(_valueInput.value);
			//DEBUG ONLY

			GameSvrLogic.Instance().GetClaimRewardRequest(GameInfo.Instance ().Uin, (Pocket.EnumClaimRewardType)type, value,null);
		}

		/// <summary>
		/// Shows the claimed mark, disables the button and plays the animation before the reply
		/// arrives. Slot i claims reward number _rewardStartIndex + i + 1, matching the ids
		/// UpdateTotalRewardUI drew. Clicks from any other object do nothing.
		/// </summary>
		private void OnClickReward(GameObject go)
		{
			if(_totalRewardGetState[0] == go)
			{
				_totalIsGetSign[0].SetActive(true);
				_totalRewardGetState[0].collider.enabled = false;
				_totalRewardGetAnimation[0].Play("DayLoginRewardPanel_WeekSignIn_GetState");
				GameSvrLogic.Instance().GetClaimRewardRequest(GameInfo.Instance ().Uin, Pocket.EnumClaimRewardType.ECRT_MONTH_SIGN_ACCUM, _rewardStartIndex + 1,null);
			}
			else if(_totalRewardGetState[1] == go)
			{
				_totalIsGetSign[1].SetActive(true);
				_totalRewardGetState[1].collider.enabled = false;
				_totalRewardGetAnimation[1].Play("DayLoginRewardPanel_WeekSignIn_GetState");
				GameSvrLogic.Instance().GetClaimRewardRequest(GameInfo.Instance ().Uin, Pocket.EnumClaimRewardType.ECRT_MONTH_SIGN_ACCUM, _rewardStartIndex + 2,null);
			}
			else if(_totalRewardGetState[2] == go)
			{
				_totalIsGetSign[2].SetActive(true);
				_totalRewardGetState[2].collider.enabled = false;
				_totalRewardGetAnimation[2].Play("DayLoginRewardPanel_WeekSignIn_GetState");
				GameSvrLogic.Instance().GetClaimRewardRequest(GameInfo.Instance ().Uin, Pocket.EnumClaimRewardType.ECRT_MONTH_SIGN_ACCUM, _rewardStartIndex + 3,null);
			}
		}

		/// <summary>
		/// If today is already signed, the button acts as close. Otherwise it sends a weekly claim
		/// for day _i7DaySignCount + 1, so 3 signed days request day 4. It then also claims each
		/// cumulative slot that is clickable, or whose condition equals the count after this
		/// sign-in.
		/// </summary>
		private void OnClickSignIn(GameObject go)
		{
			if (_b7DaysSignFlag) {
				OnCloseBtnClick (go);
				return;
			}

			_effectCoin.SetActive(true);
            _siginTextGetReward.gameObject.SetActive(false);
            _siginTextConfirm.gameObject.SetActive(true);
			GameSvrLogic.Instance().GetClaimRewardRequest(GameInfo.Instance ().Uin, Pocket.EnumClaimRewardType.ECRT_WEEK_SIGN_IN, _i7DaySignCount +1,null);
			GameSound.Instance.Play("SignIn.wav", 1.0f, false, SoundType.Type_Sound);
			for (int i = 0; i < _totalRewardGetState.Length; i++) {
				if (_totalRewardGetState [i].collider.enabled) {
					OnClickReward (_totalRewardGetState [i]);
				} else {
					var rcomm = ConfigManager.GetInstance ().GetRewardCfg (RewardConfigType.MonthSigninReward, _rewardStartIndex + 1 + i);
					// Predicts the count after this sign-in: with 6 days signed and a slot needing
					// 7, that reward is claimed in the same click.
					if (rcomm != null && rcomm.RewardCondition == _curSignInCount + 1) {
						OnClickReward (_totalRewardGetState [i]);
					}
				}
			}
		}

		/// <summary>
		/// True only when every bit of permission is set in srcFlag; permission 0 always yields
		/// true.
		/// </summary>
		private bool isAllow(uint srcFlag, uint permission) {
			return (srcFlag & permission) == permission;
		}

		/// <summary>
		/// Sets the permission bits directly on the caller's variable through ref.
		/// </summary>
		public void enable(ref uint srcFlag, uint permission) {	
			srcFlag |= permission;
		}

		private Animation[]	_weekAnimations = new Animation[7];
		private GameObject[] _totalRewardGetState = new GameObject[3];
		private UISprite[] _totalRewardSprite = new UISprite[3];
		private UISprite[]  _QQvipSprites = new UISprite[7];
		private GameObject _qqvipRoot;
		private UISprite _vipSprite;
		private UILabel vipdescLabel;
		private UILabel vipNumberLabel;
		private UIGrid _vipGrid;
		private GameObject _startPlatform;
		private UISprite _startSprite;
		private UILabel startdescLabel;
		private UILabel startNumberLabel;
		private GameObject[] _totalIsGetSign = new GameObject[3];
		private Animation[] _totalRewardGetAnimation = new Animation[3];
		private GameObject[] _totalGetEffect = new GameObject[3];
		private TweenScale[] _totalGetTween = new TweenScale[3];
	}

}
