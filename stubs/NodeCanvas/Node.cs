// Stand-in for NodeCanvas.Framework (Node): a node of a graph, executed with the graph's agent and blackboard.
using UnityEngine;

namespace NodeCanvas.Framework
{
	public abstract class Node : MonoBehaviour
	{
		private Graph _graph;
		private Status _status = Status.Resting;

		public Graph graph
		{
			get { return _graph; }
			set { _graph = value; }
		}

		public Status status
		{
			get { return _status; }
			protected set { _status = value; }
		}

		///Runs the node; what it does is OnExecute's
		public Status Execute(Component agent, Blackboard blackboard)
		{
			_status = OnExecute();
			return _status;
		}

		protected virtual Status OnExecute()
		{
			return _status;
		}

		///Back to Resting, after OnReset
		public void ResetNode()
		{
			OnReset();
			_status = Status.Resting;
		}

		protected virtual void OnReset()
		{
		}

		///Once each time the graph starts, before any node executes
		public virtual void OnGraphStarted()
		{
		}
	}
}
