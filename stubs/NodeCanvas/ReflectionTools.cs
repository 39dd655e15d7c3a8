// Stand-in for ParadoxNotion (ReflectionTools): finds fields of a type and calls message methods by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ParadoxNotion
{
	public static class ReflectionTools
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		///Every non-null value of the fields of 'target' (its own and inherited) assignable to T
		public static List<T> GetFieldValuesOfType<T>(object target) where T : class
		{
			List<T> result = new List<T>();
			for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				FieldInfo[] fields = type.GetFields(flags | BindingFlags.DeclaredOnly);
				for (int i = 0; i < fields.Length; i++)
				{
					if (typeof(T).IsAssignableFrom(fields[i].FieldType))
					{
						T value = fields[i].GetValue(target) as T;
						if (value != null)
						{
							result.Add(value);
						}
					}
				}
			}
			return result;
		}

		///Calls the method 'methodName' of 'target' (any access level) with no argument or the one given. False when there is none
		public static bool SendMessage(object target, string methodName, object arg)
		{
			for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				MethodInfo[] methods = type.GetMethods(flags | BindingFlags.DeclaredOnly);
				for (int i = 0; i < methods.Length; i++)
				{
					if (methods[i].Name != methodName)
					{
						continue;
					}
					ParameterInfo[] parameters = methods[i].GetParameters();
					if (parameters.Length == 0)
					{
						methods[i].Invoke(target, null);
						return true;
					}
					if (parameters.Length == 1 && (arg == null || parameters[0].ParameterType.IsInstanceOfType(arg)))
					{
						methods[i].Invoke(target, new object[] { arg });
						return true;
					}
				}
			}
			return false;
		}
	}
}
