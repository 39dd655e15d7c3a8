/*
 * Integer codes for items, player and account states, game modes, friend and date operations,
 * notifications, broadcasts, and the notifications, states and message ids of two table games.
 * Almost every member has an explicit value, so its number, not its position, decides what a
 * stored or compared value means. Several enums give one value a second name, and the two names
 * are then the same constant. Enums with no member at 0 still default to 0, which then matches
 * none of their names.
 */
using System;
namespace Pocket
{
	#region Enums

    /// <summary>
    /// No member is 0, so an unset value of this type is neither GET nor SET.
    /// </summary>
    public enum ClientCommonOperType
    {
        CLIENTCOMMON_OPER_GET = 1,
        CLIENTCOMMON_OPER_SET = 2,
    }

    /// <summary>
    /// Values are explicit and sparse (14, 21, 42, 43, then 51 to 58), so a flag must be matched by
    /// its exact number; the TF, TO and FB fresh stages sit at 51-53, 54-56 and 57-58 in ONE, TWO,
    /// THREE order.
    /// </summary>
    public enum FreshManFlag
    {
        TO_INTRODUCTION_TUTOR = 14,
        FB_INTRODUCTION_TUTOR = 21,
        TO_FORCE_TUTOR = 42,
        FB_FORCE_TUTOR = 43,
        TF_FRESH_ONE = 51,
        TF_FRESH_TWO = 52,
        TF_FRESH_THREE = 53,
        TO_FRESH_ONE = 54,
        TO_FRESH_TWO = 55,
        TO_FRESH_THREE = 56,
        FB_FRESH_ONE = 57,
        FB_FRESH_TWO = 58,

    }
    
    public enum ClientCommonStoreType
    {
        CLIENTCOMMONSTORE_FRESHMAN = 1,
    }

    public enum ItemFlag
    {
        ITEM_FLAG_CONTINUOUS_USE = 1,
    }

    /// <summary>
    /// ITEM_TYPE_ERR is the only negative value; 5, 13 and 14 have no name, and casting such an int
    /// still succeeds while Enum.IsDefined returns false for it.
    /// </summary>
    public enum ItemType
    {
        ITEM_TYPE_ERR = -1,
        ITEM_TYPE_CUE = 1,
        ITEM_TYPE_TABLE = 2,
        ITEM_TYPE_NORMAL_ITEM = 3,
        ITEM_TYPE_NUMERICAL = 4, 
        ITEM_TYPE_SHARD = 6,
        ITEM_TYPE_EMOTICON = 7,
        ITEM_TYPE_PERIODIC_CARD = 8,
        ITEM_TYPE_STAR_STONE = 9,
        ITEM_TYPE_PROFICIENCY_CARD = 10,
        ITEM_TYPE_PACKAGE = 11,
        ITEM_TYPE_COLLECT_EXCHAGE = 12,
        ITEM_TYPE_TITLE = 15,
        /// <summary>
        /// Both this and ITEM_TYPE_EMOTICON are 7 and compare equal, so a switch can list only one
        /// of them and ToString on 7 may print either name.
        /// </summary>
        Emotion = 7,
    }

    /// <summary>
    /// A numbering separate from ItemType: 7 here is THROWING while ItemType 7 is the emoticon
    /// kind, so values keep their meaning only within their own enum.
    /// </summary>
    public enum ENUM_ITEM_TYPE
    {
        NORMAL_ITEM = 1,
        GOLD_ITEM = 2,
        ACTIVITY_ITEM = 3,
        STARCOIN_ITEM = 4,
        SILVERCOIN_ITEM = 5,
        // Item types (IDUtil.GetItemTypeByID) counted in uses rather than pieces in the shop.
        TIME_ITEM = 6,
        THROWING = 7,
        WEEK_CARD = 8,
    }

    public enum ItemOperReason
    {
        FRESHMAN = 1,
    }

    public enum ItemOperType
    {
        COST_ITEM = 1,
        SEND_ITEM = 2,
    }
    
    public enum E_NOTIFYGAMEINFO
    {
        NT_GAME_MATCH_RANK = 1, //排位赛的积分
        NT_GAME_COMMON_INFO = 2, //通用的游戏信息
    }

