/*
 * Builds the market screen. Initialize instantiates the main panel under "UI Root" and wires the
 * tab, back, currency and help buttons. It also creates a ShopItemListPanel from the data table's
 * item and quota lists and forwards that panel's signals out through BuySignal and
 * RechargeOpsSignal. The panel is built hidden with tab 1 selected, and ShowTargetTab makes it
 * visible. Choosing a tab restyles the buttons, refreshes the list and marks that tab's tip as
 * read; for tab 1 it also recomputes week- and month-card visibility. Back dispatches BackSignal
 * and hides the view, while Destroy frees the panel object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class MarketUI : View
	{
		/// <summary>
		/// Keys into the Hashtable given to Initialize and UpdateSubViewCount; GOLD must hold a
		/// boxed long and DIAMOND a boxed int, or the unboxing casts throw.
		/// </summary>
		public const string QUOTALIST = "quotalist";
        public const string PROPLIST = "propList";
		public const string GOLD = "gold info";
		public const string DIAMOND = "diamond info";
        /// <summary>
        /// Number of tabs; tab numbers here run 1 to LENGTH, and arrays are indexed with tab - 1.
        /// </summary>
        const int LENGTH = 2;

		private GameObject _root;
		private GameObject _mainPanel;

		private ShopItemListPanel _shopItemListPanel;

		public Signal<string> OpsSignal = new Signal<string> ();
		public Signal<int> BuySignal = new Signal<int> ();
		public Signal<string,int> RechargeOpsSignal = new Signal<string,int>();

		public Signal BackSignal = new Signal ();

		private UILabel _goldLabel;
		private UILabel _diamondLabel;

		private GameObject[] _readIconArray = new GameObject[4];
		private GameObject _helpButton;
		private List<GameObject> _tabButtons = new List<GameObject> ();
		private int _currentTabIndex = -1;

		[Inject]
		public BroadcastChangeDepthSignal _broadcastChangeDepthSignal { get; set;}
        [Inject]
        public IQuestModel QuestModel { get; set; }
		public void Initialize (Hashtable data)
		{
			_root = GameObject.Find ("UI Root");
			Asset asset = AssetManager.GetInstance ().LoadAsset ("MarketMainPanel", eAssetType.UIPrefab);
			if (asset == null || asset.Value == null) {
				return ;
			}
			_mainPanel = asset.Instantiate() as GameObject;
			_mainPanel.transform.parent = _root.transform;
			_mainPanel.transform.localScale = Vector3.one;
			_mainPanel.transform.localPosition = Vector3.zero;
			_mainPanel.name = "MarketMainPanel";

			_goldLabel = _mainPanel.transform.Find ("GoldInfo/GoldNum").gameObject.GetComponent<UILabel> ();
			_diamondLabel = _mainPanel.transform.Find ("DiamondInfo/DiamondNum").gameObject.GetComponent<UILabel> ();
			OnUpdateDiamondInfo ((long)data[GOLD], (int)data[DIAMOND]);
            // tabs
            for (int i = 0; i < LENGTH; i++)
            {
				// Buttons are found as Button_1 and Button_2; OnTabClick reads the tab number back
				// from the last character of the name.
				GameObject button = _mainPanel.transform.Find ("Tab Component/Button_" + (i + 1)).gameObject;
				_tabButtons.Add (button);
				UIEventListener.Get (button).onClick = OnTabClick;
				_readIconArray[i] = button.transform.Find("ReadIcon").gameObject;
            }
            
            UIEventListener.Get (_mainPanel.transform.Find ("Back Button").gameObject).onClick = OnBackClick;
            UIEventListener.Get (_mainPanel.transform.Find ("GoldInfo/BuyGoldBtn").gameObject).onClick = OnExchangeGold;
			UIEventListener.Get (_mainPanel.transform.Find ("DiamondInfo/BuyDiamondBtn").gameObject).onClick = OnBuyDiamond;

			_shopItemListPanel = new ShopItemListPanel (data[PROPLIST] as List<Pocket.CItemStoreElement>, data[QUOTALIST] as List<Pocket.CMarketQuota>, _mainPanel);
			_shopItemListPanel.OpsSignal.AddListener (OnBuyItem);
			_shopItemListPanel.RechargeOpsSignal.AddListener (OnRecharge);

			_helpButton = _mainPanel.transform.Find("Help Button").gameObject;
			UIEventListener.Get(_helpButton).onClick = onHelpClick;

			// The tab must be chosen before SetTab; the panel then stays inactive until
			// ShowTargetTab.
			_currentTabIndex = 1;
			SetTab ();
			_mainPanel.SetActive (false);
			// Destroy later dispatches false, but only when UI Root has no BackpacketPanel child.
			if (_broadcastChangeDepthSignal != null) {
				_broadcastChangeDepthSignal.Dispatch(true);
			}
		}

		private void LimiteSaleCheck()
		{
			byte[] _showTips = MarketDataManager.GetInstance().TipsArray;
			byte[] _readTips = MarketDataManager.GetInstance().TipsReadArray;

			for (int i = 0; i < _showTips.Length; i++)
			{
				bool visible = _showTips[i] == 1 && _readTips[i] != 1;
				_readIconArray[i].SetActive(visible);
			}
		}
		private void OnBuyItem(int id)
		{
			BuySignal.Dispatch (id);
		}

		private void OnRecharge(string type, int count){
			RechargeOpsSignal.Dispatch (type, count);
		}

		public void OnUpdateDiamondInfo(long gold, int diamond)
		{
			_goldLabel.text = "[b]" + PlayerDataUtil.GetItemCountString (gold, false) + "[-]";
			_diamondLabel.text = "[b]" + PlayerDataUtil.GetItemCountString (diamond, false) + "[-]";
		}

		public void UpdateSubViewCount(Hashtable data)
		{
			// Unless all four are non-null, the list keeps its current counts.
			if (data != null && _shopItemListPanel != null && data [PROPLIST] != null && data[QUOTALIST] != null) {
				_shopItemListPanel.UpdateCount (data [PROPLIST] as List<Pocket.CItemStoreElement>, data [QUOTALIST] as List<Pocket.CMarketQuota>);
			} 
		}

		public void OnBuySuccess(){
			CommonTip commonTip = new CommonTip ();
			commonTip.ShowLightTip (ConfigManager.GetInstance().GetLanguage("#00310", new object[0]));
			GameSound.Instance.Play("Sounds/BuySuccess.wav");

		}

		/// <summary>
		/// Takes the same path as the Back button, including its sound, broadcasts and BackSignal.
		/// </summary>
		public void Hide(){
			OnBackClick (null);
		}
		
		private void onHelpClick(GameObject button)
		{
			string url = "https://support.example/touch/scene_faq.html?scene_id=kf900";
			Apollo.IApolloCommonService commonService = Apollo.IApollo.Instance.GetService(Apollo.EApolloServiceName.Common) as Apollo.IApolloCommonService;
			commonService.OpenUrl(url);
		}

		void OnBackClick (GameObject button)
		{
			GameSound.Instance.Play("SideBack.wav");

			ToggleHomeInvisible (true);
			Messenger<bool>.Broadcast("Event22", true, MessengerMode.DONT_REQUIRE_LISTENER);
			BackSignal.Dispatch ();
			// Only hides the panel and removes the MarketUI object under GlobalObject; the panel
			// object itself is freed in Destroy.
			DestroySelf ();
		}

		/// <summary>
		/// The currency buttons only switch tabs, gold to tab 1 and diamond to tab 2, and do
		/// nothing if that tab is already current.
		/// </summary>
		private void OnExchangeGold(GameObject obj)
		{
			if (_currentTabIndex != 1)
			{
				ShowTargetTab(1);
			}
		}

		private void OnBuyDiamond(GameObject obj)
		{
			if (_currentTabIndex != 2)
			{
				ShowTargetTab(2);
			}
		}

		private void SetTab()
		{
			for (int i = 0; i < LENGTH; i++)
			{
				UILabel title = _tabButtons[i].transform.Find("Title").gameObject.GetComponent<UILabel>();
				// The selected tab gets a white title and a visible BG; the others get the muted
				// colour and no BG.
				title.color = (i+1) == _currentTabIndex ? new Color(1, 1, 1) : new Color(0.49f, 0.48f, 0.73f);
				bool bgVisible = ((i + 1) == _currentTabIndex);
				_tabButtons[i].transform.Find ("BG").gameObject.SetActive (bgVisible);
			}
			_shopItemListPanel.Hide (false);
			if (_currentTabIndex == 1) {
				// Card flags are recomputed before Show, so tab 1 is built with current values.
				CheckWeekAndMonthCard();
			}
			_shopItemListPanel.Show (_currentTabIndex);
			// Converts the 1-based tab to an array index, e.g. tab 2 reads TipsArray[1]; viewing a
			// flagged tab marks it read and hides its icon.
			int index = _currentTabIndex - 1;
			if(MarketDataManager.GetInstance().TipsArray[index] == 1){
				MarketDataManager.GetInstance().TipsReadArray[index] = 1;
				_readIconArray[index].SetActive(false);
			}
		}

		private void OnTabClick(GameObject obj)
		{
			GameSound.Instance.Play("CommonSelect.wav");

			// The tab number is the last character of the button name, e.g. Button_2 gives 2, so
			// only single-digit tabs parse.
			int index = int.Parse(obj.name.Substring(obj.name.Length - 1, 1));
			if (index == _currentTabIndex)
			{
				return;
			}
			_currentTabIndex = index;
			SetTab();
		}

		public void ShowTargetTab(int index)
		{
			// A negative index is used as its absolute value, e.g. -2 shows tab 2.
			if (index < 0)
			{
				index *= -1;
			}
			// Does nothing if Initialize returned before creating the panel, or after Destroy.
			if(_mainPanel != null)
			{
				_mainPanel.SetActive(true);
				_currentTabIndex = index;
				SetTab();
				ToggleHomeInvisible(false);
			}
		}

		private void ToggleHomeInvisible(bool visible)
		{
			Messenger<bool>.Broadcast ("Event13", visible, MessengerMode.DONT_REQUIRE_LISTENER);
		}

		private void DestroySelf()
		{			
			_mainPanel.SetActive (false);
			_shopItemListPanel.Hide (true);
		
			GameObject globalObject = GameObject.Find ("GlobalObject");
		
			Transform backPack =  globalObject.transform.Find ("MarketUI");
				
			if (backPack != null) {
				GameObject.Destroy (backPack.gameObject);
				backPack = null;
			}			
		}

		public void Destroy()
		{
			_goldLabel = null;
			_diamondLabel = null;
			_tabButtons = null;
			_root = null;
			if (_mainPanel != null) {
				UnityEngine.Object.Destroy (_mainPanel);
				_mainPanel = null;
			}	
			if(GameObject.Find("UI Root/BackpacketPanel") == null && _broadcastChangeDepthSignal != null) {
				_broadcastChangeDepthSignal.Dispatch(false);
			}	
		}
		
		/// <summary>
		/// Re-centres targetObject's children horizontally. Each active child with a widget, sprite
		/// or label contributes left and right edges, then every child is shifted by the span's
		/// midpoint. Because minX and maxX start at 0, the span always includes the origin. E.g. a
		/// single child covering 10..70 yields a 0..70 span and an offset of 35.
		/// </summary>
		public static void AlignChildObject(GameObject targetObject)
		{
			if(targetObject == null)
			{
				return;
			}

			// 为了得到最小的物体的width和height
			float minX = 0f;
			float maxX = 0f;
			float minY = 0f;
			
			if(targetObject.transform.childCount > 0)
			{
				int childCount = targetObject.transform.childCount;
				for(int i = 0; i < childCount; i++)
				{
					Transform childTransform = targetObject.transform.GetChild(i);
					
					if(childTransform == targetObject.transform)
					{
						continue;
					}
					
					if(!childTransform.gameObject.activeSelf)
					{
						continue;
					}					
					
					UIWidget sprite = childTransform.gameObject.GetComponent<UIWidget>() as UIWidget;
					if(sprite != null)
					{
						float tempLeft = (float)childTransform.localPosition.x - sprite.width / 2f;
						float tempRight = (float)childTransform.localPosition.x + sprite.width / 2f;
						minX = tempLeft < minX ? tempLeft : minX;
						maxX = tempRight > maxX ? tempRight : maxX;
					}

					// A label is measured only when the child has no UISprite; its pivot decides
					// the edges.
					UISprite uispirite = childTransform.gameObject.GetComponent<UISprite>() as UISprite;
					if( uispirite != null)
					{
						float tempLeft = (float)childTransform.localPosition.x - uispirite.width * 0.5f;
						float tempRight = (float)childTransform.localPosition.x + uispirite.width * 0.5f;
						minX = tempLeft < minX ? tempLeft : minX;
						maxX = tempRight > maxX ? tempRight : maxX;
					}
					else
					{
						UILabel label = childTransform.gameObject.GetComponent<UILabel>() as UILabel;
						if(label != null)
						{
							// Centre pivot by default: a 100-wide label at x = 20 spans -30..70; a
							// Left pivot gives 20..120 and a Right pivot gives -80..20.
							float tempLeft = (float)childTransform.localPosition.x - label.width * 0.5f;
							float tempRight = tempLeft + label.width;
							if(label.pivot == UIWidget.Pivot.Left)
							{
								tempLeft = childTransform.localPosition.x;
								tempRight = tempLeft + label.width;
							}
							else if(label.pivot == UIWidget.Pivot.Right)
							{
								tempLeft = (float)childTransform.localPosition.x - label.width;
								tempRight = tempLeft + label.width;
							}
							minX = tempLeft < minX ? tempLeft : minX;
							maxX = tempRight > maxX ? tempRight : maxX;
						}
					}
				}
				
				Vector3 offset = new Vector3((minX + maxX) * 0.5f, 0f, 0f);
				// All children are shifted, inactive ones included, though only active ones set
				// the span.
				for(int i = 0; i < childCount; i++)
				{
					Transform childTransform = targetObject.transform.GetChild(i);
					
					if(childTransform != targetObject.transform)
					{
						childTransform.localPosition -= offset;
					}
				}
			}		
		}

		/// <summary>
		/// Each card shows only when the month-card flag is on, no quest in the list has that
		/// card's quest ID, and the card's market config BuyLimit is not 1.
		/// </summary>
		private void CheckWeekAndMonthCard()
		{
			{
				bool showWeek = true;
				bool showMonth = true;
				if(!GameInfo.Instance().IsShowMonthCard)
				{
					showWeek = false;
					showMonth = false;
				}
				else if(QuestModel != null && QuestModel.QuestInfoList != null)
				{
					int len = QuestModel.QuestInfoList.Count;
					for(int i=0; i<len; ++i)
					{
						if(QuestModel.QuestInfoList[i].iQuestID == IDUtil.ID_QUEST_WEEK_CARD)
						{
							showWeek = false;
						}
						else if(QuestModel.QuestInfoList[i].iQuestID == IDUtil.ID_QUEST_MONTH_CARD)
						{
							showMonth = false;
						}
					}
				}
				bool weekBought = ConfigManager.GetInstance().GetConfig<global::com.tencent.branevik.happy28.TMarketCfg>(IDUtil.ID_MARKET_WEEK_CARD).BuyLimit == 1;
				bool monthBought = ConfigManager.GetInstance().GetConfig<global::com.tencent.branevik.happy28.TMarketCfg>(IDUtil.ID_MARKET_MONTH_CARD).BuyLimit == 1;
				if(_shopItemListPanel != null)
				{
					_shopItemListPanel.SetShowMonthCard(showMonth && ! monthBought);
					_shopItemListPanel.SetShowWeekCard(showWeek && ! weekBought);
				}
			}
		}        
	}
}
