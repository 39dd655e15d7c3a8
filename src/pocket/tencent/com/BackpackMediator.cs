/*
 * Connects the backpack view to game-wide signals and the server logic. On registration it
 * initializes the view and subscribes to item-use responses, show requests, buy responses and
 * gift-opening messages; on removal it unsubscribes the same handlers and destroys the view.
 * Incoming responses refresh parts of the view. Operations raised by the view become outgoing
 * signals or a server item-use request. Closing the view dispatches a UI close signal with the
 * value 3.
 */
namespace pocket.tencent.com {
	using LuaInterface;
	using Pocket;
	using strange.extensions.mediation.impl;
	using System;
	using System.Collections.Generic;

	internal class BackpackMediator : Mediator {
		public BackpackMediator() {
		}

		public override void OnRegister() {
			Messenger<List<CPrizeItem>>.AddListener("Event17", new Callback<List<CPrizeItem>>(this.OnOpenGift));
			this.View.Initialize();
			this.UseItemRspSignal.AddListener(new Action<int>(this.OnUseResponse));
			this.ShowBackpackSignal.AddListener(new Action<int>(this.OnShowPanel));
			this.BuyRspSignal.AddListener(new Action<CRspBuyItem>(this.OnBuyReturn));
			this.View.OpsSignal.AddListener(new Action<string, int, int>(this.OnViewOpsSignal));
			this.View.closeSignal.AddListener(new Action(this.OnViewClose));
		}

		public override void OnRemove() {
			// The removals build new delegates from the same instance methods; C# delegate
			// equality compares target and method, so they match the ones added in OnRegister.
			Messenger<List<CPrizeItem>>.RemoveListener("Event17", new Callback<List<CPrizeItem>>(this.OnOpenGift));
			this.UseItemRspSignal.RemoveListener(new Action<int>(this.OnUseResponse));
			this.ShowBackpackSignal.RemoveListener(new Action<int>(this.OnShowPanel));
			this.BuyRspSignal.RemoveListener(new Action<CRspBuyItem>(this.OnBuyReturn));
			this.View.OpsSignal.RemoveListener(new Action<string, int, int>(this.OnViewOpsSignal));
			this.View.closeSignal.RemoveListener(new Action(this.OnViewClose));
			this.View.Destroy();
		}

		private void OnBuyReturn(CRspBuyItem response) {
			new CommonTip().ShowLightTip(ConfigManager.GetInstance().GetLanguage("#00310", new object[0]));
			// A null response or a nonzero iResult leaves the view as it is; the tip above is
			// shown either way.
			if ((response != null) && (response.iResult == 0)) {
				// Items of type 1 refresh the item list, and any other type refreshes the current
				// tab, which only reloads while tab 1 is active.
				if (IDUtil.GetItemTypeByID(response.iItemID) == 1) {
					this.View.UpdateItemList();
				}
				else {
					this.View.UpdateTab();
				}
			}
		}

		private void OnOpenGift(List<CPrizeItem> itemList) {
			this.View.UpdateItemPanel();
		}

		private void OnShowPanel(int tabID) {
			// The list passed in is always the type-1 items, whatever tabID is.
			this.View.ShowPanel(tabID, this.ItemModel.GetItemsByType(1));
		}

		private void OnUseResponse(int id) {
			// Type-1 items do not trigger a reload here; every other type reloads the current tab.
			if (IDUtil.GetItemTypeByID(id) != 1) {
				this.View.UpdateTab();
			}
		}

		private void OnViewClose() {
			this.uiCloseSignal.Dispatch(3);
		}

		/// <summary>
		/// The type strings match BackpackUI's constants, plus "Show Profile", which the view's
		/// back button sends. A null or unrecognised type does nothing.
		/// </summary>
		private void OnViewOpsSignal(string type, int itemID, int count) {
			string str = type;
			if (str != null) {
				if (!(str == "use item")) {
					if (str == "go skip") {
						// For "go skip" the itemID argument carries an ActivityEntryGotoType
						// value, not an item ID.
						this.QuestSkipSignal.Dispatch((ActivityEntryGotoType)itemID);
						return;
					}
					if (str == "Show Profile") {
						this.ShowUserProfileSignal.Dispatch(GameInfo.Instance().Uin);
						return;
					}
					if (str == "buy") {
						this.BuyItemSignal.Dispatch(itemID, true, string.Empty);
						return;
					}
					if (str == "go share") {
						ShareUIInfo info1 = new ShareUIInfo();
						info1.CueId = itemID;
						// For "go share" the count argument is reused as the cue duration.
						info1.CueDuration = count;
						info1.Scene = ShareUIInfo.ShareScene.COMPOSE_CUE;
						this.SharePhotoUISignal.Dispatch(info1);
					}
				}
				else {
					// A single use is wrapped in a one-element cost list; for example, itemID 5
					// with count 2 becomes one entry {5, 2}.
					List<CostItemInfo> itemList = new List<CostItemInfo>();
					CostItemInfo item = new CostItemInfo();
					item.iItemID = itemID;
					item.iItemCnt = count;
					itemList.Add(item);
					GameSvrLogic.Instance().UseItem(GameInfo.Instance().Uin, itemList, 0, null);
				}
			}
		}

		[Inject]
		public IItemModel ItemModel { get; set; }
		[Inject]
		public BackpackUI View { get; set; }
		[Inject]
		public UseItemRspSignal UseItemRspSignal { get; set; }
		[Inject]
		public ShowMarketSignal ShowMarketSignal { get; set; }
		[Inject]
		public ShowUserProfileSignal ShowUserProfileSignal { get; set; }
		[Inject]
		public ShowBackpackSignal ShowBackpackSignal { get; set; }
		[Inject]
		public QuesSkiptSignal QuestSkipSignal { get; set; }
		[Inject]
		public BuyItemSignal BuyItemSignal { get; set; }
		[Inject]
		public BuyRspSignal BuyRspSignal { get; set; }
		[Inject]
		public SharePhotoUISignal SharePhotoUISignal { get; set; }
		[Inject]
		public UICloseSignal uiCloseSignal { get; set; }
	}
}
