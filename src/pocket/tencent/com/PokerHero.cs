/*
 * Declares shared types for a game client: enums for activities, markets, ranks, task scenes,
 * tutorial steps and UI panels, small value structs, callback delegates, and interfaces for
 * per-feature data models. None of these members has a body, so all behavior lives in implementing
 * types, and the interfaces only fix the queries, Sync and Clear calls and settable properties
 * that callers see. The table-game models repeat one shape: player lookup by seat, position or
 * uin, plus table, config and end-of-round snapshots. Many enums use explicit, sparse values, so a
 * new member needs a value chosen to avoid the existing ones.
 */
namespace pocket.tencent.com
{
    /// <summary>
    /// Values are sparse, with no member for 0, 3, 10 or 13 through 29. Casting such an int gives
    /// an unnamed value whose ToString() is just the digits. Several names recur in ACTIVITY_TYPE
    /// with other numbers, so an integer cast between the two enums lands on a different member: 4
    /// is ACTIVITY_TYPE_LOTTERY here but ACTIVITY_TYPE_SINGLE_CHALLENGE there.
    /// </summary>
    public enum ACTIVITY_ID
    {
        ACTIVITY_TYPE_LOGIN_SEND = 1,
        ACTIVITY_TYPE_FIRST_CHARGE = 2,
        ACTIVITY_TYPE_LOTTERY = 4,
        ACTIVITY_TYPE_SINGLE_CHALLENGE = 5,
        ACTIVITY_TYPE_TOTAL_CHARGE = 6,
        ACTIVITY_TYPE_WEALTH_RANKING = 7,
        ACTIVITY_TYPE_POINTS_RANKING = 8,
        ACTIVITY_TYPE_RECORD_CHARGE = 9,
        ACTIVITY_TYPE_TOTAL_LOGIN = 11,
        ACTIVITY_TYPE_LOTTERY_INFO = 12,
        /// <summary>
        /// Numbering jumps to 30 for this group, and ACTIVITY_TYPE_LUCK25 = 34 has no same-named
        /// member in ACTIVITY_TYPE.
        /// </summary>
        ACTIVITY_TYPE_TREASUREBOX = 30,
        ACTIVITY_TYPE_SLOTS = 31,
        ACTIVITY_TYPE_WHEEL = 32,
        ACTIVITY_TYPE_TASK_GIFT = 33,
        ACTIVITY_TYPE_LUCK25 = 34,
        ACTIVITY_TYPE_ONLINE_REWARD_BOX = 35,
    }
}

namespace pocket.tencent.com
{
    /// <summary>
    /// No member is 0, 9, 14 or 15, so default(ACTIVITY_TYPE) is the unnamed value 0. The last two
    /// members drop the ACTIVITY_TYPE_ prefix but are ordinary members, for example
    /// ACTIVITY_ONLINE_REWARD_BOX = 18.
    /// </summary>
    public enum ACTIVITY_TYPE
    {
        ACTIVITY_TYPE_LOGIN_SEND = 1,
        ACTIVITY_TYPE_FIRST_CHARGE = 2,
        ACTIVITY_TYPE_LOTTERY = 3,
        ACTIVITY_TYPE_SINGLE_CHALLENGE = 4,
        ACTIVITY_TYPE_TOTAL_CHARGE = 5,
        ACTIVITY_TYPE_ANNOUNCEMENT = 6,
        ACTIVITY_TYPE_TOTAL_LOGIN = 7,
        ACTIVITY_TYPE_UPGRADE_VERSION = 8,
        ACTIVITY_TYPE_TREASURE = 10,
        ACTIVITY_TYPE_SLOTS = 11,
        ACTIVITY_TYPE_WHEEL = 12,
        ACTIVITY_TYPE_TASK = 13,
        ACTIVITY_TYPE_WEEKEND = 16,
        ACTIVITY_COLLECT_EXCHANGE = 17,
        ACTIVITY_ONLINE_REWARD_BOX = 18,
    }
}

namespace pocket.tencent.com
{
    /// <summary>
    /// ACTIVITY_ENTRY_TAG_NULL = 0 is also default(ActivityEntryTagType), so an unset tag field
    /// reads as NULL.
    /// </summary>
    public enum ActivityEntryTagType
    {
        ACTIVITY_ENTRY_TAG_NULL = 0,
        ACTIVITY_ENTRY_TAG_HOT = 1,
        ACTIVITY_ENTRY_TAG_NEW = 2,
        ACTIVITY_ENTRY_TAG_TIME = 3,
    }
}

