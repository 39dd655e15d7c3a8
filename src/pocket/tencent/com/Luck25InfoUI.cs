/*
 * Builds and drives the Luck25 main panel. Initialize loads its prefab under "UI Root", wires the
 * panel's signals, adds room broadcast and online-reward objects under "GlobalObject", marks the
 * model ready and dispatches LockAllRoom with false. Events from the panel are relayed outward:
 * round-quest commands are renamed for RoundQuestSignal, "open task ui" is re-sent on OpsSignal
 * for the mediator, and profile clicks play a sound and dispatch the uin. Calls from the mediator
 * reach the panel only while it exists, and Destory undoes the subscriptions, clears the panel
 * reference and the ready flag, and removes the created objects.
 */
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using Pocket;

namespace pocket.tencent.com
{
	public class Luck25InfoUI : View
	{
		public const string NAME = "LUCK25UI";
		private Luck25GameMainView luck25MainView;
		private GameObject _BroadcastUI;
		private GameObject _ActOnlineUI;
		[Inject]
		public ILuck25Model luck25Model { get; set; }
		[Inject]
		public ShowGameProfileSignal ShowGameProfileSignal { get; set; }
		[Inject]
		public RoundQuestSignal RoundQuestSignal { get; set; }
		[Inject]
		public global::com.tencent.branevik.happy28.LockAllRoomSignal LockAllRoom { get; set; }
		public Signal<string> OpsSignal = new Signal<string>();
		public Signal<int> FastBuyGold = new Signal<int>();
		public void Initialize(IItemModel model)
		{
			GameObject uiRoot = GameObject.Find("UI Root");
			Asset asset = AssetManager.GetInstance().LoadAsset("Luck25GameMainView", eAssetType.UIPrefab, null);
			// If the prefab cannot be loaded nothing else is set up: the panel reference stays
			// null, so the forwarding methods below do nothing and Luck25InitFinish is not set.
			if (asset == null || asset.Value == null)
			{
				return;
			}
			GameObject globalObj = GameObject.Find("GlobalObject");
			GameObject mainView = asset.Instantiate() as GameObject;
			mainView.transform.parent = uiRoot.transform;
			mainView.transform.localPosition = Vector3.zero;
			mainView.transform.localScale = Vector3.one;

			luck25MainView = mainView.GetComponent<Luck25GameMainView>();

			// The panel's quest button is handed to RoundQuestSignal before the panel is shown.
			RoundQuestSignal.Dispatch("CMD_INIT_ROUND_QUEST_ICON_BUTTON", luck25MainView.btn_roundQuest);
			luck25MainView.RoundQuestSingal.AddListener(OnRoundQuestSingal);

			luck25MainView.ShowGameMainView();
			luck25MainView._itemModel=model;
			//Broadcast
			if(globalObj!=null)
			{
				// Both the mode change and the new BroadcastUI object depend on GlobalObject
				// existing; the object is kept in _BroadcastUI so Destory can remove it.
				BroadcastInfo.Instance().broadcastMode=2;//room
				_BroadcastUI = new GameObject();
				_BroadcastUI.name="BroadcastUI";
				_BroadcastUI.AddComponent<BroadcastUI>();
				_BroadcastUI.transform.parent=globalObj.transform;
			}

			luck25Model.Luck25InitFinish = true;

			luck25MainView.opsSignal.AddListener(this.OnMainViewSignal);
			luck25MainView.userProfileSignal.AddListener(this.OnUserProfileSignal);
			// Relays the exchange id to this view's FastBuyGold, which the mediator turns into a
			// FastBuyGold dispatch.
			luck25MainView.FastBuyGold.AddListener((int id)=>
			{
				FastBuyGold.Dispatch(id);
			});

			//have to hide this fucking ui
			if(globalObj!=null){
				Transform tf = globalObj.transform.Find("ActOnlineRewardBoxUI");
				// Any reward box already under GlobalObject is destroyed before a fresh one is
				// added, and the new one is kept in _ActOnlineUI so Destory removes it.
				if(tf)GameObject.Destroy(tf.gameObject);

				_ActOnlineUI = new GameObject();
				_ActOnlineUI.name = "ActOnlineRewardBoxUI";
				_ActOnlineUI.transform.parent=globalObj.transform;
				_ActOnlineUI.AddComponent<ActOnlineRewardBoxUI>();
			}
			ActOnlineRewardBoxUI.instacne.OpenUI(ActOnlineRewardBoxUI.ORBSceneType.LUCK28_ROOM);
			LockAllRoom.Dispatch(false);
		}

