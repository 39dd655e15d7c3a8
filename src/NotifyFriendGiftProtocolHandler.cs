/*
 * Reacts to a friend-gift notification by requesting the player's passive friend interaction info;
 * the notification's content is not read.
 */
using UnityEngine;
using Pocket;

/// <summary>
/// 好友礼物通知
/// </summary>
public class NotifyFriendGiftProtocolHandler : GameSvrProtocol<CNotifyFriendGiftPara, CNotifyFriendGiftPara>
{
    protected override void OnRecv(CNotifyFriendGiftPara response)
    {
        Log.I(ELogTag.GALSATOR, "<<<<<<< CNotifyFriendGift");
        if (response != null)
        {
            GameSvrLogic.Instance().FetchFriendInteractPassiveInfo(GameInfo.Instance().Uin, 0);
        }
    }
}
