/*
 * Holds the client's state for a blackjack match: the server table snapshot, game config, current
 * room id and its config, the local player's seat and the notification list. SyncTableData stores
 * a table snapshot, and SyncPlayerInfo, RemovePlayerInfo and SyncPlayerWinData patch it as server
 * messages arrive. Lookups scan astPlayer only up to bPlayerCount. Apart from ClearPlayerInfo and
 * Reset, every method that touches _tableData reads it without a null check, so SyncTableData must
 * run first. GetTotalPointByUin scores a hand with blackjack rules, and GetPlayerPosIndx turns
 * server seats into screen positions relative to the local seat.
 */
using System.Collections;
using System.Collections.Generic;
using Pocket;
using pocket.tencent.com;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    public class BJackModel : IBJackModel
    {
        private Pocket.CTOGameConfig _gameConfig;
        private Pocket.CTOTableData _tableData;
        /// <summary>
        /// Stays 2 until the profile callback started by Init supplies the player's gender.
        /// </summary>
        int iGender = 2;

        // all of notifys
        private readonly List<CNotifyTOGameNotify> _notifyList = new List<CNotifyTOGameNotify>();
        


        //房间ID
        private int _roomId = -1;

        /// <summary>
        /// When the id changes, the setter scans every TPVPMatchCfg for a blackjack room with that
        /// SceneId and stores it in RoomCfg. The last match wins, and RoomCfg keeps its old value
        /// if nothing matches.
        /// </summary>
        public int RoomId
        {
            get
            {
                return _roomId;
            }
            set
            {
                // Setting the same id again skips the config scan.
                if (value != _roomId)
                {
                    //重置房间类型配置
                    ArrayList roomList = ConfigManager.GetInstance().GetConfigList<TPVPMatchCfg>();
                    if (null != roomList)
                    {
                        for (int i = 0; i < roomList.Count; ++i)
                        {
                            TPVPMatchCfg roomInfo = roomList[i] as TPVPMatchCfg;
                            if (null != roomInfo
                                && roomInfo.RoomType == (int)GameInfo.RoomType.RoomTypeBlackJack
                                && roomInfo.SceneId == value)
                            {
                                RoomCfg = roomInfo;
                            }
                        }
                    }
                }
                _roomId = value;
            }
        }

        public bool Initialized
        {
            get; set;
        }

        public int TableId
        {
            get; set;
        }

        public int TableStatus
        {
            get; set;
        }

        public int RoundIdx
        {
            get; set;
        }

        public uint StartTime
        {
            get; set;
        }

        public int SeadId
        {
            get; set;
        }

        public bool Offline
        {
            get; set;
        }

        public TPVPMatchCfg RoomCfg
        {
            get; private set;
        }

        public uint[] CandidateArray = new uint[1];

        public byte bCandidateCount = 1;

        public List<CNotifyTOGameNotify> BJackNotifyList
        {
            get
            {
                return _notifyList;
            }
        }


        public bool BJackInitFinish { get; set; }


        /// <summary>
        /// 是否庄位置
        /// </summary>
        /// <param name="uin">玩家ID</param>
        /// <returns></returns>
        public bool IsBanker(uint uin)
        {
            // Compares with the banker uin held in the current table snapshot.
            return uin == _tableData.dwBankerUin;
        }

        /// <summary>
        /// 游戏结束通知
        /// </summary>
        public Pocket.CTOGameEndNotify GameEndData { get; set; }

        private readonly List<CTOPlayerInfo> _tempList = new List<CTOPlayerInfo>();

        public int GetGender()
        {
            return iGender;
        }
        public void Init()
        {
            // The profile may arrive after Initialized is set, and a null profile leaves the
            // gender unchanged.
            DataReader.GetInstance().GetPlayerProfile(GameInfo.Instance().Uin, delegate(CPlayerBaseState getPlayer)
            {
                if (getPlayer != null)
                {
                    this.iGender = getPlayer.iGender;
                }
            }, false);

            this.Initialized = true;
        }

        public void Destroy()
        {
            // Reset drops the player array and notifications before the model is marked
            // uninitialized.
            Reset();
            this.Initialized = false;
        }


        /// <summary>
        /// Copies every other player into _tempList and writes them back from slot 0. Slots past
        /// the new count keep their old references. For example, [A, B, C] without B becomes count
        /// 2 with slots [A, C, C].
        /// </summary>
        public void RemovePlayerInfo(uint dwUin)
        {
            this._tempList.Clear();
            for (int i = 0; i < _tableData.bPlayerCount; i++)
            {
                if (_tableData.astPlayer[i].dwUin != dwUin)
                {
                    this._tempList.Add(_tableData.astPlayer[i]);
                }
            }

            this._tableData.bPlayerCount = (byte)this._tempList.Count;
            for (int i = 0; i < _tableData.bPlayerCount; i++)
            {
                _tableData.astPlayer[i] = _tempList[i];
            }
            this._tempList.Clear();
        }

        /// <summary>
        /// Keeps only the local player, in slot 0, with a count of 1. If the local player is not at
        /// the table, nothing changes.
        /// </summary>
        public void ClearPlayerInfoExceptMe()
        {
            CTOPlayerInfo player = GetPlayerByUin(GameInfo.Instance().Uin);
            if (null == player)
            {
                return;
            }
            _tableData.bPlayerCount = 1;
            _tableData.astPlayer[0] = player;
        }

        public void ClearPlayerInfo()
        {
            if (null != _tableData)
            {
                _tableData.bPlayerCount = 0;
                // Nulls exactly five slots, so astPlayer must hold at least five entries here.
                for (int i = 0; i < 5; i++)
                {
                    _tableData.astPlayer[i] = null;
                    
                }
            }
        }

        public void Reset()
        {
            if (null != _tableData)
            {
                _tableData.bPlayerCount = 0;
                // Unlike ClearPlayerInfo, this drops the whole player array, not just its entries.
                _tableData.astPlayer = null;
            }

            _notifyList.Clear();
            BJackNotifyList.Clear();
        }

        public CTOPlayerInfo GetPlayerBySeat(int seatId)
        {
            for(int i=0;i<_tableData.bPlayerCount;i++)
            {
                // Slots with a uin of 0 count as empty seats and never match.
                if(_tableData.astPlayer[i].dwUin!=0 && _tableData.astPlayer[i].bSeatNum == seatId)
                {
                    return _tableData.astPlayer[i];
                }
            }
            return null;
        }

        public CTOPlayerInfo GetPlayerByUin(uint uin)
        {
            for (int i = 0; i < _tableData.bPlayerCount; i++)
            {
                if (_tableData.astPlayer[i].dwUin == uin)
                {
                    return _tableData.astPlayer[i];
                }
            }

            return null;
        }

        public int GetPlayerPosIndx(int seatNum)
        {
            // Rotates seats so the local seat (SeadId) maps to 0. With SeadId 3, seat 1 gives (1 +
            // 5 - 3) % 5 = 3 and seat 3 gives 0. Adding 5 keeps the left side non-negative for
            // seats 0 to 4.
            return ((seatNum + BJackDefine.BlackjackMaxPlayer - SeadId) % BJackDefine.BlackjackMaxPlayer);
        }

        /// <summary>
        /// 获取玩家位置
        /// </summary>
        /// <param name="uin"></param>
        /// <returns>没有该玩家时返回-1</returns>
        public int GetPlayerPosByUin(uint uin)
        {
            CTOPlayerInfo playerInfo = GetPlayerByUin(uin);

            if (null != playerInfo)
            {
                return GetPlayerPosIndx(playerInfo.bSeatNum);
            }
            return -1;
        }

        public bool IsPlayerInGame(uint uin)
        {
            CTOPlayerInfo playerInfo = GetPlayerByUin(uin);
            if (null == playerInfo)
            {
                return false;
            }

            // A player counts as in game only when the table is at or past TO_STATE_PLAY and the
            // player's bStatus is non-zero.
            if (TableStatus >= (int)TO_GAME_STATE.TO_STATE_PLAY && 0 != playerInfo.bStatus)
            {
                return true;
            }
            return false;
        }

        public void SyncPlayerInfo(CTOPlayerInfo playerInfo)
        {
            // Replaces every entry with the same uin. If none exists, the player is appended at
            // slot bPlayerCount, which needs a free slot in astPlayer.
            bool isExist = false;
            for (int i = 0; i < _tableData.bPlayerCount; i++)
            {
                if (_tableData.astPlayer[i].dwUin == playerInfo.dwUin)
                {
                    _tableData.astPlayer[i] = playerInfo;
                    isExist = true;
                }
            }

            if (!isExist)
            {
                _tableData.astPlayer[_tableData.bPlayerCount] = playerInfo;
                _tableData.bPlayerCount ++;
            }

            // The log reads the first two card entries, so szCardCharArray must hold at least two.
            Log.W(ELogTag.StuffyBrand, "SyncPlayerInfo player:{0}  szCardCharArray:{1}|{2}", playerInfo.dwUin, playerInfo.szCardCharArray[0], playerInfo.szCardCharArray[1]);   

            if (playerInfo.dwUin == GameInfo.Instance().Uin)
            {
                // Updating the local seat here keeps GetPlayerPosIndx correct after the local
                // player's own record changes.
                SeadId = playerInfo.bSeatNum;
            }
        }

        public void SyncTableData(CTOTableData tableData)
        {
            Log.D(ELogTag.BlackJack,"SyncTableData player bPlayerCount:"+tableData.bPlayerCount);
            // Stores the received table object itself, so later patches in this model change that
            // same object.
            _tableData = tableData;

            TableId = tableData.iTableID;
            RoundIdx = tableData.bRoundIdx;
            StartTime = tableData.dwTime;
            TableStatus = (int)_tableData.bTableStatus;
            // Pushes the new table state to BJackController so its game state follows the server.
            BJackController.GetInstance().GameState = (TO_GAME_STATE)TableStatus;
            for (int i = 0; i < _tableData.bPlayerCount; i++)
            {
                if (_tableData.astPlayer[i].dwUin == GameInfo.Instance().Uin)
                {
                    SeadId = _tableData.astPlayer[i].bSeatNum;
                }

                Log.D(ELogTag.StuffyBrand, "SyncTableData player:{0}  szCardCharArray:{1}|{2}", _tableData.astPlayer[i].dwUin, _tableData.astPlayer[i].szCardCharArray[0], _tableData.astPlayer[i].szCardCharArray[1]);   
            }
            
        }

        public CTOTableData GetTableData()
        {
            return _tableData;
        }

        /// <summary>
        /// 清除缓存的座位信息
        /// </summary>
        public void ClearTableData()
        {
            this._tableData = null;
        }


        /// <summary>
        /// Scores a hand. Each card value modulo 13 gives its rank, with 0 meaning 13; an ace
        /// counts 11, ranks 10 to 13 count 10, and the rest count their rank. IsIgnorePrivateCard
        /// skips the first card. An unknown uin scores 0, and if a uin appears twice the last entry
        /// is used.
        /// </summary>
        public int GetTotalPointByUin(uint uin, bool IsIgnorePrivateCard = false)
        {
            int result = 0;
            CTOPlayerInfo curInfo = null;

            for (int i = 0; i < _tableData.bPlayerCount; i++)
            {
                if (_tableData.astPlayer[i].dwUin == uin)
                {
                    curInfo = _tableData.astPlayer[i];
                }
            }

            if (curInfo != null)
            {
                int extAica = 0;
                int cardIdx = 0;
                if (IsIgnorePrivateCard)
                {
                    cardIdx = 1;
                }
                else
                {
                    cardIdx = 0;
                }

                for (; cardIdx < curInfo.bCardCount; cardIdx++)
                {
                    int cardValue = curInfo.szCardCharArray[cardIdx];
                    int agCard = cardValue % 13;
                    if (agCard == 0)
                    {
                        agCard += 13;
                    }

                    //A牌要额外处理
                    if (agCard == 1)
                    {
                        extAica++;
                        result += 11;
                    }
                    //J,Q,K,10均算10点
                    else if (agCard >= 10)
                    {
                        result += 10;
                    }
                    else
                    {
                        result += agCard;
                    }
                }

                for (cardIdx = 0; cardIdx < extAica; cardIdx++)
                {
                    // Each ace drops from 11 to 1 only while the total is over 21. A, A, 9 gives
                    // 31, then 21; A, K, 5 gives 26, then 16.
                    if (result <= BJackDefine.FullPoint)
                    {
                        break;
                    }
                    result = result - 10;
                }
            }

            return result;
        }

        public void SyncPlayerWinData(CTOGameEndNotify endNotify)
        {
            // Marks the round finished and resets RoundIdx before applying the results.
            _tableData.bTableStatus = (byte)TO_GAME_STATE.TO_STATE_END;
            TableStatus = _tableData.bTableStatus;
            RoundIdx = 0;
            for (int i = 0; i < endNotify.bCount; i++)
            {
                for (int j = 0; j < _tableData.bPlayerCount; j++)
                {
                    if (_tableData.astPlayer[j].dwUin == endNotify.astGameRes[i].dwUin)
                    {
                        // Adds each result's coin change to the matching player's balance; results
                        // for uins not at the table are ignored.
                        _tableData.astPlayer[j].llCoinNum += endNotify.astGameRes[i].iCoinNum;
                    }
                }
            }
        }

        public void SyncGameConfigData(CTOGameConfig cfg)
        {
            // Stores the config object as received; GetGameConfigData returns it unchanged.
            _gameConfig = cfg;
        }

        public CTOGameConfig GetGameConfigData()
        {
            return this._gameConfig;
        }
    }
}
