// Stand-in for NodeCanvas (Graph, GraphOwner): a graph of nodes run each frame between StartGraph and StopGraph.
using System.Collections.Generic;
using NodeCanvas.Framework;
using ParadoxNotion;
using UnityEngine;

namespace NodeCanvas
{
	public abstract class Graph : MonoBehaviour, ITaskSystem
	{
		[SerializeField]
		private List<Node> _nodes = new List<Node>();

		///The node the graph begins with; the first one added unless set
		public Node primeNode;

		private Component _agent;
		private Blackboard _blackboard;
		private bool _isRunning;
		private bool _isPaused;

		public List<Node> allNodes
		{
			get { return _nodes; }
		}

		public Component agent
		{
			get { return _agent; }
			set { _agent = value; }
		}

		public Blackboard blackboard
		{
			get { return _blackboard; }
			set { _blackboard = value; }
		}

		public bool isRunning
		{
			get { return _isRunning; }
		}

		public bool isPaused
		{
			get { return _isPaused; }
		}

		///Adds a node of type T (a component beside the graph) to the graph
		public T AddNode<T>() where T : Node
		{
			T node = gameObject.AddComponent<T>();
			node.graph = this;
			_nodes.Add(node);
			if (primeNode == null)
			{
				primeNode = node;
			}
			return node;
		}

		///Starts with the agent and blackboard set before (the graph itself as agent when none)
		public void StartGraph()
		{
			StartGraph(_agent != null ? _agent : this, _blackboard);
		}

		public void StartGraph(Component newAgent, Blackboard newBlackboard)
		{
			if (_isRunning)
			{
				_isPaused = false;
				return;
			}

			_agent = newAgent;
			_blackboard = newBlackboard;
			_isRunning = true;
			_isPaused = false;

			for (int i = 0; i < _nodes.Count; i++)
			{
				_nodes[i].graph = this;
			}
			SendTaskOwnerDefaults();
			for (int i = 0; i < _nodes.Count; i++)
			{
				_nodes[i].OnGraphStarted();
			}
			OnGraphStarted();
		}

		public void StopGraph()
		{
			if (!_isRunning)
			{
				return;
			}
			OnGraphStoped();
			_isRunning = false;
			_isPaused = false;
		}

		public void PauseGraph()
		{
			if (!_isRunning || _isPaused)
			{
				return;
			}
			_isPaused = true;
			OnGraphPaused();
		}

		protected virtual void Update()
		{
			if (_isRunning && !_isPaused)
			{
				OnGraphUpdate();
			}
		}

		protected virtual void OnGraphStarted()
		{
		}

		protected virtual void OnGraphUpdate()
		{
		}

		protected virtual void OnGraphStoped()
		{
		}

		protected virtual void OnGraphPaused()
		{
		}

		///The tasks the graph's nodes and connections hold
		protected virtual List<Task> GetAllTasks()
		{
			List<Task> tasks = new List<Task>();
			for (int i = 0; i < _nodes.Count; i++)
			{
				ITaskAssignable assignable = _nodes[i] as ITaskAssignable;
				if (assignable != null && assignable.task != null)
				{
					tasks.Add(assignable.task);
				}
			}
			return tasks;
		}

		public void SendTaskOwnerDefaults()
		{
			List<Task> tasks = GetAllTasks();
			for (int i = 0; i < tasks.Count; i++)
			{
				tasks[i].SetOwnerSystem(this);
			}
		}

		///Hands the event to every task listening for "OnCustomEvent"
		public void SendEvent(string eventName)
		{
			if (!_isRunning || string.IsNullOrEmpty(eventName))
			{
				return;
			}
			List<Task> tasks = GetAllTasks();
			for (int i = 0; i < tasks.Count; i++)
			{
				if (tasks[i].ListensTo("OnCustomEvent"))
				{
					ReflectionTools.SendMessage(tasks[i], "OnCustomEvent", eventName);
				}
			}
		}
	}

	///The component that owns a graph and runs it with itself as agent
	public abstract class GraphOwner : MonoBehaviour
	{
		public Blackboard blackboard;

		public abstract Graph behaviour { get; }

		public void StartBehaviour()
		{
			if (behaviour != null)
			{
				behaviour.StartGraph(this, blackboard);
			}
		}

		public void PauseBehaviour()
		{
			if (behaviour != null)
			{
				behaviour.PauseGraph();
			}
		}

		public void StopBehaviour()
		{
			if (behaviour != null)
			{
				behaviour.StopGraph();
			}
		}

		public void SendEvent(string eventName)
		{
			if (behaviour != null)
			{
				behaviour.SendEvent(eventName);
			}
		}
	}
}