    public enum EmotIconItemSubType
    {
        BULLET_SCREEN_COLOR_ITEM = 3 //弹幕颜色
    }

    /// <summary>
    /// NONE at 0 is what an unset field holds; with a stored value of 5 and an operand of 3, ADD
    /// gives 8 while SET gives 3.
    /// </summary>
    public enum EOperFieldOperType
    {
        OPER_FIELD_TYPE_NONE = 0,		//无效
        OPER_FIELD_TYPE_ADD = 1,		//递增
        OPER_FIELD_TYPE_SET = 2,		//设置为VALUE
    }


    public enum EnumClaimRewardType
    {
        ECRT_DAILY_FREE_COIN = 1, //领取每日免费的新币
        ECRT_WEEK_SIGN_IN = 2, //领取每日的签到奖励
        ECRT_MONTH_SIGN_ACCUM = 3, //领取每日的签到奖励
        ECRT_DAILY_BANKRUPT = 4,//领取每日破产补助(包括破产补助和破产补助的翻倍奖励) 
    }

    /// <summary>
    /// Each member name carries only its number, so ACC_STATE_n equals n.
    /// </summary>
    public enum AccStateType
    {
        ACC_STATE_0 = 0,
        ACC_STATE_1 = 1,
        ACC_STATE_2 = 2,
    }

    /// <summary>
    /// The nonzero values are distinct bits (1, 2, 4), and OFFLINE at 0 is also the default of an
    /// unset status.
    /// </summary>
    public enum ENUMPLAYERSTATUS
    {
        FLAG_OFFLINE = 0,
        FLAG_FREE = 1,
        FLAG_IN_MAINSVR = 2,
        FLAG_IN_COMMUNITY = 4,
    }

    /// <summary>
    /// None is 0 and the named modes run 1 to 16 with no gaps.
    /// </summary>
    public enum GameModeType
    {
        GAME_MODE_TYPE_GameModeTypeNone = 0,
        GAME_MODE_TYPE_1V1MATCH = 1,
        GAME_MODE_TYPE_TOURNAMENT = 2,
		GAME_MODE_TYPE_HAPPY = 3,
		GAME_MODE_TYPE_SNOKE = 4,
        GAME_MODE_TYPE_1V1_DATE = 5,
        GAME_MODE_TYPE_SNOKE_DATE = 6,
        GAME_MODE_TYPE_LEAGUE_8BALL_RANKED = 7,
        GAME_MODE_TYPE_LEAGUE_8BALL_PROMOTION = 8,
        GAME_MODE_TYPE_LEAGUE_SNOKE_RANKED = 9,
        GAME_MODE_TYPE_LEAGUE_SNOKE_PROMOTION = 10,
        GAME_MODE_TYPE_ALLIN_8BALL = 11,
        GAME_MODE_TYPE_ALLIN_SNOOKE = 12,
        GAME_MODE_TYPE_25_POINT = 13,
        GAME_MODE_TYPE_21_POINT = 14,
        GAME_MODE_TYPE_HP = 15,
        GAME_MODE_TYPE_FB = 16,
    }