namespace pocket.tencent.com
{
    /// <summary>
    /// Values 0 to 26 are contiguous, then 27 to 30 and 37 to 126 have no member, and
    /// ACTIVITY_HTML5_ENTER sits alone at 127. ACTIVITY_NONE = 0 is what an unset field holds.
    /// </summary>
    public enum ActivityEntryGotoType
    {
        ACTIVITY_NONE = 0,
        ACTIVITY_DIAMOND = 1,
        ACTIVITY_GOLD = 2,
        ACTIVITY_8BALL_PVP = 3,
        ACTIVITY_8BALL_MATCH = 4,
        ACTIVITY_HAPPY_MATCH = 5,
        ACTIVITY_MARKET_CUE = 6,
        ACTIVITY_TASK = 7,
        ACTIVITY_LOTTERY_GOLD = 8,
        ACTIVITY_LOTTERY_DIAMEND = 9,
        ACTIVITY_SNOOKER_PVP = 10,
        ACTIVITY_W_RANK_WEATHY = 11,
        ACTIVITY_W_RANK_POINT = 12,
        ACTIVITY_W_RANK_RECORD = 13,
        ACTIVITY_F_RANK_WEATHY = 14,
        ACTIVITY_F_RANK_POINT = 15,
        ACTIVITY_F_RANK_RECORD = 16,
        ACTIVITY_F_SEND_GOLD = 17,
        ACTIVITY_INVITE_FRIEND = 18,
        ACTIVITY_TOTAL_CHARGE = 19,
        ACTIVITY_TASK_ACTIVITY = 20,
        ACTIVITY_TOTAL_LOGIN = 21,
        ACTIVITY_MARKET_MAT = 22,
        ACTIVITY_MARKET_DESK = 23,
        ACTIVITY_MARKET_ITEM = 24,
        ACTIVITY_CROSS_PROMOTION = 25,
        ACTIVITY_LEAGUE_GUESS = 26,
        ACTIVITY_TREASUREBOX = 31,
        ACTIVITY_BETTING = 32,
        ACTIVITY_LEAGUE = 33,
        ACTIVITY_WHEEL = 34,
        ACTIVITY_SLOTS = 35,
        ACTIVITY_LUCK25 = 36,
        ACTIVITY_HTML5_ENTER = 127,
    }
}

namespace pocket.tencent.com
{
    using Pocket;

    /// <summary>
    /// Every property here has both getter and setter, so any holder of the interface can replace
    /// AccumLoginActData, OnlineRewardBoxData or the counters and flags, not only the
    /// implementation.
    /// </summary>
    public interface IActivityModel
    {
        void SetTotalChargePrizeState(bool state);
        bool GetTotalChargePrizeState();
        void OnRecvAcitityInfo(CRspGetPlayerActivityInfoPara para);
        int GetTotalChargeBestPrizeIndex();
        int GetTotalChargePackageState(int i);
        int GetTotalChargeNum();
        CAccumLoginActData AccumLoginActData { get; set; }
        COnlineRewardBox OnlineRewardBoxData { get; set; }
        bool NewActivityToCheck { get; set; }
        int ActivityTotoalNumbers { get; set; }
        bool HasActivityHot { get; set; }

        CActityDataDetail GetActityDataDetail();
    }
}

namespace pocket.tencent.com
{
    using global::com.tencent.branevik.happy28;
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Init, Reset and Destroy are declared with no ordering contract. The rest splits into player
    /// lookups by seat or uin, table and config snapshots with Sync, Get and Clear calls, and
    /// per-round properties.
    /// </summary>
    public interface IBJackModel
    {
        void Init();
        void Reset();
        void Destroy();
        void ClearPlayerInfo();
        void RemovePlayerInfo(uint dwUin);
        CTOPlayerInfo GetPlayerBySeat(int seatId);
        CTOPlayerInfo GetPlayerByUin(uint uin);
        int GetPlayerPosByUin(uint uin);
        int GetPlayerPosIndx(int seatNum);
        bool IsPlayerInGame(uint uin);
        void SyncPlayerInfo(CTOPlayerInfo playerInfo);
        void SyncTableData(CTOTableData tableData);
        CTOTableData GetTableData();
        void ClearTableData();
        /// <summary>
        /// The default false for IsIgnorePrivateCard is bound at compile time from the static type
        /// at the call. A call through IBJackModel passes false even if an implementing class
        /// declares another default, while a call through the class uses the class's own default.
        /// </summary>
        int GetTotalPointByUin(uint uin, bool IsIgnorePrivateCard = false);
        void SyncPlayerWinData(CTOGameEndNotify endNotify);
        void SyncGameConfigData(CTOGameConfig cfg);
        CTOGameConfig GetGameConfigData();
        int RoomId { get; set; }
        /// <summary>
        /// RoomCfg is get-only here, unlike RoomId, so code holding only the interface can read the
        /// config object but not replace it.
        /// </summary>
        TPVPMatchCfg RoomCfg { get; }
        bool Initialized { get; set; }
        int TableId { get; set; }
        int TableStatus { get; set; }
        int RoundIdx { get; set; }
        uint StartTime { get; set; }
        int SeadId { get; set; }
        bool Offline { get; set; }
        /// <summary>
        /// Having no setter stops the list from being replaced through the interface, but not from
        /// having items added or removed.
        /// </summary>
        List<CNotifyTOGameNotify> BJackNotifyList { get; }
        bool BJackInitFinish { get; set; }

        bool IsBanker(uint uin);

        CTOGameEndNotify GameEndData { get; set; }
    }
}

namespace pocket.tencent.com
{
    /// <summary>
    /// The time value is a uint in both SyncNextFreeTime and GetNextTime, so it cannot be negative
    /// and 0 is its smallest value.
    /// </summary>
    public interface IFreeGiftModel
    {
        void SyncNextCount(int count);
        void SyncNextFreeTime(uint time);
        int GetNextCount();
        uint GetNextTime();
        bool IsSyncFreeGold();
    }
}

