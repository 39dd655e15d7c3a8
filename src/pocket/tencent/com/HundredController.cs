/*
 * @file  HundredController.cs
 * @brief 百人2.8总体控制类
*/
using System;
using System.Collections.Generic;

using UnityEngine;
using DG.Tweening;
using strange.extensions.context.impl;

using com.tencent.pandora;
using com.tencent.branevik.happy28;
using Pocket;


namespace pocket.tencent.com
{
    public class HundredController
    {
        /// <summary>
        /// A destination uin of 0 means the expression targets every seated player; ShowMyChatInfo
        /// compares _destUin against this to decide whether to fan out.
        /// </summary>
        private const UInt32 _ToAllUin = 0;
	    /// <summary>
	    /// Lazily created singleton using double-checked locking: only the first creation takes the
	    /// lock, and later calls read _instance without locking.
	    /// </summary>
	    private static HundredController _instance = null;
	    private static readonly object LockHelper = new object();

        public static HundredController GetInstance()
        {
            if (_instance == null)
            {
                lock (LockHelper)
                {
                    if (_instance == null)
                        _instance = new HundredController();
                }
            }
            return _instance;
        }

        private HundredModel _hundredModel;
		/// <summary>
		/// _chatCfgId and _destUin carry a pending magic-expression request from OnExpressionClick
		/// to ShowMyChatInfo; a _chatCfgId of 0 or less means nothing is pending.
		/// </summary>
		private Int32       _chatCfgId;
		private UInt32      _destUin;
		private bool        _initEvent = false;

        private ContextView _rootContextView;
		private HundredGameMainView _gameMainView;
		private FSMSystem _fsmSystem;

		/// <summary>
		/// FIFO queue of server game pushes: OnHundredGameDataPush appends, and Update removes and
		/// processes one entry per call.
		/// </summary>
		public readonly List<CNotifyHPGameNotify> _notifyList = new List<CNotifyHPGameNotify>();
		/// <summary>
		/// GameObjects this controller created under GlobalObject; Destroy deletes every one still
		/// alive.
		/// </summary>
		private readonly List<GameObject> _openedUIList = new List<GameObject>();

        /// <summary>
        /// Cleared by F5 and set again by F6 in Update; while false, queued pushes stay in
        /// _notifyList unprocessed.
        /// </summary>
        private bool        _update = true;
        public HundredGameMainView GameMainView
	    {
		    get {return _gameMainView;}
	    }

        public HundredJackPotInfoView PotInfoView { get; set; }
        public HundredJackPotResult PotResultView { get; set; }

