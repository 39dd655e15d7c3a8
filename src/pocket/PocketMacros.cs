/*
 * Holds the protocol's shared limits and enumerated codes as int constants, grouped by name
 * prefix: list and string bounds, quest types and states, notify data types, item types and ids,
 * game modes, player and league states, broadcast codes, and room table sizes. Nothing here runs.
 * Each value is a C# const, so it is copied into every assembly compiled against it, and a change
 * reaches that assembly only once it is rebuilt.
 */
namespace Pocket
{
    public class PocketMacros
    {
        /// <summary>
        /// These first list limits are 50 entries each; the accept and finish list limits below
        /// allow 200 and 1000.
        /// </summary>
        public const int MAX_UPDATE_QUEST_COUNT = 50;
        public const int MAX_NEW_ACCEPT_QUEST_COUNT = 50;
        public const int MAX_QUEST_PRIZE_COUNT = 50;
        public const int MAX_QUEST_DESC_COL_SIZE = 128;
        public const int MAX_QUEST_ICONNAME_COL_SIZE = 64;
        /// <summary>
        /// Quest type codes run from 1 to 11 with 8 unused, so an array indexed directly by type
        /// needs length 12.
        /// </summary>
        public const int QUEST_TYPE_DAILY = 1;
        public const int QUEST_TYPE_WEEKLY = 2;
        public const int QUEST_TYPE_WEEKLY_CARD = 3;
        public const int QUEST_TYPE_MONTHLY_CARD = 4;
        public const int QUEST_TYPE_ACTIVITY = 5;
        public const int QUEST_TYPE_AGILE = 6;
        public const int QUEST_TYPE_LINEAR = 7;
        public const int QUEST_TYPE_ACHEIVE = 9;
        public const int QUEST_TYPE_WEEKEND = 10;
        public const int QUEST_TYPE_LOOP = 11;
        /// <summary>
        /// Quest states ascend from 0 to 3; since 0 is EQS_STATE_NULL, a zeroed state field reads
        /// as that state.
        /// </summary>
        public const int EQS_STATE_NULL = 0;
        public const int EQS_STATE_ACCEPTED = 1;
        public const int EQS_STATE_FINISHED_TO_GET_AWARD = 2;
        public const int EQS_STATE_COMPLETED = 3;
        /// <summary>
        /// MAX_FINISH_QUEST_COUNT, at 1000, is the largest list bound in this run, five times
        /// MAX_ACCEPT_QUEST_COUNT.
        /// </summary>
        public const int MAX_TRANS_BUFF_LEN = 2080;
        public const int MAX_FINISH_QUEST_COUNT = 1000;
        public const int MAX_ACCEPT_QUEST_COUNT = 200;
        public const int MAX_ACTIVITY_QUEST_COUNT = 50;
        public const int MAX_QUEST_COND_COUNT = 4;
        public const int MAX_GAME_VIP_ACT_NUM = 24;
        public const int MAX_POCKET_URL_LENGTH = 1024;
        public const int MAX_TOTAL_CHARGE_CLASS_COUNT = 5;
        /// <summary>
        /// MAX_POCKET_NICK_NAME_LENGTH and MAX_NICK_NAME_LEN both equal 50 but are independent
        /// constants, so changing one leaves the other as it is.
        /// </summary>
        public const int MAX_POCKET_NICK_NAME_LENGTH = 50;
        public const int MAX_MATCH_BLACK_LIST_CNT = 50;
        public const int MAX_NICK_NAME_LEN = 50;
        /// <summary>
        /// The four _GAMEINFO_NUM limits share the value 3 but are separate constants, so each can
        /// change alone.
        /// </summary>
        public const int MAX_TF_GAMEINFO_NUM = 3;
        public const int MAX_TO_GAMEINFO_NUM = 3;
        public const int MAX_HP_GAMEINFO_NUM = 3;
        public const int MAX_FB_GAMEINFO_NUM = 3;
        /// <summary>
        /// The POCKET_MAX_ string lengths range from 32 to 256, and several share a value without
        /// being tied to one another.
        /// </summary>
        public const int POCKET_MAX_CPAY_SESSION_ID_LEN = 32;
        public const int POCKET_MAX_CPAY_SESSION_TYPE_LEN = 32;
        public const int POCKET_MAX_KEY_LEN = 32;
        public const int POCKET_MAX_OPENID_LEN = 64;
        public const int POCKET_MAX_TOKEN_LEN = 256;
        public const int POCKET_MAX_CPAY_PF_LEN = 256;
        public const int POCKET_MAX_CPAY_PF_KEY_LEN = 64;
        public const int POCKET_MAX_CPAY_ZONE_ID_LEN = 64;
        public const int POCKET_MAX_CPAY_ACCOUT_TYPE_LEN = 32;
        public const int DATESVR_MAX_PROTO_QUERY_ONLINE_COUNT = 1000;
        public const int DATESVR_MAX_PROTO_NOITFY_SVRROOM_COUNT = 200;
        public const int MAX_CARE_LIST_COUNT = 100;
        public const int MAX_FOLLOWER_LIST_COUNT = 200;
        public const int MAX_PLAYER_STATE_QUERY_COUNT = 100;
        /// <summary>
        /// GAME_MODE_TYPE_START 1 and GAME_MODE_TYPE_CNT 6 span codes 1 through 6 (1 + 6 − 1),
        /// which matches GAME_MODE_TYPE_1V1MATCH to GAME_MODE_TYPE_SNOKE_DATE; codes 7 to 16 lie
        /// outside that span.
        /// </summary>
        public const int GAME_MODE_TYPE_START = 1;
        public const int GAME_MODE_TYPE_CNT = 6;
        public const int MAX_MAIL_ACCESSORY_NUM = 4;
        public const int MAX_MAIL_TITLE_LENGTH = 48;
        public const int MAX_MAIL_TEXT_LENGTH = 650;
        public const int MAX_DBMAIL_NUM = 50;
        public const int MAX_MAIL_SERIAL_LEN = 64;
        public const int MAX_GET_ACCESSORY_NUM = 50;
        /// <summary>
        /// Taken together, these two limits allow up to 3 × 7 = 21 rounds across all nodes.
        /// </summary>
        public const int MAX_LEAGUE_ROUND_IN_ONE_PROMOTION_NODE = 3;
        public const int MAX_LEAGUE_PROMOTION_NODE_NUM = 7;
        public const int MAX_EXCHANGE_LIMIT_NUM = 10;
        /// <summary>
        /// Codes below NOTIFY_DATA_TYPE_THRESHOLD (1000) are 0 to 17 with 1, 2, 7 and 8 unused,
        /// plus 101 to 106; the codes above it run from 1001 to 1007.
        /// </summary>
        public const int NOTIFY_DATA_TYPE_HAPPY_ENERGY = 0;
        public const int NOTIFY_DATA_TYPE_MONEY = 3;
        public const int NOTIFY_DATA_TYPE_COUPON = 4;
        public const int NOTIFY_DATA_TYPE_EXP = 5;
        public const int NOTIFY_DATA_TYPE_NOTE_CARD = 6;
        public const int NOTIFY_DATA_TYPE_JEWEL = 9;
        public const int NOTIFY_DATA_TYPE_GOLD = 10;
        public const int NOTIFY_DATA_TYPE_ACHIEVE = 11;
        public const int NOTIFY_DATA_TYPE_CHARM = 12;
        public const int NOTIFY_DATA_TYPE_STAR_COIN = 13;
        public const int NOTIFY_DATA_TYPE_SILVER_COIN = 14;
        public const int NOTIFY_DATA_TYPE_XUEPINTICKET = 15;
        public const int NOTIFY_DATA_TYPE_ADD_TITLE = 16;
        public const int NOTIFY_DATA_TYPE_REDUCE_TITLE = 17;
        /// <summary>
        /// The CUE_ and PROP_ groups list STR, CIL and SIGHT in the same order, so each PROP_ code
        /// is its CUE_ code plus 3; for example, CUE_SIGHT 103 pairs with PROP_SIGHT 106.
        /// </summary>
        public const int NOTIFY_DATA_TYPE_CUE_STR = 101;
        public const int NOTIFY_DATA_TYPE_CUE_CIL = 102;
        public const int NOTIFY_DATA_TYPE_CUE_SIGHT = 103;
        public const int NOTIFY_DATA_TYPE_PROP_STR = 104;
        public const int NOTIFY_DATA_TYPE_PROP_CIL = 105;
        public const int NOTIFY_DATA_TYPE_PROP_SIGHT = 106;
        public const int NOTIFY_DATA_TYPE_THRESHOLD = 1000;
        public const int NOTIFY_DATA_TYPE_UPDATE_EQUIP = 1001;
        public const int NOTIFY_DATA_TYPE_DOUBLE_POINT = 1002;
        public const int NOTIFY_DATA_TYPE_DOUBLE_EXP = 1003;
        public const int NOTIFY_DATA_TYPE_DOUBLE_GOLD = 1004;
        public const int NOTIFY_DATA_TYPE_USE_ITEM_WITHOUT_BUFF = 1005;
        public const int NOTIFY_DATA_TYPE_UPDATE_EQUIP_DETAIL = 1006;
        public const int NOTIFY_DATA_TYPE_UPDATE_EQUIP_ATTR = 1007;
        /// <summary>
        /// Plat VIP status is a plain 0 to 2 scale, while the extra-ident values 4 and 8 are
        /// distinct single bits, so both can be OR-ed into one int and still be tested separately.
        /// </summary>
        public const int EnumPlayerPlatVIPStatNone = 0;
        public const int EnumPlayerPlatVIPStatNormal = 1;
        public const int EnumPlayerPlatVIPStatSuper = 2;
        public const int EnumPlayerExtraIdentStatNone = 0;
        public const int EnumPlayerExtraIdentStatMobileQQGC = 4;
        public const int EnumPlayerExtraIdentStatWeChatGC = 8;
        /// <summary>
        /// ITEM_TYPE_ERR is −1, below every valid item type; types 5, 13 and 14 are not assigned.
        /// </summary>
        public const int ITEM_TYPE_ERR = -1;
        public const int ITEM_TYPE_CUE = 1;
        public const int ITEM_TYPE_TABLE = 2;
        public const int ITEM_TYPE_NORMAL_ITEM = 3;
        public const int ITEM_TYPE_NUMERICAL = 4;
        public const int ITEM_TYPE_SHARD = 6;
        public const int ITEM_TYPE_EMOTICON = 7;
        public const int ITEM_TYPE_PERIODIC_CARD = 8;
        public const int ITEM_TYPE_STAR_STONE = 9;
        public const int ITEM_TYPE_PROFICIENCY_CARD = 10;
        public const int ITEM_TYPE_PACKAGE = 11;
        public const int ITEM_TYPE_COLLECT_EXCHAGE = 12;
        public const int ITEM_TYPE_TITLE = 15;
        /// <summary>
        /// BULLET_SCREEN_COLOR_ITEM and SHARD_ITEM_SUB_TYPE_SUPER_CUE_SHARD are both 3, like
        /// ITEM_TYPE_NORMAL_ITEM; each belongs to its own code space, so equal values mean nothing
        /// across them.
        /// </summary>
        public const int BULLET_SCREEN_COLOR_ITEM = 3;
        public const int SHARD_ITEM_SUB_TYPE_SUPER_CUE_SHARD = 3;
        public const int ITEM_FLAG_CONTINUOUS_USE = 1;
        /// <summary>
        /// Payment codes are 1 to 3, and 0 is not assigned.
        /// </summary>
        public const int PAY_FOR_JEWEL = 1;
        public const int PAY_FOR_COIN = 2;
        public const int PAY_FOR_STARCOIN = 3;
        /// <summary>
        /// Special item ids are ten-digit values; the largest, 2004090002, stays below int.MaxValue
        /// (2147483647), and a const int above that limit would not compile.
        /// </summary>
        public const int SPEC_ITEM_ID_DEFAULT_CUE = 2001010099;
        public const int SPEC_ITEM_ID_DEFAULT_TABLE = 2002010099;
        public const int SPEC_ITEM_ID_XUEPIN_TICKET = 2003000001;
        public const int SPEC_ITEM_ID_STR_ENFORCE = 2003020002;
        public const int SPEC_ITEM_ID_CIL_ENFORCE = 2003020003;
        public const int SPEC_ITEM_ID_PVE_COMBO_REVIVE = 2003020004;
        public const int SPEC_ITEM_ID_PVE_SIGHT_ENFORE = 2003020005;
        public const int SPEC_ITEM_ID_PVE_FREEBALL_RESET = 2003020006;
        public const int SPEC_ITEM_ID_EXP = 2004000001;
        public const int SPEC_ITEM_ID_POWER = 2004000002;
        public const int SPEC_ITEM_ID_GOLD = 2004000003;
        public const int SPEC_ITEM_ID_JEWEL = 2004000004;
        public const int SPEC_ITEM_ID_ACHIEVE = 2004000005;
        public const int SPEC_ITEM_ID_STARCOIN = 2004000006;
        public const int SPEC_ITEM_ID_SILVERCOIN = 2004000007;
        public const int SPEC_ITEM_ID_MATCH_SCORE = 2004090001;
        public const int SPEC_ITEM_ID_1V1_WIN_CNT = 2004090002;
        /// <summary>
        /// GAME_TYPE_ and PERIODIC_GAME_DAILY_ both put 1V1 at 0 and JOY at 1, but snooker is 2 in
        /// the first set and 3 in the second, so one set's values cannot stand in for the other's.
        /// </summary>
        public const int GAME_TYPE_1V1 = 0;
        public const int GAME_TYPE_JOY = 1;
        public const int GAME_TYPE_SNOKER = 2;
        public const int FRIEND_FETCHYPE_DEFAULT = 0;
        public const int FRIEND_FETCHYPE_IDIP = 1;
        public const int FRIEND_FETCHYPE_RELATIONRANK = 2;
        /// <summary>
        /// This is the only match type defined here.
        /// </summary>
        public const int MATCH_TYPE_NORMAL = 0;
        public const int PERIODIC_GAME_DAILY_1V1 = 0;
        public const int PERIODIC_GAME_DAILY_JOY = 1;
        public const int PERIODIC_GAME_DAILY_MATCH = 2;
        public const int PERIODIC_GAME_DAILY_SNOKE = 3;
        public const int PERIODIC_GAME_DAILY_DATE = 4;
        /// <summary>
        /// Game mode codes run from 1 to 16 with no gaps, and 0 is left unassigned.
        /// </summary>
        public const int GAME_MODE_TYPE_1V1MATCH = 1;
        public const int GAME_MODE_TYPE_TOURNAMENT = 2;
        public const int GAME_MODE_TYPE_HAPPY = 3;
        public const int GAME_MODE_TYPE_SNOKE = 4;
        public const int GAME_MODE_TYPE_1V1_DATE = 5;
        public const int GAME_MODE_TYPE_SNOKE_DATE = 6;
        public const int GAME_MODE_TYPE_LEAGUE_8BALL_RANKED = 7;
        public const int GAME_MODE_TYPE_LEAGUE_8BALL_PROMOTION = 8;
        public const int GAME_MODE_TYPE_LEAGUE_SNOKE_RANKED = 9;
        public const int GAME_MODE_TYPE_LEAGUE_SNOKE_PROMOTION = 10;
        public const int GAME_MODE_TYPE_ALLIN_8BALL = 11;
        public const int GAME_MODE_TYPE_ALLIN_SNOOKE = 12;
        public const int GAME_MODE_TYPE_25_POINT = 13;
        public const int GAME_MODE_TYPE_21_POINT = 14;
        public const int GAME_MODE_TYPE_HP = 15;
        public const int GAME_MODE_TYPE_FB = 16;
        /// <summary>
        /// Player game status codes run from 0 to 8 with no gaps; 0 is PLAYER_GAME_STATUS_OUT, so a
        /// zeroed status reads as out.
        /// </summary>
        public const int PLAYER_GAME_STATUS_OUT = 0;
        public const int PLAYER_GAME_STATUS_FREE = 1;
        public const int PLAYER_GAME_STATUS_SIT = 2;
        public const int PLAYER_GAME_STATUS_READ = 3;
        public const int PLAYER_GAME_STATUS_PLAYING = 4;
        public const int PLAYER_GAME_STATUS_OFFLINE = 5;
        public const int PLAYER_GAME_STATUS_LOOK_ON = 6;
        public const int PLAYER_GAME_STATUS_CREATE_TABLE = 7;
        public const int PLAYER_GAME_STATUS_CANCLE_TABLE = 8;
        /// <summary>
        /// Broadcast codes hold two low values, 4 and 10, then an unbroken run from 1000 to 1016,
        /// with BROAD_CAST_CONFIG taking 1000 itself.
        /// </summary>
        public const int BROAD_LOTTERY_ACTIVITY = 4;
        public const int BROAD_TREASUREBOX_ACTIVITY = 10;
        public const int BROAD_CAST_CONFIG = 1000;
        public const int SYSTEM_BROAD_CAST = 1001;
        public const int CHALLENGE_CHAMPION_BROAD_CAST = 1002;
        public const int SYNTH_ITEM_BROAD_CAST = 1003;
        public const int COMBO_SHOOT_BROAD_CAST = 1004;
        public const int SNOKER_BROAD_CAST = 1005;
        public const int CUE_UPGRADE_BROAD_CAST = 1006;
        public const int ONESHOT_CLEAR_BROAD_CAST = 1007;
        public const int LEAGUE_PERIOD_START_BROAD_CAST = 1008;
        public const int LEAGUE_PERIOD_PROMOTION_BROAD_CAST = 1009;
        public const int LEAGUE_CHAMPION_BROAD_CAST = 1010;
        public const int LEAGUE_RANKED_ARRANGESTART_BROAD_CAST = 1011;
        public const int BROAD_SLOT_MACHINE_ACTIVITY = 1012;
        public const int ALLIN_WIN_BROAD_CAST = 1013;
        public const int WHEEL_WIN_BROAD_CAST = 1014;
        public const int TFP_WIN_BROAD_CAST = 1015;
        public const int TOP_WIN_BROAD_CAST = 1016;
        public const int IDIP_ACTIVITY_TYPE_REGISTERATION_GIFT = 1;
        /// <summary>
        /// OPER_FIELD_TYPE_NONE is 0, so a zeroed operation field reads as NONE.
        /// </summary>
        public const int OPER_FIELD_TYPE_NONE = 0;
        public const int OPER_FIELD_TYPE_ADD = 1;
        public const int OPER_FIELD_TYPE_SET = 2;
        /// <summary>
        /// PEMT codes alternate, with even values 0 to 8 for 8BALL and odd values 1 to 9 for SNOKE,
        /// so code % 2 tells them apart; PEMT_POCKET_TYPE_NUM (10) equals the count and fits an
        /// array indexed 0 to 9.
        /// </summary>
        public const int PEMT_POCKET_8BALL_0 = 0;
        public const int PEMT_POCKET_SNOKE_1 = 1;
        public const int PEMT_POCKET_8BALL_2 = 2;
        public const int PEMT_POCKET_SNOKE_3 = 3;
        public const int PEMT_POCKET_8BALL_4 = 4;
        public const int PEMT_POCKET_SNOKE_5 = 5;
        public const int PEMT_POCKET_8BALL_6 = 6;
        public const int PEMT_POCKET_SNOKE_7 = 7;
        public const int PEMT_POCKET_8BALL_8 = 8;
        public const int PEMT_POCKET_SNOKE_9 = 9;
        public const int PEMT_POCKET_TYPE_NUM = 10;
        /// <summary>
        /// PEMP values rise in declaration order from PEMP_NONE 0 to PEMP_END 5.
        /// </summary>
        public const int PEMP_NONE = 0;
        public const int PEMP_ENROLL = 1;
        public const int PEMP_POINT = 2;
        public const int PEMP_BETTING = 3;
        public const int PEMP_PROMOTION = 4;
        public const int PEMP_END = 5;
        public const int LEAGUE_RULE_UNKNOWN = 0;
        public const int LEAGUE_RULE_WHITE_LIST = 1;
        public const int LEAGUE_RULE_BLACK_LIST = 2;
        /// <summary>
        /// Node and round states follow the same 0, 1, 2 pattern, with 0 as the NONE value in each.
        /// </summary>
        public const int PELNS_NODE_NONE = 0;
        public const int PELNS_NODE_STARTED = 1;
        public const int PELNS_NODE_FINISHED = 2;
        public const int PELRS_ROUND_NONE = 0;
        public const int PELRS_ROUND_GAMESTARTED = 1;
        public const int PELRS_ROUND_GAMEEND = 2;
        /// <summary>
        /// PELNPS_PLAYER_PASSED is −1, the only negative code in its group; the rest rise from 0 to
        /// 3 in declaration order.
        /// </summary>
        public const int PELNPS_PLAYER_PASSED = -1;
        public const int PELNPS_PLAYER_OUTOFROOM = 0;
        public const int PELNPS_PLAYER_ENTERROOM = 1;
        public const int PELNPS_PLAYER_SITDOWN = 2;
        public const int PELNPS_PLAYER_READY = 3;
        public const int POCKET_FRIEND_TYPE_PLAT = 1;
        public const int POCKET_FRIEND_TYPE_GAME = 2;
        /// <summary>
        /// Game-over states start at 1, so a zeroed field matches none of them.
        /// </summary>
        public const int PLAYER_GAME_OVER_STATE_WIN = 1;
        public const int PLAYER_GAME_OVER_STATE_TIE = 2;
        public const int PLAYER_GAME_OVER_STATE_LOSE = 3;
        public const int PLAYER_GAME_OVER_STATE_QUIT = 4;
        public const int PLAYER_GAME_OVER_STATE_CHEAT = 5;
        /// <summary>
        /// Extra parameters carried by an activity prize request or answer; the client always fills all 8.
        /// </summary>
        public const int ACTIVITY_ADDED_PARA_NUM = 8;
        public const int FB_CARD_NUM = 2;
        public const int MAX_ACCUM_LOGIN_DAYS = 32;
        /// <summary>
        /// Upper bounds on each quest list in a quest-info answer.
        /// </summary>
        public const int MAX_DAILY_QUEST_COUNT = 50;
        public const int MAX_WEEKLY_QUEST_COUNT = 50;
        public const int MAX_LINEAR_QUEST_COUNT = 50;
        /// <summary>
        /// MAX_ACHIEVE_QUEST_COUNT is 200, four times each of the other quest list limits beside
        /// it.
        /// </summary>
        public const int MAX_ACHIEVE_QUEST_COUNT = 200;
        public const int MAX_WEEKEND_QUEST_COUNT = 50;
        public const int MAX_LOOP_QUEST_COUNT = 50;
        public const int MAX_ONEKEY_FINISH_QUEST_COUNT = 50;
        public const int MAX_ACTIVITY_ENTRY_COUNT = 50;
        public const int MAX_ACTIVITY_PRIZE_COUNT = 30;
        public const int MAX_CLAIM_REWARD_COUNT = 10;
        /// <summary>
        /// MAX_CLAIM_REWARD_PARA_COUNT is 8, equal to ACTIVITY_ADDED_PARA_NUM, but the two are
        /// separate constants and can drift apart.
        /// </summary>
        public const int MAX_CLAIM_REWARD_PARA_COUNT = 8;
        public const int MAX_BAG_ITEMS_CHANGE_COUNT = 100;
        public const int MAX_MARKET_QUOTA_COUNT = 100;
        public const int MAX_COST_ITEM_DETAIL_COUNT = 10;
        public const int MAX_BATCH_PLAYER_NUM = 50;
        public const int MAX_BROADCAST_CFG_COUNT = 50;
        /// <summary>
        /// An MD5 digest (16 bytes) fits in the hash field.
        /// </summary>
        public const int MAX_CLIENT_PACK_HASH_LEN = 32;
        /// <summary>
        /// At 30000, this is the largest of the MAX_ limits in this class.
        /// </summary>
        public const int MAX_CLIENT_PACK_CFG_LEN = 30000;
        public const int MAX_FRIEND_GIFT_RECV_COUNT = 100;
        public const int MAX_GAME_FRIEND_COUNT = 100;
        public const int MAX_RANK_PARAM_COUNT = 8;
        public const int MAX_RELATION_RANK_NODE_COUNT = 100;
        public const int MAX_SCENE_ONLINE_NUM = 32;
        public const int MAX_SLOT_BROAD_COUNT = 10;
        public const int MAX_SYSTEM_NOTIFY_DESC_LEN = 512;
        public const int MAX_TSS_BUFF_LEN = 2048;
        public const int MAX_WHEEL_BALL_COUNT = 100;
        public const int MAX_WHEEL_HISTORY_ROUND_COUNT = 20;
        /// <summary>
        /// Room table sizes: players at one table, cards and bets held per table.
        /// </summary>
        public const int MAX_TF_TABLE_PLAYER_NUM = 3;
        /// <summary>
        /// Per-table player limits differ by room: 3, 5 and 50, with a separate limit of 8 for the
        /// HP desk.
        /// </summary>
        public const int MAX_TO_TABLE_PLAYER_NUM = 5;
        public const int MAX_HP_TABLE_PLAYER_NUM = 50;
        public const int MAX_HP_ALL_XZ_COUNT = 200;
        public const int MAX_HP_MY_XZ_COUNT = 6;
        public const int MAX_HP_DESK_PLAYER_NUM = 8;
        public const int MAX_HP_CARD_NUM = 5;
        public const int MAX_HP_CARD_PLAYER_NUM = 4;
        public const int MAX_HP_DICE_NUM = 2;
        /// <summary>
        /// MAX_XIANJIA_COUNT equals MAX_HP_CARD_PLAYER_NUM at 4, but they are separate constants,
        /// so changing one leaves the other as it is.
        /// </summary>
        public const int MAX_XIANJIA_COUNT = 4;
        public const int MAX_XIANJIA_TREND_NUM = 50;
    }
}
