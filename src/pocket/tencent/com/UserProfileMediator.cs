/*
 * Strange mediator connecting UserProfileUI to models and signals. OnRegister subscribes three
 * view signals (ops, VIP purchase and game-friend requests) and three global ones (player info
 * reply, QQ VIP update and friend-operation result), and OnRemove unsubscribes the same six. A
 * successful player info reply is shown on the view together with the follow button state taken
 * from FriendModel. VIP purchase clicks become a MidasPaySignal dispatch. Friend operation
 * requests go to GameSvrLogic, and their completion is passed back to the view.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace pocket.tencent.com
{
    public class UserProfileMediator : Mediator
    {
        [Inject]
        public UserProfileUI View { get; set; }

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

        public override void OnRegister()
        {
            View.OpsSignal.AddListener( OnViewSignal );
            View.ViPbuySignal.AddListener( OnbuyVip );
            View.UIGameFriendOperSignal.AddListener(GameFriendOperRequest);
            RspPlayerInfoSignal.AddListener( OnUserInfoRsp );
            updateQQVipSignal.AddListener(OnUpdateQQVIPView);
            GameFriendOperSignal.AddListener(GameFriendOperCompleted);
        }

        /// <summary>
        /// Each listener added in OnRegister is removed, so the shared signals no longer call into
        /// a removed mediator.
        /// </summary>
        public override void OnRemove()
        {
            RspPlayerInfoSignal.RemoveListener( OnUserInfoRsp );
            View.OpsSignal.RemoveListener( OnViewSignal );
            View.ViPbuySignal.RemoveListener(OnbuyVip);
            View.UIGameFriendOperSignal.RemoveListener(GameFriendOperRequest);
            updateQQVipSignal.RemoveListener(OnUpdateQQVIPView);
            GameFriendOperSignal.RemoveListener(GameFriendOperCompleted);
        }

        void OnUpdateQQVIPView()
        {
           
        }

        void OnViewSignal( string type , int itemID , int count )
        {
            switch ( type )
            {
            }
        }

        void OnUserInfoRsp( Pocket.CRspGetPlayerInfoPara response )
        {
            // Null replies, replies with a nonzero iResult and a missing view are all ignored.
            if ( View != null && response != null && response.iResult == 0 )
            {
                View.ShowInfo( response );
                View.UpdateFollowBtn(FriendModel, response );
            }
        }


        static Dictionary<string, int> vn;

        void OnbuyVip( int type )
        {
            MidasPaySignal.Dispatch(1, type);
        }

        /// <summary>
        /// Only sends the request. The view changes only when GameFriendOperSignal reaches
        /// GameFriendOperCompleted.
        /// </summary>
        void GameFriendOperRequest(uint uin, Pocket.GameFriendOperType type)
        {
            GameSvrLogic.Instance().GameFriendOperRequest(uin, type, null);
        }

        void GameFriendOperCompleted(uint uin, Pocket.GameFriendOperType type, Pocket.GameFriendOperMode mode)
        {
            View.GameFriendOperCompleted(uin, type, mode);
        }
    }
}
