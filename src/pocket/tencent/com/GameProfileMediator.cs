/*
 * Strange IoC mediator that connects the game profile view to the player-info, payment and
 * friend-operation signals. OnRegister subscribes six handlers and OnRemove unsubscribes the same
 * six. View events become requests: friend operations go to the game server and purchases go out
 * through the pay signal. Player-info responses and friend-operation results are pushed back to
 * the view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Pocket;


namespace pocket.tencent.com
{
    public class GameProfileMediator : Mediator
    {
        [Inject]
        public GameProfileUI View { get; set; }
        [Inject]
        public IPlayerModel PlayerModel { get; set; }
        [Inject]
        public IItemModel Model { get; set; }
        [Inject]
        public IFriendModel FriendModel { get; set; }

        [Inject]
        public RspPlayerInfoSignal RspPlayerInfoSignal { get; set; }

        [Inject]
        public MidasPaySignal MidasPaySignal { get; set; }

        [Inject]
        public UpdateQQVipSignal updateQQVipSignal { get; set; }

        [Inject]
        public GameFriendOperSignal GameFriendOperSignal { get; set; }


        /// <summary>
        /// Each AddListener here has a matching RemoveListener in OnRemove. A handler that is never
        /// removed would keep firing into a removed view.
        /// </summary>
        public override void OnRegister()
        {
            View.OpsSignal.AddListener(OnViewSignal);

            View.ViPbuySignal.AddListener(OnbuyVip);

            this.View.UIGameFriendOperSignal.AddListener(GameFriendOperRequest);

            this.RspPlayerInfoSignal.AddListener(OnUserInfoRsp);

            updateQQVipSignal.AddListener(OnUpdateQQVIPView);

            this.GameFriendOperSignal.AddListener(GameFriendOperCompleted);
        }

        public override void OnRemove()
        {
            this.RspPlayerInfoSignal.RemoveListener(OnUserInfoRsp);

            View.OpsSignal.RemoveListener(OnViewSignal);

            View.ViPbuySignal.RemoveListener(OnbuyVip);

            this.View.UIGameFriendOperSignal.RemoveListener(GameFriendOperRequest);
            
            updateQQVipSignal.RemoveListener(OnUpdateQQVIPView);
            
            this.GameFriendOperSignal.RemoveListener(GameFriendOperCompleted);
        }

        private void OnUpdateQQVIPView()
        {
        }

        private void OnViewSignal(string type, int itemID, int count)
        {
            switch(type)
            {
    
            }
        }


        /// <summary>
        /// Only successful responses (iResult 0) reach the view. ShowInfo runs before
        /// UpdateFollowBtn, which uses the friend model to set the follow button.
        /// </summary>
        private void OnUserInfoRsp(CRspGetPlayerInfoPara response)
        {
            if (View != null && response != null && response.iResult == 0)
            {
                View.ShowInfo(response);
                View.UpdateFollowBtn(this.FriendModel, response);
            }
        }

        /// <summary>
        /// Forwards the purchase type chosen in the view as a request with the direct payment type;
        /// the payment itself is left to the handlers of that signal.
        /// </summary>
        private void OnbuyVip(int type)
        {
            this.MidasPaySignal.Dispatch(MidasPayPara.MIDAS_PAY_TYPE_DIRECT, type);
        }

        /// <summary>
        /// 请求发出
        /// </summary>
        private void GameFriendOperRequest(uint uin, GameFriendOperType type)
        {
            // Passes null as the last argument. The view is updated later by
            // GameFriendOperCompleted, when GameFriendOperSignal fires.
            GameSvrLogic.Instance().GameFriendOperRequest(uin, type, null);
        }

        /// <summary>
        /// 关注取消关注完成
        /// </summary>
        private void GameFriendOperCompleted(uint uin, GameFriendOperType type, GameFriendOperMode mode)
        {
            View.GameFriendOperCompleted(uin, type, mode);
        }

    }
}
