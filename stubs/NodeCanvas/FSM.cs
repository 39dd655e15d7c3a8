// Stand-in for NodeCanvas.StateMachines (FSM, FSMState, FSMConnection, FSMOwner): a state machine whose states enter, update each frame and exit.
using System.Collections.Generic;
using NodeCanvas.Framework;
using UnityEngine;

namespace NodeCanvas.StateMachines
{
	public class FSM : Graph
	{
		private FSMState _currentState;
		private FSMState _previousState;

		public FSMState currentState
		{
			get { return _currentState; }
		}

		public FSMState previousState
		{
			get { return _previousState; }
		}

		public string currentStateName
		{
			get { return _currentState != null ? _currentState.Name : null; }
		}

		///Leaves the current state (its Exit) and enters newState (its Execute). False while the graph is stopped or for null
		public bool EnterState(FSMState newState)
		{
			if (!isRunning)
			{
				Debug.LogWarning("FSM.EnterState: the FSM is not running");
				return false;
			}
			if (newState == null)
			{
				Debug.LogWarning("FSM.EnterState: no state given");
				return false;
			}

			if (_currentState != null)
			{
				_currentState.ResetNode();
			}
			_previousState = _currentState;
			_currentState = newState;
			_currentState.Execute(agent, blackboard);
			return true;
		}

		///Enters the state of that name; null when there is none
		public FSMState TriggerState(string stateName)
		{
			for (int i = 0; i < allNodes.Count; i++)
			{
				FSMState state = allNodes[i] as FSMState;
				if (state != null && state.Name == stateName)
				{
					return EnterState(state) ? state : null;
				}
			}
			return null;
		}

		protected override void OnGraphStarted()
		{
			FSMState prime = primeNode as FSMState;
			if (prime != null)
			{
				EnterState(prime);
			}
		}

		protected override void OnGraphUpdate()
		{
			if (_currentState == null)
			{
				return;
			}

			List<FSMConnection> connections = _currentState.outConnections;
			for (int i = 0; i < connections.Count; i++)
			{
				FSMConnection connection = connections[i];
				// In this stub, a connection with no condition is never taken. In NodeCanvas, such
				// a transition fires once its source state has finished.
				if (connection.condition != null && connection.targetState != null
					&& connection.condition.CheckCondition(agent, blackboard))
				{
					EnterState(connection.targetState);
					return;
				}
			}

			if (_currentState.status == Status.Running)
			{
				_currentState.UpdateState();
			}
		}

		protected override void OnGraphPaused()
		{
			if (_currentState != null)
			{
				_currentState.PauseState();
			}
		}

		protected override void OnGraphStoped()
		{
			if (_currentState != null)
			{
				_currentState.ResetNode();
			}
			_previousState = _currentState;
			_currentState = null;
		}

		protected override List<Task> GetAllTasks()
		{
			List<Task> tasks = base.GetAllTasks();
			for (int i = 0; i < allNodes.Count; i++)
			{
				FSMState state = allNodes[i] as FSMState;
				if (state == null)
				{
					continue;
				}
				for (int j = 0; j < state.outConnections.Count; j++)
				{
					if (state.outConnections[j].task != null)
					{
						tasks.Add(state.outConnections[j].task);
					}
				}
			}
			return tasks;
		}
	}

	///A state of an FSM: Init when the graph starts, Enter, Stay every frame, Exit when left, Pause when the graph pauses
	public abstract class FSMState : Node, IState
	{
		///Shown name; the type name when empty
		public string stateName;

		[SerializeField]
		private List<FSMConnection> _outConnections = new List<FSMConnection>();

		private float _elapsedTime;

		public string Name
		{
			get { return string.IsNullOrEmpty(stateName) ? GetType().Name : stateName; }
		}

		public float elapsedTime
		{
			get { return _elapsedTime; }
		}

		public FSM FSM
		{
			get { return graph as FSM; }
		}

		public List<FSMConnection> outConnections
		{
			get { return _outConnections; }
		}

		protected virtual void Init()
		{
		}

		protected virtual void Enter()
		{
		}

		protected virtual void Stay()
		{
		}

		protected virtual void Exit()
		{
		}

		protected virtual void Pause()
		{
		}

		public override void OnGraphStarted()
		{
			Init();
		}

		protected override Status OnExecute()
		{
			if (status == Status.Resting)
			{
				status = Status.Running;
				Enter();
			}
			return status;
		}

		public void UpdateState()
		{
			_elapsedTime += Time.deltaTime;
			Stay();
		}

		public void PauseState()
		{
			Pause();
		}

		protected override void OnReset()
		{
			if (status == Status.Running)
			{
				Exit();
			}
			_elapsedTime = 0;
		}
	}

	///A transition: the FSM leaves sourceState for targetState when the condition holds
	[System.Serializable]
	public class FSMConnection : ITaskAssignable
	{
		public FSMState sourceState;
		public FSMState targetState;
		public ConditionTask condition;

		public Task task
		{
			get { return condition; }
			set { condition = value as ConditionTask; }
		}
	}

	public class FSMOwner : GraphOwner
	{
		[SerializeField]
		private FSM _fsm;

		public FSM FSM
		{
			get { return _fsm; }
			set
			{
				_fsm = value;
				if (_fsm != null)
				{
					_fsm.agent = this;
					_fsm.blackboard = blackboard;
				}
			}
		}

		public override Graph behaviour
		{
			get { return _fsm; }
		}
	}
}
