/*
 * Fades the global audio listener volume by evaluating a float tween, which defaults from 0 to 1,
 * at the sequence's normalized time.
 */
using UnityEngine;

namespace Flux
{
    [FEvent("Audio/Global Volume")]
    public class FGlobalVolumeAudioEvent : FTweenEvent<FTweenFloat>
    {
        protected override void ApplyProperty(float t)
        {
            AudioListener.volume = _tween.GetValue(t);
        }

        protected override void SetDefaultValues()
        {
            _tween = new FTweenFloat(0, 1);
        }
    }
}
