namespace NodeCanvas.StateMachines
{
	/// Define interface for a State of a FSM graph.
	public interface IState {

		///Get the name of this state
		string Name{ get; }
		///Get how long this state is trated
		float elapsedTime{ get; }
		///The owner FSM of this State
		FSM FSM {get;}
	}
}
