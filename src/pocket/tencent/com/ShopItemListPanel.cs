/*
 * Builds and refreshes an NGUI grid of shop entries under "ShopItemListPanel/Scroll View/Item
 * Box", reusing pooled item GameObjects by index and disposing any extras when a list shrinks.
 * Show picks the content: tab 1 lays out gold-exchange entries, tab 2 lays out diamond-recharge
 * entries, and other tabs lay out market items whose count labels, discount, time-limit and quota
 * marks come from config and from the store and quota lists given to the constructor or
 * UpdateCount. While laying out, time-bounded offers feed SetUpdateTime, and RunTimerOrNot
 * registers a GameTimer whose callback rebuilds the list when the nearest boundary arrives, capped
 * at 24 hours. Buy buttons map their GameObject back to a config position and raise OpsSignal or
 * RechargeOpsSignal, showing confirmation or shortage dialogs on some paths. Hide(true) stops the
 * timer and releases the prefab asset.
 */
using UnityEngine;
using System.Collections;
using Pocket;
using System.Collections.Generic;
using System;
using System.Linq;
using strange.extensions.signal.impl;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
	public class ShopItemListPanel
	{
		const float DELTAX = 10.0f;//横向间距
		const float DELTAY = 35.0f;//纵向间距

		/// <summary>
		/// These codes are passed to AddItem only to choose the buy button's click handler, which
		/// index table it is written into, and whether the price shows the Yuan unit or the diamond
		/// icon.
		/// </summary>
		const int ITEM_TYPE_RECHARGE = 12;		//充值钻石
		const int ITEM_TYPE_EXCHANGE_GOLD = 13;	//兑换金币
		const int ITEM_TYPE_MONTH_CARD = 14;	//月卡

		/// <summary>
		/// Carries the market config ID of the clicked market item and is raised by OnBoxClick.
		/// </summary>
		public Signal<int> OpsSignal = new Signal<int> ();
		/// <summary>
		/// With DIAMOND the int is a diamond amount; with GOLD, OnConfirmExchangeGold sends the
		/// 1-based position in the sorted exchange list instead.
		/// </summary>
		public Signal<string, int> RechargeOpsSignal = new Signal<string, int> ();	//发出充值信号是发出要充值的类型与额度，额度为具体额度

		/// <summary>
		/// These strings are also the child names of the currency icons under each Buy Button, so
		/// renaming them changes which icon objects are found.
		/// </summary>
		public const string GOLD = "Gold";
		public const string DIAMOND = "Diamond";

		GameObject _root;
		GameObject _mainView;//显示面板，用于隐藏
		GameObject _scrollView;
		GameObject _boxRoot;//打包所有道具

		/// <summary>
		/// Searched linearly by iId in GetItemCountByID and GetItemStoreFromList; both read Count
		/// directly, so this list must be non-null before any market layout or UpdateCount.
		/// </summary>
		List<CItemStoreElement> _propList;//道具
		/// <summary>
		/// May be null or empty; both quota lookups then return 0, meaning nothing bought yet.
		/// </summary>
		List<CMarketQuota> _quotaList;//限购信息
		/// <summary>
		/// Pool of laid-out entries whose position i matches config position i of the current tab;
		/// trimmed after each layout so it never holds more entries than that layout filled.
		/// </summary>
		List<GameObject> _itemObjList;//道具对象，用于长度判断
		/// <summary>
		/// Parallel to _itemConfigList: entry i of each describes the same market item and the
		/// GameObject at _itemObjList[i].
		/// </summary>
		List<TMarketCfg> _configList;//可显示的道具
		List<TItemInfoCfg> _itemConfigList;//可显示的道具配置
		List<TBuyDiamondCfg> _rechargeConfigList;//可显示的充值配置
		List<TExchangeGoldCfg> _exchangeConfigList;//可显示的金币兑换配置

		/// <summary>
		/// Set by OnBoxClick from the clicked item's pool position.
		/// </summary>
		int _currentSelect = -1;//当前选中的道具
		/// <summary>
		/// -1 means nothing pending; OnConfirmBuyDiamond tests these two indices, then
		/// _deltaDiamond, in that order, to decide how many diamonds to request.
		/// </summary>
		int _currentRechargeIndex = -1;		//当前选中的充值配置
		int _currentExchangeIndex = -1;		//当前选中的金币兑换配置

		/// <summary>
		/// Holds the smallest number of seconds to the next time boundary seen in the current
		/// layout; EndTimeUpdate resets it before each layout so only the current list's boundaries
		/// count.
		/// </summary>
		int _updateTimeCount = -1;//更新时间，如果大于等于零说明需要更新时间

		/// <summary>
		/// Keys are Buy Button objects and values positions in _rechargeConfigList; cleared on
		/// every diamond layout because pooled buttons get reassigned to new positions.
		/// </summary>
		Dictionary<GameObject, int> _rechargeIndex;	//gameObject对应充值配置的表
		Dictionary<GameObject, int> _exchangeIndex;	//GameObject对应金币兑换配置的表

		Asset _shopItemAsset;//道具面板

		int _tabType;

		/// <summary>
		/// Filled by OnClickBuyCard with the diamond shortfall for a card, cleared by OnCancel, and
		/// used as the last fallback in OnConfirmBuyDiamond.
		/// </summary>
		int _deltaDiamond = 0;	//还差的钻石数目

		/// <summary>
		/// Both flags are set from outside through SetShowWeekCard and SetShowMonthCard; AddItem
		/// subtracts one for each true flag when mapping an exchange button back to its config
		/// position.
		/// </summary>
		bool _isShowWeekCard = false;	//出售中的玩法不显示周卡
		bool _isShowMonthCard = false;	//出售中的玩法不显示月卡
		/// <summary>
		/// Compared by reference in OnClickBuyCard to decide which card's market ID to buy.
		/// </summary>
		GameObject _monthCardInExchange;	//出售中的月卡的GameObject，用于决定如何购买月卡
		GameObject _weekCardInExchange;		//出售中的周卡的GameObject，用于决定如何购买周卡
		
		/// <summary>
		/// Stores the initial lists and resolves child objects; the panel stays hidden until Show
		/// builds it.
		/// </summary>
		public ShopItemListPanel (List<CItemStoreElement> list, List<CMarketQuota> quotaList, GameObject root)
		{
			_root = root;
			_quotaList = quotaList;
			_propList = list;
			Initiliaze ();
		}

		/// <summary>
		/// Each Find result is dereferenced directly, so every level of the child path must exist
		/// under the root.
		/// </summary>
		internal void Initiliaze ()
		{
			_mainView = _root.transform.Find ("ShopItemListPanel").gameObject;
			if (_mainView != null) {
				_scrollView = _mainView.transform.Find ("Scroll View").gameObject;
				_boxRoot = _scrollView.transform.Find ("Item Box").gameObject;

				_mainView.SetActive (false);
			}
		}

		/// <summary>
		/// Suffix that makes each GameTimer registration name unique; the old name is unregistered
		/// before the counter moves on, so EndTimeUpdate can always reach the latest one.
		/// </summary>
		private int _timerCount = 0;
		/// <summary>
		/// Records the tab, activates the panel, creates the pool lazily (Hide(true) drops it),
		/// builds the entries and schedules a second scroll reset.
		/// </summary>
		public void Show (int tab)
		{
			_tabType = tab;
			_mainView.SetActive (true);
			if (_itemObjList == null) {
				_itemObjList = new List<GameObject> ();
			}
			UpdateShowList ();

			//初始化以后，我们给置顶滚动列表的时间
			_boxRoot.GetComponent<UIWidget> ().enabled = false;
			// UpdateShowList already resets the scroll view once; this repeats it after two
			// end-of-frame waits, once the new items have been through two frames.
			CoroutineManager.Instance.StartTaskNotQueue (DelayResetPosition ());
		}
		//创建成功以后，设置位置
		IEnumerator DelayResetPosition ()
		{
			yield return new WaitForEndOfFrame (); //注意生效
			yield return new WaitForEndOfFrame (); //注意生效
			// Unity's overloaded bool check also treats a destroyed object as false, so the
			// coroutine stops quietly if the panel was destroyed meanwhile.
			if ( _scrollView ) {
				var sv = _scrollView.GetComponent<UIScrollView> ();
				if( sv ){
					sv.ResetPosition ();
				}
			}
		}
		
		/// <summary>
		/// Always deactivates the panel; with isRelease it also stops the refresh timer, disposes
		/// the prefab asset and drops the pool and market lists, while the cached recharge and
		/// exchange lists are kept.
		/// </summary>
		public void Hide (bool isRelease = false)
		{
			if (_mainView != null) {
				_mainView.SetActive (false);
				if (isRelease) {
					EndTimeUpdate ();
					if (_shopItemAsset != null && _shopItemAsset.Value != null) {
						AssetManager.GetInstance ().DisposeAsset (_shopItemAsset);
						_shopItemAsset = null;
					}
					_itemObjList = null;
					_configList = null;
					_itemConfigList = null;
				}
			}
		}
		
		/// <summary>
		/// Orders by Sort descending, then ID descending: Sort 5 comes before Sort 3, and with
		/// equal Sort, ID 12 comes before ID 10.
		/// </summary>
		int SortPriority (TMarketCfg config1, TMarketCfg config2)
		{
			return config1.Sort > config2.Sort ? -1 : config1.Sort < config2.Sort ? 1 :
				config1.ID > config2.ID ? -1 : config1.ID < config2.ID ? 1 : 0;
		}
		//更新面板显示的道具列表
		void UpdateShowList ()
		{
			// Tabs 1 and 2 never fill _configList, so clearing it first makes UpdateCount skip its
			// in-place refresh on those tabs.
			_configList = null;
			if (_tabType == 2) {	//钻石出售
				UpdateDiamondForSale ();
				return;
			} else if (_tabType == 1) {		//金币出售
				UpdateGoldForSale ();
				return;
			}

			// The prefab asset is loaded on every layout pass; if it cannot be loaded the existing
			// entries are left untouched.
			_shopItemAsset = AssetManager.GetInstance ().LoadAsset ("Shop Item", eAssetType.UIPrefab);
			if (_shopItemAsset == null || _shopItemAsset.Value == null) {
				return;
			}

			_configList = new List<TMarketCfg> ();
			_itemConfigList = new List<TItemInfoCfg> ();

			EndTimeUpdate ();
			// One integer seconds timestamp is shared by every check in this pass, so all items
			// compare against the same moment.
			int dateNow = TimeHelper.GetNowDateTimeStamp ();	//获得当前时间的utc时间
			// Of the tabs that reach this point, only 4 loads market data; any other value leaves
			// both lists empty, so the loop below adds nothing and the pool is trimmed to zero.
			if (_tabType == 4 || _tabType == 2) {
				List<TMarketCfg> marketList = MarketDataManager.GetInstance ().GetData ((MarketTypeEnum)_tabType);
				for (int i = 0; i < marketList.Count; ++i) {
					// Start times still in the future become refresh points, so an offer that has
					// not begun yet triggers a relayout when it starts.
					SetUpdateTimeWithStartTime (marketList [i].BuyLimitStartTime, dateNow);
					SetUpdateTimeWithStartTime (marketList [i].DiscountStartTime, dateNow);
					SetUpdateTimeWithStartTime (marketList [i].CountLimitStartTime, dateNow);

					// Entries without a TItemInfoCfg for their ID are skipped before anything is
					// added, which keeps _configList and _itemConfigList index-aligned.
					TItemInfoCfg itemConfig = ConfigManager.GetInstance ().GetConfig<TItemInfoCfg> (marketList [i].ID);
					if (itemConfig == null) {
						continue;
					}

					TItemInfoCfg itemInfo = ConfigManager.GetInstance ().GetConfig<TItemInfoCfg> (marketList [i].ID);
					if (itemInfo != null) {
						_configList.Add (marketList [i]);
						_itemConfigList.Add (itemInfo);
					}
				}
			}
			
			// A throwaway instance is created only to read the prefab's UIWidget size: deltaX
			// becomes half its width and deltaY its height plus DELTAY.
			GameObject itemDemo = _shopItemAsset.Instantiate () as GameObject;
			if (itemDemo == null) {
				return;
			}
			UIWidget widget = itemDemo.GetComponent<UIWidget> ();
			float deltaX = widget.width / 2.0f;
			float deltaY = widget.height + DELTAY;
			UnityEngine.Object.Destroy (itemDemo);

			int count = _configList.Count;
			int originalCount = _itemObjList.Count;
			for (int i = 0; i < count; i++) {
				//获得物体
				GameObject item;
				// Existing pooled objects are reused in place; only positions beyond the pool are
				// instantiated and parented under Item Box.
				if (i < originalCount) {
					item = _itemObjList [i];
				} else {
					item = _shopItemAsset.Instantiate () as GameObject;
					if (item == null) {
						continue;
					}
					item.transform.parent = _boxRoot.transform;
					item.name = "Shop Item " + i;
					item.transform.localScale = Vector3.one;

					_itemObjList.Add (item);
				}

				//调整物体位置
				float itemX = (i % 4) * (2.0f * deltaX + DELTAX);
				// Four columns with integer row division: for a 200×250 widget, item 5 sits at
				// column 1, row 1, giving x = 1 × (200 + 10) = 210 and y = −1 × (250 + 35) = −285.
				float itemY = -1 * (i / 4) * deltaY;
				item.transform.localPosition = new Vector3 (itemX, itemY, 0);
				
				//设置物体属性
				TMarketCfg marketCfg = _configList [i];
				TItemInfoCfg itemCfg = _itemConfigList [i];
				//道具图标
				UISprite itemIcon = item.transform.Find ("Item Icon").gameObject.GetComponent<UISprite> ();
				// The sprite name is the item ID followed by "_Big", so ID 1001 uses sprite
				// "1001_Big".
				itemIcon.spriteName = itemCfg.ID.ToString () + "_Big";
				itemIcon.MakePixelPerfect ();
				//道具名称
				GameObject itemNameObj = item.transform.Find ("Item Name").gameObject;
				itemNameObj.SetActive (true);
				UILabel labelName = itemNameObj.GetComponent<UILabel> ();
				labelName.text = itemCfg.Name;
				//道具描述
				GameObject itemDescObj = item.transform.Find ("Item Desc").gameObject;
				itemDescObj.SetActive (true);
				UILabel labelDesc = itemDescObj.GetComponent<UILabel> ();
				labelDesc.text = itemCfg.Desc;
				// Market items hide Extra and the Yuan unit and put the price at x 19, undoing
				// what AddItem may have set on a pooled object from the recharge tab.
				item.transform.Find ("Extra").gameObject.SetActive (false);
				Transform buyButton = item.transform.Find ("Buy Button");
				buyButton.Find ("Yuan").gameObject.SetActive (false);
				buyButton.Find ("Price").localPosition = new Vector3 (19, 0, 0);

				GameObject itemCountObj = item.transform.Find ("Item Count").gameObject;
				UILabel itemCountLabel = itemCountObj.GetComponent<UILabel> ();
				itemCountObj.SetActive (true);
				string itemCountStr = ConfigManager.GetInstance ().GetLanguage ("#00407");
				// For week cards the count label shows, with empty text, only when a store entry
				// exists with a non-zero expire time already passed, and is hidden otherwise;
				// other items get the prefix text plus the count string, for example ">999" for
				// 1500 owned, with the unit appended.
				if (IDUtil.GetItemTypeByID (itemCfg.ID) == (int)ENUM_ITEM_TYPE.WEEK_CARD) {		//判断是否是周卡，本地化式样不同
					CItemStoreElement storeElement = GetItemStoreFromList (itemCfg.ID);
					if (storeElement != null && storeElement.llExpireTime != 0 && storeElement.llExpireTime < dateNow) {
						itemCountStr = string.Empty;
					} else {
						itemCountObj.SetActive (false);
					}
				} else {
					itemCountStr += string.Format (ConfigManager.GetInstance ().GetLanguage ("#00408"), GetItemCountByID (itemCfg.ID) + marketCfg.Unit);
				}
				itemCountLabel.text = itemCountStr;

				// Order matters: UpdateTimeLimit may show Time Limit, UpdateDiscountMark hides it
				// again when a discount is active so the discount wins, and UpdateQuotaMark runs
				// last to set the button collider and mask.
				UpdateTimeLimit (item, marketCfg, dateNow);			
				UpdateDiscountMark (item, marketCfg, dateNow);
				UpdateQuotaMark (item, marketCfg, dateNow);
			}

			//删除多余的物体
			if (originalCount > count) {
				// Surplus pooled objects are returned through DisposeAssetInstance and removed, so
				// pool positions keep matching config positions.
				for (int i = count; i < originalCount; ++i) {
					AssetManager.GetInstance ().DisposeAssetInstance (_shopItemAsset, _itemObjList [i]);
				}
				_itemObjList.RemoveRange (count, originalCount - count);
			}
			RunTimerOrNot ();
			_scrollView.GetComponent<UIScrollView> ().ResetPosition ();
		}

		//限时更新
		void RunTimerOrNot ()
		{
			// Zero means a boundary is exactly now and -1 means none, so neither registers a
			// timer; the seconds value is multiplied by 1000 for Register.
			if (_updateTimeCount > 0) {
				GameTimer.GetInstance ().UnRegister ("ShopItemListPanel"+_timerCount);
				_timerCount ++;
				GameTimer.GetInstance ().Register ("ShopItemListPanel"+_timerCount, _updateTimeCount * 1000f, 1, new OnTimerDelegate (OnUpdateContent));
			}
		}
		//限时内容更新回调
		void OnUpdateContent (int count, float second)
		{
			// The callback rebuilds the current tab entirely, which also re-measures the
			// boundaries and schedules the next refresh.
			UpdateShowList ();
		}

		//隐藏的时候，时间也停止更新
		public void EndTimeUpdate ()
		{
			// Unregisters the name for the current counter, the last one RunTimerOrNot registered;
			// -1 marks that no refresh is pending.
			GameTimer.GetInstance ().UnRegister ("ShopItemListPanel"+_timerCount);
			_updateTimeCount = -1;
		}
		//以开始时间为较晚时间来设置更新时间，不传入Utc值
		private void SetUpdateTimeWithStartTime (string startTimeStr, int dateNow)
		{
			// A -1 result from the parser and start times already reached are ignored; with
			// dateNow 1000 and start 4600, SetUpdateTime receives 3600.
			int startUtc = TimeHelper.GetUTCFromTimeStr (startTimeStr);
			if (startUtc != -1 && startUtc > dateNow) {
				SetUpdateTime (startUtc - dateNow);
			}
		}
		
		//更新道具数据
		public void UpdateCount (List<CItemStoreElement> list, List<CMarketQuota> quotaList)
		{
			// Refreshes count labels, discount and quota marks of the current market entries in
			// place without relayout, relying on the pool holding at least _configList.Count
			// objects as UpdateShowList leaves it.
			_quotaList = quotaList;
			_propList = list;
			//更新已经存在的物体的显示
			if (_configList != null) {
				int dateNow = TimeHelper.GetNowDateTimeStamp ();
				int count = _configList.Count;
				for (int i = 0; i < count; i++) {
					GameObject item = _itemObjList [i];
					TMarketCfg marketCfg = _configList [i];
					string itemCountStr = ConfigManager.GetInstance ().GetLanguage ("#00407");
					// Unlike UpdateShowList, a week card's label is not activated or hidden here:
					// its text keeps the prefix unless the stored expire time is non-zero and
					// already reached, in which case it becomes empty.
					if (IDUtil.GetItemTypeByID (marketCfg.ID) == (int)ENUM_ITEM_TYPE.WEEK_CARD) {		//判断是否是周卡，本地化式样不同
						CItemStoreElement storeElement = GetItemStoreFromList (marketCfg.ID);
						if (storeElement != null) {		//当前周卡还没到期，还剩多长时间
							if (storeElement.llExpireTime != 0 && storeElement.llExpireTime - dateNow <= 0) {
								itemCountStr = string.Empty;
							}
						}
					} else {
						itemCountStr += string.Format (ConfigManager.GetInstance ().GetLanguage ("#00408"), GetItemCountByID (marketCfg.ID) + marketCfg.Unit);
					}
					item.transform.Find ("Item Count").GetComponent<UILabel> ().text = itemCountStr;
					// Time Limit is not re-evaluated here, so this pass can only hide it (when a
					// discount is active), never show it.
					UpdateDiscountMark (item, marketCfg, dateNow);
					UpdateQuotaMark (item, marketCfg, dateNow);
				}
			}
		}
		
		//更新限时
		void UpdateTimeLimit (GameObject item, TMarketCfg config, int dateNow = 0)
		{
			// The mark shows only if the buy-limit window is valid, the end string matches
			// TimeFormatRegex, the parsed year is below 2050 and the end is still ahead; the
			// remaining seconds also become a refresh point.
			GameObject limitTimeSprite = item.transform.Find ("Time Limit").gameObject;
			limitTimeSprite.SetActive (false);
			if (TimeHelper.ValidDateStr (config.BuyLimitStartTime, config.BuyLimitEndTime) && TimeHelper.TimeFormatRegex.IsMatch (config.BuyLimitEndTime)) {
				DateTime utcTime = DateTime.ParseExact (config.BuyLimitEndTime,"yyyy-MM-dd HH:mm:ss",null);
				if (utcTime.Year < 2050) {
					int delta = TimeHelper.ConvertDateTimeToUtc (utcTime) - dateNow;
					//配置是限时购买
					if (delta > 0) {
						limitTimeSprite.SetActive (true);
						// Days are rounded up: 90000 seconds gives 90000 / 86400 ≈ 1.04, shown as
						// "2天".
						double day = Math.Ceiling (delta / 86400f);
						limitTimeSprite.transform.Find ("Count").GetComponent<UILabel> ().text = day + "天";
						SetUpdateTime (delta);
					}
				}
				
			}
		}
		
		//限时打折
		void UpdateDiscountMark (GameObject item, TMarketCfg config, int dateNow = 0)
		{
			// A dateNow of 0 means "use the current time"; UpdateCount and UpdateShowList always
			// pass a real timestamp.
			int curDateNow = dateNow == 0 ? TimeHelper.GetNowDateTimeStamp () : dateNow;	//当前时间
			GameObject discount = item.transform.Find ("Discount Limit").gameObject;
			discount.SetActive (false);
			GameObject button = item.transform.Find ("Buy Button").gameObject;
			// The click handler is reassigned on every refresh because a pooled button may still
			// carry a recharge or exchange handler from another tab.
			UIEventListener.Get (button).onClick = OnBoxClick;
			UILabel price = button.transform.Find ("Price").gameObject.GetComponent<UILabel> ();
			price.text = config.Price1.ToString ();
			// PriceType1 of 2 selects the gold icon; any other value shows the diamond icon.
			bool isGold = config.PriceType1 == 2;
			button.transform.Find (DIAMOND).gameObject.SetActive (!isGold);
			button.transform.Find (GOLD).gameObject.SetActive (isGold);
			if (TimeHelper.ValidDateStr (config.DiscountStartTime, config.DiscountEndTime)) {
				// A positive result is treated as "window open" and as the seconds left; the
				// discount applies only for values 1 to 99, so Discount 80 shows "8折" and 85 shows
				// "85折", and 200000 seconds shows 3 days.
				int delta = TimeHelper.JudgeTheTime (config.DiscountStartTime,config.DiscountEndTime, curDateNow);
				if (delta > 0 && config.Discount > 0 && config.Discount < 100) {		//满足打折条件
					GameObject limitTimeSprite = item.transform.Find ("Time Limit").gameObject;	//让时间限制显示关掉，优先显示打折
					limitTimeSprite.SetActive (false);
					discount.SetActive (true);
					double day = Math.Ceiling (delta / 86400f);
					string discountNumber = config.Discount % 10 == 0 ? (config.Discount / 10).ToString () : config.Discount.ToString ();	
					UILabel daylab = discount.transform.Find ("Count").GetComponent<UILabel> ();
					daylab.text = string.Format ("{0}折{1}天", discountNumber, day);
					// The integer product is divided as float and rounded with Math.Round's
					// default to-even rule: price 150 at 80 gives 120, price 25 at 90 gives 22.5,
					// which becomes 22.
					price.text = ((int)Math.Round (config.Price1 * config.Discount / 100f)).ToString ();
					SetUpdateTime (delta);
				}
			}
		}
		
		//限购数量
		void UpdateQuotaMark (GameObject item, TMarketCfg config, int dateNow = 0)
		{
			// seriesQuotaState means the total limit is on display, which suppresses the daily
			// limit; quotaState means the displayed limit is used up, which disables the button.
			bool seriesQuotaState = false;
			bool quotaState = false;	//限购状态
			GameObject quota = item.transform.Find ("Quota").gameObject;
			quota.SetActive (false);
			
			if (TimeHelper.ValidDateStr (config.CountLimitStartTime, config.CountLimitEndTime)) {
				int curDateNow = dateNow == 0 ? TimeHelper.GetNowDateTimeStamp () : dateNow;
				int delta = TimeHelper.JudgeTheTime (config.CountLimitStartTime,config.CountLimitEndTime, curDateNow);
				if (delta > 0) {
					// Remaining = limit minus bought, clamped at zero: CountLimit 5 with 7 bought
					// gives 0, which counts as used up.
					int restCount = config.CountLimit - GetQuotaFromList (config.ID);	//现有限购数量
					restCount = restCount < 0 ? 0 : restCount;
					if (config.CountLimit > 0) {
						
						seriesQuotaState = true;
						quota.SetActive (true);
						quota.transform.Find ("Name").GetComponent<UILabel> ().text = "限购";
						UILabel countlab = quota.transform.Find ("Count").GetComponent<UILabel> ();
						int itemType = IDUtil.GetItemTypeByID (config.ID);
						// Time items, throwing items and week cards count in "次"; everything else
						// in "个".
						string descUnit = itemType == (int)ENUM_ITEM_TYPE.TIME_ITEM || itemType == (int)ENUM_ITEM_TYPE.THROWING || itemType == (int)ENUM_ITEM_TYPE.WEEK_CARD ? "次" : "个";
						countlab.text = (string.Format ("{0}" + descUnit, GetFontLabel (restCount)));
						if (restCount <= 0) {
							quotaState = true;
						}
					}
				}
			}
			
			if (!seriesQuotaState) {	//不是限购时看有没有每日限购，限购状态优先显示
				
				// The daily check uses iTodayCnt from the same quota entry and runs whenever the
				// total limit is not displayed, including when its window is closed.
				int cur_restCount = config.DayLimit - GetDayQuotaFromList (config.ID);
				cur_restCount = cur_restCount < 0 ? 0 : cur_restCount;
				if (config.DayLimit > 0) {
					quota.SetActive (true);
					quota.transform.Find ("Name").GetComponent<UILabel> ().text = "每日限购";
					UILabel countlab = quota.transform.Find ("Count").GetComponent<UILabel> ();
					int itemType = IDUtil.GetItemTypeByID (config.ID);
					string descUnit = itemType == (int)ENUM_ITEM_TYPE.TIME_ITEM || itemType == (int)ENUM_ITEM_TYPE.THROWING || itemType == (int)ENUM_ITEM_TYPE.WEEK_CARD ? "次" : "个";
					countlab.text = (string.Format ("{0}" + descUnit, GetFontLabel (cur_restCount)));
					if (cur_restCount <= 0) {
						quotaState = true;
					}
				}
			}
			
			GameObject button = item.transform.Find ("Buy Button").gameObject;
			item.transform.Find ("Disable Mask").gameObject.SetActive (false);
			// Disabling the collider blocks clicks, and the mask is shown only when the displayed
			// limit is used up.
			button.transform.GetComponent<BoxCollider> ().enabled = !quotaState;
			if (quotaState) {
				item.transform.Find ("Disable Mask").gameObject.SetActive (true);
			}
			
		}
		
		/// <summary>
		/// Prefixes each digit with a hyphen: 12 becomes "-1-2" and 0 becomes "-0"; callers pass
		/// counts already clamped to zero or more.
		/// </summary>
		string GetFontLabel (int number)
		{
			string countStr = string.Empty;
			string content = number.ToString ();
			int len = content.Length;
			for (int i = 0; i < len; ++i) {
				countStr = countStr + "-" + content [i];
			}
			return countStr;
		}
		
		//设置下次更新的时间,如果小于0说明没有更新时间，如果大于所需更新时间，则更新
		void SetUpdateTime (int time)
		{
			// Keeps the smallest value, with the first call replacing -1, then caps it at 86400:
			// inputs 90000 then 5000 give 5000, and a single 200000 gives 86400.
			_updateTimeCount = _updateTimeCount < 0 ? time : Math.Min (_updateTimeCount, time);
			_updateTimeCount = Math.Min (86400, _updateTimeCount);		//现在超过24小时的优惠可以不理会，默认24小时后会刷新界面的，这里主要对于时间的刷新

		}

		//按照id获取道具个数
		string GetItemCountByID (int id)
		{
			// Uses the first matching entry's iCount, 0 when the item is not owned, and shows
			// anything above 999 as ">999".
			int count = 0;
			int listCount = _propList.Count;
			for (int j = 0; j < listCount; ++j) {
				if (_propList [j].iId.Equals (id)) {
					count = _propList [j].iCount;
					break;
				}
			}

			if (count > 999) {
				return ">999";
			} else {
				return count.ToString ();
			}
		}

		//点击箱子触发
		void OnBoxClick (GameObject obj)
		{
			GameSound.Instance.Play ("Sounds/CommonConfirm.wav");
			// The Buy Button's parent is the item root, whose pool position is also its position
			// in _configList.
			_currentSelect = _itemObjList.IndexOf (obj.transform.parent.gameObject);
			OpsSignal.Dispatch (_configList [_currentSelect].ID);
		}

		//点击钻石触发
		void OnDiamondClick (GameObject obj)
		{
			GameSound.Instance.Play ("Sounds/CommonConfirm.wav");
			// Buttons missing from the table are ignored; the index is cleared right after
			// dispatch.
			if (_rechargeIndex.ContainsKey (obj)) {
				_currentRechargeIndex = _rechargeIndex [obj];

				RechargeOpsSignal.Dispatch (DIAMOND, _rechargeConfigList [_currentRechargeIndex].Diamond);
				_currentRechargeIndex = -1;
			}
		}

		//点击用金币兑换时触发
		void OnExchangeGoldClick (GameObject obj)
		{
			// The chosen position stays in _currentExchangeIndex while the dialog is open, because
			// both dialog callbacks read it later.
			if (_exchangeIndex.ContainsKey (obj)) {
				_currentExchangeIndex = _exchangeIndex [obj];
				
				TExchangeGoldCfg exchangeGoldCfg = _exchangeConfigList [_currentExchangeIndex];
				DialogMessage dm = new DialogMessage ();
				string countStr = PlayerDataUtil.GetItemCountString (exchangeGoldCfg.Gold, true);
				dm.Content = ConfigManager.GetInstance ().GetLanguage ("#100001", countStr);
				dm.ButtonText1 = ConfigManager.GetInstance ().GetLanguage ("#100003");
				dm.ButtonText2 = ConfigManager.GetInstance ().GetLanguage ("#100005");
				dm.CallBack1 = OnConfirmExchangeGold;
				dm.CallBack2 = OnCancel;
				
				MessageManager.GetInstance ().Dialog (dm);
			}
		}

		void OnConfirmExchangeGold ()
		{
			// A player with 50 diamonds facing a cost of 80 gets -30 and the shortage dialog,
			// whose confirm reaches OnConfirmBuyDiamond with the exchange index still set, which
			// asks for the 30 missing; otherwise GOLD is sent with the 1-based position.
			TExchangeGoldCfg exchangeGoldCfg = _exchangeConfigList [_currentExchangeIndex];
			
			int diaShort = DataReader.GetInstance ().GetPocketPlayerInfo ().iDiamond - exchangeGoldCfg.Diamond;		//钻石是否足够
			if (diaShort < 0) {	//钴石不足
				DialogMessage dm = new DialogMessage ();
				dm.Content = ConfigManager.GetInstance ().GetLanguage ("#100002");
				dm.ButtonText1 = ConfigManager.GetInstance ().GetLanguage ("#100004");
				dm.ButtonText2 = ConfigManager.GetInstance ().GetLanguage ("#100005");
				dm.CallBack1 = OnConfirmBuyDiamond;
				dm.CallBack2 = OnCancel;
				
				MessageManager.GetInstance ().Dialog (dm);
			} else {
				RechargeOpsSignal.Dispatch (GOLD, _currentExchangeIndex + 1);
				_currentExchangeIndex = -1;
			}
		}

		void OnCancel ()
		{
			// Only the card shortfall is cleared here; the recharge and exchange indices keep
			// their values.
			_deltaDiamond = 0;
		}

		void OnConfirmBuyDiamond ()
		{
			// Each branch requests the cost minus current diamonds, and nothing is dispatched when
			// that difference is zero or less.
			int originalDiamond = DataReader.GetInstance ().GetPocketPlayerInfo ().iDiamond;
			if (_currentRechargeIndex != -1) {		//从购买钻石界面跳转
				TBuyDiamondCfg rechargeConfig = _rechargeConfigList [_currentRechargeIndex];
				int delta = rechargeConfig.Diamond - originalDiamond;
				if (delta > 0) {			//没有足够的钻石，可以跳转至充值界面
					RechargeOpsSignal.Dispatch (DIAMOND, delta);
					_currentRechargeIndex = -1;
				}
			} else if (_currentExchangeIndex != -1) {	//钻石不足以兑换，需要充值之后再兑换
				TExchangeGoldCfg exchangeGoldCfg = _exchangeConfigList [_currentExchangeIndex];
				int delta = exchangeGoldCfg.Diamond - originalDiamond;
				if (delta > 0) {
					RechargeOpsSignal.Dispatch (DIAMOND, delta);
				}
			} else if (_deltaDiamond > 0) {
				RechargeOpsSignal.Dispatch (DIAMOND, _deltaDiamond);
			}
		}

		//按照id获取道具限购数量
		int GetQuotaFromList (int id)
		{
			//先更新物品数量
			if (_quotaList != null && _quotaList.Count > 0) {
				// Returns the first matching entry's total bought count; the daily count comes
				// from iTodayCnt in GetDayQuotaFromList.
				int listCount = _quotaList.Count;
				for (int j = 0; j < listCount; ++j) {
					if (_quotaList [j].iId == id) {
						return _quotaList [j].iCount;
					}
				}
			}
			return 0;
		}
		//返回一天限购次数
		int GetDayQuotaFromList (int id)
		{
			//先更新物品数量
			if (_quotaList != null && _quotaList.Count > 0) {
				int listCount = _quotaList.Count;
				for (int j = 0; j < listCount; ++j) {
					if (_quotaList [j].iId == id) {
						return _quotaList [j].iTodayCnt;
					}
				}
			}
			return 0;
		}
		//按照id获取道具数量
		CItemStoreElement GetItemStoreFromList (int id)
		{
			// Returns the first entry with the ID, or null when none matches.
			int listCount = _propList.Count;
			if (listCount > 0) {
				for (int j = 0; j < listCount; ++j) {
					if (_propList [j].iId == id) {
						return _propList [j];
					}
				}
			}
			return null;
		}

		#region 钻石、金币出售

		void UpdateDiamondForSale ()
		{
			// The recharge list is built from config once, sorted by ascending ID, and kept across
			// layouts and Hide(true).
			_shopItemAsset = AssetManager.GetInstance ().LoadAsset ("Shop Item", eAssetType.UIPrefab);
			if (_shopItemAsset == null || _shopItemAsset.Value == null) {
				return;
			}

			EndTimeUpdate ();
			int dateNow = TimeHelper.GetNowDateTimeStamp ();	//获得当前时间的utc时间
			if (_rechargeConfigList == null) {
				_rechargeConfigList = new List<TBuyDiamondCfg> ();
				ArrayList list = ConfigManager.GetInstance ().GetConfigList<TBuyDiamondCfg> ();
				if (list != null && list.Count > 0) {
					int len = list.Count;
					for (int i = 0; i < len; i++) {
						TBuyDiamondCfg config = (TBuyDiamondCfg)list [i];
						_rechargeConfigList.Add (config);
					}
				}
				_rechargeConfigList = _rechargeConfigList.OrderBy (o => o.ID).ToList ();	//添加之后按照ID次序排序
			}

			GameObject itemDemo = _shopItemAsset.Instantiate () as GameObject;

			if (itemDemo == null) {
				return;
			}

			UIWidget widget = itemDemo.GetComponent<UIWidget> ();
			float deltaX = widget.width / 2.0f;
			float deltaY = widget.height + DELTAY;
			UnityEngine.Object.Destroy (itemDemo);

			// Cleared because pooled buttons are written back in with new positions during this
			// layout.
			if (_rechargeIndex == null) {
				_rechargeIndex = new Dictionary<GameObject, int> ();
			} else {
				_rechargeIndex.Clear ();		//显示之前需要清除之前的配置
			}

			// Slot i shows sorted recharge config i; Money is cast to int for the price label.
			int count = _rechargeConfigList.Count;
			for (int i = 0; i < count; i++) {
				//设置物体属性
				TBuyDiamondCfg diamondConfig = _rechargeConfigList [i];
				AddItem (i, ITEM_TYPE_RECHARGE, diamondConfig.ShowID, diamondConfig.Diamond, (int)diamondConfig.Money, string.Empty);

			}

			//删除多余的物体
			int originalCount = _itemObjList.Count;
			if (originalCount > count) {
				for (int i = count; i < originalCount; ++i) {
					AssetManager.GetInstance ().DisposeAssetInstance (_shopItemAsset, _itemObjList [i]);
				}
				_itemObjList.RemoveRange (count, originalCount - count);
			}
			RunTimerOrNot ();
			_scrollView.GetComponent<UIScrollView> ().ResetPosition ();
		}

		/// <summary>
		/// Only exchange configs with Scene 1 are kept, sorted by ascending ID and cached after the
		/// first build.
		/// </summary>
		void UpdateGoldForSale ()
		{
			_shopItemAsset = AssetManager.GetInstance ().LoadAsset ("Shop Item", eAssetType.UIPrefab);
			if (_shopItemAsset == null || _shopItemAsset.Value == null) {
				return;
			}

			EndTimeUpdate ();
			if (_exchangeConfigList == null) {
				_exchangeConfigList = new List<TExchangeGoldCfg> ();
				ArrayList list = ConfigManager.GetInstance().GetConfigList<TExchangeGoldCfg>();
				if (list != null && list.Count > 0) {
					int len = list.Count;
					for (int i = 0; i < len; i++)
					{
						TExchangeGoldCfg config = (TExchangeGoldCfg)list[i];
						if (config.Scene == 1)
							_exchangeConfigList.Add(config);
					}
				}
				_exchangeConfigList = _exchangeConfigList.OrderBy (o => o.ID).ToList ();	//添加之后按照ID次序排序
			}

			if (_exchangeIndex == null) {
				_exchangeIndex = new Dictionary<GameObject, int> ();
			} else {
				_exchangeIndex.Clear ();	//显示之前需要清除之前的配置
			}

			int oriCount = 0;	//原始配置的数目
			
			// When shown, the month card takes slot 0 with its market price and a count of 0
			// (empty count label), and exchange entries start at slot oriCount.
			if (_isShowMonthCard) {	//如果出现月卡
				int monthCardCfg = ConfigManager.GetInstance ().GetConfig<TMarketCfg> (IDUtil.ID_MARKET_MONTH_CARD).Price1;
				AddItem (oriCount, ITEM_TYPE_MONTH_CARD, IDUtil.ID_MARKET_MONTH_CARD, 0, monthCardCfg, string.Empty);
				++oriCount;
			}
			
			
			int count = _exchangeConfigList.Count;
			for (int i = 0; i < count; i++) {
				//设置物体属性
				TExchangeGoldCfg exchangeConfig = _exchangeConfigList [i];
				AddItem (i + oriCount, ITEM_TYPE_EXCHANGE_GOLD, exchangeConfig.ShowID, exchangeConfig.Gold, exchangeConfig.Diamond, exchangeConfig.DiscountInfo);
			}

			//删除多余的物体
			int originalCount = _itemObjList.Count;
			// With a month card and 3 exchange configs, slots 0 to 3 are filled and anything
			// beyond slot 3 is disposed.
			int currentCount = count + oriCount;
			if (originalCount > currentCount) {
				for (int i = currentCount; i < originalCount; ++i) {
					AssetManager.GetInstance ().DisposeAssetInstance (_shopItemAsset, _itemObjList [i]);
				}
				_itemObjList.RemoveRange (currentCount, originalCount - currentCount);
			}
			RunTimerOrNot ();
			_scrollView.GetComponent<UIScrollView> ().ResetPosition ();
		}

		/// <summary>
		/// Reuses or creates the pool entry at itemIndex, positions it in the four-column grid,
		/// fills icon, count and extra text, hides market-only marks, wires the button by type and
		/// sets price and currency; a failed instantiation returns with nothing changed.
		/// </summary>
		void AddItem (int itemIndex, int itemType, int showID, int itemCount, int itemPrice, string extraInfo)
		{
			//获得物体
			GameObject item;
			int originalCount = _itemObjList.Count;
			if (itemIndex < originalCount) {
				item = _itemObjList [itemIndex];
			} else {
				item = _shopItemAsset.Instantiate () as GameObject;
				if (item == null) {
					return;
				}
				item.transform.parent = _boxRoot.transform;
				item.name = "Shop Item " + itemIndex;
				item.transform.localScale = Vector3.one;
				
				_itemObjList.Add (item);
			}

			// The prefab is measured again on every call, so each entry creates and destroys one
			// throwaway instance.
			GameObject itemDemo = _shopItemAsset.Instantiate () as GameObject;
			
			if (itemDemo == null) {
				return;
			}

			UIWidget widget = itemDemo.GetComponent<UIWidget> ();
			float deltaX = widget.width / 2.0f;
			float deltaY = widget.height + DELTAY;
			UnityEngine.Object.Destroy (itemDemo);
			//调整物体位置
			float itemX = (itemIndex % 4) * (2.0f * deltaX + DELTAX);
			float itemY = -1 * (itemIndex / 4) * deltaY;
			item.transform.localPosition = new Vector3 (itemX, itemY, 0);

			//道具图标
			UISprite itemIcon = item.transform.Find ("Item Icon").gameObject.GetComponent<UISprite> ();
			string spriteName = showID.ToString () + "_Big";
			itemIcon.spriteName = spriteName;
			itemIcon.MakePixelPerfect ();
			//道具名称
			GameObject itemNameObj = item.transform.Find ("Item Name").gameObject;
			itemNameObj.SetActive (false);
			//道具描述
			GameObject itemDescObj = item.transform.Find ("Item Desc").gameObject;
			itemDescObj.SetActive (false);
			
			GameObject itemCountObj = item.transform.Find ("Item Count").gameObject;
			// A count of zero or less leaves the label empty, which is how the month card entry
			// shows no count.
			if (itemCount > 0) {
			UILabel itemCountLabel = itemCountObj.GetComponent<UILabel> ();
				itemCountLabel.text = PlayerDataUtil.GetItemCountString (itemCount, true);
			} else {
				itemCountObj.GetComponent<UILabel> ().text = string.Empty;
			}
			
			
			
			item.transform.Find ("Time Limit").gameObject.SetActive (false);
			item.transform.Find ("Discount Limit").gameObject.SetActive (false);
			item.transform.Find ("Quota").gameObject.SetActive (false);
			GameObject extraObj = item.transform.Find ("Extra").gameObject;
			if (extraInfo.Length > 0) {
				GameObject tipSprite = item.transform.Find ("Extra/Count").gameObject;
				extraObj.SetActive (true);
				tipSprite.GetComponent<UILabel> ().text = extraInfo; 
			} else {
				extraObj.SetActive (false); 
			}
			
			GameObject button = item.transform.Find ("Buy Button").gameObject;
			//搞事件
			if (itemType == ITEM_TYPE_EXCHANGE_GOLD) {
				UIEventListener.Get (button).onClick = OnExchangeGoldClick;
				int oriCount = 0;
				if (_isShowMonthCard) {
					++oriCount;
				}
				if (_isShowWeekCard) {
					++oriCount;
				}
				// Maps the slot back to an exchange position by subtracting one per shown card
				// flag: with only the month card shown, slot 2 maps to exchange position 1.
				_exchangeIndex [button] = itemIndex - oriCount;
			} else if (itemType == ITEM_TYPE_RECHARGE) {
				UIEventListener.Get (button).onClick = OnDiamondClick;
				_rechargeIndex [button] = itemIndex;
			} else if (itemType == ITEM_TYPE_MONTH_CARD) {
				UIEventListener.Get (button).onClick = OnClickBuyCard;
				_monthCardInExchange = button;
			}
			//解除限购显示
			item.transform.Find ("Disable Mask").gameObject.SetActive (false);
			//价格
			UILabel price = button.transform.Find ("Price").gameObject.GetComponent<UILabel> ();
			// A price of zero or less leaves the price label empty.
			if (itemPrice > 0) {
				price.text = itemPrice.ToString ();
			} else {
				price.text = string.Empty;
			}
			// Recharge entries show the Yuan unit with the price at x 12; others show the diamond
			// icon at x 19, and the market layout resets these values on reuse.
			if (itemType == ITEM_TYPE_RECHARGE) {		//钻石只给真实货币价格
				button.transform.Find (GOLD).gameObject.SetActive (false);
				button.transform.Find (DIAMOND).gameObject.SetActive (false);
				button.transform.Find ("Yuan").gameObject.SetActive (true);		//真实货币单位为人民币
				price.transform.localPosition = new Vector3 (12, 0, 0);
			} else {
				button.transform.Find (GOLD).gameObject.SetActive (false);
				button.transform.Find (DIAMOND).gameObject.SetActive (true);
				button.transform.Find ("Yuan").gameObject.SetActive (false);
				price.transform.localPosition = new Vector3 (19, 0, 0);
			}
		}

		#endregion

		#region 钻石、金币出售的购买

		/// <summary>
		/// The flags only take effect on the next gold layout or exchange-button mapping.
		/// </summary>
		public void SetShowWeekCard (bool bShow)
		{
			_isShowWeekCard = bShow;
		}
		
		public void SetShowMonthCard (bool bShow)
		{
			_isShowMonthCard = bShow;
		}

		/// <summary>
		/// 点击购买周卡、月卡
		/// </summary>
		void OnClickBuyCard (GameObject obj)
		{
			// The card is chosen by button reference; if neither matches, ID 0 is looked up, and a
			// missing config does nothing.
			int id = 0;
			if (_monthCardInExchange == obj) {
				id = IDUtil.ID_MARKET_MONTH_CARD;
			} else if (_weekCardInExchange == obj) {
				id = IDUtil.ID_MARKET_WEEK_CARD;
			}

			TMarketCfg cfg = ConfigManager.GetInstance ().GetConfig<TMarketCfg> (id);
			if (cfg != null) {
				ConfirmPanel confirmPanel = new ConfirmPanel ();
				// Diamonds are checked when the player confirms: with price 300 and 120 held, the
				// exchange index is cleared and 180 is stored so OnConfirmBuyDiamond can request
				// it; with enough diamonds BuyGoods is called for the market ID.
				confirmPanel.ShowPanel (delegate {
					int originalDiamond = DataReader.GetInstance ().GetPocketPlayerInfo ().iDiamond;
					if (originalDiamond < cfg.Price1) {	//钴石不足
						_currentExchangeIndex = -1;
						_deltaDiamond = cfg.Price1 - originalDiamond;
						DialogMessage dm = new DialogMessage ();
						dm.Content = ConfigManager.GetInstance ().GetLanguage ("#100002");
						dm.ButtonText1 = ConfigManager.GetInstance ().GetLanguage ("#100004");
						dm.ButtonText2 = ConfigManager.GetInstance ().GetLanguage ("#100005");
						dm.CallBack1 = OnConfirmBuyDiamond;
						dm.CallBack2 = OnCancel;
						MessageManager.GetInstance ().Dialog (dm);
					} else {
						GameSvrLogic.Instance ().BuyGoods ( (uint)id, 1, ENUM_ITEM_TYPE.NORMAL_ITEM, null);
					}
				}, SHOW_TYPE.Confirm, PAY_TYPE.DIAMOND, "月卡", cfg.Price1);
			}
			
			return;
		}

		#endregion
	}
}
