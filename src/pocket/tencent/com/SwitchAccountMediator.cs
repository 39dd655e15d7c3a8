/*
 * Binds the account-switch view. ShowUISignal opens the view only when the dispatched type equals
 * the view's own runtime type. A chosen platform is stored as the next login platform before a
 * logout is triggered.
 */
using Apollo;
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
    public class SwitchAccountMediator : Mediator
    {
        [Inject]
        public SwitchAccountUI View { get; set; }

        [Inject]
        public ShowUISignal ShowUiSignal { get; set; }

        public override void OnRegister()
        {
            View.init();

            View.switchLoginAccount.AddListener(OnSwitchAccount);
            ShowUiSignal.AddListener(ShowListView);
        }

        public override void OnRemove()
        {
            ShowUiSignal.RemoveListener(ShowListView);
            View.switchLoginAccount.RemoveListener(OnSwitchAccount);
        }

        private void ShowListView(System.Type type)
        {
            if (type != View.GetType())
            {
                return;
            }
            View.Show();
        }

        private void OnSwitchAccount(ApolloPlatform mPlatform)
        {
            // NextLoginPlatform is set first, so it is already in place when GameLogout(true)
            // runs.
            LoginHelper.GetInstance().NextLoginPlatform = mPlatform;
            LoginHelper.GetInstance().GameLogout(true);
        }
    }
}
