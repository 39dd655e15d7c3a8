/*
 * Handles the player auxiliary-info reply. On success it logs the sign-in, free-coin and bankrupt
 * data, then syncs the free-coin index and next time into the gift model and the bankrupt counters
 * into the player model. After that it dispatches the response and, unless willDayloginShow is
 * set, calls ApplyBroken. A failure shows a toast keyed by "#" plus the result code.
 */
using UnityEngine;
using Pocket;
using pocket.tencent.com;

internal class PlayerAuxInfoHandler : SimpleProtocol<Pocket.CReqFetchPlayerAuxInfoPara, Pocket.CRspFetchPlayerAuxInfoPara>
{
    /// <summary>
    /// This field is public and static, and GetID returns its current value.
    /// </summary>
    public static int id = 19950;
    protected override byte msgTargetType
    {
        get { return 199; }
    }
    protected override int bufferSize
    {
        get { return 1024; }
    }
    public override int GetID()
    {
        return id;
    }

    [Inject]
    public pocket.tencent.com.IFreeGiftModel GiftModel { get; set; }
    [Inject]
    public pocket.tencent.com.IPlayerModel PlayerModel { get; set; }
    [Inject]
    public pocket.tencent.com.RspDaySignInSignal rspDaySignInSignal
    {
        get;
        set;
    }

    protected override void OnRecv(Pocket.CRspFetchPlayerAuxInfoPara respone)
    {
        if (respone != null)
        {
            Log.I(ELogTag.GALSATOR, "<====CRspFetchPlayerAuxInfoPara,result: " + respone.iResult);
            if (respone.iResult == 0)
            {
                Log.D(ELogTag.Gift, string.Format("累计签到次数:{0}, 本周已签到掩码:{1}, 奖励可领取数量:{2},  已领取位图掩码:{3}", 
                    respone.stSignInInfo.iMonthSignCount,respone.stSignInInfo.dwWeekSignMask,respone.stSignInInfo.chAccumClaimableCount,respone.stSignInInfo.dwAccumClaimedMask));

                Log.D(ELogTag.Gift, string.Format("下次领取时间:{0}, 下次领取免费金币的编号:{1}",respone.stFreeCoinInfo.dwNextFreeCoinTime,respone.stFreeCoinInfo.iNextFreeCoinIndex));

                Log.D(ELogTag.Gift, string.Format("破产次数:{0}, 第一次破产:{1}", respone.stBankruptInfo.nTodayRewardLeft, respone.stBankruptInfo.nDidFirstBuy));

                GiftModel.SyncNextCount(respone.stFreeCoinInfo.iNextFreeCoinIndex);
                GiftModel.SyncNextFreeTime(respone.stFreeCoinInfo.dwNextFreeCoinTime);
                // The models are synced before the signal, so listeners read the new values.
                PlayerModel.BrokenLeft = respone.stBankruptInfo.nTodayRewardLeft;
                // This only ever sets the flag to true. An nDidFirstBuy of 1 leaves the flag as it
                // was.
                if (respone.stBankruptInfo.nDidFirstBuy != 1)
                {
                    PlayerModel.IsFirstBroken = true;
                }

                rspDaySignInSignal.Dispatch(respone);

                // ApplyBroken runs after the models and the signal, so it sees the bankrupt
                // counters set above.
                if (!GameInfo.Instance().willDayloginShow)
                {
                    DataReader.GetInstance().ApplyBroken();
                }
            }
            else
            {
                MessageManager.GetInstance().Toast("#"+respone.iResult.ToString());
            }
        }
    }
}
