/*
 * Builds and runs the room-selection screen for the Luck25 and Luck28 relax modes.
 * ShowSelectRoomView destroys old tiles, sets the title, and creates one Luck25SelectItem per
 * matching config, sorted by SortIndex. It then asks for online counts and, one frame later,
 * enters any room queued in QuestSkipRoomId. Tiles report enter attempts through LockAllRoom,
 * which this view turns into a shared lock: a loading indicator, blocked clicks on every tile and
 * on quick enter, and a 15 second countdown. Event_403 or an unlock stops the countdown; if it
 * runs out, Update releases the lock.
 */
using DG.Tweening;
using com.tencent.branevik.happy28;
using pocket.tencent.com;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;

public class Luck25SelectRoomView : MonoBehaviour
{
	/// <summary>
	/// Raised with the config list once the tiles are built; the counts come back through
	/// ResponeOnlineNum.
	/// </summary>
	public Signal<List<TPVPMatchCfg>> GetOnlineNumSignal = new Signal<List<TPVPMatchCfg>>();
	public Signal<int> FastBuyGold = new Signal<int>();
	/// <summary>
	/// Raised with 1 from the tip panel shown when quick start returns -2.
	/// </summary>
	public Signal<int> OpenMarket = new Signal<int>();

	public GameObject ruleBtn;

	public GameObject scrollViewRoot;

	public GameObject quickEnterBtn;

	public GameObject selectRoomItemPrefab;

	public GameObject pvpModeTitle;

	/// <summary>
	/// Tile objects in sort order, used for locking, online counts and lookup by id.
	/// </summary>
	private List<GameObject> allObjList = new List<GameObject>();

	/// <summary>
	/// Loading indicator shown while locked; null when none is shown.
	/// </summary>
	private LoadingController _loading;

	private IPlayerModel _playerModel;

	private ILuck25Model _luck25Model;
	/// <summary>
	/// 点击进入房间是否倒计时，当倒计时后15s还未数据返回，终止当前操作，解除锁定
	/// 防止玩家在进入房间时，panel关闭造成无响应还未回调的现象
	/// </summary>
	private bool _isCountdown = false;

	/// <summary>
	/// 开始进入房间的时间
	/// </summary>
	float _startEnterTime;

	void Start()
	{
		// The listener is removed in OnDestroy, so it lives as long as this object does.
		Messenger.AddListener("Event_403", OnFetchRoomEvent);
		UIEventListener.Get(ruleBtn).onClick = RuleBtnClick;
		UIEventListener.Get(quickEnterBtn).onClick = QuickEnterBtnClick;
		selectRoomItemPrefab.SetActive(false);
	}

	void Update()
	{
		// Example: if a countdown started at Time.time 10.0 and no Event_403 arrives, the lock is
		// released on the first frame after 25.0.
		if (_isCountdown && (Time.time - _startEnterTime) > 15f)
		{
			_isCountdown = false;
			LockAllRoomHandler(false);
		}
	}

	void OnDestroy()
	{
		Messenger.RemoveListener("Event_403", OnFetchRoomEvent);
	}

	/// <summary>
	/// 当接收到返回的协议后，停止倒计时
	/// </summary>
	void OnFetchRoomEvent()
	{
		// Only the timer stops here; the tile lock and the loading indicator stay as they are.
		StopEnterCountDown();
	}

	/// <summary>
	/// 开始进入房间数据回调的倒计时
	/// </summary>
	private void StartEnterCountDown()
	{
		_isCountdown = true;
		_startEnterTime = Time.time;
	}

	private void StopEnterCountDown()
	{
		_isCountdown = false;
	}

