/*
 * Connects the buy panel to the rest of the app. The view's OpenMarket signal is forwarded as
 * ShowMarket, and buy responses update state and close the panel. Listeners are added on register
 * and removed on remove, so the panel only reacts while it is mediated.
 */
using pocket.tencent.com;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using pocket.tencent.com;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace com.tencent.branevik.happy28
{
    internal class BuyingItemsMediator : Mediator
    {
        [Inject]
        public BuyingItemsUI View { get; set; }
        [Inject]
        public BuyRspSignal BuyRsp { get; set; }
        [Inject]
        public ShowMarketSignal ShowMarket { get; set; }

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
        private void BuyReturn(Pocket.CRspBuyItem rsp)
        {
            // A result of 0 means success. Only then are the success tip and the ticket handling
            // run. Any response, successful or not, closes the panel below.
            if (View && View.gameObject && rsp != null && rsp.iResult == 0)
            {
                new CommonTip().ShowLightTip(ConfigManager.GetInstance().GetLanguage("#00312"));
                // For the special ticket item, the bought count is added to the local player's
                // ticket total in the Stuffy Brand model. Event_4437 is broadcast even if the
                // player is not found. Without a model, the store data is requested from the
                // server instead.
                if (rsp.iItemID == Pocket.PocketMacros.SPEC_ITEM_ID_XUEPIN_TICKET)
                {
                    if (DataReader.GetInstance().GetStuffyBrandModel() != null)
                    {
                        Pocket.CFBPlayerInfo player = DataReader.GetInstance().GetStuffyBrandModel().GetPlayerByUin(GameInfo.Instance().Uin);
                        if (player != null)
                        {
                            player.iXuePinTicket += rsp.iItemCnt;
                        }
                        Messenger.Broadcast("Event_4437");
                    }
                    else
                    {
                        GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
                    }
                }
            }
            //close
            if (View != null)
            {
                // OnClose ignores its argument, so passing null is enough.
                View.OnClose(null);
            }
        }
    }
}
