// Stand-in for NodeCanvas.Variables (BBVariable, BBFloat, BBString): a task value of its own, or a blackboard entry when named.
using System;
using UnityEngine;

namespace NodeCanvas.Variables
{
	[Serializable]
	public abstract class BBVariable
	{
		///When set, the value lives on the blackboard under this name
		public string dataName;

		[NonSerialized]
		public Blackboard bb;

		public bool useBlackboard
		{
			get { return !string.IsNullOrEmpty(dataName); }
		}
	}

	[Serializable]
	public abstract class BBVariable<T> : BBVariable
	{
		[SerializeField]
		private T _value;

		public T value
		{
			get
			{
				if (useBlackboard)
				{
					return bb != null ? bb.GetDataValue<T>(dataName) : default(T);
				}
				return _value;
			}
			set
			{
				if (useBlackboard)
				{
					if (bb != null)
					{
						bb.SetDataValue(dataName, value);
					}
					return;
				}
				_value = value;
			}
		}

		public override string ToString()
		{
			if (useBlackboard)
			{
				return "$" + dataName;
			}
			return _value != null ? _value.ToString() : "NULL";
		}
	}

	[Serializable]
	public class BBFloat : BBVariable<float>
	{
	}

	[Serializable]
	public class BBString : BBVariable<string>
	{
	}
}
