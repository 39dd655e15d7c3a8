/*
 * Connects the received-gift list view to the friend model and the game server. On register it
 * fills the view from the model's received-gift records and subscribes to button presses and list
 * updates; on remove it drops both listeners. A button press sends one accept-gift request per
 * gift timestamp and blocks repeats of that timestamp until the server replies.
 */
using Pocket;
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
    public class FriendGiftListUIMediator : Mediator
    {
        [Inject]
        public FriendGiftListUI          View              { get; set; }

        [Inject]
        public IFriendModel              FriendModel       { get; set; }

        [Inject]
        public UpdateFriendGiftListUISignal UpdateFriendGiftListUISignal { get; set; }

        /// <summary>
        /// Timestamp of the gift whose accept request is still outstanding, or -1 when none is; a
        /// second press for the same timestamp is dropped until the callback resets it.
        /// </summary>
        private int requestedKey = -1;

        public override void OnRemove()
        {
            base.OnRemove();

            View.buttonSignal.RemoveListener(buttonSignalHandler);
            UpdateFriendGiftListUISignal.RemoveListener(OnUpdateListUI);
        }

        public override void OnRegister()
        {
            base.OnRegister();

            View.buttonSignal.AddListener(buttonSignalHandler);
            View.SetRecvInInfos(FriendModel.GetRecvInList());
            UpdateFriendGiftListUISignal.AddListener(OnUpdateListUI);
        }

        private void OnUpdateListUI(OP op,System.Collections.Generic.List<CFriendInteractRecvInItem> list)
        {
            View.UpdateData(op, list);
        }

        private void buttonSignalHandler(int cout,CFriendInteractGiftKey key)
        {
            if (requestedKey == key.dwTimeStamp)
            {
                return;
            }
            requestedKey = (int)key.dwTimeStamp;

            Callback<CRspAcceptFriendGiftPara> callback = delegate(CRspAcceptFriendGiftPara para)
            {
                //回复是刷新数据,所以这里为了实现一次请求,将当前的 要发送的key 清空
                requestedKey = -1;
            };
            GameSvrLogic.Instance().AcceptFriendGift(GameInfo.Instance().Uin, 0, cout, key, callback);
        }
    }
}
