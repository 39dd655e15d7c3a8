/*
 * Shows the pre-round start countdown. Enter clears bet info and view state, opens the tips label
 * and computes the first value at once. Each Stay recomputes the seconds left as
 * dwGameStartCountTime minus the time elapsed since StartTime, until it reaches zero.
 */
using System;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;
using UnityEngine;
using Pocket;

[NodeCanvas.Category("HundredState")]
public class StartCountDownState : StateBase 
{
    /// <summary>
    /// Once set, Stay stops recomputing; Enter clears it.
    /// </summary>
    bool _finished;
    GameObject changeTabBtn;
    UILabel TipsTicksLab;

    public StartCountDownState()
		: base()
	{

	}

	protected override void Init()
	{
        changeTabBtn = HundredView.changeTabBtn;
        TipsTicksLab = HundredView.startCountDownTipsLab;
	}

	protected override void Enter()
    {
        _finished = false;
        Log.D(ELogTag.Hundred,"StartCountDownState.Enter uStartTime =" + HundModel.StartTime + "");

        DataReader.GetInstance().GetHundredModel().ResetXiaZhuInfo();
        HundredView.ResetGameInfo();
        HundredView.OpenCountDownTips();
        HundredView.StartCountDown();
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
            // Example: a config of 10 s with 3.4 s elapsed gives 6.6, shown as 7; from 10 s
            // elapsed the label shows 0 and _finished is set.
            float totalSeconds = (float)(data.dwGameStartCountTime - ts.TotalSeconds);

            int sec = Mathf.Clamp(Mathf.CeilToInt(totalSeconds), 0, 99);

            TipsTicksLab.text = ConfigManager.GetInstance().GetLanguage("#145000") + sec;
            if (totalSeconds <= 0)
            {
                _finished = true;
            }
        }
    }

	protected override void Exit()
	{
        HundredView.CloseCountDownTips();
        base.Exit();
	}

	protected override void Pause()
	{

    }
	
	public override void Refresh()
	{
        // Refresh reruns Enter, which resets bet info and restarts the countdown.
        Enter();
    }
}
