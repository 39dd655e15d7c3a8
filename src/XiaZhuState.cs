/*
 * Runs the betting phase as three timed sub-steps tracked in _curStatus: dice shaking, dealing,
 * then betting. Enter shows seat heads and the prize pool and starts the dice animation, whose
 * returned length becomes ShakeDiceTime. Stay measures Time.time from _startTime to move to Deal
 * after that length, and to betting after DealTime more. EnterState calls the current sub-step's
 * leave hook before the new one's enter hook. While betting, bets are allowed, a countdown runs
 * from server time, and bet info is requested every second until the sub-step is left.
 */
using System;
using System.Collections.Generic;
using NodeCanvas.Framework;
using UnityEngine;
using Pocket;
using pocket.tencent.com;


[NodeCanvas.Category("HundredState")]
public class XiaZhuState : StateBase
{
    enum InternalStatus
    {
        /// <summary>
        /// Exit switches to None, so the current sub-step's leave hook runs and no enter hook
        /// follows.
        /// </summary>
        None = 0,
        ShakeDice,
        Deal,
        Xiazhu,
    }

    /// <summary>
    /// Seconds of dealing after the shake ends, before betting opens.
    /// </summary>
    const float DealTime = 2;


    const float StartTime = 0f;
    /// <summary>
    /// Set from PlayDice's return value; if the dice points are null it keeps its previous value,
    /// which is 0 at first, and Deal then starts on the next Stay.
    /// </summary>
    float ShakeDiceTime = 0f;

    /// <summary>
    /// Stops the betting countdown once it reaches zero; OnXiazhuLeave clears it.
    /// </summary>
    bool _finished;
    /// <summary>
    /// Time.time at Enter, the base for both sub-step transitions.
    /// </summary>
    float _startTime;
    InternalStatus _curStatus;
    private HundredModel _hundredModel;
    Transform bottom;
    UILabel TipsTicksLab;
    GameObject GameStart;
    UILabel lblPrizePool;
    UILabel lblPrizePoolUnit;

    /// <summary>
    /// Limits the start-betting sound to one play per pass through Deal; entering Deal resets it.
    /// </summary>
    bool bPlay_sound_zfb_kaishixiafen = false;

    public XiaZhuState()
        : base()
    {
    }

    protected override void Init()
    {
        bottom = HundredView.transform.Find("BottomAnchor");

        TipsTicksLab = HundredView.startCountDownTipsLab;
        GameStart = HundredView.GameStart;
        lblPrizePool = HundredView.lblPrizePool;
        lblPrizePoolUnit = HundredView.lblPrizePoolUnit;
        _hundredModel = DataReader.GetInstance().GetHundredModel();
    }

#region Col
    
    #region STEP1 : SHAKE DICE
    #endregion
    
    #region STEP2 : DEAL CARD
    #endregion
#endregion

#region Come
    
    /// <summary>
    /// Closes any dialog, then, if table data exists, updates the task state and sets head views
    /// for positions 0 to DeskPlayerCount - 1: empty positions are closed and occupied ones shown.
    /// </summary>
    private void OnGameStart()
    {
        //关闭当前提示对话框
        MessageManager.GetInstance().CloseDialog();

        CHPTableData tableData = HundModel.GetTableData();
        if (tableData == null)
        {
            return;
        }

        HundredView.UpdateTaskState();
        //设置头像状态
        for (int i = 0; i < _hundredModel.DeskPlayerCount; i++)
        {
            if (i >= _hundredModel.DeskPlayerCount)
            {
                HundredView.playerHeadView[i].HidePlayerHead();
                continue;
            }

            CHPPlayerInfo playerInfo = HundModel.GetSitPlayerByPos(i);
            if (playerInfo == null)
            {
                HundredView.playerHeadView[i].ClosePlayerHead();
                continue;
            }
            else
            {
                HundredView.playerHeadView[i].ShowPlayerHead(playerInfo);
            }
        }
    }
#endregion

#region Stack
    
	protected override void Enter()
	{
		_startTime = Time.time;
        // The status is set directly rather than through EnterState, so the previous round's leave
        // hook does not run.
        _curStatus = InternalStatus.ShakeDice;
        OnGameStart();

        CHPTableData tableData = _hundredModel.GetTableData();
        if (tableData == null)
        {
            // Without table data Enter stops here, so the dice never start and Stay uses whatever
            // ShakeDiceTime already holds.
            return;
        }
        //石头码
        HundredView.MahjongLogicView.SetMJStackCost(HundredMahjongLogic.MahjongLogicDataAdapter.RemainMJNum2CostStackNum(tableData.bLeftCardCount));

        RefreshPrizePool();
        // Called directly because _curStatus is already ShakeDice.
        OnShakeDiceEnter();
    }

