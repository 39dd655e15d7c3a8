/*
 * A Strange IoC mediator that wires DayLoginPanel to the sign-in signals. On register it
 * initialises the view and requests the player's aux info for the current Uin. The sign-in
 * response refreshes the view and the reward response hands the claim result on. A show request
 * displays the view or a loading state depending on View.IsInfoRefreshed. OnRemove detaches every
 * listener before destroying the view.
 */
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
    public class DayLoginMediator : Mediator
    {
        [Inject]
        public ShowSignInUISignal showSignInUI { get; set; }
        [Inject]
        public UICloseSignal uICloseSignal { get; set; }
        [Inject]
        public DayLoginPanel View { get; set; }
        [Inject]
        public RspDaySignInSignal rspDaySignInSignal { get; set; }
        [Inject]
        public RspGetRewardSignal rspGetRewardSignal { get; set; }
        public DayLoginMediator()
        {
        }

        public override void OnRegister()
        {
            View.InitView();
            GameSvrLogic.Instance().GetPlayerAuxInfoRequest(GameInfo.Instance().Uin);
            // This mediator only sets the flag to false. Until something else sets it true, show
            // requests display loading.
            View.IsInfoRefreshed = false;
            rspDaySignInSignal.AddListener(OnDaySignInRespon);
            rspGetRewardSignal.AddListener(OnGetRewardSignal);
            showSignInUI.AddListener(OnShowDayLogin);
            View.closeSignal.AddListener(OnUIClose);
        }

        public override void OnRemove()
        {
            rspDaySignInSignal.RemoveListener(OnDaySignInRespon);
            rspGetRewardSignal.RemoveListener(OnGetRewardSignal);
            View.closeSignal.RemoveListener(OnUIClose);
            showSignInUI.RemoveListener(OnShowDayLogin);
            View.DestoryView();
        }

        private void OnUIClose()
        {
            // Converts the view's close into a UICloseSignal dispatch with argument 2.
            uICloseSignal.Dispatch(2);
        }

        private void OnShowDayLogin()
        {
            if (View.IsInfoRefreshed == true)
            {
                View.ShowView();
            }
            else
            {
                View.ShowLoading();
            }
        }

        /// <summary>
        /// A null response is ignored, so the view keeps its current state.
        /// </summary>
        private void OnDaySignInRespon(Pocket.CRspFetchPlayerAuxInfoPara response)
        {
            if (response != null)
            {
                View.RefreshDayLogin(response.stSignInInfo);
            }
        }

        private void OnGetRewardSignal(Pocket.CRspClaimRewardPara response)
        {
            if (response != null)
            {
                View.GetLoginReward(response);
            }
        }
    }
}
