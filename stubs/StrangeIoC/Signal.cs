// Stand-in for StrangeIoC signals (strange.extensions.signal): typed listeners called synchronously on Dispatch.
using System;

namespace strange.extensions.signal.api
{
	/// What the command binder sees of any signal: its value types and every dispatch as an object array.
	public interface ISignal
	{
		Type[] GetTypes();
		void AddRawListener(Action<object[]> callback);
		void RemoveRawListener(Action<object[]> callback);
	}
}

namespace strange.extensions.signal.impl
{
	using strange.extensions.signal.api;

	public abstract class BaseSignal : ISignal
	{
		private Action<object[]> rawListener;

		public abstract Type[] GetTypes();

		public void AddRawListener(Action<object[]> callback)
		{
			rawListener = AddUnique(rawListener, callback);
		}

		public void RemoveRawListener(Action<object[]> callback)
		{
			rawListener -= callback;
		}

		/// Typed listeners run first (in the subclass), then the raw ones (bound commands).
		protected void DispatchRaw(object[] args)
		{
			if (rawListener != null)
			{
				rawListener(args);
			}
		}

		/// Adds callback unless an equal delegate is already listening.
		protected static T AddUnique<T>(T listener, T callback) where T : class
		{
			Delegate current = listener as Delegate;
			if (current != null && Array.IndexOf(current.GetInvocationList(), callback as Delegate) >= 0)
			{
				return listener;
			}
			return Delegate.Combine(current, callback as Delegate) as T;
		}
	}

	public class Signal : BaseSignal
	{
		private Action listener;

		public Signal()
		{
		}

		public void AddListener(Action callback)
		{
			listener = AddUnique(listener, callback);
		}

		public void RemoveListener(Action callback)
		{
			listener -= callback;
		}

		public void Dispatch()
		{
			if (listener != null)
			{
				listener();
			}
			DispatchRaw(new object[0]);
		}

		public override Type[] GetTypes()
		{
			return new Type[0];
		}
	}

	public class Signal<T> : BaseSignal
	{
		private Action<T> listener;

		public Signal()
		{
		}

		public void AddListener(Action<T> callback)
		{
			listener = AddUnique(listener, callback);
		}

		public void RemoveListener(Action<T> callback)
		{
			listener -= callback;
		}

		public void Dispatch(T type1)
		{
			if (listener != null)
			{
				listener(type1);
			}
			DispatchRaw(new object[] { type1 });
		}

		public override Type[] GetTypes()
		{
			return new Type[] { typeof(T) };
		}
	}

	public class Signal<T, U> : BaseSignal
	{
		private Action<T, U> listener;

		public Signal()
		{
		}

		public void AddListener(Action<T, U> callback)
		{
			listener = AddUnique(listener, callback);
		}

		public void RemoveListener(Action<T, U> callback)
		{
			listener -= callback;
		}

		public void Dispatch(T type1, U type2)
		{
			if (listener != null)
			{
				listener(type1, type2);
			}
			DispatchRaw(new object[] { type1, type2 });
		}

		public override Type[] GetTypes()
		{
			return new Type[] { typeof(T), typeof(U) };
		}
	}

	public class Signal<T, U, V> : BaseSignal
	{
		private Action<T, U, V> listener;

		public Signal()
		{
		}

		public void AddListener(Action<T, U, V> callback)
		{
			listener = AddUnique(listener, callback);
		}

		public void RemoveListener(Action<T, U, V> callback)
		{
			listener -= callback;
		}

		public void Dispatch(T type1, U type2, V type3)
		{
			if (listener != null)
			{
				listener(type1, type2, type3);
			}
			DispatchRaw(new object[] { type1, type2, type3 });
		}

		public override Type[] GetTypes()
		{
			return new Type[] { typeof(T), typeof(U), typeof(V) };
		}
	}
}
