/*
 * Builds and runs a room selection screen for the hundred room type. ShowSelectRoomView destroys
 * earlier entries and creates one item for each matching match config, sorted by SortIndex and
 * placed under numbered anchors. It then dispatches the config list to request online counts,
 * which come back through ResponeOnlineNum. An enter attempt, from an item or from the quick enter
 * button, locks all rooms, shows a loading indicator and starts a 15-second timeout. Update
 * releases the lock when the timeout expires, and a rejected quick enter releases it at once. The
 * Event_4103 message only stops the timeout. Not enough gold leads to the market through the
 * OpenMarket signal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using pocket.tencent.com;
using com.tencent.branevik.happy28;
using strange.extensions.signal.impl;

public class HundredSelectRoomView : MonoBehaviour
{
    public GameObject ruleBtn;
    public GameObject scrollViewRoot;
    public GameObject quickEnterBtn;
    public GameObject selectRoomItemPrefab;
    public GameObject pvpModeTitle;
    private LoadingController _loading;
    /// <summary>
    /// Item GameObjects created by InitSelectItem, in sorted config order; PreLoadRoomInfo destroys
    /// and clears them.
    /// </summary>
    private List<GameObject> allObjList = new List<GameObject>();
    private IPlayerModel _playerModel;
    private IHundredModel _hundredModel;

    /// <summary>
    /// Set while an enter attempt is pending; together with _startEnterTime, Update uses it to time
    /// out the lock.
    /// </summary>
    private bool _isCountdown = false;
    private float _startEnterTime;

    public Signal<List<TPVPMatchCfg>> GetOnlineNumSignal = new Signal<List<TPVPMatchCfg>>();
    public Signal<int> FastBuyGold = new Signal<int>();
    public Signal<int> OpenMarket = new Signal<int>();

    void Start()
    {
        Messenger.AddListener("Event_4103", OnFetchRoomEvent);

        UIEventListener.Get(quickEnterBtn).onClick = QuickEnterBtnClick;

        // 准备预制好按钮
        selectRoomItemPrefab.SetActive(false);
    }

	void Update ()
	{
	    // If the countdown is not stopped within 15 seconds of Time.time, rooms are unlocked and
	    // the flag is cleared, so this fires once.
	    if (_isCountdown && Time.time - _startEnterTime > 15f)
	    {
	        _isCountdown = false;
            LockAllRoomHandler(false);
	    }
	}

    void OnDestroy()
    {
        Messenger.RemoveListener("Event_4103", OnFetchRoomEvent);
    }

    private void OnFetchRoomEvent()
    {
        // This only stops the timeout; the lock and the loading indicator are left as they are.
        StopEnterCountDown();
    }

    private void StartEnterCountDown()
    {
        _isCountdown = true;
        _startEnterTime = Time.time;
    }

    private void StopEnterCountDown()
    {
        _isCountdown = false;
    }

    private void QuickEnterBtnClick(GameObject go)
    {
        pocket.tencent.com.GameSound.Instance.Play("CommonConfirm.wav");

        // Both models are fetched lazily on first use.
        if (_playerModel == null) { _playerModel = DataReader.GetInstance().GetPlayerModel(); }
        if (_hundredModel == null) { _hundredModel = DataReader.GetInstance().GetHundredModel(); }

        if (NetworkManager.Instance().IsConnected)
        {
            // Rooms are locked before any check so repeated clicks are ignored. Each path below
            // that does not send an enter request unlocks them again and stops the countdown.
            LockAllRoomHandler(true);
            StartEnterCountDown();

            // When ApplyBroken returns true, the attempt is dropped and the lock undone.
            if (DataReader.GetInstance().ApplyBroken()) // 判断提示破产数据是否到期
            {
                LockAllRoomHandler(false);
                StopEnterCountDown();
                return;
            }

            TPVPMatchCfg tPVPMatchConfig = null;
            int goodMatchId = -1;

            // A result of -2 leads to the gold prompt below. Any value of 0 or more is a room ID,
            // with its config returned through the ref parameter. Other values fall through to
            // unlocking.
            goodMatchId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeHundred, ref tPVPMatchConfig);
            if (goodMatchId == -2)
            {
                ConfirmPanel adjustGoldPanel = new ConfirmPanel();
                string message = ConfigManager.GetInstance().GetLanguage("#00307");
                // The prompt's callback, OpenMarketView, dispatches OpenMarket with the gold pay
                // type.
                adjustGoldPanel.ShowPanel(OpenMarketView, SHOW_TYPE.Tip, PAY_TYPE.GOLD, string.Empty, 0, message);

                LockAllRoomHandler(false);
                StopEnterCountDown();
                return;
            }
	        if (goodMatchId >= 0)
	        {
	            // The coin check passes when the player holds less than EntryMaxGold, or when
	            // EntryMaxGold is 0, which skips the cap.
	            if (_playerModel.PlayerPocketInfo.llCoin64 < tPVPMatchConfig.EntryMaxGold 
                    || tPVPMatchConfig.EntryMaxGold == 0)
	            {
                    // Outside the iOS check version, the player also needs EntryMinLev of 0 or a
                    // level from experience at least that high; in the check version the level
                    // check is skipped.
                    if (!GameConfig.IsIOSCheckVersion)
                    {
                        if (tPVPMatchConfig.EntryMinLev == 0
                            || PlayerDataUtil.GetLvFromExp(_playerModel.PlayerPocketInfo.iExp) >=
                            tPVPMatchConfig.EntryMinLev)
                        {
                            // RoomId is stored before the request; the lock stays on, and only the
                            // timeout or code outside this method releases it.
                            _hundredModel.RoomId = goodMatchId;
                            GameSvrLogic.Instance().ReqHPUserEnterRoom(goodMatchId);
                            return;
                        }
                    }
                    else
                    {
                        _hundredModel.RoomId = goodMatchId;
                        GameSvrLogic.Instance().ReqHPUserEnterRoom(goodMatchId);
                        return;
                    }
	            }
	        }
            LockAllRoomHandler(false);
            StopEnterCountDown();
        }
    }

    private void OpenMarketView()
    {
        OpenMarket.Dispatch((int)PAY_TYPE.GOLD);
    }

    public void ShowSelectRoomView()
    {
        if (_hundredModel == null) { _hundredModel = DataReader.GetInstance().GetHundredModel(); }

        // 预加载
        PreLoadRoomInfo();

	    // Old items are destroyed first, then the object is activated and the items are rebuilt.
	    gameObject.SetActive(true);
        InitSelectItem();
        StartCoroutine(DelayShowScrollView());
    }

    public void CloseSelectRoomView()
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    IEnumerator DelayShowScrollView()
    {
        yield return null;
    }

    private void PreLoadRoomInfo()
    {
        for (int i = 0; i < allObjList.Count; i++)
        {
            // Destroy takes effect at the end of the frame, but the list is cleared at once, so
            // the following InitSelectItem creates new items.
            Destroy(allObjList[i]);
        }
        allObjList.Clear();
    }

    private void InitSelectItem()
    {
        if (_hundredModel == null) { _hundredModel = DataReader.GetInstance().GetHundredModel(); }

        List<TPVPMatchCfg> cfgList = null;
        cfgList = ConfigManager.GetInstance().GetConfigListWithFilter<TPVPMatchCfg>((cfg) =>
        {
            return cfg.RoomType == (int) GameInfo.RoomType.RoomTypeHundred;
        });
        if (cfgList == null) { return; }
        // Sorts ascending by SortIndex using subtraction; for example, 3 - 5 = -2 puts the item
        // with index 3 first.
        cfgList.Sort((kv1, kv2) => { return kv1.SortIndex - kv2.SortIndex; });
        for (int i = 0; i < cfgList.Count; i++)
        {
            TPVPMatchCfg config = cfgList[i];
            HundredSelectItem item = null;
            if (i < allObjList.Count)
            {
                item = allObjList[i].GetComponent<HundredSelectItem>();
            }
            else
            {
                GameObject newItem = Instantiate(selectRoomItemPrefab) as GameObject;
                if (newItem == null) { continue; }

                item = newItem.GetComponent<HundredSelectItem>();
                // Listeners are attached only when an item is created. An item's lock request also
                // starts or stops the shared timeout.
                item.LockAllRoom.AddListener((isLock) =>
                {
                    LockAllRoomHandler(isLock);
                    if (isLock) { StartEnterCountDown(); } else { StopEnterCountDown(); }
                });
                item.FastBuyGold.AddListener((id) =>
                {
                    FastBuyGold.Dispatch(id);
                });

                // Anchors are looked up by position as GameObject1, GameObject2 and so on. A
                // config with no anchor is logged, hidden and skipped, so it never enters
                // allObjList.
                Transform listItemLocation = scrollViewRoot.transform.Find("GameObject" + (i + 1));
                if (listItemLocation == null)
                {
                    Log.E(ELogTag.Task, "HundredSelectRoomView->InitSelectItem() config item count surpass anim count,current ="
                        + (i + 1));
                    newItem.SetActive(false);
                    continue;
                }

                Transform t = newItem.transform;
                // After reparenting, the local position is reset to zero and the scale to one so
                // the item sits on its anchor.
                t.parent = listItemLocation;
                t.localScale = Vector3.one;
                t.localPosition = Vector3.zero; 
                newItem.SetActive(true);
            }

            item.SetMatchInfo(config);
            // Skipped configs are missing from allObjList, so its indexes can drift from cfgList
            // indexes.
            allObjList.Add(item.gameObject);
        }
        // The full sorted config list is dispatched, including any configs that got no item.
        GetOnlineNumSignal.Dispatch(cfgList);
    }

    public void ResponeOnlineNum(Pocket.CRspGetSceneOnlinePara para)
    {
        for (int i = 0; i < allObjList.Count; i++)
        {
            if (allObjList[i] != null)
            {
                HundredSelectItem item = allObjList[i].GetComponent<HundredSelectItem>();
                if (item != null)
                {
                    // Each item scans the first nNum entries of the parallel arrays OnlineTypeID
                    // and PlayerNum, and takes the count whose ID matches its room ID.
                    for (int j = 0; j < para.nNum; j++)
                    {
                        if (item.GetRoomId() ==  para.OnlineTypeID[j])
                        {
                            item.SetOnlineMemberNum(para.PlayerNum[j]);
                        }
                    }
                }
            }
        }
    }

    public void LockAllRoomHandler(bool isLock)
    {
        Log.D(ELogTag.Hundred, "LockAllRoom isLock = " + isLock);

        MessageManager mm = MessageManager.GetInstance();
        if (isLock)
        {
            // At most one loading indicator exists: repeated locks keep the current one, and
            // unlocking deletes it and clears the field.
            if (_loading == null)
            {
                _loading = mm.NewLoading(0);
            }
        }
        else if (_loading != null)
        {
            mm.DeleteLoading(_loading);
            _loading = null;
        }

        for (int i = 0; i < allObjList.Count; i++)
        {
            if (allObjList[i] != null)
            {
                HundredSelectItem item = allObjList[i].GetComponent<HundredSelectItem>();
                if (item != null)
                {
                    item.LockRoomHandler(isLock);
                }
            }
        }

        if (quickEnterBtn != null)
        {
            if (isLock)
            {
                // While rooms are locked, the button gets a do-nothing handler in place of
                // QuickEnterBtnClick.
                UIEventListener.Get(quickEnterBtn).onClick = go => { };
            }
            else
            {
                UIEventListener.Get(quickEnterBtn).onClick = QuickEnterBtnClick;
            }
        }
    }

    public void EnterRoom(int roomId)
    {
        for (int i = 0; i < allObjList.Count; i++)
        {
            if (allObjList[i] != null)
            {
                HundredSelectItem item = allObjList[i].GetComponent<HundredSelectItem>();
                // Items are matched here by GetId, while online counts are matched by GetRoomId.
                if (item != null && item.GetId() == roomId)
                {
                    item.EnterRoom();
                    return;
                }
            }
        }

        // If no item has that ID, this falls back to the quick enter flow with null as the clicked
        // object.
        QuickEnterBtnClick(null);
    }
}