        public HundredController(){}

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="pocketRoot"></param>
		/// <param name="fsmSystem"></param>
		public void Init(Pocket3DProjectRoot pocketRoot, FSMSystem fsmSystem)
        {
	        //先清除以前保留的界面
			_openedUIList.Clear();
			// The root context and FSM must be stored before InitUI runs, because InitUI calls
			// BindIOC and _fsmSystem.Init, which both read them.
			_rootContextView = pocketRoot;
	        _fsmSystem = fsmSystem;

	        //加载静态配置数据
			_hundredModel = DataReader.GetInstance().GetHundredModel();
			// When the model is null, model setup is skipped, but listeners are still registered
			// and the UI is still built.
			if (_hundredModel != null)
			{
				_hundredModel.Init();

				//桌子数据
				CHPTableData tableData = _hundredModel.GetTableData();
                _hundredModel.SyncTableData(tableData); // 这个基本数据必须存在，不能为空
            }

            // Listeners are registered before the UI exists; pushes arriving early are only
            // queued, and ProcessListData ignores them until the model reports HundredInitFinish.
            InitEvnetListener();
			InitUI();
        }
        private void InitUI()
        {
	        GameObject uiRoot = GameObject.Find("UI Root");

            //先创建内存
            Asset asset = AssetManager.GetInstance().LoadAsset("HundredGameMainView", eAssetType.UIPrefab);
            // Returning here leaves _gameMainView null and the FSM uninitialized; methods such as
            // OnHeartBeat and GetPlayerPos test _gameMainView before using it.
            if (asset == null || asset.Value == null)
            {
	            return;
            }

	        GameObject globalObj = GameObject.Find("GlobalObject");
	        GameObject mainView = asset.Instantiate() as GameObject;
			if (mainView == null)
			{
				return;
			}

			// The main view is parented under UI Root at zero offset and unit scale.
			mainView.transform.parent = uiRoot.transform;
			mainView.transform.localPosition = UnityEngine.Vector3.zero;
			mainView.transform.localScale = Vector3.one;
			_gameMainView = mainView.GetComponent<HundredGameMainView>();

			// BindIOC needs _gameMainView already assigned, since it binds that exact instance. It
			// runs before the FSM and view initialize so that injected members are filled first.
			BindIOC();

			_fsmSystem.Init(_rootContextView.context as Pocket3DContext);
			_gameMainView.Initialize();

			//广播
			if (globalObj!= null && asset.Value != null)
			{
				BroadcastInfo.Instance ().broadcastMode = 3;
				GameObject broadcastUI = new GameObject();
				broadcastUI.name = "BroadcastUI";
				broadcastUI.AddComponent<BroadcastUI>();
				broadcastUI.transform.parent = globalObj.transform;
				_openedUIList.Add (broadcastUI);
			}

			//活动弹窗
			if (globalObj!= null)
			{
				// Any existing reward box is destroyed before a new one is created, so repeated
				// InitUI calls do not stack them. Object.Destroy is deferred to the end of the
				// frame, so both objects briefly coexist.
				Transform ts = globalObj.transform.Find("ActOnlineRewardBoxUI");
				if (ts)
				{
					UnityEngine.Object.Destroy(ts.gameObject);
				}

				GameObject actRewardObject = new GameObject();
				actRewardObject.name = "ActOnlineRewardBoxUI";
				actRewardObject.transform.parent = globalObj.transform;
				actRewardObject.AddComponent<ActOnlineRewardBoxUI>();
				// Tracked so that Destroy removes it together with the broadcast UI.
				_openedUIList.Add (actRewardObject);
			}

			//对人的弱网监控
			NetworkWeakManager.Instance ().Init ();
        }
        private void InitPrizeUI()
        {
            GameObject uiRoot = GameObject.Find("UI Root");
        }
        private void InitEvnetListener()
        {
            //监听服务器消息
            Messenger<CNotifyHPGameNotify>.AddListener("Event_4110", OnHundredGameDataPush);
            Messenger<int>.AddListener("Event_4116", OnHeartBeat);

            //监听menuController发来的消息改变界面
            Messenger<int>.AddListener("Event_505", OnChat);  //发魔法表情失败
            Messenger<int, uint>.AddListener("Event_506", OnExpressionClick); //发送魔法表情请求
            Messenger<ChatNotifyData, GameObject, Vector3>.AddListener("Event_503", ShowExpressionInfo);//显示魔法表情，检查表情是否发送完毕
            Messenger<CResponseHPGetXZInfo>.AddListener("Event_4117", OnGetXiaZhuInfo);  // 获取下注信息
            Messenger<CRspHPOperAutoXZ>.AddListener("Event_4302", OnAutoBet);
            // Event_4304 reuses the auto-bet payload type and is simply rebroadcast as Event_4305.
            Messenger<CRspHPOperAutoXZ>.AddListener("Event_4304", OnRankInfo);   //月入百万排行榜
            Messenger<CRspHPUserXiaZhuMsgPara, int>.AddListener("Event_4306", OnXiaZhuRsp);//月入百万下注请求
        }
        private void RemoveEventListener()
        {
            // Mirrors InitEvnetListener entry for entry; keep the two lists in step when adding an
            // event.
            Messenger<CNotifyHPGameNotify>.RemoveListener("Event_4110", OnHundredGameDataPush);
            Messenger<int>.RemoveListener("Event_4116", OnHeartBeat);

            Messenger<int>.RemoveListener("Event_505", OnChat);  //发魔法表情失败
            Messenger<int, uint>.RemoveListener("Event_506", OnExpressionClick); //发送魔法表情请求
            Messenger<ChatNotifyData, GameObject, Vector3>.RemoveListener("Event_503", ShowExpressionInfo);//显示魔法表情，检查表情是否发送完毕
            Messenger<CResponseHPGetXZInfo>.RemoveListener("Event_4117", OnGetXiaZhuInfo);  // 获取下注信息
            Messenger<CRspHPOperAutoXZ>.RemoveListener("Event_4302", OnAutoBet);
            Messenger<CRspHPOperAutoXZ>.RemoveListener("Event_4304", OnRankInfo);   //月入百万排行榜
            Messenger<CRspHPUserXiaZhuMsgPara, int>.RemoveListener("Event_4306", OnXiaZhuRsp);//月入百万下注请求

            _initEvent = false;
        }
        private void BindIOC()
        {
            // 必须先初始化HundredGameMainView,加载资源
            if (_rootContextView == null)
            {
                return;
            }
            // Exits silently when there is no root view or the context is not a Pocket3DContext,
            // in which case nothing can be injected with the main view.
            Pocket3DContext ctx = _rootContextView.context as Pocket3DContext;
            if (ctx == null)
            {
                return;
            }
            // Binding to the value makes this same view instance injectable elsewhere, and Inject
            // then fills the view's own injected members.
            ctx.injectionBinder.Bind<HundredGameMainView>().ToValue(_gameMainView);
            ctx.injectionBinder.injector.Inject(_gameMainView);
        }
        private void UnBindIOC()
        {
            if (_rootContextView == null)
            {
                return;
            }
            Pocket3DContext ctx = (_rootContextView.context as Pocket3DContext);
            if (ctx == null)
            {
                return;
            }
            // Removing the binding lets a later Init bind a fresh main view without a stale
            // instance lingering.
            ctx.injectionBinder.Unbind<HundredGameMainView>();
        }

        #region common function
        public void ClearNotifyData()
        {
            // Drops every queued push that Update has not yet processed.
            Log.W(ELogTag.Hundred, "ClearNotifyData");
            _notifyList.Clear();
        }

