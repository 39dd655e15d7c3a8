/*
 * Builds and drives the backpack panel. Initialize loads the prefab once, instantiates it under
 * "UI Root", wires four tab buttons plus the back, market and help buttons, and creates the item
 * panel, whose operations are routed through OnUseItem. ShowPanel or a tab click selects a tab and
 * restyles every tab's sprite names; only tab 1 shows items and sets the empty marker. Operations
 * not handled here are forwarded through OpsSignal, and closing dispatches closeSignal and then
 * removes the GlobalObject entry. Initialize must run before the other public methods, because
 * they use _tabButtons and _itemPanel.
 */
namespace pocket.tencent.com {
	using Apollo;
	using LuaInterface;
	using Pocket;
	using strange.extensions.mediation.impl;
	using strange.extensions.signal.impl;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	internal class BackpackUI : View {
		public const string BUY = "buy";
		public const string EQUIP = "equip item";
		public const string GO_CUE_LIST = "go to cue list";
		public const string GO_SHARE = "go share";
		public const string GO_SKIP = "go skip";
		private const int LENGTH = 4;
		public const string SHOW_ATTR = "show cue attribute";
		public const string SHOW_BACKPACK = "show backpackUI";
		public const string SHOW_DETAIL = "show detail";
		public const string SYNTH_ITEM = "synth item";
		public const int TAB_CUE = 2;
		public const int TAB_DESKTOP = 3;
		public const int TAB_FRAGMENT = 4;
		public const int TAB_ITEM = 1;
		public const string USE_ITEM = "use item";

		/// <summary>
		/// Stays -1 until a tab is chosen; UpdateItemPanel and UpdateTab act only while it equals
		/// 1.
		/// </summary>
		private int _currentTabIndex = -1;
		private UnityEngine.GameObject _goBackBtn;
		/// <summary>
		/// Set by ShowPanel; together with WhoCreateIt "MarketUI", it makes the back button reopen
		/// MarketUI.
		/// </summary>
		private bool _isBackToMarketUI;
		private BackpackItemPanel _itemPanel;
		private UnityEngine.GameObject _mainPanel;
		private OpenGiftPanel _openGiftPanel;
		private UnityEngine.GameObject _noDesk;
		private UnityEngine.GameObject _noFrag;
		private UnityEngine.GameObject _noItem;
		private Asset _prefab;
		private List<UnityEngine.GameObject> _tabButtons = new List<UnityEngine.GameObject>();
		public Signal closeSignal = new Signal();

		/// <summary>
		/// Compared with "UserProfileUI" and "MarketUI" in OnBackClick, and copied to GameInfo
		/// before showing cue attributes.
		/// </summary>
		public string WhoCreateIt = string.Empty;

		public Signal<int, int, int> ShowAttriSignal = new Signal<int, int, int>();
		public Signal<string, int, int> OpsSignal = new Signal<string, int, int>();

		public BackpackUI() {
		}

		public void Destroy() {
			if (this._mainPanel != null) {
				UnityEngine.Object.Destroy(this._mainPanel);
				this._mainPanel = null;
			}
			AssetManager.GetInstance().DisposeAsset(this._prefab);
			// Depth is broadcast back to false only when neither MarketMainPanel nor
			// CueAttributeUI is found, so an open market or cue attribute panel keeps the state
			// raised in Initialize.
			if (((UnityEngine.GameObject.Find("UI Root/MarketMainPanel") == null) && (UnityEngine.GameObject.Find("UI Root/CueAttributeUI") == null)) && (this._broadcastChangeDepthSignal != null)) {
				this._broadcastChangeDepthSignal.Dispatch(false);
			}
		}

		private void Hide() {
			this._itemPanel.Hide();
			// Removes the GlobalObject/BackpackUI object, if there is one, after hiding the item
			// panel.
			UnityEngine.GameObject target = UnityEngine.GameObject.Find("GlobalObject/BackpackUI");
			if (target != null) {
				UnityEngine.Object.Destroy(target);
				target = null;
			}
		}

		public void Initialize() {
			UnityEngine.GameObject obj3 = UnityEngine.GameObject.Find("UI Root");
			// The asset is loaded once and reused if Initialize runs again.
			if (this._prefab == null) {
				this._prefab = AssetManager.GetInstance().LoadAsset("BackpacketPanel", eAssetType.UIPrefab, null);
			}
			// If the asset or its value is missing, nothing below runs and the panel fields stay
			// null.
			if ((this._prefab != null) && (this._prefab.Value != null)) {
				this._mainPanel = this._prefab.Instantiate() as UnityEngine.GameObject;
				if (this._mainPanel != null) {
					this._mainPanel.transform.parent = obj3.transform;
					this._mainPanel.transform.localPosition = UnityEngine.Vector3.zero;
					this._mainPanel.transform.localScale = UnityEngine.Vector3.one;
					this._mainPanel.name = "BackpacketPanel";
					this._noItem = this._mainPanel.transform.Find("noItem").gameObject;
					this._noFrag = this._mainPanel.transform.Find("noFrag").gameObject;
					this._noDesk = this._mainPanel.transform.Find("noDesk").gameObject;
					for (int i = 0; i < 4; i++) {
						// Buttons are found as Button_1 to Button_4, so list index i holds tab
						// i+1; OnTabClick reads the tab number back from the name's last
						// character.
						UnityEngine.GameObject item = this._mainPanel.transform.Find("Tab Component/Button_" + (i + 1)).gameObject;
						this._tabButtons.Add(item);
						UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.OnTabClick);
					}
					this._goBackBtn = this._mainPanel.transform.Find("Back Button").gameObject;
					UIEventListener.Get(this._goBackBtn).onClick = new UIEventListener.VoidDelegate(this.OnBackClick);
					UIEventListener.Get(this._mainPanel.transform.Find("Goto Market Button").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnGoMarketClick);
					UIEventListener.Get(this._mainPanel.transform.Find("Help Button").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnHelpClick);
					this._itemPanel = new BackpackItemPanel();
					this._itemPanel.OpsSignal.AddListener(new Action<string, int, int>(this.OnUseItem));
					if (this._broadcastChangeDepthSignal != null) {
						this._broadcastChangeDepthSignal.Dispatch(true);
					}
				}
			}
		}