	private void RuleBtnClick(GameObject go)
	{
		string assetName = "Luck25RulePanel";
		// The load is asynchronous; a missing asset or a failed instantiate simply shows nothing.
		// The panel is told the current mode before it is shown.
		AssetManager.GetInstance().LoadAsset(assetName, eAssetType.UIPrefab, delegate (Asset asset)
		{
			if (asset == null || asset.Value == null)
			{
				return;
			}

			GameObject obj = asset.Instantiate() as GameObject;
			if (obj == null)
			{
				return;
			}

			obj.name = assetName;
			Luck25RulePanel rulePanel = obj.GetComponent<Luck25RulePanel>();
			rulePanel.SetRuleType(_luck25Model.GameMode);
			rulePanel.Show(false);
		});
	}

	private void QuickEnterBtnClick(GameObject go)
	{
		pocket.tencent.com.GameSound.Instance.Play("CommonConfirm.wav", 1f, false);
		if (_playerModel == null)
			_playerModel = DataReader.GetInstance().GetPlayerModel();
		if (_luck25Model == null)
			_luck25Model = DataReader.GetInstance().GetLuck25Model();
		if (NetworkManager.Instance().IsConnected)
		{
			// The lock and countdown start before any check, and each path below that sends no
			// request releases both.
			LockAllRoomHandler(true);
			StartEnterCountDown();
			if (DataReader.GetInstance().ApplyBroken())
			{
				LockAllRoomHandler(false);
				StopEnterCountDown();
				return;
			}

			TPVPMatchCfg target = null;
			int targetId = -1;
			if (_luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
			{
				targetId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeLuck25, ref target);
			}
			else
			{
				targetId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeLuck28Relax, ref target);
			}
			// A result of -2 shows a tip panel whose button raises OpenMarket; other negative ids
			// fall through to the release at the end.
			if (targetId == -2)
			{
				ConfirmPanel con = new ConfirmPanel();
				string word1 = ConfigManager.GetInstance().GetLanguage("#00307");
				con.ShowPanel(OpenMarketView, SHOW_TYPE.Tip, PAY_TYPE.GOLD, string.Empty, 0, word1);
				LockAllRoomHandler(false);
				StopEnterCountDown();
				return;
			}

			if (targetId >= 0)
			{
				//判断用户的剩余值是否满足战神场的上限
				int maxCoin = target.EntryMaxGold;
				// A cap of zero means no limit. Example: with a cap of 100000, 99999 coins passes
				// and 100000 does not.
				if (_playerModel.PlayerPocketInfo.llCoin64 < maxCoin || maxCoin == 0)
				{
					// 判断用户等级
					if (!GameConfig.IsIOSCheckVersion)
					{
						if (target.EntryMinLev == 0 || PlayerDataUtil.GetLvFromExp(_playerModel.PlayerPocketInfo.iExp) >= target.EntryMinLev)
						{
							_luck25Model.RoomId = targetId;
							CheckGoldLockEnterRoom(targetId);
							return;
						}
					}
					else
					{
						_luck25Model.RoomId = targetId;
						CheckGoldLockEnterRoom(targetId);
						return;
					}
				}
			}
			LockAllRoomHandler(false);
			StopEnterCountDown();
		}
	}

	/// <summary>
	/// Same flag check as in Luck25SelectItem, but here a set lock bit or a non-zero result does
	/// not release the lock itself; the countdown in Update releases it after 15 seconds.
	/// </summary>
	private void CheckGoldLockEnterRoom(int nRoomId)
	{
		// 25|欢乐28: 财富锁检查
		if (TutorialSystem.GetInstance().CheckTutorialFlag28())
		{
			Log.D(ELogTag.Luck25, "Luck25SelectRoomView.cs ->CheckGoldLockEnterRoom() roomID={0}", nRoomId);
			GameSvrLogic.Instance().ReqPlayerGoldLockFlag(GameInfo.Instance().Uin, delegate (Pocket.CRspGetPlayerLockFlagPara rsp)
			{
				Log.D(ELogTag.Luck25, "Luck25SelectRoomView.cs ->CheckGoldLockEnterRoom() Rsp GoldLock roomID={0}, result={1}, flag={2}",
					nRoomId, rsp.iResult, rsp.dwPlayerLockFlag);
				if (rsp.iResult == 0)
				{
					if ((rsp.dwPlayerLockFlag & 0x0001) != 0)
					{
						// 财富锁屏蔽, 发起弹窗提示界面
						ChoiceRoomPanel.ShowPlayerGoldLockTips();
					}
					else
					{
						GameSvrLogic.Instance().ReqTFUserEnterRoom(nRoomId);
					}
				}
			});
		}
		else
		{
			// 直接数据包请求, 进入房间
			GameSvrLogic.Instance().ReqTFUserEnterRoom(nRoomId);
		}
	}

	private void OpenMarketView()
	{
		OpenMarket.Dispatch(1);
	}

	public void ShowSelectRoomView()
	{
		if (_luck25Model == null)
			_luck25Model = DataReader.GetInstance().GetLuck25Model();
		// Old tiles are destroyed before the list is rebuilt, so on this path InitSelectItem
		// instantiates fresh tiles.
		PreLoadRoomInfo();
		gameObject.SetActive(true);
		if (_luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
		{
			pvpModeTitle.GetComponent<UISprite>().spriteName = "PageTitle_2";
			pvpModeTitle.GetComponent<UISprite>().MakePixelPerfect();
		}
		else if (_luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
		{
			pvpModeTitle.GetComponent<UISprite>().spriteName = "lucky25_title02";
			pvpModeTitle.GetComponent<UISprite>().MakePixelPerfect();
		}
		InitSelectItem();
		// ShowSelectItem runs one frame later through DelayShowScrollView.
		this.StartCoroutine(DelayShowScrollView());
	}

	public void CloseSelectRoomView()
	{
		gameObject.SetActive(false);
		// Destroying the object triggers OnDestroy, which removes the Event_403 listener.
		Destroy(gameObject);
	}

	private IEnumerator DelayShowScrollView()
	{
		yield return null;
		ShowSelectItem();
	}

	private void PreLoadRoomInfo()
	{
		for (int i = 0; i < allObjList.Count; ++i)
		{
			// Destroy takes effect at the end of the frame, but the list is cleared at once.
			Destroy(allObjList[i]);
		}
		allObjList.Clear();
	}

	private void InitSelectItem()
	{
		if (_luck25Model == null)
			_luck25Model = DataReader.GetInstance().GetLuck25Model();
		List<TPVPMatchCfg> configList = null;
		if (_luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
		{
			configList = ConfigManager.GetInstance().GetConfigListWithFilter<TPVPMatchCfg>(cfg => cfg.RoomType == (int)GameInfo.RoomType.RoomTypeLuck25);
		}
		else if (_luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
		{
			configList = ConfigManager.GetInstance().GetConfigListWithFilter<TPVPMatchCfg>(cfg => cfg.RoomType == (int)GameInfo.RoomType.RoomTypeLuck28Relax);
		}
		// Any other mode builds no tiles and requests no online counts.
		if (configList == null)
			return;
		configList.Sort(delegate (TPVPMatchCfg kv1, TPVPMatchCfg kv2)
		{
			// Ascending by SortIndex: SortIndex 1 sorts before 3 because 1 - 3 is negative.
			return kv1.SortIndex - kv2.SortIndex;
		});
		for (int i = 0; i < configList.Count; ++i)
		{
			var set = configList[i];
			Luck25SelectItem item = null;
			if (i < allObjList.Count)
			{
				item = allObjList[i].GetComponent<Luck25SelectItem>();
			}
			else
			{
				GameObject obj = Instantiate(selectRoomItemPrefab) as GameObject;
				if (obj == null)
				{
					continue;
				}

				item = obj.GetComponent<Luck25SelectItem>();
				// Each new tile's lock signal drives the shared lock and the countdown; its
				// buy-gold requests are forwarded unchanged.
				item.LockAllRoom.AddListener(delegate (bool isLock)
				{
					LockAllRoomHandler(isLock);
					if (isLock) { StartEnterCountDown(); } else { StopEnterCountDown(); }
				});
				item.FastBuyGold.AddListener(delegate (int id)
				{
					FastBuyGold.Dispatch(id);
				});
				// Tiles are placed under children named GameObject1, GameObject2 and so on, so the
				// third config goes under GameObject3. Without that child, the tile is hidden and
				// left out of allObjList.
				Transform ob = scrollViewRoot.transform.Find("GameObject" + (i + 1));
				if (ob == null)
				{
					Log.E(ELogTag.Task, "Luck25SelectRoomView->InitSelectItem() config item count surpass anim count,current =" + (i + 1));
					obj.SetActive(false);
					continue;
				}

				Transform tr = obj.transform;
				tr.parent = ob;
				tr.localScale = Vector3.one;
				tr.localPosition = Vector3.zero;
				obj.SetActive(true);
			}

			// SetMatchInfo must run before the tile can be clicked, because its click paths read
			// the config.
			item.SetMatchInfo(set);
			allObjList.Add(item.gameObject);
		}
		GetOnlineNumSignal.Dispatch(configList);
	}

	private void ShowSelectItem()
	{
		// A non-negative QuestSkipRoomId enters that room once and is then reset to -1, so
		// reopening the view does not enter it again.
		if (_luck25Model.QuestSkipRoomId >= 0)
		{
			EnterRoom(_luck25Model.QuestSkipRoomId);
			_luck25Model.QuestSkipRoomId = -1;
		}
	}

	/// <summary>
	/// Each tile scans the first nNum entries, and an entry whose OnlineTypeID equals the tile's
	/// SceneId sets its count from PlayerNum at the same index. Example: OnlineTypeID {7, 9} with
	/// PlayerNum {30, 12} gives the tile for scene 9 a count of 12.
	/// </summary>
	public void ResponeOnlineNum(Pocket.CRspGetSceneOnlinePara para)
	{
		for (int i = 0; i < allObjList.Count; i++)
		{
			if (allObjList[i] != null)
			{
				var item = allObjList[i].GetComponent<Luck25SelectItem>();
				if (item != null)
					for (int j = 0; j < para.nNum; j++)
					{
						if (item.GetRoomId() == para.OnlineTypeID[j])
						{
							item.SetOnlineMemberNum(para.PlayerNum[j]);
						}
					}
			}
		}
	}

	public void LockAllRoomHandler(bool isLock)
	{
		Log.D(ELogTag.Luck25, "LockAllRoom isLock = " + isLock);
		MessageManager messageManager = MessageManager.GetInstance();
		if (isLock)
		{
			// Only one indicator exists at a time; repeated locks reuse it.
			if (_loading == null)
			{
				_loading = messageManager.NewLoading(0f);
			}
		}
		else
		{
			// _loading is set to null after deletion, so a later lock creates a new
			// loading indicator.
			if (_loading != null)
			{
				messageManager.DeleteLoading(_loading);
				_loading = null;
			}
		}
		for (int i = 0; i < allObjList.Count; ++i)
		{
			if (allObjList[i] != null)
			{
				var item = allObjList[i].GetComponent<Luck25SelectItem>();
				if (item != null)
					item.LockRoomHandler(isLock);
			}
		}

		if (quickEnterBtn != null)
		{
			if (isLock)
			{
				// While locked, quick enter gets an empty handler, so its clicks do nothing.
				UIEventListener.Get(quickEnterBtn).onClick = delegate { };
			}
			else
			{
				UIEventListener.Get(quickEnterBtn).onClick = QuickEnterBtnClick;
			}
		}

	}

	/// <summary>
	/// Tiles are matched by config ID, not SceneId; with no match this falls back to quick enter.
	/// </summary>
	public void EnterRoom(int roomId)
	{
		for (int i = 0; i < allObjList.Count; ++i)
		{
			if (allObjList[i] != null)
			{
				var item = allObjList[i].GetComponent<Luck25SelectItem>();
				if (item != null)
				{
					if (item.GetId() == roomId)
					{
						item.EnterRoom();
						return;
					}
				}
			}
		}
		QuickEnterBtnClick(null);
	}
}
