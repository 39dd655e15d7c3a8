/*
 * Mediator that ties RankUI to the rank model and app signals. OnRegister subscribes to head
 * clicks, list updates, the backpack signal and two view signals, then initializes the view;
 * OnRemove takes off the same five listeners. On a tab change the mediator asks the server for
 * data when the model has none for that type, and otherwise redraws from what is stored. List
 * updates redraw the view only for a fixed set of ranking types.
 */
using strange.extensions.mediation.impl;
using pocket.tencent.com;

namespace pocket.tencent.com{

    class RankMediator : Mediator
    {
        public static RankType RankType = RankType.WRankWealth;

        [Inject]
        public RankUI View { get; set; }

        [Inject]
        public ShowUserProfileSignal ShowUserProfileSignal { get; set; }

        [Inject]
        public IRankModel RankModel { get; set; }

        [Inject]
        public UpdateListUISignal UpdateListUiSignal { get; set; }

        [Inject]
        public ShowUISignal ShowUiSignal { get; set; }

        [Inject]
        public ShowBackpackSignal ShowBackpackSignal { get; set; }

        public override void OnRegister()
        {
            RankUI.HeadClickedSignal.AddListener(HeadClicked);
            UpdateListUiSignal.AddListener(RefreshRank);
            this.ShowBackpackSignal.AddListener(OnShowBackpack);
            this.View.TabChangedSignal.AddListener(TabChanged);
            this.View.showAccountSwitchUI.AddListener(showAccountSwitchUI);
            // Initialize runs after the listeners are attached.
            View.Initialize();
        }

        public override void OnRemove()
        {
            RankUI.HeadClickedSignal.RemoveListener(HeadClicked);
            UpdateListUiSignal.RemoveListener(RefreshRank);
            this.ShowBackpackSignal.RemoveListener(OnShowBackpack);
            this.View.TabChangedSignal.RemoveListener(TabChanged);
            this.View.showAccountSwitchUI.RemoveListener(showAccountSwitchUI);
        }


        /// <summary>
        /// The int argument is ignored, and opening the backpack always closes the ranking view.
        /// </summary>
        private void OnShowBackpack(int obj)
        {
            View.CloseUI();
        }

        private void showAccountSwitchUI()
        {
            this.ShowUiSignal.Dispatch(typeof(SwitchAccountUI));
        }

        private void RefreshRank(ListType type, int rankTypeID)
        {
            // Updates for other list kinds share this signal and are dropped.
            if (ListType.RankList != type)
                return;

            RankType rankType = (RankType)rankTypeID;

            // Only wealth, earnings and world total-points types redraw the view. Other ranking
            // types that arrive here are ignored.
            if (rankType == RankType.FRankWealth || rankType == RankType.FRankWeekEarn ||
                rankType == RankType.WRankWealth || rankType == RankType.WRankWeekEarn ||
                rankType == RankType.WRankTotalPoint)
            {
                View.Refresh(rankType);
            }
        }

        private void HeadClicked(uint uin)
        {
            ShowUserProfileSignal.Dispatch(uin);
        }

        void TabChanged(RankType rankType)
        {
            var nodeDict = RankModel.GetRankNodes((int)rankType);
            // A missing or empty table triggers a request. The three world types use
            // RequestWorldRank, and all other types call FetchRelationRank with the fixed
            // arguments 1 and 60.
            if (null == nodeDict || nodeDict.Count == 0)
            {
                if (rankType == RankType.WRankTotalPoint || rankType == RankType.WRankWealth || rankType == RankType.WRankWeekEarn)
                {
                    GameSvrLogic.Instance().RequestWorldRank((int)rankType);
                }
                else
                {
                    GameSvrLogic.Instance().FetchRelationRank((int)rankType, 1, 60);
                }
            }
            else
            {
                // Stored data goes through the same type filter, so a stored type outside that
                // set, such as FRankTotalPoint, is not redrawn.
                RefreshRank(ListType.RankList, (int)rankType);
            }
        }

    }
}
