// Stand-in for UnityEngine.Time: clock advanced by the host's frames.
namespace UnityEngine
{
	public sealed class Time
	{
		static float s_Time;
		static float s_DeltaTime;
		static float s_UnscaledTime;
		static float s_UnscaledDeltaTime;
		static float s_TimeScale = 1f;
		static float s_FixedDeltaTime = 0.02f;
		static float s_LevelLoadTime;
		static float s_SmoothDeltaTime;
		static int s_FrameCount;
		internal static float fixedTime_;
		internal static bool s_InFixed;

		public static float time
		{
			get { return s_InFixed ? fixedTime_ : s_Time; }
		}

		public static float deltaTime
		{
			get { return s_InFixed ? s_FixedDeltaTime : s_DeltaTime; }
		}

		public static float unscaledTime
		{
			get { return s_UnscaledTime; }
		}

		public static float unscaledDeltaTime
		{
			get { return s_UnscaledDeltaTime; }
		}

		public static float smoothDeltaTime
		{
			get { return s_SmoothDeltaTime; }
		}

		public static float realtimeSinceStartup
		{
			// Advances only once per frame here. Unity reads the real clock, so its value also
			// changes within a frame.
			get { return s_UnscaledTime; }
		}

		public static int frameCount
		{
			get { return s_FrameCount; }
		}

		public static int renderedFrameCount
		{
			get { return s_FrameCount; }
		}

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		public static float fixedDeltaTime
		{
			get { return s_FixedDeltaTime; }
			set { s_FixedDeltaTime = value; }
		}

		public static float fixedTime
		{
			get { return fixedTime_; }
			internal set { fixedTime_ = value; }
		}

		static float s_MaximumDeltaTime = 0.3333333f;

		public static float maximumDeltaTime
		{
			get { return s_MaximumDeltaTime; }
			set { s_MaximumDeltaTime = value; }
		}

		public static float timeSinceLevelLoad
		{
			get { return s_Time - s_LevelLoadTime; }
		}

		internal static void BeginFrame(float dt)
		{
			if (dt < 0f)
			{
				dt = 0f;
			}
			s_FrameCount++;
			s_UnscaledDeltaTime = dt;
			s_UnscaledTime += dt;
			s_DeltaTime = dt * s_TimeScale;
			s_Time += s_DeltaTime;
			s_SmoothDeltaTime = s_FrameCount == 1 ? s_DeltaTime : s_SmoothDeltaTime * 0.8f + s_DeltaTime * 0.2f;
		}

		internal static void LevelLoaded()
		{
			s_LevelLoadTime = s_Time;
		}
	}
}
