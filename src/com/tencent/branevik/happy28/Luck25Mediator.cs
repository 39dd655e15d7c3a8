/*
 * Connects the Luck25 room view to application signals. On registration it initializes the view
 * with the item model and subscribes to view, quest, player-data, player-broken and heartbeat
 * signals; on removal it unsubscribes the same handlers before tearing the view down. Requests
 * from the view become task-panel, profile and quick-gold dispatches, and incoming game events are
 * forwarded to the view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

using strange.extensions.signal.impl;
using pocket.tencent.com;
using DG.Tweening;
using Pocket;

namespace com.tencent.branevik.happy28
{
	public class Luck25Mediator : Mediator 
	{
		[Inject]
		public IItemModel ItemModel{get;set;}

		[Inject]
		public ILuck25Model luck25Model{get;set;}

		[Inject]
		public Luck25InfoUI View { get; set; }

		[Inject]
		public OpenTaskSignal OpenTaskSignal { get; set; }

		[Inject]
		public TaskSignal QuestSignal { get; set; }

		[Inject]
		public TFHeartBeatSignal HeartBeatSignal { get; set; }

		[Inject]
		public ShowUserProfileSignal ShowUserProfileSignal { get; set; }

		[Inject]
		public FastBuyGoldSignal FastBuyGold{get;set;}

		[Inject]
		public UpdatePlayerDataSignal PlayerDataChange { get; set; }

		[Inject]
		public PlayerBrokenSignal PlayerBroken { get; set; }

		public override void OnRegister()
		{
			// Initialize runs before any listener is added, so the view's main panel exists before
			// forwarded events can reach it.
			View.Initialize(ItemModel);
			View.OpsSignal.AddListener(OnViewSignal);
			View.FastBuyGold.AddListener(OpenFastBuyGoldPanel);
			QuestSignal.AddListener(OnUpdateMissionCompleteSign);
			PlayerDataChange.AddListener(OnPlayerDataChange);
			PlayerBroken.AddListener(OnPlayerBroken);
			HeartBeatSignal.AddListener(OnTFHeartBeat);
		}

		public override void OnRemove()
		{
			View.OpsSignal.RemoveListener(OnViewSignal);
			View.FastBuyGold.RemoveListener(OpenFastBuyGoldPanel);
			QuestSignal.RemoveListener(OnUpdateMissionCompleteSign);
			PlayerDataChange.RemoveListener(OnPlayerDataChange);
			PlayerBroken.RemoveListener(OnPlayerBroken);
			HeartBeatSignal.RemoveListener(OnTFHeartBeat);
			// Listeners are removed first so no signal reaches the view while it is being torn
			// down.
			View.Destory();
		}

		private void OnViewSignal(string ops)
		{
			if(ops.Equals("open task ui"))
			{
				// The room config ID is cast straight to TaskSceneType, so this needs
				// luck25Model.RoomCfg to have been set through RoomId; the task type sent is
				// always DAILY.
				OpenTaskSignal.Dispatch(TaskTypeEnum.DAILY,(TaskSceneType)luck25Model.RoomCfg.ID);
			}

			if(ops.Equals("Show Profile")){
				ShowUserProfileSignal.Dispatch(GameInfo.Instance().Uin);
			}
		}

		private void OnUpdateMissionCompleteSign(string cmd, object parm)
		{
			if(View != null)
			{
				View.UpdateTaskState();
			}
		}

		private void OpenFastBuyGoldPanel(int exchangeId)
		{
			// The callback is empty, so whether the purchase was confirmed changes nothing here.
			FastBuyGold.Dispatch(exchangeId,(bool bConfirm)=>{

			});
		}

		private void OnPlayerDataChange(CNotifyPlayerDataChange data)
		{
			if(data != null && View != null)
			{
				View.OnPlayerDataChange(data);
			}
		}

		private void OnPlayerBroken()
		{
			if(View != null)
			{
				View.OnPlayerBroken();
			}
		}

		private void OnTFHeartBeat(int ping)
		{
			if(View)
			{
				View.OnTFHeartBeat(ping);
			}
		}
	}
}
