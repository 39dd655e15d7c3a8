/*
 * Sets up a StrangeIoC MVCS context that uses a SignalCommandBinder for commands. It binds
 * StartSignal to StartCommand and dispatches that signal when the context starts.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace startup.te.se.com
{
	class StartupContext :MVCSContext
	{
		public StartupContext(MonoBehaviour view) : base(view)
		{
		}

		public StartupContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
		}

		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			// The base class has already bound ICommandBinder, so that binding is removed before
			// the signal binder replaces it.
			injectionBinder.Unbind<ICommandBinder>();
			injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
		}

		public override IContext Start()
		{
			base.Start();
			StartSignal startSignal = (StartSignal)injectionBinder.GetInstance<StartSignal>();
			startSignal.Dispatch();
			return this;
		}

		protected override void mapBindings()
		{
			base.mapBindings();
			// Once() removes the binding after its first dispatch, so StartCommand runs a single
			// time.
			commandBinder.Bind<StartSignal>().To<StartCommand>().Once();
		}
	}
}
