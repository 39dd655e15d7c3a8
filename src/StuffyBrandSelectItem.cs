/*
 * Represents one room card in the room-selection list. SetMatchInfo binds a match config to the
 * card and draws its sprites and lock sign, and a click runs EnterRoom. EnterRoom raises
 * LockAllRoom(true) before its checks and dispatches LockAllRoom(false) wherever it gives up, so
 * the owning view can block input while a dialog or request is pending. Entry passes lock,
 * bankruptcy, maximum-gold, level and fee checks in that order, then CheckGoldLockEnterRoom may
 * query the server's gold-lock flag before the enter request is sent.
 */
using com.tencent.branevik.happy28;
using pocket.tencent.com;
using strange.extensions.signal.impl;
using UnityEngine;
public class StuffyBrandSelectItem : MonoBehaviour
{
    public UILabel playerNumLab;

    //人数上限
    public UISprite roomLevSpr;

    //背景
    public UILabel roomMoneyLimitSpr;

    //入场金额
    public UISprite roomTicketSpr;

    //入场券
    public GameObject roomLockSign;

    //锁定图标

    public UISprite roomTypeLevSpr;

    //房类图标
    public UILabel memberLabel;

    //在线人数
    private TPVPMatchCfg _mathCfg;
    /// <summary>
    /// The models are fetched lazily from DataReader on first use by SetMatchInfo or EnterRoom.
    /// </summary>
    private IPlayerModel _playerModel;
    private IStuffyBrandModel stuffyBrandModel;
    /// <summary>
    /// Carries the config's exchange id when the player cannot pay the entry fee.
    /// </summary>
    public Signal<int> FastBuyGold = new Signal<int>();
    /// <summary>
    /// true locks all cards while an entry attempt is in progress; false releases them.
    /// </summary>
    public Signal<bool> LockAllRoom = new Signal<bool>();
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = OnClickRoom;
    }
    public TPVPMatchCfg GetMatchInfo()
    {
        return _mathCfg;
    }
    public void SetMatchInfo(TPVPMatchCfg info)
    {
        if(stuffyBrandModel==null)
        {
            stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
        }
        _mathCfg = info;
        if (_playerModel == null)
        {
            _playerModel = DataReader.GetInstance().GetPlayerModel();
        }
        int level = _mathCfg.RoomLevel;
        // Levels above 3 use background 01, and all others use 02; level 5 gives
        // "menpai_room_bg_01", level 2 gives "menpai_room_bg_02".
        this.roomLevSpr.spriteName = "menpai_room_bg_0" + (level > 3 ? 1 : 2);
        roomTypeLevSpr.spriteName = "meipai_Screenings_0" + _mathCfg.RoomLevel;
        roomTicketSpr.spriteName = "number_Screenin_" + _mathCfg.RoomLevel;

        // The lock sign shows whenever the config's scene id is not unlocked.
        if (NetworkAdaptor.IsRoomUnLocked(_mathCfg.SceneId))
        {
            this.roomLockSign.SetActive(false);
        }
        else
        {
            this.roomLockSign.SetActive(true);
        }
    }
    private void OnClickRoom(GameObject go)
    {
        Log.D(ELogTag.StuffyBrand, "ClickRoom rooId = " + _mathCfg.SceneId);
        GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound, false);
        EnterRoom();
    }
    public void EnterRoom()
    {
        if (stuffyBrandModel == null)
        {
            stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
        }
        // When disconnected, only a toast appears and no lock is raised.
        if (NetworkManager.Instance().IsConnected)
        {
            // Locking first blocks repeat clicks while the dialogs below are open.
            LockAllRoom.Dispatch(true);
            if (!NetworkAdaptor.IsRoomUnLocked(_mathCfg.SceneId))
            {
                MessageManager.GetInstance().Dialog("#00042", delegate() {
                    LockAllRoom.Dispatch(false);
                });
                return;
            }
            Log.D(ELogTag.StuffyBrand, "playerInfo Coin is : " + _playerModel.PlayerPocketInfo.llCoin64);
            if (DataReader.GetInstance().ApplyBroken())
            {
                LockAllRoom.Dispatch(false);
                return;
            }
            int entryMaxGold = _mathCfg.EntryMaxGold;
            // A cap of zero means no cap. At or above the cap (for example, 150000 coins against
            // 100000), a dialog offers a quick-start room; only ids above 0 are entered, and both
            // buttons release the lock.
            if (entryMaxGold != 0 && _playerModel.PlayerPocketInfo.llCoin64 >= entryMaxGold)
            {
                DialogMessage message = new DialogMessage();
                message.Content = ConfigManager.GetInstance().GetLanguage("#00323", entryMaxGold);
                message.ButtonText1 = "立即前往";
                message.ButtonText2 = "取消";
                message.CallBack1 = delegate() {
                    TPVPMatchCfg cfg = null;
                    int roomId = -1;
                    roomId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeStuffyBrand, ref cfg);
                    if (roomId > 0)
                    {
                        stuffyBrandModel.RoomId = roomId;
                        CheckGoldLockEnterRoom(roomId);
                    }
                    LockAllRoom.Dispatch(false);
                };
                message.CallBack2 = delegate() {
                    LockAllRoom.Dispatch(false);
                };
                MessageManager.GetInstance().Dialog(message);
                return;
            }
            // The level requirement is skipped in the iOS check version or when the minimum is
            // zero.
            if (!GameConfig.IsIOSCheckVersion && _mathCfg.EntryMinLev != 0 && PlayerDataUtil.GetLvFromExp(_playerModel.PlayerPocketInfo.iExp) < _mathCfg.EntryMinLev)
            {
                MessageManager.GetInstance().Dialog("#00318", delegate()
                {
                    LockAllRoom.Dispatch(false);
                });
                return;
            }
            // A player short of the fee is sent to fast purchase instead of entering.
            if (_playerModel.PlayerPocketInfo.llCoin64 < _mathCfg.EntryFee)
            {
                FastBuyGold.Dispatch(_mathCfg.ExchangeGoldId);
                LockAllRoom.Dispatch(false);
                return;
            }
            // The model's room id is set before the request, so later handlers can read which room
            // was chosen.
            stuffyBrandModel.RoomId = _mathCfg.SceneId;
            CheckGoldLockEnterRoom(_mathCfg.SceneId);
        }
        else
        {
            MessageManager.GetInstance().Toast("#00011");
        }
    }
    /// <summary>
    /// While the tutorial check returns true, the server is asked for the gold-lock flag first. Bit
    /// 0 set means gold is locked: entry is refused and input unlocked. A non-zero iResult unlocks
    /// input without entering.
    /// </summary>
    private void CheckGoldLockEnterRoom(int nRoomId)
    {
        if (TutorialSystem.GetInstance().CheckTutorialFlagStuffyBrand())
        {
            Log.D(ELogTag.StuffyBrand, "StuffyBrandSelectItem .cs ->CheckGoldLockEnterRoom() roomID={0}", nRoomId);
            GameSvrLogic.Instance().ReqPlayerGoldLockFlag(GameInfo.Instance().Uin, delegate(Pocket.CRspGetPlayerLockFlagPara rsp) {
                Log.D(ELogTag.StuffyBrand, "StuffyBrandSelectItem .cs ->CheckGoldLockEnterRoom() Rsp GoldLock roomID={0}, result={1}, flag={2}", nRoomId, rsp.iResult, rsp.dwPlayerLockFlag);
                if (rsp.iResult == 0)
                {
                    if ((rsp.dwPlayerLockFlag & 1) != 0)
                    {
                        ChoiceRoomPanel.ShowPlayerGoldLockTips();
                        LockAllRoom.Dispatch(false);
                    }
                    else
                    {
                        GameSvrLogic.Instance().ReqFBUserEnterRoom(nRoomId);
                    }
                }
                else
                {
                    LockAllRoom.Dispatch(false);
                }
            });
        }
        else
        {
            // Without the tutorial flag, the enter request goes out with no gold-lock query.
            GameSvrLogic.Instance().ReqFBUserEnterRoom(nRoomId);
        }
    }
    /// <summary>
    /// 设置房间显示人数
    /// </summary>
    /// <param name="nNum"></param>
    public void SetOnlineMemberNum(int nNum)
    {
        this.memberLabel.text = nNum.ToString();
    }
    public int GetRoomId()
    {
        return _mathCfg.SceneId;
    }
    public int GetId()
    {
        return _mathCfg.ID;
    }
    /// <summary>
    /// Because onClick is assigned rather than added, locking replaces the click handler with a
    /// toast, and unlocking puts OnClickRoom back.
    /// </summary>
    public void LockRoomHandler(bool isLock)
    {
        if (isLock)
        {
            UIEventListener.Get(this.gameObject).onClick = delegate(GameObject go)
            {
                MessageManager.GetInstance().Toast("#91042");
            };
        }
        else
        {
            UIEventListener.Get(this.gameObject).onClick = OnClickRoom;
        }
    }
}
