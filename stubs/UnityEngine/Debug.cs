// Stand-in for UnityEngine.Debug: log lines on standard output, prefixed by level; forwards to Application's log callbacks.
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public class UnityException : Exception
	{
		public UnityException()
		{
		}

		public UnityException(string message) : base(message)
		{
		}

		public UnityException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	public sealed class Debug
	{
		static readonly object s_Lock = new object();

		public static bool isDebugBuild
		{
			// Always true here; Unity gives true only in the editor or a development build.
			get { return true; }
		}

		internal static void Write(LogType type, string text, string stackTrace)
		{
			string prefix;
			switch (type)
			{
			case LogType.Error:
				prefix = "[Error] ";
				break;
			case LogType.Assert:
				prefix = "[Assert] ";
				break;
			case LogType.Warning:
				prefix = "[Warning] ";
				break;
			case LogType.Exception:
				prefix = "[Exception] ";
				break;
			default:
				prefix = "[Log] ";
				break;
			}
			lock (s_Lock)
			{
				Console.Out.WriteLine(prefix + text);
				if (type == LogType.Exception && stackTrace != null)
				{
					Console.Out.WriteLine(stackTrace);
				}
				Console.Out.Flush();
			}
			Application.SendLog(text, stackTrace != null ? stackTrace : "", type);
		}

		static string Text(object message)
		{
			return message != null ? message.ToString() : "Null";
		}

		public static void Log(object message)
		{
			Write(LogType.Log, Text(message), null);
		}

		public static void Log(object message, Object context)
		{
			Write(LogType.Log, Text(message), null);
		}

		public static void LogFormat(string format, params object[] args)
		{
			Write(LogType.Log, string.Format(format, args), null);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, Text(message), null);
		}

		public static void LogWarning(object message, Object context)
		{
			Write(LogType.Warning, Text(message), null);
		}

		public static void LogWarningFormat(string format, params object[] args)
		{
			Write(LogType.Warning, string.Format(format, args), null);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, Text(message), null);
		}

		public static void LogError(object message, Object context)
		{
			Write(LogType.Error, Text(message), null);
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			Write(LogType.Error, string.Format(format, args), null);
		}

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception != null ? exception.GetType().Name + ": " + exception.Message : "Null", exception != null ? exception.StackTrace : null);
		}

		public static void LogException(Exception exception, Object context)
		{
			LogException(exception);
		}

		public static void Assert(bool condition)
		{
			if (!condition)
			{
				Write(LogType.Assert, "Assertion failed", null);
			}
		}

		public static void Assert(bool condition, object message)
		{
			if (!condition)
			{
				Write(LogType.Assert, Text(message), null);
			}
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}

		public static void Break()
		{
		}
	}
}