    public enum GAME_OVER_EXT_INFO_TYPE
    {
        GAME_OVER_EXT_INFO_TYPE_NONE = 0,
        GAME_OVER_EXT_INFO_TYPE_LEAGUE_RANKED = 1,
        GAME_OVER_EXT_INFO_TYPE_ALLIN = 2
    }
    /// <summary>
    /// Values 0 to 12 each name one notification; the aliases further down reuse these numbers, so
    /// ToString on such a value may give either the long or the short name.
    /// </summary>
    public enum FB_GAME_NOTIFY
    {
        FB_GAME_NOTIFY_WAIT_COUNTDOWN = 0,
        FB_GAME_NOTIFY_GAME_START_COUNTDOWN = 1,
        FB_GAME_NOTIFY_GAME_START = 2,
        FB_GAME_NOTIFY_XIAZHU = 3,
        FB_GAME_NOTIFY_TO_XIAZHU = 4,
        FB_GAME_NOTIFY_COMPARE_CARD = 5,
        FB_GAME_NOTIFY_SEE_CARD = 6,
        FB_GAME_NOTIFY_PLAYER_OUT = 7,
        FB_GAME_NOTIFY_GAME_END = 8,
        FB_GAME_NOTIFY_PLAYER_ENTER = 9,
        FB_GAME_NOTIFY_PLAYER_LEAVE = 10,
        FB_GAME_NOTIFY_PLAYER_TALK = 11,
        FB_GAME_NOTIFY_SHOW_CARDS = 12,
        // Shorter names used by the controllers for the same notifications. GAME_END is the
        // show-cards notification that closes a round (its handler reads stPlayerShowCards).
        FB_GAME_NOTIFY_WAIT = 0,
        /// <summary>
        /// KAN_CARD is 6, the same constant as FB_GAME_NOTIFY_SEE_CARD, so a switch can hold a case
        /// for only one of the two names; the compiler rejects the duplicate label.
        /// </summary>
        FB_GAME_NOTIFY_KAN_CARD = 6,
        FB_GAME_NOTIFY_TALK = 11,
        FB_GAME_NOTIFY_SHOW_CARD = 12,
        /// <summary>
        /// Equals 12, the show-cards value, not FB_GAME_NOTIFY_GAME_END at 8, so a check against
        /// GAME_END does not match an incoming 8.
        /// </summary>
        GAME_END = 12,
    }
    /// <summary>
    /// Values 3 and 4 are unnamed, and PLAYER_OUT at 7 is the one long name with no short alias
    /// below.
    /// </summary>
    public enum HP_GAME_NOTIFY
    {
        HP_GAME_NOTIFY_WAIT_COUNTDOWN = 0,
        HP_GAME_NOTIFY_GAME_START_COUNTDOWN = 1,
        HP_GAME_NOTIFY_GAME_START = 2,
        HP_GAME_NOTIFY_PLAYER_XZ = 5,
        HP_GAME_NOTIFY_XZ_END = 6,

        HP_GAME_NOTIFY_PLAYER_OUT = 7,
        HP_GAME_NOTIFY_GAME_END = 8,
        HP_GAME_NOTIFY_PLAYER_ENTER = 9,
        HP_GAME_NOTIFY_PLAYER_LEAVE = 10,
        HP_GAME_NOTIFY_PLAYER_TALK = 11,
        // Shorter names used by HundredController for the same notifications.
        NOTIFY_GAME_WAIT = 0,
        NOTIFY_GAME_COUNTDOWN = 1,
        NOTIFY_GAME_START = 2,
        /// <summary>
        /// NOTIFY_XIAZHU and NOTIFY_XIAZHU_END are 5 and 6, the same constants as
        /// HP_GAME_NOTIFY_PLAYER_XZ and HP_GAME_NOTIFY_XZ_END.
        /// </summary>
        NOTIFY_XIAZHU = 5,
        NOTIFY_XIAZHU_END = 6,
        NOTIFY_GAME_END = 8,
        NOTIFY_PLAYER_ENTER = 9,
        NOTIFY_PLAYER_LEAVE = 10,
        NOTIFY_TABLE_TALK = 11,
    }
    /// <summary>
    /// HP_ZHUANGJIA sits at -1 below the three XIANJIA values 0 to 2, so default(HPHitPrizeRegion)
    /// is HP_XIANJIA_ONE and an unset field reads as the first XIANJIA region, not as no region.
    /// </summary>
    public enum HPHitPrizeRegion
    {
        HP_ZHUANGJIA = -1,
        HP_XIANJIA_ONE = 0,
        HP_XIANJIA_TWO = 1,
        HP_XIANJIA_THREE = 2,
    }

