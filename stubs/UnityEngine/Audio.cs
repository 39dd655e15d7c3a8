// Stand-in for UnityEngine.AudioClip, AudioSource, AudioListener: state only, nothing is heard.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; }

		public int samples { get; set; }

		public int channels { get; set; }

		public int frequency { get; set; }

		public bool isReadyToPlay
		{
			get { return true; }
		}
	}

	public sealed class AudioSource : Behaviour
	{
		float m_Volume = 1f;
		float m_Pitch = 1f;
		bool m_PlayOnAwake = true;
		bool m_Playing;
		bool m_Paused;
		float m_StartTime;
		float m_PausedAt;

		public AudioClip clip { get; set; }

		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = Mathf.Clamp01(value); }
		}

		public float pitch
		{
			get { return m_Pitch; }
			set { m_Pitch = value; }
		}

		public bool loop { get; set; }

		public bool mute { get; set; }

		public bool playOnAwake
		{
			get { return m_PlayOnAwake; }
			set { m_PlayOnAwake = value; }
		}

		public int priority { get; set; }

		public bool ignoreListenerVolume { get; set; }

		public float time
		{
			get
			{
				if (!m_Playing)
				{
					return 0f;
				}
				return m_Paused ? m_PausedAt : Time.unscaledTime - m_StartTime;
			}
			set { m_StartTime = Time.unscaledTime - value; }
		}

		// Playing until the clip's length has passed (always, when looping); a clip of length 0 is over at once.
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused || clip == null)
				{
					return false;
				}
				if (loop && clip.length > 0f)
				{
					return true;
				}
				return Time.unscaledTime - m_StartTime < clip.length;
			}
		}

		public void Play()
		{
			m_Playing = true;
			m_Paused = false;
			m_StartTime = Time.unscaledTime;
		}

		/// <summary>
		/// The delay is ignored; Unity waits that many samples before playing.
		/// </summary>
		public void Play(ulong delay)
		{
			Play();
		}

		public void PlayDelayed(float delay)
		{
			Play();
			m_StartTime += delay;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
		}

		public void Pause()
		{
			if (m_Playing && !m_Paused)
			{
				m_PausedAt = Time.unscaledTime - m_StartTime;
				m_Paused = true;
			}
		}

		public void UnPause()
		{
			if (m_Paused)
			{
				m_StartTime = Time.unscaledTime - m_PausedAt;
				m_Paused = false;
			}
		}

		/// <summary>
		/// No effect here; Unity plays the clip over the current one.
		/// </summary>
		public void PlayOneShot(AudioClip clip)
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
		}
	}

	public sealed class AudioListener : Behaviour
	{
		static float s_Volume = 1f;

		public static float volume
		{
			get { return s_Volume; }
			set { s_Volume = value; }
		}

		public static bool pause { get; set; }
	}
}
