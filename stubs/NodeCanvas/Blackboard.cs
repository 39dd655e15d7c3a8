// Stand-in for NodeCanvas (Blackboard): named values that tasks' BB variables can read and write.
using System.Collections.Generic;
using UnityEngine;

namespace NodeCanvas
{
	public class Blackboard : MonoBehaviour
	{
		private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

		public bool HasData(string dataName)
		{
			return _data.ContainsKey(dataName);
		}

		///The value stored under dataName, or default(T) when none of that type is stored
		public T GetDataValue<T>(string dataName)
		{
			object value;
			if (_data.TryGetValue(dataName, out value) && value is T)
			{
				return (T)value;
			}
			return default(T);
		}

		public void SetDataValue(string dataName, object value)
		{
			_data[dataName] = value;
		}
	}
}