    /// <summary>
    /// WIN is 0, so an unset result reads as a win.
    /// </summary>
    public enum HPEnumWINRESULT
    {
        HP_ENUM_RESULT_WIN = 0,		      //玩家赢牌
        HP_ENUM_RESULT_LOST = 1,		  //玩家输牌
        HP_ENUM_RESULT_DRAW = 2,		  //和局
    }
    /// <summary>
    /// BIG is 0 and is therefore the default.
    /// </summary>
    public enum HPEnumXZBORS
    {
        HP_ENUM_XZ_BIG = 0,				  // 大注
        HP_ENUM_XZ_SMALL = 1,			  //小注
    }
    /// <summary>
    /// WAIT, COUNTDOWN, XIAZHU and SETTLE hold 0 to 3; the two aliases below reuse 2 and 3.
    /// </summary>
    public enum FB_GAME_STATE
    {
        FB_GAME_WAIT = 0,
        FB_GAME_COUNTDOWN = 1,
        FB_GAME_XIAZHU = 2,
        FB_GAME_SETTLE = 3,
        // A player counts as in play from the betting state on; the round is over at settle.
        FB_GAME_STATE_NEEDCARD = 2,
        /// <summary>
        /// Equals FB_GAME_SETTLE (3) while NEEDCARD equals FB_GAME_XIAZHU (2), so state &gt;=
        /// FB_GAME_STATE_NEEDCARD holds for both 2 and 3, and equality with GAMEOVER picks out
        /// settle alone.
        /// </summary>
        FB_GAME_STATE_GAMEOVER = 3,
    }
    /// <summary>
    /// Holds the same four numbers as FB_GAME_STATE but is a separate type, so passing a value from
    /// one to the other needs an explicit cast.
    /// </summary>
    public enum HP_GAME_STATE
    {
        HP_GAME_WAIT = 0,
        HP_GAME_COUNTDOWN = 1,
        HP_GAME_XZ = 2,
        HP_GAME_SETTLE = 3,
    }
    /// <summary>
    /// NOT_IN_GAME is 0, so a default player state is out of the game; the in-game states run 1 to
    /// 4.
    /// </summary>
    public enum FB_PLAYER_STATE
    {
        FB_PLAYER_NOT_IN_GAME = 0,
        FB_PLAYER_IN_GAME_NORMAL = 1,
        FB_PLAYER_IN_GAME_XZ = 2,
        FB_PLAYER_IN_GAME_ALLIN = 3,
        FB_PLAYER_IN_GAME_OUT = 4,
    }
    /// <summary>
    /// Only the first two FB_PLAYER_STATE numbers have counterparts here.
    /// </summary>
    public enum HP_PLAYER_STATE
    {
        HP_PLAYER_NOT_IN_GAME = 0,
        HP_PLAYER_IN_GAME_NORMAL = 1,
    }
   
    public enum FB_GAME_MODE
    {
        FB_GAME_MODE_CLASSIC = 1,
    }
    /// <summary>
    /// NORMAL at 0 is the default; HP_GAME_MODE_STATE repeats the same three values.
    /// </summary>
    public enum FB_GAME_MODE_STATE
    {
        FB_GAME_MODE_NORMAL = 0,
        FB_GAME_MODE_LOCK = 1,
        FB_GAME_MODE_CLOSED = 2,
    }
    /// <summary>
    /// Runs 0, 1, 2 with no gaps, matching zero-based positions.
    /// </summary>
    public enum FB_BET_CONFIG_INDEX
    {
        FB_XZ_COIN_INDEX = 0,
        FB_XP_COIN_INDEX = 1,
        FB_XP_TICKET_INDEX = 2,
    }
    /// <summary>
    /// NORMAL at 0 is the default; HP_PLAYER_LEAVE_REASON repeats values 0 to 6 member for member,
    /// so a cast between the two keeps the same reason.
    /// </summary>
    public enum FB_PLAYER_LEAVE_REASON
    {
        FB_PLR_NORMAL = 0,
        FB_PLR_NO_START = 1,
        FB_PLR_NO_MONEY = 2,
        FB_PLR_END_ERROR = 3,
        FB_PLR_TENDERKICK = 4,
        FB_PLR_TOO_MUCH_MONEY = 5,
        FB_NO_OPERATE = 6,
    }
    public enum HP_PLAYER_LEAVE_REASON
    {
        HP_PLR_NORMAL = 0,
        HP_PLR_NO_START = 1,
        HP_PLR_NO_MONEY = 2,
        HP_PLR_END_ERROR = 3,
        HP_PLR_TENDERKICK = 4,
        HP_PLR_HPO_MUCH_MONEY = 5,
        HP_NO_OPERATE = 6,
    }