        public void Update()
        {
            //检测下发表情发送的uin是否活跃,如果不活跃将播放完成的Effect移除
            CheckUinActive();

            if (Input.GetKeyUp(KeyCode.F5))
            {
                _update = false;
            }
            if(Input.GetKeyUp(KeyCode.F6))
            {
                _update = true;
            }
            if(!_update)
            {
                return;
            }
            #region notify
            // Only one push is handled per Update, in arrival order; for example, three queued
            // pushes take three Update calls to apply.
            if (_notifyList.Count > 0) //chuli数据
            {
	            CNotifyHPGameNotify data = _notifyList[0];
	            // The entry is removed before processing, so a push that ProcessListData ignores
	            // because init is unfinished is lost, not retried.
	            _notifyList.RemoveAt(0);
	            ProcessListData(data);
	            Log.I(ELogTag.Hundred, "HundredController _notifyList.Count = {0}", _notifyList.Count);
            }
            #endregion
        }

        public void Destroy()
        {
			// Teardown order: stop the FSM, destroy the tracked UI, clear the queue, unbind the
			// view, drop listeners, stop network monitoring, then reset the model.
			if(_fsmSystem)
			{
				_fsmSystem.Stop();
			}

			for(int i =0; i< _openedUIList.Count; i++)
			{
				// Destroyed Unity objects compare equal to null, so entries already removed
				// elsewhere are skipped.
				if (_openedUIList[i] != null)
				{
					UnityEngine.Object.Destroy(_openedUIList[i]);
				}
			}
			_openedUIList.Clear ();
            
			_notifyList.Clear();

			UnBindIOC();
            RemoveEventListener();
            NetworkWeakManager.Instance().Destroy();
			// Clearing HundredInitFinish makes ProcessListData ignore any push handled after this
			// point.
			_hundredModel.HundredInitFinish = false;
            _hundredModel.Destroy();
			_gameMainView = null;

            // Only the references are cleared, so the next ShowPotInfoView or ShowPotResultView
            // instantiates a new prefab.
            PotInfoView = null;
            PotResultView = null;
        }
        #endregion

        #region layout function
        public void ShowPotInfoView()
        {
            // Created lazily on first show and reused afterwards; if the prefab fails to load or
            // instantiate, the method returns without showing anything.
            if (PotInfoView == null)
            {
                GameObject uiRoot = GameObject.Find("UI Root");

                //先创建内存
                Asset asset = AssetManager.GetInstance().LoadAsset("HundredJackPotInfoView", eAssetType.UIPrefab);
                if (asset == null || asset.Value == null)
                {
                    return;
                }
                GameObject potInfoView = asset.Instantiate() as GameObject;
                if (potInfoView == null)
                {
                    return;
                }
                potInfoView.name = "HundredJackPotInfoView";
                potInfoView.transform.parent = uiRoot.transform;
                potInfoView.transform.localPosition = UnityEngine.Vector3.zero;
                potInfoView.transform.localScale = UnityEngine.Vector3.one;
                PotInfoView = potInfoView.GetComponent<HundredJackPotInfoView>();
            }
            PotInfoView.Show();
        }
        public void ShowPotResultView(HPHitPrizeRegion regionType) 
        {
            // Same lazy creation as the info view. On each call it also hides the main view's
            // other panels, starts the result display with OnPrizeUIFinished as its callback, and
            // plays the draw sound.
            if (PotResultView == null)
            {
                GameObject uiRoot = GameObject.Find("UI Root");

                //先创建内存
                Asset asset = AssetManager.GetInstance().LoadAsset("HundredJackPotResultView", eAssetType.UIPrefab);
                if (asset == null || asset.Value == null)
                {
                    return;
                }
                GameObject potResultView = asset.Instantiate() as GameObject;
                if (potResultView == null)
                {
                    return;
                }
                potResultView.name = "HundredJackPotResultView";
                potResultView.transform.parent = uiRoot.transform;
                potResultView.transform.localPosition = UnityEngine.Vector3.zero;
                potResultView.transform.localScale = UnityEngine.Vector3.one;
                PotResultView = potResultView.GetComponent<HundredJackPotResult>();
            }
            GameMainView.HideOtherPanel();
            PotResultView.Show(regionType, OnPrizeUIFinished);
            GameSound.Instance.Play("sound_zfb_kaijiang", 1f);
        }

        public void HidePotResultView()
        {
            // Does nothing when the result view has never been created.
            if (PotResultView == null)
            {
                return;
            }
            PotResultView.Hide();
        }

        public void ShowPotOpenView(HPHitPrizeRegion regionType) 
        {
            
        }

        public void HidePotOpenView()
        {

        }
        private void OnPrizeUIFinished()
        {
            // Once the result display reports it has finished, Event_4211 is broadcast, unless the
            // main view is already gone.
            if (GameMainView == null)
            {
                return;
            }
            for (int i = 0; i < GameMainView.playerHeadView.Length; i++)
            {
                CHPPlayerInfo playerInfo = _hundredModel.GetPlayerByUin(GameMainView.playerHeadView[i]._playerUin);
                if (playerInfo == null)
                {
                    continue;
                }
            }
            Messenger.Broadcast("Event_4211");
        }

        #endregion

