/*
 * Tracks the wait period before a round. Enter resets the game view and runs Stay once; Stay
 * computes the seconds left from dwWaitCountTime and StartTime and sets _finished once that goes
 * negative. Nothing is displayed.
 */
using System;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;
using UnityEngine;
using Pocket;

[NodeCanvas.Category("HundredState")]
public class WaitCountDownState : StateBase 
{
    UISprite StatusLabLeft;
    UILabel StatusLabNum;
    GameObject changeTabBtn;

    bool _finished;
    UISprite tipsBg;

    public WaitCountDownState()
		: base()
	{

	}

	protected override void Init()
	{
	}

	protected override void Enter()
	{
        _finished = false;
        Log.D(ELogTag.Hundred, "WaitCountDownState.Enter uStartTime =" + HundModel.StartTime + "");
        HundredView.ResetGameInfo();
        Stay();
    }

	protected override void Stay()
	{
        if (_finished)
        {
            return;
        }

        CHPGameConfig data = HundModel.GetGameConfigData();
        if (data != null)
        {
            DateTime dtStart = TimeHelper.ConvertUtcToDateTime(HundModel.StartTime);
            DateTime dtNow = TimeHelper.ServerTime();
            TimeSpan ts = dtNow - dtStart;
            var totalSeconds = (data.dwWaitCountTime - ts.TotalSeconds);
            // The cast truncates toward zero: -0.5 becomes 0 and does not finish, while -1.2
            // becomes -1 and does, so finishing needs at least one full second past the limit.
            var sec = (int)totalSeconds;

            if (sec < 0)
            {
                _finished = true;
            }
        }
    }

	protected override void Exit()
	{
        base.Exit();
    }

	
	protected override void Pause()
	{
	}
	
	public override void Refresh()
	{
        // Refresh reruns Enter, resetting the view and the _finished flag.
        Enter();
    }
}
