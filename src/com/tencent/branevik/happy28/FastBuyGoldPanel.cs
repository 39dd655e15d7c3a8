/*
 * Shows one gold exchange offer and handles its buttons. ShowPanel stores the config and callback,
 * fills the icon, labels and description, activates the object and wires both buttons. Confirm
 * either sends a one-unit gold purchase or, when diamonds fall short, offers a trip to the market.
 * Every close path plays the shrink animation and hides the object after the clip's length.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using pocket.tencent.com;
using Pocket;

namespace com.tencent.branevik.happy28
{
    class FastBuyGoldPanel : View
    {
        /// <summary>
        /// Carries a market tab index, which FastBuyGoldMediator forwards as ShowMarket.
        /// </summary>
        public Signal<int> OpenMarket = new Signal<int>();

        [Inject]
        public IPlayerModel PlayerModel { get; set; }

        public UILabel DescLabel;
        public UISprite GoldIcon;
        public UILabel GoldLabel;
        public UILabel DiamondLabel;
        public GameObject ConfirmBtn;
        public GameObject CancelBtn;
        public Animation UiAnimation;
        public GameObject BlackBg;

        private TExchangeGoldCfg _exchangeGoldCfg;
        private OnBuyGoldCallback _callback;

        public void ShowPanel(TExchangeGoldCfg exchangeGoldCfg, OnBuyGoldCallback callback)
        {
            _exchangeGoldCfg = exchangeGoldCfg;
            _callback = callback;

            // The sprite name is the config's ShowID with "_Big" appended, so ShowID 3 gives
            // "3_Big". MakePixelPerfect then sizes the sprite to that art.
            string goldIconSpriteName = _exchangeGoldCfg.ShowID.ToString() + "_Big";

            GoldIcon.spriteName = goldIconSpriteName;
            GoldIcon.MakePixelPerfect();

            GoldLabel.text = PlayerDataUtil.GetItemCountString(_exchangeGoldCfg.Gold);

            DiamondLabel.text = _exchangeGoldCfg.Diamond.ToString();
            
            DescLabel.text = ConfigManager.GetInstance().GetLanguage("#100006");

            this.gameObject.SetActive(true);
            // Assigning onClick with = replaces earlier handlers, so showing the panel again does
            // not stack clicks.
            UIEventListener.Get(ConfirmBtn).onClick = OnClickConfirm;
            UIEventListener.Get(CancelBtn).onClick = OnClickCancel;
        }

        void OnClickConfirm(GameObject go)
        {
            // With 50 diamonds held and a price of 80 this gives -30, which opens the top-up
            // dialog instead of buying.
            int rechargeDiamond = PlayerModel.PlayerPocketInfo.iDiamond - _exchangeGoldCfg.Diamond;
            if (rechargeDiamond < 0)
            {
                DialogMessage dm = new DialogMessage();
                dm.Content = ConfigManager.GetInstance().GetLanguage("#100002");
                dm.ButtonText1 = ConfigManager.GetInstance().GetLanguage("#100004");
                dm.ButtonText2 = ConfigManager.GetInstance().GetLanguage("#100005");
                // The first button goes to market tab 2 through OpenMarketView. The second button
                // uses the empty OnCancel.
                dm.CallBack1 = OpenMarketView;
                dm.CallBack2 = OnCancel;
                MessageManager.GetInstance().Dialog(dm);
            }
            else
            {
                GameSvrLogic.Instance().BuyGoods((uint)_exchangeGoldCfg.ID, 1, ENUM_ITEM_TYPE.GOLD_ITEM);
            }

            // The callback receives true in both branches, including when the top-up dialog was
            // shown instead of a purchase.
            if (_callback != null)
                this._callback(true);

            GameSound.Instance.Play("CommonSelect.wav");
            UiAnimation.PlayQueued("tongyongsuoxiao");
            // Invoke looks the method up by name, so renaming OnClose silently stops the panel
            // from hiding.
            Invoke("OnClose", UiAnimation.GetClip("tongyongsuoxiao").length);
        }

        void OnClickCancel(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect.wav");
            UiAnimation.PlayQueued("tongyongsuoxiao");
            Invoke("OnClose", UiAnimation.GetClip("tongyongsuoxiao").length);
            if (_callback != null)
                this._callback(false);
        }

        public void OnBtnCloseClick() {
            GameSound.Instance.Play("CommonSelect.wav");
            UiAnimation.PlayQueued("tongyongsuoxiao");
            Invoke("OnClose", UiAnimation.GetClip("tongyongsuoxiao").length);
        }

        public void OnClose()
        {
            this.gameObject.SetActive(false);
        }

        public void OpenMarketView()
        {
            // Creates a MarketUI holder under GlobalObject if none exists, so the market view is
            // present before the tab request is dispatched.
            Transform globalParent = GameObject.Find("GlobalObject").transform;
            if (globalParent.Find("MarketUI") == null)
            {
                GameObject obj = new GameObject();
                obj.name = "MarketUI";
                obj.transform.parent = globalParent;
                obj.AddComponent<pocket.tencent.com.MarketUI>();
            }

            OpenMarket.Dispatch(2);
        }

        private void OnCancel()
        {

        }
    }
}
