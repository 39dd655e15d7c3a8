/// <summary>
/// Applies a game-friend operation result to the friend model. The reply's mode says whether this
/// player performed the operation (active) or was on the receiving side of another player's
/// operation (passive), and the type says which operation it was. Together they decide which of the
/// model's friend, sent-application and received-application lists change for peerUin. After either
/// known mode the operation is announced on GameFriendOperSignal, while an unknown mode does
/// nothing. Failures show one of two toast keys, with the friend-limit code getting its own key.
/// </summary>
class GameFriendOperProtocolHandler : GameSvrProtocol<Pocket.CReqOperGameFriendPara, Pocket.CRspOperGameFriendPara>
{
    [Inject]
    public pocket.tencent.com.IFriendModel FriendModel { get; set; }

    [Inject]
    public pocket.tencent.com.GameFriendOperSignal GameFriendOperSignal { get; set; }

    protected override void OnRecv(Pocket.CRspOperGameFriendPara response)
    {
        if (response == null)
        {
            return;
        }

        Log.I(ELogTag.GALSATOR, "<====" + response.GetType() + ",result: " + response.iResult);

        if (response.iResult == 0)
        {
            uint peerUin = response.dwPeerUin;
            Pocket.GameFriendOperType type = (Pocket.GameFriendOperType)response.nOperType;
            Pocket.GameFriendOperMode mode = (Pocket.GameFriendOperMode)response.chOperMode;
            Log.I(ELogTag.GALSATOR, "<====" + response.GetType() + ",result: " + response.iResult + ", uin: " + peerUin + ", type: " + type + ", mode: " + mode);
            switch (mode)
            {
                // Active mode means this player acted on peerUin. For example, granting an
                // application from Uin 1001 adds 1001 to friends and removes it from the received
                // applications.
                case Pocket.GameFriendOperMode.GAMEFIREND_OPER_MODE_ACTIVE:
                    switch (type)
                    {
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                            FriendModel.AddGameFriendList(peerUin);
                            FriendModel.RemoveRecvApplyList(peerUin);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                            FriendModel.RemoveRecvApplyList(peerUin);
                            break;
                        // Grant-all moves every received application into the friends list,
                        // passing the count and array, and then empties the list by setting nCount
                        // to 0. The array contents remain but are no longer counted. peerUin is
                        // not used in this case.
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                            if (!FriendModel.IsRecvApplyListEmpty())
                            {
                                Pocket.CProtoGameUinList recvApplyList = FriendModel.RecvApplyList;
                                FriendModel.AddGameFriendList(recvApplyList.nCount, recvApplyList.UinList);
                                recvApplyList.nCount = 0;
                            }
                            break;
                        // Reject-all only zeroes the received count, and no one is added to
                        // friends.
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                            if (!FriendModel.IsRecvApplyListEmpty())
                            {
                                FriendModel.RecvApplyList.nCount = 0;
                            }
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                            FriendModel.AddSentApplyList(peerUin);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                            FriendModel.RemoveGameFriendList(peerUin);
                            break;
                        default:
                            break;
                    }
                    // Dispatched for every type in this mode, including types the inner switch
                    // ignores.
                    GameFriendOperSignal.Dispatch(peerUin, type, mode);
                    break;
                // Passive mode means peerUin acted on this player. Their grant or reject clears
                // the entry from the sent-application list, and their application is added to the
                // received list.
                case Pocket.GameFriendOperMode.GAMEFIREND_OPER_MODE_PASSIVE:
                    switch (type)
                    {
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                            FriendModel.AddGameFriendList(peerUin);
                            FriendModel.RemoveSentApplyList(peerUin);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                            FriendModel.RemoveSentApplyList(peerUin);
                            break;
                        // In passive mode, grant-all touches only peerUin, exactly as a single
                        // grant does. Reject-all likewise matches a single reject.
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                            FriendModel.AddGameFriendList(peerUin);
                            FriendModel.RemoveSentApplyList(peerUin);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                            FriendModel.RemoveSentApplyList(peerUin);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                            FriendModel.AddRecvApplyList(peerUin);
                            break;
                        case Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                            FriendModel.RemoveGameFriendList(peerUin);
                            break;
                        default:
                            break;
                    }
                    GameFriendOperSignal.Dispatch(peerUin, type, mode);
                    break;
                default:
                    break;
            }
        }
        else if (response.iResult == (int)Pocket.EResultIDDefine.RET_GAME_FRIEND_TOP_LIMIT)
        {
             MessageManager.GetInstance().Toast("#1517313");
        }
        else
        {
             MessageManager.GetInstance().Toast("#1517314");
        }
    }
}