        public void OnResetGameInfo()
        {
	        // Unity's boolean test is false for both null and destroyed components, so a view that
	        // was never created is skipped.
	        if (PotInfoView)
	        {
		        PotInfoView.Hide();
	        }
	        if (PotResultView)
	        {
		        PotResultView.Hide();
	        }
        }

        public void ResetGameState()
        {
	        // Both FSM calls are no-ops when no FSM was supplied to Init.
	        if (_fsmSystem)
	        {
		        _fsmSystem.ResetToInit();
	        }
        }

        public void SwitchGameState(HP_GAME_STATE state, bool bRefresh = false)
        {
            if (_fsmSystem)
            {
                _fsmSystem.SwitchState(state, bRefresh);
            }
        }

        #region Expression
        //if no effect. remove it
        private void CheckUinActive()
        {
	        // For each uin that has expression effects, if the model no longer knows that player,
	        // every effect of theirs is ended; effects of players still present are left alone.
	        // Nothing in the loop may add or remove entries of effects, because a Dictionary
	        // enumerator throws after modification.
	        if(ExpressionManager.Instance == null)
            {
                return;
            }
            Dictionary<UInt32, List<UInt32>> effects = ExpressionManager.Instance.GetEffects();
            if(effects == null)
            {
                return;
            }
            Dictionary<UInt32, List<UInt32>>.Enumerator it = effects.GetEnumerator();
            while (it.MoveNext())
            {
                UInt32 playerUin = it.Current.Key;
                CHPPlayerInfo player = _hundredModel.GetPlayerByUin(playerUin);
                if (player == null)
                {
                    List<UInt32> effectList = it.Current.Value;
                    for (int i = 0;i < effectList.Count;i++)
                    {
	                    ExpressionEffect effect = ExpressionManager.Instance.GetEffect(effectList[i]);
                        if (effect == null)
                        {
                            continue;
                        }
                        effect.SetEnd();
                    }
                }
            }
        }
        #endregion