namespace pocket.tencent.com
{
    using System;

    /// <summary>
    /// A mutable value type: assigning it or passing it by value copies all three fields, so
    /// changes to a copy do not reach the original. operType is a byte, so storing an enum value in
    /// it needs an explicit cast, for example (byte)OP.REMOVE is 1.
    /// </summary>
    public struct ItemFlagData
    {
        public int itemId;
        public byte operType;
        public int flag;
    }

    /// <summary>
    /// ADD and REMOVE take implicit values 0 and 1, so default(OP) is ADD.
    /// </summary>
    public enum OP
    {
        ADD,
        REMOVE
    }
}

namespace pocket.tencent.com
{
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Uin width differs across members: GetPlayerBaseStateIndex and GetSendOutInfo take ulong,
    /// while the In*, Add* and Remove* calls take uint. A uint converts to ulong implicitly, but a
    /// ulong needs an explicit cast to reach the uint members, and in an unchecked context that
    /// cast drops the upper 32 bits.
    /// </summary>
    public interface IFriendModel
    {
        List<CPlayerBaseState> FriendListPlayerBaseStates { get; set; }
        CCareList FriendList { get; set; }
        CProtoGameUinList GameFriendList { get; set; }
        CProtoGameUinList SentApplyList { get; set; }
        CProtoGameUinList RecvApplyList { get; set; }
        List<CPlayerBaseState> GameFriendListPlayerBaseStates { get; set; }
        List<CPlayerBaseState> RecvApplyListPlayerBaseStates { get; set; }
        int GetPlayerBaseStateIndex(List<CPlayerBaseState> list, ulong uin);
        void ClearCache();
        void Clear();
        /// <summary>
        /// In SetSendOutList, SetRecvInList, RemoveRecvInInfo and the counted Add* overloads, the
        /// element count is passed separately from the array, and nothing in these signatures ties
        /// count to the array's Length.
        /// </summary>
        void SetSendOutList(int count, CFriendInteractSendOutItem[] astSendOutList);
        CFriendInteractSendOutItem GetSendOutInfo(ulong uin);
        void SetRecvInList(int count, CFriendInteractRecvInItem[] astRecvInList);
        List<CFriendInteractRecvInItem> RemoveRecvInInfo(int count, CFriendInteractGiftKey[] keys);
        /// <summary>
        /// Received items are keyed by string, unlike the uint and ulong uins used by the other
        /// members.
        /// </summary>
        Dictionary<string, CFriendInteractRecvInItem> GetRecvInList();
        bool InFriendList(uint uin);
        bool InGameFriendList(uint uin);
        bool InSentApplyList(uint uin);
        bool InRecvApplyList(uint uin);
        bool IsFriendListEmpty();
        bool IsGameFriendListEmpty();
        bool IsSentApplyListEmpty();
        bool IsRecvApplyListEmpty();
        bool IsGameFriendFull();
        void RemoveGameFriendList(uint uin);
        void RemoveSentApplyList(uint uin);
        void RemoveRecvApplyList(uint uin);
        void AddGameFriendList(uint uin);
        void AddSentApplyList(uint uin);
        void AddRecvApplyList(uint uin);
        void AddGameFriendList(int count, uint[] uinList);
        void AddSentApplyList(int count, uint[] uinList);
        void AddRecvApplyList(int count, uint[] uinList);
        int GetMaxGameFriendCount();
        void SetTodayAcceptLeft(int nums);

        int GetTodayAcceptLeft();
    }
}

namespace pocket.tencent.com
{
    using global::com.tencent.branevik.happy28;
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Adds members the other table models lack: a seated-player list with its own count, a list of
    /// int bet amounts, a long running bet and a prize-pool query by region.
    /// </summary>
    public interface IHundredModel
    {
        void Init();
        void Reset();
        void Destroy();
        void ClearPlayerInfo();
        void RemovePlayerInfo(uint dwUin);
        CHPPlayerInfo GetSitPlayerByPos(int pos);
        CHPPlayerInfo GetPlayerByUin(uint uin);
        int GetSitPlayerPosByUin(uint uin);
        int GetLocalSeatByUin(uint uin);
        bool IsPlayerInGame(uint uin);
        void AddPlayerInfo(CHPPlayerInfo playerInfo);
        void SyncTableData(CHPTableData tableData);
        /// <summary>
        /// One overload fills the seated players from a byte count plus a uin array, which caps the
        /// count at 255. The other reads them from a whole table snapshot.
        /// </summary>
        void SynSitdownPlayers(byte sitCount, uint[] sitPlayers);
        void SynSitdownPlayers(CHPTableData tableData);
        CHPTableData GetTableData();
        void ClearTableData();
        void SyncPlayerWinData(CHPGameEndNotify endNotify);
        void SyncGameConfigData(CHPGameConfig cfg);
        CHPGameConfig GetGameConfigData();
        int RoomId { get; set; }
        TPVPMatchCfg RoomCfg { get; }
        bool Initialized { get; set; }
        int TableId { get; set; }
        int TableStatus { get; set; }
        int RoundIdx { get; set; }
        uint StartTime { get; set; }
        int SeadId { get; set; }
        int DeskPlayerCount { get; }
        List<uint> SitDownPlayers { get; }
        List<int> BetArray { get; set; }
        /// <summary>
        /// MyTotalBet is a long while BetArray holds ints, so the total can exceed int.MaxValue
        /// (2,147,483,647) even when every entry fits in an int.
        /// </summary>
        long MyTotalBet { get; set; }
        List<CNotifyHPGameNotify> GameNotifyList { get; }
        bool HundredInitFinish { get; set; }
        bool CanBet { get; set; }

