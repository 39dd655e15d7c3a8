/*
 * A hundred state with no behaviour: every override is empty, so entering, staying in or leaving
 * it changes nothing.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;
using Pocket;

[NodeCanvas.Category("HundredState")]
public class InitState : StateBase 
{
	public InitState()
		: base()
	{

	}

	protected override void Init()
	{
	}

	protected override void Enter()
	{
	}

	protected override void Stay()
	{
	}

	protected override void Exit()
	{

	}

	
	protected override void Pause()
	{

    }
	
	public override void Refresh()
	{

    }
}