        #region Process message
        /// <summary>
        /// 解析服务器推送
        /// </summary>
        /// <param name="data"></param>
        private void ProcessListData(CNotifyHPGameNotify data)
        {
	        // All pushes are ignored until the model finishes initializing.
	        if (!_hundredModel.HundredInitFinish)
	        {
		        return;
	        }
	        Log.D (ELogTag.Hundred, "ProcessListData GameDataCount:"+_notifyList.Count+", Type:"+ (HP_GAME_NOTIFY)data.bNotifyType);

	        // TableStatus follows the round: 0 wait, 1 countdown, 2 bet start, 3 settle. Wait and
	        // countdown also reset RoundIdx, and wait clears every player except the local one.
	        if (data.bNotifyType == (Byte)(HP_GAME_NOTIFY.NOTIFY_GAME_WAIT)) {
		        _hundredModel.StartTime = data.stDetail.stWaitCountDown.dwStartCountDownTime;
		        _hundredModel.TableStatus = 0;
		        _hundredModel.RoundIdx = 0;
		        _hundredModel.ClearPlayerInfoExceptMe ();
		        SwitchGameState(HP_GAME_STATE.HP_GAME_WAIT);
	        }

	        else if (data.bNotifyType == (Byte)(HP_GAME_NOTIFY.NOTIFY_GAME_COUNTDOWN))
	        {
		        _hundredModel.StartTime = data.stDetail.stGameStartCountDown.dwStartCountDownTime;
		        _hundredModel.TableStatus = 1;
		        _hundredModel.RoundIdx = 0;
		        SwitchGameState(HP_GAME_STATE.HP_GAME_COUNTDOWN);
	        }

	        else if (data.bNotifyType == (byte)(HP_GAME_NOTIFY.NOTIFY_PLAYER_ENTER))
	        {
		        // Seated players are synced before the entering player's info is added, then
		        // Event_4108 carries the new uin to listeners.
		        _hundredModel.SynSitdownPlayers (data.stDetail.stPlayerEnter.bDeskPlayerNum, data.stDetail.stPlayerEnter.DeskUinArray);
		        _hundredModel.AddPlayerInfo (data.stDetail.stPlayerEnter.stEnterUserData);

		        Messenger<uint>.Broadcast("Event_4108",data.stDetail.stPlayerEnter.dwUin);
	        }

	        else if (data.bNotifyType == (byte)(HP_GAME_NOTIFY.NOTIFY_PLAYER_LEAVE))
	        {
		        // When the leaving uin is the local player, the heartbeat registration is dropped
		        // before listeners hear Event_4109.
		        if (data.stDetail.stPlayerLeave.dwUin == GameInfo.Instance().Uin)
		        {
			        GameSvrLogic.Instance().UnRegisterHPUserHeartBeat();
		        }
		        Messenger<CHPPlayerLeave>.Broadcast("Event_4109",data.stDetail.stPlayerLeave);
	        }

	        else if (data.bNotifyType == (Byte)(HP_GAME_NOTIFY.NOTIFY_GAME_START))
	        {
		        // Table data is synced before the state switch, so the bet state starts with the
		        // new round's data.
		        _hundredModel.SyncTableData(data.stDetail.stGameStart.stTableData);
		        _hundredModel.StartTime = data.stDetail.stGameStart.dwStartCountDownTime;
		        _hundredModel.TableStatus = 2;
		        Log.D(ELogTag.Hundred, "ProcessListData GAME_START stTableData.IsAutoXz:{0}", data.stDetail.stGameStart.stTableData.bIsAutoXZ);
		        SwitchGameState(HP_GAME_STATE.HP_GAME_XZ);
		        Messenger.Broadcast("Event_507");
	        }

	        else if (data.bNotifyType == (Byte)(HP_GAME_NOTIFY.NOTIFY_XIAZHU))
	        {
		        CHPPlayerXiaZhuNotify stPlayerXiaZhu = data.stDetail.stPlayerXiaZhu;
		        // Only the local player's notify updates the auto-bet flag. Every bet entry then
		        // updates that player's totals and fires its own HundredPlayerDataChanged, so a
		        // notify with three entries broadcasts three times.
		        if (stPlayerXiaZhu.dwUin == GameInfo.Instance().Uin)
		        {
			        _hundredModel.IsAutoXz = stPlayerXiaZhu.bIsAutoXZ == 1;
			        Messenger.Broadcast("Event_UpdateAutoBet");
		        }
		        for (int i = 0; i < stPlayerXiaZhu.nXZCount;i++ )
		        {
			        CXZPara curXzData = stPlayerXiaZhu.astXZDataArray[i];
			        UpdateXiazhuInfo (curXzData, stPlayerXiaZhu.dwUin);
			        Messenger<uint>.Broadcast("HundredPlayerDataChanged", stPlayerXiaZhu.dwUin, MessengerMode.DONT_REQUIRE_LISTENER);
		        }

		        // tolevel 刷新下注
		        CResponseHPGetXZInfo TopXzPlayerInfo = _hundredModel.GetHpXzInfo();
		        // Each bet is then added into the cached overall bet info by matching player index
		        // and big-or-small; for example, a cached (2, big) of 500 plus a notified (2, big)
		        // of 100 becomes 600. Bets with no matching cached entry are not added, and
		        // nothing is added when no info is cached.
		        for (int i = 0; i < stPlayerXiaZhu.nXZCount; i++)
		        {
			        if (TopXzPlayerInfo == null)
			        {
				        continue;
			        }
			        for (int j = 0; j < TopXzPlayerInfo.nAllXZCount; j++)
			        {
				        if (TopXzPlayerInfo.astAllXZArray[j].nXZPlayerIndex == stPlayerXiaZhu.astXZDataArray[i].nXZPlayerIndex &&
				            TopXzPlayerInfo.astAllXZArray[j].nXZBigOrSmall == stPlayerXiaZhu.astXZDataArray[i].nXZBigOrSmall)
				        {
					        TopXzPlayerInfo.astAllXZArray[j].llXZNum += stPlayerXiaZhu.astXZDataArray[i].llXZNum;
					        break;
				        }
			        }
		        }
		        Messenger<CHPPlayerXiaZhuNotify>.Broadcast("Event_4112", stPlayerXiaZhu);
	        }

	        else if (data.bNotifyType == (Byte)(HP_GAME_NOTIFY.NOTIFY_XIAZHU_END))
	        {
		        Log.D(ELogTag.Hundred, "bNotifyType NOTIFY_XIAZHU_END");
		        // The auto-bet flag is refreshed from the bet-end payload before Event_4113 fires.
		        _hundredModel.IsAutoXz = data.stDetail.stXiaZhuEnd.bIsAutoXZ == 1;
		        Messenger.Broadcast("Event_4113");
	        }

	        else if (data.bNotifyType == (Byte)(HP_GAME_NOTIFY.NOTIFY_GAME_END))
	        {
		        CHPAllCardList allCardList = data.stDetail.stGameEnd.stAllCardArray;
		        Log.D(ELogTag.Hundred,"GAME_END 闲家牌 bPlayerCount:" + allCardList.bPlayerCount);
		        // The card and settlement loops only log; the state change happens once
		        // SyncPlayerWinData has applied the results.
		        for (int i = 0; i < allCardList.bPlayerCount; i++)
		        {
			        PrintCardListLog(allCardList.astPlayerCardArray[i]);	
		        }
		        Log.D(ELogTag.Hundred, "GAME_END 庄家牌 bCardCount:" + allCardList.stZJCardArray.bCardCount);
		        PrintCardListLog(allCardList.stZJCardArray);

		        CHPPlayerResInfo selfPlayerResInfo = data.stDetail.stGameEnd.stPlayerResInfo;
		        Log.D(ELogTag.Hundred, "GAME_END 个人结算信息 dwUin:{0}, llWinCoinNum:{1}, iExp:{2}, nHitPrizeRegionCount:{3}", 
			        selfPlayerResInfo.dwUin, selfPlayerResInfo.llWinCoinNum, selfPlayerResInfo.iExp, selfPlayerResInfo.nHitPrizeRegionCount);
		        for (int i = 0; i < selfPlayerResInfo.nHitPrizeRegionCount; i++)
		        {
			        MyPrizeDataUnit myPrizeData = selfPlayerResInfo.astMyPrizeDataArray[i];
			        Log.D(ELogTag.Hundred, "astMyPrizeDataArray[{0}] nHitPrizeRegion = {1}, iPrizeNum = {2}",
				        i, myPrizeData.nHitPrizeRegion, myPrizeData.llPrizeNum);
		        }

		        for (int i = 0; i < data.stDetail.stGameEnd.iDeskShowPlayerCount; i++)
		        {
			        CHPPlayerResInfo deskShowPlayerResInfo = data.stDetail.stGameEnd.astDeskShowPlayerResArray[i];
			        Log.D(ELogTag.Hundred, "GAME_END 其他人结算信息 dwUin:{0}, llWinCoinNum:{1}, iExp:{2}, nHitPrizeRegionCount:{3}", 
				        deskShowPlayerResInfo.dwUin, deskShowPlayerResInfo.llWinCoinNum, deskShowPlayerResInfo.iExp, deskShowPlayerResInfo.nHitPrizeRegionCount);
			        for(int j = 0; j < deskShowPlayerResInfo.nHitPrizeRegionCount; j++)
			        {
				        MyPrizeDataUnit myPrizeData = deskShowPlayerResInfo.astMyPrizeDataArray[j];
				        Log.D(ELogTag.Hundred, "astMyPrizeDataArray[{0}] nHitPrizeRegion = {1}, iPrizeNum = {2}",
					        j, myPrizeData.nHitPrizeRegion, myPrizeData.llPrizeNum);
			        }
		        }

		        for (int i = 0; i < data.stDetail.stGameEnd.nHitPrizeRegionCount; i++)
		        {
			        HitPrizeTopNData hitPrizeTopNData = data.stDetail.stGameEnd.astHitPrizeDataArray[i];
			        Log.D(ELogTag.Hundred, "astHitPrizeDataArray[{0}], nHitPrizeRegion:{1}, iTopNCount:{2}",
				        i, hitPrizeTopNData.nHitPrizeRegion, hitPrizeTopNData.iTopNCount);
			        for(int j = 0; j < hitPrizeTopNData.iTopNCount; j++)
			        {
				        TopNDataUnit topNDataUnit = hitPrizeTopNData.astTopNData[j];
				        Log.D(ELogTag.Hundred, "astHitPrizeData[{0}], dwUin:{1}, iPrizeNum:{2}, iRankPlace:{3}",
					        j, topNDataUnit.dwUin, topNDataUnit.llPrizeNum, topNDataUnit.iRankPlace);
			        }
		        }

		        // Win data is synced before TableStatus 3 and the settle state, so the settle
		        // state sees final coins.
		        _hundredModel.SyncPlayerWinData(data.stDetail.stGameEnd);
		        _hundredModel.TableStatus = 3;
		        SwitchGameState(HP_GAME_STATE.HP_GAME_SETTLE);
		        Messenger.Broadcast("Event_507");
	        }

	        else if (data.bNotifyType == (Byte)(HP_GAME_NOTIFY.NOTIFY_TABLE_TALK))
	        {
		        // Table talk is forwarded unchanged as Event_4114.
		        Messenger<CHPNotifyTableTalkPara>.Broadcast("Event_4114",data.stDetail.stPlayerTalk);
	        }
        }

