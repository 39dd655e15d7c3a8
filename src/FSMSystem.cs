/*
 * Drives a NodeCanvas state machine found on the same GameObject and wires its state nodes into a
 * strange injection context. Init scans the graph nodes and caches one node of each known state
 * type. It binds that node as the injected value for its own type, injects the node's
 * dependencies, then starts the graph in the init state. SwitchState maps a server game-state
 * value to a cached node, passing a refresh flag before entering it. Init must run first; Stop
 * returns to the init state and halts the owner, and OnDestroy unbinds the types recorded during
 * Init.
 */
using System.Collections.Generic;
using Pocket;
using strange.extensions.injector.impl;
using UnityEngine;

public class FSMSystem : MonoBehaviour
{
    /// <summary>
    /// Context given to Init; used again in OnDestroy to remove the bindings made there.
    /// </summary>
    private pocket.tencent.com.Pocket3DContext    _context;
    private NodeCanvas.StateMachines.FSMOwner _fsmOwner;
    private NodeCanvas.StateMachines.FSM      _fsm;

    private InitState          _initState;
    private WaitCountDownState _waitCountDownState;
    private StartCountDownState _startCountDownState;
    private XiaZhuState        _xiaZhuState;
    private GameSettleState    _gameSettleState;

    /// <summary>
    /// State nodes whose types were bound in Init, so OnDestroy unbinds exactly those; stays empty
    /// when Init received a null context.
    /// </summary>
    private readonly List<StateBase> _bindedStates = new List<StateBase>();

    public FSMSystem()
    {
    }

    public void Init(pocket.tencent.com.Pocket3DContext context)
    {
        _context = context;

        // An FSMOwner component must be on this GameObject, or reading its FSM on the next line
        // throws.
        _fsmOwner = gameObject.GetComponent<NodeCanvas.StateMachines.FSMOwner>();
        _fsm = _fsmOwner.FSM;

        // Cleared so a repeated Init does not record the same types twice.
        _bindedStates.Clear();

        for (int i = 0; i < _fsm.allNodes.Count; ++i)
        {
            // Graph nodes that do not derive from StateBase are skipped.
            var state = _fsm.allNodes[i] as StateBase;
            if (state == null)
            {
                continue;
            }

            if (state is WaitCountDownState)
            {
                // Each branch overwrites its cached field, so if the graph holds two nodes of one
                // type the later node wins.
                _waitCountDownState = state as WaitCountDownState;
                // With a null context the node is still cached for SwitchState, but nothing is
                // bound, injected or recorded.
                if (context != null)
                {
                    var type = typeof (WaitCountDownState);
                    // Reuses a binding left for this type, for example by an earlier Init, and
                    // creates one only when none exists.
                    var binding = _context.injectionBinder.GetBinding(type) as InjectionBinding;
                    if (binding == null)
                    {
                        binding = _context.injectionBinder.Bind(type) as InjectionBinding;
                        if (binding == null)
                        {
                            // This break leaves the whole node loop, so nodes after this one are
                            // neither cached nor bound, while the graph below still starts.
                            break;
                        }
                    }
                    // From here the injector returns this exact graph node whenever this type is
                    // requested.
                    binding.ToValue(_waitCountDownState);

                    // Fills the [Inject] properties that StateBase declares, such as HundModel and
                    // HundredView.
                    context.injectionBinder.injector.Inject(_waitCountDownState);

                    _bindedStates.Add(_waitCountDownState);
                }
            }
            else if (state is StartCountDownState)
            {
                _startCountDownState = state as StartCountDownState;
                
                if (context != null)
                {
                    var type = typeof (StartCountDownState);
                    var binding = _context.injectionBinder.GetBinding(type) as InjectionBinding;
                    if (binding == null)
                    {
                        binding = _context.injectionBinder.Bind(type) as InjectionBinding;
                        if (binding == null)
                        {
                            break;
                        }
                    }
                    binding.ToValue(_startCountDownState);

                    context.injectionBinder.injector.Inject(_startCountDownState);

                    _bindedStates.Add(_startCountDownState);
                }
            }
            else if (state is XiaZhuState)
            {
                _xiaZhuState = state as XiaZhuState;

                if (context != null)
                {
                    var type = typeof (XiaZhuState);
                    var binding = _context.injectionBinder.GetBinding(type) as InjectionBinding;
                    if (binding == null)
                    {
                        binding = _context.injectionBinder.Bind(type) as InjectionBinding;
                        if (binding == null)
                        {
                            break;
                        }
                    }
                    binding.ToValue(_xiaZhuState);

                    context.injectionBinder.injector.Inject(_xiaZhuState);

                    _bindedStates.Add(_xiaZhuState);
                }
            }
            else if (state is GameSettleState)
            {
                _gameSettleState = state as GameSettleState;

                if (context != null)
                {
                    var type = typeof (GameSettleState);
                    var binding = _context.injectionBinder.GetBinding(type) as InjectionBinding;
                    if (binding == null)
                    {
                        binding = _context.injectionBinder.Bind(type) as InjectionBinding;
                        if (binding == null)
                        {
                            break;
                        }
                    }
                    binding.ToValue(_gameSettleState);

                    context.injectionBinder.injector.Inject(_gameSettleState);

                    _bindedStates.Add(_gameSettleState);
                }
            }
            else if (state is InitState)
            {
                _initState = state as InitState;

                if (context != null)
                {
                    var type = typeof (InitState);
                    var binding = _context.injectionBinder.GetBinding(type) as InjectionBinding;
                    if (binding == null)
                    {
                        binding = _context.injectionBinder.Bind(type) as InjectionBinding;
                        if (binding == null)
                        {
                            break;
                        }
                    }
                    binding.ToValue(_initState);

                    context.injectionBinder.injector.Inject(_initState);

                    _bindedStates.Add(_initState);
                }
            }
        }

        // Starts the graph, then forces the init state cached above as the current state.
        _fsm.StartGraph();
        _fsm.EnterState(_initState);
    }