		public void Destory()
		{
			luck25MainView.RoundQuestSingal.RemoveListener(OnRoundQuestSingal);

			luck25MainView.opsSignal.RemoveListener(this.OnMainViewSignal);
			luck25MainView.userProfileSignal.RemoveListener(this.OnUserProfileSignal);

			luck25MainView = null;
			// Clearing the flag pairs with setting it in Initialize, so the model reports the
			// panel as not ready after teardown.
			luck25Model.Luck25InitFinish = false;
			if(_BroadcastUI){
				GameObject.Destroy(_BroadcastUI);
			}
			if(_ActOnlineUI){
				GameObject.Destroy(_ActOnlineUI);
			}
		}
		#region listen view stuff

		public const string QUEST_SINGAL_CMD_COUNT_DOWN_ROUND_QUEST = "QUEST_SINGAL_CMD_COUNT_DOWN_ROUND_QUEST";
		public const string QUEST_SINGAL_CMD_GAME_START_ROUND_QUEST = "QUEST_SINGAL_CMD_GAME_START_ROUND_QUEST";
		public const string QUEST_SINGAL_CMD_GAME_END_ROUND_QUEST = "QUEST_SINGAL_CMD_GAME_END_ROUND_QUEST";

		/// <summary>
		/// Each of the three panel commands maps to one RoundQuestSignal command with the same
		/// parameter; any other command is ignored.
		/// </summary>
		private void OnRoundQuestSingal(string cmd, object parm)
		{
			if (cmd == QUEST_SINGAL_CMD_COUNT_DOWN_ROUND_QUEST)
			{
				RoundQuestSignal.Dispatch("CMD_ROUND_TIME_COUNT_QUEST",parm);
			}
			else if (cmd == QUEST_SINGAL_CMD_GAME_START_ROUND_QUEST)
			{
				RoundQuestSignal.Dispatch("CMD_GAME_START_QUEST",parm);
			}
			else if (cmd == QUEST_SINGAL_CMD_GAME_END_ROUND_QUEST)
			{
				RoundQuestSignal.Dispatch("CMD_GET_REWARD",parm);
			}
		}

	 	private void OnMainViewSignal(string ops)
		{
			// Only this command is relayed; the mediator's OnViewSignal then opens the daily task
			// panel.
			if(ops.Equals("open task ui"))
			{
				OpsSignal.Dispatch("open task ui");  // open task ui
			}
		}

		private void OnUserProfileSignal(string ops, uint uin)
		{
			GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false, SoundType.Type_Sound, false, false);
			ShowGameProfileSignal.Dispatch(uin);
		}
		#endregion
		#region view manipulate

		public void UpdateTaskState()
		{
			if(luck25MainView != null)
			{
				luck25MainView.UpdateTaskState();
			}
		}

		public void OnPlayerDataChange(CNotifyPlayerDataChange data)
		{
			if(luck25MainView != null)
			{
				EnumNotifyDataType type = (EnumNotifyDataType)data.nType;
				// Only gold changes reach the panel; other notification types are dropped.
				if (type == EnumNotifyDataType.NOTIFY_DATA_TYPE_GOLD)
				{
					luck25MainView.OnPlayerGoldChange();
				}
			}
		}

		public void OnPlayerBroken()
		{
			if(luck25MainView != null)
			{
				luck25MainView.OnPlayerBroken();
			}
		}

		public void OnTFHeartBeat(int ping)
		{
			if(luck25MainView != null)
			{
				luck25MainView.OnTFHeartBeat(ping);
			}
		}
		#endregion
	}
}