        private void UpdateXiazhuInfo(CXZPara curXzData, uint uin)
        {
	        // A bet is merged into the player's entry with the same player index and big-or-small.
	        // bNeedAppend turns true when such an entry was merged, and a new slot is appended
	        // only while it stays false.
	        bool bNeedAppend = false;
	        CHPPlayerInfo curPlayerInfo = _hundredModel.GetPlayerByUin (uin);
	        if (curPlayerInfo != null)
	        {
		        for (int i = 0; i < curPlayerInfo.nXZCount;i++)
		        {
			        if (curPlayerInfo.astXZArray [i].nXZPlayerIndex == curXzData.nXZPlayerIndex &&
			            curPlayerInfo.astXZArray [i].nXZBigOrSmall == curXzData.nXZBigOrSmall)
			        {
				        curPlayerInfo.astXZArray [i].llXZNum += curXzData.llXZNum;
				        bNeedAppend = true;
				        break;
			        }
		        }
		        if (!bNeedAppend) {
			        // Appending writes at the old count; for example, a count of 2 becomes 3 and
			        // slot 2 is filled, so astXZArray needs room for one more entry.
			        curPlayerInfo.nXZCount++;
			        curPlayerInfo.astXZArray [curPlayerInfo.nXZCount - 1].nXZPlayerIndex = curXzData.nXZPlayerIndex;
			        curPlayerInfo.astXZArray [curPlayerInfo.nXZCount - 1].nXZBigOrSmall = curXzData.nXZBigOrSmall;
			        curPlayerInfo.astXZArray [curPlayerInfo.nXZCount - 1].llXZNum = curXzData.llXZNum;
		        }
		        // Coins drop by the bet amount whether the bet was merged or appended; unknown
		        // uins are ignored entirely.
		        curPlayerInfo.llCoinNum -= curXzData.llXZNum;
	        }
        }

