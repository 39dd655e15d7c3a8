// Stand-in for StrangeIoC commands (strange.extensions.command): Command and the signal-to-command binder.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.signal.api;

namespace strange.extensions.command.api
{
	public interface ICommandBinding
	{
		ICommandBinding To<T>();
		ICommandBinding Once();
	}

	public interface ICommandBinder
	{
		ICommandBinding Bind<T>();
	}
}

namespace strange.extensions.command.impl
{
	using strange.extensions.command.api;

	public class Command
	{
		public virtual void Execute()
		{
		}
	}

	public class CommandBinding : ICommandBinding
	{
		public List<Type> commands = new List<Type>();
		public bool isOneOff;

		public ICommandBinding To<T>()
		{
			commands.Add(typeof(T));
			return this;
		}

		public ICommandBinding Once()
		{
			isOneOff = true;
			return this;
		}
	}

	/// Binds signal types to commands. Each dispatch makes new commands, injects them (the
	/// signal's values by their declared types, then the bindings) and executes them at once.
	public class SignalCommandBinder : ICommandBinder
	{
		private Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		/// The signal type is bound as a singleton if it is not bound yet; that instance is listened to.
		public ICommandBinding Bind<T>()
		{
			Type signalType = typeof(T);
			CommandBinding binding;
			if (bindings.TryGetValue(signalType, out binding))
			{
				return binding;
			}
			if (injectionBinder.GetBinding(signalType) == null)
			{
				injectionBinder.Bind(signalType).ToSingleton();
			}
			ISignal signal = (ISignal)injectionBinder.GetInstance(signalType);
			binding = new CommandBinding();
			bindings[signalType] = binding;
			Action<object[]> handler = null;
			handler = delegate(object[] args)
			{
				CommandBinding current;
				if (!bindings.TryGetValue(signalType, out current) || current != binding)
				{
					return;
				}
				if (binding.isOneOff)
				{
					bindings.Remove(signalType);
					signal.RemoveRawListener(handler);
				}
				Run(binding, signal.GetTypes(), args);
			};
			signal.AddRawListener(handler);
			return binding;
		}

		private void Run(CommandBinding binding, Type[] types, object[] args)
		{
			Dictionary<Type, object> values = new Dictionary<Type, object>();
			for (int i = 0; i < types.Length; i++)
			{
				values[types[i]] = args[i];
			}
			foreach (Type commandType in binding.commands.ToArray())
			{
				Command command = (Command)Activator.CreateInstance(commandType, true);
				injectionBinder.injector.Inject(command, values);
				command.Execute();
			}
		}
	}
}