    public enum HP_GAME_MODE
    {
        HP_GAME_MODE_CLASSIC = 1,
    }
    public enum HP_GAME_MODE_STATE
    {
        HP_GAME_MODE_NORMAL = 0,
        HP_GAME_MODE_LOCK = 1,
        HP_GAME_MODE_CLOSED = 2,
    }
    /// <summary>
    /// Ids run 100 to 112; 100 to 105 match HP_INTER_MSGID member for member, but from 106 the two
    /// diverge (106 is COMPARECARD here and XZ there), so a raw id must be read with the matching
    /// enum.
    /// </summary>
    public enum FB_INTER_MSGID
    {
        FB_MSGID_FBSVR_FETCH_ROOM = 100,
        FB_MSGID_FBSVR_ENTER_ROOM = 101,
        FB_MSGID_FBSVR_LEAVE_ROOM = 102,
        FB_MSGID_FBSVR_SWITCH_TABLE = 103,
        FB_MSGID_FBSVR_HEARTBEAT = 104,
        FB_MSGID_FBSVR_GAME_NOTIFY = 105,
        FB_MSGID_FBSVR_COMPARECARD = 106,
        FB_MSGID_FBSVR_SEECARD = 107,
        FB_MSGID_FBSVR_XIAZHU = 108,
        FB_MSGID_FBSVR_GIVEUP = 109,
        FB_MSGID_FBSVR_GET_PLAYERINFO = 110,
        FB_MSGID_FBSVR_TALK = 111,
        FB_MSGID_FBSVR_SHOW_CARDS = 112,
    }
    public enum HPEnumSpecialCardType
    {
        HP_ENUM_28_STRIP = 1,					//顺28
        HP_ENUM_DOUBLE_WHITE = 2,				//双白
        HP_ENUM_DOUBLE_NINE = 3,				//双9
        HP_ENUM_DOUBLE_EIGHT = 4,				//双8
    }
    public enum HP_INTER_MSGID
    {
        HP_MSGID_HPSVR_FETCH_ROOM = 100,
        HP_MSGID_HPSVR_ENTER_ROOM = 101,
        HP_MSGID_HPSVR_LEAVE_ROOM = 102,
        HP_MSGID_HPSVR_SWITCH_TABLE = 103,
        HP_MSGID_HPSVR_HEARTBEAT = 104,
        HP_MSGID_HPSVR_GAME_NOTIFY = 105,
        HP_MSGID_HPSVR_XZ = 106,
        HP_MSGID_HPSVR_GET_PLAYERINFO = 107,
        HP_MSGID_HPSVR_TALK = 108,
        HP_MSGID_HPSVR_GET_XZINFO = 109, // 押注的前10条记录
        HP_MSGID_HPSVR_GET_XIANJIA_TREND = 110, //闲家走势图记录
        HP_MSGID_HPSVR_OPER_AUTO_XZ = 111, //操作下次自动押注 ：设置， 取消
    }
    public enum HPEnumOperAutoXZ
    {
        HP_ENUM_SET_AUTO_XZ = 1,				//设置下次自动押注
        HP_ENUM_CANCAL_AUTO_XZ = 2,          //取消自动下注
    }
    public enum HP_TALK_TYPE
    {
        HP_TALK_EXPRESS = 1,				//普通表情
        HP_TALK_QUICK_TALK = 2,				//快捷语
        HP_TALK_MAGIC_EXPRESS = 3,			//魔法表情
    }

    public enum FB_TALK_TYPE
    {
        FB_TALK_EXPRESS = 1,				//普通表情
        FB_TALK_QUICK_TALK = 2,				//快捷语
        FB_TALK_MAGIC_EXPRESS = 3,			//魔法表情
        /// <summary>
        /// Same constant as FB_TALK_EXPRESS, so the two names compare equal and only one of them
        /// can label a switch case.
        /// </summary>
        FB_TALK_NORMAL = 1,					// a chat line from the config, as the other rooms send 1
    }
    
    /// <summary>
    /// Two low values, 4 and 10, precede a block running 1000 to 1016 with no gaps; no member is 0.
    /// </summary>
    public enum BroadCastType
    {
        BROAD_LOTTERY_ACTIVITY = 4, //抽奖活动

        BROAD_TREASUREBOX_ACTIVITY = 10,  //砸金蛋活动

		BROAD_CAST_CONFIG = 1000,  //通用设置

		SYSTEM_BROAD_CAST = 1001,  //系统广播活动ID
		
		CHALLENGE_CHAMPION_BROAD_CAST = 1002, //挑战赛冠军
		