        bool IsBanker(uint uin);

        CHPGameEndNotify GameEndData { get; set; }
        bool IsHitPrizePool(HPHitPrizeRegion regionId);
    }
}

namespace pocket.tencent.com
{
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Every item operation here is keyed by an int id, while GetItemsByType takes an int type and
    /// returns a list.
    /// </summary>
    public interface IItemModel
    {
        CItemStore ItemStore { get; set; }
        List<CItemStoreElement> GetItemsByType(int type);
        void SyncItem(CItemStoreElement item);
        void SyncItemCount(int id, int count);
        void RemoveItemByID(int id);
        CItemStoreElement GetItemByID(int id);
    }
}

namespace pocket.tencent.com
{
    using global::com.tencent.branevik.happy28;
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Unlike the other table models it has no Init, Reset or Destroy. It adds pool and bet
    /// counters and a gender record per uin.
    /// </summary>
    public interface ILuck25Model
    {
        void AddFakePlayer(CTFPlayerInfo playerinfo);
        void AddPlayerInfo(CTFPlayerInfo playerinfo);
        void RemovePlayerInfo(uint uin);
        void AddGenderInfo(uint uin, byte gender);
        bool IsMale(uint uin);
        void ClearPlayerInfo();
        CTFPlayerInfo GetPlayerBySeat(int seatId);
        CTFPlayerInfo GetPlayerByUin(uint uin);
        bool IsPlayerInGame(uint uin);
        /// <summary>
        /// Gold comes back as a long, although the pool and bet counters below are ints.
        /// </summary>
        long GetOtherPlayerGold(uint myUin);
        void SyncCTFTableData(CTFTableData tabData);
        CTFTableData GetCTFTableData();
        void ClearCTFTableData();
        void SyncPlayerBetData(CTFPlayerPlayerBet betData);
        void SyncPlayerWinData(CTFGameEndNotify endNotify);
        void SyncTFGameConfigData(CTFGameConfig cfg);
        CTFGameConfig GetTFGameConfigData();
        int RoomId { get; set; }
        int TableId { get; set; }
        int TableStatus { get; set; }
        int RoundIdx { get; set; }
        uint StartTime { get; set; }
        int SeadId { get; set; }
        int MainPoolGoldNum { get; set; }
        int SubPoolGoldNum { get; set; }
        int FirstBetNum { get; set; }
        int PassBallNum { get; set; }
        /// <summary>
        /// CurBetStatus uses the BetStatus enum declared below, and GameMode uses HOME_GAME_MODE,
        /// declared after IStuffyBrandModel.
        /// </summary>
        BetStatus CurBetStatus { get; set; }
        bool Offline { get; set; }
        List<CNotifyTFGameNotify> Luck25NotifyList { get; }
        bool Luck25InitFinish { get; set; }
        TPVPMatchCfg RoomCfg { get; }
        int QuestSkipRoomId { get; set; }
        HOME_GAME_MODE GameMode { get; set; }
    }
}

namespace pocket.tencent.com
{
    using System;

    /// <summary>
    /// default(BetStatus) is STATUS_NONE, so an unset field of this type reads as no status at
    /// all.
    /// </summary>
    public enum BetStatus
    {
        STATUS_NONE = 0,
        STATUS_FOLLOW = 1,
        STATUS_ADD_BET = 2,
        STATUS_ALLIN = 3,
        STATUS_AFTER_ALLIN = 4,
        STATUS_FIRST = 5,
    }
}

namespace pocket.tencent.com
{
    using Pocket;

    /// <summary>
    /// The local player's info is one settable object, while other players' infos are an array with
    /// GetOtherPocketInfo as a uin lookup. Every property is settable, so a sync can swap whole
    /// objects or arrays.
    /// </summary>
    public interface IPlayerModel
    {
        CPocketPlayerInfo GetOtherPocketInfo(uint uin);

        CPocketPlayerInfo PlayerPocketInfo { get; set; }
        CPocketPlayerInfo[] OtherPocketInfo { get; set; }
        CPlayerGameInfo[] PlayerNormalGameInfo { get; set; }
        CPlayerMatchInfo[] PlayerMatchInfo { get; set; }
        CPlayerExtraIdentInfo PlayerExtraIdentInfo { get; set; }
        CTFAllGameInfo Player28Info { get; set; }
        CHPAllGameInfo PlayerHpInfo { get; set; }
        CTOAllGameInfo Player21Info { get; set; }
        CFBAllGameInfo PlayerMpInfo { get; set; }
        CRspGetSceneOnlinePara LastRoomOnlineNumCache { get; set; }
        int BrokenLeft { get; set; }
        bool IsFirstBroken { get; set; }
        bool IsGoldLock { get; set; }
    }
}

