/*
 * Shows the backpack's item grid for one tab and turns each stored item into a positioned cell
 * with icon, text and buttons. Show creates a fresh cell list, and SetItemList then fetches and
 * sorts the tab's items, reuses or instantiates cells, and works out each item's buy or use state
 * from its market config. Market limit times feed SetUpdateTime, and RunTimerOrNot turns the
 * nearest one into a single refresh timer. When that timer fires, OnUpdateContent hides and
 * reshows the panel. Button clicks map a cell back to its index in _itemList and dispatch
 * OpsSignal, and on tab 1 they may also start the bubble-tip timer that OnTimetoKillBubble counts
 * down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;
using com.tencent.branevik.happy28;
using Pocket;

/**
 * 背包item面板
 */
namespace pocket.tencent.com
{
    public class BackpackItemPanel
    {
        /// <summary>
        /// Carries an operation name ("buy", "use item" or "show detail"), an item id and a count.
        /// The count is 0 for "buy".
        /// </summary>
        public Signal<string, int, int> OpsSignal = new Signal<string, int, int>();

        private GameObject _mainView;
        private GameObject _scrollView;
        private GameObject _boxRoot;
        private UIScrollView ScrollView;
        private List<GameObject> _itemObjList;
        private List<CItemStoreElement> _itemList;
        private List<CItemStoreElement> _propList;
        private List<CItemStoreElement> _desktopList;
        private List<CItemStoreElement> _fragmentList;
        /// <summary>
        /// Runs parallel to _itemList on tab 1 and holds the milliseconds each cell's bubble tip
        /// has left. It is reset to 0 for every cell on each rebuild.
        /// </summary>
        private List<int> _bubbleLifeList;//飘泡保持时间
        private int _currentTab = -1;
        private Asset _itemAsset;
        /// <summary>
        /// Suffix of the refresh timer's name. RunTimerOrNot increments it for each new
        /// registration, and Hide unregisters the name built from its current value.
        /// </summary>
        private int _timerCount = 0;//时间计数，更新倒计时
        /// <summary>
        /// Seconds until the next automatic refresh. -1 means no refresh is pending, and the value
        /// only decreases until the panel is hidden.
        /// </summary>
        private int _updateTimeCount = -1;//比需要的时钟频率大

        /// <summary>
        /// Cap on any refresh delay, in seconds; 86400 seconds is one day.
        /// </summary>
        private const int kUploadTimer = 86400;
        /// <summary>
        /// Tick interval of the bubble timer in milliseconds, also the amount subtracted from each
        /// bubble life per tick.
        /// </summary>
        private const int kBubbleHideBaseTime = 200;
        /// <summary>
        /// Bubble lifetime in milliseconds; with 200 ms ticks a bubble reaches 0 after 10 ticks and
        /// is hidden on the next one.
        /// </summary>
        private const int kShowTime = 2000;

        public BackpackItemPanel()
        {
            Initiliaze();
        }
        
        /// <summary>
        /// Looks up the panel by its scene path, caches the scroll view and the box root that
        /// parents every cell, and starts the panel hidden.
        /// </summary>
        internal void Initiliaze()
        {
            GameObject backpackPanel = GameObject.Find("UI Root/BackpacketPanel");
            _mainView = backpackPanel.transform.Find("ItemListPanel").gameObject;
            if (_mainView != null)
            {
                _scrollView = _mainView.transform.Find("Scroll View").gameObject;
                _boxRoot = _scrollView.transform.Find("Item Box").gameObject;
                ScrollView = _scrollView.GetComponent<UIScrollView>();
                _mainView.SetActive(false);
            } 
        }
        
        /// <summary>
        /// _itemObjList is replaced with an empty list before SetItemList, so every Show
        /// instantiates all cells again instead of reusing old ones.
        /// </summary>
        public void Show(int tab)
        {	
            _mainView.SetActive(true);
			_boxRoot.GetComponent<UIWidget>().enabled = false;
            _itemObjList = new List<GameObject>();
            SetItemList(tab);
            CoroutineManager.Instance.StartTaskNotQueue(DelayResetPosition());
        }		
        