		SYNTH_ITEM_BROAD_CAST = 1003,   //物品合成广播

		COMBO_SHOOT_BROAD_CAST = 1004, //连续进球

		SNOKER_BROAD_CAST = 1005,  //彩球1杆清台

        CUE_UPGRADE_BROAD_CAST = 1006, //球杆升级

        ONESHOT_CLEAR_BROAD_CAST = 1007, // 8球一杆清台广播

        LEAGUE_PERIOD_START_BROAD_CAST = 1008,  // 轮回赛进入新的赛季广播

        LEAGUE_PERIOD_PROMOTION_BROAD_CAST = 1009,  //轮回赛升段广播

        LEAGUE_CHAMPION_BROAD_CAST = 1010,  //轮回赛最强王者

        LEAGUE_RANKED_ARRANGESTART_BROAD_CAST = 1011,  //轮回赛本赛季排位赛准备就绪 即将开赛

        BROAD_SLOT_MACHINE_ACTIVITY = 1012, //老虎机获取BIG剩奖池奖励

        ALLIN_WIN_BROAD_CAST = 1013, // ALLIN连胜广播

        WHEEL_WIN_BROAD_CAST = 1014, // 幸运转盘广播

        TFP_WIN_BROAD_CAST = 1015, // 向前1-X广播

        TOP_WIN_BROAD_CAST = 1016, // top之星广播

    }
    
    /// <summary>
    /// REJECT_NOREASON at 0 is also what an unset code reads as.
    /// </summary>
    public enum DATESVR_DATE_OPER_CODE //约会对战操作码
    {
        DATESVR_DATE_OPER_CODE_REJECT_NOREASON = 0,  //拒绝邀约,无原因
        DATESVR_DATE_OPER_CODE_REJECT_NOCOIN = 1,    //金币不足,拒绝邀约
        DATESVR_DATE_OPER_CODE_REJECT_DATING = 2,    //对方对战中,拒绝邀约
        DATESVR_DATE_OPER_CODE_INVITER_CANCELED = 3, //邀约方取消邀约
    }

    /// <summary>
    /// Starts at 1, so 0 names no operation.
    /// </summary>
    public enum DATESVR_DATE_OPER_TYPE//约会对战操作类型
    {
        DATESVR_DATE_OPER_TYPE_CANCEL = 1,     //取消
        DATESVR_DATE_OPER_TYPE_REJECT = 2,     //拒绝
        DATESVR_DATE_OPER_TYPE_ACCEPT = 3,     //答应
        DATESVR_DATE_OPER_TYPE_CONFIRM_ACCEPT = 4, //确认答应(答应者确认开战)
    }

    public enum DATESVR_FRIEND_ONLINE_STATUS //好友在线状态
    {
        DATESVR_FRIEND_ONLINE_STATUS_OFFLINE = 0,     //离线
        DATESVR_FRIEND_ONLINE_STATUS_LINGER = 1,     //空闲
        DATESVR_FRIEND_ONLINE_STATUS_INGAME = 2,    //游戏中
    }

    /// <summary>
    /// HAPPY_ENERGY at 0 is the default; 1, 2, 7, 8 and 18 to 100 are unnamed, and the 101-103 and
    /// 104-106 blocks cover the same three cue values in the same order for two groups.
    /// </summary>
    public enum EnumNotifyDataType
    {
        NOTIFY_DATA_TYPE_HAPPY_ENERGY = 0, // 快乐桌能量
        NOTIFY_DATA_TYPE_MONEY = 3, // 新币
        NOTIFY_DATA_TYPE_COUPON = 4, // 礼券
        NOTIFY_DATA_TYPE_EXP = 5, // 经验
        NOTIFY_DATA_TYPE_NOTE_CARD = 6, // 笔记卡
        NOTIFY_DATA_TYPE_JEWEL = 9, // 钻石
        NOTIFY_DATA_TYPE_GOLD = 10, // 金币
        NOTIFY_DATA_TYPE_ACHIEVE = 11, // 成长值
        NOTIFY_DATA_TYPE_CHARM = 12, // 魅力
        NOTIFY_DATA_TYPE_STAR_COIN = 13, // 星币
        NOTIFY_DATA_TYPE_SILVER_COIN = 14, // 银币
        NOTIFY_DATA_TYPE_XUEPINTICKET = 15, // 学品币
        NOTIFY_DATA_TYPE_ADD_TITLE = 16, //增加称号
        NOTIFY_DATA_TYPE_REDUCE_TITLE = 17, //减少称号
        NOTIFY_DATA_TYPE_CUE_STR = 101, // 领队球杆外观影响值 视力
        NOTIFY_DATA_TYPE_CUE_CIL = 102, // 领队球杆外观影响值 发力
        NOTIFY_DATA_TYPE_CUE_SIGHT = 103, // 领队球杆外观影响值 控制
        NOTIFY_DATA_TYPE_PROP_STR = 104, // 队员和替补球杆外观影响值 视力
        NOTIFY_DATA_TYPE_PROP_CIL = 105, // 队员和替补球杆外观影响值 发力
        NOTIFY_DATA_TYPE_PROP_SIGHT = 106, // 队员和替补球杆外观影响值 控制
        
