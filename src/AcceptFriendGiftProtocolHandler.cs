/*
 * Handles the server's reply to accepting friend gifts. On success it removes the accepted entries
 * from the friend model, lowers today's remaining accept count, refreshes the gift list and icon
 * through signals, and shows a gold award of 1000 per removed entry. On failure it shows a dialog
 * with text from config.GetLanguage.
 */
using System.Collections.Generic;
using Pocket;
using pocket.tencent.com;

internal class AcceptFriendGiftProtocolHandler : GameSvrProtocol<Pocket.CReqAcceptFriendGiftPara, Pocket.CRspAcceptFriendGiftPara>
{
    [Inject]
    public IFriendModel FriendModel
    {
        set;
        get;
    }

    [Inject]
    public UpdateFriendGiftListUISignal UpdateFriendGiftListUiSignal
    {
        set;
        get;
    }

    [Inject]
    public UpdateFriendGiftIconSignal UpdateFriendGiftIconSignal
    {
        set;
        get;
    }

    protected override void OnRecv(CRspAcceptFriendGiftPara respone)
    {
        if (respone == null)
        {
            return;
        }
        Log.I(ELogTag.GALSATOR, "<====" + respone.GetType() + ",result: " + respone.iResult);

        ConfigManager config = ConfigManager.GetInstance();
        if (respone.iResult == 0)
        {
            // The model returns the entries it removed. A null result skips everything below: no
            // count change, no signals and no award.
            List<CFriendInteractRecvInItem> removeFriendGiftList = FriendModel.RemoveRecvInInfo(respone.iCount, respone.astAcceptList);

            if (removeFriendGiftList != null)
            {
			    // The remaining count is lowered by the server's iCount, not by how many entries
			    // the model removed.
			    FriendModel.SetTodayAcceptLeft(FriendModel.GetTodayAcceptLeft() - respone.iCount);

                UpdateFriendGiftListUiSignal.Dispatch(OP.REMOVE, removeFriendGiftList);
                UpdateFriendGiftIconSignal.Dispatch();

				List<CPrizeItem> prize = new List<CPrizeItem>();
				CPrizeItem cp = new CPrizeItem();
                cp.iID = IDUtil.ID_POCKET_GOLD;
				// Example: 3 removed entries give 3 × 1000 = 3000 gold in a single prize item.
				cp.iPara = removeFriendGiftList.Count * 1000;
				prize.Add(cp); 
				MessageManager.GetInstance().AwardMsg(prize);
            }
        }
        else
        {
            // 领取失败的处理啊
            string remindMessage = config.GetLanguage("#1518803");
            DialogMessage dm = new DialogMessage();
            dm.Content = remindMessage;
            dm.CallBack1 = delegate
            {
            };
            MessageManager.GetInstance().Dialog(dm,10);
        }
    }
    

}