namespace pocket.tencent.com
{
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// AddProfile and SetProfile take the same argument type. How they differ is left to
    /// implementations.
    /// </summary>
    public interface IPlayerProfileModel
    {
        CPlayerBaseState GetPlayerProfileByUin(uint uin);
        void AddProfile(CPlayerBaseState profile);
        void SetProfile(CPlayerBaseState profile);
    }
}

namespace pocket.tencent.com
{
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Achievement data appears twice, once under my* names with AchieveDic and AchievePrizeInfo,
    /// and once under _other* names with AchieveDicOther and AchievePrizeInfoOther. Each side is
    /// split into gold, silver, bronze, not-active and not-complete lists.
    /// </summary>
    public interface IQuestModel
    {
        void UpdateQuestStateDone(int id);
        void SyncQuestInfo(CQuestInfoDetail info);
        void RemoveQuest(int id);
        void UpdateFinishAchieve(CAchieveFinishNotify para);
        CQuestInfoDetail GetQuestInfoByItemID(int itemID);
        /// <summary>
        /// The per-group sort takes an int group id, the same key type used by AchieveDic and
        /// AchieveDicOther.
        /// </summary>
        void SortAchievementGroups();
        void SortAchievementGroup(int groupID);
        DateTime RspTime { get; set; }
        bool ExistNewAcitivityTip { get; set; }
        List<CQuestInfoDetail> QuestInfoList { get; set; }
        CAchievePrizeInfo AchievePrizeInfo { get; set; }
        Dictionary<int, List<CQuestInfoDetail>> AchieveDic { get; set; }
        CAchievePrizeInfo AchievePrizeInfoOther { get; set; }
        List<CQuestInfoDetail> _otherGoldAchi { get; set; }
        List<CQuestInfoDetail> _otherSilverAchi { get; set; }
        List<CQuestInfoDetail> _otherBronzeAchi { get; set; }
        List<CQuestInfoDetail> _otherNotActiveAchi { get; set; }
        List<CQuestInfoDetail> _otherNotCompleteAchi { get; set; }
        Dictionary<int, List<CQuestInfoDetail>> AchieveDicOther { get; set; }
        List<CQuestInfoDetail> myGoldAchi { get; set; }
        List<CQuestInfoDetail> mySilverAchi { get; set; }
        List<CQuestInfoDetail> myBronzeAchi { get; set; }
        List<CQuestInfoDetail> myNotActiveAchi { get; set; }
        List<CQuestInfoDetail> myNotCompleteAchi { get; set; }
    }
}

namespace pocket.tencent.com
{
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// UpdateQuota takes two counts beside the id, count and todaycnt, and the two getters each
    /// return one int per id.
    /// </summary>
    public interface IQuotaModel
    {
        int GetQuotaByID(int id);
        int GetDayQuotaByID(int id);
        void UpdateQuota(int id, int count, int todaycnt);
        List<CMarketQuota> QuotaList { get; set; }
    }
}

namespace pocket.tencent.com
{
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Rank types are passed as plain int, not as the RankType enum below, so callers cast, for
    /// example (int)RankType.WRankWealth is 1001. Any int compiles, including one with no RankType
    /// member.
    /// </summary>
    public interface IRankModel
    {
        void ClearAllRankNodes();
        void SetMyRank(int rankType, int myRank);
        int GetMyRank(int rankType);
        /// <summary>
        /// AddRankNodes takes both nodeCount and nodeTotalCount. GetRankNodeTotalCount reads a
        /// total back per rank type, and GetRankNodes returns nodes keyed by int.
        /// </summary>
        void AddRankNodes(int rankType, int nodeCount, int nodeTotalCount, TRankNode[] nodes);
        Dictionary<int, TRankNode> GetRankNodes(int rankType);
        int GetRankNodeTotalCount(int rankType);
        void SetMyScore(int rankType, long value);
        long GetMyScore(int rankType);
        void SetMyParam(int rankType, int value);
        int GetMyParam(int rankType);
        int MyHomeRankIndex { get; set; }
    }

    /// <summary>
    /// RankList = 0 and FriendList = 1 by implicit numbering.
    /// </summary>
    public enum ListType
    {
        RankList,
        FriendList
    }
}

namespace pocket.tencent.com
{
    using Pocket;
    using System;

    /// <summary>
    /// Copying this struct copies the rankList reference, not the array, so two copies share the
    /// same nodes. In default(RankingUpData) rankList is null and the three ints are 0.
    /// </summary>
    public struct RankingUpData
    {
        public int preRankIndex;
        public int rankIndex;
        public int rankNodeCount;
        public TRankNode[] rankList;
    }

