/*
 * Plays an audio clip on the owner's AudioSource for the event's span, honouring sequence pause
 * and resume unless told to ignore them. Timing comes from the sequence frame rate: the clip is
 * positioned at the start offset in frames plus the time already elapsed since the trigger.
 * GetMaxLength and GetMaxStartOffset convert the clip length into frames so the timeline can cap
 * the event, and OnFinish and OnStop only silence the source if it still holds this event's clip.
 */
using UnityEngine;

namespace Flux
{
    [FEvent("Audio/Play Audio")]
    public class FPlayAudioEvent : FEvent
    {
        [SerializeField]
        private AudioClip _audioClip = null;

        [Range(0f, 1f)]
        [SerializeField]
        private float _volume = 1f;

        [SerializeField]
        private bool _loop = false;

        [SerializeField]
        private bool _ignorePause = false;

        /// <summary>
        /// Start offset is measured in frames, not seconds, and is converted using the sequence
        /// frame rate when the event triggers.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private int _startOffset = 0;

        private AudioSource _source;

        public AudioClip AudioClip { get { return _audioClip; } }
        public bool Loop { get { return _loop; } }
        bool IgnorePause { get { return _ignorePause; } }
        public int StartOffset { get { return _startOffset; } }

        protected override void OnTrigger(int framesSinceTrigger, float timeSinceTrigger)
        {
            // The owner's existing AudioSource is reused, and one is added only when the owner has
            // none.
            _source = Owner.GetComponent<AudioSource>();

            if (_source == null)
            {
                _source = Owner.gameObject.AddComponent<AudioSource>();
            }

            _source.volume = _volume;
            _source.loop = _loop;
            _source.clip = _audioClip;

            // Playback starts only while the sequence is actually playing, but the seek below runs
            // either way.
            if (Sequence.IsPlaying()) {
                _source.Play();
            }
            
            // Seeks so a late trigger stays in sync. For example, a 30-frame offset with
            // InverseFrameRate 1/30 gives 1 s, and 0.5 s since the trigger gives a position of 1.5
            // s.
            _source.time = _startOffset * Sequence.InverseFrameRate + timeSinceTrigger;

        }

        public override void OnPause()
        {
            if (!IgnorePause)
            {
                _source.Pause();
            }
        }

        public override void OnResume()
        {

            if (!IgnorePause)
            {
                _source.Play();
            }
        }

        protected override void OnFinish()
        {
            // The source may be shared, so it is stopped only if it still has this clip and is
            // playing; otherwise another event's sound is left alone.
            if (_source.clip == _audioClip && _source.isPlaying)
            {
                _source.Stop();

                _source.clip = null;
            }
        }

        protected override void OnStop()
        {
            if (_source.clip == _audioClip && _source.isPlaying)
            {
                _source.Stop();

                _source.clip = null;
            }
        }

        public override int GetMaxLength()
        {
            // Looping clips or an empty clip have no natural end, so the base limit applies.
            if (_loop || _audioClip == null)
            {
                return base.GetMaxLength();
            }
            else
            {
                // Converts clip seconds to frames. For example, 2.5 s at 30 fps rounds to 75
                // frames.
                return Mathf.RoundToInt(_audioClip.length * Sequence.FrameRate);
            }
        }

        /// <summary>
        /// Maximum start offset.
        /// </summary>
        /// <returns>The max start offset.</returns>
        public int GetMaxStartOffset()
        {
            if (_audioClip == null)
            {
                return 0;
            }

            // A looping clip can start anywhere in its full length; a one-shot clip must leave
            // room for the event's Length. For example, 75 frames minus a Length of 45 gives 30.
            int frames = Mathf.RoundToInt(_audioClip.length * Sequence.FrameRate);

            if (_loop)
            {
                return frames;
            }
            else
            {
                return frames - Length;
            }
        }
    }
}
