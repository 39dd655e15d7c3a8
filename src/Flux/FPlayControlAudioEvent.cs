/*
 * Triggers audio indirectly by broadcasting the clip and a delay through Messenger under a fixed
 * event name, leaving actual playback to whatever listens for that message.
 */
using UnityEngine;

namespace Flux
{
    [FEvent("Audio/Play Audio")]
	public class FPlayControlAudioEvent : FEvent
	{
        public AudioClip _audioClip = null;
		public float _delayTime = 0f;

		private AudioSource _source;

		public AudioClip AudioClip { get {return _audioClip;} }

		protected override void OnTrigger(int framesSinceTrigger, float timeSinceTrigger)
		{			
			Messenger<AudioClip, float>.Broadcast("Event_3002", AudioClip, _delayTime);
		}
	}
}