    /// <summary>
    /// Re-enters the init state without touching any IsRefresh flag; it needs Init to have run.
    /// </summary>
    public void ResetToInit()
    {
        _fsm.EnterState(_initState);
    }

	/// <summary>
	/// Stores bRefresh on the target node before entering it, so its OnExecute calls Refresh
	/// instead of Enter. For example, HP_GAME_XZ with true sets _xiaZhuState.IsRefresh and enters
	/// that node. Values without a case are only logged and leave the current state as it is.
	/// </summary>
	public void SwitchState (Pocket.HP_GAME_STATE state, bool bRefresh)
	{
        Log.I(ELogTag.Hundred, "SwitchState {0}", state);
		// _fsm is set only by Init, so a call before Init ends here.
		if (null == _fsm)
		{
            Log.E(ELogTag.Hundred, "SwitchState FSM is null.");
			return;
		}
		switch (state)
        {
            case Pocket.HP_GAME_STATE.HP_GAME_WAIT:
                _waitCountDownState.IsRefresh = bRefresh;
                _fsm.EnterState(_waitCountDownState);
                break;
            case Pocket.HP_GAME_STATE.HP_GAME_COUNTDOWN:
                _startCountDownState.IsRefresh = bRefresh;
                _fsm.EnterState(_startCountDownState);
                break;
            case Pocket.HP_GAME_STATE.HP_GAME_XZ:
                _xiaZhuState.IsRefresh = bRefresh;
                _fsm.EnterState(_xiaZhuState);
                break;
            case Pocket.HP_GAME_STATE.HP_GAME_SETTLE:
                _gameSettleState.IsRefresh = bRefresh;
                _fsm.EnterState(_gameSettleState);
                break;
            default:
                Log.E(ELogTag.Hundred, "error state {0}", state);
                break;
        }
	}
    
    public void Stop()
    {
        // Entering the init state first leaves the machine there once the owner stops.
        ResetToInit();

        // Unity's bool conversion is false for a missing or destroyed component, so a torn-down
        // owner is not touched.
        if (_fsmOwner)
        {
            _fsmOwner.StopBehaviour();
        }
    }
    
    public void OnDestroy()
    {
        // Unbinds by each node's runtime type, matching the typeof used when binding in Init.
        for (int i = 0; i < _bindedStates.Count; ++i)
        {
            System.Type t = _bindedStates[i].GetType();
            _context.injectionBinder.Unbind(t);
        }
        _bindedStates.Clear();
    }
}
