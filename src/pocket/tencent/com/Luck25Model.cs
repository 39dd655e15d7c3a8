/*
 * Holds client-side state for one Luck25 table: the latest table snapshot from the server, the
 * game config, fields copied from the snapshot such as room, status, seat and prize pools, and
 * player genders. SyncCTFTableData replaces the snapshot and copies its fields; later player, bet
 * and win updates edit that snapshot's player array in place and dereference it, so they expect a
 * snapshot to have been synced first. The local player's seat is refreshed whenever an update
 * carries their uin, and GetPlayerPosIndx turns seats into screen positions relative to that seat.
 */
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;
using Pocket;

namespace pocket.tencent.com
{
	public class Luck25Model : ILuck25Model
    {
		public Luck25Model()
		{
			QuestSkipRoomId = -1;
		}

		public void AddFakePlayer(CTFPlayerInfo playerinfo)
		{
			// The snapshot's players are reduced to this single entry; the seat update below runs
			// even when there is no snapshot.
			if (_gameTableData != null)
			{
				_gameTableData.bPlayerCount = 1;
				_gameTableData.astPlayer = new CTFPlayerInfo[1];
				_gameTableData.astPlayer[0] = playerinfo;
			}
			if(playerinfo.dwUin==GameInfo.Instance().Uin)
			{
				SeadId = playerinfo.bSeatNum;
			}
		}

		/// <summary>
		/// Only an entry whose uin is already present is overwritten; a player not in the array is
		/// not added and the count stays the same.
		/// </summary>
		public void AddPlayerInfo(CTFPlayerInfo playerinfo)
		{
			for (int i = 0; i < _gameTableData.bPlayerCount; i++)
			{
				if (_gameTableData.astPlayer[i].dwUin == playerinfo.dwUin)
				{
					_gameTableData.astPlayer[i] = playerinfo;
				}
			}
			if(playerinfo.dwUin==GameInfo.Instance().Uin)
			{
				SeadId = playerinfo.bSeatNum;
			}
		}

		public void RemovePlayerInfo(uint uin)
		{
			// A leaving player's uin and seat are zeroed instead of shrinking the array, so
			// bPlayerCount still counts the vacated slot; GetPlayerBySeat and GetOtherPlayerGold
			// skip entries with uin 0.
			for (int i = 0; i < _gameTableData.bPlayerCount; i++)
			{
				if (_gameTableData.astPlayer[i].dwUin == uin)
				{
					_gameTableData.astPlayer[i].dwUin = 0;
					_gameTableData.astPlayer[i].bSeatNum = 0;
				}
			}
		}

		#region player gender

		readonly Dictionary<uint,byte> _dicGender = new Dictionary<uint,byte>();

		public void AddGenderInfo(uint uin,byte gender)
		{
			// Removing first makes a repeated uin overwrite the stored gender instead of making
			// Add throw.
			if (_dicGender.ContainsKey(uin))
			{
				_dicGender.Remove(uin);
			}
			_dicGender.Add(uin,gender);
		}
	
		public bool IsMale(uint uin)
		{
			byte gender;
			// Value 1 means male; a uin with no stored gender is also treated as male.
			if (_dicGender.TryGetValue(uin,out gender))
			{
				return gender == 1;
			}
			return true;
		}
		#endregion


		public void ClearPlayerInfo()
		{
			if (_gameTableData != null)
			{
				// The snapshot object is kept but emptied, so methods that loop up to bPlayerCount
				// see zero players.
				_gameTableData.bPlayerCount = 0;
				_gameTableData.astPlayer = null;
			}
			_dicGender.Clear();
        }

        public CTFPlayerInfo GetPlayerBySeat(int seatId)
        {
            for (int i = 0; i < _gameTableData.bPlayerCount; i++)
            {
                if (_gameTableData.astPlayer[i].dwUin != 0 && _gameTableData.astPlayer[i].bSeatNum == seatId)
                {
                    return _gameTableData.astPlayer[i];
                }
            }
            return null;
        }

		public CTFPlayerInfo GetPlayerByUin(uint uin)
		{
			for (int i = 0; i < _gameTableData.bPlayerCount; i++)
			{
				if (_gameTableData.astPlayer[i].dwUin == uin)
				{
					return _gameTableData.astPlayer[i];
				}
			}
			return null;
		}

		public bool IsPlayerInGame(uint uin)
		{
			CTFPlayerInfo playerInfo = GetPlayerByUin(uin);
			if (playerInfo == null)
			{
				return false;
			}
			// A player counts as in game only when the table status is 2 or 3 and their own status
			// is 1 or 2.
			if (TableStatus == 2 || TableStatus == 3)
			{
				if (playerInfo.bStatus == 2 || playerInfo.bStatus == 1)
				{
					return true;
				}
			}
			return false;
		}

