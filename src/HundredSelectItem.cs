/*
 * Drives one entry in the hundred-player room list. SetMatchInfo fills the entry's textures,
 * sprite names, label colour and lock sign from a match config. A click runs EnterRoom, which
 * checks the connection, unlock state, bankruptcy aid, carry cap, level and entry fee before
 * asking the server to join. While connected, LockAllRoom is dispatched with true at the start of
 * an attempt and with false on each exit that does not send a join request for this room.
 * LockRoomHandler swaps the click handler for a toast while the list is locked. SetMatchInfo must
 * run first, because EnterRoom and the getters read the stored config.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using pocket.tencent.com;
using com.tencent.branevik.happy28;

/*玩法:依次排列每个场次的订阅信息*/
public class HundredSelectItem : MonoBehaviour{
 
    public UILabel playerNumLab;    
    public UITexture roomLevSpr;
    public UILabel roomMoneyLimitSpr;
    public GameObject roomLockSign;
    public UISprite roomTypeLevSpr;
    public UILabel memberLabel;

    public UISprite roomMemberSign;

    /// <summary>
    /// Background textures indexed by RoomLevel minus 1; a level outside the array keeps the
    /// current texture.
    /// </summary>
    public Texture2D[] RoomSelTextures;

    //打开场次时发生
    public Signal<int> FastBuyGold = new Signal<int>();
    /// <summary>
    /// True when a connected entry attempt starts; false when it ends without joining this room.
    /// </summary>
    public Signal<bool> LockAllRoom = new Signal<bool>();
    /// <summary>
    /// Config stored by SetMatchInfo; EnterRoom, GetRoomId and GetId all dereference it.
    /// </summary>
    private TPVPMatchCfg _mathCfg;
    private IPlayerModel _playerModel;
    private IHundredModel _hundredModel;

    private void Start() 
    {
        // Initial click handler; LockRoomHandler may later replace it.
        UIEventListener.Get(gameObject).onClick = OnClickRoom;
    }

