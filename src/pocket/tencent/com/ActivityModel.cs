/*
 * Holds per-player activity state from server replies and derives the total-charge package states.
 * OnRecvAcitityInfo is the entry point. A failed result only shows a toast. Otherwise the payload
 * is stored according to its activity type, and RspPlayerActivityInfoSignal is re-dispatched with
 * it, which the total-login mediator uses to refresh its panel. Total-charge data becomes
 * per-package states, a best index and a claimable flag. Both the total-charge and total-login
 * branches dispatch the red-icon update signal.
 */
using Pocket;
using pocket.tencent.com;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class ActivityModel:IActivityModel
    {
        [Inject]
        public UpdateActivityRedIconSignal UpdateActivityRedIconSignal { get; set; }

        [Inject]
        public RspPlayerActivityInfoSignal RspPlayerActivityInfoSignal { get; set; }

        public bool NewActivityToCheck { get; set; }

        public int ActivityTotoalNumbers { get { return totalActivityNum; } set { totalActivityNum = value; } }

        public bool HasActivityHot { get; set; }

        public CAccumLoginActData AccumLoginActData { get; set; }
        //累积登录信息

        public COnlineRewardBox OnlineRewardBoxData { get; set; }


        private bool totalChargePrizeState = false;  //累计充值礼包状态 
        private int totalChargeBestPrizeIndex = 0;
        private int totalChargeNum = 0;
        /// <summary>
        /// Holds one state per package, sized by TOTAL_CHARGE_NUMBER. Entries at or past the
        /// server's bCount keep their previous values.
        /// </summary>
        private int[] totalChargePackageState = new int[(int)TOTAL_CHARGE_PRIZE.TOTAL_CHARGE_NUMBER];
        /// <summary>
        /// One charge threshold per package index, compared against iTotalChargeNum, so bCount is
        /// expected not to exceed these five entries.
        /// </summary>
        private int[] limitValue = { 500, 1000, 2000, 5000, 10000 };
        /// <summary>
        /// Stays -1 until a count is assigned through ActivityTotoalNumbers.
        /// </summary>
        private int totalActivityNum = -1;


        CActityDataDetail _detail;
        public CActityDataDetail GetActityDataDetail()
        {
            return _detail;
        }

        public void SetTotalChargePrizeState(bool state)
        {
            totalChargePrizeState = state;
            return;
        }

        public bool GetTotalChargePrizeState()
        {
            return totalChargePrizeState;
        }

        public int GetTotalChargeBestPrizeIndex()
        {
            return totalChargeBestPrizeIndex;
        }

        public int GetTotalChargePackageState(int i)
        {
            return totalChargePackageState[i];
        }

        public int GetTotalChargeNum()
        {
            return totalChargeNum;
        }

        public void OnRecvAcitityInfo(CRspGetPlayerActivityInfoPara para)
        {
            if (para.iResult != 0)
            {
                // The error code is shown as # followed by the code. Neither the stored data nor
                // RspPlayerActivityInfoSignal is touched.
                MessageManager.GetInstance().Toast("#" + para.iResult);
                return;
            }
            Log.D(ELogTag.Activity, "ActivityModel->OnRecvAcitityInfo() Activity type=" + para.nActivityType);
            // Unlisted types store nothing but still reach the dispatch below.
            switch (para.nActivityType)
            {
                case (int)EACTIVITY_TYPE.ACTIVITY_TYPE_TOTAL_CHARGE:
                    DealWithTotalChargeData(para.stDetail.stTotalChargeData);
                    break;
                case (int)EACTIVITY_TYPE.ACTIVITY_TYPE_TOTAL_LOGIN:
                    AccumLoginActData = para.stDetail.stAccumLoginActData;

                    Log.D(ELogTag.Activity, "ActivityModel->ACTIVITY_TYPE.ACTIVITY_TYPE_TOTAL_LOGIN Activity time=" + AccumLoginActData.dwFirstLoginTime);
                    UpdateActivityRedIconSignal.Dispatch();
                    break;
                case (int)EACTIVITY_TYPE.ACTIVITY_TYPE_LEVEL_BOX:
                    _detail = para.stDetail;
                    break;
                case (int)EACTIVITY_TYPE.ACTIVITY_TYPE_ONLINE_REWARD:
                    OnlineRewardBoxData = para.stDetail.stOnlineRewardBox;
                    break;
            }
            RspPlayerActivityInfoSignal.Dispatch(para);
        }

        private void DealWithTotalChargeData(CTotalChargeData data)
        {
            // The best index is the last claimable package if there is one. Otherwise it is the
            // package after the last claimed one, capped at the final index; with neither, it is
            // 0. Example: flags got, not, not with 1200 charged make package 0 FIN_DRAW, package 1
            // (threshold 1000) CAN_DRAW and best, and package 2 (threshold 2000) NOT_ACHIEVE.
            totalChargeBestPrizeIndex = 0;
            bool state = false;
            totalChargeNum = data.iTotalChargeNum;
            int lastIndex = -1;
            int bestIndex = -1;
            int len = data.bCount;
            for (int i = 0; i < len; i++)
            {
                byte prizeFlag = data.szGetPrizeFlag[i];
                int totalLimit = limitValue[i];
                if (prizeFlag == (int)TOTAL_CHARGE_PRIZE_FLAG.GOT)
                {
                    totalChargePackageState[i] = (int)TOTAL_CHARGE_PACKAGE.FIN_DRAW;
                    lastIndex = i;
                }
                else if (totalChargeNum >= totalLimit)
                {
                    totalChargePackageState[i] = (int)TOTAL_CHARGE_PACKAGE.CAN_DRAW;
                    bestIndex = i;
                    state = true;
                }
                else
                {
                    totalChargePackageState[i] = (int)TOTAL_CHARGE_PACKAGE.NOT_ACHIEVE;
                }
            }
            if (bestIndex >= 0)
            {
                totalChargeBestPrizeIndex = bestIndex;
            }
            else if (lastIndex >= 0)
            {
                // The step past the last claimed package is capped so the index stays within
                // TOTAL_CHARGE_NUMBER.
                if (lastIndex < (int)TOTAL_CHARGE_PRIZE.TOTAL_CHARGE_NUMBER - 1)
                    lastIndex++;
                totalChargeBestPrizeIndex = lastIndex;
            }

            ///check prize state
            SetTotalChargePrizeState(state);
            // The red icons are refreshed only after the claimable flag has been updated, and that
            // flag is true when at least one package is CAN_DRAW.
            UpdateActivityRedIconSignal.Dispatch();
        }
    }

}
