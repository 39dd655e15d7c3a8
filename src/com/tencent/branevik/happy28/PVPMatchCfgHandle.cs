/*
 * Data holders for a match configuration record, its entry conditions and its prizes. TPVPMatchCfg
 * keeps each array next to its count.
 */
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class MatchCondition : TConfig
    {
        public const int MAX_PVPMATCHCFG_NAME_LENGTH = 256;
        public const int MAX_PVPMATCHCFG_CONDITION_COUNT = 5;
        public const int MAX_PVPMATCHCFG_PRIZE_COUNT = 3;
        /// <summary>
        /// An ID and value pair for one entry condition.
        /// </summary>
        public int ConditionID;
        public int ConditionValue;
    }

    public class MatchPrize : TConfig 
    {
        public const int MAX_PVPMATCHCFG_NAME_LENGTH = 256;
        public const int MAX_PVPMATCHCFG_CONDITION_COUNT = 5;
        public const int MAX_PVPMATCHCFG_PRIZE_COUNT = 3;
        /// <summary>
        /// A prize ID and the number awarded.
        /// </summary>
        public int PrizeID;
        public int PrizeNum;
    }

    public class TPVPMatchCfg : TConfig
    {
        public const int MAX_PVPMATCHCFG_NAME_LENGTH = 256;
        public const int MAX_PVPMATCHCFG_CONDITION_COUNT = 5;
        public const int MAX_PVPMATCHCFG_PRIZE_COUNT = 3;

        public int ID;
        public int SceneId;
        public int DesktopId;
        public string Name;
        public int RoomType;
        public int EntryFee;
        public int TaxGold;
        public int EntryMaxGold;
        public int EntryMinLev;
        public int EntryMinCueLev;
        public int RewardGold;
        public int GameRuler;
        public int RoomLevel;
        public int SortIndex;
        public int GameMode;
        /// <summary>
        /// Stored next to ConditionList; nothing in these classes ties the array length to this
        /// count.
        /// </summary>
        public int ConditionCount;
        public MatchCondition[] ConditionList;        
        /// <summary>
        /// Stored next to PrizeList in the same way; the two are kept separately.
        /// </summary>
        public int PrizeCount;
        public MatchPrize[] PrizeList;        
        public int ExchangeSceneId;
        public int MinJumpGold;
        public int MaxJumpGold;
        public int ExchangeGoldId;

        public int ExpressionGoldCost;
    }
}
