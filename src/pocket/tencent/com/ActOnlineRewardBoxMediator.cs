/*
 * Forwards server responses to the online reward box view. Activity-info responses for activity
 * type 18 make the view refresh its state, and prize responses for activity ID 35 make it play the
 * reward display. OnRegister initialises the view before subscribing. OnRemove unsubscribes before
 * destroying the view, so no handler runs against a destroyed view.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using Pocket;

namespace pocket.tencent.com
{
    public class ActOnlineRewardBoxMediator : Mediator
    {
        [Inject]
        public ActOnlineRewardBoxUI View { get; set; }

        [Inject]
        public ShowCueDestopRspSignal ShowCueDestopRspSignal { get; set; }

        [Inject]
        public RspPlayerActivityInfoSignal RspPlayerActivityInfoSignal { get; set; }

        [Inject]
        public IActivityModel ActivityModel { get; set; }

        public override void OnRegister()
        {
            View.Initialize();

            RspPlayerActivityInfoSignal.AddListener(OnRecvActivityInfo);
            ShowCueDestopRspSignal.AddListener(OnSigShowCueDestopAward);
        }

        public override void OnRemove()
        {
            RspPlayerActivityInfoSignal.RemoveListener(OnRecvActivityInfo);
            ShowCueDestopRspSignal.RemoveListener(OnSigShowCueDestopAward);
            View.Destroy();
        }

        private void OnRecvActivityInfo(Pocket.CRspGetPlayerActivityInfoPara para)
        {
            if (para.nActivityType != 18) return;
            View.refreshChargeData();
        }

        private void OnSigShowCueDestopAward(CRspGetActivityPrizePara response)
        {
            // Only the first prize item's iPara is passed to the view. The loop copies nPrizeNum
            // entries from astPrizeArray, so nothing is shown when nPrizeNum is zero.
            if (response.iActivityID != 35) return;
            List<CPrizeItem> items = new List<CPrizeItem>();
            for (int i = 0; i < response.nPrizeNum; ++i)
            {
                items.Add(response.astPrizeArray[i]);
            }

            if(items.Count > 0)
            {
                //显示奖励
                View.ShowOnlineAward(items[0].iPara);
            }
        }

    }
}
