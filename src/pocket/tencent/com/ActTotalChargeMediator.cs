/*
 * Connects the total-charge activity view to server signals. Activity type 5 info refreshes the
 * charge display, and prize responses for activity ID 6 show an award message. OnRegister
 * initialises the view before subscribing, and OnRemove unsubscribes before calling the view's
 * Destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using Pocket;

namespace pocket.tencent.com
{
    public class ActTotalChargeMediator : Mediator
    {
        [Inject]
        public ActTotalChargeUI View { get; set; }

        [Inject]
        public ShowCueDestopRspSignal ShowCueDestopAwardSignal { get; set; }

        [Inject]
        public RspPlayerActivityInfoSignal rspPlayerActivityInfoSignal { get; set; }

        public override void OnRegister()
        {
            View.Initialize();

            rspPlayerActivityInfoSignal.AddListener(OnRecvActivityInfo);
            ShowCueDestopAwardSignal.AddListener(OnSigShowCueDestopAward);
        }

        public override void OnRemove()
        {
            rspPlayerActivityInfoSignal.RemoveListener(OnRecvActivityInfo);
            ShowCueDestopAwardSignal.RemoveListener(OnSigShowCueDestopAward);
            View.Destroy();
        }

        private void OnRecvActivityInfo(Pocket.CRspGetPlayerActivityInfoPara para)
        {
            if (para.nActivityType != 5) return;//红点 5活动类型表示累充活动      
            View.refreshChargeData();
        }

        private void OnSigShowCueDestopAward(CRspGetActivityPrizePara response)
        {
            if (response.iActivityID != 6) return;
            // Copies nPrizeNum entries from astPrizeArray into the list that is passed to
            // AwardMsg.
            List<CPrizeItem> items = new List<CPrizeItem>();
            for (int i = 0; i < response.nPrizeNum; ++i)
            {
                items.Add(response.astPrizeArray[i]);
            }

            if (items.Count > 0)
            {
                //显示奖励
                MessageManager.GetInstance().AwardMsg(items, null, "领取成功");
            }
            // Info is requested again after every activity 6 prize response, even one with no
            // items, so the package states reflect the claim.
            GameSvrLogic.Instance().ReqActivityInfo(5);
        }
    }
}
