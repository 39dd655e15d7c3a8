/*
 * Handles the VIP refresh reply. On success, chVIPStat is mapped to the local player's VIP type,
 * VIP entries are cached under the local Uin, and the injected UpdateQQVipSignal is dispatched.
 * Null replies and failures leave all state untouched.
 */
using pocket.tencent.com;
using Pocket;
using UnityEngine;

public class SyncVIPProtocolHandler : SimpleProtocol<CReqRefreshVIPInfoPara, CRspRefreshVIPInfoPara>
{
    public static int id = 19972;

    protected override byte msgTargetType
    {
        get
        {
            return 199;
        }
    }

    protected override int bufferSize
    {
        get
        {
            return 1*1024;
        }
    }

    [Inject]
    public UpdateQQVipSignal signal { get; set; }

    public override int GetID()
    {
        return SyncVIPProtocolHandler.id;
    }

    protected override void OnRecv(CRspRefreshVIPInfoPara response)
    {
        if (response == null)
        {
            return;
        }

        Log.I(ELogTag.GALSATOR, "<====" + "CRspRefreshVIPInfoPara" + ",result: " + response.iResult);

        if (response.iResult == 0)		//success
        {

            // 2 becomes super VIP and 1 plain VIP; any other value sets NONE but removes nothing
            // from InfoCache, so an earlier VIP entry for the Uin stays cached.
            if (response.stPlatVIPInfo.chVIPStat == 2)
            {
                GameInfo.Instance().vipType = GameInfo.VIPType.QQ_SuperVIP;
                InfoCache.Instance().AddVIPInfo(GameInfo.Instance().Uin, GameInfo.VIPType.QQ_SuperVIP);
            }
            else if (response.stPlatVIPInfo.chVIPStat == 1)
            {
                GameInfo.Instance().vipType = GameInfo.VIPType.QQ_VIP;
                InfoCache.Instance().AddVIPInfo(GameInfo.Instance().Uin, GameInfo.VIPType.QQ_VIP);
            }
            else
            {
                GameInfo.Instance().vipType = GameInfo.VIPType.NONE;
            }

            // Dispatched after vipType is set in every branch, so listeners read the updated
            // value.
            signal.Dispatch();

        }
    }
}