		public long GetOtherPlayerGold(uint myUin)
		{
			// Sums coins plus last bet over every occupied slot except myUin; two other players
			// with 500 + 100 and 300 + 0 give 900.
			long total=0;
			for (int i = 0; i < _gameTableData.bPlayerCount; i++)
			{
				if (_gameTableData.astPlayer[i].dwUin != 0 && _gameTableData.astPlayer[i].dwUin != myUin)
				{
					total += _gameTableData.astPlayer[i].llCoinNum;
					total+= _gameTableData.astPlayer[i].iLastBetNum; //add last bet
				}
			}
			return total;
		}

        public void SyncCTFTableData(CTFTableData tabData)
        {
            _gameTableData = tabData;
            RoomId = tabData.iRoomID;
            TableId = tabData.iTableID;
            TableStatus = tabData.bTableStatus;
            RoundIdx = tabData.bRoundIdx;
            StartTime = tabData.dwTime;
            // Index 0 of PrizePoolInfo is the main pool and index 1 the side pool, as the comments
            // in SyncPlayerBetData mark them.
            MainPoolGoldNum = tabData.PrizePoolInfo[0];
            SubPoolGoldNum = tabData.PrizePoolInfo[1];
			for (int i = 0; i < _gameTableData.bPlayerCount; i++)
            {
                if (_gameTableData.astPlayer[i].dwUin == GameInfo.Instance().Uin)
                {
                    SeadId = _gameTableData.astPlayer[i].bSeatNum;
                }
            }
        }
        
        public CTFTableData GetCTFTableData()
        {
            return _gameTableData;
        }

        public void ClearCTFTableData()
        {
            _gameTableData = null;
        }

        /// <summary>
        /// The status is first picked by comparing bet indexes and then overridden by the amounts.
        /// A stored index of 2 and an incoming 2 give STATUS_FOLLOW, but a bettor left with 0 coins
        /// after betting 500 becomes STATUS_ALLIN. If the incoming index is lower than the stored
        /// one and both amounts are nonzero, the previous status remains.
        /// </summary>
        public void SyncPlayerBetData(CTFPlayerPlayerBet betData)
        {
            if (_gameTableData.chCurBetIndex == -1)
            {
                CurBetStatus = BetStatus.STATUS_FIRST;
            }
            else if (_gameTableData.chCurBetIndex == betData.chCurBetIndex)
            {
                CurBetStatus = BetStatus.STATUS_FOLLOW;
            }
            else if (_gameTableData.chCurBetIndex < betData.chCurBetIndex)
            {
                CurBetStatus = BetStatus.STATUS_ADD_BET;
            }
            if (betData.llCoinNum == 0 && betData.iBetNum != 0)
            {
                //全下
                CurBetStatus = BetStatus.STATUS_ALLIN;
            }
            else if (betData.llCoinNum == 0 && betData.iBetNum == 0)
            {
                //跟下
                CurBetStatus = BetStatus.STATUS_AFTER_ALLIN;
            }
            else if (betData.llCoinNum != 0 && betData.iBetNum == 0)
            {
                CurBetStatus = BetStatus.STATUS_AFTER_ALLIN;
            }
            // The incoming index is stored only after the comparison above has used the old one.
            _gameTableData.chCurBetIndex = betData.chCurBetIndex;
            _gameTableData.PrizePoolInfo[0] = betData.PrizePoolInfo[0];//0 主彩池
            _gameTableData.PrizePoolInfo[1] = betData.PrizePoolInfo[1];//1 边彩池
            // update playerinfo
            for (int i = 0; i < _gameTableData.bPlayerCount; i++)
            {
                if (_gameTableData.astPlayer[i].dwUin == betData.dwUin)
                {
                    _gameTableData.astPlayer[i].iLastBetNum = betData.iBetNum;
                    _gameTableData.astPlayer[i].llCoinNum = betData.llCoinNum;
                    if (betData.bNewBall != 0)
                    {
                        // The new ball is written at the current ball count and then the count is
                        // incremented, which appends it to the player's balls.
                        _gameTableData.astPlayer[i].szBall[_gameTableData.astPlayer[i].bBallCount] = betData.bNewBall;
                        _gameTableData.astPlayer[i].bBallCount += 1;
                    }
                }
            }
            // Read back from the snapshot so these properties match the pool values just copied
            // in.
            MainPoolGoldNum = _gameTableData.PrizePoolInfo[0];
            SubPoolGoldNum = _gameTableData.PrizePoolInfo[1];
			if(betData.dwUin==GameInfo.Instance().Uin)
            {
                PassBallNum = betData.bPassBallNum;
            }
        }
        
