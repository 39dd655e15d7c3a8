// Stand-in for NodeCanvas (Task, ConditionTask): tasks bound to an agent and blackboard, conditions checked by their graph.
using System;
using System.Collections.Generic;
using NodeCanvas.Variables;
using ParadoxNotion;
using UnityEngine;

namespace NodeCanvas
{
	public abstract class Task : MonoBehaviour
	{
		///The component type the agent must have; the task then works on that component
		[AttributeUsage(AttributeTargets.Class)]
		public class AgentTypeAttribute : Attribute
		{
			public Type type;

			public AgentTypeAttribute(Type type)
			{
				this.type = type;
			}
		}

		///The messages (and graph events, as "OnCustomEvent") the task wants to receive
		[AttributeUsage(AttributeTargets.Class)]
		public class EventListenerAttribute : Attribute
		{
			public string[] messages;

			public EventListenerAttribute(params string[] messages)
			{
				this.messages = messages;
			}
		}

		private Component _agent;
		private Blackboard _blackboard;
		private ITaskSystem _ownerSystem;

		public Component agent
		{
			get { return _agent; }
		}

		public Blackboard blackboard
		{
			get { return _blackboard; }
		}

		public ITaskSystem ownerSystem
		{
			get { return _ownerSystem; }
		}

		protected virtual string info
		{
			get { return GetType().Name; }
		}

		public override string ToString()
		{
			return info;
		}

		///Called by the system (graph) that holds the task; its agent and blackboard become the defaults
		public void SetOwnerSystem(ITaskSystem ownerSystem)
		{
			_ownerSystem = ownerSystem;
		}

		///True when the task listens to the message
		public bool ListensTo(string message)
		{
			object[] attributes = GetType().GetCustomAttributes(typeof(EventListenerAttribute), true);
			for (int i = 0; i < attributes.Length; i++)
			{
				if (Array.IndexOf(((EventListenerAttribute)attributes[i]).messages, message) >= 0)
				{
					return true;
				}
			}
			return false;
		}

		///Binds agent and blackboard (the owner system's when null). False when the agent lacks the AgentType component
		protected bool Set(Component newAgent, Blackboard newBlackboard)
		{
			if (newAgent == null && _ownerSystem != null)
			{
				newAgent = _ownerSystem.agent;
			}
			if (newBlackboard == null && _ownerSystem != null)
			{
				newBlackboard = _ownerSystem.blackboard;
			}

			if (!ReferenceEquals(newBlackboard, _blackboard) || _blackboard == null)
			{
				List<BBVariable> variables = ReflectionTools.GetFieldValuesOfType<BBVariable>(this);
				for (int i = 0; i < variables.Count; i++)
				{
					variables[i].bb = newBlackboard;
				}
				_blackboard = newBlackboard;
			}

			object[] attributes = GetType().GetCustomAttributes(typeof(AgentTypeAttribute), true);
			if (attributes.Length > 0 && newAgent != null)
			{
				Type agentType = ((AgentTypeAttribute)attributes[0]).type;
				if (!agentType.IsInstanceOfType(newAgent))
				{
					newAgent = newAgent.GetComponent(agentType);
				}
			}
			if (attributes.Length > 0 && newAgent == null)
			{
				Debug.LogWarning("Task " + GetType().Name + " needs an agent of type " + ((AgentTypeAttribute)attributes[0]).type.Name);
				return false;
			}

			_agent = newAgent;
			return true;
		}
	}

	public abstract class ConditionTask : Task
	{
		public bool invert;

		// -1: nothing yielded; 0/1: the value YieldReturn gave, returned by the next check
		private int _yieldReturn = -1;

		///Checks the condition on the agent; a value given by YieldReturn since the last check wins over OnCheck
		public bool CheckCondition(Component agent, Blackboard blackboard)
		{
			if (!Set(agent, blackboard))
			{
				return false;
			}

			bool result;
			if (_yieldReturn != -1)
			{
				result = _yieldReturn == 1;
				_yieldReturn = -1;
			}
			else
			{
				result = OnCheck();
			}
			return invert ? !result : result;
		}

		protected virtual bool OnCheck()
		{
			return true;
		}

		///For conditions that succeed on an event: the next check returns this value
		protected void YieldReturn(bool value)
		{
			_yieldReturn = value ? 1 : 0;
		}
	}
}