        private void PrintCardListLog(CHPCardList cardList)
        {
	        for (int i = 0; i < cardList.bCardCount; i++)
	        {
		        Log.I (ELogTag.Hundred,"CardInfo index:{0} szCard:{1}", i, cardList.szCardCharArray [i]);
	        }
        }
        #endregion

        #region message handler
        internal void OnExpressionClick(int cfgIndex, uint dstUin)
        {
            // Requests are refused for the local player as target, a missing room config, or when
            // the local player is not in the model.
            if (dstUin == GameInfo.Instance().Uin)
            {
                return;
            }
            if (_hundredModel.RoomCfg == null)
            {
                return;
            }
            uint srcUin = GameInfo.Instance().Uin;
            CHPPlayerInfo playerInfo = _hundredModel.GetPlayerByUin(srcUin);
            if (playerInfo == null)
            {
                return;
            }
            TPVPMatchCfg roomCfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_hundredModel.RoomCfg.ID);
            if (roomCfg == null)
            {
                return;
            }
            // Two coin checks apply: coins must cover ExpressionGoldCost, and they must reach ten
            // times TaxGold (for example, TaxGold 50 needs at least 500).
            if (playerInfo.llCoinNum < roomCfg.ExpressionGoldCost)
            {
                MessageManager.GetInstance().Toast("你的金币不足，不能使用魔法表情了哦");
                return;
            }
            if (playerInfo.llCoinNum < roomCfg.TaxGold * 10)
            {
                MessageManager.GetInstance().Toast("再发魔法表情，就不够在本局中玩了哦");
                return;
            }
            // The config id and target are kept until OnChat reports the server result, then
            // consumed by ShowMyChatInfo. The request type 3 matches the TalkType 3 that the
            // display paths require.
            _chatCfgId = cfgIndex;
            _destUin = dstUin;
            GameSvrLogic.Instance().ReqHPUserChat(_hundredModel.RoomId, 3, _chatCfgId, _destUin);
        }

        private void OnHeartBeat(int ping)
        {
	        // The ping reaches the view only when it exists.
	        if (_gameMainView)
	        {
		        _gameMainView.OnHPHeartBeat(ping);
	        }
        }

        private void OnHundredGameDataPush(CNotifyHPGameNotify data)
        {
	        var builder = new LogStringBuilder();
	        builder.AppendFormat(ELogLevel.Debug, "OnHundredGameDataPush Count:{0} Type:{1}", _notifyList.Count, (HP_GAME_NOTIFY)data.bNotifyType);
	        Log.D(ELogTag.Hundred, builder.ToString());

	        // Pushes are only queued here; Update applies them one per call.
	        _notifyList.Add(data);
        }

        public bool GetPlayerPos(UInt32 uin, bool isDestUinLocal, ref Vector2 pos)
        {
            // The Vector2 overload delegates to the Vector3 one and drops z.
            Vector3 v = Vector3.zero;
            bool ret = GetPlayerPos(uin, isDestUinLocal, ref v);
            pos = v;
            return ret;
        }
        public bool GetPlayerPos(UInt32 uin, bool isDestUinLocal, ref Vector3 pos)
        {
            // Returns false only when there is no main view. The seat index is passed to
            // GetHeadPicPos as looked up, chosen by isDestUinLocal between the local-seat and
            // sitting-position lookups.
            if (_gameMainView == null)
            {
                return false;
            }
            //sit down 执行前pos不正确
            Int32 localSeatPos;
            if (isDestUinLocal)
            {
                localSeatPos = _hundredModel.GetLocalSeatByUin(uin);
            }
            else
            {
                localSeatPos = _hundredModel.GetSitPlayerPosByUin(uin);
            }
            pos = _gameMainView.GetHeadPicPos(localSeatPos);
            return true;
        }
        //play expression
        private void DoPlayExpression(TChatCfg chatCfg, UInt32 srcUin, UInt32 dstUin)
        {
            // Both ends use the sitting-position lookup, and playback is skipped when either
            // position cannot be resolved.
            Vector2 srcPos = Vector2.zero;
            if (!GetPlayerPos(srcUin, false, ref srcPos))
            {
                return;
            }
            Vector2 dstPos = Vector2.zero;
            if (!GetPlayerPos(dstUin, false, ref dstPos))
            {
                return;
            }
            // Config Key 303 sets the sixth PlayExpression argument to true.
            bool bFangBao = chatCfg.Key == 303;
            ExpressionManager.Instance.PlayExpression(chatCfg, srcUin, srcPos, dstUin, dstPos, bFangBao, false);
        }

        //当自己收到别人的表情时调用
        internal void ShowExpressionInfo(ChatNotifyData para, GameObject root, Vector3 pos)
        {
            // Talk ids outside 0 to 999 are dropped before any config lookup.
            if (para.nTalkID < 0 || para.nTalkID >= 1000)
            {
                return;
            }

	        TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>((int)para.nTalkID);
	        if (chatCfg == null || chatCfg.TalkType != 3)//魔法表情
	        {
		        return;
	        }
            // Key 399 clears any pending local request and plays nothing.
            if(chatCfg.Key == 399)
            {
                _chatCfgId = 0;
                return;
            }

            // Playback runs first, then the sender's coins are charged and their head refreshed.
            DoPlayExpression(chatCfg, (uint)para.iSrcUin, (uint)para.iDstUin);
            CostExpressionGold((uint)para.iSrcUin, (uint)para.iDstUin);
        }

