/*
 * Connects BroadcastUI to two bool signals: one pauses or resumes the scrolling label, the other
 * moves the panel between two depths. Registration initializes the view and starts a one-shot
 * timer that later starts the first label tween. Removal detaches the listeners, destroys the view
 * and cancels that timer.
 */
namespace pocket.tencent.com
{
    using pocket.tencent.com;
    using strange.extensions.mediation.impl;
    using System;
    using UnityEngine;

    public class BroadcastMediator : Mediator
    {
        [Inject]
        public BroadcastChangeDepthSignal _broadcastChangeDepthSignal { get; set; }

        [Inject]
        public BroadcastSwitchUISignal _broadcastSwitchUISignal { get; set; }

        public override void OnRegister()
        {
            this._broadcastSwitchUISignal.AddListener(new Action<bool>(this.OnSwitchUI));
            this._broadcastChangeDepthSignal.AddListener(new Action<bool>(this.OnChangeBroadcastDepth));
            this.View.Initialize();
            GameTimer.GetInstance().Register("Broadcast UI Init", 5000f, 1, new OnTimerDelegate(this.OnBroadcastMsg));
        }

        public override void OnRemove()
        {
            // Listeners are removed using new delegates to the same methods; delegates with the
            // same target and method compare equal.
            this._broadcastSwitchUISignal.RemoveListener(new Action<bool>(this.OnSwitchUI));
            this._broadcastChangeDepthSignal.RemoveListener(new Action<bool>(this.OnChangeBroadcastDepth));
            this.View.Destroy();
            GameTimer.GetInstance().UnRegister("Broadcast UI Init");
        }

        /// <summary>
        /// Timer callback whose arguments are ignored; it only starts the label tween when a view
        /// is present.
        /// </summary>
        private void OnBroadcastMsg(int second, float ms)
        {
            if (this.View != null)
            {
                this.View.TweenLabel();
            }
        }

        private void OnChangeBroadcastDepth(bool isTop)
        {
            // Does nothing when there is no UI root or UIPanel. true sets depth 900 so the panel
            // draws above lower-depth panels; false puts it back to 3.
            if (this.View._UIRoot != null)
            {
                UIPanel component = this.View._UIRoot.GetComponent<UIPanel>();
                if (component != null)
                {
                    if (isTop)
                    {
                        component.depth = 900;
                    }
                    else
                    {
                        component.depth = 3;
                    }
                }
            }
        }

        /// <summary>
        /// false pauses the label tween and true resumes it.
        /// </summary>
        private void OnSwitchUI(bool bShow)
        {
            if (!bShow)
            {
                this.View.PauseTweenLabel();
            }
            else
            {
                this.View.ResumeTweenLabel();
            }
        }

        [Inject]
        public BroadcastUI View { get; set; }
    }
}
