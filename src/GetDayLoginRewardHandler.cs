/*
 * Handles the reply to a reward claim. On success it logs the reward and dispatches the whole
 * response to listeners. For reward type 4 it also copies the bankrupt counters from ParaList into
 * the player model and raises PlayerBroken; the raise is delayed while a BlackJack table is in
 * status 6 or a Hundred table is in status 3. Result 20 updates only the counters, and any other
 * non-zero result shows a toast keyed by the code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pocket;
using com.tencent.branevik.happy28;
using pocket.tencent.com;

internal class GetDayLoginRewardHandler : SimpleProtocol<Pocket.CReqClaimRewardPara, Pocket.CRspClaimRewardPara>
{
    /// <summary>
    /// This field is public, static and writable, so the value GetID reports can be changed from
    /// outside.
    /// </summary>
    public static int id = 19951;
    protected override byte msgTargetType
    {
        get { return 199; }
    }
    protected override int bufferSize
    {
        get { return 1024; }
    }

    [Inject]
    public pocket.tencent.com.IPlayerModel PlayerModel { get; set; }
    [Inject]
    public pocket.tencent.com.IBJackModel JackModel { get; set; }
    [Inject]
    public pocket.tencent.com.IHundredModel HundredModel { get; set; }
    
    public override int GetID()
    {
        return id;
    }

    [Inject]
    public pocket.tencent.com.RspGetRewardSignal rspGetRewardSignal
    {
        get;
        set;
    }

    [Inject]
    public com.tencent.branevik.happy28.PlayerBrokenSignal PlayerBroken { get; set; }

    protected override void OnRecv(Pocket.CRspClaimRewardPara respone)
    {
        if (respone != null)
        {
            Log.I(ELogTag.GALSATOR, "<====CRspClaimRewardPara,result: " + respone.iResult);
            if (respone.iResult == 0)
            {
                Log.D(ELogTag.Gift, string.Format("奖励数量:{0}, 回参数量:{1}, 领取奖励类型{2}, 领取奖励参数{3}", respone.chRewardCount, respone.chParaCount, respone.iRewardType, respone.iRewardPara));

                for (int i = 0; i < respone.astRewardList.Length; i++ )
                {
                    Log.D(ELogTag.Gift, string.Format("奖励列表:{0}:{1}", i, respone.astRewardList[i].iID));
                }

                // Listeners receive the response before the player model is updated below.
                rspGetRewardSignal.Dispatch(respone);

                if (respone.iRewardType == 4)
                {
                    // ParaList must hold at least two entries here. Index 0 is stored as
                    // BrokenLeft and index 1 decides IsFirstBroken.
                    PlayerModel.BrokenLeft = respone.ParaList[0];
                    // Any value other than 1 sets IsFirstBroken to true. A value of 1 leaves the
                    // current flag as it is rather than clearing it.
                    if (respone.ParaList[1] != 1)
                    {
                        PlayerModel.IsFirstBroken = true;
                    }

                    // BlackJack is checked first, so when both models match, the 10-second delay
                    // is used.
                    if (JackModel.Initialized && JackModel.TableStatus == 6)
                    {
                        Log.I(ELogTag.BlackJack, "BlackJack PlayerBroken.Dispatch Delayed!");
                        CoroutineManager.Instance.StartCoroutine(DispatchPlayerBroken(10.0f));
                    }
                    else if (HundredModel.Initialized && HundredModel.TableStatus == 3)
                    {
                        Log.I(ELogTag.Hundred, "Hundred PlayerBroken.Dispatch Delayed!"); 
                        CoroutineManager.Instance.StartCoroutine(DispatchPlayerBroken(20.0f));
                    }
                    else
                    {
                        Log.I(ELogTag.BlackJack, "PlayerBroken.Dispatch");
                        PlayerBroken.Dispatch();
                    }
                }
            }
            else if (respone.iResult == 20)//破产已经领取
            {
                if (respone.iRewardType == 4)
                {
                    
                    // This is the same counter update as on the success path, but no reward signal
                    // or PlayerBroken is dispatched.
                    PlayerModel.BrokenLeft = respone.ParaList[0];
                    if (respone.ParaList[1] != 1)
                    {
                        PlayerModel.IsFirstBroken = true;
                    }
                }
            }
            else
            {
                MessageManager.GetInstance().Toast("#" + respone.iResult.ToString());
            }
        }
    }

    /// <summary>
    /// Waits the given number of seconds inside a coroutine started on CoroutineManager, then
    /// raises PlayerBroken once.
    /// </summary>
    private IEnumerator DispatchPlayerBroken(float time)
    {
        yield return new WaitForSeconds(time);
        PlayerBroken.Dispatch();
    }
}