        //当收到服务器下发的自己发送魔法表情的回包时调用
        internal void ShowMyChatInfo()
        {
            // Runs only while OnExpressionClick has left a positive config id pending.
            if (_chatCfgId <= 0)
            {
                return;
            }

	        TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(_chatCfgId);
	        if (chatCfg == null || chatCfg.TalkType != 3) //魔法表情
	        {
		        return;
	        }
            // This check compares the pending id with 399, whereas ShowExpressionInfo compares the
            // config Key.
            if (_chatCfgId == 399)
            {
                _chatCfgId = 0;
                return;
            }

            // For a send-to-everyone request, the expression plays from the local player to each
            // of the nine heads, skipping empty (uin 0) and self, and the cost is charged once per
            // head. For example, five occupied other heads give five plays and five deductions.
            if (_destUin == _ToAllUin)
            {
                for (int i = 0; i < 9; i++)
                {
                    if (_gameMainView.playerHeadView[i]._playerUin == 0
                        ||_gameMainView.playerHeadView[i]._playerUin == GameInfo.Instance().Uin)
                    {
                        continue;
                    }

                    DoPlayExpression(chatCfg, GameInfo.Instance().Uin, _gameMainView.playerHeadView[i]._playerUin);
                    CostExpressionGold(GameInfo.Instance().Uin, _destUin);
                }
            }
            else
            {
                DoPlayExpression(chatCfg, GameInfo.Instance().Uin, _destUin);
                CostExpressionGold(GameInfo.Instance().Uin, _destUin);
            }
            // Clearing the pending id means a repeated success result without a new click plays
            // nothing.
            _chatCfgId = 0;
        }

        private void OnGetXiaZhuInfo(CResponseHPGetXZInfo para)
        {
            // The bet-info reply is rebroadcast as Event_4118 without being stored.
            Messenger<CResponseHPGetXZInfo>.Broadcast("Event_4118", para);
        }
        private void OnAutoBet(CRspHPOperAutoXZ para)
        {
            // The model's auto-bet flag is updated before the rebroadcast, so listeners read the
            // new value.
            _hundredModel.IsAutoXz = para.bIsAutoXZ == 1;
            Messenger<CRspHPOperAutoXZ>.Broadcast("Event_4303", para);
        }
        private void OnRankInfo(CRspHPOperAutoXZ para)
        {
	        Messenger<CRspHPOperAutoXZ>.Broadcast("Event_4305", para);
        }

        private void OnXiaZhuRsp(CRspHPUserXiaZhuMsgPara para,Int32 result)
        {
            // As with OnAutoBet, the flag is set from the reply before Event_4307 fires with the
            // result code.
            _hundredModel.IsAutoXz = para.bIsAutoXZ == 1;

            Messenger<CRspHPUserXiaZhuMsgPara, int>.Broadcast("Event_4307", para, result);
        }

        private void CostExpressionGold(uint srcUin,uint dstUin)
        {
	        // Charges are skipped when the sender or the game config is unknown.
	        CHPPlayerInfo curPlayerInfo = _hundredModel.GetPlayerByUin (srcUin);
	        if (curPlayerInfo == null) {
		        return;
	        }
	        CHPGameConfig curGameConfig = _hundredModel.GetGameConfigData ();
	        if (curGameConfig == null) {
		        return;
	        }

	        // The deduction is clamped at zero, and the comparison is strict, so coins equal to
	        // the cost also end at 0 (for example, 50 coins and a cost of 50 give 0, and 30 and 50
	        // give 0).
	        if (curPlayerInfo.llCoinNum > curGameConfig.iCostMagicCoin) {
		        curPlayerInfo.llCoinNum -= curGameConfig.iCostMagicCoin;
	        } else {
		        curPlayerInfo.llCoinNum = 0;
	        }
            // The head at the sitting index is refreshed when that index is 0 or more and inside
            // the head array. The head at the local seat index is refreshed when it is above 0 and
            // inside the array.
            Int32 localSeatPos = _hundredModel.GetSitPlayerPosByUin(curPlayerInfo.dwUin);
            if (localSeatPos >= 0 && localSeatPos < _gameMainView.playerHeadView.Length)
            {
                _gameMainView.playerHeadView[localSeatPos].RefreshPlayerMoney(curPlayerInfo.llCoinNum);
            }
            localSeatPos = _hundredModel.GetLocalSeatByUin(curPlayerInfo.dwUin);
            if (localSeatPos > 0 && localSeatPos < _gameMainView.playerHeadView.Length)
            {
                _gameMainView.playerHeadView[localSeatPos].RefreshPlayerMoney(curPlayerInfo.llCoinNum);
            }
        }

        private void OnChat(int result)
        {
            // A non-zero result shows its number as a toast and leaves the pending request set,
            // and a zero result plays the pending expression.
            if (result != 0)
            {
                MessageManager.GetInstance().Toast("#" + result);
                return;
            }
	        ShowMyChatInfo();
        }
        #endregion

    }
}
