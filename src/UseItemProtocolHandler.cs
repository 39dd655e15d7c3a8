using pocket.tencent.com;
using Pocket;
using UnityEngine;

/// <summary>
/// Handles the item-use reply. On success it signals each used item (the bag's new counts come before
/// it, 19940), so the backpack refreshes its list.
/// </summary>
public class UseItemProtocolHandler : SimpleProtocol<CReqCostItem, CRspCostItem>
{
    public static int id = 19941;
    [Inject]
    public IItemModel ItemModel { get; set; }

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    [Inject]
    public UseItemRspSignal UseItemRspSignal { get; set; }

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
        return UseItemProtocolHandler.id;
    }
    protected override void OnRecv(CRspCostItem respone)
    {
        if (respone == null)
        {
            return;
        }

        Log.I(ELogTag.GALSATOR, "<====" + "CRspCostItem" + ",result: " + respone.iResult);

        if (respone.iResult == 0)		//success
        {
            for (int i = 0; i < respone.iDetailsCnt; i++)
            {
                UseItemRspSignal.Dispatch(respone.astDetails[i].iItemID);
            }
        }
    }
}
