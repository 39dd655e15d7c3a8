/*
 * Drives the settlement phase of a round: Enter waits, shows the open-card object, then has the
 * mahjong view reveal each pair's points with a per-pair callback and an all-done callback. A
 * finished pair highlights its pools; if the model reports a prize-pool hit, the reveal pauses and
 * Event_4210 is broadcast, which this state's own listener turns into a delayed pot result view,
 * while Event_4211 resumes the reveal. When every pair is done, PlaySettleAndFlyCoin shows the
 * local result, moves coins between pools, updates seat balances and flies coins to seats. Exit
 * removes listeners, stops coroutines and resyncs seat heads from the model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;
using Pocket;
using pocket.tencent.com;
using DG.Tweening;
using UnityEngine.UI;

[NodeCanvas.Category("HundredState")]
public class GameSettleState : StateBase
{
	/// <summary>
	/// Fetched from the view in Init; PlayGameEnd turns it on and Exit turns it off.
	/// </summary>
	GameObject GameStartOpenCard;
	/// <summary>
	/// Gates CountDownUpdate. Only Refresh sets it; Exit clears it, and so does the countdown
	/// reaching zero, so a plain Enter leaves the label alone.
	/// </summary>
	private bool _showCountdownTime;
	/// <summary>
	/// Keeps the Event_4210 listener from being added twice across repeated Enter calls, and from
	/// being removed when it was never added.
	/// </summary>
	private bool _initedEvent;

	public GameSettleState() : base()
	{

	}

	protected override void Init()
	{
		Log.D(ELogTag.Hundred, "GameSettleState Init");
		GameStartOpenCard = HundredView.GameStartOpenCard;
		// Resetting the flag here lets the first Enter register the listener.
		_initedEvent = false;
	}

	protected override void Enter()
	{
		Log.D(ELogTag.Hundred, "GameSettleState Enter");

        // The Event_4210 listener must exist before the reveal starts, because
        // OnMJPairShowPointOneFinish broadcasts that event.
        InitEvnetListener();

		StartCoroutine(PlayGameEnd(0.5f));
		HundredView.StartCountDown();
		// Unlike Event_4210, this listener has no guard flag: it is added on each Enter and
		// removed in Exit, so each Enter needs a matching Exit.
		Messenger.AddListener("Event_4211", OnNotityContinuOpen);
	}

	void InitEvnetListener()
	{
		if (!_initedEvent)
		{
			Messenger<HPHitPrizeRegion>.AddListener("Event_4210", OnShowPrizeHitInfo);
			_initedEvent = true;
		}
	}

	void RemoveEventListener()
	{
		if (_initedEvent)
		{
			Messenger<HPHitPrizeRegion>.RemoveListener("Event_4210", OnShowPrizeHitInfo);
			_initedEvent = false;
		}
	}

	void OnShowPrizeHitInfo(HPHitPrizeRegion regionType)
	{
		// The pot result view opens 1 s after the broadcast; if Exit runs first, StopAllCoroutines
		// cancels it.
		StartCoroutine(DelayShowPrizeHit(regionType, 1f));
	}

	IEnumerator DelayShowPrizeHit(HPHitPrizeRegion regionType, float time)
	{
		yield return new WaitForSeconds(time);
		HundredController.GetInstance().ShowPotResultView(regionType);
	}

	/// <summary>
	/// Timeline from Enter: the 0.5 s delay passed in, then the sound and open-card object, then 2
	/// s more, so the point reveal starts about 2.5 s after Enter. Settlement is not started here
	/// but by the all-finish callback.
	/// </summary>
	IEnumerator PlayGameEnd(float time)
	{
		yield return new WaitForSeconds(time);
        CHPGameEndNotify endData = HundModel.GameEndData;
        GameSound.Instance.Play("sound_zfb_bipaikaishi", 1.0f, false, SoundType.Type_Sound, false, false);
        GameStartOpenCard.SetActive(true);
        yield return new WaitForSeconds(2);
        // Without end data or its card array nothing is revealed, so OnMJPairShowPointAllFinish is
        // never called and no settlement or coin flight runs.
        if (endData != null && endData.stAllCardArray != null)
        {
            //点数
            int[][] cardPoints = HundredMahjongLogic.MahjongLogicDataAdapter.GameEndData2MJShowPoints(endData);
            //开始弹点数
            float showPointTime = HundredView.MahjongLogicView.PlayMJShowPoint(cardPoints, true, OnMJPairShowPointOneFinish, OnMJPairShowPointAllFinish);
            yield return new WaitForSeconds(showPointTime);
        }
        else
        {
            Log.E(ELogTag.Hundred, "GameSettleState->PlayGameEnd() endData or endData.stAllCardArray is null,endData={0}", endData);
        }
    }



    /// <summary>
    /// Sequence: 1.3 s wait, the local result panel with a 4 s hold, pool-to-pool coin moves, 1 s
    /// wait, seat balance updates, coin flights from pools to seats, then a fade-out one frame
    /// later.
    /// </summary>
    IEnumerator PlaySettleAndFlyCoin()
	{
        yield return new WaitForSeconds(1.3f);
        CHPGameEndNotify endData = HundModel.GameEndData;
        CHPPlayerInfo myInfo = HundModel.GetPlayerByUin(GameInfo.Instance().Uin);
        // A missing local player stops the whole settlement, including balance updates for the
        // other seats.
        if (myInfo == null)
        {
            Log.E(ELogTag.Hundred, "GameSettleState::PlaySettleAndFlyCoin myInfo == null");
            yield break;
        }

        Log.I(ELogTag.Hundred, "HundredGameMainView::PlayGameEnd My Info bStatus ={0},nXZCount = {1} ", myInfo.bStatus, myInfo.nXZCount);

        // nXZCount is the local bet count; with no bets the result panel, sound and 4 s hold are
        // all skipped.
        if (myInfo != null && myInfo.nXZCount != 0)
        {
            HundredView.HideOtherPanel();
            CHPPlayerResInfo resInfo = endData.stPlayerResInfo;
            Log.I(ELogTag.Hundred, "HundredGameMainView::PlayGameEnd My Info iCoinNum ={0},uin = {1} nXZCount={2}", resInfo.llWinCoinNum, resInfo.dwUin, myInfo.nXZCount);
            //结果展示
            HundredView.ShowResult(resInfo.llWinCoinNum);
            //结果音效
            if (resInfo.llWinCoinNum >= 0)
            {
                GameSound.Instance.Play("sound_zfb_win.oog", 1.0f, false, SoundType.Type_Sound, false, false);
            }
            else
            {
                GameSound.Instance.Play("sound_zfb_lose.mp3", 1.0f, false, SoundType.Type_Sound, false, false);
            }

            yield return new WaitForSeconds(4);
        }

        // Result flag 2 (the case OnMJPairShowPointOneFinish treats as a draw) moves no coins.
        // Otherwise CoinMove receives the winning pool first and the losing pool second.
        for (int i = 0; i < endData.stAllCardArray.bPlayerCount; i++)
        {
            int flag = Convert.ToInt32(endData.stAllCardArray.szPlayerResultArray[i]);
            if (flag == 2)
            {
                continue;
            }
            // If the flag equals SMALL, the winning side is SMALL and the losing side BIG; any
            // other flag besides 2 gives the reverse.
            int bigOrSmall = flag == (int)EHundredGameResult.SMALL ? (int)EHundredGameResult.SMALL : (int)EHundredGameResult.BIG;
            var winPoolName = HundredView.GoldMgr.GetPoolName(i, bigOrSmall);
            int loseIndex = bigOrSmall == (int)EHundredGameResult.SMALL ? (int)EHundredGameResult.BIG : (int)EHundredGameResult.SMALL;
            var losePoolName = HundredView.GoldMgr.GetPoolName(i, loseIndex);
            HundredView.GoldMgr.CoinMove(winPoolName, losePoolName);
            var betPool = HundredView.GoldPool.transform.Find(losePoolName);
            // Turns off the winner effect on the losing pool, which the per-pair callback may have
            // turned on.
            betPool.Find("effect_winner").gameObject.SetActive(false);
        }

        yield return new WaitForSeconds(1f);

        // Maps each local seat to whether its llWinCoinNum was above zero; the flight loop below
        // reads it to decide which seats receive coins from winning pools.
        Dictionary<int, bool> isSeatWin = new Dictionary<int, bool>();

        //展示结算金额变化
        for (int j = 0; j < endData.iDeskShowPlayerCount; j++)
        {
            var playerResInfo = endData.astDeskShowPlayerResArray[j];
            CHPPlayerInfo playerInfo = HundModel.GetPlayerByUin(playerResInfo.dwUin);
            if (playerInfo == null)
            {
                continue;
            }

            // The model balance is updated before the head view shows it.
            playerInfo.llCoinNum = playerResInfo.llCoinNum;
            int localSeat = HundModel.GetLocalSeatByUin(playerResInfo.dwUin);
            // A local seat of -1 means the player has no seat, so they get no coin-change display
            // and no isSeatWin entry.
            if(localSeat != -1)
            {
                // The win amount is narrowed to int for the change display.
                HundredView.playerHeadView[localSeat].ShowCoinChange((int)playerResInfo.llWinCoinNum);
                HundredView.playerHeadView[localSeat].RefreshPlayerMoney(playerInfo.llCoinNum);

                isSeatWin.Add(localSeat, playerResInfo.llWinCoinNum > 0);
            }
        }

        // Started through this state, so Exit's StopAllCoroutines cancels the reset if it is still
        // waiting.
        StartCoroutine(HundredView.DelayResetGameInfo(1f));
        //刷新自己的
        myInfo.llCoinNum = endData.stPlayerResInfo.llCoinNum;
        // Head view 0 receives the local player's balance; the flight loop below starts at
        // position 1.
        HundredView.playerHeadView[0].RefreshPlayerMoney(myInfo.llCoinNum);
        //赢池飞金币
        for (int i = 0; i < endData.stAllCardArray.bPlayerCount; i++)
        {
            int flag = Convert.ToInt32(endData.stAllCardArray.szPlayerResultArray[i]);
            int bigOrSmall = flag == (int)EHundredGameResult.SMALL ? (int)EHundredGameResult.SMALL : (int)EHundredGameResult.BIG;
            var winPoolName = HundredView.GoldMgr.GetPoolName(i, bigOrSmall);
            for (int j = 1; j < (int)EHundredRegion.EHDP_COUNT; j++)
            {
                var playerInfo = HundModel.GetSitPlayerByPos(j);
                // Empty positions and players whose bStatus is 0 are skipped.
                if (playerInfo == null || playerInfo.bStatus == 0)
                {
                    continue;
                }
                CXZPara[] data = playerInfo.astXZArray;
                for (int k = 0; k < playerInfo.nXZCount; k++)
                {
                    if (flag == 2)
                    {
                        if (data[k].nXZPlayerIndex == i)
                        {
                            var poolName = HundredView.GoldMgr.GetPoolName(i, data[k].nXZBigOrSmall);
                            HundredView.GoldMgr.ResultFlyCoin(j, poolName, data[k].llXZNum);

                            var betPool = HundredView.GoldPool.transform.Find(poolName);
                            betPool.Find("effect_winner").gameObject.SetActive(false);
                        }
                    }
                    else if (data[k].nXZPlayerIndex == i && data[k].nXZBigOrSmall == bigOrSmall && isSeatWin[j])
                    {
                        HundredView.GoldMgr.ResultFlyCoin(j, winPoolName, data[k].llXZNum);

                        var betPool = HundredView.GoldPool.transform.Find(winPoolName);
                        betPool.Find("effect_winner").gameObject.SetActive(false);
                    }
                }
            }
        }
        // CoinFlyToPeople is called once after all ResultFlyCoin calls; the fade-out follows a
        // frame later.
        HundredView.GoldMgr.CoinFlyToPeople();

        yield return new WaitForEndOfFrame();

        HundredView.GoldMgr.FadeOutAllCoin();
    }



    /// <summary>
    /// Handles Event_4211 by resuming a reveal that OnMJPairShowPointOneFinish paused for a prize
    /// hit.
    /// </summary>
    void OnNotityContinuOpen()
	{
		HundredView.MahjongLogicView.ContinueMJShowPoint();
	}

	//理牌一对动画结束
	void OnMJPairShowPointOneFinish(HundredMahjongPairMono pairMono)
	{
        // Pair Index 0 is not a pot, and pot i is pair Index i + 1. Example: Index 3 gives region
        // 2 and potIndex 2. The prize check runs for every pair, including Index 0, which casts to
        // region -1.
        int index = pairMono.Index;
        HPHitPrizeRegion regionType = (HPHitPrizeRegion)(index - 1);
        bool isPrizeRegion = HundModel.IsHitPrizePool(regionType);
        if (isPrizeRegion)
        {
            //暂停开奖动画
            HundredView.MahjongLogicView.PauseMJShowPoint();
            //通知一下有中奖区域
            Messenger<HPHitPrizeRegion>.Broadcast("Event_4210", regionType);
            //通知档住视野
            Messenger.Broadcast("HundredNeedCloseOtherPanel", MessengerMode.DONT_REQUIRE_LISTENER);
        }

        CHPGameEndNotify endData = HundModel.GameEndData;

        CHPPlayerInfo myInfo = HundModel.GetPlayerByUin(GameInfo.Instance().Uin);
        // Pool highlights and bet labels apply only to pot pairs and only when the local player is
        // known.
        if (pairMono.Index == 0 || myInfo == null)
        {
            return;
        }

        int potIndex = pairMono.Index - 1;

        int flag = Convert.ToInt32(endData.stAllCardArray.szPlayerResultArray[potIndex]);
        bool isDraw = flag == 2;
        int bigOrSmall = flag == (int)EHundredGameResult.SMALL ? (int)EHundredGameResult.SMALL : (int)EHundredGameResult.BIG;
        // betIndex is the losing side, worked out the same way as in PlaySettleAndFlyCoin.
        int betIndex = flag == (int)EHundredGameResult.SMALL ? (int)EHundredGameResult.BIG : (int)EHundredGameResult.SMALL;

        string winPoolName = HundredView.GoldMgr.GetPoolName(potIndex, bigOrSmall);
        string losePoolName = HundredView.GoldMgr.GetPoolName(potIndex, betIndex);

        var winPool = HundredView.GoldPool.transform.Find(winPoolName);
        var losePool = HundredView.GoldPool.transform.Find(losePoolName);

        //特效处理
        winPool.Find("winFrame").gameObject.SetActive(true);
        winPool.Find("effect_winner").gameObject.SetActive(true);

        var uiResult = winPool.Find("result").GetComponent<UISprite>();
        HundredView.SetResultSpHighLight(uiResult);

        //和的话就恢复成原样
        if (isDraw)
        {
            Log.D(ELogTag.Hundred, "GameSettle OnePairOpen result:Draw,index:{0}", potIndex);
            //特效处理
            losePool.Find("winFrame").gameObject.SetActive(false);
            losePool.Find("effect_winner").gameObject.SetActive(false);
            winPool.Find("winFrame").gameObject.SetActive(false);
            winPool.Find("effect_winner").gameObject.SetActive(false);
            HundredView.ResetResultSp(uiResult);
        }
        else
        {
            Log.D(ELogTag.Hundred, "GameSettle OnePairOpen result win " + winPoolName);
        }

        // On a non-draw, each local bet on this pot is labelled: a bet on the winning side gets
        // "+amount", the victory font and the money effect; a bet on the losing side gets
        // "-amount" and the failure font. On a draw no label changes.
        for (int i = 0; i < myInfo.nXZCount; i++)
        {
            if (isDraw)
            {
                continue;
            }

            if (myInfo.astXZArray[i].nXZPlayerIndex == potIndex && myInfo.astXZArray[i].nXZBigOrSmall == bigOrSmall)
            {
                UILabel uiData = winPool.Find("bet/Label").GetComponent<UILabel>();
                winPool.Find("bet/effect_money").gameObject.SetActive(true);
                ulong tmpData = (ulong)myInfo.astXZArray[i].llXZNum;
                uiData.text = "+" + PlayerDataUtil.GetHundredCountString(tmpData).ToString();
                uiData.bitmapFont = HundredController.GetInstance().GameMainView.betVictoryFont;
            }
            else if (myInfo.astXZArray[i].nXZPlayerIndex == potIndex && myInfo.astXZArray[i].nXZBigOrSmall == betIndex)
            {
                UILabel uiData = losePool.Find("bet/Label").GetComponent<UILabel>();
                ulong tmpData = (ulong)myInfo.astXZArray[i].llXZNum;
                uiData.text = "-" + PlayerDataUtil.GetHundredCountString(tmpData).ToString();
                uiData.bitmapFont = HundredController.GetInstance().GameMainView.betFailureFont;
            }
        }
    }

    // 理牌全部动画结束
    public void OnMJPairShowPointAllFinish()
    {
        // Settlement coins start only after every pair has been revealed.
        StartCoroutine(PlaySettleAndFlyCoin());
        HundredView.RefreshPrizePool();
        HundredView.ToastBetPoolEffect();
    }


    protected override void Stay()
	{
        // The countdown label updates on each Stay only while _showCountdownTime is set.
        CountDownUpdate();
    }

	protected override void Exit()
	{
		Log.D(ELogTag.Hundred, "GameSettleState Exit");
		// Clearing the flag first stops CountDownUpdate from touching the label after the tips are
		// closed.
		_showCountdownTime = false;
        RemoveEventListener();

        GameStartOpenCard.SetActive(false);
		// Cancels PlayGameEnd, PlaySettleAndFlyCoin, pending pot-result delays and the delayed
		// view reset.
		StopAllCoroutines();

        if (HundredView.ResultView)
        {
            HundredView.ResultView.Reset();
        }

        // Positions 0 to 8 are resynced from the model, so settlement display changes are replaced
        // by model data.
        for (int i = 0; i < 9; i++)
		{
            CHPPlayerInfo sitPlayer = HundModel.GetSitPlayerByPos(i);
			if (sitPlayer == null)
			{
				continue;
			}

			HundredView.playerHeadView[i].SyncPlayerInfo(sitPlayer);
            HundredView.playerHeadView[i].RefreshPlayerMoney(sitPlayer.llCoinNum);
            HundredView.playerHeadView[i].RefreshHeadMask();
		}

        GameSvrLogic.Instance().ReqHPTrend(HundModel.RoomId);

        HundredView.RefreshBetButton();
        
		HundredView.CloseCountDownTips();

		// Pairs with the AddListener call in Enter.
		Messenger.RemoveListener("Event_4211", OnNotityContinuOpen);
        base.Exit();
    }


	
	protected override void Pause()
	{
        Log.D(ELogTag.Hundred, "GameSettleState Pause");
    }
	
	/// <summary>
	/// Turns on the countdown label and restores the stack cost and dice start index from table
	/// data, without replaying the reveal.
	/// </summary>
	public override void Refresh()
	{       
        Log.D(ELogTag.Hundred, "GameSettleState->Refresh()");
        _showCountdownTime = true;
        HundredView.OpenCountDownTips();
        HundredView.StartCountDown();
        CountDownUpdate();

        CHPTableData tableData = HundModel.GetTableData();
        //石头码
        HundredView.MahjongLogicView.SetMJStackCost(HundredMahjongLogic.MahjongLogicDataAdapter.RemainMJNum2CostStackNum(tableData.bLeftCardCount));
        //点数
        int[] cardPoints = HundredMahjongLogic.MahjongLogicDataAdapter.TableData2DicePoints(HundModel.GetTableData());
        HundredView.MahjongLogicView.SetStartIndex(cardPoints);
    }

    /// <summary>
    /// Shows seconds until StartTime, rounded up and clamped to 0..99. Example: 12.3 s left shows
    /// 13; -2 s shows 0 and clears the flag, which stops further updates.
    /// </summary>
    void CountDownUpdate()
    {
        if (_showCountdownTime)
        {
            CHPTableData tableData = HundModel.GetTableData();
            if (tableData == null)
            {
                return;
            }
            DateTime dtStart = TimeHelper.ConvertUtcToDateTime(HundModel.StartTime);
            DateTime dtNow = TimeHelper.ServerTime();
            TimeSpan ts = dtStart - dtNow;
            float totalSeconds = (float)ts.TotalSeconds;

            int sec = Mathf.Clamp(Mathf.CeilToInt(totalSeconds), 0, 99);

            HundredView.startCountDownTipsLab.text = ConfigManager.GetInstance().GetLanguage("#145002") + sec;
            if (totalSeconds <= 0)
            {
                _showCountdownTime = false;
            }
        }
    }
}
