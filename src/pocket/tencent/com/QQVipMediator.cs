/*
 * Connects QQVipUI to payment: registration builds the view and forwards each payVipsSignal type
 * to MidasPaySignal, and removal unhooks that listener.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class QQVipMediator : Mediator
    {
        [Inject]
        public QQVipUI View { get; set; }

        [Inject]
        public MidasPaySignal MidasPaySignal { get; set; }

        public override void OnRegister()
        {
            View.Initialize();

            View.payVipsSignal.AddListener(OnpayVIP);
        }

        public override void OnRemove()
        {
            View.payVipsSignal.RemoveListener(OnpayVIP);
        }

        private void OnpayVIP(int type)
        {
            // The first argument is always 1; the view's type goes second.
            MidasPaySignal.Dispatch(1, type);
        }
    }
}
