// Stand-in for StrangeIoC contexts (strange.extensions.context): MVCSContext, ContextView and their api types.
using UnityEngine;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace strange.extensions.context.api
{
	public interface IContext
	{
		IContext Start();
		void AddView(object view);
		void RemoveView(object view);
	}

	public enum ContextStartupFlags
	{
		/// Bindings are mapped and the context launched inside the constructor.
		AUTOMATIC = 0
	}

	public enum ContextExceptionType
	{
		/// A view found no context to register with.
		NO_CONTEXT
	}
}

namespace strange.extensions.context.impl
{
	using strange.extensions.context.api;

	public class ContextView : MonoBehaviour
	{
		public IContext context { get; set; }

		protected virtual void OnDestroy()
		{
			if (context != null && MVCSContext.firstContext == context)
			{
				MVCSContext.firstContext = null;
			}
		}
	}

	public class MVCSContext : IContext
	{
		/// The first context made; views with no ContextView above them register with it.
		internal static IContext firstContext;

		public MVCSContext(MonoBehaviour view) : this(view, ContextStartupFlags.AUTOMATIC)
		{
		}

		public MVCSContext(MonoBehaviour view, ContextStartupFlags flags)
		{
			if (firstContext == null)
			{
				firstContext = this;
			}
			injectionBinder = new InjectionBinder();
			addCoreComponents();
			Start();
		}

		public IInjectionBinder injectionBinder { get; private set; }

		public IMediationBinder mediationBinder
		{
			get { return injectionBinder.GetInstance<IMediationBinder>(); }
		}

		public ICommandBinder commandBinder
		{
			get { return injectionBinder.GetInstance<ICommandBinder>(); }
		}

		/// Signals are the only command triggers here, so SignalCommandBinder is also the default.
		protected virtual void addCoreComponents()
		{
			injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
			injectionBinder.Bind<IMediationBinder>().To<MediationBinder>().ToSingleton();
			injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
		}

		protected virtual void mapBindings()
		{
		}

		public virtual IContext Start()
		{
			mapBindings();
			return this;
		}

		public void AddView(object view)
		{
			mediationBinder.AddView(view as View);
		}

		public void RemoveView(object view)
		{
			mediationBinder.RemoveView(view as View);
		}

		/// The instance bound to T, or null when T is not bound.
		public object GetComponent<T>()
		{
			if (injectionBinder.GetBinding(typeof(T)) == null)
			{
				return null;
			}
			return injectionBinder.GetInstance(typeof(T));
		}
	}
}
