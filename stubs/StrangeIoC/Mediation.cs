// Stand-in for StrangeIoC mediation (strange.extensions.mediation): View, Mediator and the view-to-mediator binder.
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.injector.api;

namespace strange.extensions.mediation.api
{
	public interface IMediationBinding
	{
		IMediationBinding To<T>();
	}

	public interface IMediationBinder
	{
		IMediationBinding Bind<T>();
		/// Injects the view and, when its type is bound, adds, injects and registers its mediator.
		void AddView(strange.extensions.mediation.impl.View view);
		/// Calls OnRemove on the view's mediator and removes it.
		void RemoveView(strange.extensions.mediation.impl.View view);
	}
}

namespace strange.extensions.mediation.impl
{
	using strange.extensions.mediation.api;
	using strange.extensions.context.impl;

	public class View : MonoBehaviour
	{
		private strange.extensions.context.api.IContext registeredContext;

		/// Registers now only if a ContextView with a context is found above.
		protected virtual void Awake()
		{
			if (registeredContext == null)
			{
				bubbleToContext(false);
			}
		}

		/// Last try: the nearest ContextView above, else the first context made.
		protected virtual void Start()
		{
			if (registeredContext == null)
			{
				bubbleToContext(true);
			}
		}

		protected virtual void OnDestroy()
		{
			if (registeredContext != null)
			{
				strange.extensions.context.api.IContext context = registeredContext;
				registeredContext = null;
				context.RemoveView(this);
			}
		}

		private void bubbleToContext(bool finalTry)
		{
			strange.extensions.context.api.IContext context = null;
			for (Transform t = transform; t != null && context == null; t = t.parent)
			{
				ContextView contextView = t.GetComponent<ContextView>();
				if (contextView != null)
				{
					context = contextView.context;
				}
			}
			if (context == null && finalTry)
			{
				context = MVCSContext.firstContext;
				if (context == null)
				{
					throw new ContextException("A view (" + GetType().Name + ") found no context to register with.", strange.extensions.context.api.ContextExceptionType.NO_CONTEXT);
				}
			}
			if (context != null)
			{
				registeredContext = context;
				context.AddView(this);
			}
		}
	}

	public class Mediator : MonoBehaviour
	{
		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}

	public class MediationBinding : IMediationBinding
	{
		public Type mediatorType;

		public IMediationBinding To<T>()
		{
			mediatorType = typeof(T);
			return this;
		}
	}

	public class MediationBinder : IMediationBinder
	{
		private Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
		private Dictionary<View, Mediator> mediators = new Dictionary<View, Mediator>();

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public IMediationBinding Bind<T>()
		{
			MediationBinding binding = new MediationBinding();
			bindings[typeof(T)] = binding;
			return binding;
		}

		public void AddView(View view)
		{
			injectionBinder.injector.Inject(view);
			MediationBinding binding;
			if (!bindings.TryGetValue(view.GetType(), out binding) || binding.mediatorType == null)
			{
				return;
			}
			Mediator mediator = view.gameObject.AddComponent(binding.mediatorType) as Mediator;
			mediators[view] = mediator;
			// The mediator's view property is typed as the concrete view class.
			Dictionary<Type, object> values = new Dictionary<Type, object>();
			values[view.GetType()] = view;
			injectionBinder.injector.Inject(mediator, values);
			mediator.OnRegister();
		}

		public void RemoveView(View view)
		{
			Mediator mediator;
			if (mediators.TryGetValue(view, out mediator))
			{
				mediators.Remove(view);
				mediator.OnRemove();
				UnityEngine.Object.Destroy(mediator);
			}
		}
	}
}
