/*
 * Drives one room tile in the room-selection list. SetMatchInfo fills the sprites, the fee text
 * and the lock badge from a TPVPMatchCfg, and a click runs EnterRoom. EnterRoom checks the
 * connection, whether the room is unlocked, ApplyBroken, the maximum-gold cap, the minimum level
 * and the entry fee, in that order. Only when all of these pass does it record the room id on the
 * Luck25 model and go on to the gold-lock check before the enter request. The tile never locks
 * itself: it raises LockAllRoom so the owning view can block every tile, and each early exit
 * releases the lock, either directly or when its dialog is closed.
 */
using com.tencent.branevik.happy28;
using pocket.tencent.com;
using strange.extensions.signal.impl;
using UnityEngine;

public class Luck25SelectItem : MonoBehaviour
{
	/// <summary>
	/// Raised with the config's ExchangeGoldId when the player's coins are below the entry fee; the
	/// owning view forwards it unchanged.
	/// </summary>
	public Signal<int> FastBuyGold = new Signal<int>();

	/// <summary>
	/// True asks the owner to block all room clicks while an enter attempt is in progress; false
	/// releases them.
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
	/// Config of the room this tile shows. It stays null until SetMatchInfo runs, and every click
	/// path and id getter reads it.
	/// </summary>
	private TPVPMatchCfg _mathCfg;
	private IPlayerModel _playerModel;
	private ILuck25Model luck25Model;

	private void Start()
	{
		// Start wires the normal click handler; LockRoomHandler later swaps it for a toast while
		// rooms are locked, and back again.
		UIEventListener.Get(gameObject).onClick = OnClickRoom;
	}

	public TPVPMatchCfg GetMatchInfo()
	{
		return _mathCfg;
	}

	public void SetMatchInfo(TPVPMatchCfg info)
	{
		// _playerModel is fetched only here, so EnterRoom relies on SetMatchInfo having run first.
		if (luck25Model == null)
			luck25Model = DataReader.GetInstance().GetLuck25Model();
		_mathCfg = info;
		if (_playerModel == null)
			_playerModel = DataReader.GetInstance().GetPlayerModel();
		int value = _mathCfg.RoomLevel;
		// Levels above 3 use background 01 and the rest use 02. For example, RoomLevel 5 gives
		// "pindian_bg_01" and RoomLevel 2 gives "pindian_bg_02".
		roomLevSpr.spriteName = "pindian_bg_0" + (value > 3 ? 1 : 2);
		roomTypeLevSpr.spriteName = "pindian_Screenings_0" + _mathCfg.RoomLevel;
		roomTicketNumSpr.spriteName = "number_Screenin_" + _mathCfg.RoomLevel;
		roomMemberSign.spriteName = "RenIcon";
		// In any mode other than these two, the fee label keeps its previous text.
		if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
		{
			roomMoneyLimitSpr.text = "[b]" + PlayerDataUtil.GetSelectRoomCountString(_mathCfg.EntryFee, _mathCfg.EntryMaxGold) + "[-]";
		}
		else if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
		{
			roomMoneyLimitSpr.text = "[b]" + PlayerDataUtil.GetSelectRelaxRoomCountString(_mathCfg.EntryFee) + "[-]";
		}
		if (NetworkAdaptor.IsRoomUnLocked(_mathCfg.SceneId))
			roomLockSign.SetActive(false);
		else
			roomLockSign.SetActive(true);
	}

	private void OnClickRoom(GameObject go)
	{
		Log.D(ELogTag.Luck25, "ClickRoom rooId = " + _mathCfg.SceneId);
		pocket.tencent.com.GameSound.Instance.Play("CommonConfirm.wav", 1f, false);
		EnterRoom();
	}

