/*
 * Binds the market view to the player, item and quota models and to global signals. OnRegister
 * initialises market data, builds the view from a snapshot of items, quotas and balances, then
 * subscribes to the signals. OnRemove unsubscribes and destroys the view, so the two lists of
 * listeners must stay paired. Buy clicks go out as BuyItemSignal, and tab requests from BuyCommond
 * and FastBuyGoldMediator arrive through ShowMarketSignal. Purchase responses and player-data
 * changes refresh the counts and balances shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;
using Pocket;

namespace pocket.tencent.com
{
    public class MarketMediator : Mediator
    {
        /// <summary>
        /// Market tabs an activity can open (MarketUI.ShowTargetTab). The market has two tabs,
        /// MARKET_TAB.GOLD (1) and MARKET_TAB.DIAMOND (2); cues, mats, tables and items all open on
        /// the first.
        /// </summary>
        public enum Tabs
        {
            /// <summary>
            /// All four names share the value 1, so they are interchangeable once converted to int.
            /// </summary>
            ITEM = 1,
            CUE = 1,
            MAT = 1,
            TABLE = 1,
        }

        [Inject]
        public MarketUI View { get; set; }

        [Inject]
        public IItemModel Model { get; set; }

        [Inject]
        public IPlayerModel PlayerModel { get; set; }

        [Inject]
        public IQuotaModel QuotaModel { get; set; }

        [Inject]
        public ShowMarketSignal ShowMarketSignal { get; set; }

        [Inject]
        public ShowRechargeExchangeSignal ShowRechargeExchangeSignal { get; set; }

        [Inject]
        public BuyRspSignal BuyRspSignal { get; set; }

        [Inject]
        public RspPlayerInfoSignal PlayerInfoSignal { get; set; }

        [Inject]
        public UpdatePlayerDataSignal UpdatePlayerDataSignal { get; set; }

        [Inject]
        public ShowBackpackSignal BackpackSignal { get; set; }

        [Inject]
        public BuyItemSignal BuyItemSignal { get; set; }

        [Inject]
        public MidasPaySignal MidasPaySignal { get; set; }

        public override void OnRegister()
        {
            MarketDataManager.GetInstance().InitData();
            View.Initialize(GetPlayInfo());

            View.OpsSignal.AddListener(OnViewOps);
            View.RechargeOpsSignal.AddListener(OnViewRechargeOps);
            View.BuySignal.AddListener(OnBuyItem);
            View.BackSignal.AddListener(OnBackHome);
            ShowMarketSignal.AddListener(ShowView);
            BuyRspSignal.AddListener(OnBuyResponse);
            PlayerInfoSignal.AddListener(OnUpdateInfo);
            UpdatePlayerDataSignal.AddListener(OnUpdateBuyInfo);
        }

        public override void OnRemove()
        {
            UpdatePlayerDataSignal.RemoveListener(OnUpdateBuyInfo);
            PlayerInfoSignal.RemoveListener(OnUpdateInfo);
            BuyRspSignal.RemoveListener(OnBuyResponse);
            ShowMarketSignal.RemoveListener(ShowView);
            View.OpsSignal.RemoveListener(OnViewOps);
            View.BuySignal.RemoveListener(OnBuyItem);
            View.RechargeOpsSignal.RemoveListener(OnViewRechargeOps);
            View.BackSignal.RemoveListener(OnBackHome);
            View.Destroy();
        }

        private void OnBuyItem(int id)
        {
            // Market buys never request the renewal discount and always pass an empty default
            // value.
            BuyItemSignal.Dispatch(id, false, string.Empty);
        }

        private void OnUpdateBuyInfo(CNotifyPlayerDataChange response)
        {
            if (response != null)
            {
                // Any non-null change notice refreshes both balances from the model, not from the
                // notice itself.
                View.OnUpdateDiamondInfo(PlayerModel.PlayerPocketInfo.llCoin64, PlayerModel.PlayerPocketInfo.iDiamond);
            }
        }

        private void OnUpdateInfo(CRspGetPlayerInfoPara data)
        {
            // Only successful replies about the local player, matched by Uin, refresh the
            // balances.
            if (data != null && data.iResult == 0 && data.stPlayerInfo.ullUin == GameInfo.Instance().Uin)
            {
                if (PlayerModel.PlayerPocketInfo != null)
                    View.OnUpdateDiamondInfo(PlayerModel.PlayerPocketInfo.llCoin64, PlayerModel.PlayerPocketInfo.iDiamond);
            }

        }

        private Hashtable GetPlayInfo()
        {
            Hashtable ht = new Hashtable();
            // Items of types 3, 9, 10, 11 and 6 are joined into one list, in that order.
            List<CItemStoreElement> propList = Model.GetItemsByType(3);
            propList.AddRange(Model.GetItemsByType(9));
            propList.AddRange(Model.GetItemsByType(10));
            propList.AddRange(Model.GetItemsByType(11));
            propList.AddRange(Model.GetItemsByType(6));
            ht["propList"] = propList;
            ht["quotalist"] = QuotaModel.QuotaList;

            if (PlayerModel.PlayerPocketInfo != null)
            {
                ht["gold info"] = PlayerModel.PlayerPocketInfo.llCoin64;
                ht["diamond info"] = PlayerModel.PlayerPocketInfo.iDiamond;
            }
            else
            {
                // The defaults are boxed as long and int respectively. Code unboxing these entries
                // must use the matching types, or the unbox throws.
                ht["gold info"] = 0L;
                ht["diamond info"] = 0;
            }

            return ht;
        }

        private void OnBuyResponse(CRspBuyItem response)
        {
            if (response != null && response.iResult == 0)
            {
                // Successful purchases refresh the view, except purchases of gold, month cards,
                // week cards and IDUtil special items.
                if (response.iItemID != IDUtil.ID_POCKET_GOLD &&
                     response.iItemID != IDUtil.ID_MARKET_MONTH_CARD &&
                     response.iItemID != IDUtil.ID_MARKET_WEEK_CARD &&
                     !IDUtil.IsSpecialItem(response.iItemID))
                {
                    View.OnBuySuccess();
                    View.UpdateSubViewCount(GetPlayInfo());

                    if (PlayerModel.PlayerPocketInfo != null)
                        View.OnUpdateDiamondInfo(PlayerModel.PlayerPocketInfo.llCoin64, PlayerModel.PlayerPocketInfo.iDiamond);
                }
            }
        }

        private void OnViewOps(string type)
        {
            switch (type)
            {
                case "BK":
                    // "BK" and "BK-2" both open the backpack with 2, while "BK-1" sends -2.
                    BackpackSignal.Dispatch(2);
                    break;
                case "BK-1":
                    BackpackSignal.Dispatch(-2);
                    break;
                case "BK-2":
                    BackpackSignal.Dispatch(2);
                    break;
            }
        }

        private void OnViewRechargeOps(string type, int count)
        {
            if (type.Equals("Diamond"))
            {
                // Diamond requests are dispatched on the pay signal with 0 and the amount.
                MidasPaySignal.Dispatch(0, count);
            }
            else if (type.Equals("Gold"))
            {
                // For gold, count is used as the goods ID and one gold item is bought. This is the
                // same call FastBuyGoldPanel makes with an exchange config ID.
                GameSvrLogic.Instance().BuyGoods((uint)count, 1, ENUM_ITEM_TYPE.GOLD_ITEM);
            }
        }

        private void OnBackHome()
        {

        }

        private void ShowView(int tabIndex)
        {
            // Counts are refreshed before switching, so the target tab shows the current quotas
            // and balances.
            Hashtable ht = GetPlayInfo();
            View.UpdateSubViewCount(ht);
            View.ShowTargetTab(tabIndex);
        }
    }
}
