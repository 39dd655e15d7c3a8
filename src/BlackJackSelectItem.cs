/*
 * One room tile on the blackjack room-select screen. SetMatchInfo stores a TPVPMatchCfg and sets
 * the tile's sprites and lock sign from it. A click runs EnterRoom, which checks the room, the
 * player's coins and level, and then asks the server to enter. The tile does not lock or unlock
 * other tiles itself: it raises LockAllRoom and FastBuyGold, and the owning
 * BlackJackSelectRoomView acts on them by calling LockRoomHandler on each tile.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using Pocket;
using com.tencent.branevik.happy28;
using pocket.tencent.com;

public class BlackJackSelectItem : MonoBehaviour
{
    /// <summary>
    /// Carries the config's ExchangeGoldId when the player has fewer coins than the entry fee.
    /// </summary>
    public Signal<int> FastBuyGold = new Signal<int>();
    /// <summary>
    /// True when an entry attempt starts; false when the attempt ends without a pending enter
    /// request, or when the exceed-dialog choice finishes.
    /// </summary>
    public Signal<bool> LockAllRoom = new Signal<bool>();
    public UILabel playerNumLab;
    public UISprite roomLevSpr;
    public UILabel roomMoneyLimitSpr;
    public GameObject roomLockSign;
    public UISprite roomTypeLevSpr;
    public UISprite roomTicketNumSpr;
    public UILabel memberLabel;
    public UISprite roomMemberSign;

    /// <summary>
    /// Set only by SetMatchInfo; click handling and the id getters read it, so SetMatchInfo must
    /// run before any of them.
    /// </summary>
    TPVPMatchCfg _mathCfg;

    IPlayerModel _playerModel;

    pocket.tencent.com.IBJackModel bJackModel;

    void Start()
    {
        // Only sets the starting handler; LockRoomHandler replaces it later while rooms are
        // locked.
        UIEventListener.Get(this.gameObject).onClick = OnClickRoom;
    }

    public TPVPMatchCfg GetMatchInfo()
    {
        return _mathCfg;
    }

    public void SetMatchInfo(TPVPMatchCfg info)
    {
        // The models are fetched on first use because EnterRoom reads _playerModel without
        // checking for null.
        if (null == this.bJackModel)
        {
            this.bJackModel = DataReader.GetInstance().GetBJackModel();
            
        }

        _mathCfg = info;
        if (null == this._playerModel)
        {
            this._playerModel = DataReader.GetInstance().GetPlayerModel();
        }

        int level = _mathCfg.RoomLevel;
        // Levels above 3 use background 01 and the rest use 02, so level 4 gives "pindian_bg_01"
        // and level 2 gives "pindian_bg_02".
        roomLevSpr.spriteName = "pindian_bg_0" + ((level > 3) ? 1 : 2);
        // The level number is appended directly, so level 3 gives "pindian_Screenings_03" and
        // "number_Screenin_3".
        roomTypeLevSpr.spriteName = "pindian_Screenings_0" + _mathCfg.RoomLevel;
        roomTicketNumSpr.spriteName = "number_Screenin_" + _mathCfg.RoomLevel;
        roomMemberSign.spriteName = "RenIcon";

        // The lock sign shows whenever NetworkAdaptor reports the scene as still locked.
        if (NetworkAdaptor.IsRoomUnLocked(_mathCfg.SceneId))
        {
            roomLockSign.SetActive(false);
        }
        else
        {
            roomLockSign.SetActive(true);
        }

    }

    void OnClickRoom(GameObject go)
    {
        Log.D(ELogTag.BlackJack, "ClickRoom rooId = " + _mathCfg.SceneId);
        GameSound.Instance.Play("CommonConfirm.wav", 1f);
        EnterRoom();
    }

    /// <summary>
    /// Checks run in a fixed order: connection, room unlocked, ApplyBroken, coin ceiling, minimum
    /// level, entry fee. The first one that fails ends the attempt, and only a room that passes all
    /// of them is entered.
    /// </summary>
    public void EnterRoom()
    {
        if (null == bJackModel)
        {
            bJackModel = DataReader.GetInstance().GetBJackModel();
        }

        if (NetworkManager.Instance().IsConnected)
        {
            // Every tile is locked before any check, so repeated taps only show a toast while
            // dialogs or server replies are pending.
            LockAllRoom.Dispatch(true);

            if (!NetworkAdaptor.IsRoomUnLocked(_mathCfg.SceneId))
            {
                MessageManager.GetInstance().Dialog("#00042", () =>
                {
                    LockAllRoom.Dispatch(false);
                });
                return;
            }

            Log.D(ELogTag.BlackJack, "playerInfo Coin is : " + _playerModel.PlayerPocketInfo.llCoin64);


            // When ApplyBroken returns true the attempt stops at once and the tiles are unlocked.
            if (DataReader.GetInstance().ApplyBroken())
            {
                LockAllRoom.Dispatch(false);
                return;
            }

            int topLimit = _mathCfg.EntryMaxGold;
            // An EntryMaxGold of 0 means no ceiling. With a ceiling of 100000 and 150000 coins,
            // the dialog offers to move the player to a quick-start room instead.
            if (topLimit != 0 && _playerModel.PlayerPocketInfo.llCoin64 >= topLimit)
            {
                DialogMessage exceedMsg = new DialogMessage();
                exceedMsg.Content = ConfigManager.GetInstance()
                    .GetLanguage("#00323", topLimit);
                exceedMsg.ButtonText1 = "立即前往";
                exceedMsg.ButtonText2 = "取消";
                exceedMsg.CallBack1 = () =>
                {
                    int newRoomId = -1;
                    TPVPMatchCfg roomInfo = null;
                    // Only a positive id is entered. The tiles are unlocked right after, whether
                    // or not a request was sent.
                    newRoomId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeBlackJack, ref roomInfo);
                    if (newRoomId > 0)
                    {
                        bJackModel.RoomId = newRoomId;
                        CheckGoldLockEnterRoom(newRoomId);
                    }
                    LockAllRoom.Dispatch(false);
                };
                exceedMsg.CallBack2 = () =>
                {
                    LockAllRoom.Dispatch(false);
                };
                MessageManager.GetInstance().Dialog(exceedMsg);
            }
            else if (!GameConfig.IsIOSCheckVersion && (_mathCfg.EntryMinLev != 0) && (PlayerDataUtil.GetLvFromExp((int)_playerModel.PlayerPocketInfo.iExp) < _mathCfg.EntryMinLev))
            {
                MessageManager.GetInstance().Dialog("#00318", () =>
                {
                    LockAllRoom.Dispatch(false);
                });
            }
            else if (_playerModel.PlayerPocketInfo.llCoin64 < _mathCfg.EntryFee)
            {
                // With too few coins no request is sent; the owning view forwards the exchange id
                // so coins can be bought.
                FastBuyGold.Dispatch(_mathCfg.ExchangeGoldId);
                LockAllRoom.Dispatch(false);
            }
            else
            {
                // RoomId is set before the request; the BJackModel setter uses it to look up the
                // room's config for the match.
                bJackModel.RoomId = _mathCfg.SceneId;
                CheckGoldLockEnterRoom(_mathCfg.SceneId);
            }
        }
        else
        {
            MessageManager.GetInstance().Toast("#00011");
        }

    }

    /// <summary>
    /// When tutorial flag 21 is set, the server is first asked for the player's gold-lock flag, and
    /// the enter request is sent only if the flag is clear. Otherwise the enter request goes out
    /// directly.
    /// </summary>
    private void CheckGoldLockEnterRoom(int nRoomId)
    {
        if (TutorialSystem.GetInstance().CheckTutorialFlag21())
        {
            Log.D(ELogTag.BlackJack, "BlackJackSelectItem .cs ->CheckGoldLockEnterRoom() roomID={0}", nRoomId);
            GameSvrLogic.Instance().ReqPlayerGoldLockFlag(
                GameInfo.Instance().Uin,
                delegate(CRspGetPlayerLockFlagPara rsp)
                {
                    Log.D(ELogTag.BlackJack, "BlackJackSelectItem .cs ->CheckGoldLockEnterRoom() Rsp GoldLock roomID={0}, result={1}, flag={2}",
                        nRoomId, rsp.iResult, rsp.dwPlayerLockFlag);

                    // When iResult is not 0, the request is not sent and the list is unlocked.
                    if (rsp.iResult == 0)
                    {
                        // Bit 0 set means the player's coins are locked in a bet. A tip is shown
                        // and the tiles are unlocked, with no enter request.
                        if ((rsp.dwPlayerLockFlag & 1u) != 0)  //loc flag 是否处于bet金币锁定状态
                        {
                            ChoiceRoomPanel.ShowPlayerGoldLockTips();

                            //重置loading状态
                            LockAllRoom.Dispatch(false);
                        }
                        else
                        {
                            //loc flag 是否可以正常开始bet
                            GameSvrLogic.Instance().ReqTOUserEnterRoom(nRoomId);
                        }
                    }
                    else
                    {
                        LockAllRoom.Dispatch(false);
                    }
                }
            );
        }
        else
        {
            GameSvrLogic.Instance().ReqTOUserEnterRoom(nRoomId);
        }
    }

    // <summary>
    // 请求在线人数回馈
    // </summary>
    // <param name="nNum"></param>
    public void SetOnlineMemberNum(int nNum)
    {
        // Called by BlackJackSelectRoomView.ResponeOnlineNum when an online count arrives for this
        // tile's scene.
        memberLabel.text = nNum.ToString();
    }

    public int GetRoomId()
    {
        return _mathCfg.SceneId;
    }

    /// <summary>
    /// Returns the config ID, not the SceneId; BlackJackSelectRoomView.EnterRoom matches tiles by
    /// this value.
    /// </summary>
    public int GetId()
    {
        return _mathCfg.ID;
    }

    /// <summary>
    /// While locked, a click only shows the "#91042" toast; unlocking puts OnClickRoom back.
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
