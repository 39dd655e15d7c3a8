/*
 * Handles the batch title reply. A null reply returns after logging, and a failure is only logged.
 * On success, the title store is updated with nNum and the astTitleInfo array, and Event_4502 is
 * broadcast.
 */
using UnityEngine;
using pocket.tencent.com;
using Pocket;

public class GetPlayerTitleHandler : SimpleProtocol<CReqBatchGetTitlePara, CRspBatchGetTitlePara>
{
    public static int id = 19997;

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
        return GetPlayerTitleHandler.id;
    }

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    [Inject]
    public ITitleStoreModel TitleStoreModel { get; set; }

    [Inject]
    public BatchPlayerTitleSignal BatchPlayerTitleSignal { get; set; }

    protected override void OnRecv(CRspBatchGetTitlePara respone)
    {
        if (respone == null)
        {
            Log.D(ELogTag.GALSATOR, "<====BatchGetPlayerInfo: timeout");
			return;
        }

        Log.D(ELogTag.GALSATOR, "<====BatchGetPlayerInfo, iResult:" + respone.iResult);

        if (respone.iResult == 0)
        {
            TitleStoreModel.UpdateTitleStore(respone.nNum, respone.astTitleInfo);
            // Broadcast only after the store update, so listeners reacting to Event_4502 read the
            // new titles.
            Messenger.Broadcast("Event_4502");
        }
    }
}
