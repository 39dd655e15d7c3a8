/// <summary>
/// Loads the full friend state from the server. On success it replaces the friend model's
/// game-friend, sent-application and received-application lists with the reply's. It then
/// dispatches UpdateFriendGiftIconSignal only when received applications are pending. Null or
/// failed replies leave the model as it was.
/// </summary>
class GetGameFriendProtocolHandler : GameSvrProtocol<Pocket.CReqGetGameFriendPara, Pocket.CRspGetGameFriendPara>
{
    [Inject]
    public pocket.tencent.com.IFriendModel FriendModel { get; set; }

    [Inject]
    public pocket.tencent.com.UpdateFriendGiftIconSignal UpdateFriendGiftIconSignal { get; set; }

    protected override void OnRecv(Pocket.CRspGetGameFriendPara response)
    {
        if (response == null)
        {
            return;
        }

        Log.I(ELogTag.GALSATOR, "<====" + response.GetType() + ",result: " + response.iResult);

        if (response.iResult == 0)
        {
            FriendModel.GameFriendList = response.stGameUinList;
            FriendModel.SentApplyList = response.stSentApplyList;
            FriendModel.RecvApplyList = response.stRecvApplyList;
            if (!FriendModel.IsRecvApplyListEmpty())
            {
                UpdateFriendGiftIconSignal.Dispatch();
            }
        }
    }
}
