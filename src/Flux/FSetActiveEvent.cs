using UnityEngine;

namespace Flux
{
    /// <summary>
    /// Sets the owner's GameObject active or inactive on trigger and restores its earlier state
    /// when the sequence stops.
    /// </summary>
    [FEvent("Game Object/Set Active")]
    public class FSetActiveEvent : FEvent
    {
        [SerializeField]
        private bool _active = true;

        private bool _wasActive;

        public FSetActiveEvent()
        {
        }

        protected override void OnTrigger(int framesSinceTrigger, float timeSinceTrigger)
        {
            // Captures the prior active state before changing it, so OnStop can restore it.
            _wasActive = Owner.gameObject.activeSelf;

            Owner.gameObject.SetActive(_active);
        }

        /// <summary>
        /// Left empty so the chosen active state persists after the event ends normally; only a
        /// stop reverts it.
        /// </summary>
        protected override void OnFinish()
        {
        }

        protected override void OnStop()
        {
            Owner.gameObject.SetActive(_wasActive);
        }
    }
}
