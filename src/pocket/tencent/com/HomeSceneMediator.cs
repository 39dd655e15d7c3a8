/*
 * Connects the home-scene view to the rest of the game. OnRegister subscribes handlers to view
 * signals, injected signals and string-keyed Messenger events, and OnRemove takes each of them off
 * again. Loading runs through RequestAllData: the hall rank is fetched on every call, while
 * friend, mail, auxiliary, activity, player and store requests go out only once per mediator
 * instance. Replies arrive through injected signals or through callbacks passed to GameSvrLogic
 * and AuthSvrLogic, and the handlers write the results into the view, RankModel, FriendModel and
 * InfoCache. The wheel activity's last free time is kept in one field and drives the wheel panel
 * and a red point that reschedules itself for the next server day.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;
using Pocket;
using System.Linq;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    /// <summary>
    /// StrangeIoC mediator: the injected properties are filled before OnRegister runs, so every
    /// handler may use them directly. Handlers are private and reached only through the listeners
    /// attached in OnRegister.
    /// </summary>
    public class HomeSceneMediator : Mediator
    {
        private GameObject heartBeatProcessUI;

        /// <summary>
        /// DateTime.MinValue means "not known yet". While it holds that value, addWheelPanel and
        /// UpdateWheelActivityRedPoint return without doing anything. It is set by the
        /// "SetWheelActivityLastFreeTime" Messenger event and by the reply in
        /// requestWheelActivityInfo.
        /// </summary>
        private DateTime _wheelActLastFreeTime = DateTime.MinValue;

        [Inject]
        public HomeSceneUI View { get; set; }

        [Inject]
        public ShowMarketSignal ShowMarketSignal { get; set; }

        [Inject]
        public ShowUISignal ShowUiSignal { get; set; }

        [Inject]
        public UpdateUserInfoSignal UpdateUserInfoSignal { get; set; }

        [Inject]
        public MsgFromOutFrameworkSignal msgFromOutFrameworkSignal { get; set; }

        [Inject]
        public IPlayerModel PlayerModel { get; set; }

        [Inject]
        public IAuthSvrLogic AuthSvrLogic { get; set; }

        [Inject]
        public IFriendModel FriendModel { get; set; }

        [Inject]
        public IRankModel RankModel { get; set; }

        [Inject]
        public IItemModel ItemModel { get; set; }

        [Inject]
        public RspMailUnReadNumSignal RspMailUnReadNumSignal { get; set; }

        [Inject]
        public ShowUserProfileSignal ShowUserProfileSignal { get; set; }

        [Inject]
        public GameSettingCtrSignal gameSettingCtrSignal { get; set; }

        [Inject]
        public RspPlayerInfoSignal RspPlayerInfoSignal { get; set; }

        [Inject]
        public UpdateFriendGiftIconSignal UpdateFriendGiftIconSignal { get; set; }

        [Inject]
        public TaskSignal QuestSignal { get; set; }

        [Inject]
        public QuesSkiptSignal QuestSkipSignal { get; set; }

        [Inject]
        public UpdatePlayerDataSignal UpdatePlayerDataSignal { get; set; }

        [Inject]
        public SnsInfoShareSignal SnsInfoShareSignal { get; set; }

        [Inject]
        public UpdateListUISignal UpdateListUiSignal { get; set; }

        [Inject]
        public OpenTaskSignal OpenTaskSignal { get; set; }

        [Inject]
        public UICloseSignal UiCloseSignal { get; set; }

        [Inject]
        public ShowSignInUISignal ShowSignInSignal { get; set; }

        [Inject]
        public EffectSignal EffectSignal { get; set; }

        [Inject]
        public RspActivitySignal RspActivitySignal { get; set; }

        [Inject]
        public UpdateQQVipSignal UpdateQQVipSignal { get; set; }

        [Inject]
        public UpdateActivityRedIconSignal UpdateActivityRedIconSignal { get; set; }

        [Inject]
        public ShowBackpackSignal ShowBackpackSignal { get; set; }

        [Inject]
        public UpdateItemsSignal UpdateItemsSignal { get; set; }

        [Inject]
        public RequestFriendInfoSignal RequestFriendInfoSignal { get; set; }

        [Inject]
        public GameFriendOperSignal GameFriendOperSignal { get; set; }

        [Inject]
        public ActivityOfflineSignal ActivityOfflineSignal { get; set; }

        [Inject]
        public ILuck25Model Luck25Model { get; set; }

        [Inject]
        public LockAllRoomSignal LockAllRoom { get; set; }

        [Inject]
        public FastBuyGoldSignal FastBuyGold { get; set; }

        [Inject]
        public UpdateGameModeCfgSignal UpdateGameModeCfgSignal { get; set; }

        [Inject]
        public EquipmentChangeSignal EquipmentChangeSignal { get; set; }

        [Inject]
        public GoldBrokenViewSignal GoldBrokenViewSignal { get; set; }

        [Inject]
        public LvUpSignal LevelUpSignal { get; set; }

        [Inject]
        public GotTitleSignal GotTitleSignal { get; set; }

        [Inject]
        public OpenAchievementSignal OpenAchievementSignal { get; set; }

        [Inject]
        public NotifyAchieveDoneSignal NotifyAchieveDoneSignal { get; set; }

        [Inject]
        public IQuestModel QuestModel { get; set; }

        /// <summary>
        /// Order matters: the view is initialised before any listener is attached, so no handler
        /// reaches an uninitialised view. After that the view is filled from PlayerModel. Server
        /// data is requested only when no game mode is active. Every AddListener here must have a
        /// matching RemoveListener in OnRemove, or the signals keep calling this mediator after it
        /// is gone.
        /// </summary>
        public override void OnRegister()
        {
            MarketDataManager.GetInstance().InitData();
            View.init();
            View.OpsSignal.AddListener(OnViewSignal);
            View.actionButtonClickedSignal.AddListener(OnActionButtonClicked);
            View.HeadClickedSignal.AddListener(HeadClicked);
            View.RequestOnlineNumSignal.AddListener(RequestOnlineNum);
            View.openSignIn.AddListener(OnOpenSignIn);
            View.activityPopupSignal.AddListener(PrepareActivityPopData);
            View.FastBuyGold.AddListener(OpenFastBuyGoldPanel);
            View.OpenMarket.AddListener(OnOpenMarketUI);
            UpdateUserInfoSignal.AddListener(OnUpdateUserInfo);
            msgFromOutFrameworkSignal.AddListener(OnFrameworkSignal);
            RspMailUnReadNumSignal.AddListener(OnRspMailUnReadNumSignal);
            RspPlayerInfoSignal.AddListener(OnRspPlayerInfoSignal);
            UpdateFriendGiftIconSignal.AddListener(OnUpdateFriendGiftIcon);
            QuestSignal.AddListener(OnUpdateMissionCompleteSign);
            QuestSignal.AddListener(OnUpdateAchievementSign);
            QuestSkipSignal.AddListener(OnQuestSkip);
            UpdateListUiSignal.AddListener(UpdateRankList);
            UpdatePlayerDataSignal.AddListener(OnUpdatePlayerData);
            UiCloseSignal.AddListener(OnUIClose);
            EffectSignal.AddListener(OnEffectChange);
            UpdateQQVipSignal.AddListener(OnQQVIPUpdate);
            UpdateActivityRedIconSignal.AddListener(OnUpdateActivitySign);
            RequestFriendInfoSignal.AddListener(RequestFriendInfo);
            GameFriendOperSignal.AddListener(OnGameFriendOperCompleted);
            ActivityOfflineSignal.AddListener(ActivityOffline);
            UpdateGameModeCfgSignal.AddListener(UpdateClientCfg);
            NotifyAchieveDoneSignal.AddListener(OnSetAchievementRedIcon);
            LevelUpSignal.AddListener(OnPlayerLevelUp);
            UpdateItemsSignal.AddListener(RefreshBag);
            GotTitleSignal.AddListener(OnGotTitle);
            // The view is then filled from the cached PlayerModel data, so it shows values before
            // any server reply arrives.
            DataReader.GetInstance().ProcessImportantNotice();
            View.UpdatePlayerData(PlayerModel.PlayerPocketInfo);
            View.UpdateUserInfo();
            // Messenger keys are plain strings and must match the keys removed in OnRemove
            // exactly; a typo silently registers a separate event. The three events show or hide
            // the scene UI, open the market on a tab, and refresh the rank when the side menu
            // becomes visible.
            Messenger<bool>.AddListener("Event13", OnHomeSceneUIShow);
            Messenger<int>.AddListener("Event23", OnOpenMarketUI);
            Messenger<bool>.AddListener("Event22", OnLRMenuVisble);
            Messenger<DateTime>.AddListener("SetWheelActivityLastFreeTime", updateWheelActLastFreeTime);

            Messenger<int>.AddListener("Event_4501", OnChoseMode);
            LockAllRoom.AddListener(LockLuck25Room);

            // With a game mode already set, the mediator skips the bulk load entirely. Only the
            // achievement sign below is still computed.
            if(GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_NONE)
            {
                RequestAllData();
            }

            // Null arguments are fine because OnUpdateAchievementSign reads only QuestModel and
            // ignores both parameters.
            OnUpdateAchievementSign(null, null);
        }


        /// <summary>
        /// 回到大厅时刷新数据
        /// </summary>
        void RequestAllData()
        {
            // The rank request comes before the guard, so every return to the hall (OnBackHome)
            // refreshes the rank, while everything after the guard is sent only once.
            RequestRankInfo();
            if (_hasRequestData) { return; }
            // The flag is set before the requests go out and is never cleared. Only a new mediator
            // instance, starting at false, repeats the bulk load.
            _hasRequestData = true;

            // The friend cache is cleared first so that the friend requests below repopulate
            // FriendModel from fresh replies.
            FriendModel.ClearCache();
            RequestFriendInfo();
            RequestMailUnReadNum();
            RequestAuxInfo();
            RequestActivityUI();

            // Uses ActivityOPenType.NONE with importance 0. PrepareActivityData and
            // PrepareActivityPopData send the same request with ACTIVITY and ACTIVITY_POPUP
            // instead.
            GameSvrLogic.Instance().RequestActivityData(GameInfo.Instance().Uin, ActivityOPenType.NONE, 0);
            // Requests the local player's own info. OnRspPlayerInfoSignal applies only replies
            // whose uin equals GameInfo's Uin.
            GameSvrLogic.Instance().GetPlayerInfo(GameInfo.Instance().Uin, true, true, true, null, false, true);
            GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
        }

        private bool _hasRequestData = false;


        /// <summary>
        /// Mirrors OnRegister, removing each view, signal and Messenger listener with the same key
        /// and handler it was added with.
        /// </summary>
        public override void OnRemove()
        {
            View.OpsSignal.RemoveListener(OnViewSignal);
            View.actionButtonClickedSignal.RemoveListener(OnActionButtonClicked);
            View.HeadClickedSignal.RemoveListener(HeadClicked);
            View.RequestOnlineNumSignal.RemoveListener(RequestOnlineNum);
            View.openSignIn.RemoveListener(OnOpenSignIn);
            View.activityPopupSignal.RemoveListener(PrepareActivityPopData);
            View.FastBuyGold.RemoveListener(OpenFastBuyGoldPanel);
            View.OpenMarket.RemoveListener(OnOpenMarketUI);
            UpdateUserInfoSignal.RemoveListener(OnUpdateUserInfo);
            RspMailUnReadNumSignal.RemoveListener(OnRspMailUnReadNumSignal);
            msgFromOutFrameworkSignal.RemoveListener(OnFrameworkSignal);
            RspPlayerInfoSignal.RemoveListener(OnRspPlayerInfoSignal);
            UpdateFriendGiftIconSignal.RemoveListener(OnUpdateFriendGiftIcon);
            QuestSignal.RemoveListener(OnUpdateMissionCompleteSign);
            QuestSignal.RemoveListener(OnUpdateAchievementSign);
            QuestSkipSignal.RemoveListener(OnQuestSkip);
            UpdateListUiSignal.RemoveListener(UpdateRankList);
            UpdatePlayerDataSignal.RemoveListener(OnUpdatePlayerData);
            UiCloseSignal.RemoveListener(OnUIClose);
            EffectSignal.RemoveListener(OnEffectChange);
            UpdateQQVipSignal.RemoveListener(OnQQVIPUpdate);
            NotifyAchieveDoneSignal.RemoveListener(OnSetAchievementRedIcon);
            UpdateActivityRedIconSignal.RemoveListener(OnUpdateActivitySign);
            RequestFriendInfoSignal.RemoveListener(RequestFriendInfo);
            GameFriendOperSignal.RemoveListener(OnGameFriendOperCompleted);
            UpdateGameModeCfgSignal.RemoveListener(UpdateClientCfg);
            GotTitleSignal.RemoveListener(OnGotTitle);
            LevelUpSignal.RemoveListener(OnPlayerLevelUp);

            Messenger<int>.RemoveListener("Event_4501", OnChoseMode);

            // Rank nodes are cleared so that a later registration starts from an empty RankModel
            // rather than the previous hall's list.
            RankModel.ClearAllRankNodes();
            ActivityOfflineSignal.RemoveListener(ActivityOffline);
            Messenger<bool>.RemoveListener("Event13", OnHomeSceneUIShow);
            Messenger<int>.RemoveListener("Event23", OnOpenMarketUI);
            Messenger<bool>.RemoveListener("Event22", OnLRMenuVisble);
            Messenger<DateTime>.RemoveListener("SetWheelActivityLastFreeTime", updateWheelActLastFreeTime);
            LockAllRoom.RemoveListener(LockLuck25Room);
            CancelInvoke("updateTreasureRedPoint");
            UpdateItemsSignal.RemoveListener(RefreshBag);
            GameObject.Destroy(heartBeatProcessUI);
        }

        /// <summary>
        /// Any achievement-done notification switches the sign on; the payload is not inspected.
        /// OnUpdateAchievementSign may later recompute it from QuestModel.
        /// </summary>
        private void OnSetAchievementRedIcon(CAchieveFinishNotify res)
        {
            View.SetAchievementSign(true);
        }

        private void OnChoseMode(int mode)
        {
            View.OnChoseMode(mode);
        }

        private void OnGotTitle(object parm)
        {

        }

        /// <summary>
        /// The ticket count is refreshed only when the ticket item exists in ItemModel. If it does
        /// not, the view keeps whatever count it showed before.
        /// </summary>
        private void RefreshBag()
        {
            CItemStoreElement ee = ItemModel.GetItemByID((int) ItemID.ITEM_TICKET);
            if (ee != null)
                View.RefreshTicket(ee.iCount); 
        }

        /// <summary>
        /// 更新免费大抽奖最新免费领取时间
        /// </summary>
        /// <param name="time"></param>
        void updateWheelActLastFreeTime(DateTime time)
        {
            // The stored time is updated first, because UpdateWheelActivityRedPoint reads the
            // field rather than a parameter.
            _wheelActLastFreeTime = time;
            UpdateWheelActivityRedPoint();
        }

        /// <summary>
        /// Only becoming visible triggers a rank fetch; hiding the menu does nothing.
        /// </summary>
        void OnLRMenuVisble(bool visible)
        {
            if (visible)
            {
                RequestRankInfo();
            }
        }

        void OnPlayerLevelUp(uint oldLvl, int newLvl)
        {
            View.OnPlayerLevelUp(oldLvl, newLvl);
        }

        /// <summary>
        /// 打开签到界面
        /// </summary>
        private void OnOpenSignIn()
        {
            ShowSignInSignal.Dispatch();
        }

        private void OnQQVIPUpdate()
        {
            View.RefreshQQVIPSprite();
        }

        private void OnUIClose(int i)
        {
            View.OnUIClose(i);
        }
        private void HeadClicked(uint uin)
        {
            ShowUserProfileSignal.Dispatch(uin);
        }

        /// <summary>
        /// The int is a rank id. The view refreshes when it equals GameConfig.HallRelaRankID, or
        /// when it is -1, which refreshes regardless of id. The total-value output id is matched
        /// but performs no action.
        /// </summary>
        private void UpdateRankList(ListType listType, int i)
        {
            if (listType == ListType.RankList)
            {
                if (i == (int)GameConfig.HallRelaRankID || i == -1)
                {
                    View.UpdateRankList();
                }
                else if (i == (int)RelativeRankType.RELA_ANDR_GAMERANK_TOTALVALUE_OUTPUT)
                {

                }
            }
        }

        /// <summary>
        /// Maps an activity or quest "go to" target to the UI that serves it, through the view, a
        /// signal or a local helper. Unlisted values fall to the default branch, which treats the
        /// raw enum number as a room id.
        /// </summary>
        private void OnQuestSkip(ActivityEntryGotoType type)
        {
            switch(type)
            {
                case ActivityEntryGotoType.ACTIVITY_DIAMOND:
                    View.OnClickAddDiamond(null);
                    break;
                case ActivityEntryGotoType.ACTIVITY_GOLD:
                    View.OnClickAddGold(null);
                    break;
                case ActivityEntryGotoType.ACTIVITY_MARKET_CUE:
                    View.OpenMarketUI((int)MarketMediator.Tabs.CUE);
                    break;
                case ActivityEntryGotoType.ACTIVITY_MARKET_MAT:
                    View.OpenMarketUI((int)MarketMediator.Tabs.MAT);
                    break;
                case ActivityEntryGotoType.ACTIVITY_MARKET_DESK:
                    View.OpenMarketUI((int)MarketMediator.Tabs.TABLE);
                    break;
                case ActivityEntryGotoType.ACTIVITY_MARKET_ITEM:
                    View.OpenMarketUI((int)MarketMediator.Tabs.ITEM);
                    break;
                case ActivityEntryGotoType.ACTIVITY_TASK:
                    OpenTaskSignal.Dispatch(TaskTypeEnum.DAILY, TaskSceneType.Common);
                    break;
                case ActivityEntryGotoType.ACTIVITY_W_RANK_POINT:
                    View.OpenRankUI(RankType.WRankTotalPoint);
                    break;
                case ActivityEntryGotoType.ACTIVITY_W_RANK_RECORD:
                    View.OpenRankUI(RankType.WRankTotalRecord);
                    break;
                case ActivityEntryGotoType.ACTIVITY_W_RANK_WEATHY:
                    View.OpenRankUI(RankType.WRankWealth);
                    break;
                case ActivityEntryGotoType.ACTIVITY_F_RANK_POINT:
                    View.OpenRankUI(RankType.FRankTotalPoint);
                    break;
                case ActivityEntryGotoType.ACTIVITY_F_RANK_RECORD:
                    View.OpenRankUI(RankType.FRankTotalRecord);
                    break;
                case ActivityEntryGotoType.ACTIVITY_F_RANK_WEATHY:
                    View.OpenRankUI(RankType.FRankWealth);
                    break;
                case ActivityEntryGotoType.ACTIVITY_F_SEND_GOLD:
                    View.OpenShrinkRank();
                    break;
                case ActivityEntryGotoType.ACTIVITY_INVITE_FRIEND:
                    // An invite target reuses the invite path of OnActionButtonClicked, where uin
                    // 0 means "share an invitation" rather than "send a gift".
                    OnActionButtonClicked(0);
                    break;
                case ActivityEntryGotoType.ACTIVITY_TOTAL_CHARGE:
                    View.OpenActivityUIByID(6);
                    break;
                case ActivityEntryGotoType.ACTIVITY_TASK_ACTIVITY:
                    OpenTaskSignal.Dispatch(TaskTypeEnum.ACTIVITY, TaskSceneType.Common);
                    break;
                case ActivityEntryGotoType.ACTIVITY_TOTAL_LOGIN:
                    View.OpenActivityUIByID(11);
                    break;
                case ActivityEntryGotoType.ACTIVITY_CROSS_PROMOTION:
                    View.OpenCrossPromotion();
                    break;
                case ActivityEntryGotoType.ACTIVITY_HTML5_ENTER:
                    View.OpenHtml5ActivityEntry();
                    break;
                case ActivityEntryGotoType.ACTIVITY_WHEEL:
                    // The panel opens with the currently stored free time, or not at all while
                    // that time is unknown. The fresh request then updates the time and the red
                    // point but does not reopen the panel.
                    addWheelPanel();
                    requestWheelActivityInfo();
                    break;
                case ActivityEntryGotoType.ACTIVITY_SLOTS:
                    View.OpenSlotsUI();
                    break;
                default:
                    // The >= 200 test must come first, because any value that passes it would also
                    // pass >= 100. Example: 205 opens the LUCK28_RELAX room list, 150 opens
                    // LUCK25, and 80 does nothing. In both room branches the raw value is stored
                    // as QuestSkipRoomId.
                    if ((int)type >= 200)
                    {
                        View.ShowSelectRoomView(HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX);
                        Luck25Model.QuestSkipRoomId = (int)type;
                    }
                    else if ((int)type >= 100)
                    {
                        View.ShowSelectRoomView(HOME_GAME_MODE.HOMEMODE_LUCK25);
                        Luck25Model.QuestSkipRoomId = (int)type;
                    }
                    break;
            }

        }
        private void OnUpdateMissionCompleteSign(string cmd, object parm)
        {
            View.UpdateMissionCompleteSign();
        }

        /// <summary>
        /// The sign is on when any achievement in any list of AchieveDic is DONE or PROTO_VALUE.
        /// The inner break plus the outer `if (result) break` stop the scan at the first hit. An
        /// empty dictionary gives false and turns the sign off. A null model or dictionary returns
        /// early, leaving the sign unchanged.
        /// </summary>
        private void OnUpdateAchievementSign(string cmd, object parm)
        {
            bool result = false;
            Log.D(ELogTag.Task, "OnUpdateAchievementSign");
            if (null == QuestModel)
            {
                Log.D(ELogTag.Task, "OnUpdateAchievementSign QuestModel == null");
                return;
            }

            if (null == QuestModel.AchieveDic)
            {
                Log.D(ELogTag.Task, "OnUpdateAchievementSign QuestModel.AchieveDic == null");
                return;
            }

            foreach (var item in QuestModel.AchieveDic.Values)
            {
                for (int i = 0; i < item.Count; ++i)
                {
                    Log.D(ELogTag.Task, "OnUpdateAchievementSign iQuestID:{0} bQuestState:{1}", item[i].iQuestID, item[i].bQuestState);
                    if (item[i].bQuestState == (byte)QuestState.DONE || item[i].bQuestState == (byte)QuestState.PROTO_VALUE)
                    {
                        result = true;
                        break;
                    }
                }

                if(result)
                {
                    break;
                }
            }

            View.SetAchievementSign(result);
        }
        private void OnUpdateFriendGiftIcon()
        {
            View.UpdateFriendButtonSign();
        }
        /// <summary>
        /// Refreshes the friend gift icon and the hall rank after a friend operation. Icon rule:
        /// with no accepts left today (GetTodayAcceptLeft() &lt;= 0), the icon shows only when the
        /// received-apply list is non-empty. Otherwise it also shows when GetRecvInList has
        /// entries. Grants and friend deletions re-fetch the rank because they change who appears
        /// in the relation rank.
        /// </summary>
        private void OnGameFriendOperCompleted(uint uin, GameFriendOperType type, GameFriendOperMode mode)
        {

            switch(mode)
            {
                case GameFriendOperMode.GAMEFIREND_OPER_MODE_ACTIVE:
                    switch(type)
                    {
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                            // Example: with 0 accepts left, an empty apply list and 3 received
                            // entries, the icon is hidden. With 2 accepts left and the same lists,
                            // `!(true && false)` is true and the icon is shown.
                            if(FriendModel.GetTodayAcceptLeft() <= 0)
                            {
                                View.SetFriendGiftIconActive(!FriendModel.IsRecvApplyListEmpty());
                            }
                            else
                            {
                                View.SetFriendGiftIconActive(!(FriendModel.IsRecvApplyListEmpty() && (FriendModel.GetRecvInList().Count <= 0)));
                            }
                            
                            RequestRankInfoByGameFriendOper(); //刷新头像排行榜            
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                            if (FriendModel.GetTodayAcceptLeft() <= 0)
                            {
                                View.SetFriendGiftIconActive(!FriendModel.IsRecvApplyListEmpty());
                            }
                            else
                            {
                                View.SetFriendGiftIconActive(!(FriendModel.IsRecvApplyListEmpty() && (FriendModel.GetRecvInList().Count <= 0)));
                            }
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                            if (FriendModel.GetTodayAcceptLeft() <= 0)
                            {
                                View.SetFriendGiftIconActive(!FriendModel.IsRecvApplyListEmpty());
                            }
                            else
                            {
                                View.SetFriendGiftIconActive(!(FriendModel.IsRecvApplyListEmpty() && (FriendModel.GetRecvInList().Count <= 0)));
                            }
                            
                            RequestRankInfoByGameFriendOper();
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                            if (FriendModel.GetTodayAcceptLeft() <= 0)
                            {
                                View.SetFriendGiftIconActive(!FriendModel.IsRecvApplyListEmpty());
                            }
                            else
                            {
                                View.SetFriendGiftIconActive(!(FriendModel.IsRecvApplyListEmpty() && (FriendModel.GetRecvInList().Count <= 0)));
                            }
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                            RequestRankInfoByGameFriendOper();
                            break;
                        default:
                            break;
                    }
                    break;
                case GameFriendOperMode.GAMEFIREND_OPER_MODE_PASSIVE:
                    switch(type)
                    {
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                            RequestRankInfoByGameFriendOper();
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                            RequestRankInfoByGameFriendOper();
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                            if (FriendModel.GetTodayAcceptLeft() <= 0)
                            {
                                View.SetFriendGiftIconActive(!FriendModel.IsRecvApplyListEmpty());
                            }
                            else
                            {
                                View.SetFriendGiftIconActive(!(FriendModel.IsRecvApplyListEmpty() && (FriendModel.GetRecvInList().Count <= 0)));
                            }
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                            RequestRankInfoByGameFriendOper();
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A uin of 0 builds an invitation share from two language keys and hands it to
        /// SnsInfoShareSignal. Any other value sends a friend gift from the local player to that
        /// uin through GameSvrLogic.
        /// </summary>
        private void OnActionButtonClicked(ulong frinedUin)
        {
            if(frinedUin == 0)//邀请好友
            {
                ConfigManager conf = ConfigManager.GetInstance();
                SnsInfo snsInfo = new SnsInfo();
                snsInfo.Title = conf.GetLanguage("#1518509");
                snsInfo.Summary = conf.GetLanguage("#1518508");
                snsInfo.tag = SnsInfo.MediaTag.MSG_INVITE;

                SnsInfoShareSignal.Dispatch(snsInfo);

            }
            else
            {
                GameSvrLogic.Instance().SendFriendGift(GameInfo.Instance().Uin, frinedUin, true);
            }
        }

        private void OnUpdateUserInfo()
        {
            if (View != null)
            {
                View.UpdateUserInfo();
            }
        }

        /// <summary>
        /// Ignores null payloads and missing player info. It also ignores info about any other uin,
        /// such as a friend's profile, so only the local player's data reaches the home view.
        /// </summary>
        private void OnRspPlayerInfoSignal(CRspGetPlayerInfoPara playerInfoPara)
        {
            if (playerInfoPara == null ||
                playerInfoPara.stPlayerInfo == null ||
                GameInfo.Instance().Uin != playerInfoPara.stPlayerInfo.ullUin ||
                View == null)
            {
                return;
            }

            View.UpdatePlayerData(playerInfoPara.stPlayerInfo);
            // The backpack sign is computed from all item types, not only props.
            View.UpdateBackpackSign(ItemModel.GetItemsByType((int)CTreasureBagType.ENUM_TREASUREBAG_ALL));
            View.Update28LockState();
        }

        /// <summary>
        /// Only the online-count command is handled; every other framework command is ignored here.
        /// </summary>
        private void OnFrameworkSignal(string cmd, Hashtable data)
        {
            switch (cmd)
            {
                case "Msg_FrameWork_GetSceneIDOnline":
                    View.ResponeOnlineNum(data);
                    break;
            }
        }

        /// <summary>
        /// Dispatches view button commands by string. The tab argument is used only for the market
        /// tab and the tutorial choice; the other commands ignore it.
        /// </summary>
        private void OnViewSignal(string type,int tab)
        {
            switch (type)
            {
                case "Show AchievementUI":
                    // The quest info request is sent and the achievement UI opens immediately; the
                    // UI does not wait for the reply.
                    GameSvrLogic.Instance().PlayerFetchQuestInfoRequest(GameInfo.Instance().Uin);
                    OpenAchievementSignal.Dispatch();
                    break;
                case "Show InvitePopupList":
                    break;
                case "Show MarketUI":
                    ShowMarketSignal.Dispatch(tab);
                    break;
                case "Show FriendList":

                    // Game friends are fetched only when the list is empty. The friend UI is shown
                    // at once either way and works with whatever FriendModel holds.
                    if(FriendModel.IsGameFriendListEmpty())
                    {
                        GameSvrLogic.Instance().GetGameFriendReuqest(GameInfo.Instance().Uin);
                    }
                    ShowUiSignal.Dispatch(typeof(FriendListUI));

                    break;
                case "Show RankUI":
                    // The rank type comes from RankMediator's static RankType. The F* types use
                    // FetchRelationRank with the same 1, 60 arguments as the hall requests and no
                    // callback. The W* types use RequestWorldRank. Any other type sends nothing.
                    switch (RankMediator.RankType)
                    {
                        case RankType.FRankWealth:
                        case RankType.FRankTotalRecord:
                        case RankType.FRankTotalPoint:
                            GameSvrLogic.Instance().FetchRelationRank((int)RankMediator.RankType, 
                                1, 60, null);
                            break;
                        case RankType.WRankWealth:
                        case RankType.WRankTotalRecord:
                        case RankType.WRankTotalPoint:
                        case RankType.WRankWeekRecord:
                        case RankType.WRankWeekPoint:
                            GameSvrLogic.Instance().RequestWorldRank((int)RankMediator.RankType);
                            break;
                        case RankType.WRankTotalCharimsa:
                            GameSvrLogic.Instance().RequestWorldRank((int)RankMediator.RankType);
                            break;
                        default:
                            break;
                    }
                    break;
                case "Show Profile":
                    
                    ShowUserProfileSignal.Dispatch(GameInfo.Instance().Uin);
                    break;
                case "Show MailUI":
                
                    // For the mail command, only the mail index request is sent from here.
                    GameSvrLogic.Instance().RequestMailIndex(GameInfo.Instance().Uin);
                    break;
                case "Show MissionList":
                    OpenTaskSignal.Dispatch(TaskTypeEnum.DAILY, TaskSceneType.Common);
                    break;
                case "Show ActivityUI":
                    PrepareActivityData();
                    break;
                case "BackHome":
                    OnBackHome();
                    break;
                case "Show SwitchAccountUI":
          
                    ShowUiSignal.Dispatch(typeof(SwitchAccountUI));
                    break;
                case "Show BackpackUI":

                    ShowBackpackSignal.Dispatch((int)CTreasureBagType.ENUM_TREASUREBAG_PROP);
                    break;
                case "WHEELPANEL":
                    addWheelPanel();
                    break;
                case "SLOTSUI":
                    View.OpenSlotsUI();
                    break;
                case "LUCK25UI":
                    View.ShowSelectRoomView(HOME_GAME_MODE.HOMEMODE_LUCK25);
                    break;
                case "luck28Relax":
                    View.ShowSelectRoomView(HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX);
                    break;
                case "blackJack":
                    View.ShowSelectRoomView(HOME_GAME_MODE.HOMEMODE_BLACKJACK);
                    break;
                case "hundren":
                    View.ShowSelectRoomView(HOME_GAME_MODE.HOMEMODE_HUNDREN);
                    break;
                case "stuffyBrand":
                    View.ShowSelectRoomView(HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND);
                    break;
                case "Show Setting":
                    gameSettingCtrSignal.Dispatch("OpenView");
                    break;               
                case "GoldBrkenBtn":
                    GoldBrokenViewSignal.Dispatch("CMD_SHOW_VIEW", null);
                    break;
                case "TutorialSelected":
                    OnTutorialSelected(tab);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// After the first call, RequestAllData only re-fetches the rank, so returning home
        /// repeatedly does not resend the whole batch.
        /// </summary>
        private void OnBackHome()
        {
            RequestAllData();
        }

        /// <summary>
        /// Opens the wheel panel, reusing a child named "WheelPanel" under "UI Root(2D)" when one
        /// exists. Otherwise it loads the prefab and attaches it through UiUtil.AddToParent with
        /// that name. Nothing happens while the free time is still DateTime.MinValue. A found or
        /// created object without a WheelPanel component is left unshown.
        /// </summary>
        private void addWheelPanel()
        {
            if(_wheelActLastFreeTime == DateTime.MinValue)
            {
                Log.I(ELogTag.GALSATOR, "===============> _wheelActLastFreeTime == DateTime.MinValue");
                return;
            }
            Transform widgetDeepRoot = GameObject.Find("UI Root(2D)").transform;
            string assetName = "WheelPanel";
            WheelPanel panel;
            Transform panelTransform = widgetDeepRoot.Find(assetName);
            if (panelTransform)
            {
                panel = panelTransform.GetComponent<WheelPanel>();
            }
            else
            {
                Asset asset = AssetManager.GetInstance().LoadAsset(assetName, eAssetType.UIPrefab);
                GameObject child = asset.Instantiate() as GameObject;
                UiUtil.AddToParent(child, widgetDeepRoot, assetName);
                panel = child.GetComponent<WheelPanel>();
            }

            if(panel != null)
            {
                panel.ShowPanel(_wheelActLastFreeTime);
            }
        }

        /// <summary>
        /// Reacts when an activity goes offline. For slots it resets SlotsMediator.Offline and
        /// re-registers the slots icon when the icon controller exists. For the wheel it re-queries
        /// the server, and that reply decides whether the icon stays. Other activity ids are
        /// ignored.
        /// </summary>
        private void ActivityOffline(int activityID)
        {
            switch((ACTIVITY_ID)activityID)
            {
                case ACTIVITY_ID.ACTIVITY_TYPE_SLOTS:
                    SlotsMediator.Offline = false;
                    if(ActivityIconCtrl.Instance != null)
                    {
                        ActivityIconCtrl.Instance.RegisterActivityByName("SLOTSUI",
                            "4");
                    }
                    break;
                case ACTIVITY_ID.ACTIVITY_TYPE_WHEEL:
                    requestWheelActivityInfo();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Asks the server for wheel activity data. In the callback, failed or null replies and a
        /// missing view are ignored. Missing wheel data unregisters the wheel icon. Otherwise the
        /// last free time is converted with TimeHelper.ConvertUtcToDateTime, the icon is registered
        /// and the red point is recomputed.
        /// </summary>
        void requestWheelActivityInfo()
        {
            GameSvrLogic.Instance().ReqActivityInfo((int)ACTIVITY_ID.ACTIVITY_TYPE_WHEEL,
                ProtocolConfig.ProtocolType.Default, (CRspGetPlayerActivityInfoPara para) =>
                {
                    if(View == null || para == null || para.iResult != 0) { return; }
                    ActivityIconCtrl ctrl = ActivityIconCtrl.Instance;
                    CWheelActData actData = para.stDetail.stWheelActData;
                    if(actData == null)
                    {
                        // Unity's object bool operator is false both for null and for a destroyed
                        // controller, so a torn-down icon controller is skipped.
                        if(ctrl)
                        {
                            ctrl.UnRegisterActivityByName("WHEELPANEL");
                        }
                        return;
                    }
                    _wheelActLastFreeTime = TimeHelper.ConvertUtcToDateTime((UInt64)actData.llLastFreeTime);
                    if(ctrl)
                    {
                        ctrl.RegisterActivityByName("WHEELPANEL", "5");
                    }
                    UpdateWheelActivityRedPoint();
                });
        }

        /// <summary>
        /// CancelInvoke first drops any pending run, so at most one rescheduled call is queued at a
        /// time. canFreeDraw is true when the last free draw falls on the current server date, and
        /// the hint is shown only when it is false. While it is true, the method reschedules itself
        /// for the next server midnight.
        /// </summary>
        void UpdateWheelActivityRedPoint()
        {
            CancelInvoke("UpdateWheelActivityRedPoint");
            if(_wheelActLastFreeTime == DateTime.MinValue)
            {
                return;
            }
            DateTime now = TimeHelper.ServerTime();
            bool canFreeDraw = now.Date == _wheelActLastFreeTime.Date;
            if(ActivityIconCtrl.Instance)
            {
                ActivityIconCtrl.Instance.UpdateActivityhint("WHEELPANEL", !canFreeDraw);
            }
            if(canFreeDraw)
            {
                //无法免费抽取时, 在单日过后的重新布置红点
                var afterDate = now.Date.AddDays(1);
                // Example: at 22:30 server time, afterDate is 00:00 of the next day, subDate is
                // 1.5 hours and Invoke waits 5400 seconds. At that point the dates differ and the
                // hint turns on.
                var subDate = afterDate - now;

                Invoke("UpdateWheelActivityRedPoint", (float) subDate.TotalSeconds);
            }
        }

        private void PrepareActivityData()
        {
            GameSvrLogic.Instance().RequestActivityData(GameInfo.Instance().Uin, ActivityOPenType.ACTIVITY, 0);
        }

        /// <summary>
        /// The importance value comes straight from the view's popup signal and is forwarded
        /// unchanged.
        /// </summary>
        private void PrepareActivityPopData(int importance)
        {
            GameSvrLogic.Instance().RequestActivityData(GameInfo.Instance().Uin, ActivityOPenType.ACTIVITY_POPUP, importance);
        }

        /// <summary>
        /// The full friend profile is fetched only while FriendModel.FriendList is null.
        /// OnFetchFriendProfileHandler assigns the list, so later calls skip the request.
        /// </summary>
        private void RequireFriendList()
        {
            if(FriendModel.FriendList == null)
            {
                AuthSvrLogic.ReqAuthFetchProfile((int)FetchFriendMode.FullFriendList, OnFetchFriendProfileHandler);
            }
            else
            {
                
            }
        }

        /// <summary>
        /// The view is always updated first. The relation rank is re-fetched only when the change
        /// is a fortune value, the hall rank id is 1 and the view reports the new value has moved
        /// past another entry.
        /// </summary>
        private void OnUpdatePlayerData(CNotifyPlayerDataChange change)
        {
            View.UpdatePlayerData(change);
            if(change.nType == (UInt32)GameDataMessageType.FORGE_FORTUNE_VALUE && 
                GameConfig.HallRelaRankID == 1 &&
                View.IsMyRankBeyoundOther((int)change.llValue))
            {
                GameSvrLogic.Instance().FetchRelationRank(1,1,60, OnRankInfoCallback);
            }
        }

        /// <summary>
        /// Parses the friend profile reply into a care list for FriendModel and caches each entry's
        /// openid, uin, name and head URL in InfoCache. It then asks for VIP flags for the
        /// collected openids. Null arguments or a non-zero "ret" leave FriendModel unchanged.
        /// </summary>
        void OnFetchFriendProfileHandler(string result, Dictionary<string, object> jsonObjects)
        {
            if(result == null || jsonObjects == null)
            {
                Log.D(ELogTag.PlayerInfo, "拉取好友信息失败");
                return;
            }

            int ret = int.Parse(jsonObjects["ret"].ToString());
            if(ret != 0)
            {
                return;
            }

            IList friendList = jsonObjects["friendlist"] as IList;
            if (friendList != null)
            {
                int listCount = friendList.Count;
                CCareList careList = new CCareList();
                UInt32 myUin = GameInfo.Instance().Uin;
                int careCount = 0;
                List<string> openids = new List<string>();
                // The array is replaced only when it is too short. It can therefore be longer than
                // the number of friends, and iCount below records how many slots are valid.
                if(listCount > careList.UinList.Length)
                {
                    careList.UinList = new Int64[listCount];
                }
                
                for(int i = 0; i < listCount; ++i)
                {
                    Dictionary<string, object> item = friendList[i] as Dictionary<string, object>;

                    // The unboxing cast succeeds only if the JSON value was boxed as Int64; any
                    // other boxed numeric type throws InvalidCastException.
                    Int64 uin = (Int64)(item["uin"]);
                    // 保存openid
                    InfoCache.Instance().AddCacheOpenId((UInt64)uin, item["openid"].ToString());

                    // Every entry is cached before the self check, including the local player, so
                    // the player's own openid and name are also in InfoCache.
                    InfoCache.Instance().AddCacheUin((UInt64)uin, item["openid"].ToString());
                    InfoCache.Instance().AddCache((UInt64)uin, 
                        PlayerDataUtil.GetPlayerName(item["nickname"].ToString(), 
                        false, false), 
                        PlayerDataUtil.GetHeadUrl(item["albumurl"].ToString()));

                    // The local player is left out of both the care list and the openid list.
                    // Example: 10 entries including self give careCount 9.
                    if (uin == (Int64)myUin)
                    {
                        continue;
                    }

                    careList.UinList[careCount++] = uin;
                    openids.Add(item["openid"].ToString());
                }

                careList.iCount = careCount;
                FriendModel.FriendList = careList;

                // Builds a log-only string. Openids ["a","b"] become "||a||b", with a leading
                // separator.
                string openids_str = string.Empty;
                for(int i = 0; i < openids.Count; ++i)
                {
                    openids_str = openids_str + "||" + openids[i];
                }
                Log.D(ELogTag.Item, "friend openId :" + openids_str);

                // The VIP query runs only in this login mode and outside the iOS check build. The
                // friend count reported to ReportProtocol excludes the local player.
                if(GameInfo.Instance().LoginMode == LoginMode.QQ && !GameConfig.IsIOSCheckVersion)
                {
                    AuthSvrLogic.GetFriendsQQVIPInfo(openids, OnFetchFriendVIP);
                }
                ReportProtocol.ReportFriendNum(careCount);
            }
        }

        /// <summary>
        /// Maps each openid in the VIP reply back to a uin through InfoCache, which
        /// OnFetchFriendProfileHandler filled earlier, and stores one VIP level per friend.
        /// </summary>
        private void OnFetchFriendVIP(string result, Dictionary<string, object> jsonObjects)
        {
            if (result == null || jsonObjects == null)
            {
                Log.D(ELogTag.PlayerInfo, "拉取好友VIP失败");
                return;
            }

            Log.D(ELogTag.PlayerInfo, "拉取好友VIP返回 ：" + result);

            int ret = int.Parse(jsonObjects["ret"].ToString());
            if (ret != 0)
            {
                return;
            }

            IList friendList = jsonObjects["lists"] as IList;
            if (friendList != null)
            {
                for (int i = 0; i < friendList.Count; ++i)
                {
                    Dictionary<string, object> item = friendList[i] as Dictionary<string, object>;

                    foreach(KeyValuePair<string, object> entry in item)
                    {
                        Log.D(ELogTag.Item, entry.Key + " : " + entry.Value.ToString());
                    }

                    string openId = item["openid"].ToString();
                    UInt64 uin = InfoCache.Instance().GetCacheUin(openId);

                    // The super flag is checked first, so an entry with both flags set to 1 is
                    // stored as super VIP. Missing keys or values other than 1 fall through to
                    // NONE.
                    if (item.ContainsKey("is_qq_svip") && int.Parse(item["is_qq_svip"].ToString()) == 1)
                    {
                        InfoCache.Instance().AddVIPInfo(uin, GameInfo.VIPType.QQ_SuperVIP);
                    }
                    else if (item.ContainsKey("is_qq_vip") && int.Parse(item["is_qq_vip"].ToString()) == 1)
                    {
                        InfoCache.Instance().AddVIPInfo(uin, GameInfo.VIPType.QQ_VIP);
                    }
                    else
                    {
                        InfoCache.Instance().AddVIPInfo(uin, GameInfo.VIPType.NONE);
                    }
                    
                }
            }
        }

        private void OnRspMailUnReadNumSignal(byte unReadNum)
        {
            View.RefeshUnreadMailNum(unReadNum);
        }

        private void RequestMailUnReadNum()
        {
            GameSvrLogic.Instance().RequestMailUnreadNum(GameInfo.Instance().Uin);
        }

        /// <summary>
        /// Results go through OnRankInfoCallback, which updates the view only for hall rank ids 1
        /// and 2.
        /// </summary>
        private void RequestRankInfo()
        {
            GameSvrLogic.Instance().FetchRelationRank((int)GameConfig.HallRelaRankID, 1, 60, OnRankInfoCallback);
        }

        /// <summary>
        /// Issues the same request as RequestRankInfo, but its inline callback updates the view and
        /// MyHomeRankIndex for any HallRelaRankID, without the 1-or-2 check of OnRankInfoCallback.
        /// </summary>
        private void RequestRankInfoByGameFriendOper()
        {
            GameSvrLogic.Instance().FetchRelationRank((int)GameConfig.HallRelaRankID,
                1, 60, 
                (response) =>
                {
                    Log.D(ELogTag.GALSATOR, "RequestRankInfoByGameFriendOper");
                    if (response != null && response.nResultID == 0)
                    {
                        
                        int nodeCount = response.iNodeCount;

                        TRankNode[] nodelist = response.astRankNodeList;

                        View.UpdateRankList(nodeCount, nodelist);
                        uint myUin = GameInfo.Instance().Uin;
                        // nodeCount serves as the "not ranked" index. The loop replaces it only
                        // for the local player's node with a non-zero key value. Example: 5 nodes
                        // with the player at index 2 but a key value of 0 leaves the index at 5.
                        int index1 = nodeCount;
                        for (int i = 0; i < nodeCount; ++i)
                        {
                            TRankNode rankNode = nodelist[i];
                            if ((rankNode.dwUin == myUin && rankNode.llRankKeyVal != 0))
                            {
                                index1 = i;
                                break;
                            }
                        }

                        RankModel.MyHomeRankIndex = index1;
                    }
                    return;
                });
        }

        private void OnRankInfoCallback(CRspFetchRelationRankPara response)
        {
            Log.D(ELogTag.GALSATOR, "OnRankInfoCallback");
            if (response != null && response.nResultID == 0)
            {
                // Other rank ids are ignored, so neither the list nor MyHomeRankIndex changes for
                // them.
                if(GameConfig.HallRelaRankID == 2 || GameConfig.HallRelaRankID == 1)
                {
                    int nodeCount = response.iNodeCount;

                    TRankNode[] nodelist = response.astRankNodeList;

                    View.UpdateRankList(nodeCount, nodelist);
                    uint myUin = GameInfo.Instance().Uin;
                    int index1 = nodeCount;
                    for (int i = 0; i < nodeCount; ++i)
                    {
                        TRankNode rankNode = nodelist[i];
                        if ((rankNode.dwUin == myUin && rankNode.llRankKeyVal != 0))
                        {
                            index1 = i;
                            break;
                        }
                    }

                    RankModel.MyHomeRankIndex = index1;
                }
            }
        }

        private void RequestAuxInfo()
        {
            GameSvrLogic.Instance().GetPlayerAuxInfoRequest(GameInfo.Instance().Uin);
        }

        /// <summary>
        /// Also runs on RequestFriendInfoSignal. The friend profile part sends a request only while
        /// FriendModel.FriendList is still null.
        /// </summary>
        private void RequestFriendInfo()
        {
            UInt32 myUin = GameInfo.Instance().Uin;
            RequireFriendList();
            GameSvrLogic.Instance().FetchFriendInteractActiveInfo(myUin);
            GameSvrLogic.Instance().FetchFriendInteractPassiveInfo(myUin, 0);
            GameSvrLogic.Instance().GetGameFriendReuqest(myUin);
        }

        /// <summary>
        /// Choice 1 only marks activities as opened, which stops the first two popup branches of
        /// RequestActivityUI. For other choices, a pending tutorial is cleared before
        /// RequestActivityUI runs, so it sees HasTutorial false and may show the day-login or login
        /// popup.
        /// </summary>
        void OnTutorialSelected(int param)
        {
            if(param == 1)
            {
                GameInfo.Instance().IsAcitivityOPend = true;
                return;
            }
            if (GameInfo.Instance().HasTutorial)
            {
                GameInfo.Instance().HasTutorial = false;
                RequestActivityUI();
            }
        }

        /// <summary>
        /// Decides which entry UI to show on entering the hall. All branches except the last
        /// require IsAcitivityOPend to be false. The first two set it to true, so each of them
        /// fires at most once until the flag is reset elsewhere. A null PlayerPocketInfo falls back
        /// to server time, so the "new day" test is false and only a new registration can take the
        /// first branch.
        /// </summary>
        private void RequestActivityUI()
        {
            var serverTime = TimeHelper.ServerTime();
            var lastLoginTime = PlayerModel.PlayerPocketInfo != null ? 
                TimeHelper.ConvertUtcToDateTime(PlayerModel.PlayerPocketInfo.llLastLoginTime)
                : serverTime;
            // Reset on every call, so only the first and third branches leave willDayloginShow
            // true.
            GameInfo.Instance().willDayloginShow = false;
            
            if ((serverTime.Date != lastLoginTime.Date || GameInfo.Instance().IsNewRegisterPlayer) &&
                GameInfo.Instance().HasTutorial == false && GameInfo.Instance().IsAcitivityOPend == false)
            {
                View.firstlogin = true;
                GameInfo.Instance().IsAcitivityOPend = true;
                GameInfo.Instance().willDayloginShow = true;
                // Unregistering first keeps a single "openSignIn" timer even if this branch runs
                // again before the previous one fires.
                GameTimer.GetInstance().UnRegister("openSignIn");
                GameTimer.GetInstance().Register("openSignIn", 100f, 1, (count2, millisecond2) =>
                {
                    View.OPenSignin();
                });
            }
            else if (GameInfo.Instance().IsAcitivityOPend == false && GameInfo.Instance().HasTutorial == false)
            {
                GameInfo.Instance().IsAcitivityOPend = true;
                View.OpenActivityPopup((int)ActivityImportanceEnum.LOGINPOP);
            }

            else if (GameInfo.Instance().IsAcitivityOPend == false && GameInfo.Instance().HasTutorial == true)
            {
                GameInfo.Instance().willDayloginShow = true;
            }
            else
            {
                View.checkGuestLoginGuide();
            }
        }

        private void RequestOnlineNum(UInt64 myUin, int[] onlineType, int[] onlineTypeId)
        {
            GameSvrLogic.Instance().RequestSceneIDOnline(myUin, onlineType, onlineTypeId);
        }

        private void OnEffectChange(bool enable)
        {
        }

        private void OnUpdateActivitySign()
        {
            View.UpdateActivitySign();
        }

        /// <summary>
        /// Root size is recalculated only when showing the UI; hiding just forwards to the view.
        /// </summary>
        private void OnHomeSceneUIShow(bool bShow)
        {
            View.ShowHomeSceneUI(bShow);
            if (bShow)
            {
                ActivityIconCtrl.Instance.UpdateRootSize();
            }
        }

        /// <summary>
        /// The default of -1 applies only when the method is called with no argument. The view's
        /// signal and the Messenger event both pass an explicit int.
        /// </summary>
        void OnOpenMarketUI(int tab = -1)
        {
            View.OpenMarketUI(tab);
        }

        void LockLuck25Room(bool isLock)
        {
            View.LockLuck25Room(isLock);
        }

        /// <summary>
        /// Forwards the exchange id from the view to FastBuyGoldSignal together with a confirmation
        /// callback.
        /// </summary>
        void OpenFastBuyGoldPanel(int exchangeId)
        {
            FastBuyGold.Dispatch(exchangeId, (bool bConfirm) => 
            {
            });
        }

        /// <summary>
        /// A change to the game mode configuration re-checks which play buttons the view enables.
        /// </summary>
        void UpdateClientCfg()
        {
            View.CheckPlayBtnState();
        }
    }
}
