/*
 * Handles the batch player-info reply. A null reply is logged as a timeout and a nonzero iResult
 * is only logged. On success, the local player's own entry replaces the model's pocket info, and
 * then the whole reply is dispatched to listeners.
 */
using UnityEngine;
using pocket.tencent.com;
using Pocket;

public class GetGamePocketPlayerInfoHandler : SimpleProtocol<CReqBatchPlayerInfoPara, CRspBatchPlayerInfoPara>
{
    public static int id = 19920;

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

    public override int GetID()
    {
        return GetGamePocketPlayerInfoHandler.id;
    }

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    [Inject]
    public BatchPlayerInfoSignal BatchPlayerInfoSignal { get; set; }

    protected override void OnRecv(CRspBatchPlayerInfoPara respone)
    {
        if (respone == null)
        {
            Log.D(ELogTag.GALSATOR, "<====BatchGetPlayerInfo: timeout");
			return;
        }

        Log.D(ELogTag.GALSATOR, "<====BatchGetPlayerInfo, iResult:" + respone.iResult);

        if (respone.iResult == 0)
        {
            //// 钻石流水的同步导致服务器端的钻石相关数据会和本地有差别，优先以本地钻石数量为准
            for (int i = 0; i < respone.nNum; ++i)
            {
                if (respone.astPlayerInfo[i].ullUin == GameInfo.Instance().Uin)
                {
                    // Writes the local diamond count into the reply entry itself, before that
                    // entry replaces the model, so both the stored model and the dispatched reply
                    // carry the local value.
                    respone.astPlayerInfo[i].iDiamond = PlayerModel.PlayerPocketInfo.iDiamond;
                    PlayerModel.PlayerPocketInfo = respone.astPlayerInfo[i];
                }
            }
            // Dispatched once per successful reply even when no entry matched the local Uin; only
            // the first nNum entries were scanned.
            BatchPlayerInfoSignal.Dispatch(respone);
        }
    }
}
