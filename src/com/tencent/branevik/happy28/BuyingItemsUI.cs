/*
 * NGUI view of the buy panel. It shows an item's icon and name, a count between 1 and 999, and the
 * total price taken from the market config, and it lets the player change the count and buy.
 * Holding the add or minus button changes the count once straight away, then keeps changing it
 * through a named GameTimer entry until release or close. Buying checks the player's diamonds
 * against the total. Enough diamonds sends the purchase to the server. Too few shows a toast in
 * the Stuffy Brand scene, or elsewhere a dialog whose first button opens the market through the
 * OpenMarket signal.
 */
using strange.extensions.signal.impl;
using pocket.tencent.com;
using UnityEngine;


namespace com.tencent.branevik.happy28
{
    public class BuyingItemsUI : strange.extensions.mediation.impl.View
    {
        public UISprite ItemIcon;
        public UILabel ItemName;
        public GameObject CloseBtn;
        public GameObject BuyBtn;
        public GameObject AddBtn;
        public GameObject MinusBtn;
        public GameObject Mask;
        public UILabel Count;
        public UILabel Price;
        /// <summary>
        /// Count, unit price and their product. totalPrice is recomputed whenever nums changes, so
        /// the label and the buy check agree.
        /// </summary>
        private int nums;
        private int totalPrice;
        private int itemPrice;
        private int _itemsID;
        private TMarketCfg _marketConfig;
        /// <summary>
        /// Dispatched with a market tab index. The mediator forwards it as ShowMarket.
        /// </summary>
        public Signal<int> OpenMarket = new Signal<int>();

        [Inject]
        public pocket.tencent.com.IPlayerModel PlayerModel { get; set; }

        public void ShowPanel(int itemsID, int iniNums = 1)
        {
            this.nums = iniNums;
            this._itemsID = itemsID;

            IconUtil.SetItemIcon(ItemIcon, itemsID, eIconSize.NORMAL, true, null, ItemName);
            // The unit price is the config's Price1. With no config for the item it falls back to
            // 1, so the total equals the count.
            this._marketConfig = ConfigManager.GetInstance().GetConfig<TMarketCfg>(itemsID);
            if (this._marketConfig != null)
            {
                this.itemPrice = this._marketConfig.Price1;
            }
            else
            {
                this.itemPrice = 1;
            }
            // For example, iniNums 3 at a Price1 of 20 shows a total of 60.
            this.totalPrice = nums * this.itemPrice;

            this.Price.text = totalPrice.ToString();
            this.Count.text = nums.ToString();
            // Handlers are assigned rather than added, so showing the panel again does not
            // register them twice.
            UIEventListener.Get(CloseBtn).onClick = this.OnClose;
            UIEventListener.Get(AddBtn).onPress = this.OnAdd;
            UIEventListener.Get(MinusBtn).onPress = this.OnMinus;
            UIEventListener.Get(BuyBtn).onClick = this.OnBuy;
            UIEventListener.Get(Mask).onClick = this.OnClose;
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// Unregisters both repeat timers so a held button cannot keep changing the count while the
        /// panel is hidden. The argument is unused, which lets callers pass null.
        /// </summary>
        public void OnClose(GameObject go)
        {
            GameTimer.GetInstance().UnRegister("AddItemNum");
            GameTimer.GetInstance().UnRegister("MinusItemNum");
            this.gameObject.SetActive(false);
        }

        public void OnAdd(GameObject go, bool isPressed)
        {
            if (isPressed)
            {
                this.AddNum(0, 0f);
                // The first step happens on press. The timer then repeats AddNum at an interval of
                // 200 under the key AddItemNum, and release or OnClose unregisters it.
                GameTimer.GetInstance().Register("AddItemNum", 200f, 0, new OnTimerDelegate(this.AddNum));
            }
            else
            {
                GameTimer.GetInstance().UnRegister("AddItemNum");
            }
        }

        public void OnMinus(GameObject go, bool isPressed)
        {
            if (isPressed)
            {
                this.MinusNum(0, 0f);
                // Works like the add button, under the key MinusItemNum.
                GameTimer.GetInstance().Register("MinusItemNum", 200f, 0, new OnTimerDelegate(this.MinusNum));
            }
            else
            {
                GameTimer.GetInstance().UnRegister("MinusItemNum");
            }
        }

        public void OnBuy(GameObject go)
        {
            // A total exactly equal to the balance counts as enough.
            int temp = this.PlayerModel.PlayerPocketInfo.iDiamond - this.totalPrice;
            if (temp < 0)
            {
                // The loaded scene selects the feedback: a toast in the Stuffy Brand scene, and
                // elsewhere a two-button dialog with texts from the language table.
                if (Application.loadedLevelName == "StuffyBrandScene")
                {
                    MessageManager.GetInstance().Toast("钻石不够！");
                }
                else
                {
                    DialogMessage dialog = new DialogMessage();
                    dialog.Content = ConfigManager.GetInstance().GetLanguage("#100002");
                    dialog.ButtonText1 = ConfigManager.GetInstance().GetLanguage("#100004");
                    dialog.ButtonText2 = ConfigManager.GetInstance().GetLanguage("#100005");

                    dialog.CallBack1 = this.OpenMarketView;
                    dialog.CallBack2 = this.OnCancel;
                    MessageManager.GetInstance().Dialog(dialog);

                    // The panel closes right after the dialog is queued, so the dialog's buttons
                    // act without the panel open.
                    this.OnClose(null);
                }
            }
            else
            {
                // Sends the item id and count as unsigned values. Nothing local changes here; the
                // mediator closes the panel when a buy response arrives.
                GameSvrLogic.Instance().BuyGoods((uint)_itemsID, (uint)this.nums,Pocket.ENUM_ITEM_TYPE.NORMAL_ITEM,null);
            }
        }

        /// <summary>
        /// Matches the timer callback signature, and both parameters are ignored. The count is
        /// capped at 999, so with a Price1 of 20 the total tops out at 19980.
        /// </summary>
        private void AddNum(int count, float second)
        {
            ++this.nums;
            if (this.nums > 999)
            {
                this.nums = 999;
            }
            this.totalPrice = this.nums * this.itemPrice;
            this.Count.text = this.nums.ToString();
            this.Price.text = this.totalPrice.ToString();
        }

        /// <summary>
        /// Mirrors AddNum with a floor of 1, so the count never reaches zero.
        /// </summary>
        private void MinusNum(int count, float second)
        {
            --this.nums;
            if (this.nums < 1)
            {
                this.nums = 1;
            }
            this.totalPrice = this.nums * this.itemPrice;
            this.Count.text = this.nums.ToString();
            this.Price.text = this.totalPrice.ToString();
        }

        /// <summary>
        /// Makes sure a MarketUI component exists on a child of GlobalObject, creating that child
        /// if it is missing. It then dispatches tab 2 for the mediator to forward as ShowMarket.
        /// </summary>
        public void OpenMarketView()
        {
            Transform globalObject = GameObject.Find("GlobalObject").transform;
            if (globalObject.Find("MarketUI") == null)
            {
                new GameObject() { name = "MarketUI", transform = { parent = globalObject } }.AddComponent<pocket.tencent.com.MarketUI>();
            }

            this.OpenMarket.Dispatch(2);
        }

        private void OnCancel()
        {
        }
    }
}
