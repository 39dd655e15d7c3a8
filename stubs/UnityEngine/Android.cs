// Stand-in for UnityEngine's Android JNI bridge (AndroidJavaObject/Class/Proxy, AndroidJNI): accepts every call, answers blank, never throws.
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		string m_ClassName;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_ClassName = className;
		}

		internal AndroidJavaObject()
		{
			m_ClassName = "java.lang.Object";
		}

		// Object-typed answers are blank objects (so chained calls go on); other types their default.
		internal static T Blank<T>()
		{
			// Unity gives null for a null Java result; object answers here never are.
			if (typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject();
			}
			if (typeof(T) == typeof(AndroidJavaClass))
			{
				return (T)(object)new AndroidJavaClass("java.lang.Object");
			}
			return default(T);
		}

		public void Call(string methodName, params object[] args)
		{
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Blank<T>();
		}

		public void CallStatic(string methodName, params object[] args)
		{
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Blank<T>();
		}

		public T Get<T>(string fieldName)
		{
			return Blank<T>();
		}

		public void Set<T>(string fieldName, T val)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return Blank<T>();
		}

		public void SetStatic<T>(string fieldName, T val)
		{
		}

		public IntPtr GetRawObject()
		{
			return IntPtr.Zero;
		}

		public IntPtr GetRawClass()
		{
			return IntPtr.Zero;
		}

		public void Dispose()
		{
		}

		public override string ToString()
		{
			return m_ClassName;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public class AndroidJavaProxy
	{
		public readonly AndroidJavaClass javaInterface;

		public AndroidJavaProxy(string javaInterface)
		{
			this.javaInterface = new AndroidJavaClass(javaInterface);
		}

		public AndroidJavaProxy(AndroidJavaClass javaInterface)
		{
			this.javaInterface = javaInterface;
		}

		public virtual AndroidJavaObject Invoke(string methodName, object[] args)
		{
			// Unity calls the proxy's matching C# method; this stub calls none and gives null.
			return null;
		}
	}

	public sealed class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			return 0;
		}

		public static int DetachCurrentThread()
		{
			return 0;
		}

		public static IntPtr FindClass(string name)
		{
			return IntPtr.Zero;
		}

		public static void DeleteLocalRef(IntPtr obj)
		{
		}

		public static void DeleteGlobalRef(IntPtr obj)
		{
		}
	}

	public sealed class AndroidJNIHelper
	{
		public static bool debug { get; set; }
	}
}