		private void OnBackClick(UnityEngine.GameObject obj) {
			GameSound.Instance.Play("CommonBack.wav", 1f, false, SoundType.Type_Sound, false, false);
			// A profile opener sends "Show Profile"; a market opener after ShowPanel recreates
			// MarketUI if it is absent; any other opener only restores home. In every case
			// closeSignal fires before Hide.
			if (this.WhoCreateIt == "UserProfileUI") {
				this.OpsSignal.Dispatch("Show Profile", 0, 0);
				this.ToggleHomeInvisible(true);
			}
			else if ((this.WhoCreateIt == "MarketUI") && this._isBackToMarketUI) {
				Transform transform = UnityEngine.GameObject.Find("GlobalObject").transform;
				if (transform.Find("MarketUI") == null) {
					new UnityEngine.GameObject { name = "MarketUI", transform = { parent = transform } }.AddComponent<MarketUI>();
				}
				GameSound.Instance.Play("DialogSwitch.wav", 1f, false, SoundType.Type_Sound, false, false);
			}
			else {
				this.ToggleHomeInvisible(true);
			}
			this.closeSignal.Dispatch();
			this.Hide();
		}

		private void OnGoMarketClick(UnityEngine.GameObject obj) {
			GameSound.Instance.Play("DialogSwitch.wav", 1f, false, SoundType.Type_Sound, false, false);
			Transform transform = UnityEngine.GameObject.Find("GlobalObject").transform;
			// MarketUI is created only when GlobalObject has no child of that name, so repeated
			// clicks make no duplicate.
			if (transform.Find("MarketUI") == null) {
				new UnityEngine.GameObject { name = "MarketUI", transform = { parent = transform } }.AddComponent<MarketUI>();
			}
			this.Hide();
		}

		private void OnHelpClick(UnityEngine.GameObject button) {
			string url = "https://help.example/touch/scene_faq.html?scene_id=kf898";
			IApolloCommonService service = IApollo.Instance.GetService(8) as IApolloCommonService;
			service.OpenUrl(url);
		}

		public void OnBuySuccess() {
			new CommonTip().ShowLightTip(ConfigManager.GetInstance().GetLanguage("#00310", new object[0]));
			GameSound.Instance.Play("BuySuccess", 1f, false, SoundType.Type_Sound, false, false);
		}

