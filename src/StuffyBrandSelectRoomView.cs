/*
 * Builds and drives the room-selection screen. InitSelectItem creates one StuffyBrandSelectItem
 * per room config, sorted by SortIndex, places each under a numbered slot in the scroll view, and
 * requests online counts through GetOnlineNumSignal; ResponeOnlineNum writes the counts back to
 * the matching cards. Any entry attempt, from a card or the quick-start button, locks every card
 * and the quick-start button behind one loading indicator and starts a 15-second countdown.
 * Event_4403 stops that countdown; if it runs out first, Update unlocks everything.
 */
using com.tencent.branevik.happy28;
using Pocket;
using pocket.tencent.com;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class StuffyBrandSelectRoomView : MonoBehaviour
{
    //规则
    public GameObject ruleBtn;
    //楼层滚动
    public GameObject scrollViewRoot;
    //快速开始
    public GameObject quickEnterBtn;

    public GameObject selectRoomItemPrefab;
    
    public GameObject pvpModeTitle;

    /// <summary>
    /// Card objects in sorted config order; a card whose config had no slot is left out.
    /// </summary>
    List<GameObject> allObjList = new List<GameObject>();
    /// <summary>
    /// The single loading indicator shown while entry is locked; null when unlocked.
    /// </summary>
    private LoadingController _loading;

    private IPlayerModel _playerModel;
    private IStuffyBrandModel _stuffyBrandkModel;
    public Signal<List<TPVPMatchCfg>> GetOnlineNumSignal = new Signal<List<TPVPMatchCfg>>();
    public Signal<int> FastBuyGold = new Signal<int>();
    public Signal<int> OpenMarket = new Signal<int>();
    /// <summary>
    /// The countdown is active from a lock until Event_4403 or an unlock; _startEnterTime holds its
    /// Time.time start.
    /// </summary>
    private bool _isCountdown;
    private float _startEnterTime;
    void Start()
    {
        // Removed in OnDestroy, so the listener lives exactly as long as the view.
        Messenger.AddListener("Event_4403", OnFetchRoomEvent);
        UIEventListener.Get(this.quickEnterBtn).onClick = QuickEnterBtnClick;
        // The prefab is only a template; its clones are activated once they are placed in a slot.
        this.selectRoomItemPrefab.SetActive(false);
    }
    void Update()
    {
        // A 15-second safety release: a lock started at Time.time 100 is lifted on the first frame
        // after 115 unless Event_4403 stopped the countdown.
        if(_isCountdown && Time.time - _startEnterTime > 15f)
        {
            _isCountdown = false;
            LockAllRoomHandler(false);
        }
    }
    void OnDestroy()
    {
        Messenger.RemoveListener("Event_4403", OnFetchRoomEvent);
    }

    private void OnFetchRoomEvent()
    {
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
    /// <summary>
    /// The GameObject argument is not read, so EnterRoom can call this with null.
    /// </summary>
    private void QuickEnterBtnClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound, false);
        if (_playerModel == null)
        {
            _playerModel = DataReader.GetInstance().GetPlayerModel();
        }
        if (_stuffyBrandkModel == null)
        {
            _stuffyBrandkModel = DataReader.GetInstance().GetStuffyBrandModel();
        }
        if (NetworkManager.Instance().IsConnected)
        {
            LockAllRoomHandler(true);
            StartEnterCountDown();
            if (DataReader.GetInstance().ApplyBroken())
            {
                LockAllRoomHandler(false);
                StopEnterCountDown();
                return;
            }
            //进入房间
            TPVPMatchCfg roomCfg = null;
            int roomId = -1;
            // A result of -2 shows a tip whose confirm opens the market. A non-negative id is
            // entered only when coins are below the cap (or the cap is zero) and, outside the iOS
            // check version, the level meets the minimum. Every other outcome falls through to the
            // unlock at the end.
            roomId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeStuffyBrand, ref roomCfg);
            if (roomId == -2)
            {
                ConfirmPanel panel = new ConfirmPanel();
                string str = ConfigManager.GetInstance().GetLanguage("#00307", new object[0]);
                panel.ShowPanel(OpenMarketView, SHOW_TYPE.Tip, PAY_TYPE.GOLD, string.Empty, 0, str);
                LockAllRoomHandler(false);
                StopEnterCountDown();
                return;
            }
            else if (roomId >= 0)
            {
                if (_playerModel.PlayerPocketInfo.llCoin64 < roomCfg.EntryMaxGold
                    || roomCfg.EntryMaxGold == 0)
                {
                    if (!GameConfig.IsIOSCheckVersion)
                    {
                        if (roomCfg.EntryMinLev == 0
                            || PlayerDataUtil.GetLvFromExp(_playerModel.PlayerPocketInfo.iExp) >= roomCfg.EntryMinLev)
                        {
                            _stuffyBrandkModel.RoomId = roomId;
                            CheckGoldLockEnterRoom(roomId);
                            return;
                        }
                    }
                    else
                    {
                        _stuffyBrandkModel.RoomId = roomId;
                        CheckGoldLockEnterRoom(roomId);
                        return;
                    }
                }
            }
            LockAllRoomHandler(false);
            StopEnterCountDown();
        }
    }

    /// <summary>
    /// 检测是否锁定房间
    /// </summary>
    /// <param name="nRoomId"></param>
    private void CheckGoldLockEnterRoom(int nRoomId)
    {
        // When the server reports gold-lock bit 0, only the tips are shown. This method dispatches
        // no unlock, so the loading lock stays until Event_4403 arrives or the 15-second countdown
        // in Update runs out.
        if (TutorialSystem.GetInstance().CheckTutorialFlagStuffyBrand())
        {
            Log.D(ELogTag.StuffyBrand, "StuffyBrandSelectRoomView  .cs ->CheckGoldLockEnterRoom() roomID={0}", nRoomId);
            GameSvrLogic.Instance().ReqPlayerGoldLockFlag(GameInfo.Instance().Uin, delegate(Pocket.CRspGetPlayerLockFlagPara rsp) {
                Log.D(ELogTag.StuffyBrand, "StuffyBrandSelectRoomView  .cs ->CheckGoldLockEnterRoom() Rsp GoldLock roomID={0}, result={1}, flag={2}", nRoomId, rsp.iResult, rsp.dwPlayerLockFlag);
                if (rsp.iResult == 0)
                {
                    if ((rsp.dwPlayerLockFlag & 0x1) != 0)
                    {
                        ChoiceRoomPanel.ShowPlayerGoldLockTips();
                    }
                    else
                    {
                        GameSvrLogic.Instance().ReqFBUserEnterRoom(nRoomId);
                    }
                }
            });
        }
        else
        {
            GameSvrLogic.Instance().ReqFBUserEnterRoom(nRoomId);
        }
    }
    private void OpenMarketView()
    {
        // Asks for the market with argument 1.
        OpenMarket.Dispatch(1);
    }
    /// <summary>
    /// 刷新界面
    /// </summary>
    public void ShowSelectRoomView()
    {
        // Destroys any previous cards before rebuilding, so each card made by InitSelectItem here
        // is a fresh instance.
        if(_stuffyBrandkModel == null)
        {
            _stuffyBrandkModel = DataReader.GetInstance().GetStuffyBrandModel();
        }
        PreLoadRoomInfo();
        this.gameObject.SetActive(true);
        pvpModeTitle.GetComponent<UISprite>().spriteName = "PageTitle4";
        pvpModeTitle.GetComponent<UISprite>().MakePixelPerfect();
        InitSelectItem();
    }
    /// <summary>
    /// 关闭房间
    /// </summary>
    public void CloseSelectRoomView()
    {
        this.gameObject.SetActive(false);
        GameObject.Destroy(this.gameObject);
    }
    /// <summary>
    /// 清理资源
    /// </summary>
    void PreLoadRoomInfo()
    {
        // Empties allObjList, which makes the reuse branch in InitSelectItem unreachable when it
        // is called from ShowSelectRoomView.
        for (int i = 0; i < allObjList.Count; i++)
        {
            GameObject.Destroy(allObjList[i]);
        }
        allObjList.Clear();
    }
    /// <summary>
    /// 初始化房间信息
    /// </summary>
    void InitSelectItem()
    {
        if (_stuffyBrandkModel == null)
        {
            _stuffyBrandkModel = DataReader.GetInstance().GetStuffyBrandModel();
        }
        List<TPVPMatchCfg> stuffyBrandMatchCfgList = null;
        // Only configs whose room type is this mode are listed; a null list leaves the screen
        // without cards.
        stuffyBrandMatchCfgList = ConfigManager.GetInstance().GetConfigListWithFilter<TPVPMatchCfg>((cfg) => { return cfg.RoomType == (int)GameInfo.RoomType.RoomTypeStuffyBrand; });
        if (stuffyBrandMatchCfgList == null)
        {
            return;
        }
        // Ascending SortIndex; configs with indexes 3 and 1 appear as 1, then 3.
        stuffyBrandMatchCfgList.Sort((TPVPMatchCfg kv1, TPVPMatchCfg kv2) =>
        {
            return kv1.SortIndex - kv2.SortIndex;
        });

        for (int index = 0; index < stuffyBrandMatchCfgList.Count; index++)
        {
            TPVPMatchCfg data = stuffyBrandMatchCfgList[index];
            StuffyBrandSelectItem roomInfo = null;
            if(index < allObjList.Count)
            {
                roomInfo = allObjList[index].GetComponent<StuffyBrandSelectItem>();
            }
            else
            {
                GameObject itemObj = GameObject.Instantiate(selectRoomItemPrefab) as GameObject;
                if (null == itemObj)
                {
                    continue;
                }
                roomInfo = itemObj.GetComponent<StuffyBrandSelectItem>();
                // Listeners are attached only to newly created cards. A card's lock event locks or
                // unlocks the whole view and starts or stops the countdown with it.
                roomInfo.LockAllRoom.AddListener((bool isLock) =>
                {
                    LockAllRoomHandler(isLock);
                    if (isLock) { StartEnterCountDown(); } else { StopEnterCountDown(); }
                });
                roomInfo.FastBuyGold.AddListener((int id) =>
                {
                    FastBuyGold.Dispatch(id);
                });
                // Slots are named by position starting at 1, so the third config goes under
                // "GameObject3". A config beyond the available slots is logged, hidden and
                // skipped.
                Transform trans = scrollViewRoot.transform.Find("GameObject" + (index + 1));
                if (trans == null)
                {
                    Log.E(ELogTag.Task, "StuffyBrandSelectRoomView->InitSelectItem() config item count surpass anim count,current ="+ (index + 1));
                    itemObj.SetActive(false);
                    continue;
                }
                Transform t = itemObj.transform;
                t.parent = trans;
                t.localScale = Vector3.one;
                t.localPosition = Vector3.zero;
                itemObj.SetActive(true);
            }
            roomInfo.SetMatchInfo(data);
            allObjList.Add(roomInfo.gameObject);
        }
        // Sends every sorted config, including any that got no slot.
        GetOnlineNumSignal.Dispatch(stuffyBrandMatchCfgList);
    }

    /// <summary>
    /// OnlineTypeID and PlayerNum are parallel arrays whose first nNum entries are read; each card
    /// takes the count whose id equals its scene id.
    /// </summary>
    public void ResponeOnlineNum(CRspGetSceneOnlinePara para)
    {
        for (int i = 0; i < allObjList.Count; i++)
        {
            if (null != allObjList[i])
            {
                StuffyBrandSelectItem itemInfo = allObjList[i].GetComponent<StuffyBrandSelectItem>();
                if (null != itemInfo)
                {
                    for (int j = 0; j < para.nNum; j++)
                    {
                        if (itemInfo.GetRoomId() == para.OnlineTypeID[j])
                        {
                            itemInfo.SetOnlineMemberNum(para.PlayerNum[j]);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Repeated locks reuse one indicator, and unlocking deletes it. The state is pushed to every
    /// card, and while locked the quick-start button gets an empty click handler.
    /// </summary>
    public void LockAllRoomHandler(bool isLock)
    {
        Log.D(ELogTag.StuffyBrand, "LockAllRoom isLock = "+ isLock);
        MessageManager manager = MessageManager.GetInstance();
        if (isLock)
        {
            if (_loading == null)
            {
                _loading = manager.NewLoading(0f);
            }
        }
        else
        {
            if (_loading != null)
            {
                manager.DeleteLoading(_loading);
                _loading = null;
            }
        }
        for (int i = 0; i < allObjList.Count; i++)
        {
            if (null != allObjList[i])
            {
                StuffyBrandSelectItem itemInfo = allObjList[i].GetComponent<StuffyBrandSelectItem>();
                if (itemInfo != null)
                {
                    itemInfo.LockRoomHandler(isLock);
                }
            }
        }
        if(quickEnterBtn != null)
        {
            if(isLock)
            {
                UIEventListener.Get(quickEnterBtn).onClick = delegate (GameObject go)
                {
                };
            }
            else
            {
                UIEventListener.Get(quickEnterBtn).onClick = QuickEnterBtnClick;
            }
        }
    }
    /// <summary>
    /// 进入指定ID的房间
    /// </summary>
    public void EnterRoom(int roomId)
    {
        for (int i = 0; i < allObjList.Count; i++)
        {
            if (null != allObjList[i])
            {
                StuffyBrandSelectItem itemInfo = allObjList[i].GetComponent<StuffyBrandSelectItem>();
                if (itemInfo != null && itemInfo.GetId() == roomId)
                {
                    itemInfo.EnterRoom();
                    return;
                }
            }
        }
        QuickEnterBtnClick(null);
    }
}