	protected override void Stay()
	{
	    switch (_curStatus)
        {
            case InternalStatus.ShakeDice:
                OnShakeDiceUpdate();
                // Example: if PlayDice returned 3 s, Deal starts at 3 s after Enter, and at 5 s
                // the sound plays and betting opens.
                if(Time.time - _startTime >= ShakeDiceTime) 
                {
                    EnterState(InternalStatus.Deal);
                    bPlay_sound_zfb_kaishixiafen = false;
                }
                break;
            case InternalStatus.Deal:
                OnDealUpdate();
                if (Time.time - _startTime >= (ShakeDiceTime + DealTime) && !bPlay_sound_zfb_kaishixiafen)
                {
                    GameSound.Instance.Play("sound_zfb_kaishixiafen", 1.0f, false, SoundType.Type_Sound, true, false);
                    bPlay_sound_zfb_kaishixiafen = true;
                }
                if (Time.time - _startTime >= (ShakeDiceTime + DealTime))
                {
                    EnterState(InternalStatus.Xiazhu);
                }
                break;
            case InternalStatus.Xiazhu:
                OnXiazhuUpdate();
                break;
        }
    }

	protected override void Exit()
	{
        EnterState(InternalStatus.None);
        base.Exit();
    }

	
	protected override void Pause()
	{

    }
	
#endregion

#region Internal

    /// <summary>
    /// Example: going from Deal to Xiazhu runs OnDealLeave, sets the status, then runs
    /// OnXiazhuEnter; None runs only the leave hook.
    /// </summary>
    void EnterState(InternalStatus status)
    {
        switch (_curStatus)
        {
            case InternalStatus.ShakeDice:
                OnShakeDiceLeave();
                break;
            case InternalStatus.Deal:
                OnDealLeave();
                break;
            case InternalStatus.Xiazhu:
                OnXiazhuLeave();
                break;
        }

        _curStatus = status;

        switch (_curStatus)
        {
            case InternalStatus.ShakeDice:
                OnShakeDiceEnter();
                break;
            case InternalStatus.Deal:
                OnDealEnter();
                break;
            case InternalStatus.Xiazhu:
                OnXiazhuEnter();
                break;
        }
    }

    void OnShakeDiceEnter()
    {
        GameSound.Instance.Play("sound_zfb_yaoshaizi", 1.0f, false, SoundType.Type_Sound, false, false);
        int[] cardPoints = HundredMahjongLogic.MahjongLogicDataAdapter.TableData2DicePoints(_hundredModel.GetTableData());
        if (cardPoints != null)
        {
            ShakeDiceTime = HundredView.MahjongLogicView.PlayDice(cardPoints);
        }
    }

    void OnShakeDiceUpdate()
    {
    }

    void OnShakeDiceLeave()
    {
    }

    void OnDealEnter()
    {
        //摸牌动画
        CHPTableData tableData = _hundredModel.GetTableData();
        if (tableData != null)
        {
            // Plays the move with the stack cost and true; OnDealLeave plays it again with false.
            HundredView.MahjongLogicView.PlayMJMove(HundredMahjongLogic.MahjongLogicDataAdapter.RemainMJNum2CostStackNum(tableData.bLeftCardCount), true);
        }
        else
        {
            Log.E(ELogTag.Hundred, "tableData is null in OnDealEnter");
        }
    }

    void OnDealUpdate()
    {
    }

    void OnDealLeave()
    {
        CHPTableData tableData = _hundredModel.GetTableData();
        // A cost of 1 is used when table data is missing.
        int remainStackNum = tableData == null ? 1 : HundredMahjongLogic.MahjongLogicDataAdapter.RemainMJNum2CostStackNum(tableData.bLeftCardCount);
        HundredView.MahjongLogicView.PlayMJMove(remainStackNum, false);
    }

    void OnXiazhuEnter()
    {
        // Opens betting before the button state is refreshed for the betting control type.
        _hundredModel.CanBet = true;

        RefreshPrizePool();
        HundredView.RefreshOptBtnStatus((int)ControlType.XIAZHU);
        HundredView.OpenCountDownTips();
        HundredView.StartCountDown();

        // Calls ReqXiaInfo every second, starting 1 s from now. Because EnterState runs
        // OnXiazhuLeave first, re-entering Xiazhu through Refresh cancels the old repeat before
        // starting a new one.
        InvokeRepeating("ReqXiaInfo", 1f, 1f);
    }

    void OnXiazhuUpdate()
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
            // Example: a 15 s betting time with 4.2 s elapsed since StartTime gives 10.8, shown as
            // 11.
            float totalSeconds = (float)(data.dwXiaZhuCountDownTime - ts.TotalSeconds);

            int sec = Mathf.Clamp(Mathf.CeilToInt(totalSeconds), 0, 99);

