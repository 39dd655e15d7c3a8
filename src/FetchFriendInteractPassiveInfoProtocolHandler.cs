/// <summary>
/// Handles the reply listing friend interactions this player has received. On result 0 it stores
/// iCount with the received array, sets today's remaining accept count, and only then dispatches
/// UpdateFriendGiftIconSignal, so listeners see the updated model. Null or failed replies change
/// nothing and dispatch nothing.
/// </summary>
class FetchFriendInteractPassiveInfoProtocolHandler : GameSvrProtocol<Pocket.CReqFetchFriendInteractPassivePara,
        Pocket.CRspFetchFriendInteractPassivePara>
{
    [Inject]
    public pocket.tencent.com.IFriendModel FriendModel { get; set; }

    [Inject]
    public pocket.tencent.com.UpdateFriendGiftIconSignal UpdateFriendGiftIconSignal { get; set; }

    protected override void OnRecv(Pocket.CRspFetchFriendInteractPassivePara respone)
    {
        if (respone == null)
        {
            return;
        }

        Log.I(ELogTag.GALSATOR, "<====" + respone.GetType() + ",result: " + respone.iResult);

        if (respone.iResult == 0)
        {
            int sendOutCount = respone.iCount;
            FriendModel.SetRecvInList(sendOutCount, respone.astRecvInList);
            FriendModel.SetTodayAcceptLeft(respone.iTodayAcceptLeft);
            UpdateFriendGiftIconSignal.Dispatch();
        }
    }
}