        /// <summary>
        /// THRESHOLD is itself 1000 and the client kinds use 1001 to 1007, so a test with &gt;
        /// THRESHOLD covers all of them while &gt;= would also admit 1000.
        /// </summary>
        NOTIFY_DATA_TYPE_THRESHOLD = 1000, // 客户端指定的通知类型都在1000以上
        NOTIFY_DATA_TYPE_UPDATE_EQUIP = 1001, // 通知客户端reload一下持有状态
        NOTIFY_DATA_TYPE_DOUBLE_POINT = 1002, // 通知双倍时间，主要是PVE过程中打开其他系统
        NOTIFY_DATA_TYPE_DOUBLE_EXP = 1003, // 通知经验双倍时间，主要是PVE过程中打开其他系统
        NOTIFY_DATA_TYPE_DOUBLE_GOLD = 1004, // 通知金币双倍时间，主要是PVE过程中打开其他系统

        NOTIFY_DATA_TYPE_USE_ITEM_WITHOUT_BUFF = 1005,  //使用装备道具，但不包含buff的
        NOTIFY_DATA_TYPE_UPDATE_EQUIP_DETAIL = 1006, //通知客户端刷新率具体装备信息
        NOTIFY_DATA_TYPE_UPDATE_EQUIP_ATTR = 1007,  //通知客户端只需要更新球杆数值
    }

    public enum EnumOnlineRewardBoxState
    {
        EnumOnlineRewardBoxInit = 0,// 开始打球倒计时
        EnumOnlineRewardBoxStart = 1,   // 打球倒计时结束开始显示礼包的图标
        EnumOnlineRewardBoxHalfOpen = 2, //  打开其中1个礼包
        EnumOnlineRewardBoxAllOpen = 3, //  打开右侧所有礼包
    }

    public enum EnumPayType
    {
        PAY_FOR_JEWEL = 1, //钻石支付
        PAY_FOR_COIN = 2, //新币支付
        PAY_FOR_STARCOIN = 3,//星币支付
    }

    /// <summary>
    /// None is 0, and 4 and 8 are single bits, 1&lt;&lt;2 and 1&lt;&lt;3.
    /// </summary>
    public enum EnumPlayerExtraIdentStat
    {
        EnumPlayerExtraIdentStatNone = 0, //选号的时候没身份 默认0 平台输出
        EnumPlayerExtraIdentStatMobileQQGC = 4, //==4 手机QQ 专区玩家鉴定
        EnumPlayerExtraIdentStatWeChatGC = 8, // = 1<<3 微信专区玩家鉴定
    }

    public enum EnumPlayerPlatVIPStat
    {
        EnumPlayerPlatVIPStatNone = 0, //无平台vip
        EnumPlayerPlatVIPStatNormal = 1, //手机qq平台普通黄钻
        EnumPlayerPlatVIPStatSuper = 2, //手机qq平台超级黄钻
    }

    public enum EnumVIPRefreshType
    {
        EnumVIPRefreshTypeOpen = 1, //开通
        EnumVIPRefreshTypeCont = 2, //续费刷新
    }

    /// <summary>
    /// No member is 0, so an unset gender matches neither name.
    /// </summary>
    public enum EnumGender
    {
        ENUM_BOY = 1,
        ENUM_GIRL = 2,
    }

