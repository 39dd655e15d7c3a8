/*
 * Runs a market purchase for one item ID. Execute checks the sale window, sets any time-limited
 * discount, and enforces the event quota or else the daily quota. It also works out a renewal
 * discount for expired owned items, snapshots coins and diamonds, then opens CountPropPanel.
 * OnCountBack receives the chosen count, prices it with GetPriceFromItem, and then either prompts
 * for more currency through the market or sends the buy request. The fields carry state from
 * Execute to that callback.
 */
using System;
using System.Collections;
using strange.extensions.command.impl;
using com.tencent.branevik.happy28;
using Pocket;
using UnityEngine;

namespace pocket.tencent.com
{
    public class BuyCommond : Command
    {
        private CountPropPanel _countPanel;
        private TMarketCfg _marketConfig;
        private long _gold;
        private int _diamond;
        private bool _isOutOfDate = false;

        /// <summary>
        /// Both multipliers stay at 1 when no discount applies. A value below 1 scales the price.
        /// </summary>
        private float _disount = 1f;
        private float _renewDiscount = 1f;

        [Inject]
        public int ItemID { get; set; }

        [Inject]
        public bool IsUseRenewDisount { get; set; }

        [Inject]
        public string DefaultValue { get; set; }

        [Inject]
        public IPlayerModel PlayerModel { get; set; }

        [Inject]
        public IItemModel ItemModel { get; set; }

        [Inject]
        public IQuotaModel QuotaModel { get; set; }

        [Inject]
        public ShowMarketSignal ShowMarketSignal { get; set; }

        public override void Execute()
        {
            // A value of -1 means no quota applies, and it is passed to the count panel that way.
            int quota = -1;
            _marketConfig = ConfigManager.GetInstance().GetConfig<TMarketCfg>(ItemID);
            if (_marketConfig == null)
            {
                return;
            }

            int now = TimeHelper.GetNowDateTimeStamp();

            //判断是否在出售时间段内
            if (TimeHelper.ValidDateStr(_marketConfig.BuyLimitStartTime, _marketConfig.BuyLimitEndTime))
            {
                // The window is enforced only when ValidDateStr accepts the start and end pair. A
                // left time of 0 or less ends the purchase with a toast.
                int leftTime = TimeHelper.JudgeTheTime(_marketConfig.BuyLimitStartTime, _marketConfig.BuyLimitEndTime, now);
                if (leftTime <= 0)
                {
                    MessageManager.GetInstance().Toast("您选购的物品已过期，请刷新后重试");
                    return;
                }
            }

            //判断物品是否有折扣
            if (TimeHelper.ValidDateStr(_marketConfig.DiscountStartTime, _marketConfig.DiscountEndTime))
            {
                int discountTime = TimeHelper.JudgeTheTime(_marketConfig.DiscountStartTime, _marketConfig.DiscountEndTime, now);
                // Discount is a percentage, so 80 gives a multiplier of 0.8. A value of 0, or of
                // 100 and above, leaves the price unchanged.
                if (discountTime > 0 && _marketConfig.Discount > 0 && _marketConfig.Discount < 100)
                {
                    _disount = _marketConfig.Discount / 100f;
                }
            }

            bool isConfigConunt = false;
            //判断活动限购
            if (TimeHelper.ValidDateStr(_marketConfig.CountLimitStartTime, _marketConfig.CountLimitEndTime))
            {
                int leftTime = TimeHelper.JudgeTheTime(_marketConfig.CountLimitStartTime, _marketConfig.CountLimitEndTime, now);
                if (leftTime > 0 && _marketConfig.CountLimit > 0)
                {
                    isConfigConunt = true;
                    // Remaining quota is the limit minus what was already bought, so a limit of 5
                    // with 3 bought leaves 2. A result of 0 or less stops the purchase.
                    quota = _marketConfig.CountLimit - QuotaModel.GetQuotaByID(_marketConfig.ID);
                    if (quota <= 0)
                    {
                        MessageManager.GetInstance().Toast("您选购的物品已达到限购上限");
                        return;
                    }
                }
            }

            // The daily limit is checked only when no event limit is active, so the two limits
            // never combine.
            if (!isConfigConunt)
            {
                //没有设置活动限购时才使用每日限购
                if (_marketConfig.DayLimit > 0)
                {
                    quota = _marketConfig.DayLimit - QuotaModel.GetDayQuotaByID(_marketConfig.ID);
                    if (quota <= 0)
                    {
                        MessageManager.GetInstance().Toast("您选购的物品已达到每日限购上限");
                        return;
                    }
                }
            }

            // For items with PriceType1 of 2, the command stops when ApplyBroken returns true.
            if (_marketConfig.PriceType1.Equals(2) && DataReader.GetInstance().ApplyBroken())
                return;

            int itemType = IDUtil.GetItemTypeByID(ItemID);

            // The renewal discount applies only to types 1 and 2. It also requires that the caller
            // asked for it and that the owned copy has a set expiry that has already passed.
            if (IsUseRenewDisount)
            {
                CItemStoreElement item = ItemModel.GetItemByID(_marketConfig.ID);
                if (itemType == 1 || itemType == 2)
                {
                    int nowDateTimeStamp = TimeHelper.GetNowDateTimeStamp();
                    if (item != null && item.llExpireTime > 0 && item.llExpireTime <= nowDateTimeStamp)
                    {
                        _isOutOfDate = true;
                        _renewDiscount = _marketConfig.RenewDiscount / 100f;
                    }
                }
            }

            // Balances are read once here, and OnCountBack compares against these copies rather
            // than the live values.
            _gold = PlayerModel.PlayerPocketInfo.llCoin64;
            _diamond = PlayerModel.PlayerPocketInfo.iDiamond;

            CountItewMode countMode = CountItewMode.Count;

            // Types 1, 2 and 7 use Select mode, matching the fixed Price1 to Price4 tiers that
            // GetPriceFromItem uses for those types.
            if (itemType == 1 || itemType == 2 || itemType == 7)
                countMode = CountItewMode.Select;

            // Options handed to CountPropPanel are the remaining quota (-1 when unlimited),
            // whether the renewal price applies, and the caller's default value.
            Hashtable ht = new Hashtable();
            ht["quota"] = quota;
            ht["outOfDate"] = _isOutOfDate;
            ht["default"] = DefaultValue;

            _countPanel = new CountPropPanel();
            _countPanel.ShowPanel(_marketConfig, countMode, OnCountBack, ht);
        }

