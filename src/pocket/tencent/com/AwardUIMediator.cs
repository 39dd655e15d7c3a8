/*
 * Hides the award panel's share button when HideShareButtonSignal fires, and listens only while
 * the mediator is registered.
 */
using UnityEngine;
using pocket.tencent.com;
using strange.extensions.mediation.impl;
using Pocket;

namespace pocket.tencent.com
{
    public class AwardUIMediator:Mediator
    {
        [Inject]
        public AwardUI View { get; set; }
        [Inject]
        public HideShareButtonSignal HideShareButtonSignal { get; set; }


        public override void OnRegister()
        {
            this.HideShareButtonSignal.AddListener(OnHiddenShareButton);
            // If sharing is off when the panel registers, the button is hidden at once without
            // waiting for the signal.
            if (!GameInfo.Instance().ShareUIEnable)
            {
                OnHiddenShareButton();
            }
        }

        public override void OnRemove()
        {
            this.HideShareButtonSignal.RemoveListener(OnHiddenShareButton);
        }

        private void OnHiddenShareButton()
        {
            View.HiddenShareButton();
        }
    }
}
