/*
 * Mediates the friend list panel, wiring view signals and global signals to handlers in OnRegister
 * and unwiring the same set in OnRemove, so the two lists must stay in step. A tab change or page
 * click sets the view's start index. RequestQueryList then takes a window of at most _maxShowCount
 * uins from the model list chosen by _currentIndex, asks the server for those players' base states
 * and titles, and pushes the results into the view. Friend operations go out to GameSvrLogic, and
 * their completion signal updates the apply red sign, the buttons and the rows. The
 * loadingPlayerData flag blocks paging while a state request is outstanding.
 */
using System;
using System.Collections.Generic;
using Apollo;
using Pocket;
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
    public class FriendListUIMediator : Mediator
    {
        [Inject]
        public ShowUISignal          ShowUiSignal        { get; set; }

        [Inject]
        public FriendListUI          View                { get; set; }

        [Inject]
        public IFriendModel          FriendModel         { get; set; }

        [Inject]
        public SnsInfoShareSignal    SnsInfoShareSignal  { get; set; }

        [Inject]
        public ShowUserProfileSignal ShowUserProfileSignal { get; set; }

        [Inject]
        public UpdateListUISignal    UpdateTimeUISignal  { get; set; }

        [Inject] public GameFriendOperSignal GameFriendOperSignal { get; set; }

        /// <summary>
        /// Page size: each request covers at most this many uins, and paging moves the start index
        /// by this amount.
        /// </summary>
        private int _maxShowCount = 4;

        //非常重要的状态
        private int _currentIndex = -1;

        /// <summary>
        /// Every listener added here has a matching RemoveListener in OnRemove; adding one without
        /// the other would leave a handler attached after the mediator is removed.
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();

            View.TabChangedSignal.AddListener(TabChanged);
            View.ButtonOpSignal.AddListener(UserInfoButtonClicked);
            View.PageButtonClickedSignal.AddListener(PageButtonClicked);
            View.HeadClickSignal.AddListener(HeadClicked);
            View.SendCoinSignal.AddListener(SendCoinButtonClicked);
            View.GameFriendOperButtonClickSignal.AddListener(GameFriendOperButtonClicked);

            View.SetFriendModel(FriendModel);

            // ShowListView filters this shared signal by the view's type, so show requests for
            // other panels are ignored.
            ShowUiSignal.AddListener(ShowListView);

            UpdateTimeUISignal.AddListener(UpdateTimeUI);

            GameFriendOperSignal.AddListener(GameFriendOperCompleted);
        }

        public override void OnRemove()
        {
            base.OnRemove();

            View.TabChangedSignal.RemoveListener(TabChanged);
            View.ButtonOpSignal.RemoveListener(UserInfoButtonClicked);
            View.PageButtonClickedSignal.RemoveListener(PageButtonClicked);
            View.HeadClickSignal.RemoveListener(HeadClicked);
            View.SendCoinSignal.RemoveListener(SendCoinButtonClicked);
            View.GameFriendOperButtonClickSignal.RemoveListener(GameFriendOperButtonClicked);

            ShowUiSignal.RemoveListener(ShowListView);

            UpdateTimeUISignal.RemoveListener(UpdateTimeUI);

            GameFriendOperSignal.RemoveListener(GameFriendOperCompleted);
        }

        private void HeadClicked(uint uin)
        {
            ShowUserProfileSignal.Dispatch(uin);
        }

        private void PageButtonClicked(bool pageUp)
        {
            // Clicks are ignored while a base-state request is outstanding, so the start index
            // cannot move past rows that are still loading.
            if (loadingPlayerData)
            {
                return;
            }
            int startIndex = View.ItemStartIndex;

            if (pageUp)
            {
                // From start 2, 2 - 4 = -2 is clamped to 0; from start 0 the result stays 0, and
                // the check below then skips the request.
                startIndex = startIndex - _maxShowCount;

                //避免小于0的情况 没有wrap around了
                if (startIndex < 0)
                {
                    startIndex = 0;
                }
            }
            else
            {
                startIndex = startIndex + _maxShowCount;

                // Paging down stops at the last page; for 10 items, starts go 0, 4, 8, and a
                // further click keeps the start at 8.
                if (startIndex >= View.ItemMaxCount)
                {
                    startIndex = View.ItemStartIndex;
                }
            }

            // A request goes out only when the start index actually moved, so clicks on the first
            // or last page do nothing.
            if (startIndex != View.ItemStartIndex)
                {
                    View.ItemStartIndex = startIndex;

                    RequestQueryList();
                }
        }

        private static Action<ApolloResult> rl;
        private void UserInfoButtonClicked(ulong uin,int buttonIndex)
        {
            // For uin 0 an invite message is built and dispatched for sharing; its callback shows
            // one toast for success, one for cancellation and a third for any other result.
            if(uin==0)
            {
                ConfigManager configManager = ConfigManager.GetInstance();

                SnsInfo info = new SnsInfo();

                info.Title   = configManager.GetLanguage("#1518509");
                info.Summary = configManager.GetLanguage("#1518508");
                info.tag     = SnsInfo.MediaTag.MSG_INVITE;

                info.callback = ((result) =>{
                    if (result == ApolloResult.Success)
                    {           
                        // 邀请成功回调
                        MessageManager.GetInstance().Toast("#00800");
                    }
                    else if (result == ApolloResult.UserCancel)
                    {
                        // 玩家取消
                        MessageManager.GetInstance().Toast("#00801");
                    }
                    else
                    {
                        // 邀请失败
                        MessageManager.GetInstance().Toast("#00802");
                    }
                });

                SnsInfoShareSignal.Dispatch(info);
            }
            else
            {
                uint myUin = GameInfo.Instance().Uin;
            }
        }

        private void SendCoinButtonClicked(ulong uin)
        {
            // A gift is sent to any uin except the player's own; clicks on the player's own row
            // are ignored.
            if (uin != GameInfo.Instance().Uin)
            {
                GameSvrLogic.Instance().SendFriendGift(GameInfo.Instance().Uin, uin, true, 0, 0);
            }
        }

        private void TabChanged(int tabIndex)
        {
            // A tab switch resets paging to the first page and stores the tab in _currentIndex,
            // which RequestQueryList reads to pick the source list: 0 for the friend list, 1 for
            // game friends, 2 for received applications.
            View.ItemStartIndex = 0;

            _currentIndex = tabIndex;

            View.SetButtonActive();
            RequestQueryList();
        }

        /// <summary>
        /// 根据配置数量 获得当前的开始index 和 个数
        /// 然后从获得的总体数据中 重新按照新的 start count 组建 批量请求的 用户数组
        /// </summary>
        private void RequestQueryList()
        {
            uint uin = GameInfo.Instance().Uin;
            int count = 0;
            long[] uinList = null;
            // Tab 0 uses the friend list's array directly, while tabs 1 and 2 copy nCount entries
            // into a new long array; any other tab, or an empty list, leaves uinList null.
            int friendListType = _currentIndex;

            if (friendListType == 0 && !FriendModel.IsFriendListEmpty())
            {
                CCareList list = FriendModel.FriendList;

                count = list.iCount;
                uinList = list.UinList;
            }

            if (friendListType == 1 && !FriendModel.IsGameFriendListEmpty())
            {
                CProtoGameUinList list = FriendModel.GameFriendList;

                count = list.nCount;
                uinList = new long[count];
                for (int i = 0; i < count; i++)
                {
                    uinList[i] = list.UinList[i];
                }
            }

            if (friendListType == 2 && !FriendModel.IsRecvApplyListEmpty())
            {
                CProtoGameUinList list = FriendModel.RecvApplyList;

                count = list.nCount;
                uinList = new long[count];
                for (int i = 0; i < count; i++)
                {
                    uinList[i] = list.UinList[i];
                }
            }

            if (uinList != null)
            {
                // The full list length goes to the view so paging can tell where the last page
                // begins.
                View.ItemMaxCount = count;
                int realStart = View.ItemStartIndex;
                int end = realStart + _maxShowCount;
                // Window size: with 10 uins and start 8, end is 12 > 10, so count becomes 2; with
                // start 4, end is 8, which fits, so count is 4. A list of exactly 8 with start 4
                // also gives 4, because end is not greater than count.
                if (end > count)
                {
                    count -= realStart;
                }
                else
                {
                    count = _maxShowCount;
                }
                long[] tempuinList = new long[count];

                List<uint> titleUinList = new List<uint>();
                // The same slice feeds both the base-state request (as longs) and the title
                // request (as uints).
                for (int i = 0; i < count; i++)
                {
                    tempuinList[i] = uinList[realStart + i];
                    titleUinList.Add((uint)uinList[realStart + i]);
                }
                
                RequestPlayerBaseState(uin, count, tempuinList, friendListType);
                GameSvrLogic.Instance().BatchGetPlayerTitle(GameInfo.Instance().Uin, titleUinList);
            }
            else
            {
                // With no list to show, the view is told there are no items and that tab's player
                // rows are cleared.
                View.ItemMaxCount = 0;
                View.ClearPlayerStates(friendListType);
            }
        }

        /// <summary>
        /// True while a base-state request is outstanding; PageButtonClicked returns early while it
        /// is set, and only the response callback clears it.
        /// </summary>
        private bool loadingPlayerData = false;

        private void RequestPlayerBaseState(uint uin, int count, long[] uinList, int tabIndex)
        {
            // An empty window sends nothing and leaves the loading flag unchanged.
            if (count == 0)
            {
                return;
            }
            loadingPlayerData = true;

            //在缓存的数据基础上 再次请求
            GameSvrLogic.Instance().GetPlayerBaseStateRequest(uin, count, uinList, delegate(CRspQueryPlayerBaseStatePara response)
                {
                    // The flag is cleared before the view check, so paging is not left blocked
                    // when the view is gone by the time the response arrives.
                    loadingPlayerData = false;
                    if (View == null)
                    {
                        return;
                    }
                    // Only a non-null response with iResult 0 updates the view; any other response
                    // is dropped and the rows are left untouched.
                    if (response != null && response.iResult == 0)
                    {
                        // tabIndex is the value captured when the request was made, so a response
                        // that arrives after a tab switch still goes to the tab it was requested
                        // for.
                        List<CPlayerBaseState> currentCache = getPlayerBaseStateByTabIndex(tabIndex);
                        if (currentCache != null)
                        {
                          List<CPlayerBaseState> needCache=  handlePlayerBaseStates(response, currentCache);
                            View.AddPlayerStates(tabIndex, needCache);
                        }
                    }
                }
            );
        }

        /// <summary>
        /// Returns the cached state list used to tell new players from known ones. When the model
        /// property is null, an empty list is returned instead and is not stored back, so every
        /// player in that response counts as new. Tab values other than 0 to 2 give null, which the
        /// caller skips.
        /// </summary>
        private List<CPlayerBaseState> getPlayerBaseStateByTabIndex(int tabIndex)
        {
            List<CPlayerBaseState> cachedPlayerBaseStates = null;

            if (0 == tabIndex)
            {
                cachedPlayerBaseStates = FriendModel.FriendListPlayerBaseStates;
                if (cachedPlayerBaseStates == null)
                {
                    cachedPlayerBaseStates = new List<CPlayerBaseState>();
                }
            }
            else if (1 == tabIndex)
            {
                cachedPlayerBaseStates = FriendModel.FriendListPlayerBaseStates;
                if (cachedPlayerBaseStates == null)
                {
                    cachedPlayerBaseStates = new List<CPlayerBaseState>();
                }
            }
            else if (2 == tabIndex)
            {
                cachedPlayerBaseStates = FriendModel.FriendListPlayerBaseStates;
                if (cachedPlayerBaseStates == null)
                {
                    cachedPlayerBaseStates = new List<CPlayerBaseState>();
                }
            }
            return cachedPlayerBaseStates;
        }

         /// <summary>
         /// Walks the first iCount response entries. Each player's nickname and head URL go into
         /// InfoCache, and each entry is returned for the view, whether new or known. Only players
         /// missing from the cached list have szNick passed by ref to HandleCacheNickName, which
         /// may rewrite it before AddCache stores it.
         /// </summary>
         private List<CPlayerBaseState> handlePlayerBaseStates(CRspQueryPlayerBaseStatePara respone, List<CPlayerBaseState> list)
        {
            int respCount = respone.iCount;
            CPlayerBaseState[] resplist = respone.astPlayerInfoList;
            List<CPlayerBaseState> needCache = new List<CPlayerBaseState>();

            InfoCache cache = InfoCache.Instance();
            for (int i = 0; i < respCount; i++)
            {
                CPlayerBaseState data = resplist[i];

                // 如果是新数据,更新特戒显示名
                int index = FriendModel.GetPlayerBaseStateIndex(list, data.ullUin);
                if (-1 == index)
                {
                    cache.HandleCacheNickName(data.ullUin, ref data.szNick);
                }
                cache.AddCache(data.ullUin, data.szNick, data.szHeadUrl);
                needCache.Add(data);
            };

            return needCache;
        }

        private void UpdateTimeUI(ListType listType, int i)
        {
            // Both arguments are ignored; any list update only refreshes the send-coin icons.
            View.UpdateSendCoinIcon();
        }

        private void ShowListView(Type type)
        {
            // The handler reacts only when the requested type is this view's own runtime type. It
            // then shows the view and lights red sign 2 when the model has received applications.
            if (type != View.GetType())
            {
                return;
            }
            View.SetVisible(true);
            View.SetRedSignActive(2, !FriendModel.IsRecvApplyListEmpty());
        }

        private void GameFriendOperButtonClicked(uint uin, GameFriendOperType type)
        {
            GameSvrLogic.Instance().GameFriendOperRequest(uin, type);
        }

        private void GameFriendOperCompleted(uint uin, GameFriendOperType type, GameFriendOperMode mode)
        {
            // In ACTIVE mode, grant and reject results change the received tab and delete removes
            // a game friend row. In PASSIVE mode only SEND_APPLY and DELETE_FRIEND change
            // anything.
            switch (mode)
            {
                case GameFriendOperMode.GAMEFIREND_OPER_MODE_ACTIVE:
                    {
                        switch (type)
                        {
                            // Single grant or reject updates one row on the received tab, while
                            // the _ALL cases below handle the whole tab. Each then recomputes red
                            // sign 2 and the buttons from the model, so they reflect whatever the
                            // model holds when this signal fires.
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                                View.GameFriendOperByUinInRecvTab(uin, type);
                                View.SetRedSignActive(2, !FriendModel.IsRecvApplyListEmpty());
                                View.SetButtonActive();
                                break;
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                                View.GameFriendOperByUinInRecvTab(uin, type);
                                View.SetRedSignActive(2, !FriendModel.IsRecvApplyListEmpty());
                                View.SetButtonActive();
                                break;
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                                View.GameFriendOperAllInRecvTab(uin, type);
                                View.SetRedSignActive(2, !FriendModel.IsRecvApplyListEmpty());
                                View.SetButtonActive();
                                break;
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                                View.GameFriendOperAllInRecvTab(uin, type);
                                View.SetRedSignActive(2, !FriendModel.IsRecvApplyListEmpty());
                                View.SetButtonActive();
                                break;
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                                break;
                            // The friend's row is removed and the view refreshes its content tips,
                            // the same handling as in PASSIVE mode.
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                                View.RemoveGameFriendByUin(uin);
                                View.HandleContentTips();
                                break;
                        }
                        break;
                    }
                case GameFriendOperMode.GAMEFIREND_OPER_MODE_PASSIVE:
                    {
                        switch (type)
                        {
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                                break;
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                                break;
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                                break;
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                                break;
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                                // An incoming application only refreshes the received-applications
                                // red sign and the buttons; no rows change here.
                                View.SetRedSignActive(2, !FriendModel.IsRecvApplyListEmpty());
                                View.SetButtonActive();
                                break;
                            case GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                                View.RemoveGameFriendByUin(uin);
                                View.HandleContentTips();
                                break;
                        }
                        break;
                    }
            }
        }
    }
}
