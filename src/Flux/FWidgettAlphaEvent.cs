using UnityEngine;

namespace Flux
{
    /// <summary>
    /// Tweens the alpha of an NGUI widget, either an assigned one or the owner's, and restores the
    /// starting alpha when the sequence stops. Init disables the track if no widget is available.
    /// </summary>
    [FEvent("NGUI/Tween WidgettAlpha")]
    public class FWidgettAlphaEvent : FEvent
    {

        [SerializeField]
        private FTweenFloat _tween;

        [SerializeField]
        private UIWidget _widget;

        private float _startAlpha;
        private bool _settingWidget;

        public FWidgettAlphaEvent()
        {
        }

        protected override void OnInit()
        {
            base.OnInit();

            if (Owner == null || (_widget == null && Owner.GetComponent<UIWidget>() == null))
            {
                // Marks the whole track invalid rather than failing later on a missing widget.
                _track.isValid = false;

                return;
            }

            // Records whether the widget came from the inspector, so OnStop can drop only a widget
            // borrowed from the owner.
            _settingWidget = _widget != null;

            if (_widget == null)
            {
                _widget = Owner.GetComponent<UIWidget>();
            }

            // Alpha at init time is what OnStop restores.
            _startAlpha = _widget.alpha;
        }

        protected override void SetDefaultValues()
        {
            if (_tween == null)
            {
                _tween = new FTweenFloat(0, 1);
            }
        }

        protected override void OnUpdateEvent(int framesSinceTrigger, float timeSinceTrigger)
        {
            float t = timeSinceTrigger / LengthTime;

            if (_widget)
            {
                _widget.alpha = _tween.GetValue(t);
            }
        }

        /// <summary>
        /// Reuses the runtime update so scrubbing in the editor shows the same alpha.
        /// </summary>
        protected override void OnUpdateEventEditor(int framesSinceTrigger, float timeSinceTrigger)
        {
            OnUpdateEvent(framesSinceTrigger, timeSinceTrigger);
        }

        protected override void OnStop()
        {
            if (_widget)
            {
                _widget.alpha = _startAlpha;
            }

            if (!_settingWidget)
            {
                // Clearing a borrowed widget makes the next init look it up again on the current
                // owner.
                _widget = null;
            }
        }
    }
}