        public void SyncPlayerWinData(CTFGameEndNotify endNotify)
        {
            // Only the snapshot's status is set to 3 here; the TableStatus property keeps its last
            // synced value.
            _gameTableData.bTableStatus = 3;
            RoundIdx = 0;
            for (int j = 0; j < endNotify.bCount; j++)
            {
                for (int i = 0; i < _gameTableData.bPlayerCount; i++)
                {
                    if (_gameTableData.astPlayer[i].dwUin == endNotify.astGameRes[j].dwUin)
                    {
                        // Each result's coin change is added to every matching player's coins, so
                        // a negative amount lowers them.
                        _gameTableData.astPlayer[i].llCoinNum += endNotify.astGameRes[j].iCoinNum;
                    }
                }
            }
        }

        public void SyncTFGameConfigData(CTFGameConfig cfg)
        {
            _gameCfgData = cfg;
        }
        public CTFGameConfig GetTFGameConfigData()
        {
            return _gameCfgData;
        }
		#region relate property

		public int maxPlayerNum = 3;

		public int GetPlayerPosIndx(int seatNum)
		{
			// Positions are relative to the local seat with three seats: for SeadId 1, seat 1
			// gives 0, seat 2 gives 2, and seat 0 gives 1 because (1 + 2) % 3 is 0. Any other seat
			// logs an error and returns -1.
			if ((SeadId + 1)% maxPlayerNum == seatNum)
			{
				return 2;
			}
			if ((SeadId + 2)% maxPlayerNum == seatNum)
			{
				return 1;
			}
			if (SeadId == seatNum)
			{
				return 0;
			}
			Log.E(ELogTag.Luck25, "GetPlayerPosIndx error! seadNum:"+seatNum+", myseatId:"+SeadId);
			return -1;
		}
		#endregion

		private int _roomId=-1;

        public int RoomId
        {
            get { return _roomId; }
            set {
				if (value != _roomId)
				{
					// The config lookup runs only when the room changes. The last entry with room
					// type 31 or 32 whose SceneId equals the new id becomes RoomCfg, and if none
					// matches, RoomCfg keeps its previous value.
					ArrayList tpvpList = ConfigManager.GetInstance().GetConfigList<global::com.tencent.branevik.happy28.TPVPMatchCfg>();
					if (tpvpList != null)
					{
						for (int i = 0; i < tpvpList.Count; i++)
						{
							global::com.tencent.branevik.happy28.TPVPMatchCfg cfg = tpvpList[i] as global::com.tencent.branevik.happy28.TPVPMatchCfg;
							if (cfg != null && cfg.RoomType == 31 && cfg.SceneId == value)
							{
								RoomCfg = cfg;
							}
							else if (cfg != null && cfg.RoomType == 32 && cfg.SceneId == value)
							{
								RoomCfg = cfg;
							}
						}
					}
				}
				_roomId = value; 
			}
        }
		public global::com.tencent.branevik.happy28.TPVPMatchCfg RoomCfg
		{
			get;
			private set;
		}
        public int TableId
        {
            get;
            set;
        }

        public int TableStatus
        {
            get;
            set;
        }

        public int RoundIdx
        {
            get;
            set;
        }

        public uint StartTime
        {
            get;
            set;
        }

        public int SeadId
        {
            get;
            set;
        }

        public int MainPoolGoldNum
        {
            get;
            set;
        }

        public int SubPoolGoldNum
        {
            get;
            set;
        }

        public int FirstBetNum
        {
            get;
            set;
        }
        public int PassBallNum
        {
            get;
            set;
        }

        public BetStatus CurBetStatus
        {
            get;
            set;
        }

		/// <summary>
		/// Created once and returned by reference, so callers add and remove notifications on this
		/// same list.
		/// </summary>
		private List<CNotifyTFGameNotify> _notifyList = new List<CNotifyTFGameNotify>();

		public List<CNotifyTFGameNotify> Luck25NotifyList
		{
			get { return _notifyList; }
		}

		public bool Offline { get; set; }

		public HOME_GAME_MODE GameMode {get;set;}

		private bool _luck25InitFinish;
		public bool Luck25InitFinish
		{
			get { return _luck25InitFinish; }
			set { _luck25InitFinish = value; }
		}

		public int QuestSkipRoomId { get; set; }

		private CTFGameConfig _gameCfgData;
		private CTFTableData _gameTableData;

		private Dictionary<uint, CTFPlayerInfo> playerInfoList = new Dictionary<uint, CTFPlayerInfo>();
	}
}