		/// <summary>
		/// ResetPosition waits for three end-of-frame yields, so it runs after the frame in which
		/// SetItemList placed the cells rather than in the same frame.
		/// </summary>
		private IEnumerator DelayResetPosition()
		{
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			ScrollView.ResetPosition();
		}
        
        public void Hide()
        {
            // Stops the pending refresh, releases the cells and the prefab asset. The cell list is
            // dropped, so Show must be called before any index lookup.
            GameTimer.GetInstance().UnRegister("BackpackItemPanel" + _timerCount);
            _updateTimeCount = -1;
            if (_itemObjList != null)
            {
                foreach (GameObject obj in _itemObjList)
                {
                    AssetManager.GetInstance().DisposeAssetInstance(_itemAsset, obj);
                }
            }
            AssetManager.GetInstance().DisposeAsset(_itemAsset);
            _itemObjList = null;
            _mainView.SetActive(false);
        }

        /// <summary>
        /// Counts the instantiated cells, which can be fewer than _itemList when an instantiation
        /// fails.
        /// </summary>
        public int GetItemQuantity()
        {
            return _itemObjList.Count;
        }
        public int GetCurrentTab()
        {
            return _currentTab;
        }

        /// <summary>
        /// Orders higher QualityLv first and breaks ties by higher config ID. For example, two
        /// quality-3 items with IDs 100 and 200 sort as 200 then 100. If either config is missing
        /// the pair compares as equal.
        /// </summary>
        private int CommonSortFun(CItemStoreElement kv1, CItemStoreElement kv2)
        {
            TItemInfoCfg item1 = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(kv1.iId);
            TItemInfoCfg item2 = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(kv2.iId);
            if (item1 == null || item2 == null)
            {
                return 0;
            }
            else
                return item1.QualityLv > item2.QualityLv ? -1 : (item1.QualityLv < item2.QualityLv ? 1 : (item1.ID > item2.ID ? -1 : (item1.ID < item2.ID ? 1 : 0)));
        }

