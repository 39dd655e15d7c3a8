/*
 * Holds the client-side state of one hundred table: the game config, the latest table snapshot,
 * player info keyed by uin, the seat list and the aggregate bet slots. SyncGameConfigData must run
 * before SyncTableData, because SyncTableData builds the seat list from the config's shown-player
 * count. It then rebuilds the dictionary, the local seat, the local total bet and the aggregate
 * bets from the snapshot. Position 0 of the seat list holds the local player, and empty seats are
 * stored as uin 0. Query methods read this state, and Reset or Destroy clear it between tables.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.tencent.branevik.happy28;
using System;
using pocket.tencent.com;
using Pocket;

namespace pocket.tencent.com
{
    public class HundredModel : IHundredModel
    {
        private CHPGameConfig _gameConfig;
        private CHPTableData _tableData;
        public byte bCandidateCount = 1;
        public uint[] CandidateArray = new uint[1];
        /// <summary>
        /// Default gender until the profile lookup in Init returns.
        /// </summary>
        private int iGender = 2;
        private int xiaZhuAmount;
        private int xiaZhuAmountIndex;
        private HPEnumXZBORS bigOrSmall;
        private List<int> betArray;
        private bool isFisrtIn;
        private long myTotalBet;
        private readonly CResponseHPGetXZInfo _hpXiaZhuInfo = new CResponseHPGetXZInfo();
        private readonly List<CNotifyHPGameNotify> _notifyList = new List<CNotifyHPGameNotify>();
        private CXZPara xiaZhuPara = new CXZPara();
        /// <summary>
        /// Starts at -1, so the first assignment of any other value runs the room config lookup.
        /// </summary>
        private int _roomId = -1;
        /// <summary>
        /// Seat slots shown at the desk, counting the local player's slot 0. Set by
        /// SynSitdownPlayers(tableData).
        /// </summary>
        private int _deskPlayerCount = 0;
        /// <summary>
        /// Uins by seat position: index 0 is the local player and 0 marks an empty seat.
        /// </summary>
        private readonly List<uint> _sitDownPlayers = new List<uint>();
        private readonly Dictionary<uint, CHPPlayerInfo> _dicPlayerInfos = new Dictionary<uint, CHPPlayerInfo>();

        public int DeskPlayerCount { get { return _deskPlayerCount; } }
        public bool IsAutoXz 
        { 
            get 
            {
                // Needs synced table data. The flag is stored as 1 or 0 in the snapshot itself, so
                // the next SyncTableData replaces it.
                return _tableData.bIsAutoXZ == 1;
            }
            set
            {
                if (value) 
                {
                    _tableData.bIsAutoXZ = 1;
                }else
                {
                    _tableData.bIsAutoXZ = 0;
                }
                Log.D(ELogTag.Hundred, "Set HundredModel isAuto:{0}", _tableData.bIsAutoXZ);
            }
        }

        public long MyTotalBet
        {
            get { return myTotalBet; }
            set { myTotalBet = value; }
        }

        public bool IsFisrtIn 
        {
            get { return isFisrtIn; }
            set { isFisrtIn = value;}
        }

        public int GetGender()
        {
            return iGender;
        }

        public void Init()
        {
            // Gender arrives asynchronously. Until it does, GetGender returns the default 2, and a
            // null profile leaves it unchanged.
            DataReader.GetInstance().GetPlayerProfile(GameInfo.Instance().Uin, (getPlayer) =>
            {
                if (getPlayer != null)
                { 
                    iGender = getPlayer.iGender;
                }
            });
            // PlayerPrefs.GetInt returns 0 for a missing key, so a uin with no stored value counts
            // as a first entry.
            isFisrtIn = (PlayerPrefs.GetInt("hd" + GameInfo.Instance().Uin.ToString()) == 0 ? true : false);
            // Initialized is set before the profile callback has run.
            Initialized = true;
            xiaZhuPara.llXZNum = 0;
            xiaZhuPara.nXZPlayerIndex = 0;
            xiaZhuPara.nXZBigOrSmall = 0;
            // ResetXiaZhuInfo just below overwrites this count with 6.
            _hpXiaZhuInfo.nAllXZCount = 0;

            ResetXiaZhuInfo();
        }

        public void Destroy()
        {
            Reset();
            Initialized = false;
        }

        public void RemovePlayerInfo(uint dwUin)
        {
            // Removing an unknown uin does nothing.
            _dicPlayerInfos.Remove(dwUin);
        }

        public void ClearPlayerInfoExceptMe()
        {
            ClearSitDownInfo();
            _sitDownPlayers.Add(GameInfo.Instance().Uin);  // 座位上有自己，当做一个玩家
        }

        void ClearSitDownInfo()
        {
            _sitDownPlayers.Clear();
        }

        public void ClearPlayerInfo()
        {
            // Only the count is zeroed; the player array and the dictionary keep their contents.
            if (_tableData != null)
            {
                _tableData.iPlayerCount = 0;
            }
        }

        public void Reset()
        {
            // Drops players, seats, queued notifications and end-of-game data. The config and the
            // snapshot object are kept, but the snapshot's player array is set to null.
            if (_tableData != null)
            {
                _tableData.iPlayerCount = 0;
                _tableData.astAllPlayerData = null;
            }
            _sitDownPlayers.Clear();
            if (_hpXiaZhuInfo != null)
            {
                ResetXiaZhuInfo();
            }
            _dicPlayerInfos.Clear();
            _notifyList.Clear();
            CanBet = false;
            GameEndData = null;
        }

        public CHPPlayerInfo GetSitPlayerByPos(int pos)
        {
            // Out-of-range positions give null. An empty seat stores uin 0, which gives null
            // unless 0 is a key in the dictionary.
            if (pos < 0 || pos >= _sitDownPlayers.Count)
            {
                return null;
            }

            return GetPlayerByUin(_sitDownPlayers[pos]);
        }

        /// <summary>
        /// 返回目前满足条件的第一个玩家.
        /// </summary>
        /// <param name="uin"></param>
        /// <returns></returns>
        public CHPPlayerInfo GetPlayerByUin(uint uin)
        {
            // Dictionary keys are unique, so at most one entry can match; an unknown uin gives
            // null.
            CHPPlayerInfo info = null;
            _dicPlayerInfos.TryGetValue(uin, out info);
            return info;
        }

        public int GetSitPlayerPosByUin(uint uin)
        {
            // Uin 0 marks empty seats, so it is rejected here rather than matching the first empty
            // slot.
            if (uin == 0)
            {
                return -1;
            }
            for (int i = 0; i < _sitDownPlayers.Count; i++)
            {
                if (_sitDownPlayers[i] == uin)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 因为只支持看，显示几个玩家，所以需要返之间转换，直接得到seat
        /// </summary>
        /// <param name="uin"></param>
        /// <returns></returns>
        public int GetLocalSeatByUin(uint uin)
        {
            if (uin == 0)
            {
                return -1;
            }
            for (int i = 0; i < _sitDownPlayers.Count; i++)
            {
                if (_sitDownPlayers[i] == uin)
                {
                    // Index 0 is skipped, so the local player's own uin maps to -1 unless it also
                    // appears at a later position. Any other match returns its list index
                    // unchanged.
                    if (i == 0)
                    {
                        continue;
                    }
                    return i - 0;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据某个玩家的某类型押注的数量
        /// XiaZhu
        /// </summary>
        /// <param name="uin"></param>
        /// <param name="playerIndex">"庄家",顺着字面意思讲，0表示庄吃，1表示闲吃，2表示打平</param>
        /// <param name="bigOrSmall">single or double</param>
        /// <returns></returns>
        public long GetXiaZhuNum(uint uin, int playerIndex, int bigOrSmall)
        {
            CHPPlayerInfo pinfo = GetPlayerByUin(uin);
            if (pinfo != null)
            {
                // Returns the amount of the first entry that matches both side and odd/even. Gives
                // 0 when the player is unknown or has no such bet.
                for (int i = 0; i < pinfo.nXZCount; i++)
                {
                    if (pinfo.astXZArray[i].nXZPlayerIndex == playerIndex && pinfo.astXZArray[i].nXZBigOrSmall == bigOrSmall)
                    {
                        return pinfo.astXZArray[i].llXZNum;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 刚进来时动画状态为挡板，所以刚进来的人不参与对谁的显示，直接显示点数,
        /// 此时玩家的状态是HAPPY_TABLE_PLAYER_STATUS_NOT_JOIN 状态，这个状态有两个含义
        /// 1：刚进来的人 2：加入过本轮但是没押注的人,这两个前提条件都为假
        /// </summary>
        /// <param name="uin"></param>
        /// <returns></returns>
        public bool IsPlayerInGame(uint uin)
        {
            CHPPlayerInfo pinfo = GetPlayerByUin(uin);
            if (pinfo == null)
            {
                return false;
            }
            else if (TableStatus < 2)
            {
                return false;
            }
            // Besides the checked player's status, the result depends on the local player having
            // at least one bet, not on the checked player's bets.
            if (pinfo.bStatus != (int)HPEnumPlayerStatus.HAPPY_TABLE_PLAYER_STATUS_NOT_JOIN)
            {
                CHPPlayerInfo my = GetPlayerByUin(GameInfo.Instance().Uin);
                if (my != null && my.nXZCount > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public void AddPlayerInfo(CHPPlayerInfo playerInfo)
        {
            // An existing entry for the uin is replaced by the new one.
            if (_dicPlayerInfos.ContainsKey(playerInfo.dwUin))
            {
                _dicPlayerInfos.Remove(playerInfo.dwUin);
            }
            _dicPlayerInfos.Add(playerInfo.dwUin, playerInfo);
        }

        public void ResetXiaZhuInfo()
        {
            if (_hpXiaZhuInfo == null)
            {
                return;
            }

            // Six fixed slots, two per side: slots 0-1 get the ZHUANG index, 2-3 XIAN and 4-5
            // DAPING. i % 2 gives 0 for even slots and 1 for odd ones, and all amounts start at 0.
            // astAllXZArray must hold at least six entries.
            _hpXiaZhuInfo.nAllXZCount = 6;
            for (int i = 0; i < _hpXiaZhuInfo.nAllXZCount; i++)
            {
                _hpXiaZhuInfo.astAllXZArray[i].llXZNum = 0;
                if (i == 0 || i == 1)
                {
                    _hpXiaZhuInfo.astAllXZArray[i].nXZPlayerIndex = (short)HPEnumHappyPokerPlayerIndex.HAPPY_POKER_PLAYER_ZHUANG_INDEX;
                }
                else if (i == 2 || i == 3)
                {
                    _hpXiaZhuInfo.astAllXZArray[i].nXZPlayerIndex = (short)HPEnumHappyPokerPlayerIndex.HAPPY_POKER_PLAYER_XIAN_INDEX;
                }
                else if (i == 4 || i == 5)
                {
                    _hpXiaZhuInfo.astAllXZArray[i].nXZPlayerIndex = (short)HPEnumHappyPokerPlayerIndex.HAPPY_POKER_PLAYER_DAPING_INDEX;
                }
                _hpXiaZhuInfo.astAllXZArray[i].nXZBigOrSmall = (short)(i % 2);
            }
        }

        public CResponseHPGetXZInfo GetHpXzInfo()
        {
            return _hpXiaZhuInfo;
        }


        /// <summary>
        /// Order matters: the seat list is rebuilt first, then the dictionary, then the local
        /// player's entry, seat and total bet, and last the aggregate bets.
        /// </summary>
        public void SyncTableData(CHPTableData tableData)
        {
            HPRoomProtocolHandler.PrintTableLog(tableData);
            _tableData = tableData;
            TableId = tableData.iTableID;
            RoundIdx = tableData.bRoundIdx;
            StartTime = tableData.dwTime;
            TableStatus = _tableData.bTableStatus;

            SynSitdownPlayers(_tableData);

            // The local entry from before the sync is kept so it can be restored if the new
            // snapshot leaves it out.
            CHPPlayerInfo preself = null;
            _dicPlayerInfos.TryGetValue(GameInfo.Instance().Uin, out preself);
            _dicPlayerInfos.Clear();
            for (int i = 0; i < _tableData.iPlayerCount; i++)
            {
                CHPPlayerInfo pinfo = _tableData.astAllPlayerData[i];
                if (pinfo == null)
                {
                    Log.E(ELogTag.Hundred, "astAllPlayerData[{0}] = null", i);
                }
                else
                {
                    // For duplicate uins the first entry is kept and later ones are only logged;
                    // null entries are skipped.
                    if (_dicPlayerInfos.ContainsKey(pinfo.dwUin))
                    {
                        Log.E(ELogTag.Hundred, "list has same uin{0}", pinfo.dwUin);
                    }
                    else
                    {
                        _dicPlayerInfos.Add(pinfo.dwUin, pinfo);
                    }
                }
            }

            Messenger.Broadcast("Event_UpdateAutoBet");

            // 自己离开该桌
            if (!_dicPlayerInfos.ContainsKey(GameInfo.Instance().Uin) && preself != null)
            {
                //如果自己需要下注的部分桌上没有收到下发下注信息,特别是自己带进来的下注信息。就不会显示我的下注信息。出现此异常时。顺便显示那部分下注信息
                preself.nXZCount = tableData.nMyXZCount;
                // The restored entry's bets are overwritten with the snapshot's own bet list for
                // the local player.
                for (int i = 0; i < preself.nXZCount; i++)
                {
                    preself.astXZArray[i].nXZPlayerIndex = tableData.astMyXZArray[i].nXZPlayerIndex;
                    preself.astXZArray[i].nXZBigOrSmall = tableData.astMyXZArray[i].nXZBigOrSmall;
                    preself.astXZArray[i].llXZNum = tableData.astMyXZArray[i].llXZNum;
                }
                _dicPlayerInfos.Add(GameInfo.Instance().Uin, preself);
            }

            // 刷新自己的位置
            CHPPlayerInfo self = null;
            // Seat and total bet are refreshed only when the local player is present after the
            // restore; otherwise the old values stay. Bets of 100 and 50 give a total of 150.
            if (_dicPlayerInfos.TryGetValue(GameInfo.Instance().Uin, out self))
            {
                SeadId = self.wSeatNum;
                myTotalBet = 0;
                for (int i = 0; i < self.nXZCount; i++)
                {
                    myTotalBet += self.astXZArray[i].llXZNum;
                }
            }

            // 更新补齐的押注信息
            _hpXiaZhuInfo.nAllXZCount = _tableData.nAllXZCount;
            // Copies nAllXZCount entries, so the target array must be at least that long. The slot
            // layout now comes from the snapshot, not from the fixed layout in ResetXiaZhuInfo.
            for (int i = 0; i < _hpXiaZhuInfo.nAllXZCount; i++)
            {
                _hpXiaZhuInfo.astAllXZArray [i].nXZPlayerIndex = _tableData.astAllXZArray[i].nXZPlayerIndex;
                _hpXiaZhuInfo.astAllXZArray[i].nXZBigOrSmall = _tableData.astAllXZArray[i].nXZBigOrSmall;
                _hpXiaZhuInfo.astAllXZArray[i].llXZNum = _tableData.astAllXZArray[i].llXZNum;
            }
        }

        /// <summary>
        /// Uses an explicit list: slot 0 is the local player, followed by the first sitCount uins,
        /// so the list has sitCount + 1 entries.
        /// </summary>
        public void SynSitdownPlayers(byte sitCount, uint[] sitPlayers)
        {
            _sitDownPlayers.Clear();
            _sitDownPlayers.Add(GameInfo.Instance().Uin);  // 0号座位永远为自己
            for (int i = 0; i < sitCount; i++)
            {
                _sitDownPlayers.Add(sitPlayers[i]);
            }
        }

        public void SynSitdownPlayers(CHPTableData tableData)
        {
            // Needs the config from SyncGameConfigData. With four shown players and two players on
            // the table, the list becomes me, A, B, 0, 0 and DeskPlayerCount is 5.
            _deskPlayerCount = _gameConfig.bDeskShowPlayerNum + 1;
            _sitDownPlayers.Clear();
            _sitDownPlayers.Add(GameInfo.Instance().Uin);  // 0号座位永远为自己
            for (int i = 1; i <= _gameConfig.bDeskShowPlayerNum; i++)
            {
                int sit = i - 1;
                if (sit < tableData.iPlayerCount)
                {
                    _sitDownPlayers.Add(tableData.astAllPlayerData[sit].dwUin);
                }
                else
                {
                    _sitDownPlayers.Add(0);
                }
            }
        }

        public CHPTableData GetTableData()
        {
            return _tableData;
        }

        public void ClearTableData()
        {
            _tableData = null;
        }
        public int XiaZhuAmount
        {
            get { return xiaZhuAmount; }
            set { xiaZhuAmount = value; }
        }
        public int XiaZhuAmountIndex
        {
            get { return xiaZhuAmountIndex; }
            set { xiaZhuAmountIndex = value; }
        }
        public List<int> BetArray
        {
            get
            {
                // Created on first read. Setting it to null makes the next read create a new empty
                // list.
                if (null == betArray)
                {
                    betArray = new List<int>();
                }
                return betArray;
            }
            set { betArray = value; }
        }
        public HPEnumXZBORS BigOrSmall
        {
            get { return bigOrSmall; }
            set { bigOrSmall = value; }
        }
        public CXZPara XiaZhuPara
        {
            get { return xiaZhuPara; }
        }

        public void SyncPlayerWinData(CHPGameEndNotify endNotify)
        {
            // Needs synced table data. Sets the table to status 3 and the round index to 0.
            GameEndData = endNotify;
            _tableData.llPrizePool = endNotify.llPrizePool;
            _tableData.bTableStatus = 3;
            TableStatus = _tableData.bTableStatus;
            RoundIdx = 0;
        }

        public void SyncGameConfigData(CHPGameConfig cfg)
        {
            _gameConfig = cfg;
        }

        public CHPGameConfig GetGameConfigData()
        {
            return _gameConfig;
        }

        public int RoomId
        {
            get { return _roomId; }
            set
            {
                // The config scan runs only when the id changes. The last config with room type 34
                // and a matching scene id wins, and RoomCfg keeps its old value if none matches.
                if (value != _roomId)
                {

                    ArrayList list = ConfigManager.GetInstance().GetConfigList<TPVPMatchCfg>();

                    if (null != list)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            TPVPMatchCfg cfg = list[i] as TPVPMatchCfg;
                            if (cfg != null && cfg.RoomType == 34 && cfg.SceneId == value)
                            {
                                RoomCfg = cfg;
                            }
                        }
                    }
                }
                _roomId = value;
            }
        }

        public bool Initialized { get; set; }

        public int TableId { get; set; }

        public int TableStatus { get; set; }

        public int RoundIdx { get; set; }

        public uint StartTime { get; set; }

        public int SeadId { get; set; }

        public bool CanBet { get; set; }

        public List<uint> SitDownPlayers { get { return _sitDownPlayers; } }

        public TPVPMatchCfg RoomCfg { get; private set; }

        public List<CNotifyHPGameNotify> GameNotifyList { get { return _notifyList; } }

        public bool HundredInitFinish { get; set; }
        public bool IsBanker(uint uin)
        {
            // Always returns false.
            return false;
        }
        /// <summary>
        /// 游戏结果数据
        /// </summary>
        public CHPGameEndNotify GameEndData { get; set; }
        /// <summary>
        /// 玩家是否中奖池
        /// </summary>
        /// <param name="regionId"></param>
        /// <returns></returns>
        public bool IsHitPrizePool(HPHitPrizeRegion regionId)
        {
            // Checks the hit list of the stored end-of-game data. Gives false before any game end,
            // or after Reset clears that data.
            if (GameEndData == null)
            {
                return false;
            }
            for (int i = 0; i < GameEndData.nHitPrizeRegionCount; i++)
            {
                if (GameEndData.astHitPrizeDataArray[i].nHitPrizeRegion == (short)regionId)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
