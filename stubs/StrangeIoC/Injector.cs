// Stand-in for StrangeIoC's injector (strange.extensions.injector): type bindings and [Inject] filling.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace strange.extensions.injector.api
{
	public interface IInjector
	{
		object Inject(object target);
		/// values: extra instances by type (a signal's dispatched values, a mediator's view), looked at before the bindings.
		object Inject(object target, Dictionary<Type, object> values);
	}

	public interface IInjectionBinding
	{
		IInjectionBinding To<T>();
		IInjectionBinding ToSingleton();
		IInjectionBinding ToValue(object o);
		IInjectionBinding ToName(object name);
	}

	public interface IInjectionBinder
	{
		IInjector injector { get; }
		IInjectionBinding Bind<T>();
		IInjectionBinding Bind(Type key);
		IInjectionBinding GetBinding(Type key);
		void Unbind<T>();
		void Unbind(Type key);
		T GetInstance<T>();
		object GetInstance(Type key);
	}
}

namespace strange.extensions.injector.impl
{
	using strange.extensions.injector.api;

	public class InjectionBinding : IInjectionBinding
	{
		private InjectionBinder binder;
		private Type key;
		private object name;
		private Type concrete;
		private bool singleton;
		private bool hasValue;
		private object value;

		public InjectionBinding(InjectionBinder binder, Type key, object name)
		{
			this.binder = binder;
			this.key = key;
			this.name = name;
			this.concrete = key;
		}

		public IInjectionBinding To<T>()
		{
			concrete = typeof(T);
			return this;
		}

		public IInjectionBinding ToSingleton()
		{
			singleton = true;
			return this;
		}

		public IInjectionBinding ToValue(object o)
		{
			value = o;
			hasValue = true;
			return this;
		}

		/// Moves the binding from its current name to this one.
		public IInjectionBinding ToName(object newName)
		{
			binder.Rename(key, name, newName, this);
			name = newName;
			return this;
		}

		/// A value is handed back as is; otherwise a new instance of the concrete type is made and
		/// injected, kept for later requests when the binding is a singleton.
		public object GetInstance(IInjector injector)
		{
			if (hasValue)
			{
				return value;
			}
			object instance = Activator.CreateInstance(concrete, true);
			if (singleton)
			{
				// Kept before injection so two singletons that inject each other resolve.
				value = instance;
				hasValue = true;
			}
			injector.Inject(instance);
			return instance;
		}
	}

	public class InjectionBinder : IInjectionBinder
	{
		private static readonly object NO_NAME = new object();
		private Dictionary<Type, Dictionary<object, InjectionBinding>> bindings = new Dictionary<Type, Dictionary<object, InjectionBinding>>();

		public InjectionBinder()
		{
			injector = new Injector(this);
		}

		public IInjector injector { get; private set; }

		public IInjectionBinding Bind<T>()
		{
			return Bind(typeof(T));
		}

		/// A new unnamed binding for key replaces the previous unnamed one.
		public IInjectionBinding Bind(Type key)
		{
			InjectionBinding binding = new InjectionBinding(this, key, NO_NAME);
			Put(key, NO_NAME, binding);
			return binding;
		}

		public IInjectionBinding GetBinding(Type key)
		{
			Dictionary<object, InjectionBinding> named;
			InjectionBinding binding;
			if (bindings.TryGetValue(key, out named) && named.TryGetValue(NO_NAME, out binding))
			{
				return binding;
			}
			return null;
		}

		public void Unbind<T>()
		{
			Unbind(typeof(T));
		}

		public void Unbind(Type key)
		{
			Dictionary<object, InjectionBinding> named;
			if (bindings.TryGetValue(key, out named))
			{
				named.Remove(NO_NAME);
			}
		}

		public T GetInstance<T>()
		{
			return (T)GetInstance(typeof(T));
		}

		public object GetInstance(Type key)
		{
			InjectionBinding binding = GetBinding(key) as InjectionBinding;
			if (binding == null)
			{
				// StrangeIoC throws its own InjectionException here, not
				// InvalidOperationException.
				throw new InvalidOperationException("InjectionBinder has no binding for " + key.FullName);
			}
			return binding.GetInstance(injector);
		}

		internal void Rename(Type key, object oldName, object newName, InjectionBinding binding)
		{
			Dictionary<object, InjectionBinding> named;
			InjectionBinding current;
			if (bindings.TryGetValue(key, out named) && named.TryGetValue(oldName, out current) && current == binding)
			{
				named.Remove(oldName);
			}
			Put(key, newName, binding);
		}

		private void Put(Type key, object name, InjectionBinding binding)
		{
			Dictionary<object, InjectionBinding> named;
			if (!bindings.TryGetValue(key, out named))
			{
				named = new Dictionary<object, InjectionBinding>();
				bindings[key] = named;
			}
			named[name] = binding;
		}
	}

	public class Injector : IInjector
	{
		private static Dictionary<Type, List<MemberInfo>> points = new Dictionary<Type, List<MemberInfo>>();
		private IInjectionBinder binder;

		public Injector(IInjectionBinder binder)
		{
			this.binder = binder;
		}

		public object Inject(object target)
		{
			return Inject(target, null);
		}

		public object Inject(object target, Dictionary<Type, object> values)
		{
			if (target == null)
			{
				return null;
			}
			// Only [Inject] members are set; [PostConstruct] methods, which StrangeIoC then calls,
			// never run.
			foreach (MemberInfo member in GetPoints(target.GetType()))
			{
				PropertyInfo property = member as PropertyInfo;
				Type type = property != null ? property.PropertyType : ((FieldInfo)member).FieldType;
				object value;
				if (values == null || !values.TryGetValue(type, out value))
				{
					// Always the unnamed binding: a name given in [Inject] is ignored, unlike
					// StrangeIoC.
					value = binder.GetInstance(type);
				}
				if (property != null)
				{
					property.SetValue(target, value, null);
				}
				else
				{
					((FieldInfo)member).SetValue(target, value);
				}
			}
			return target;
		}

		/// The [Inject] properties and fields of type and its base types, found once per type.
		private static List<MemberInfo> GetPoints(Type type)
		{
			List<MemberInfo> list;
			if (points.TryGetValue(type, out list))
			{
				return list;
			}
			list = new List<MemberInfo>();
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (PropertyInfo property in t.GetProperties(flags))
				{
					if (property.CanWrite && property.IsDefined(typeof(InjectAttribute), false))
					{
						list.Add(property);
					}
				}
				foreach (FieldInfo field in t.GetFields(flags))
				{
					if (field.IsDefined(typeof(InjectAttribute), false))
					{
						list.Add(field);
					}
				}
			}
			points[type] = list;
			return list;
		}
	}
}