        private void OnCountBack(int count)
        {
            CItemStoreElement curStore = ItemModel.GetItemByID(_marketConfig.ID);
            // Refuses counts that would push the owned stack past 999999, for example 999990 owned
            // plus 20. The dialog's only button does nothing.
            if (curStore != null && curStore.iCount + count > 999999)
            {
                DialogMessage dm = new DialogMessage();
                dm.Content = ConfigManager.GetInstance().GetLanguage("#00305");
                dm.ButtonText1 = ConfigManager.GetInstance().GetLanguage("#00306");
                dm.CallBack1 = OnEmptyCallBack;
                MessageManager.GetInstance().Dialog(dm);
                return;
            }

            bool isGoldPrice = _marketConfig.PriceType1.Equals(2);
            int pNeed = GetPriceFromItem(ItemID, count);
            // Items with PriceType1 of 2 are compared against coins, and all others against
            // diamonds.
            long pHave = isGoldPrice ? _gold : _diamond;

            if (pNeed > pHave)
            {
                if (isGoldPrice)
                {
                    // When short of gold, confirming leads to OnExchangeGold. When short of
                    // diamonds, it leads to OnBuyDiamond.
                    var HappyBuyGold = new ConfirmPanel();
                    HappyBuyGold.ShowPanel(OnExchangeGold, SHOW_TYPE.Tip, PAY_TYPE.GOLD, string.Empty, 0, string.Empty);
                }
                else
                {
                    var HappyBuyDiamond = new ConfirmPanel();
                    HappyBuyDiamond.ShowPanel(OnBuyDiamond, SHOW_TYPE.Tip, PAY_TYPE.DIAMOND, string.Empty, 0, string.Empty);
                }
            }
            else
            {
                MessageManager.GetInstance().Loading();
                // Registers a timer keyed "BuyCommond" whose callback unregisters that key and
                // clears the loading indicator.
                GameTimer.GetInstance().Register("BuyCommond", 10000, 1, delegate(int second, float ms)
                {
                    GameTimer.GetInstance().UnRegister("BuyCommond");
                    MessageManager.GetInstance().UnLoading();
                });
                GameSvrLogic.Instance().BuyGoods((uint)ItemID, (uint)count, ENUM_ITEM_TYPE.NORMAL_ITEM);
            }
        }

        private void OnExchangeGold()
        {
            // With zero or fewer diamonds the flow falls through to OnBuyDiamond, which opens tab
            // 2 instead of tab 1.
            if (_diamond <= 0)
            {
                OnBuyDiamond();
                return;
            }
            AddRechargeAndExchangeUI();
            // Tab 1 reaches MarketMediator.ShowView through ShowMarketSignal.
            ShowMarketSignal.Dispatch(1);
        }

        private void OnBuyDiamond()
        {
            AddRechargeAndExchangeUI();
            ShowMarketSignal.Dispatch(2);
        }

        //确保MarketUI已经添加到界面
        private void AddRechargeAndExchangeUI()
        {
            // Creates the MarketUI holder only once, and later calls find it by name under
            // GlobalObject.
            Transform globalParent = GameObject.Find("GlobalObject").transform;
            if (globalParent.Find("MarketUI") == null)
            {
                GameObject obj = new GameObject();
                obj.name = "MarketUI";
                obj.transform.parent = globalParent;
                obj.AddComponent<MarketUI>();
            }
        }

        private int GetPriceFromItem(int id, int count)
        {
            float price = 0;
            int type = IDUtil.GetItemTypeByID(id);
            TMarketCfg itemMarket = ConfigManager.GetInstance().GetConfig<TMarketCfg>(id);
            if (itemMarket != null)
            {
                // Tiered types take the price for exactly 1 to 4 units, and any other count leaves
                // the price at 0. All other types pay Price1 per unit.
                if (type == 2 || type == 1 || type == 7)
                {
                    switch (count)
                    {
                        case 1:
                            price = itemMarket.Price1;
                            break;
                        case 2:
                            price = itemMarket.Price2;
                            break;
                        case 3:
                            price = itemMarket.Price3;
                            break;
                        case 4:
                            price = itemMarket.Price4;
                            break;
                    }
                }
                else
                {
                    price = itemMarket.Price1 * count;
                }
            }

            // The sale discount takes precedence. The renewal discount is used only when there is
            // no sale discount and the item has expired. For example, Price1 150, count 3 and
            // Discount 80 give 450 × 0.8 = 360.
            if (_disount < 1)
            {
                price *= _disount;
            }
            else if (_renewDiscount < 1 && _isOutOfDate)
            {
                price *= _renewDiscount;
            }

            // Math.Round rounds halves to even by default, so 2.5 becomes 2 and 3.5 becomes 4.
            return (int)System.Math.Round(price);
        }

        private void OnEmptyCallBack()
        {

        }
    }
}
