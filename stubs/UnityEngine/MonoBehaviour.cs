// Stand-in for UnityEngine.MonoBehaviour: coroutines, Invoke timers, the yield instructions.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator m_Routine;
		internal MonoBehaviour m_Owner;
		internal string m_MethodName;
		internal bool m_Done;
		internal int m_WaitKind;
		internal float m_ResumeTime;
		internal int m_ResumeFrame;
		internal object m_WaitOn;
		internal Coroutine m_Waiter;

		internal Coroutine()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_ActiveEnabled;
		internal int m_Running;

		public bool useGUILayout { get; set; }

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineRuntime.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = EngineRuntime.FindMethod(GetType(), methodName, value != null ? 1 : 0);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			IEnumerator routine = m.Invoke(this, args) as IEnumerator;
			if (routine == null)
			{
				return null;
			}
			return EngineRuntime.StartCoroutine(this, routine, methodName);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public void StopCoroutine(string methodName)
		{
			EngineRuntime.StopCoroutines(this, methodName, null, null);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			EngineRuntime.StopCoroutines(this, null, routine, null);
		}

		public void StopCoroutine(Coroutine routine)
		{
			EngineRuntime.StopCoroutines(this, null, null, routine);
		}

		public void StopAllCoroutines()
		{
			EngineRuntime.StopAllCoroutines(this);
		}

		public void Invoke(string methodName, float time)
		{
			EngineRuntime.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineRuntime.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			EngineRuntime.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			EngineRuntime.CancelInvoke(this, methodName);
		}

		public bool IsInvoking()
		{
			return EngineRuntime.IsInvoking(this, null);
		}

		public bool IsInvoking(string methodName)
		{
			return EngineRuntime.IsInvoking(this, methodName);
		}
	}
}