    public enum FetchFriendType
    {
        FRIEND_FETCHYPE_DEFAULT = 0,    //拉取类型:默认,使用offset
        FRIEND_FETCHYPE_IDIP = 1,       //拉取类型:idipoper,使用idip_owner_uid
        FRIEND_FETCHYPE_RELATIONRANK = 2,  //拉取类型:好友榜,仅拉取good与bad类型
    }

    public enum FollowOperType
    {
        FOLLOW_OPER_TYPE_ADD = 1,
        FOLLOW_OPER_TYPE_CANCLE = 2,
    }
    
    public enum FRIENDSVR_GAMEFIREND_OPER_MODE //游戏好友操作模式(上行包)
    {
        FRIENDSVR_GAMEFIREND_OPER_MODE_ACTIVE = 0,     //主动操作
        FRIENDSVR_GAMEFIREND_OPER_MODE_PASSIVE = 1,     //被动操作
    }

    public enum FRIENDSVR_GAMEFIREND_OPER_TYPE //游戏好友操作类型
    {
        FRIENDSVR_GAMEFIREND_OPER_TYPE_SEND_APPLY = 1,     //发送申请
        FRIENDSVR_GAMEFIREND_OPER_TYPE_GRANT_APPLY = 2,    //同意申请
        FRIENDSVR_GAMEFIREND_OPER_TYPE_REJECT_APPLY = 3,     //拒绝申请
        FRIENDSVR_GAMEFIREND_OPER_TYPE_DELETE_FRIEND = 4,    //删除好友
        FRIENDSVR_GAMEFIREND_OPER_TYPE_GRANT_ALL = 5,    //全部同意
        FRIENDSVR_GAMEFIREND_OPER_TYPE_REJECT_ALL = 6,   //全部拒绝
    }
    
    /// <summary>
    /// Holds the same values as FRIENDSVR_GAMEFIREND_OPER_MODE, so a cast between the two keeps the
    /// meaning.
    /// </summary>
    public enum GameFriendOperMode //游戏好友操作模式(上行包)
    {
        GAMEFIREND_OPER_MODE_ACTIVE = 0,     //主动操作
        GAMEFIREND_OPER_MODE_PASSIVE = 1,     //被动操作
    }

    /// <summary>
    /// Mirrors FRIENDSVR_GAMEFIREND_OPER_TYPE value for value, 1 to 6.
    /// </summary>
    public enum GameFriendOperType
    {
        GAMEFIREND_OPER_TYPE_SEND_APPLY = 1,     //发送申请
        GAMEFIREND_OPER_TYPE_GRANT_APPLY = 2,    //同意申请
        GAMEFIREND_OPER_TYPE_REJECT_APPLY = 3,     //拒绝申请
        GAMEFIREND_OPER_TYPE_DELETE_FRIEND = 4,    //删除好友
        GAMEFIREND_OPER_TYPE_GRANT_ALL = 5,    //全部同意
        GAMEFIREND_OPER_TYPE_REJECT_ALL = 6,   //全部拒绝
    }

    /// <summary>
    /// Invalid is -1, not 0, so a default of 0 is neither the invalid marker nor a named event.
    /// </summary>
    public enum G2CNotifyGameEventType
    {
        G2CNotifyGameEventTypeInvalid = -1,
        G2CNotifyGameEventTypeComboReward = 1, //连续进球
        G2CNotifyGameEventTypeSnookerOneShotReward = 2, //彩球一杆清台
    }

    /// <summary>
    /// FETCH at 0 is the default, so an unset operation reads as a query rather than an update or
    /// delete.
    /// </summary>
    public enum IDIPActivityOperType
    {
        IDIP_ACTIVITY_OPER_FETCH = 0,  //查询
        IDIP_ACTIVITY_OPER_UPDATE = 1,  //添加、修改
        IDIP_ACTIVITY_OPER_DEL = 2,//更新 删除
    }

    public enum IDIPActivityType
    {
        IDIP_ACTIVITY_TYPE_REGISTERATION_GIFT = 1,
    }

    public enum IDIPRankFetchType
    {
        IDIP_BEST_RANK = 1,
        IDIP_RELATION_RANK = 2,
    }
    #endregion Enum
}