        /// <summary>
        /// Tab 1 is gifts, aging props and props; tab 3 is desktops; tab 4 is cards, stones and
        /// fragments; any other tab is empty. Each source list is sorted on its own and then
        /// appended, so the groups keep that order. Tabs 1 and 3 drop the default items, and tab 4
        /// keeps them.
        /// </summary>
        public void SetItemList(int tab)
        {
            _currentTab = tab;
            switch (_currentTab)
            {
                case 1:
                    List<CItemStoreElement> itemList = DataReader.GetInstance().GetStoreItemsByType(ITEM_TYPE.GIFT);
                    itemList.Sort(CommonSortFun);
                    _itemList = itemList;
                    itemList = DataReader.GetInstance().GetStoreItemsByType(ITEM_TYPE.AGING_PROP);
                    itemList.Sort(CommonSortFun);
                    _itemList.AddRange(itemList);
                    itemList = DataReader.GetInstance().GetStoreItemsByType(ITEM_TYPE.PROP);
                    itemList.Sort(CommonSortFun);
                    _itemList.AddRange(itemList);
                    _itemList = FilterDefaultItem(_itemList);
                    _bubbleLifeList = new List<int>();
                    break;
                case 3:
                    _itemList = DataReader.GetInstance().GetStoreItemsByType(ITEM_TYPE.DESKTOP);
                    _itemList.Sort(CommonSortFun);
                    _itemList = FilterDefaultItem(_itemList);
                    break;
                case 4:
                    _itemList = new List<CItemStoreElement>();
                    List<CItemStoreElement> list1 = DataReader.GetInstance().GetStoreItemsByType(ITEM_TYPE.SKILLED_CARD);
                    list1.Sort(CommonSortFun);
                    _itemList.AddRange(list1);
                    List<CItemStoreElement> list2 = DataReader.GetInstance().GetStoreItemsByType(ITEM_TYPE.UPGRADE_STONE);
                    list2.Sort(CommonSortFun);
                    _itemList.AddRange(list2);
                    List<CItemStoreElement> list3 = DataReader.GetInstance().GetStoreItemsByType(ITEM_TYPE.FRAGMENT);
                    // Fragments sort by higher small type first, then higher quality, then higher
                    // item id.
                    list3.Sort(
                        delegate(CItemStoreElement val1, CItemStoreElement val2)
                        {
                            TItemInfoCfg item1 = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(val1.iId);
                            TItemInfoCfg item2 = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(val2.iId);
                            if (item1 == null || item2 == null)
                            {
                                return 1;
                            }
                            else
                            {
                                int type1 = IDUtil.GetItemSmallTypeByID(item1.ID);
                                int type2 = IDUtil.GetItemSmallTypeByID(item2.ID);
                                return type1 < type2 ? 1 : (type1 > type2 ? -1 : (item1.QualityLv > item2.QualityLv ? -1 : (item1.QualityLv < item2.QualityLv ? 1 : (val1.iId > val2.iId ? -1 : (val1.iId < val2.iId ? 1 : 0)))));
                            }
                        });
                    _itemList.AddRange(list3);
                    break;
                default:
                    _itemList = new List<CItemStoreElement>();
                    break;
            }

            // If the cell prefab cannot be loaded the method stops before any cell is created,
            // leaving the tab's item list set but no cells.
            _itemAsset = AssetManager.GetInstance().LoadAsset("BackpackItem", eAssetType.UIPrefab);
            if (_itemAsset == null || _itemAsset.Value == null)
            {
                return;
            }
            int targetNum = _itemList.Count;
            for (int i = 0; i < targetNum; i++)
            {
                GameObject item;

                // Cells at an index already present in _itemObjList are reused. Only indices past
                // its end are instantiated and added, so a failed instantiation skips that item
                // and shifts later cells down.
                if (i < _itemObjList.Count)
                {
                    item = _itemObjList[i];
                }
                else
                {
                    item = _itemAsset.Instantiate() as GameObject;
                    if (item == null)
                    {
                        continue;
                    }
                    item.transform.parent = _boxRoot.transform;
                    item.transform.localScale = new Vector3(1, 1, 1);
                    item.name = "BackpackItem " + i;
                    _itemObjList.Add(item);
                }
                if (_currentTab == 1)
                {
                    if (i < _bubbleLifeList.Count)
                    {
                        _bubbleLifeList[i] = 0;
                    }
                    else
                    {
                        _bubbleLifeList.Add(0);
                    }
                }

                float pox1;//每列位置
                // Four columns chosen from (i+1)%4. For example, i=0 gives -420, i=1 gives -140,
                // i=2 gives 140 and i=3 gives 420. The default branch is never reached for
                // non-negative i.
                switch ((i+1)%4)
                {
                    case 1:
                        pox1 = -420;
                      break;
                    case 2:
                        pox1 = -140;
                      break;
                    case 3:
                        pox1 = 140;
                        break;
                    case 0:
                        pox1 = 420;
                        break;
                    default:
                        pox1 = 0;
                        break;
                }
                // Integer division gives the row. For example, i=5 is row 1, so y = -410 - 195 =
                // -605.
                float pox2 = -(i / 4) * 410 - 195;//每行位置

                item.transform.localPosition = new Vector3(pox1, pox2, 0);
                //设置图片
				TItemInfoCfg config = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(_itemList[i].iId);
                if (config == null)
                {
                    return;
                }
                var itemIconSprite = item.transform.Find("Item Icon").gameObject.GetComponent<UISprite>();
                var itemQualitySprite =item.transform.Find("QuialityLvSign").gameObject.GetComponent<UISprite>();
                UISprite bg = item.transform.Find("BG").GetComponent<UISprite>();
                if (_currentTab == 4)
                {
                    bg.gameObject.SetActive(true);
                    IconUtil.SetItemIcon(itemIconSprite, config.ID, eIconSize.NORMAL, true, bg, null, config.QualityLv);//碎片
                }
                else
                {
                    bg.gameObject.SetActive(false);
                    IconUtil.SetItemIcon(itemIconSprite, config.ID);
                }

                item.transform.Find("Item Icon").localPosition = new Vector3(0, 86, 0);
                item.transform.Find("Item Name").gameObject.GetComponent<UILabel>().text = config.Name;
                item.transform.Find("Item Desc").gameObject.GetComponent<UILabel>().text = config.Desc;
                // Items with Limit 1 show their expiry time, and all others show the remaining
                // count.
                if (config.Limit == 1)
                {
                    item.transform.Find("Item Count/Limit").gameObject.GetComponent<UILabel>().text = "[9ed0ff]" + TimeHelper.ConvertItemExpireTime(_itemList[i].llExpireTime) + "[-]";
                }
                else
                {
					item.transform.Find("Item Count/Limit").gameObject.GetComponent<UILabel>().text = "[9ed0ff]剩余" + _itemList[i].iCount + "个[-]";
                }
                
                // Only tabs 1 and 3 get button state. Tab 4 cells show just icon, name,
                // description and count.
                switch (_currentTab)
                {
                    case 1:
                    case 3:
                        int now = TimeHelper.GetNowDateTimeStamp();
                        //缺省值处理
                        item.transform.Find("Item Count").gameObject.SetActive(true);
                        item.transform.Find("Synth Icon").gameObject.SetActive(false);
                        item.transform.Find("Process").gameObject.SetActive(false);
                        itemQualitySprite.gameObject.SetActive(false);
                        bool setUpdate = false;
                        bool disableBuy = false;
                        TMarketCfg cfg = ConfigManager.GetInstance().GetConfig<TMarketCfg>(_itemList[i].iId);
                        if (cfg != null)
                        {
                            // A buy window that has not started yet marks the item for refresh,
                            // and a count window that has not started yet disables buying. Both
                            // calls also schedule a refresh at their start time.
                            setUpdate = SetUpdateTimeWithStartTime(cfg.BuyLimitStartTime, now);
                            disableBuy = SetUpdateTimeWithStartTime(cfg.CountLimitStartTime, now);
                            // While the buy window is valid, a refresh is scheduled at its end.
                            // The delay is capped at one day, so an end 100000 seconds away
                            // schedules 86400.
                            if (TimeHelper.ValidDateStr(cfg.BuyLimitStartTime, cfg.BuyLimitEndTime))
                            {
                                DateTime dt = DateTime.ParseExact(cfg.BuyLimitEndTime, "yyyy-MM-dd HH:mm:ss", null);
                                int dtUtc = TimeHelper.ConvertDateTimeToUtc(dt) - now;
                                if (dtUtc > 0)
                                {
                                    setUpdate = true;
                                    //强调下 style隐藏购买有个24的上限，以防策划扔个7年后的时间存储
                                    SetUpdateTime(dtUtc > kUploadTimer ? kUploadTimer : dtUtc);
                                }
                            }

                            //更改为询问限时行为 或者 每日行为
                            bool checkDayLimit = false;
                            // The count limit is checked only inside a valid buy window and a live
                            // count window. For example, with a CountLimit of 3 and 3 already
                            // used, the quota is 0 and buying is disabled. Only when this check
                            // does not apply is the daily limit used.
                            if (TimeHelper.ValidDateStr(cfg.BuyLimitStartTime, cfg.BuyLimitEndTime))
                            {
                                int legalLeft = TimeHelper.JudgeTheTime(cfg.CountLimitStartTime, cfg.CountLimitEndTime, now);
                                if (legalLeft > 0 && cfg.CountLimit > 0)
                                {
                                    checkDayLimit = true;
                                    int quota = cfg.CountLimit - DataReader.GetInstance().GetQuotaByID(cfg.ID);
                                    if (quota <= 0)
                                    {
                                        disableBuy = true;
                                    }
                                }
                            }
                            if (!checkDayLimit && cfg.DayLimit > 0)
                            {
                                int dayQuota = cfg.DayLimit - DataReader.GetInstance().GetDayQuotaByID(cfg.ID);
                                if (dayQuota <= 0)
                                {
                                    disableBuy = true;
                                }
                            }
                            // Runs once per item that has a market config, so the registered timer
                            // always uses the smallest delay gathered so far.
                            RunTimerOrNot();
                        }

                        GameObject buyBtn = item.transform.Find("Buy Button").gameObject;
                        GameObject useBtn = item.transform.Find("Use Button").gameObject;
                        GameObject usingBtn = item.transform.Find("Using Button").gameObject;
                        GameObject disableMask = item.transform.Find("Disable Mask").gameObject;
                        GameObject renewDiscount = item.transform.Find("Renew Discount").gameObject;
                        // Every button and overlay is hidden first because a reused cell may still
                        // show the previous item's state.
                        buyBtn.SetActive(false);
                        useBtn.SetActive(false);
                        usingBtn.SetActive(false);
                        disableMask.SetActive(false);
                        renewDiscount.SetActive(false);
                        // Only items that have an expiry time that has already passed go down the
                        // buy path.
                        if (_itemList[i].llExpireTime > 0
                            && TimeHelper.GetNowDateTimeStamp() > _itemList[i].llExpireTime)//处理快速下发的过期问题，不过任然保有很长的冷却间隔。
                        {
                            // Buying is shown but disabled under a mask while a limit is active or
                            // a window has not started yet.
                            if (disableBuy || setUpdate)
                            {
                                buyBtn.SetActive(true);
                                buyBtn.GetComponent<UIButton>().isEnabled = false;
                                disableMask.SetActive(true);
                            }
                            else if (cfg != null)
                            {
                                buyBtn.SetActive(true);
                                buyBtn.GetComponent<UIButton>().isEnabled = true;
                                UIEventListener.Get(buyBtn).onClick = OnBuyClick;

                                if (_currentTab == 3)
                                {
                                    //续费为桌面，才有计算续费
                                    int discount = cfg.RenewDiscount;
                                    // Discounts from 1 to 99 are shown. Multiples of 10 are
                                    // divided by 10, so 80 becomes 8, while 85 stays 85.
                                    if (discount > 0 && discount < 100)
                                    {
                                        renewDiscount.SetActive(true);
                                        UILabel discontLabel = renewDiscount.transform.Find("Count").gameObject.GetComponent<UILabel>();
                                        int temp = cfg.RenewDiscount % 10 == 0 ? cfg.RenewDiscount / 10 : cfg.RenewDiscount;
                                        discontLabel.text = String.Format("{0}zhe", PlayerDataUtil.GetRenewDiscountStr(temp));
                                    }
                                }
                            }
                            else
                            {
                                useBtn.GetComponent<UISprite>().spriteName = "button_disable";
                                useBtn.SetActive(true);
                            }
                        }
                        else if (_currentTab == 1)
                        {
                            int id = _itemList[i].iId;
                            int itemType = IDUtil.GetItemTypeByID(id);
                            if (itemType == 7)//包
                            {
                                if (IDUtil.GetItemSmallTypeByID(id) == 3)
                                {
                                    useBtn.SetActive(true);
                                    useBtn.GetComponent<UISprite>().spriteName = "button_green";
                                    useBtn.transform.Find("Label").GetComponent<UISprite>().spriteName = "btn_text_use";
                                    UIEventListener.Get(useBtn).onClick = OnBoxClick;
                                }
                                else
                                {
                                    usingBtn.SetActive(true);
                                }
                            }
                            else if (itemType == 11)
                            {
                                useBtn.SetActive(true);
                                useBtn.GetComponent<UISprite>().spriteName = "button_green";
                                useBtn.transform.Find("Label").GetComponent<UISprite>().spriteName = "btn_text_use";
                                UIEventListener.Get(useBtn).onClick = OnBoxClick;
                            }
                            else if (itemType == 3)
                            {
                                int smallType = IDUtil.GetItemSmallTypeByID(id);
                                switch (smallType)
                                {
                                    // Small types 4 and 5 show a green use button under the mask,
                                    // but this branch sets no click handler.
                                    case 4://时效道具
                                        useBtn.SetActive(true);
                                        useBtn.GetComponent<UISprite>().spriteName = "button_green";
                                        useBtn.transform.Find("Label").GetComponent<UISprite>().spriteName = "btn_text_use";
                                        disableMask.SetActive(true);
                                        break;
                                    case 5://周期道具
                                        useBtn.SetActive(true);
                                        useBtn.GetComponent<UISprite>().spriteName = "button_green";
                                        useBtn.transform.Find("Label").GetComponent<UISprite>().spriteName = "btn_text_use";
                                        disableMask.SetActive(true);
                                        break;
                                    case 2://双倍道具
                                        useBtn.SetActive(true);
                                        UIEventListener.Get(useBtn).onClick = OnBoxClick;
                                        disableMask.SetActive(true);
                                        break;
                                    default://默认
                                        useBtn.SetActive(true);
                                        useBtn.transform.Find("Label").GetComponent<UISprite>().spriteName = "btn_text_use";
                                        useBtn.GetComponent<UISprite>().spriteName = "button_yellow_";
                                        UIEventListener.Get(useBtn).onClick = OnBoxClick;
                                        disableMask.SetActive(false);
                                        break;
                                }
                            }
                        }
                        else
                        {
                            usingBtn.SetActive(false);
                            useBtn.transform.Find("Label").GetComponent<UISprite>().spriteName = "btn_text_use";
                            useBtn.GetComponent<UIButton>().isEnabled = true;
                            UIEventListener.Get(useBtn).onClick =
                                OnBoxClick;
                            useBtn.SetActive(true);
                            disableMask.SetActive(false);
                        }
                        break;
                    case 4:
                        break;
                }
            }
            // Cells left over from a longer earlier list are disposed and removed, so _itemObjList
            // ends with at most one cell per item.
            if (_itemObjList.Count > targetNum)
            {
                for (int i = targetNum; i < _itemObjList.Count; i++)
                {
                    AssetManager.GetInstance().DisposeAssetInstance(_itemAsset, _itemObjList[i]);
                }
                _itemObjList.RemoveRange(targetNum, _itemObjList.Count - targetNum);
            }
            if(_currentTab ==1&&_bubbleLifeList!=null && _bubbleLifeList.Count > targetNum)
            {
                _bubbleLifeList.RemoveRange(targetNum, _itemObjList.Count - targetNum);
            }
        
        }