	public TPVPMatchCfg GetMatchInfo()
	{
		return _mathCfg;
	}
    public void SetMatchInfo(TPVPMatchCfg info)
    {
        if (_hundredModel == null)
        {
            _hundredModel = DataReader.GetInstance().GetHundredModel();
        }
        _mathCfg = info;

        if (_playerModel == null)
        {
            _playerModel = DataReader.GetInstance().GetPlayerModel();
        }

        //尝试解决图集问题, 赋值贴图
        int index = _mathCfg.RoomLevel - 1;
        if(index >= 0 && index < RoomSelTextures.Length)
        {
            roomLevSpr.mainTexture = RoomSelTextures[index];
        }

        roomTypeLevSpr.spriteName = "lucky25_room_text_0" + _mathCfg.RoomLevel;

        roomMemberSign.spriteName = "RenIcon";
        
        //因为新文本渐变范塔 颜色用代码实现原本的脚本
        if (index == 0)
        {
            //新手场颜色
            playerNumLab.color = new Color(124.0f / 255.0f, 177.0f / 255.0f, 174.0f / 255.0f);
        }
        else if (index == 1)
        {
            //进阶场颜色
            playerNumLab.color = new Color(147.0f / 255.0f, 187.0f / 255.0f, 216.0f / 255.0f);
        }
        else
        {
            //争霸场颜色
            playerNumLab.color = new Color(154.0f / 255.0f, 129.0f / 255.0f, 177.0f / 255.0f);
        }


        // Shows the lock sign for rooms not yet unlocked; EnterRoom repeats the same check before
        // joining.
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
		Log.D(ELogTag.Hundred, "ClickRoom rooId = " + _mathCfg.SceneId);
        GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false,false);
        EnterRoom();
    }

    public void EnterRoom()
    {
        if (_hundredModel == null)
        {
            _hundredModel = DataReader.GetInstance().GetHundredModel();
        }

        // When offline, only a toast is shown and LockAllRoom is never dispatched.
        if (NetworkManager.Instance().IsConnected)
        {
            //客户端服务器不对等暂时做成每次进入都锁定其他房间
            LockAllRoom.Dispatch(true);

            //房间等级校验
            if (!NetworkAdaptor.IsRoomUnLocked(_mathCfg.SceneId))
            {
                // A still-locked room shows a dialog, and the other rooms are released only when
                // it is dismissed.
                MessageManager.GetInstance().Dialog("#00042", () =>
                {
                    LockAllRoom.Dispatch(false);
                });
                return;
            }

            //测试帐号报错
            Log.D(ELogTag.Hundred, "playerInfo Coin is : " + _playerModel.PlayerPocketInfo.llCoin64);
            //检测是否有破产补助，有的话先领取破产补助
            if (DataReader.GetInstance().ApplyBroken()) 
            {
                // Once bankruptcy aid is applied, entry stops here and the room list is released.
                LockAllRoom.Dispatch(false);//解除锁定
                
                return;
            }
            Log.D(ELogTag.Hundred, "EnterRoom checked broken");

            //进入房间时有最高携带限制
            int enterMaxGold = _mathCfg.EntryMaxGold;
            // An EntryMaxGold of 0 means no cap. At or above the cap the player is offered a
            // quick-start room instead; for example, a cap of 100000 with 100000 coins shows the
            // dialog.
            if (enterMaxGold != 0 && _playerModel.PlayerPocketInfo.llCoin64 >= enterMaxGold)
            {
                DialogMessage message = new DialogMessage();
                message.Content = ConfigManager.GetInstance().GetLanguage("#00323", enterMaxGold);
                message.ButtonText1 = "立即前往";
                message.ButtonText2 = "取消";
                message.CallBack1 = () => {
                    //快速匹配
                    TPVPMatchCfg tpvpMatchCfg = null;
                    int roomId = -1 ;
                    // Quick start sends a join request only when a positive room id comes back;
                    // either way the list is released.
                    roomId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeHundred, ref tpvpMatchCfg);
                    if ( roomId > 0 )
                    {
                        _hundredModel.RoomId = roomId;
                        GameSvrLogic.Instance().ReqHPUserEnterRoom(roomId);
                    }

                    LockAllRoom.Dispatch(false);
                };
                message.CallBack2 = () => {
                    LockAllRoom.Dispatch(false);
                };
                MessageManager.GetInstance().Dialog(message);
                return;
            }
            Log.D(ELogTag.Hundred, "EnterRoom checked entryMaxGold");

            //等级限制 如果是审核版本的话
            if (!GameConfig.IsIOSCheckVersion && _mathCfg.EntryMinLev != 0 && PlayerDataUtil.GetLvFromExp(_playerModel.PlayerPocketInfo.iExp) < _mathCfg.EntryMinLev)
            {
                // The level gate is skipped in the iOS check build and when EntryMinLev is 0.
                MessageManager.GetInstance().Dialog("#00318", () =>
                {
                    LockAllRoom.Dispatch(false);
                });
                return;
            }
            Log.D(ELogTag.Hundred, "EnterRoom checked IsIOSCheckVersion");

            //钱校验
            if (_playerModel.PlayerPocketInfo.llCoin64 < _mathCfg.EntryFee)
            {
                // Too few coins opens the buy flow for this room's exchange item instead of
                // joining.
                this.FastBuyGold.Dispatch(_mathCfg.ExchangeGoldId);//购买金币
                LockAllRoom.Dispatch(false);
                return;
            }

            //进入食堂房间（百人牛牛）
            //初始化数据及发送进入房间的协议｀
            Log.D(ELogTag.Hundred, "EnterRoom ReqHPUserEnterRoom");
            // RoomId is set to this room before the join request goes out. No release is
            // dispatched on this path, so other rooms stay locked.
            _hundredModel.RoomId = _mathCfg.SceneId;
            GameSvrLogic.Instance().ReqHPUserEnterRoom(_mathCfg.SceneId);

            return;
        }
        else
        {
            MessageManager.GetInstance().Toast("#00011");
            return;
        }
    }

    //在线房间人数
    public void SetOnlineMemberNum(int nNum)
    {
        memberLabel.text = nNum+"";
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
    /// While locked, clicks only show a toast; unlocking restores OnClickRoom.
    /// </summary>
    public void LockRoomHandler(bool isLock)
    {
        if (isLock)
        {
            UIEventListener.Get(gameObject).onClick = (go) =>
            {
                MessageManager.GetInstance().Toast("#91042");
            };
        }
        else
        {
            UIEventListener.Get(gameObject).onClick = OnClickRoom;
        }
    }
}
