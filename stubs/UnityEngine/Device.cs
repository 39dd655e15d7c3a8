// Stand-in for UnityEngine's device side (Screen, Input, Touch, SystemInfo, Handheld, Cursor, QualitySettings): fixed answers from settings.
using System;

namespace UnityEngine
{
	public enum ScreenOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		Landscape = 3,
		LandscapeRight = 4,
		AutoRotation = 5
	}

	public enum DeviceOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4,
		FaceUp = 5,
		FaceDown = 6
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		Delete = 127,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Insert = 277,
		Home = 278,
		End = 279,
		PageUp = 280,
		PageDown = 281,
		F1 = 282,
		F2 = 283,
		F3 = 284,
		F4 = 285,
		F5 = 286,
		F6 = 287,
		F7 = 288,
		F8 = 289,
		F9 = 290,
		F10 = 291,
		F11 = 292,
		F12 = 293,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
		Menu = 319,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325
	}

	public struct Touch
	{
		public int fingerId { get; set; }

		public Vector2 position { get; set; }

		public Vector2 deltaPosition { get; set; }

		public float deltaTime { get; set; }

		public int tapCount { get; set; }

		public TouchPhase phase { get; set; }
	}

	public sealed class Screen
	{
		static int s_Width = Setting("POCKET_SCREEN_WIDTH", 1280);
		static int s_Height = Setting("POCKET_SCREEN_HEIGHT", 720);
		static ScreenOrientation s_Orientation = ScreenOrientation.LandscapeLeft;

		static int Setting(string name, int fallback)
		{
			int v;
			return int.TryParse(Environment.GetEnvironmentVariable(name), out v) && v > 0 ? v : fallback;
		}

		public static int width
		{
			get { return s_Width; }
		}

		public static int height
		{
			get { return s_Height; }
		}

		public static float dpi
		{
			// Fixed here; Unity reports the screen's real density, or 0 when it is unknown.
			get { return 320f; }
		}

		public static bool fullScreen { get; set; }

		public static int sleepTimeout { get; set; }

		public static ScreenOrientation orientation
		{
			get { return s_Orientation; }
			set { s_Orientation = value; }
		}

		public static bool autorotateToPortrait { get; set; }

		public static bool autorotateToPortraitUpsideDown { get; set; }

		public static bool autorotateToLandscapeLeft { get; set; }

		public static bool autorotateToLandscapeRight { get; set; }

		/// <summary>
		/// The fullscreen argument is ignored and fullScreen keeps its value; Unity applies it
		/// along with the size.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			s_Width = width;
			s_Height = height;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	// No keys, touches or mouse: the host delivers taps as SendMessage("OnClick").
	public sealed class Input
	{
		public static bool multiTouchEnabled { get; set; }

		public static int touchCount
		{
			get { return 0; }
		}

		public static Touch[] touches
		{
			get { return new Touch[0]; }
		}

		public static Touch GetTouch(int index)
		{
			throw new ArgumentException("Index out of bounds.");
		}

		public static Vector3 mousePosition
		{
			get { return Vector3.zero; }
		}

		public static Vector3 acceleration
		{
			// Fixed here, as if the device lay face up; Unity reads the accelerometer.
			get { return new Vector3(0f, 0f, -1f); }
		}

		public static bool anyKey
		{
			get { return false; }
		}

		public static bool anyKeyDown
		{
			get { return false; }
		}

		public static string inputString
		{
			get { return ""; }
		}

		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKey(string name) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyDown(string name) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetKeyUp(string name) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
		public static float GetAxisRaw(string axisName) { return 0f; }
	}

	public sealed class SystemInfo
	{
		static string Setting(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}

		public static string deviceUniqueIdentifier
		{
			get { return Setting("POCKET_DEVICE_ID", "0123456789abcdef0123456789abcdef"); }
		}

		public static string deviceModel
		{
			get { return Setting("POCKET_DEVICE_MODEL", "Pocket Host Device"); }
		}

		public static string deviceName
		{
			get { return Setting("POCKET_DEVICE_NAME", "pocket-host"); }
		}

		public static string operatingSystem
		{
			get { return Setting("POCKET_OS", "Android OS 5.1.1 / API-22"); }
		}

		public static int systemMemorySize
		{
			get { return 2048; }
		}

		public static int graphicsMemorySize
		{
			get { return 512; }
		}

		public static string graphicsDeviceName
		{
			get { return "Null Device"; }
		}

		public static string graphicsDeviceVendor
		{
			get { return "None"; }
		}

		public static string graphicsDeviceVersion
		{
			get { return "None"; }
		}

		public static string processorType
		{
			get { return "ARMv7 VFPv3 NEON"; }
		}

		public static int processorCount
		{
			get { return Environment.ProcessorCount; }
		}

		public static bool supportsImageEffects
		{
			get { return false; }
		}
	}

	public sealed class Handheld
	{
		/// <summary>
		/// Does nothing here; Unity vibrates the device.
		/// </summary>
		public static void Vibrate()
		{
		}

		public static bool use32BitDisplayBuffer { get; set; }

		public static void PlayFullScreenMovie(string path)
		{
		}
	}
}