        /// <summary>
        /// The clicked button is a child of its cell, so the index is looked up through the
        /// button's parent. Only tab 1 acts on the click.
        /// </summary>
        private void OnBoxClick(GameObject obj)
        {
            int idx = _itemObjList.IndexOf(obj.transform.parent.gameObject);
            if (_itemList != null && idx >= 0 && _itemList[idx] != null)
            {
                TItemInfoCfg config = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(_itemList[idx].iId);
                if (config != null)
                {
                    switch (_currentTab)
                    {
                        case 1:
                        {   //背包用道具时，关闭整个背包界面。第二，包道具直接用。
                            // Item type 11 is dispatched for use at once, with a count of 1.
                            if (IDUtil.GetItemTypeByID(config.ID) == 11)
                            {
                                OpsSignal.Dispatch("use item", config.ID, 1);
                            }
                            else
                            {
                                int smallType = IDUtil.GetItemSmallTypeByID(config.ID);
                                // Of the remaining types, only small type 1 is used directly, and
                                // the backpack UI object is destroyed after the dispatch. Every
                                // other small type shows a bubble tip instead.
                                if (smallType == 1 || (smallType == 3 && smallType != 3))
                                {
                                    OpsSignal.Dispatch("use item", config.ID, 1);
                                    GameObject tempObj = GameObject.Find("GlobalObject/BackpackUI");
                                    if (tempObj != null)
                                    {
                                        GameObject.Destroy(tempObj);
                                        tempObj = null;
                                    }
                                }
                                else
                                {
                                    // Starts the 200 ms bubble tick and gives this cell's bubble a
                                    // 2000 ms life. Indexing _bubbleLifeList relies on it having
                                    // been filled for tab 1 by SetItemList.
                                    GameTimer.GetInstance()
                                        .Register("BubbleTip", kBubbleHideBaseTime, 0, OnTimetoKillBubble);
                                    GameObject bubble = _itemObjList[idx].transform.Find("BubbleTip").gameObject;
                                    bubble.SetActive(true);
                                    bubble.transform.Find("Label").GetComponent<UILabel>().text =
                                        ConfigManager.GetInstance().GetLanguage("#00311");
                                    _bubbleLifeList[idx] = kShowTime;
                                }
                            }
                        }
                            break;
                        case 4:
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// On each tick, every bubble whose life is already 0 or less is hidden, and every other
        /// bubble loses 200 ms. The timer is unregistered on the first tick where no bubble had
        /// life left.
        /// </summary>
        private void OnTimetoKillBubble(int count, float ms)
        {
            bool allFinished = true;
            int listCount = _bubbleLifeList.Count;
            for (int i = 0; i < listCount; i++)
            {
                if (_bubbleLifeList[i] <= 0)
                {
                    if (_itemObjList != null && i < _itemObjList.Count && _itemObjList[i] != null && _itemObjList != null && _itemObjList[i].transform.Find("BubbleTip") != null)
                    {
                        GameObject bubble = _itemObjList[i].transform.Find("BubbleTip").gameObject;
                        bubble.SetActive(false);
                    }
                }
                else
                {
                    _bubbleLifeList[i] -= kBubbleHideBaseTime;
                    allFinished = false;
                }
            }
            if (allFinished)
            {
                GameTimer.GetInstance().UnRegister("BubbleTip");
            }
        }

        /// <summary>
        /// Dispatches a buy for the item whose cell holds the clicked button, with a count of 0.
        /// </summary>
        private void OnBuyClick(GameObject obj)
        {
            GameSound.Instance.Play("Sounds/CommonConfirm.wav", sdType: SoundType.Type_Sound);
            int idx = _itemObjList.IndexOf(obj.transform.parent.gameObject);
            if (idx >= 0)
            {
				OpsSignal.Dispatch("buy", _itemList[idx].iId,0);
            }
        }

        
        /// <summary>
        /// Unlike the button handlers, this one expects the cell itself, so its index comes from
        /// the clicked object directly.
        /// </summary>
        private void OnItemClick(GameObject obj)
        {
            GameSound.Instance.Play("Sounds/CommonConfirm.wav", sdType: SoundType.Type_Sound);
            int idx = _itemObjList.IndexOf(obj);
			OpsSignal.Dispatch("show detail", _itemList[idx].iId, _itemList[idx].iCount);
        }
        
        /// <summary>
        /// Returns a new list without the default desktops, the default emotion and one more fixed
        /// id, and keeps the input order.
        /// </summary>
        private List<CItemStoreElement> FilterDefaultItem(List<CItemStoreElement> list)
        {
            List<CItemStoreElement> toReturn = new List<CItemStoreElement>();
            foreach (CItemStoreElement item in list)
            {
                if (item.iId != IDUtil.ID_DEFAULT_DESKTOP_8BALL && 
                    item.iId != IDUtil.ID_DEFAULT_DESKTOP_SNOOKER && 
                    item.iId != IDUtil.ID_DEFAULT_EMOTION &&
                    item.iId != 2003020001)
                {
                    toReturn.Add(item);
                }
            }
            return toReturn;
        }
        
        /// <summary>
        /// Keeps the smallest pending delay, capped at one day. For example, a pending 3600 and a
        /// new 600 give 600, while no pending value (-1) and a new 100000 give 86400.
        /// </summary>
        private void SetUpdateTime(int time)
        {
            _updateTimeCount = _updateTimeCount < 0 ? time : Math.Min(_updateTimeCount, time);
            _updateTimeCount = Math.Min(kUploadTimer, _updateTimeCount);
        }

        /// <summary>
        /// The old timer is unregistered and a new one is registered under an incremented name, so
        /// only one refresh timer is live. The delay is converted from seconds to milliseconds.
        /// </summary>
        private void RunTimerOrNot()
        {
            if (_updateTimeCount > 0)
            {
                GameTimer.GetInstance().UnRegister("BackpackItemPanel" + _timerCount);
                _timerCount++;
                GameTimer.GetInstance().Register("BackpackItemPanel" + _timerCount, (float)(_updateTimeCount * 1000), 1, OnUpdateContent);
            }
        }

        /// <summary>
        /// A start time that fails to parse (-1) or is already past returns false. For example, a
        /// start 300 seconds ahead schedules a refresh in 300 seconds and returns true.
        /// </summary>
        private bool SetUpdateTimeWithStartTime(string startTimeStr,int dateNow)
        {
            int dt = TimeHelper.GetUTCFromTimeStr(startTimeStr);
            if (dt != -1 && dt > dateNow)
            {
                SetUpdateTime(dt - dateNow);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Hide resets the pending delay to -1, so the Show that follows recomputes the next
        /// refresh from fresh config and time. Nothing is rebuilt while the panel is inactive.
        /// </summary>
        private void OnUpdateContent(int count, float second)
        {
            if (_mainView.activeSelf)
            {
                Hide();
                Show(_currentTab);
            }
        }
    }
}
