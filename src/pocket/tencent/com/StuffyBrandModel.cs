/*
 * Holds the client-side state of one card table: the latest table snapshot from the server, the
 * game config, the room config found from the room id, and the local player's seat. SyncTableData
 * stores a new snapshot and passes each player through SyncPlayerInfo, which also records SeadId.
 * Seat-to-slot mapping, point totals and bet-cost lookups all read that snapshot and config.
 * Players live in the first bPlayerCount entries of astPlayer, and removal packs them down through
 * a reused scratch list.
 */
namespace pocket.tencent.com
{
    using Pocket;
    using System.Collections.Generic;
    using global::com.tencent.branevik.happy28;

    /// <summary>
    /// 胡闹闯天关数据模型
    /// </summary>
    public class StuffyBrandModel : IStuffyBrandModel
    {
        /// <summary>
        /// 房间ID 标示平台
        /// </summary>
        private int _roomId = -1;

        /// <summary>
        /// 配置数据
        /// </summary>
        private CFBGameConfig _gameConfig;

        /// <summary>
        /// 牌桌数据
        /// </summary>
        private CFBTableData _tableData;

        /// <summary>
        /// Defaults to 2 and is overwritten by Init's profile callback. Calls made before that
        /// callback runs get 2.
        /// </summary>
        private int iGender = 2;

