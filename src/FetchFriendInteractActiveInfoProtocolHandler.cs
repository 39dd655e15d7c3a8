/// <summary>
/// Handles the reply listing friend interactions this player has sent. On result 0 it passes iCount
/// together with the send-out array to the friend model. Null or failed replies change nothing.
/// </summary>
class FetchFriendInteractActiveInfoProtocolHandler : GameSvrProtocol<Pocket.CReqFetchFriendInteractActivePara, Pocket.CRspFetchFriendInteractActivePara>
{
    [Inject]
    public pocket.tencent.com.IFriendModel FriendModel { get; set; }

    protected override void OnRecv(Pocket.CRspFetchFriendInteractActivePara respone)
    {
        if (respone == null)
        {
            return;
        }

        Log.I(ELogTag.GALSATOR, "<====" + respone.GetType() + ",result: " + respone.iResult);

        if (respone.iResult == 0)
        {
            int sendOutCount = respone.iCount;
            FriendModel.SetSendOutList(sendOutCount, respone.astSendOutList);
        }
    }
}