            TipsTicksLab.text = ConfigManager.GetInstance().GetLanguage("#145001") + sec;
            if (totalSeconds <= 0)
            {
                _finished = true;
            }
        }
    }

    void OnXiazhuLeave()
    {
        // Clearing this lets the next betting sub-step count down again.
        _finished = false;
        HundredView.RefreshOptBtnStatus((int)ControlType.NONE);

        HundredView.CloseCountDownTips();
        HundredView.HideBetPoolLigth();

        CancelInvoke("ReqXiaInfo");
    }


    /// <summary>
    /// Two passes over table data. The first writes the local player's own bet amounts onto each
    /// pool's "bet" label. The second writes each pool's total onto "TotalCount", and refreshes
    /// coin visuals only while TableStatus is XIAZHU.
    /// </summary>
    void RefreshXiazhuCoins()
    {
        CHPTableData tableData = HundModel.GetTableData();
        if (tableData == null)
        {
            return;
        }

        //所有人下注信息的集合
        for (int j = 0; j < tableData.iPlayerCount; j++)
        {
            // Only the entry whose dwUin matches the local player is shown.
            if (tableData.astAllPlayerData[j].dwUin == GameInfo.Instance().Uin)
            {
                for (int k = 0; k < tableData.astAllPlayerData[j].nXZCount; k++)
                {
                    CXZPara pub = tableData.astAllPlayerData[j].astXZArray[k];
                    //池名、池
                    string pname = HundredGameMainView.Instance.GoldMgr.GetPoolName(pub.nXZPlayerIndex, pub.nXZBigOrSmall);
                    Transform bank = HundredGameMainView.Instance.GoldPool.transform.Find(pname);
                    Transform personBank = bank.Find("bet");
                    if (!personBank.gameObject.activeSelf)
                    {
                        personBank.gameObject.SetActive(true);
                    }

                    long totalNum = pub.llXZNum;
                    personBank.Find("Label").GetComponent<UILabel>().text = PlayerDataUtil.GetHundredCountString((ulong)totalNum);
                }
            }
        }

        for (int i = 0; i < tableData.nAllXZCount; i++)
        {
            CXZPara pub = tableData.astAllXZArray[i];
            string pname = HundredView.GoldMgr.GetPoolName(pub.nXZPlayerIndex, pub.nXZBigOrSmall);
            if (_hundredModel.TableStatus == (int)GameStatus.XIAZHU)
            {
                HundredView.GoldMgr.RefreshCoins(pname, pub.llXZNum);
            }

            Transform bank = HundredGameMainView.Instance.GoldPool.transform.Find(pname);
            Transform allBank = bank.Find("TotalCount");
            if (!allBank.gameObject.activeSelf)
            {
                allBank.gameObject.SetActive(true);
            }

            allBank.GetComponent<UILabel>().text = PlayerDataUtil.GetHundredCountString((ulong)tableData.astAllXZArray[i].llXZNum);
        }
    }

    void RefreshPrizePool()
    {
        CHPTableData tableData = HundModel.GetTableData();
        if (tableData == null)
        {
            return;
        }

        // Only the unit label receives the formatted prize-pool amount.
        lblPrizePoolUnit.text = PlayerDataUtil.GetHundredCountString((ulong)tableData.llPrizePool);
    }


    /// <summary>
    /// Rebuilds the betting view from table data without the shake or deal animations: stack move,
    /// dice start index, bet labels, then a jump to Xiazhu through EnterState, so the current
    /// sub-step's leave hook runs first.
    /// </summary>
    public override void Refresh()
    {
        CHPTableData tableData = _hundredModel.GetTableData();
        if (tableData == null)
        {
            return;
        }

        //石头码
        var remainMJ = HundredMahjongLogic.MahjongLogicDataAdapter.RemainMJNum2CostStackNum(tableData.bLeftCardCount);
        // A computed cost of 5 is reduced to 4 before the move; other values pass unchanged.
        if (remainMJ == 5)
        {
            remainMJ -= 1;
        }
        HundredView.MahjongLogicView.PlayMJMove(remainMJ, false);
        //开始投骰子的点数
        int[] cardPoints = HundredMahjongLogic.MahjongLogicDataAdapter.TableData2DicePoints(_hundredModel.GetTableData());
        HundredView.MahjongLogicView.SetStartIndex(cardPoints);

        RefreshXiazhuCoins();

        EnterState(InternalStatus.Xiazhu);
    }

    /// <summary>
    /// Called by name through InvokeRepeating and CancelInvoke, so renaming the method breaks both
    /// string references.
    /// </summary>
    void ReqXiaInfo()
    {
        GameSvrLogic.Instance().ReqHpUserXiaZhuInfo(_hundredModel.RoomId);
    }
    #endregion
}