        public int GetGender()
        {
            return iGender;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void Init()
        {
            // Initialized is set right after this request, without waiting for the profile
            // callback.
            DataReader.GetInstance().GetPlayerProfile(GameInfo.Instance().Uin, delegate(CPlayerBaseState getPlayer)
            {
                if (getPlayer != null)
                {
                    iGender = getPlayer.iGender;

                }
                else
                {
                }
            });
            Initialized = true;
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public void Destroy()
        {
            //清除数据
            Reset();
            Initialized = false;
        }

        /// <summary>
        /// 移除用户信息
        /// </summary>
        public void RemovePlayerInfo(uint dwUin)
        {
            // Copies the surviving players into the scratch list in order, then writes them back
            // from index 0 and shrinks the count. With [A, B, C], removing B gives a count of 2
            // and slots [A, C, C], where the last slot lies past the count.
            _tempList.Clear();

            for (int i = 0; i < _tableData.bPlayerCount; ++i)
            {
                if (_tableData.astPlayer[i].dwUin != dwUin)
                {
                    _tempList.Add(_tableData.astPlayer[i]);
                }
            }

            _tableData.bPlayerCount = (byte)_tempList.Count;

            for (int i = 0; i < _tableData.bPlayerCount; ++i)
            {
                _tableData.astPlayer[i] = _tempList[i];
            }

            _tempList.Clear();
        }

        /// <summary>
        /// 清除除了自己之外其他用户
        /// </summary>
        public void ClearPlayerInfoExceptMe()
        {
            var me = GetPlayerByUin(GameInfo.Instance().Uin);
            if (me == null)
                return;

            // Keeps only the local player, in slot 0. Earlier entries past the new count are left
            // in place.
            _tableData.bPlayerCount = 1;
            _tableData.astPlayer[0] = me;
        }

        /// <summary>
        /// 清除所有用户
        /// </summary>
        public void ClearPlayerInfo()
        {
            if (_tableData != null)
            {
                _tableData.bPlayerCount = 0;

                // Clears the first five player slots as well as the count.
                for (int i = 0; i < 5; ++i)
                {
                    _tableData.astPlayer[i] = null;
                }
            }
        }

        /// <summary>
        /// 重置数据
        /// </summary>
        public void Reset()
        {
            if (_tableData != null)
            {
                _tableData.bPlayerCount = 0;
                // The player array itself is dropped. With a count of 0, the lookup loops never
                // index it until a new table arrives through SyncTableData.
                _tableData.astPlayer = null;
            }
            _notifyList.Clear();

            StuffyBrandNotifyList.Clear();
        }

        #region 查询接口
        /// <summary>
        /// 根据Pos获取玩家信息
        /// </summary>
        /// <param name="seatId">玩家座位号</param>
        /// <returns></returns>
        public CFBPlayerInfo GetPlayerBySeat(int seatId)
        {
            for (var i = 0; i < _tableData.bPlayerCount; ++i)
            {
                // Entries with uin 0 are treated as empty, so they never match a seat.
                if (_tableData.astPlayer[i].dwUin != 0 && _tableData.astPlayer[i].bSeatNum == seatId)
                {
                    return _tableData.astPlayer[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 根据ID获取玩家信息
        /// </summary>
        /// <param name="uin">玩家UIN</param>
        /// <returns></returns>
        public CFBPlayerInfo GetPlayerByUin(uint uin)
        {
            if (_tableData == null)
            {
                return null;
            }

            for (var i = 0; i < _tableData.bPlayerCount; ++i)
            {
                if (_tableData.astPlayer[i].dwUin == uin)
                {
                    return _tableData.astPlayer[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取UIN转换为界面空位
        /// </summary>
        /// <param name="seatNum"></param>
        /// <returns></returns>
        public int GetPlayerPosIndx(int seatNum)
        {
            // Rotates seats so that the local seat maps to slot 0. With SeadId 3 and seatNum 1,
            // the result is (1 + 5 - 3) % 5 = 3. Adding 5 keeps the dividend non-negative for
            // seats 0 to 4.
            return (seatNum + 5 - SeadId) % 5;
        }

        /// <summary>
        /// 根据玩家UIN获取座位ID
        /// </summary>
        /// <param name="uin"></param>
        /// <returns></returns>
        public int GetPlayerPosByUin(uint uin)
        {
            var playerInfo = GetPlayerByUin(uin);
            //保护机制
            if (playerInfo != null)
            {
                return GetPlayerPosIndx(playerInfo.bSeatNum);
            }

            // Returns -1 when the uin is not at the table.
            return -1;
        }

        /// <summary>
        /// 判断用户是否在游戏中
        /// </summary>
        /// <param name="uin"></param>
        /// <returns></returns>
        public bool IsPlayerInGame(uint uin)
        {
            var player = GetPlayerByUin(uin);
            if (player != null)
            {
                // A player counts as in game once the table state is at or past
                // FB_GAME_STATE_NEEDCARD, unless that player's status is game over or can-leave.
                if (TableStatus >= (int)FB_GAME_STATE.FB_GAME_STATE_NEEDCARD
                     && player.bStatus != (byte)FB_PLAYER_STATUS.FB_PLAYER_STATUS_GAMEOVER
                     && player.bStatus != (byte)FB_PLAYER_STATUS.FB_PLAYER_STATUS_CANLEAVE
                     )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 同步玩家数据
        /// </summary>
        /// <param name="playerInfo"></param>
        public void SyncPlayerInfo(CFBPlayerInfo playerInfo)
        {
            bool found = false;
            // Replaces every entry with a matching uin. If none matches, the player is appended at
            // index bPlayerCount and the count goes up by one.
            for (var i = (byte)0; i < _tableData.bPlayerCount; ++i)
            {
                if (_tableData.astPlayer[i].dwUin == playerInfo.dwUin)
                {
                    _tableData.astPlayer[i] = playerInfo;
                    found = true;
                }
            }

            if (!found)
            {
                _tableData.astPlayer[_tableData.bPlayerCount] = playerInfo;
                _tableData.bPlayerCount++;
            }

            Log.D(ELogTag.StuffyBrand, "SyncPlayerInfo player:{0}  found:{1} szCardCharArray:{2}|{3}", playerInfo.dwUin, found,
                playerInfo.szCardCharArray[0],
                playerInfo.szCardCharArray[1]);

            // Records the local player's seat, which GetPlayerPosIndx uses for every slot mapping.
            if (playerInfo.dwUin == GameInfo.Instance().Uin)
            {
                SeadId = playerInfo.bSeatNum;
            }
        }

        /// <summary>
        /// 同步牌桌数据
        /// </summary>
        /// <param name="tableData"></param>
        public void SyncTableData(CFBTableData tableData)
        {
            Log.D(ELogTag.StuffyBrand,
                "SyncTableData player bPlayerCount:{0} bTableStatus:{1} bFirstNeedCardSeat:{2} bCurXZSeat:{3} chLastXPSeat:{4} chCurXZIndex:{5} chCurXPIndex:{6} bPrizePoolCount:{7} bPrizePoolCount:{8}",
                tableData.bPlayerCount, tableData.bTableStatus, tableData.bFirstNeedCardSeat,
                tableData.bCurXZSeat, tableData.chLastXPSeat, tableData.chCurXZIndex,
                tableData.chCurXPIndex, tableData.bPrizePoolCount, tableData.PrizePoolInfo[0]);

            _tableData = tableData;

            TableId = tableData.iTableID;
            RoundIdx = tableData.bRoundIdx;
            StartTime = tableData.dwTime;
            TableStatus = _tableData.bTableStatus;
            // Pushes the table state into the controller as well, so both hold the same state.
            StuffyBrandController.GetInstance().GameState = (FB_GAME_STATE)TableStatus;

            // _tableData already holds the new snapshot, so each player finds its own entry in
            // SyncPlayerInfo and the count does not grow. The loop mainly picks up the local seat.
            for (byte i = 0; i < _tableData.bPlayerCount; ++i)
            {
                SyncPlayerInfo(_tableData.astPlayer[i]);
                if (_tableData.astPlayer[i].dwUin == GameInfo.Instance().Uin)
                {
                    SeadId = _tableData.astPlayer[i].bSeatNum;
                }
            }
        }

        /// <summary>
        /// 获取牌桌数据
        /// </summary>
        /// <returns></returns>
        public CFBTableData GetTableData()
        {
            if (_tableData != null)
            {
                Log.D(ELogTag.StuffyBrand,
                  "GetTableData player bPlayerCount:{0} bTableStatus:{1} bFirstNeedCardSeat:{2} bCurXZSeat:{3} chLastXPSeat:{4} chCurXZIndex:{5} chCurXPIndex:{6} bPrizePoolCount:{7}",
                  _tableData.bPlayerCount, _tableData.bTableStatus, _tableData.bFirstNeedCardSeat,
                  _tableData.bCurXZSeat, _tableData.chLastXPSeat, _tableData.chCurXZIndex,
                  _tableData.chCurXPIndex, _tableData.bPrizePoolCount);
            }

            return _tableData;
        }

        /// <summary>
        /// 清除牌桌数据
        /// </summary>
        public void ClearTableData()
        {
            _tableData = null;
        }

        /// <summary>
        /// 获取用户点数
        /// </summary>
        /// <param name="uin"></param>
        /// <returns></returns>
        public int GetTotalPointByUin(uint uin)
        {
            var total = 0;
            CFBPlayerInfo playerInfo = null;
            // If a uin appears more than once, the last matching entry is used.
            for (var i = 0; i < _tableData.bPlayerCount; ++i)
            {
                if (_tableData.astPlayer[i].dwUin == uin)
                {
                    playerInfo = _tableData.astPlayer[i];
                }
            }

            if (playerInfo != null)
            {
                for (var i = 0; i < 2; ++i)
                {
                    int cardChar = playerInfo.szCardCharArray[i];
                    // Each card is taken modulo 13. Values of 10 and above add nothing, and the
                    // rest add up modulo 10. Cards 7 and 18 give 7 and 5, so 12 wraps to 2.
                    int cardNum = cardChar % 13;

                    //不计算10点牌
                    if (cardNum >= 10)
                    {
                        continue;
                    }

                    total += cardNum;
                    if (total >= 10)
                    {
                        total -= 10;
                    }
                }
            }

            return total;
        }

        /// <summary>
        /// 背牌数据转换为座位牌显示数据
        /// </summary>
        /// <param name="uin"></param>
        /// <returns></returns>
        public string Points2ShowResult(uint uin)
        {
            CFBPlayerInfo playerInfo = null;
            for (var i = 0; i < _tableData.bPlayerCount; ++i)
            {
                if (_tableData.astPlayer[i].dwUin == uin)
                {
                    playerInfo = _tableData.astPlayer[i];
                }
            }

            if (playerInfo != null)
            {
                var cbCardBase1 = new StuffyBrandCardBase(playerInfo.szCardCharArray[0]);
                var cbCardBase2 = new StuffyBrandCardBase(playerInfo.szCardCharArray[1]);

                // Equal CardNum values return the pair label, and a 2 with an 8 in either order
                // returns the 28 label. Otherwise the result is the sum modulo 10, so 4 and 9 give
                // "3".
                if (cbCardBase1.CardNum == cbCardBase2.CardNum)
                {
                    return "豹子";
                }
                if (cbCardBase1.CardNum == 2 && cbCardBase2.CardNum == 8 ||
                    cbCardBase1.CardNum == 8 && cbCardBase2.CardNum == 2)
                {
                    return "28杠";
                }

                var ret = cbCardBase1.CardNum;
                ret += cbCardBase2.CardNum;
                return (ret % 10).ToString();
            }

            return "0";
        }

        /// <summary>
        /// 同步玩家数据
        /// </summary>
        /// <param name="endNotify"></param>
        public void SyncPlayerWinData(CFBGameEndNotify endNotify)
        {
            // Marks the game as over, resets RoundIdx, and adds each result's coin change to the
            // player with the same uin.
            _tableData.bTableStatus = (byte)FB_GAME_STATE.FB_GAME_STATE_GAMEOVER;
            TableStatus = _tableData.bTableStatus;
            RoundIdx = 0;
            for (var i = 0; i < endNotify.bCount; ++i)
            {
                for (var plr = 0; plr < _tableData.bPlayerCount; ++plr)
                {
                    if (_tableData.astPlayer[plr].dwUin == endNotify.astGameRes[i].dwUin)
                    {
                        _tableData.astPlayer[plr].llCoinNum += endNotify.astGameRes[i].llCoinNum;
                    }
                }
            }
        }

        public void SyncGameConfigData(CFBGameConfig cfg)
        {
            _gameConfig = cfg;
        }

        /// <summary>
        /// 获取游戏配置数据
        /// </summary>
        /// <returns></returns>
        public CFBGameConfig GetGameConfigData()
        {
            return _gameConfig;
        }

        /// <summary>
        /// 获取当前雪豹下注消耗
        /// </summary>
        /// <returns></returns>
        public int GetCurrentXuePingCost()
        {
            var tableData = GetTableData();
            var configData = GetGameConfigData();
            var playerInfo = GetPlayerByUin(GameInfo.Instance().Uin);

            if (tableData == null || configData == null || playerInfo == null)
            {
                return 0;
            }

            // Uses the next index in bet list 1, capped at its last entry. With chCurXPIndex 2 and
            // bMultiCount 3, index 3 is capped to 2. The cost doubles if the player has seen their
            // cards.
            var tempIndx = tableData.chCurXPIndex + 1;
            if (tempIndx > configData.astBetListArray[1].bMultiCount - 1) tempIndx = configData.astBetListArray[1].bMultiCount - 1;

            int multi = (playerInfo.bHasSeeCard != 0 ? 2 : 1);

            return configData.astBetListArray[1].MultiArray[tempIndx] * multi;
        }

        /// <summary>
        /// 获取当前雪豹下注消耗
        /// </summary>
        /// <returns></returns>
        public int GetCurrentXuePingTicketCost()
        {
            var tableData = GetTableData();
            var configData = GetGameConfigData();
            var playerInfo = GetPlayerByUin(GameInfo.Instance().Uin);

            if (tableData == null || configData == null || playerInfo == null)
            {
                return 0;
            }

            // Same next-index capping as GetCurrentXuePingCost, but on bet list 2 and with no
            // doubling for seen cards.
            var tempIndx = tableData.chCurXPIndex + 1;
            if (tempIndx > configData.astBetListArray[2].bMultiCount - 1) tempIndx = configData.astBetListArray[2].bMultiCount - 1;

            int Ticket = configData.astBetListArray[2].MultiArray[tempIndx];


            return Ticket;
        }

        /// <summary>
        /// 获取当前跟牌的消耗
        /// </summary>
        /// <returns></returns>
        public int GetCurrentGengPaiCost(int xiazhuIndex)
        {
            var configData = GetGameConfigData();
            var playerInfo = GetPlayerByUin(GameInfo.Instance().Uin);
            var tableData = GetTableData();

            if (configData == null || playerInfo == null || tableData == null)
            {
                return 0;
            }
            var multi = (playerInfo.bHasSeeCard != 0 ? 2 : 1);

            int cost = 0;
            // When chLastXPSeat is non-negative, the cost follows the table's current index in bet
            // list 1. Otherwise it follows the caller's xiazhuIndex in bet list 0. An index out of
            // range returns 0, and the first case also logs an error.
            if (tableData.chLastXPSeat >= 0)
            {
                if (tableData.chCurXPIndex < configData.astBetListArray[1].MultiArray.Length)
                {
                    cost = configData.astBetListArray[1].MultiArray[tableData.chCurXPIndex] * multi;
                }
                else
                {
                    Log.E(ELogTag.StuffyBrand, string.Format("StuffyBrandModel->GetCurrentGengPaiCost() XPIndex is invalid XPIndex={0} configLength={1}", tableData.chCurXPIndex, configData.astBetListArray[1].MultiArray.Length));
                    return 0;
                }
            }
            else
            {
                if (xiazhuIndex >= configData.astBetListArray[0].bMultiCount)
                {
                    return 0;
                }
                cost = configData.astBetListArray[0].MultiArray[xiazhuIndex] * multi;
            }

            return cost;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 房间ID
        /// </summary>
        public int RoomId
        {
            get { return _roomId; }
            set
            {
                // On a change, scans TPVPMatchCfg for entries of room type DR whose SceneId equals
                // the new id. The last match wins, and if nothing matches, RoomCfg keeps its
                // previous value.
                if (value != _roomId)
                {
                    var list = ConfigManager.GetInstance().GetConfigList<TPVPMatchCfg>();
                    if (list != null)
                    {
                        for (var i = 0; i < list.Count; ++i)
                        {
                            var matchCfg = list[i] as TPVPMatchCfg;
                            if (matchCfg != null && matchCfg.RoomType == (int)FB_ROOM_TYPE.FB_ROOM_TYPE_DR
                                && matchCfg.SceneId == value)
                            {
                                RoomCfg = matchCfg;
                            }
                        }
                    }
                }

                _roomId = value;
            }
        }

        /// <summary>
        /// 是否初始化
        /// </summary>
        public bool Initialized { get; set; }

        /// <summary>
        /// 牌桌游戏ID
        /// </summary>
        public int TableId { get; set; }

        /// <summary>
        /// 牌桌状态
        /// </summary>
        public int TableStatus { get; set; }

        /// <summary>
        /// 游戏局数，每局从1开始
        /// </summary>
        public int RoundIdx { get; set; }

        /// <summary>
        /// 用户开始时间
        /// </summary>
        public uint StartTime { get; set; }

        /// <summary>
        /// 座位号 其他玩家取余得到界面空位
        /// </summary>
        public int SeadId { get; set; }

        /// <summary>
        /// 当前是上线还是离线  离线则收集操作列表
        /// </summary>
        public bool Offline { get; set; }

        /// <summary>
        /// 场次信息
        /// </summary>
        public TPVPMatchCfg RoomCfg { get; private set; }

        /// <summary>
        /// 通知列表--一轮一个人
        /// </summary>
        public List<CNotifyFBGameNotify> StuffyBrandNotifyList { get { return _notifyList; } }

        /// <summary>
        /// 胡闹闯天关内部初始化完成
        /// </summary>
        public bool StuffyBrandInitFinish { get; set; }
        /// <summary>
        /// Returns false for every uin, so no player is ever reported as banker.
        /// </summary>
        public bool IsBanker(uint uin)
        {
            return false;
        }
        public CFBGameEndNotify GameEndData { get; set; }
        #endregion

        #region 机器人相关
        public bool IsLastPlayerBet { get; set; }

        #region memberList

        /// <summary>
        /// Backs StuffyBrandNotifyList, so Reset empties the list that callers see.
        /// </summary>
        private readonly List<CNotifyFBGameNotify>
           _notifyList = new List<CNotifyFBGameNotify>();
        /// <summary>
        /// Scratch list used only by RemovePlayerInfo, which clears it before and after each use.
        /// </summary>
        private readonly List<CFBPlayerInfo> 
            _tempList = new List<CFBPlayerInfo>();

        #endregion


        #endregion

    }
}
