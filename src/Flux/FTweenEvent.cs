using UnityEngine;

namespace Flux
{
    /// <summary>
    /// Drives a serialized tween from the event's timing: every update, and the trigger itself,
    /// maps elapsed time to a normalized t and hands it to the subclass's ApplyProperty.
    /// </summary>
    abstract public class FTweenEvent<T> : FEvent where T : FTweenBase
    {
        [SerializeField]
        protected T _tween;

        protected FTweenEvent()
        {
        }

        protected override void OnTrigger(int framesSinceTrigger, float timeSinceTrigger)
        {
            // Applying at trigger time sets the starting value on the first frame rather than one
            // update later.
            OnUpdateEvent(framesSinceTrigger, timeSinceTrigger);
        }

        protected override void OnUpdateEvent(int framesSinceTrigger, float timeSinceTrigger)
        {
            // Normalizes elapsed seconds by the event length, so 0.5 s into a 2 s event gives t =
            // 0.25.
            float t = timeSinceTrigger / LengthTime;

            ApplyProperty(t);
        }

        protected override void OnFinish()
        {
            // Forces the final tween value on finish, since the last update may land short of t =
            // 1.
            ApplyProperty(1);
        }

        protected abstract void ApplyProperty(float t);
    }
}
