/*
 * Connects FastBuyGoldPanel to global signals. The panel's OpenMarket tab request is forwarded as
 * ShowMarket, and every BuyRsp may show a success tip and then closes the panel.
 */
using strange.extensions.mediation.impl;
using Pocket;

namespace com.tencent.branevik.happy28
{
    class FastBuyGoldMediator : Mediator
    {
        [Inject]
        public FastBuyGoldPanel View { get; set; }

        [Inject]
        public pocket.tencent.com.BuyRspSignal BuyRsp { get; set; }

        [Inject]
        public pocket.tencent.com.ShowMarketSignal ShowMarket { get; set; }

        public override void OnRegister()
        {
            View.OpenMarket.AddListener(OpenMarket);
            BuyRsp.AddListener(BuyReturn);
        }

        public override void OnRemove()
        {
            View.OpenMarket.RemoveListener(OpenMarket);
            BuyRsp.RemoveListener(BuyReturn);
        }

        private void OpenMarket(int tab)
        {
            ShowMarket.Dispatch(tab);
        }

        private void BuyReturn(CRspBuyItem rsp)
        {
            // Unity's overloaded truth test skips the tip once the view has been destroyed. A
            // result of 0 counts as success.
            if (View && View.gameObject)
            {
                if (rsp != null && rsp.iResult == 0)
                {
                    new pocket.tencent.com.CommonTip().ShowLightTip(ConfigManager.GetInstance().GetLanguage("#00312"));
                }
            }

            // Runs whatever the result, so the panel hides after any purchase response, not only
            // gold ones.
            if (View != null)
                View.OnClose();
        }
    }
}
