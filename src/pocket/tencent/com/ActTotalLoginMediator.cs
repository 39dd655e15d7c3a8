/*
 * Connects the total-login panel to two activity signals. On registration it builds the view, then
 * listens for activity-info replies and prize replies; on removal it unhooks both and then calls
 * the view's Destroy. An info reply of the total-login type makes the view recompute its claim
 * state. A prize reply for the total-login activity shows the awarded items, then requests fresh
 * activity info, and that reply comes back through the first listener.
 */
using strange.extensions.mediation.impl;
using pocket.tencent.com;
using Pocket;

namespace pocket.tencent.com
{
    public class ActTotalLoginMediator : Mediator
    {

        [Inject]
        public ActTotalLoginUI View { get; set; }

        [Inject]
        public ShowCueDestopRspSignal ShowCueDestopAwardSignal { get; set; }

        [Inject]
        public RspPlayerActivityInfoSignal rspPlayerActivityInfoSignal { get; set; }

        public override void OnRegister()
        {
            // Initialize builds the view's widgets, so it has to run before any listener can call
            // into the view.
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

        private void OnRecvActivityInfo(CRspGetPlayerActivityInfoPara para)
        {
            if (para.nActivityType != (int)EACTIVITY_TYPE.ACTIVITY_TYPE_TOTAL_LOGIN)
            {
                return;
            }
            View.refreshChargeData();
        }

        private void OnSigShowCueDestopAward(CRspGetActivityPrizePara response)
        {
            int iActivityID = response.iActivityID;
            if (iActivityID != (int)EACTIVITY_ID.ACTIVITY_ID_TOTAL_LOGIN)
            {
                return;
            }

            System.Collections.Generic.List<CPrizeItem> prizeList = new System.Collections.Generic.List<CPrizeItem>();
            // Only the first nPrizeNum entries of astPrizeArray are copied. A count of zero leaves
            // the list empty, so no award message is shown, but activity info is still requested
            // again below.
            for (int j = 0; j < response.nPrizeNum; j++)
            {
                prizeList.Add(response.astPrizeArray[j]);
            }
            if (prizeList.Count > 0)
            {
                MessageManager.GetInstance().AwardMsg(prizeList, null, "领取成功");
            }

            // 刷新累计登录领取状态，避免由于网络原因没有刷新
            GameSvrLogic.Instance().ReqActivityInfo((int)EACTIVITY_TYPE.ACTIVITY_TYPE_TOTAL_LOGIN, ProtocolConfig.ProtocolType.Default);

        }

    }
}
