/*
 * Tweens the volume of the owner's AudioSource, which is looked up once at init and written with
 * the tween value on each property update.
 */
using UnityEngine;

namespace Flux
{
    [FEvent("Audio/Volume")]
    public class FVolumeAudioEvent : FTweenEvent<FTweenFloat>
    {
        private AudioSource _source;

        protected override void OnInit()
        {
            _source = Owner.GetComponent<AudioSource>();
        }

        protected override void ApplyProperty(float t)
        {
            _source.volume = _tween.GetValue(t);
        }
    }
}