		private void OnTabClick(UnityEngine.GameObject obj) {
			GameSound.Instance.Play("CommonSelect.wav", 1f, false, SoundType.Type_Sound, false, false);
			// The tab number is the name's last character: "Button_3" gives 3. This works only for
			// single-digit suffixes.
			this._currentTabIndex = Convert.ToInt32(obj.name.Substring(obj.name.Length - 1, 1));
			for (int i = 0; i < 4; i++) {
				UISprite component = this._tabButtons[i].transform.Find("Sprite").gameObject.GetComponent<UISprite>();
				string spriteName = component.spriteName;
				// Sprite names end in a state digit. The selected tab's sprite gets "1" and its
				// label gets "2", and other tabs get the reverse; for example, a sprite name
				// ending in 2 on the newly selected tab ends in 1 afterwards.
				component.spriteName = spriteName.Substring(0, spriteName.Length - 1) + (((i + 1) == this._currentTabIndex) ? "1" : "2");
				UISprite sprite2 = this._tabButtons[i].transform.Find("Label").gameObject.GetComponent<UISprite>();
				spriteName = sprite2.spriteName;
				sprite2.spriteName = spriteName.Substring(0, spriteName.Length - 1) + (((i + 1) == this._currentTabIndex) ? "2" : "1");
			}
			// Cancels the timer registered as "BubbleTip" before the tab content changes.
			GameTimer.GetInstance().UnRegister("BubbleTip");
			this._itemPanel.Hide();
			// Only tab 1 has a case; other tabs leave the item panel hidden and the empty markers
			// unchanged.
			switch (this._currentTabIndex) {
				case 1:
					this._itemPanel.Show(this._currentTabIndex);
					// The "noItem" marker appears only when the item panel reports zero items.
					if (this._itemPanel.GetItemQuantity() > 0) {
						this.SetItemFragDeskVisiable(false, false, false);
						break;
					}
					this.SetItemFragDeskVisiable(true, false, false);
					break;
			}
		}

		private void OnUseItem(string type, int itemID, int count) {
			// Records the opener, closes the backpack, and then asks for the attribute view with
			// the item ID and count.
			if (type == "show cue attribute") {
				GameInfo.Instance().whoCreateBackpack = this.WhoCreateIt;
				this.closeSignal.Dispatch();
				this.Hide();
				this.ShowAttriSignal.Dispatch(itemID, count, 0);
			}
			else if (type == "go to cue list") {
				// Index 1 holds Button_2, which is tab 2 (TAB_CUE).
				this.OnTabClick(this._tabButtons[1]);
			}
			else if ((type == "use item") && (IDUtil.GetItemTypeByID(itemID) == 11)) {
				if (this._openGiftPanel == null) {
					this._openGiftPanel = new OpenGiftPanel(this._mainPanel.transform);
				}
				this._openGiftPanel.Show(itemID, DataReader.GetInstance().GetStoreItemByID(itemID).iCount);
			}
			else {
				// All remaining operations go to the mediator unchanged.
				this.OpsSignal.Dispatch(type, itemID, count);
			}
		}

		public void ShowPanel(int tabIndex, List<CItemStoreElement> cueList) {
			this._isBackToMarketUI = true;
			// A negative index is treated as its absolute value, so -2 selects tab 2.
			if (tabIndex < 0) {
				tabIndex *= -1;
			}
			this._currentTabIndex = tabIndex;
			for (int i = 0; i < 4; i++) {
				UISprite component = this._tabButtons[i].transform.Find("Sprite").gameObject.GetComponent<UISprite>();
				string spriteName = component.spriteName;
				component.spriteName = spriteName.Substring(0, spriteName.Length - 1) + (((i + 1) == this._currentTabIndex) ? "1" : "2");
				UISprite sprite2 = this._tabButtons[i].transform.Find("Label").gameObject.GetComponent<UISprite>();
				spriteName = sprite2.spriteName;
				sprite2.spriteName = spriteName.Substring(0, spriteName.Length - 1) + (((i + 1) == this._currentTabIndex) ? "2" : "1");
			}
			this._itemPanel.Hide();
			switch (this._currentTabIndex) {
				case 1:
					this._itemPanel.Show(this._currentTabIndex);
					if (this._itemPanel.GetItemQuantity() > 0) {
						this.SetItemFragDeskVisiable(false, false, false);
						break;
					}
					this.SetItemFragDeskVisiable(true, false, false);
					break;
			}
			this.ToggleHomeInvisible(false);
		}

		/// <summary>
		/// Each flag sets one of the "noItem", "noFrag" or "noDesk" marker objects active or
		/// inactive.
		/// </summary>
		private void SetItemFragDeskVisiable(bool item, bool frag, bool desk) {
			this._noItem.SetActive(item);
			this._noFrag.SetActive(frag);
			this._noDesk.SetActive(desk);
		}

		private void ToggleHomeInvisible(bool visible) {
		}

		public void UpdateItemList() {
		}

		public void UpdateItemPanel() {
			if (this._currentTabIndex == 1) {
				this._itemPanel.SetItemList(this._currentTabIndex);
			}
		}

		public void UpdateTab() {
			if (this._currentTabIndex == 1) {
				this._itemPanel.SetItemList(this._currentTabIndex);
			}
		}

		[Inject]
		public BroadcastChangeDepthSignal _broadcastChangeDepthSignal { get; set; }
	}
}
