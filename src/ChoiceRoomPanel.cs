/*
 * Shows a room-selection view for the current RoomHomeMode, a mode set by callers before they call
 * ShowChoiceRoomView. There are four child select views, one per mode family, and both luck modes
 * share one of them. Each child view is built from a cached prefab the first time its mode is
 * shown and is reused after that. Its online-count, fast-buy and market signals are forwarded to
 * this panel. Online-count requests become GetOnlineSignal dispatches, sent from the child views
 * and from a named GameTimer callback that polls only in the two luck modes. The server's answer
 * returns through ResponeOnlineNum and goes to the view for whatever mode is current at that
 * moment.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using com.tencent.branevik.happy28;
using strange.extensions.signal.impl;
using System;

public class ChoiceRoomPanel : MonoBehaviour {

	/// <summary>
	/// Decides which child view is shown, which room type the timer polls, and which view receives
	/// online-count responses.
	/// </summary>
	private pocket.tencent.com.HOME_GAME_MODE roomHomeMode;
	private float fDeltaValue = 0;

	/// <summary>
	/// Each view stays null until its mode is first shown, then is reused. The luck view serves
	/// both LUCK25 and LUCK28_RELAX.
	/// </summary>
	private Luck25SelectRoomView luck25SelView = null;
	private BlackJackSelectRoomView blackJackSelView = null;
	private HundredSelectRoomView hundredkSelView = null;
	private StuffyBrandSelectRoomView stuffyBrandView = null;

	/// <summary>
	/// Prefab assets are loaded on first use and kept, so later shows skip LoadAsset.
	/// </summary>
	private Asset luckRoomRootPrefab = null;
	private Asset BlackJackRootPrefab = null;
	private Asset HundredRootPrefab = null;
	private Asset StuffyBrandRootPrefab = null;
	public pocket.tencent.com.HOME_GAME_MODE RoomHomeMode
	{
		get
		{
			return this.roomHomeMode;
		}
		set
		{
			this.roomHomeMode = value;
		}
	}

	/// <summary>
	/// Payload is the player's uin, an array filled with 1 and the matching scene ids. Both arrays
	/// have the same length.
	/// </summary>
	public Signal<ulong, int[], int[]> GetOnlineSignal = new Signal<ulong, int[], int[]>();				// 请求房间在线人数
	public Signal<int> FastBuyGold = new Signal<int>();														// 快速购买金额
	public Signal<int> OpenMarket = new Signal<int>();

	/// <summary>
	/// Every entry is destroyed and the list cleared each time ShowChoiceRoomView runs, so anything
	/// added here only lives until the next show.
	/// </summary>
	public List<GameObject> allObjList = new List<GameObject> ();
	
	// Use this for initialization
	void Start () {

		// Paired with the UnRegister in OnDestroy under the same timer name.
		GameTimer.GetInstance().Register("RequestOnlineNumTimer", 10000f, 0, RequestOnlineNumTimer);
	}

	void OnDestroy()
	{
		GameTimer.GetInstance().UnRegister("RequestOnlineNumTimer");
	}

	public void InitView()
	{
	}


	public void HideAllRoomView()
	{
		// Unity's bool conversion on a component is false for null and for destroyed objects, so
		// views never created or already destroyed are skipped.
		if (luck25SelView) {
			luck25SelView.CloseSelectRoomView();
		}
		if (blackJackSelView) {
			blackJackSelView.CloseSelectRoomView();
		}
		if (hundredkSelView) {
			hundredkSelView.CloseSelectRoomView();
		}
		if (stuffyBrandView) {
			stuffyBrandView.CloseSelectRoomView();
		}
	}

	/// <summary>
	/// Only the two luck modes collect rooms: LUCK25 keeps config rows with RoomType 31 and
	/// LUCK28_RELAX keeps rows with RoomType 32. Example: in LUCK25 with rows of RoomType 31, 32,
	/// 31, two rows are requested. Every other mode ends with an empty list.
	/// </summary>
	private void RequestOnlineNumTimer(int count , float millSec)
	{
		ArrayList matchlist = ConfigManager.GetInstance().GetConfigList<TPVPMatchCfg>();
		List<TPVPMatchCfg> matchdata = new List<TPVPMatchCfg> ();
		if (matchlist != null)
		{
			if (roomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK25)
			{
				IEnumerator enumorator = matchlist.GetEnumerator();
				while (enumorator.MoveNext())
				{
					TPVPMatchCfg element = enumorator.Current as TPVPMatchCfg;
					if (element.RoomType == 31)
					{
						matchdata.Add(element);
					}
				}
			}
			else if (roomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
			{
				IEnumerator enumorator = matchlist.GetEnumerator();
				while (enumorator.MoveNext())
				{
					TPVPMatchCfg element = enumorator.Current as TPVPMatchCfg;
					if(element.RoomType == 32)
					{
						matchdata.Add(element);
					}
				}
			}
		}
		// With no matching rooms, or a null config list, nothing is dispatched, so the server
		// never gets empty arrays.
		if (matchdata.Count == 0) {
			// 容错
			return;
		}
		RequestOnlineNum (matchdata);
	} 
	
	/// <summary>
	/// 显示选场页面
	/// </summary>
	public void ShowChoiceRoomView()
	{
        // Order: clear allObjList, close the views that don't belong to the current mode, then
        // create or show the one that does.
        Log.D(ELogTag.Test,"ShowChoiceRoomView roomHomeMode:{0}", roomHomeMode);

		// 预加载房间
		PreLoadRoomInfo();

		// 关闭其他模式的选场面板

		if (hundredkSelView != null && roomHomeMode != pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_HUNDREN) {
			hundredkSelView.CloseSelectRoomView();
		}
		// The luck view stays open for either luck mode, because it serves both.
		if (luck25SelView != null && roomHomeMode != pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK25 && roomHomeMode != pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX) {
			luck25SelView.CloseSelectRoomView();
		}
		if (blackJackSelView != null && roomHomeMode != pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK) {
			blackJackSelView.CloseSelectRoomView();
		}
		if (stuffyBrandView != null && roomHomeMode != pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND) {
			stuffyBrandView.CloseSelectRoomView();
		}

		
		if (roomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK25 || roomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX) {

			// LoadAsset runs only once per prefab.
			if(luckRoomRootPrefab == null)
				luckRoomRootPrefab = AssetManager.GetInstance ().LoadAsset ("Luck25RoomRoot", eAssetType.UIPrefab, null);

			// Views are created only once, so the listeners below are attached once and never
			// doubled. If Instantiate gives no GameObject, the field stays null and a later show
			// tries again.
			if (luck25SelView == null) {
                GameObject roomgo = UnityEngine.Object.Instantiate(luckRoomRootPrefab.Value) as GameObject;
                if (roomgo != null)
				{
					// Parent under this panel and reset scale and position so the room root sits
					// at the panel's origin. The fixed name replaces the "(Clone)" suffix Unity
					// adds.
					roomgo.transform.parent = this.transform;
					roomgo.transform.localScale = Vector3.one;
					roomgo.transform.localPosition = Vector3.zero;
					roomgo.name = "Luck25RoomRoot";
					luck25SelView = roomgo.GetComponent<Luck25SelectRoomView> ();
					if (luck25SelView != null) {
						// The child's online request goes through this panel's RequestOnlineNum,
						// so it is sent out on GetOnlineSignal.
						luck25SelView.GetOnlineNumSignal.AddListener ((datas_) => {
							RequestOnlineNum (datas_);
						});
						luck25SelView.FastBuyGold.AddListener ((fastBuyItemId_) => {
							FastBuyGold.Dispatch (fastBuyItemId_);
						});
						luck25SelView.OpenMarket.AddListener ((fastBuyItemId_) => {
							OpenMarket.Dispatch (fastBuyItemId_);
						});
					}
				}
			}
			if (luck25SelView != null) {
				luck25SelView.ShowSelectRoomView();
			}
			if (blackJackSelView != null) {
				blackJackSelView.CloseSelectRoomView();
			}
			if (hundredkSelView != null) {
				hundredkSelView.CloseSelectRoomView();
			}
		} else if (roomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK) {

			if(BlackJackRootPrefab == null)
				BlackJackRootPrefab = AssetManager.GetInstance().LoadAsset("BlackJackRoomRoot",eAssetType.UIPrefab, null);
			
			if (blackJackSelView == null) {
                GameObject roomgo = UnityEngine.Object.Instantiate(BlackJackRootPrefab.Value) as GameObject;
                if (roomgo != null)
				{
					roomgo.transform.parent = this.transform;
					roomgo.transform.localScale = Vector3.one;
					roomgo.transform.localPosition = Vector3.zero;
					roomgo.name = "BlackJackRoomRoot";
					blackJackSelView = roomgo.GetComponent<BlackJackSelectRoomView> ();
					if (blackJackSelView != null) {
						blackJackSelView.GetOnlineNumSignal.AddListener ((datas_) => {
							RequestOnlineNum (datas_);
						});
						blackJackSelView.FastBuyGold.AddListener ((fastBuyItemId_) => {
							FastBuyGold.Dispatch (fastBuyItemId_);
						});
						blackJackSelView.OpenMarket.AddListener ((fastBuyItemId_) => {
							OpenMarket.Dispatch (fastBuyItemId_);
						});
					}
				}
			}
			if (blackJackSelView != null) {
				blackJackSelView.ShowSelectRoomView();
			}
			if (luck25SelView != null) {
				luck25SelView.CloseSelectRoomView();
			}
			if (hundredkSelView != null) {
				hundredkSelView.CloseSelectRoomView();
			}
		} else if (roomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_HUNDREN) {

			if(HundredRootPrefab == null)
				HundredRootPrefab = AssetManager.GetInstance().LoadAsset ("HundrenRoomRoot", eAssetType.UIPrefab, null);

			if (hundredkSelView == null) {
                GameObject roomgo = UnityEngine.Object.Instantiate(HundredRootPrefab.Value) as GameObject;
                if (roomgo != null)
				{
					roomgo.transform.parent = this.transform;
					roomgo.transform.localScale = Vector3.one;
					roomgo.transform.localPosition = Vector3.zero;
					roomgo.name = "HundrenRoomRoot";
					hundredkSelView = roomgo.GetComponent<HundredSelectRoomView> ();
					if (hundredkSelView != null) {
						hundredkSelView.GetOnlineNumSignal.AddListener ((datas_) => {
							RequestOnlineNum (datas_);
						});
						hundredkSelView.FastBuyGold.AddListener ((fastBuyItemId_) => {
							FastBuyGold.Dispatch (fastBuyItemId_);
						});
						hundredkSelView.OpenMarket.AddListener ((fastBuyItemId_) => {
							OpenMarket.Dispatch (fastBuyItemId_);
						});
					}
				}
			}
			if (hundredkSelView != null) {
				hundredkSelView.ShowSelectRoomView();
			}
			if (luck25SelView != null) {
				luck25SelView.CloseSelectRoomView();
			}
			if (blackJackSelView != null) {
				blackJackSelView.CloseSelectRoomView();
			}
		} else if (roomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND) {

			if(StuffyBrandRootPrefab == null)
				StuffyBrandRootPrefab = AssetManager.GetInstance ().LoadAsset ("StuffyBrandRoomRoot", eAssetType.UIPrefab, null);

			if (stuffyBrandView == null) {
                GameObject roomgo = UnityEngine.Object.Instantiate(StuffyBrandRootPrefab.Value) as GameObject;
                if (roomgo != null)
				{
					roomgo.transform.parent = this.transform;
					roomgo.transform.localScale = Vector3.one;
					roomgo.transform.localPosition = Vector3.zero;
					roomgo.name = "StuffyBrandRoomRoot";
					stuffyBrandView = roomgo.GetComponent<StuffyBrandSelectRoomView> ();
					if (stuffyBrandView != null) {
						stuffyBrandView.GetOnlineNumSignal.AddListener ((datas_) => {
							RequestOnlineNum (datas_);
						});
						stuffyBrandView.FastBuyGold.AddListener ((fastBuyItemId_) => {
							FastBuyGold.Dispatch (fastBuyItemId_);
						});
						stuffyBrandView.OpenMarket.AddListener ((fastBuyItemId_) => {
							OpenMarket.Dispatch (fastBuyItemId_);
						});
					}
				}
			}
			// The stuffy-brand branch closes nothing here. The close block above has already
			// closed the other three views for this mode.
			if (stuffyBrandView != null) {
				stuffyBrandView.ShowSelectRoomView();
			}
		} else {
			// Any other mode closes the remaining three views. The stuffy-brand view was already
			// closed above, because the mode isn't STUFFY_BRAND.
			if (luck25SelView != null) {
				luck25SelView.CloseSelectRoomView();
			}
			if (blackJackSelView != null) {
				blackJackSelView.CloseSelectRoomView();
			}
			if (hundredkSelView != null) {
				hundredkSelView.CloseSelectRoomView();
			}
		}
	}

	/// <summary>
	/// Calls InitSelectRoomItem, whose body is empty, so this has no visible effect.
	/// </summary>
	public void QuickShowRoomView()
	{
		InitSelectRoomItem();
	}

	public void RestoreRoomView()
	{
		SetCommonTitle ();
	}

	private void DelayShowScrollView()
	{
		InitSelectRoomItem ();
	}
	
	/// <summary>
	/// Builds parallel arrays, one slot per room. Example: rooms with SceneId 101 and 102 give
	/// playerArray [1,1] and lScene [101,102], and these are dispatched with GameInfo's Uin.
	/// </summary>
	private void RequestOnlineNum(List<TPVPMatchCfg> listItem)
	{
		int[] playerArray = new int[listItem.Count];
		int[] lScene = new int[listItem.Count];
		for (int i = 0; i < listItem.Count; i++) {
			TPVPMatchCfg item = listItem[i];
				playerArray[i] = 1;
			lScene[i] = (int)item.SceneId;
		} 
		// 发送房间在线人数协议
		GetOnlineSignal.Dispatch (GameInfo.Instance().Uin, playerArray, lScene);
	}

	/// <summary>
	/// 服务器回复间请求,更新房间在线人数
	/// </summary>
	public void ResponeOnlineNum(Pocket.CRspGetSceneOnlinePara data)
	{
		// A null response is ignored. Routing follows the mode current when the response arrives,
		// not the mode that sent the request.
		if (data != null) {
			if (this.RoomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK25 || this.RoomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX) {
				if (luck25SelView != null) {
					luck25SelView.ResponeOnlineNum (data);
				}
			} else if (this.RoomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK) {
				if (blackJackSelView != null) {
					blackJackSelView.ResponeOnlineNum (data);
				}
			} else if (this.RoomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_HUNDREN) {
				if (hundredkSelView != null) {
					hundredkSelView.ResponeOnlineNum (data);
				}
			} else if (this.RoomHomeMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND) {
				if (stuffyBrandView != null) {
					stuffyBrandView.ResponeOnlineNum(data);
				}
			}
		}
	}
	
	/// <summary>
	/// 预加载房间信息
	/// </summary>
	private void PreLoadRoomInfo()
	{
		// Destroys objects from the previous show before clearing the list, so stale entries don't
		// pile up.
		for (int i = 0; i < allObjList.Count; i++) {
			GameObject.Destroy(allObjList[i]);
		}
		allObjList.Clear ();

		SetCommonTitle();
	}

	private void SetCommonTitle()
	{
	}

	private void InitSelectRoomItem()
	{
	}

	/// <summary>
	/// 锁住或者解锁25特色
	/// </summary>
	public void LockLuck25AllRoom(bool isLock)
	{
		// 如果锁住，不能进入, 反之。
		if (this.luck25SelView != null) {
			// If the luck view hasn't been created yet, the call does nothing, and the lock isn't
			// applied to a view created later. The other three Lock methods behave the same way.
			this.luck25SelView.LockAllRoomHandler (isLock);
		}
	}

	public void LockBlackJackAllRoom(bool isLock)
	{
		// 如果锁住，不能进入, 反之。
		if (this.blackJackSelView != null) {
			this.blackJackSelView.LockAllRoomHandler (isLock);
		}
	}

	public void LockHundrenAllRoom(bool isLock)
	{
		// 如果锁住，不能进入, 反之。
		if (this.hundredkSelView != null) {
			this.hundredkSelView.LockAllRoomHandler (isLock);
		}
	}

	public void LockStuffyBrandAllRoom(bool isLock)
	{
		// 如果锁住，不能进入, 反之。
		if (this.stuffyBrandView != null) {
			this.stuffyBrandView.LockAllRoomHandler (isLock);
		}
	}


	public static void ShowPlayerGoldLockTips(){
		// Opens a dialog by message key with no callbacks.
		MessageManager.GetInstance().Dialog("#91028",null,null,DialogMessage.CloseBtnCB.None);
	}
}
