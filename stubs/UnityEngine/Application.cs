// Stand-in for UnityEngine.Application: scene loading through the host, paths and platform from settings (environment).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		XBOX360 = 10,
		PS3 = 9,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16,
		WebGLPlayer = 17,
		WP8Player = 18
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum ThreadPriority
	{
		Low = 0,
		BelowNormal = 1,
		Normal = 2,
		High = 4
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
		Unknown = 42
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		internal float m_Progress;
		internal string m_SceneName;
		internal int m_SceneIndex;
		internal bool m_Additive;
		bool m_AllowSceneActivation = true;

		public bool isDone
		{
			get { return m_IsDone; }
		}

		public float progress
		{
			get { return m_Progress; }
		}

		public int priority { get; set; }

		public bool allowSceneActivation
		{
			get { return m_AllowSceneActivation; }
			set { m_AllowSceneActivation = value; }
		}
	}

	public sealed class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static bool s_QuitRequested;
		static string s_LoadedLevelName = "";
		static int s_LoadedLevel = -1;
		static List<string> s_Scenes = new List<string>();
		static LogCallback s_LogCallback;
		[ThreadStatic]
		static bool s_InLogCallback;

		public static event LogCallback logMessageReceived;

		public static void RegisterLogCallback(LogCallback handler)
		{
			s_LogCallback = handler;
		}

		public static void RegisterLogCallbackThreaded(LogCallback handler)
		{
			s_LogCallback = handler;
		}

		internal static void SendLog(string condition, string stackTrace, LogType type)
		{
			if (s_InLogCallback)
			{
				return;
			}
			s_InLogCallback = true;
			try
			{
				if (s_LogCallback != null)
				{
					s_LogCallback(condition, stackTrace, type);
				}
				if (logMessageReceived != null)
				{
					logMessageReceived(condition, stackTrace, type);
				}
			}
			catch (Exception e)
			{
				Console.Out.WriteLine("[Exception] log callback: " + e.Message);
			}
			finally
			{
				s_InLogCallback = false;
			}
		}

		// ---- scenes ----

		internal static void SetScenes(string[] names)
		{
			s_Scenes = new List<string>(names);
		}

		static int IndexOf(string name)
		{
			int i = s_Scenes.IndexOf(name);
			if (i < 0)
			{
				// An unknown name is appended with the next index, so levelCount grows and the
				// load goes ahead; Unity instead logs an error and loads nothing.
				s_Scenes.Add(name);
				i = s_Scenes.Count - 1;
			}
			return i;
		}

		static string NameOf(int index)
		{
			if (index >= 0 && index < s_Scenes.Count)
			{
				return s_Scenes[index];
			}
			Debug.LogError("Scene with build index " + index + " couldn't be loaded because it is not in the build settings");
			return null;
		}

		internal static void SetLoadedLevel(string name, int index)
		{
			s_LoadedLevelName = name;
			s_LoadedLevel = index;
		}

		public static string loadedLevelName
		{
			get { return s_LoadedLevelName; }
		}

		public static int loadedLevel
		{
			get { return s_LoadedLevel; }
		}

		public static int levelCount
		{
			get { return s_Scenes.Count; }
		}

		public static bool isLoadingLevel
		{
			get { return EngineRuntime.IsLoading; }
		}

		public static void LoadLevel(string name)
		{
			EngineRuntime.RequestLoad(name, IndexOf(name), false);
		}

		public static void LoadLevel(int index)
		{
			string name = NameOf(index);
			if (name != null)
			{
				EngineRuntime.RequestLoad(name, index, false);
			}
		}

		public static void LoadLevelAdditive(string name)
		{
			EngineRuntime.RequestLoad(name, IndexOf(name), true);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return EngineRuntime.RequestLoadAsync(levelName, IndexOf(levelName), false);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			string name = NameOf(index);
			return EngineRuntime.RequestLoadAsync(name != null ? name : "", index, false);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			return EngineRuntime.RequestLoadAsync(levelName, IndexOf(levelName), true);
		}

		// ---- paths and platform ----

		static string Setting(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}

		static string Dir(string path)
		{
			try
			{
				Directory.CreateDirectory(path);
			}
			catch (Exception)
			{
			}
			return path.Replace('\\', '/');
		}

		static string TempRoot
		{
			get { return Path.Combine(Path.GetTempPath(), "pocket"); }
		}

		public static string persistentDataPath
		{
			get { return Dir(Setting("POCKET_DATA_DIR", Path.Combine(TempRoot, "persistent"))); }
		}

		public static string temporaryCachePath
		{
			get { return Dir(Setting("POCKET_CACHE_DIR", Path.Combine(TempRoot, "cache"))); }
		}

		public static string dataPath
		{
			get { return Setting("POCKET_APP_DIR", Path.Combine(AppContext.BaseDirectory, "Assets")).Replace('\\', '/'); }
		}

		public static string streamingAssetsPath
		{
			get { return Setting("POCKET_STREAMING_DIR", Path.Combine(dataPath, "StreamingAssets")).Replace('\\', '/'); }
		}

		public static RuntimePlatform platform
		{
			get
			{
				string v = Environment.GetEnvironmentVariable("POCKET_PLATFORM");
				RuntimePlatform p;
				if (!string.IsNullOrEmpty(v) && Enum.TryParse<RuntimePlatform>(v, true, out p))
				{
					return p;
				}
				return RuntimePlatform.Android;
			}
		}

		public static NetworkReachability internetReachability
		{
			get
			{
				string v = Environment.GetEnvironmentVariable("POCKET_REACHABILITY");
				NetworkReachability r;
				if (!string.IsNullOrEmpty(v) && Enum.TryParse<NetworkReachability>(v, true, out r))
				{
					return r;
				}
				return NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}

		public static SystemLanguage systemLanguage
		{
			// Always ChineseSimplified here; Unity reports the device's language.
			get { return SystemLanguage.ChineseSimplified; }
		}

		public static int targetFrameRate { get; set; }

		public static bool runInBackground { get; set; }

		public static ThreadPriority backgroundLoadingPriority { get; set; }

		public static bool isPlaying
		{
			get { return true; }
		}

		public static bool isEditor
		{
			get { return false; }
		}

		public static bool isMobilePlatform
		{
			get { RuntimePlatform p = platform; return p == RuntimePlatform.Android || p == RuntimePlatform.IPhonePlayer; }
		}

		public static string version
		{
			get { return Setting("POCKET_APP_VERSION", "1.0.0"); }
		}

		public static string unityVersion
		{
			get { return "4.7.2f1"; }
		}

		public static string bundleIdentifier
		{
			get { return Setting("POCKET_BUNDLE_ID", "com.example.pocket"); }
		}

		public static void Quit()
		{
			s_QuitRequested = true;
			EngineRuntime.Broadcast(delegate(TypeMessages tm) { return tm.OnApplicationQuit; }, null, false);
			PlayerPrefs.Save();
		}

		public static void OpenURL(string url)
		{
			// Only logs the address; Unity hands it to the system to open.
			Debug.Log("Application.OpenURL: " + url);
		}
	}
}