    /// <summary>
    /// The F-prefixed members run 1 to 7. The other members use hex values that fall into decimal
    /// blocks: 0x3e9 = 1001, 0x7d1 = 2001, 0xbb9 = 3001, 0x1389 = 5001, 0x1771 = 6001. There is no
    /// 2003 and no 4001 member.
    /// </summary>
    public enum RankType
    {
        FRankWealth = 1,
        FRankWeekEarn = 2,
        FRankWeekRecord = 3,
        FRankTotalRecord = 4,
        FRankWeekPoint = 5,
        FRankWeekSliver = 6,
        FRankTotalPoint = 7,
        WRankWealth = 0x3e9,
        WRankTotalRecord = 0x3ea,
        WRankTotalPoint = 0x3eb,
        WRankWeekEarn = 0x7d1,
        WRankWeekRecord = 0x7d2,
        WRankWeekPoint = 0x7d4,
        /// <summary>
        /// WRankTotalCharimsa is 0x3ec = 1004, in the 1001 block, although it is declared after the
        /// 2001 block. Enum.GetValues returns members sorted by value, not in declaration order.
        /// </summary>
        WRankTotalCharimsa = 0x3ec,
        WRankTreasureBox = 0xbb9,
        WWheelRecord = 0x1389,
        HundredWealth = 0x1771
    }
}

namespace pocket.tencent.com
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Supplies a grid with its cell count, one int cell size shared by all cells, and the
    /// GameObject for each index. CellForIndex also receives the grid widget and a GameObject
    /// passed in as reusable.
    /// </summary>
    public interface IResuableGridHandler
    {
        int GetCellCount();
        int GetCellSize();
        GameObject CellForIndex(UIWidget grid, int index, GameObject reusable);
    }
}

namespace pocket.tencent.com
{
    using global::com.tencent.branevik.happy28;
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Closely follows IBJackModel, with FB-prefixed types in place of TO-prefixed ones, but
    /// GetTotalPointByUin here takes only the uin. It adds IsLastPlayerBet and three cost queries.
    /// </summary>
    public interface IStuffyBrandModel
    {
        void Init();
        void Reset();
        void Destroy();
        void ClearPlayerInfo();
        void RemovePlayerInfo(uint dwUin);
        CFBPlayerInfo GetPlayerBySeat(int seatId);
        CFBPlayerInfo GetPlayerByUin(uint uin);
        int GetPlayerPosByUin(uint uin);
        int GetPlayerPosIndx(int seatNum);
        bool IsPlayerInGame(uint uin);
        void SyncPlayerInfo(CFBPlayerInfo playerInfo);
        void SyncTableData(CFBTableData tableData);
        CFBTableData GetTableData();
        void ClearTableData();
        int GetTotalPointByUin(uint uin);
        void SyncPlayerWinData(CFBGameEndNotify endNotify);
        void SyncGameConfigData(CFBGameConfig cfg);
        CFBGameConfig GetGameConfigData();
        int RoomId { get; set; }
        TPVPMatchCfg RoomCfg { get; }
        bool Initialized { get; set; }
        int TableId { get; set; }
        int TableStatus { get; set; }
        int RoundIdx { get; set; }
        uint StartTime { get; set; }
        int SeadId { get; set; }
        bool Offline { get; set; }
        bool IsLastPlayerBet { get; set; }
        List<CNotifyFBGameNotify> StuffyBrandNotifyList { get; }
        bool StuffyBrandInitFinish { get; set; }
        bool IsBanker(uint uin);

        CFBGameEndNotify GameEndData { get; set; }

        int GetCurrentXuePingCost();

        int GetCurrentXuePingTicketCost();

        /// <summary>
        /// Only this cost query takes an argument, the int xiazhuInde. The two XuePing costs take
        /// none.
        /// </summary>
        int GetCurrentGengPaiCost(int xiazhuInde);
    }

    /// <summary>
    /// Implicit values run 0 to 5 in declaration order, so HOMEMODE_NONE is both 0 and the default.
    /// Inserting a member anywhere but the end renumbers every later member and changes what any
    /// stored int means.
    /// </summary>
    public enum HOME_GAME_MODE
    {
        HOMEMODE_NONE,
        HOMEMODE_LUCK25,
        HOMEMODE_LUCK28_RELAX,
        HOMEMODE_BLACKJACK,
        HOMEMODE_HUNDREN,
        HOMEMODE_STUFFY_BRAND
    }
}

namespace pocket.tencent.com
{
    using Pocket;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// TitleMap is keyed by uint uin. UpdateTitleStore takes a count beside the array, and GetTitle
    /// returns an int for a uin.
    /// </summary>
    public interface ITitleStoreModel
    {
        int GetTitle(uint uin);
        void UpdateTitleStore(int titleNum, CTitleInfo[] titleArray);
        Dictionary<uint, CTitleInfo> TitleMap { get; }
    }
}

namespace pocket.tencent.com
{
    public interface ITextParse
    {
        ParseBaseBean Para(string text);
    }
}

namespace pocket.tencent.com
{
    using System;

    /// <summary>
    /// A plain struct of three public fields, all 0 in default(AnnexVO).
    /// </summary>
    public struct AnnexVO
    {
        public uint ID;
        public int Nmuber;
        public int Duration;
    }
}

namespace pocket.tencent.com
{
    using System;

    /// <summary>
    /// In default(LocalChatVO), Name and Content are null and Date is DateTime.MinValue, so code
    /// reading an unfilled entry must handle null strings.
    /// </summary>
    public struct LocalChatVO
    {
        public ulong Uin;
        public string Name;
        public int Index;
        public DateTime Date;
        public string Content;
    }
}

