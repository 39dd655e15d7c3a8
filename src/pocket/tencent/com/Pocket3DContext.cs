/*
 * Sets up the strange dependency-injection context for the game. It replaces the default
 * event-driven command binder with a signal-driven one. It registers singleton models,
 * view-to-mediator pairs, signal-to-command mappings and shared singleton signals. It then fires
 * StartSignal once all bindings exist. Because base.Start runs mapBindings before returning, every
 * binding made there is ready by the time the override dispatches StartSignal. CreateModuleUI is a
 * static helper that puts a view component on a named child of a root GameObject, reusing that
 * child when one already exists.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector;
using strange.extensions.command.impl;
using strange.extensions.command.api;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    using com = global::com;

    public class Pocket3DContext : MVCSContext
    {
        /// <summary>
        /// With the default startup flags, strange's base constructor calls Start itself. So all
        /// bindings, and the StartSignal dispatch, happen inside this constructor call.
        /// </summary>
        public Pocket3DContext(MonoBehaviour view) : base(view)
		{
		}

        /// <summary>
        /// Takes explicit flags so a caller can hold back the mapping or the launch step instead of
        /// having both run inside the constructor.
        /// </summary>
        public Pocket3DContext(MonoBehaviour view, ContextStartupFlags flags)
            : base(view, flags)
        {
        }

		// Unbind the default EventCommandBinder and rebind the SignalCommandBinder
        protected override void addCoreComponents()
		{
			// Must run first, because the base registers the default ICommandBinder; rebinding
			// before this call would leave the base's own binding in place.
			base.addCoreComponents();
            injectionBinder.Unbind<ICommandBinder>();
            // As a singleton, the one SignalCommandBinder serves as commandBinder for every
            // mapping in mapBindings, so dispatching a signal runs its commands directly.
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
		}

        public override IContext Start()
        {
            base.Start();
            // StartSignal can only be resolved after base.Start, because its binding comes from
            // the command mapping made inside mapBindings.
            StartSignal startSignal = injectionBinder.GetInstance<StartSignal>() as StartSignal;
            startSignal.Dispatch();
            return this;
        }

        /// <summary>
        /// 直接调用signal便捷方法</summary>
        /// <param name="key">信号key</param>
        /// <param name="data">数据部分Hashtable</param>
        public void DispatchSignal<SignalType>(string key, Hashtable data)
        {
            // SignalType must derive from Signal<string, Hashtable>; otherwise the as-cast yields
            // null and the Dispatch call throws a NullReferenceException.
            SignalType sig = injectionBinder.GetInstance<SignalType>();
            (sig as Signal<string,Hashtable>).Dispatch(key, data);
        }

        protected override void mapBindings()
        {
            base.mapBindings();

            // Each model and logic service is bound interface-to-class as a singleton, so every
            // mediator and command that injects the interface shares one instance and its state.
            injectionBinder.Bind<IPlayerModel>().To<PlayerModel>().ToSingleton();
            injectionBinder.Bind<IPlayerProfileModel>().To<PlayerProfileModel>().ToSingleton();
            injectionBinder.Bind<IItemModel>().To<ItemModel>().ToSingleton();
            injectionBinder.Bind<IFriendModel>().To<FriendModel>().ToSingleton();
            injectionBinder.Bind<IRankModel>().To<RankModel>().ToSingleton();
            injectionBinder.Bind<IQuestModel>().To<QuestModel>().ToSingleton();
            injectionBinder.Bind<IFreeGiftModel>().To<FreeGiftModel>().ToSingleton();
            injectionBinder.Bind<IQuotaModel>().To<QuotaModel>().ToSingleton();
            injectionBinder.Bind<IActivityModel>().To<ActivityModel>().ToSingleton();
            injectionBinder.Bind<ITitleStoreModel>().To<TitleStoreModel>().ToSingleton();
            injectionBinder.Bind<IAuthSvrLogic>().To<AuthSvrLogic>().ToSingleton();

            injectionBinder.Bind<ILuck25Model>().To<Luck25Model>().ToSingleton();


            // Each pair tells strange to create and attach the named mediator when a view of the
            // left-hand type registers with this context; the mediator then gets the singletons
            // bound here injected.
            mediationBinder.Bind<LoginSceneUI>().To<LoginSceneMediator>();
            mediationBinder.Bind<HomeSceneUI>().To<HomeSceneMediator>();
            mediationBinder.Bind<MarketUI>().To<MarketMediator>();
            mediationBinder.Bind<FriendListUI>().To<FriendListUIMediator>();
            mediationBinder.Bind<MidasPayUI>().To<MidasPayMediator>();
            mediationBinder.Bind<UserProfileUI>().To<UserProfileMediator>();
            mediationBinder.Bind<GameProfileUI>().To<GameProfileMediator>();
            mediationBinder.Bind<AchievementUI>().To<AchievementMediator>();
            mediationBinder.Bind<MailUI>().To<MailMediator>();
            mediationBinder.Bind<GameSettingUI>().To<GameSettingMediator>();
            mediationBinder.Bind<RankUI>().To<RankMediator>();
            mediationBinder.Bind<BackpackUI>().To<BackpackMediator>();
            mediationBinder.Bind<FriendGiftListUI>().To<FriendGiftListUIMediator>();
            mediationBinder.Bind<NewTaskUI>().To<NewTaskMediator>();
            mediationBinder.Bind<SharePhotoFrontendUI>().To<SharePhotoFrontendMediator>();
            mediationBinder.Bind<DayLoginPanel>().To<DayLoginMediator>();
            mediationBinder.Bind<SwitchAccountUI>().To<SwitchAccountMediator>();
            mediationBinder.Bind<ActivityPopupUI>().To<ActivityPopupMediator>();
            mediationBinder.Bind<WheelPanel>().To<WheelPanelMediator>();
            // The com alias at the top of the namespace points at the global com namespace;
            // without it, com here would resolve to the enclosing pocket.tencent.com namespace.
            mediationBinder.Bind<Luck25InfoUI>().To<com.tencent.branevik.happy28.Luck25Mediator>();
            mediationBinder.Bind<EffectManager>().To<EffectManagerMediator>();
            mediationBinder.Bind<ActivityUI>().To<ActivityMediator>();
            mediationBinder.Bind<BroadcastUI>().To<BroadcastMediator>();
            mediationBinder.Bind<QQVipUI>().To<QQVipMediator>();
            mediationBinder.Bind<ActTotalChargeUI>().To<ActTotalChargeMediator>();
            mediationBinder.Bind<ActTotalLoginUI>().To<ActTotalLoginMediator>();
            mediationBinder.Bind<ActOnlineRewardBoxUI>().To<ActOnlineRewardBoxMediator>();
            mediationBinder.Bind<HeartBeatProcessUI>().To<HeartBeatProcessMediator>();
            mediationBinder.Bind<SignalProxyUI>().To<SignalProxyMediator>();
            mediationBinder.Bind<AwardUI>().To<AwardUIMediator>();

            //跨场景发送信号
            injectionBinder.Bind<ShowMarketSignal>().ToSingleton();

            mediationBinder.Bind<SlotsUI>().To<SlotsMediator>();
            mediationBinder.Bind<StartIntroUI>().To<StartIntroMediator>();//添加新手引导

            mediationBinder.Bind<RoundQuestUI>().To<RoundQuestMediator>();
            mediationBinder.Bind<GoldBrokenUI>().To<GoldBrokenMediator>();

            // Once() removes this mapping after the first dispatch, so StartCommand runs a single
            // time even if StartSignal is dispatched again later.
            commandBinder.Bind<StartSignal>().To<StartCommand>().Once();
            // With the signal command binder, each dispatch of the left-hand signal builds and
            // runs a fresh command instance. Binding the signal here also registers it in the
            // injector, so these signals need no separate ToSingleton line.
            commandBinder.Bind<NetworkInitSignal>().To<NetworkCommand>();
            commandBinder.Bind<SnsShareSignal>().To<SnsShareCommand>();
            commandBinder.Bind<SnsInfoShareSignal>().To<SnsInfoShareCommand>();
            commandBinder.Bind<ShowUserProfileSignal>().To<ShowUserProfileCommand>();
            commandBinder.Bind<ShowGameProfileSignal>().To<ShowGameProfileCommand>();
            commandBinder.Bind<SendSignalToCommandOutFrame>().To<SignalFromOutFrameCommand>();
            commandBinder.Bind<BuyItemSignal>().To<BuyCommond>();
			commandBinder.Bind<SharePhotoUISignal>().To<SharePhotoUICommand>();
            commandBinder.Bind<UpdateDiamondInfoSignal>().To<UpdateDiamondInfoCommand>();

            // Signals bound only as singletons, with no command, act as shared channels: every
            // class that injects one gets the same instance, so a Dispatch in one class reaches
            // listeners added in another.
            injectionBinder.Bind<NetworkFinishSignal>().ToSingleton();
			injectionBinder.Bind<MsgFromOutFrameworkSignal>().ToSingleton();
			injectionBinder.Bind<MsgGameAndUserInfoSignal>().ToSingleton();
            injectionBinder.Bind<BatchPlayerInfoSignal>().ToSingleton();
            injectionBinder.Bind<BatchPlayerTitleSignal>().ToSingleton();
            injectionBinder.Bind<HeartbeatSignal>().ToSingleton();
            injectionBinder.Bind<ActivityOfflineSignal>().ToSingleton();
            injectionBinder.Bind<CloseSlotsSignal>().ToSingleton();
            injectionBinder.Bind<UpdateQQVipSignal>().ToSingleton();
            injectionBinder.Bind<ShowSignInUISignal>().ToSingleton();
            injectionBinder.Bind<UICloseSignal>().ToSingleton();
            injectionBinder.Bind<UpdateGameModeCfgSignal>().ToSingleton();
            injectionBinder.Bind<ShowSettingSignal>().ToSingleton();

            injectionBinder.Bind<BuyRspSignal>().ToSingleton();
            injectionBinder.Bind<UpdateItemsSignal>().ToSingleton();
            injectionBinder.Bind<UpdatePlayerDataSignal>().ToSingleton();
            injectionBinder.Bind <UseItemRspSignal>().ToSingleton();
            injectionBinder.Bind <SynUseItemRspSignal>().ToSingleton();
            injectionBinder.Bind<RspPlayerInfoSignal>().ToSingleton();
            injectionBinder.Bind<EquipmentChangeSignal>().ToSingleton();
            
            injectionBinder.Bind<ShowRechargeExchangeSignal>().ToSingleton();
            injectionBinder.Bind<MidasPaySignal>().ToSingleton();
            injectionBinder.Bind<ShowUISignal>().ToSingleton();
            injectionBinder.Bind<UpdateFriendListViewSignal>().ToSingleton();
            injectionBinder.Bind<UpdateUserInfoSignal>().ToSingleton();
            injectionBinder.Bind<FriendOperSignal>().ToSingleton();

            injectionBinder.Bind<UpdateListUISignal>().ToSingleton();
            injectionBinder.Bind<ShowBackpackSignal>().ToSingleton();
            injectionBinder.Bind<UpdateFriendGiftListUISignal>().ToSingleton();

            injectionBinder.Bind<UpdateFriendGiftIconSignal>().ToSingleton();
            injectionBinder.Bind<UpdateHomeRankSignal>().ToSingleton();
            injectionBinder.Bind<RequestFriendInfoSignal>().ToSingleton();
            injectionBinder.Bind<RspMailIndexSignal>().ToSingleton();
            injectionBinder.Bind<RspMailDeleteSignal>().ToSingleton();
            injectionBinder.Bind<RspMailDetailSignal>().ToSingleton();
            injectionBinder.Bind<RspMailReceiveSignal>().ToSingleton();

            injectionBinder.Bind<ReqMailUnReadNumSignal>().ToSingleton();
            injectionBinder.Bind<RspMailUnReadNumSignal>().ToSingleton();
            injectionBinder.Bind<GameSettingCtrSignal>().ToSingleton();
            injectionBinder.Bind<SettingApplySignal>().ToSingleton();
            injectionBinder.Bind<TaskSignal>().ToSingleton();
            injectionBinder.Bind<QuesSkiptSignal>().ToSingleton();
            injectionBinder.Bind<OpenTaskSignal>().ToSingleton();


			//achievement
            injectionBinder.Bind<OpenAchievementSignal>().ToSingleton();
            injectionBinder.Bind<GetAchievePrizeSignal>().ToSingleton();
            injectionBinder.Bind<NotifyAchieveDoneSignal>().ToSingleton();
            injectionBinder.Bind<GotTitleSignal>().ToSingleton();

			
            //SignIn
            injectionBinder.Bind<RspDaySignInSignal>().ToSingleton();

            //活动
            injectionBinder.Bind<RspActivitySignal>().ToSingleton();
            injectionBinder.Bind<CfgActivitySignal>().ToSingleton();
            injectionBinder.Bind<ActivityPopupSignal>().ToSingleton();
            injectionBinder.Bind<RspGetRewardSignal>().ToSingleton();
            injectionBinder.Bind<SignalOpenUI>().ToSingleton();
            injectionBinder.Bind<ShowCueDestopRspSignal>().ToSingleton();
			injectionBinder.Bind<SharePhotoResultSignal>().ToSingleton();
            injectionBinder.Bind<HideShareButtonSignal>().ToSingleton();

            injectionBinder.Bind<EffectSignal>().ToSingleton();
            //公告与跑马灯
            injectionBinder.Bind<BroadcastSwitchUISignal>().ToSingleton();
            injectionBinder.Bind<BroadcastChangeDepthSignal>().ToSingleton();
        
            //act 20150622 接收服务器发来的玩家活动信息
            injectionBinder.Bind<RspPlayerActivityInfoSignal>().ToSingleton();
            //act 20150622 接收服务器发来的可领取活动列表
            injectionBinder.Bind<RspPlayerActivityPrizeSignal>().ToSingleton();
            //act 20150622 皮包里的活动图标显示小红点的信号,领取后或者创建成功后设置tips
            injectionBinder.Bind<UpdateActivityRedIconSignal>().ToSingleton();
            //< 领取活动返回
            injectionBinder.Bind<CollectExchangeSignal>().ToSingleton();

			injectionBinder.Bind<GameFriendOperSignal>().ToSingleton();
			injectionBinder.Bind<LvUpSignal>().ToSingleton ();

            injectionBinder.Bind<UpdateWheelHistorySignal>().ToSingleton();

            //添加快捷购买金币
            injectionBinder.Bind<com.tencent.branevik.happy28.FastBuyGoldSignal>().ToSingleton();
            // This signal is both injected as a singleton and mapped to a command, so one dispatch
            // reaches its direct listeners and also runs FastBuyGoldCommond.
            commandBinder.Bind<com.tencent.branevik.happy28.FastBuyGoldSignal>().To<com.tencent.branevik.happy28.FastBuyGoldCommond>();
            mediationBinder.Bind<com.tencent.branevik.happy28.FastBuyGoldPanel>().To<com.tencent.branevik.happy28.FastBuyGoldMediator>();


            //Buying items
            injectionBinder.Bind<com.tencent.branevik.happy28.BuyingItemsSignal>().ToSingleton();
            commandBinder.Bind<com.tencent.branevik.happy28.BuyingItemsSignal>().To<com.tencent.branevik.happy28.BuyingItemsCommond>();
            mediationBinder.Bind<com.tencent.branevik.happy28.BuyingItemsUI>().To<com.tencent.branevik.happy28.BuyingItemsMediator>();


            injectionBinder.Bind<com.tencent.branevik.happy28.LockAllRoomSignal>().ToSingleton();
            injectionBinder.Bind<com.tencent.branevik.happy28.PlayerBrokenSignal>().ToSingleton();

            injectionBinder.Bind<com.tencent.branevik.happy28.TFHeartBeatSignal>().ToSingleton();

            injectionBinder.Bind<RoundQuestSignal>().ToSingleton();

            //金币破产系统UI：
            injectionBinder.Bind<GoldBrokenViewSignal>().ToSingleton();

            // Each helper binds one game-mode model as a singleton and nothing else; they run last
            // in mapBindings.
            mapBindsBJack();
            mapBindsHundred();
            mapBindsStuffyBrand();
		}

        void mapBindsBJack()
        {
            injectionBinder.Bind<IBJackModel>().To<BJackModel>().ToSingleton();
        }

        void mapBindsHundred()
        {
            injectionBinder.Bind<IHundredModel>().To<HundredModel>().ToSingleton();
        }

        void mapBindsStuffyBrand()
        {
            injectionBinder.Bind<IStuffyBrandModel>().To<StuffyBrandModel>().ToSingleton();
        }
		
		/// <summary>
		/// Example: CreateModuleUI&lt;MarketUI&gt;() uses the GlobalObject root, looks for a direct
		/// child named "MarketUI" and returns it if present; otherwise it creates that child with a
		/// MarketUI component. Returns null when no root is given and none is found. With isSingle
		/// false, each call adds another same-named sibling.
		/// </summary>
		public static GameObject CreateModuleUI<T>(GameObject projectRoot = null, bool isSingle = true) where T : strange.extensions.mediation.impl.View
        {
            if( projectRoot == null ) {
                // GameObject.Find only sees active objects, so an inactive GlobalObject counts as
                // missing and the method returns null.
                projectRoot = GameObject.Find("GlobalObject");
            }
            if( projectRoot == null ) {
                return null;
            }
            string goName = typeof(T).Name;

            if( isSingle )
            {
                // The match is by name alone, so any direct child named after T is returned,
                // whether or not it carries a T component.
                Transform childtf = projectRoot.transform.Find(goName);
                if( childtf != null )
                {
                    return childtf.gameObject;
                }
            }

            GameObject obj = new GameObject();
            obj.name = goName;
            obj.AddComponent<T>();
            // Setting parent keeps the new object's world position rather than resetting it
            // relative to the root.
            obj.transform.parent = projectRoot.transform;

            return obj;
        }
    }
}
