/*
 * Interfaces for nodes holding a nested graph or a task, and for task systems exposing agent and
 * blackboard and sending named events.
 */
using UnityEngine;

namespace NodeCanvas{

	public interface INestedNode{
		Graph nestedGraph{ get; set; }
	}

	public interface ITaskAssignable{
		Task task{ get; set; }
	}

	public interface ITaskSystem{
		Component agent{ get; }
		Blackboard blackboard{ get; }
		void SendTaskOwnerDefaults();
		void SendEvent(string eventName);
	}

	/// <summary>
	/// Failure is the member at 0, so a default or unset Status reads as Failure.
	/// </summary>
	public enum Status{
		Failure = 0,
		Success = 1,
		Running = 2,
		Resting = 3,
		Error = 4,
	}
}