namespace pocket.tencent.com
{
    using System;

    public enum LoadSoundType
    {
        TYPE_RESOURCES,
        TYPE_STREAMINGASSET
    }
}

namespace pocket.tencent.com
{
    using System;

    /// <summary>
    /// NOLIMIT = 0 is the default and NoSell = 1.
    /// </summary>
    public enum MARKET_ITEM_LIMIT_TYPE
    {
        NOLIMIT,
        NoSell
    }
}

namespace pocket.tencent.com
{
    using System;

    public enum MARKET_ITEM_SHOW_TYPE
    {
        SHOW,
        HIDE
    }
}

namespace pocket.tencent.com
{
    using System;

    /// <summary>
    /// No member is 0, so default(MARKET_TAB) is unnamed. GOLD and DIAMOND are 1 and 2 here, the
    /// reverse of PAY_TYPE, where DIAMOND = 1 and GOLD = 2, so an int cast between these two enums
    /// swaps gold and diamond.
    /// </summary>
    public enum MARKET_TAB
    {
        GOLD = 1,
        DIAMOND = 2,
        ITEM = 3,
        SPECIAL = 4
    }

    public enum MarketReadEnum
    {
        NORMAL,
        SIGN
    }

    /// <summary>
    /// GOLD_FOR_SALE = 1 and DIAMOND_FOR_SALE = 2 match MARKET_TAB's GOLD and DIAMOND values but
    /// not PAY_TYPE's.
    /// </summary>
    public enum MarketTypeEnum
    {
        GOLD_FOR_SALE = 1,
        DIAMOND_FOR_SALE = 2,
    }
}

namespace pocket.tencent.com
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Values start at 1 and RMB = 4 is the highest, so default(PAY_TYPE) is the unnamed 0.
    /// </summary>
    public enum PAY_TYPE
    {
        DIAMOND = 1,
        GOLD = 2,
        StarCoin = 3,
        RMB = 4
    }
}

namespace pocket.tencent.com
{
    public enum CountItewMode
    {
        Count,
        Select,
    }
}

namespace pocket.tencent.com
{
    /// <summary>
    /// Levels rise from 1 to 3, so LOW &lt; MIDDLE &lt; HIGH compares as written.
    /// default(EffectLevelEnum) is 0, which is below LOW and has no name.
    /// </summary>
    public enum EffectLevelEnum
    {
        LOW = 1,
        MIDDLE = 2,
        HIGH = 3,
    }
}

namespace pocket.tencent.com
{
    /// <summary>
    /// Values run 1 to 6, and 0 has no member.
    /// </summary>
    public enum FaqHelpScene
    {
        Recharge = 1,
        Backpack = 2,
        Market = 3,
        Activity = 4,
        Login = 5,
        PVP = 6
    }
}

namespace pocket.tencent.com
{
    using System;

    /// <summary>
    /// Maps an int index to an int. A multicast instance returns only the last handler's value.
    /// </summary>
    public delegate int GetPrizeDelegate(int index);
}

namespace pocket.tencent.com
{
    /// <summary>
    /// Invoking a null instance throws NullReferenceException, so callers check for null first or
    /// use ?.Invoke().
    /// </summary>
    public delegate void OnClickConfirm();
}

namespace pocket.tencent.com
{
    public delegate void OnReturnCount(int count);
}

namespace pocket.tencent.com
{
    public enum ParaTypeEnum
    {
        LINK,
        WEB_LINK
    }
}

namespace pocket.tencent.com
{
    using System;

    /// <summary>
    /// Values run 1 to 4, and 0 has no member.
    /// </summary>
    public enum QuestionType
    {
        LOGIN = 1,
        TOPUP = 2,
        SHOP = 3,
        OTHER = 4
    }

    public enum SHOW_TYPE
    {
        Confirm,
        Tip
    }

    /// <summary>
    /// The explicit int base is the default underlying type anyway, so the values stay HOMESCENE 0,
    /// ROOM 1 and MATCH_RANK 2.
    /// </summary>
    public enum SlotsSceneType : int
    {
        HOMESCENE,
        ROOM,
        MATCH_RANK
    }

    public enum SlotsType : int
    {
        BASEINFO,
        RESULTINFO
    }

    public enum SoundType
    {
        Type_Music,
        Type_Sound
    }

