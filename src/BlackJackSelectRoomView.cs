/*
 * Builds the blackjack room-select screen and runs its quick-enter button. ShowSelectRoomView
 * clears old tiles, then creates one BlackJackSelectItem per blackjack config under numbered
 * anchors and asks for online counts, which come back through ResponeOnlineNum. Tile signals and
 * the quick-enter path both go through LockAllRoomHandler, which shows a loading indicator and
 * locks every tile and the quick button. A 15-second countdown checked in Update unlocks
 * everything if no "Event_4003" arrives; that event only stops the countdown. EnterRoom starts a
 * specific tile's entry, or quick entry when no tile matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pocket;
using pocket.tencent.com;
using com.tencent.branevik.happy28;
using strange.extensions.signal.impl;

public class BlackJackSelectRoomView : MonoBehaviour
{
    /// <summary>
    /// Dispatched with the sorted config list once the tiles exist, so the listener can request
    /// online counts for those scenes.
    /// </summary>
    public Signal<List<TPVPMatchCfg>> GetOnlineNumSignal = new Signal<List<TPVPMatchCfg>>();

    /// <summary>
    /// Forwards each tile's FastBuyGold exchange id.
    /// </summary>
    public Signal<int> FastBuyGold = new Signal<int>();

    public Signal<int> OpenMarket = new Signal<int>();

    public GameObject ruleBtn;
    public GameObject scrollViewRoot;
    public GameObject quickEnterBtn;
    public GameObject selectRoomItemPrefab;
    public GameObject pvpModeTitle;

    /// <summary>
    /// Tile GameObjects in config order. LockAllRoomHandler, ResponeOnlineNum and EnterRoom loop
    /// over this list.
    /// </summary>
    private List<GameObject> allObjList = new List<GameObject>();

    private pocket.tencent.com.IPlayerModel _playerModel;
    private pocket.tencent.com.IBJackModel _bjackModel;


    //锁房loading
    private LoadingController _loading;
    //快速进入房间保护按钮
    private bool _isCountdown = false;
    /// <summary>
    /// Time.time when the countdown started; Update compares against it only while _isCountdown is
    /// true.
    /// </summary>
    private float _startEnterTime;

    void Start()
    {
        // The listener is removed in OnDestroy, so it lasts exactly as long as this view.
        Messenger.AddListener("Event_4003", OnFetchRoomEvent);

        UIEventListener.Get(this.quickEnterBtn).onClick = QuickEnterBtnClick;
        // The prefab stays hidden; it is only a template for Instantiate.
        selectRoomItemPrefab.SetActive(false);
    }

    private void Update()
    {
        if (_isCountdown)
        {
            // If the countdown started at 10.0 s, the first frame after 25.0 s clears the flag and
            // unlocks the rooms.
            if (Time.time - _startEnterTime > 15.0f)
            {
                _isCountdown = false;
                this.LockAllRoomHandler(false);
            }
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener("Event_4003", OnFetchRoomEvent);
    }

    private void OnFetchRoomEvent()
    {
        // Only the countdown stops; the loading indicator and tile locks stay until something
        // calls LockAllRoomHandler(false).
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
        GameSound.Instance.Play("CommonConfirm.wav", 1f);

        if (null == this._playerModel)
        {
            this._playerModel = DataReader.GetInstance().GetPlayerModel();
        }

        if (null == this._bjackModel)
        {
            this._bjackModel = DataReader.GetInstance().GetBJackModel();
        }

        // Nothing happens while disconnected: no lock, no countdown and no message.
        if (NetworkManager.Instance().IsConnected)
        {
            this.LockAllRoomHandler(true);
            this.StartEnterCountDown();

            if (DataReader.GetInstance().ApplyBroken())
            {
                this.LockAllRoomHandler(false);
                this.StopEnterCountDown();
                return;
            }

            //VIP换房逻辑
            TPVPMatchCfg roomInfo = null;
            int newRoomId = -1;
            // GetQuickStartRoomId fills roomInfo. It returns -2 when the market prompt should be
            // shown, an id of 0 or more for a usable room, and any other negative value ends the
            // attempt.
            newRoomId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeBlackJack, ref roomInfo);

            if (newRoomId == -2)
            {
                ConfirmPanel panel = new ConfirmPanel();
                string msg = ConfigManager.GetInstance().GetLanguage("#00307");
                // The panel calls OpenMarketView, which opens the market view.
                panel.ShowPanel(OpenMarketView, SHOW_TYPE.Tip, PAY_TYPE.GOLD, string.Empty, 0, msg);
                this.LockAllRoomHandler(false);
                this.StopEnterCountDown();

            }
            else if (newRoomId >= 0)
            {
                //相应金币段满足条件，并且满足VIP等级要求
                if (_playerModel.PlayerPocketInfo.llCoin64 < roomInfo.EntryMaxGold || (roomInfo.EntryMaxGold == 0))
                {
                    if (!GameConfig.IsIOSCheckVersion)
                    {
                        // A level below EntryMinLev ends the attempt silently; the iOS check build
                        // skips this check.
                        if (roomInfo.EntryMinLev != 0 && (PlayerDataUtil.GetLvFromExp((int)_playerModel.PlayerPocketInfo.iExp) < roomInfo.EntryMinLev))
                        {
                            this.LockAllRoomHandler(false);
                            this.StopEnterCountDown();
                            return;
                        }
                    }

                    //金币锁定
                    _bjackModel.RoomId = newRoomId;
                    // Setting RoomId first gives BJackModel the room's config before the enter
                    // request goes out.
                    CheckGoldLockEnterRoom(newRoomId);
                }
                else
                {
                    this.LockAllRoomHandler(false);
                    this.StopEnterCountDown();
                }   
            }
            else
            {
                this.LockAllRoomHandler(false);
                this.StopEnterCountDown();
            }
        }
    }

    /// <summary>
    /// Same flow as the tile's version, but a set lock flag or a non-zero result does not unlock
    /// here. In that case the 15-second countdown started by QuickEnterBtnClick releases the lock.
    /// </summary>
    private void CheckGoldLockEnterRoom(int nRoomId)
    {
        if (TutorialSystem.GetInstance().CheckTutorialFlag21())
        {
            Log.D(ELogTag.BlackJack, "BlackJackSelectRoomView .cs ->CheckGoldLockEnterRoom() roomID={0}", nRoomId);
            GameSvrLogic.Instance().ReqPlayerGoldLockFlag(
                GameInfo.Instance().Uin,
                delegate(CRspGetPlayerLockFlagPara rsp)
                {
                    Log.D(ELogTag.BlackJack, "BlackJackSelectRoomView .cs ->CheckGoldLockEnterRoom() Rsp GoldLock roomID={0}, result={1}, flag={2}",
                        nRoomId, rsp.iResult, rsp.dwPlayerLockFlag);

                    if (rsp.iResult == 0)
                    {
                        if ((rsp.dwPlayerLockFlag & 1u) != 0)  //loc flag 是否处于bet金币锁定状态
                        {
                            ChoiceRoomPanel.ShowPlayerGoldLockTips();
                        }
                        else
                        {
                            //loc flag 是否可以正常开始bet
                            GameSvrLogic.Instance().ReqTOUserEnterRoom(nRoomId);
                        }
                    }
                }
            );
        }
        else
        {
            GameSvrLogic.Instance().ReqTOUserEnterRoom(nRoomId);
        }
    }

    private void OpenMarketView()
    {
        OpenMarket.Dispatch(1);    //mainView 1->SC_GATE_CONVERT
    }

    /// <summary>
    /// PreLoadRoomInfo empties allObjList before InitSelectItem, so each call instantiates fresh
    /// tiles.
    /// </summary>
    public void ShowSelectRoomView()
    {
        if (null == this._bjackModel)
        {
            this._bjackModel = DataReader.GetInstance().GetBJackModel();
        }
       
        this.PreLoadRoomInfo();
        this.gameObject.SetActive(true);

        // Resizes the title sprite to its texture's pixel size after the view becomes active.
        this.pvpModeTitle.GetComponent<UISprite>().MakePixelPerfect();

        
        this.InitSelectItem();
        StartCoroutine(DelayShowScrollView());

    }

    public void CloseSelectRoomView()
    {
        this.gameObject.SetActive(false);
        // Destroying the object triggers OnDestroy, which removes the "Event_4003" listener.
        Destroy(this.gameObject);
    }

    System.Collections.IEnumerator DelayShowScrollView()
    {
        yield return null;
    }

    private void PreLoadRoomInfo()
    {
        for (int i = 0; i < allObjList.Count; i++)
        {
            // Destroys the previous tiles before the list is cleared, so they do not stay in the
            // scene.
            GameObject.Destroy(allObjList[i]);
        }
        allObjList.Clear();
    }

    private void InitSelectItem()
    {
        if (null == this._bjackModel)
        {
            this._bjackModel = DataReader.GetInstance().GetBJackModel();
        }

        List<TPVPMatchCfg> configList = null;
        // Only configs whose RoomType is blackjack are kept. If the result is null, no tiles are
        // built and no online counts are requested.
        configList = ConfigManager.GetInstance().GetConfigListWithFilter<TPVPMatchCfg>(delegate(TPVPMatchCfg cfg)
        {
            return cfg.RoomType == (int)GameInfo.RoomType.RoomTypeBlackJack;
        });

        if (null == configList)
        {
            return;
        }

        configList.Sort(delegate(TPVPMatchCfg kv1, TPVPMatchCfg kv2)
        {
            // Sorts by ascending SortIndex, so configs with indexes 3 and 1 appear as 1, then 3.
            return kv1.SortIndex - kv2.SortIndex;
        });

        for (int i = 0; i < configList.Count; ++i)
        {
            TPVPMatchCfg roomCfg = configList[i];
            BlackJackSelectItem selectItem = null;
            if (i < allObjList.Count)
            {
                selectItem = allObjList[i].GetComponent<BlackJackSelectItem>();
            }
            else
            {
                GameObject item = GameObject.Instantiate(selectRoomItemPrefab) as GameObject;

                if (null == item)
                {
                    continue;
                }

                selectItem = item.GetComponent<BlackJackSelectItem>();
                // A tile's lock signal also starts or stops the countdown, so a tile-driven entry
                // gets the same 15-second release as quick entry.
                selectItem.LockAllRoom.AddListener((isLock) =>
                {
                    LockAllRoomHandler(isLock);
                    if (isLock) { StartEnterCountDown(); } else { StopEnterCountDown(); }
                });
                selectItem.FastBuyGold.AddListener((id) => { FastBuyGold.Dispatch(id); });

                // Anchors are looked up as "GameObject1", "GameObject2" and so on. A config with
                // no anchor has its tile hidden and not added to allObjList, so that tile never
                // receives lock, count or enter calls.
                Transform itemTransform = scrollViewRoot.transform.Find("GameObject" + (i + 1));
                if (itemTransform == null)
                {
                    Log.E(ELogTag.Task, "BlackJackSelectRoomView->InitSelectItem() config item count surpass anim count,current =" + (i+1));
                    item.SetActive(false);
                    continue;
                }

                Transform t = item.transform;
                // Scale and position are reset after parenting so the tile sits exactly on its
                // anchor.
                t.parent = itemTransform;
                t.localScale = Vector3.one;
                t.localPosition = Vector3.zero;

                item.SetActive(true);
            }
            // The config is set after placement, and only then is the tile added to allObjList.
            selectItem.SetMatchInfo(roomCfg);
            allObjList.Add(selectItem.gameObject);
        }

        this.GetOnlineNumSignal.Dispatch(configList);
    }

    /// <summary>
    /// Compares each tile's SceneId with the first nNum entries of OnlineTypeID and shows the
    /// PlayerNum at the same index. With OnlineTypeID [101, 102] and PlayerNum [30, 12], the tile
    /// for scene 102 shows 12.
    /// </summary>
    public void ResponeOnlineNum(CRspGetSceneOnlinePara para)
    {
        for (int i = 0; i < allObjList.Count; ++i)
        {
            if (allObjList[i] != null)
            {
                BlackJackSelectItem objItem = allObjList[i].GetComponent<BlackJackSelectItem>();
                if (objItem != null)
                {
                    for (int j = 0; j < para.nNum; ++j)
                    {
                        if (objItem.GetRoomId() == para.OnlineTypeID[j])
                        {
                            objItem.SetOnlineMemberNum(para.PlayerNum[j]);
                        }
                    }
                }
            }
        }
    }

    public void LockAllRoomHandler(bool isLock)
    {
        Log.D(ELogTag.BlackJack, "LockAllRoom isLock = " + isLock);
        MessageManager mg = MessageManager.GetInstance();
        if (isLock)
        {
            // Locking twice reuses the existing indicator instead of stacking a second one;
            // unlocking deletes it and clears the reference.
            if (null == _loading)
            {
                _loading = mg.NewLoading(0f);
            }
        }
        else
        {
            if (null != _loading)
            {
                mg.DeleteLoading(_loading);
                _loading = null;
            }
        }

        for (int i = 0; i < allObjList.Count; ++i)
        {
            if (allObjList[i] != null)
            {
                BlackJackSelectItem objItem = allObjList[i].GetComponent<BlackJackSelectItem>();
                if (objItem != null)
                {
                    objItem.LockRoomHandler(isLock);
                }
            }
        }

        if (quickEnterBtn != null)
        {
            if (isLock)
            {
                // While locked, the quick button gets an empty handler, so taps do nothing.
                UIEventListener.Get(this.quickEnterBtn).onClick = delegate(GameObject go) { };
            }
            else
            {
                UIEventListener.Get(this.quickEnterBtn).onClick = QuickEnterBtnClick;
            }
        }
    }

    /// <summary>
    /// 在BlackJackSceneView中点击快捷bet按钮
    /// </summary>
    /// <param name="roomId"></param>
    public void EnterRoom(int roomId)
    {
        for (int i = 0; i < allObjList.Count; ++i)
        {
            if (allObjList[i] != null)
            {
                BlackJackSelectItem objItem = allObjList[i].GetComponent<BlackJackSelectItem>();
                if (objItem != null && objItem.GetId() == roomId)
                {
                    objItem.EnterRoom();
                    return;
                }
            }
        }
        QuickEnterBtnClick(null);
    }
}
