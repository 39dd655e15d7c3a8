// Stand-in for UnityEngine.ParticleSystem and ParticleSystemRenderer: settings and play state only, no particles.
namespace UnityEngine
{
	public enum ParticleSystemRenderMode
	{
		Billboard = 0,
		Stretch = 1,
		HorizontalBillboard = 2,
		VerticalBillboard = 3,
		Mesh = 4
	}

	public enum ParticleSystemSimulationSpace
	{
		Local = 0,
		World = 1
	}

	public sealed class ParticleSystemRenderer : Renderer
	{
		public ParticleSystemRenderMode renderMode { get; set; }

		public Mesh mesh { get; set; }

		public float lengthScale { get; set; }

		public float velocityScale { get; set; }

		public float maxParticleSize { get; set; }
	}

	[RequireComponent(typeof(ParticleSystemRenderer))]
	public sealed class ParticleSystem : Component
	{
		public struct EmissionModule
		{
			internal ParticleSystem m_System;

			public bool enabled
			{
				get { return m_System.enableEmission; }
				set { m_System.enableEmission = value; }
			}
		}

		float m_Duration = 5f;
		float m_StartLifetime = 5f;
		float m_StartSize = 1f;
		float m_StartSpeed = 5f;
		float m_EmissionRate = 10f;
		float m_PlaybackSpeed = 1f;
		bool m_Loop = true;
		bool m_PlayOnAwake = true;
		bool m_EnableEmission = true;
		Color m_StartColor = Color.white;
		int m_MaxParticles = 1000;
		bool m_Playing;
		bool m_Paused;
		float m_StartTime;
		float m_PausedAt;

		public float duration
		{
			get { return m_Duration; }
			set { m_Duration = value; }
		}

		public float startDelay { get; set; }

		public float startLifetime
		{
			get { return m_StartLifetime; }
			set { m_StartLifetime = value; }
		}

		public float startSize
		{
			get { return m_StartSize; }
			set { m_StartSize = value; }
		}

		public float startSpeed
		{
			get { return m_StartSpeed; }
			set { m_StartSpeed = value; }
		}

		public float startRotation { get; set; }

		public Color startColor
		{
			get { return m_StartColor; }
			set { m_StartColor = value; }
		}

		public float emissionRate
		{
			get { return m_EmissionRate; }
			set { m_EmissionRate = value; }
		}

		public bool enableEmission
		{
			get { return m_EnableEmission; }
			set { m_EnableEmission = value; }
		}

		public EmissionModule emission
		{
			get
			{
				EmissionModule m = new EmissionModule();
				m.m_System = this;
				return m;
			}
		}

		public float playbackSpeed
		{
			get { return m_PlaybackSpeed; }
			set { m_PlaybackSpeed = value; }
		}

		public bool loop
		{
			get { return m_Loop; }
			set { m_Loop = value; }
		}

		public bool playOnAwake
		{
			get { return m_PlayOnAwake; }
			set { m_PlayOnAwake = value; }
		}

		public float gravityModifier { get; set; }

		public ParticleSystemSimulationSpace simulationSpace { get; set; }

		public int maxParticles
		{
			get { return m_MaxParticles; }
			set { m_MaxParticles = value; }
		}

		/// <summary>
		/// Always 0 in this stub, since no particles are simulated. Unity reports the number of
		/// live particles.
		/// </summary>
		public int particleCount
		{
			get { return 0; }
		}

		public float time
		{
			get { return m_Playing ? (m_Paused ? m_PausedAt : (Time.time - m_StartTime) * m_PlaybackSpeed) : 0f; }
			set { m_StartTime = Time.time - value; }
		}

		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused)
				{
					return false;
				}
				if (m_Loop)
				{
					return true;
				}
				return (Time.time - m_StartTime) * m_PlaybackSpeed < startDelay + m_Duration + m_StartLifetime;
			}
		}

		public bool isStopped
		{
			get { return !m_Playing; }
		}

		public bool isPaused
		{
			get { return m_Paused; }
		}

		ParticleSystem[] Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>() : new ParticleSystem[] { this };
		}

		public void Play()
		{
			Play(true);
		}

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				p.m_Playing = true;
				p.m_Paused = false;
				p.m_StartTime = Time.time;
			}
		}

		public void Stop()
		{
			Stop(true);
		}

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				p.m_Playing = false;
				p.m_Paused = false;
			}
		}

		public void Pause()
		{
			Pause(true);
		}

		public void Pause(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				if (p.m_Playing && !p.m_Paused)
				{
					p.m_PausedAt = p.time;
					p.m_Paused = true;
				}
			}
		}

		public void Clear()
		{
		}

		public void Clear(bool withChildren)
		{
		}

		public void Simulate(float t)
		{
		}

		public void Simulate(float t, bool withChildren, bool restart)
		{
		}

		/// <summary>
		/// This stub emits nothing. Unity spawns count particles at once.
		/// </summary>
		public void Emit(int count)
		{
		}

		public bool IsAlive()
		{
			return isPlaying;
		}

		/// <summary>
		/// withChildren is ignored in this stub. Unity also treats the system as alive while any
		/// child system is alive.
		/// </summary>
		public bool IsAlive(bool withChildren)
		{
			return isPlaying;
		}
	}
}