    /// <summary>
    /// Common has no initializer and comes first, so it is 0, and ClassicAny is 1. The other
    /// classic members form a block from 100 (QuestLobby) through 101 to 106 (Fresher to
    /// HighMaster) to 107 (EFTimes), a block that does not include ClassicAny.
    /// </summary>
    public enum TaskSceneType
    {
        Common,
        ClassicAny = 1,
        ClassicFresher = 0x65,
        ClassicNormal = 0x66,
        ClassicMiddle = 0x67,
        ClassicHigh = 0x68,
        ClassicMaster = 0x69,
        ClassicHighMaster = 0x6a,
        // Lobby and end of the classic family: call scenes from QuestLobby to EFTimes count as
        // classic rooms for a ClassicAny quest.
        QuestLobby = 0x64,
        EFTimes = 0x6b,
        /// <summary>
        /// The leisure block runs from 199 (LeisureQuestLobby) to 207 (LeisureEFTimes), and
        /// LeisureAny = 200 falls inside it. Each leisure level sits 100 above its classic match,
        /// for example LeisureFresher 201 and ClassicFresher 101, while the lobby sits 99 above.
        /// </summary>
        LeisureAny = 200,
        LeisureFresher = 0xc9,
        LeisureNormal = 0xca,
        LeisureMiddle = 0xcb,
        LeisureHigh = 0xcc,
        LeisureMaster = 0xcd,
        LeisureHighMaster = 0xce,
        LeisureQuestLobby = 0xc7,
        LeisureEFTimes = 0xcf,
        /// <summary>
        /// The BJack block repeats the leisure layout 100 higher: 299 for the lobby, 300 for Any,
        /// 301 to 306 for the levels and 307 for EFTimes.
        /// </summary>
        BJackAny = 0x12c,
        BJackFresher = 0x12d,
        BJackNormal = 0x12e,
        BJackMiddle = 0x12f,
        BJackHigh = 0x130,
        BJackMaster = 0x131,
        BJackHighMaster = 0x132,
        BJQuestLobby = 0x12b,
        BJEFTimes = 0x133
    }

    /// <summary>
    /// Implicit values run from DAILY = 0 to ACTIVITY = 3.
    /// </summary>
    public enum TaskTypeEnum
    {
        DAILY,
        WEEKLY,
        GROWN,
        ACTIVITY
    }

    /// <summary>
    /// For the first steps the value is the name's number minus one, TutorialNewStep_1 = 0 through
    /// _17_StuffyBrand_Welcome = 16. Value 15 has no member.
    /// </summary>
    public enum TutorialNewStep
    {
        TutorialNewStep_1 = 0,
        TutorialNewStep_2 = 1,
        TutorialNewStep_3 = 2,
        TutorialNewStep_4 = 3,
        TutorialNewStep_5 = 4,
        TutorialNewStep_6 = 5,
        TutorialNewStep_7 = 6,
        TutorialNewStep_8 = 7,
        TutorialNewStep_9 = 8,
        TutorialNewStep_10_BlackJack_Welcome = 9,
        TutorialNewStep_11_BlackJack_Introduce_Begin = 10,
        TutorialNewStep_12_BlackJack_Question1 = 11,
        TutorialNewStep_13_BlackJack_Answer1 = 12,
        TutorialNewStep_14_BlackJack_Question2 = 13,
        TutorialNewStep_15_BlackJack_Answer2 = 14,
        TutorialNewStep_17_StuffyBrand_Welcome = 0x10,
        TutorialNewStep_18_StuffyBrand_Introduce_Begin = 0x11,
        /// <summary>
        /// Five members share the _18 prefix and take 17 to 21, so from _19_StuffyBrand_Question1
        /// onward the value is the name's number plus three: _19 = 22 and _22 = 25.
        /// </summary>
        TutorialNewStep_18_StuffyBrand_Introduce_1 = 0x12,
        TutorialNewStep_18_StuffyBrand_Introduce_2 = 0x13,
        TutorialNewStep_18_StuffyBrand_Introduce_3 = 20,
        TutorialNewStep_18_StuffyBrand_Introduce_4 = 0x15,
        TutorialNewStep_19_StuffyBrand_Question1 = 0x16,
        TutorialNewStep_20_StuffyBrand_Answer1 = 0x17,
        TutorialNewStep_21_StuffyBrand_Question2 = 0x18,
        TutorialNewStep_22_StuffyBrand_Answer2 = 0x19,
        /// <summary>
        /// Here the value is again the name's number minus one, _35 = 34 through _40 = 39, and 26
        /// to 33 have no member.
        /// </summary>
        TutorialNewStep_35 = 0x22,
        TutorialNewStep_36 = 0x23,
        TutorialNewStep_37 = 0x24,
        TutorialNewStep_38 = 0x25,
        TutorialNewStep_39 = 0x26,
        TutorialNewStep_40 = 0x27,
        /// <summary>
        /// These five take 100 to 104 (0x64 to 0x68), well past the numbered steps. Enum.IsDefined
        /// returns false for any value in the gaps between blocks.
        /// </summary>
        TutorialNewStep_BlackJack_Introduce1 = 100,
        TutorialNewStep_BlackJack_Introduce2 = 0x65,
        TutorialNewStep_BlackJack_Introduce3 = 0x66,
        TutorialNewStep_AnswerWrong = 0x67,
        TutorialNewStep_StopAudio = 0x68
    }

    /// <summary>
    /// The Guid attribute gives the type a fixed identifier, readable as Type.GUID, and has no
    /// effect on the member values 0 to 5.
    /// </summary>
    [System.Runtime.InteropServices.Guid("2288F392-4DCF-4433-9C18-BBB958581059")]
    public enum UIName
    {
        ACTIVITY = 0,
        DAILYGOLD = 1,
        SIGNREWARD = 2,
        BACKPACK = 3,
        BROKEN = 4,
        ACTIVITYPOPUP = 5
    }
}
