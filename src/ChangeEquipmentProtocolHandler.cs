/*
 * Handles the reply to changing an equipped item. For a title item, it writes the player's current
 * title into the model, broadcasts the response on a string-named Messenger event, and requests
 * the player's own title from the server again. Every success, title or not, is then announced on
 * EquipmentChangeSignal. Failures show the code in a dialog, and the offline and timeout codes
 * also request the player's store again.
 */
using pocket.tencent.com;
using System.Collections.Generic;

/// <summary>
/// 发型、头像框、称号的修改处理
/// </summary>
public class ChangeEquipmentProtocolHandler : SimpleProtocol<Pocket.CReqUpdateEquip, Pocket.CRspUpdateEquip>
{
    public static int id = 19963;

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    [Inject]
    public EquipmentChangeSignal EquipmentChangeSignal { get; set; }

    [Inject]
    public UseItemRspSignal UseItemRspSignal { get; set; }

    protected override byte msgTargetType
    {
        get { return (byte)Pocket.CProtoMsgType.MSG_NEW_POCKET_RANK; }
    }

    protected override int bufferSize
    {
        get { return 512; }
    }

    public override int GetID()
    {
        return id;
    }

    protected override void OnRecv(Pocket.CRspUpdateEquip response)
    {
        Log.D(ELogTag.GALSATOR, "<=====ChangeEquipment：" + (response == null ? "null" : response.iResult +""));
        if (response == null)
        {
            Log.E(ELogTag.GALSATOR, "EquipmentChange Failed: null");
            return;
        }
        Log.D(ELogTag.Title, "ChangeEquipmentProtocolHandler->OnRecv() iResult={0}, itemID={1}, bOpType={2}", response.iResult, response.iItemID, response.bOpType);
        if (response.iResult == 0)
        {
            int itemID = response.iItemID;
            byte opType = response.bOpType;
            // The item type is derived from the item id alone through IDUtil; only titles get the
            // extra handling.
            ITEM_TYPE itemType = (ITEM_TYPE)IDUtil.GetItemTypeByID(itemID);
            if (itemType == ITEM_TYPE.Title)
            {
                //处理称号
                if (response.bOpType == 0)
                {
                    // bOpType 0 sets the title to the item id, and any other value clears it to 0.
                    PlayerModel.PlayerPocketInfo.iTitle = response.iItemID;
                }
                else
                {
                    PlayerModel.PlayerPocketInfo.iTitle = 0;
                }
                Messenger<Pocket.CRspUpdateEquip>.Broadcast("Event_4505", response);
                // Requests titles for a one-element list holding only the player's own Uin.
                GameSvrLogic.Instance().BatchGetPlayerTitle(GameInfo.Instance().Uin, new List<uint>() { GameInfo.Instance().Uin });
            }
            EquipmentChangeSignal.Dispatch(response);
        }
        else
        {
            MessageManager.GetInstance().Dialog("#" + response.iResult);
            // These two codes show the dialog and also ask GameSvrLogic for the player's store
            // again. All other failure codes stop at the dialog.
            if (response.iResult == (int)Pocket.EResultIDDefine.RET_CHANGE_EQUIP_OFFLINE
                || response.iResult == (int) Pocket.EResultIDDefine.RET_CHANGE_EQUIP_TIME_OUT
                )
            {
                GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
            }
        }
    }
}