	public void EnterRoom()
	{
		if (luck25Model == null)
			luck25Model = DataReader.GetInstance().GetLuck25Model();

		if (NetworkManager.Instance().IsConnected)
		{
			// The lock is raised before any check, so each exit below must release it.
			LockAllRoom.Dispatch(true);

			if (!NetworkAdaptor.IsRoomUnLocked(_mathCfg.SceneId))
			{
				MessageManager.GetInstance().Dialog("#00042", delegate
				{
					LockAllRoom.Dispatch(false);
				});
				return;
			}
			Log.D(ELogTag.Luck25, "playerInfo Coin is : " + _playerModel.PlayerPocketInfo.llCoin64);
			if (DataReader.GetInstance().ApplyBroken())
			{
				LockAllRoom.Dispatch(false);
				return;
			}
			// 判断是否超写战神场
			int maxCoin = _mathCfg.EntryMaxGold;
			// An EntryMaxGold of zero means no cap. Example: with a cap of 100000, a player with
			// 150000 coins gets a dialog offering a quick-start room instead, while 99999 coins
			// passes on to the next check.
			if (maxCoin != 0 && _playerModel.PlayerPocketInfo.llCoin64 >= maxCoin)
			{
				DialogMessage dialog = new DialogMessage();
				dialog.Content = ConfigManager.GetInstance().GetLanguage("#00323", maxCoin);
				dialog.ButtonText1 = "立即前往";
				dialog.ButtonText2 = "取消";
				// Accepting picks a quick-start room for the current mode and tries to enter it
				// only when the id is above zero; the lock is released right after, whatever the
				// id.
				dialog.CallBack1 = delegate
				{
					TPVPMatchCfg target = null;
					int targetId = -1;
					if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
					{
						targetId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeLuck25, ref target);
					}
					else
					{
						targetId = PlayerDataUtil.GetQuickStartRoomId(GameInfo.RoomType.RoomTypeLuck28Relax, ref target);
					}
					if (targetId > 0)
					{
						luck25Model.RoomId = targetId;
						CheckGoldLockEnterRoom(targetId);
					}
					LockAllRoom.Dispatch(false);
				};
				dialog.CallBack2 = delegate
				{
					LockAllRoom.Dispatch(false);
				};
				MessageManager.GetInstance().Dialog(dialog);
				return;
			}
			// 判断是否用户等级不足
			if (!GameConfig.IsIOSCheckVersion && _mathCfg.EntryMinLev != 0 && PlayerDataUtil.GetLvFromExp(_playerModel.PlayerPocketInfo.iExp) < _mathCfg.EntryMinLev)
			{
				MessageManager.GetInstance().Dialog("#00318", delegate
				{
					LockAllRoom.Dispatch(false);
				});
				return;
			}
			// 判断用户剩余金币
			if (_playerModel.PlayerPocketInfo.llCoin64 < _mathCfg.EntryFee)  
			{
				FastBuyGold.Dispatch(_mathCfg.ExchangeGoldId);
				LockAllRoom.Dispatch(false);
				return;
			}
			// RoomId is stored on the model before the enter request goes out.
			luck25Model.RoomId = _mathCfg.SceneId;
			CheckGoldLockEnterRoom(_mathCfg.SceneId);
		}
		else
		{
			MessageManager.GetInstance().Toast("#00011");
		}
	}

	/// <summary>
	/// When CheckTutorialFlag28 is true, the player's lock flags are fetched first, and the enter
	/// request goes out only if the call succeeds with bit 0x0001 clear. If that bit is set, a tip
	/// is shown and the lock is released. On the entering path the lock stays raised.
	/// </summary>
	private void CheckGoldLockEnterRoom(int nRoomId)
	{
		// 25|欢乐28: 财富锁检查
		if (TutorialSystem.GetInstance().CheckTutorialFlag28())
		{
			Log.D(ELogTag.Luck25, "Luck25SelectItem.cs ->CheckGoldLockEnterRoom() roomID={0}", nRoomId);
			GameSvrLogic.Instance().ReqPlayerGoldLockFlag(GameInfo.Instance().Uin, delegate (Pocket.CRspGetPlayerLockFlagPara rsp)
			{
				Log.D(ELogTag.Luck25, "Luck25SelectItem.cs ->CheckGoldLockEnterRoom() Rsp GoldLock roomID={0}, result={1}, flag={2}",
					nRoomId, rsp.iResult, rsp.dwPlayerLockFlag);
				// A non-zero result unlocks the cards without entering.
				if (rsp.iResult == 0)
				{
					if ((rsp.dwPlayerLockFlag & 0x0001) != 0)
					{
						// 财富锁屏蔽, 发起弹窗提示界面
						ChoiceRoomPanel.ShowPlayerGoldLockTips();
						LockAllRoom.Dispatch(false);
					}
					else
					{
						GameSvrLogic.Instance().ReqTFUserEnterRoom(nRoomId);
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
			// 直接数据包请求, 进入房间
			GameSvrLogic.Instance().ReqTFUserEnterRoom(nRoomId);
		}
	}

	public void SetOnlineMemberNum(int nNum)
	{
		memberLabel.text = nNum.ToString();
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
	/// The owner calls this for every tile. While locked, a click only shows a toast, so a second
	/// enter attempt cannot start.
	/// </summary>
	public void LockRoomHandler(bool isLock)
	{
		if (isLock)
		{
			UIEventListener.Get(gameObject).onClick = delegate { MessageManager.GetInstance().Toast("#91042"); };
		}
		else
		{
			UIEventListener.Get(gameObject).onClick = OnClickRoom;
		}
	}
}
