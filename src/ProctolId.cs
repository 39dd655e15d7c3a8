/*
 * Holds numeric message IDs as int constants, grouped loosely by the feature word in each name.
 * The class has no behaviour. The handler classes keep their own static id fields with matching
 * values instead of reading these constants; for example, the quest-prize handler holds 19703.
 * Some values are declared under two names, and declaration order is not numeric order. A new
 * value therefore has to be checked against the whole list, not just its neighbours.
 */
using UnityEngine;

/// <summary>
/// Because every member is const, each value is copied into the code that uses it when that code is
/// compiled. Changing a value means rebuilding every user.
/// </summary>
public class ProctolId
{
	/// <summary>
	/// The 199xx values here start a long run shared by the JOKER, POCKET and BLACK_JACK names. It
	/// is not declared in numeric order: 19916 and 19917 come before 19914.
	/// </summary>
	public const int ID_JOKER_GET_PLAYER_INFO = 19900;

	public const int ID_JOKER_ADD_PLAYER_EXP = 19901;

	public const int ID_JOKER_PLAYER_REGISTER = 19902;

	public const int ID_JOKER_PLAYER_LOGIN = 19903;

	public const int ID_JOKER_PLAYER_NOTIFY = 19904;

	public const int ID_JOKER_CHECK_DELIVER = 19905;

	public const int ID_JOKER_DELIVER = 19906;

	public const int ID_POCKET_GET_CLIENT_CFG_VER = 19907;

	public const int ID_JOKER_GET_PLAYER_GAMEDB_INFO = 19908;

	public const int ID_JOKER_GET_MAIL_LIST = 19909;

	public const int ID_JOKER_GET_MAIL_DETAIL = 19910;

	public const int ID_JOKER_DEL_MAILS = 19911;

	public const int ID_JOKER_RECV_MAIL_ACCESSORY = 19912;

	public const int ID_JOKER_SEND_MAIL = 19913;

	/// <summary>
	/// 19915 is not declared anywhere in the class, and 19914 appears two lines further down under
	/// the BLACK_JACK prefix.
	/// </summary>
	public const int ID_JOKER_GET_NEW_MAIL_NUM = 19916;

	public const int ID_JOKER_NOTIFY_NEW_MAIL_NUM = 19917;

	public const int ID_BLACK_JACK_GET_CLIENT_PACK_CFG = 19914;

	public const int ID_JOKER_GET_ITEM_STORE = 19918;

	public const int ID_JOKER_NOTIFY_DATA_CHANGE = 19923;

	public const int ID_BLACK_JACK_HELLO = 19924;

	public const int ID_POCKET_TSS_REPORT = 19969;

	public const int ID_POCKET_NOTIFY_TSS_MSG = 19970;

	public const int ID_POCKET_UPGRADE_CUE = 19977;

	public const int ID_POCKET_DECOMPOSITE_CUE = 19978;

	public const int ID_JOKER_FETCH_PLAYER_CARELIST = 19935;

	public const int ID_JOKER_OPERATE_PLAYER_CARELIST = 19936;

	public const int ID_JOKER_BATCHQUERY_CARELIST = 19937;

	public const int ID_POCKET_SEND_FRIEND_GIFT = 19945;

	public const int ID_POCKET_FETCH_FRIEND_INTERACT_ACTIVE = 19946;

	public const int ID_POCKET_FETCH_FRIEND_INTERACT_PASSIVE = 19947;

	public const int ID_POCKET_ACCEPT_FRIEND_GIFT = 19948;

	public const int ID_POCKET_NOTIFY_FRIEND_GIFT = 19949;

	public const int ID_POCKET_FETCH_PLAYER_AUXINFO = 19950;

	public const int ID_POCKET_CLAIM_REWARD = 19951;

	public const int ID_POCKET_ACTIVITY_ENTRY = 19952;

	public const int ID_POCKET_G2C_NOTIFY_EVENT = 19958;

	/// <summary>
	/// This is the INT64 form. The plain QUERYTOPBESTRANK name further down holds 12804, ten lower.
	/// </summary>
	public const int ID_C2S_BESTRANK_QUERYTOPBESTRANK_INT64 = 12814;

	public const int ID_JOKER_FETCH_RELATION_RANK = 19938;

	public const int ID_POCKET_CHECK_RELATION_RANK_REWARD = 19943;

	public const int ID_JOKER_NOTIFY_ITEM_CHANGE = 19940;

	public const int ID_JOKER_COST_ITEM = 19941;

	public const int ID_JOKER_SYNTH_ITEM = 19939;

	public const int ID_POCKET_CHANGE_ITEM_FLAG = 19955;

	public const int ID_JOKER_GET_PLAYER_PROFILE = 19942;

	public const int ID_C2S_BUY_GOODS = 19957;

	public const int ID_POCKET_EXCHANGE_MARKET_OPER = 19980;

	public const int ID_POCKET_TUTOR_UPLOAD = 19981;

	public const int ID_JOKER_PLAYER_LOGOUT = 19928;

	/// <summary>
	/// 19700, 19702 and 19703 are declared again further down under C2S and S2C names with the same
	/// values. Either name compiles to the same number.
	/// </summary>
	public const int ID_JOKER_QUEST_GET_QUEST_INFO = 19700;

	public const int ID_JOKER_QUEST_NOTIFY_UPDATE_QUEST = 19702;

	/// <summary>
	/// GetQuestPrizeProtocolHandler.id holds this same value.
	/// </summary>
	public const int ID_JOKER_QUEST_GET_QUEST_PRIZE = 19703;

	/// <summary>
	/// GetOtherPlayerAchievementProtocolHandler.id holds this same value.
	/// </summary>
	public const int ID_JOKER_QUEST_GET_OTHER_PLAYER_ACHIEVEMENT_INFO = 19707;

	public const int ID_C2S_JOKER_QUEST_ONEKEY_GET_QUEST_PRIZE = 19709;

	/// <summary>
	/// GetAchievePrizeProtocolHandler.id holds this value, and NotifyAchieveDoneProtocolHandler.id
	/// holds the 19711 declared next.
	/// </summary>
	public const int ID_C2S_POCKET_QUEST_GET_ACHIEVE_PRIZE = 19710;

	public const int ID_S2C_POCKET_QUEST_ACHIEVE_FINISH_NOTIFY = 19711;

	public const int ID_POCKET_UPDATE_PLAYER_SESSION_INFO = 19987;

	public const int ID_POCKET_C2G_REPORT_CLIENT_STAT = 19991;

	public const int ID_POCKET_UNLOCK_PLAYER_GOLD = 19994;

	public const int ID_POCKET_C2S_COLLECT_EXCHANGE = 19995;

	public const int ID_POCKET_C2S_CLIENT_OPER_ITEM = 19996;

	public const int ID_POCKET_BATCH_GET_TITLE = 19997;

	public const int ID_POCKET_GET_PLAYER_LOCK_FLAG = 19998;

	/// <summary>
	/// League values run from 23001 to 23028, declared out of numeric order. 23012 to 23016 and
	/// 23023 are not declared; 23009 appears further down under the NOFTIFY name.
	/// </summary>
	public const int ID_C2S_ENROLL_LEAGUE_PARA = 23001;

	public const int ID_C2S_QUIT_LEAGUE_PARA = 23002;

	public const int ID_C2S_GET_LEAGUE_INFO_PARA = 23003;

	public const int ID_C2S_GET_LEAGUE_PRIZE_PARA = 23004;

	public const int ID_C2S_GET_ENROLL_LEAGUE_PLAYER_NUM_PARA = 23005;

	public const int ID_C2S_GET_PROMOT_LEAGUE_INFO_PARA = 23006;

	public const int ID_C2S_GET_BETTING_INFO = 23007;

	public const int ID_C2S_BETTING = 23008;

	public const int ID_C2S_GET_LEAGUE_CONFIG_PARA = 23010;

	public const int ID_C2S_GET_LEAGUE_RANK_PARA = 23011;

	public const int ID_C2S_GET_PLAYER_LEAGUE_RANKED_INFO_PARA = 23021;

	public const int ID_C2S_QUIT_ENROLL_LEAGUE_PARA = 23022;

	public const int ID_C2S_GET_LEAGUE_BRIEF = 23017;

	public const int ID_LEAGUE_NOFTIFY_PROMOTION_EVENT = 23009;

	public const int ID_C2S_QUIT_PROMOTION_PARA = 23024;

	public const int ID_C2S_GET_LEAGUE_TYPE_LIST_PARA = 23025;

	public const int ID_C2S_GET_LEAGUE_LIST_PARA = 23026;

	public const int ID_C2S_GET_LEAGUE_RANKED_INFO_BY_ID_PARA = 23027;

	public const int ID_C2S_RESET_RANK_INFO_PARA = 23028;

	public const int ID_C2S_GET_BETTIN_GCOUNT_PARA = 23018;

	public const int ID_C2S_GET_MY_BETTING_PARA = 23019;

	public const int ID_C2S_GET_BETTING_SUMMARY_LIST_PARA = 23020;

	/// <summary>
	/// These room-game values run 23950 to 23957 with none missing.
	/// </summary>
	public const int ID_C2S_TFSVR_FETCH_ROOM = 23950;

	public const int ID_C2S_TFSVR_ENTER_ROOM = 23951;

	public const int ID_C2S_TFSVR_LEAVE_ROOM = 23952;

	public const int ID_C2S_TFSVR_SWITCH_TABLE = 23953;

	public const int ID_C2S_TFSVR_HEARTBEAT = 23954;

	public const int ID_S2C_TFSVR_GAME_NOTIFY = 23955;

	public const int ID_C2S_TFSVR_BET = 23956;

	public const int ID_C2S_TFSVR_GIVEUP = 23957;

	/// <summary>
	/// Room N's protocol value is 28100 + N for N from 1 to 12; for example, room 7 is 28107. No
	/// value above 28112 is declared.
	/// </summary>
	public const int ID_C2S_TFSVR_ROOM_1_PROTOCOL = 28101;

	public const int ID_C2S_TFSVR_ROOM_2_PROTOCOL = 28102;

	public const int ID_C2S_TFSVR_ROOM_3_PROTOCOL = 28103;

	public const int ID_C2S_TFSVR_ROOM_4_PROTOCOL = 28104;

	public const int ID_C2S_TFSVR_ROOM_5_PROTOCOL = 28105;

	public const int ID_C2S_TFSVR_ROOM_6_PROTOCOL = 28106;

	public const int ID_C2S_TFSVR_ROOM_7_PROTOCOL = 28107;

	public const int ID_C2S_TFSVR_ROOM_8_PROTOCOL = 28108;

	public const int ID_C2S_TFSVR_ROOM_9_PROTOCOL = 28109;

	public const int ID_C2S_TFSVR_ROOM_10_PROTOCOL = 28110;

	public const int ID_C2S_TFSVR_ROOM_11_PROTOCOL = 28111;

	public const int ID_C2S_TFSVR_ROOM_12_PROTOCOL = 28112;

	public const int ID_REQ_QUERY_NAME = 14800;

	public const int ID_POCKET_REFRESH_VIPINFO = 19972;

	/// <summary>
	/// Community values run from 19400 to 19430, with only 19426 absent. 19423 to 19425 are
	/// declared further down, after the lookon block. 7601, declared among them, lies far outside
	/// that run.
	/// </summary>
	public const int ID_C2S_JOKER_COMMUNITY_LOGIN = 19400;

	public const int ID_C2S_JOKER_COMMUNITY_MOVE = 19401;

	public const int ID_S2C_JOKER_COMMUNITY_NOTIFY_ENTER_SIGHT = 19402;

	public const int ID_S2C_JOKER_COMMUNITY_NOTIFY_LEAVE_SIGHT = 19403;

	public const int ID_S2C_JOKER_COMMUNITY_NOTIFY_STATUS = 19404;

	public const int ID_C2S_JOKER_COMMUNITY_HEART = 19405;

	public const int ID_C2S_JOKER_COMMUNITY_NOTIFY_OFFLINE = 19406;

	public const int ID_C2S_JOKER_COMMUNITY_SINGLE_EMOTION = 19407;

	public const int ID_C2S_JOKER_COMMUNITY_INTERACTIVE_EMOTION = 19408;

	public const int ID_C2S_JOKER_COMMUNITY_GET_EMOTIONSTORE = 19409;

	public const int ID_S2C_JOKER_COMMUNITY_NOTIFY_MULTI_PLAYER_STATUS = 19410;

	public const int ID_C2S_JOKER_COMMUNITY_GET_ROOMPLAYER_BASE_INFO = 19411;

	public const int ID_C2S_JOKER_COMMUNITY_GET_PLAYER_INFO = 19412;

	public const int ID_C2S_JOKER_COMMUNITY_BOOK_ROUTER = 7601;

	public const int ID_C2S_JOKER_COMMUNITY_ROOM_CHAT = 19413;

	public const int ID_C2S_JOKER_COMMUNITY_NOTIFY_ROOM_CHAT = 19414;

	public const int ID_C2S_JOKER_COMMUNITY_TRUMPET = 19415;

	public const int ID_C2S_JOKER_COMMUNITY_NOTIFY_TRUMPET = 19416;

	public const int ID_S2C_JOKER_COMMUNITY_NOTIFY_CHAR_CHANGE = 19417;

	public const int ID_S2C_JOKER_COMMUNITY_NOTIFY_EXP_CHANGE = 19418;

	public const int ID_C2S_JOKER_COMMUNITY_AVATAR_OPER = 19419;

	public const int ID_S2C_JOKER_COMMUNITY_NOTIFY_ROOM_ONLINE_NUM = 19420;

	public const int ID_S2C_JOKER_COMMUNITY_CHECK_AVATAR_EXPIRE = 19421;

	public const int ID_C2S_JOKER_COMMUNITY_LOGOUT = 19422;

	public const int ID_C2S_JOKER_COMMUNITY_GET_ANSWERSHEET_INFO = 19427;

	public const int ID_C2S_JOKER_COMMUNITY_ANSWERSHEET = 19428;

	public const int ID_C2S_JOKER_ONLINE_GET_ONLINE_NUM = 19601;

	public const int ID_S2S_JOKER_ONLINE_GET_MAINSVR_ONLINE = 19603;

	public const int ID_POCKET_ROOM_SESSION = 19962;

	public const int ID_C2S_JOKER_COMMUNITY_TAKE_OFF = 19429;

	public const int ID_C2S_JOKER_COMMUNITY_LANDING = 19430;

	/// <summary>
	/// These reuse the JOKER_QUEST values above. 19701 and 19708 exist only under the names in this
	/// block.
	/// </summary>
	public const int ID_C2S_JOKER_QUEST_GET_QUEST_INFO = 19700;

	public const int ID_C2S_JOKER_QUEST_ACCEPT_QUEST = 19701;

	public const int ID_S2C_JOKER_QUEST_NOTIFY_UPDATE_QUEST = 19702;

	public const int ID_C2S_JOKER_QUEST_GET_QUEST_PRIZE = 19703;

	public const int ID_C2S_POCKET_QUEST_HELLO = 19708;

	/// <summary>
	/// Friend-list values from 12701 to 12718 are spread across this block. 12702, 12703, 12705 and
	/// 12712 to 12715 are not declared, and 19920 sits among them.
	/// </summary>
	public const int ID_C2S_JOKER_FRIENDLIST_LOGIN = 12704;

	public const int ID_C2S_JOKER_FRIENDLIST_FETCH = 12701;

	public const int ID_C2S_IMPORT_QQ_FRIENDS = 12716;

	public const int ID_C2S_FETCHQQFRIENDS = 12717;

	public const int ID_C2S_P2P_MATE = 12706;

	public const int ID_S2C_NOTIFY_INSURE = 12710;

	public const int ID_S2C_NOTIFY_OPERATE = 12711;

	public const int ID_C2S_PLAYER_INSURE = 12709;

	public const int ID_JOKER_BATCH_PLAYER_INFO = 19920;

	public const int ID_S2C_NOTIFY_PLAYER = 12707;

	public const int ID_C2S_CHECKONLINE = 12708;

	public const int ID_C2S_LOGOUT_MATE = 12718;

	public const int ID_POCKET_UPDATE_EQUIP = 19963;

	public const int ID_C2S_BESTRANK_QUERYTOPBESTRANK = 12804;

	/// <summary>
	/// 418 is the smallest value in the class. Every value, up to 28112, stays below 65536, the
	/// range of the ushort msgId field in ProtocolHandler.Head.
	/// </summary>
	public const int ID_S2C_NOTIFY_TABLE_OWNER_SCENEID = 418;

	public const int ID_JOKER_GET_ACTIVITY_INFO = 19929;

	public const int ID_JOKER_GET_ACTIVITY_PRIZE = 19930;

	public const int ID_JOKER_ACTIVITY_NOTIFY_EVENT = 19931;

	public const int ID_JOKER_SEND_ACTIVITY_EVENT = 19932;

	public const int ID_S2C_GAMESVR_NOTIFY_SENDFLOWER = 19985;

	/// <summary>
	/// Lookon values run 11504 to 11511 with none missing, though the SEND_FLOWER name carries the
	/// S2C prefix like the notify names.
	/// </summary>
	public const int ID_C2S_LOOKON_BOOKGAME = 11504;

	public const int ID_C2S_LOOKON_CANCELBOOK = 11505;

	public const int ID_S2C_LOOKON_NOTIFY_GAMEOP = 11506;

	public const int ID_C2S_LOOKON_SEND_BULLETSCREEN = 11507;

	public const int ID_S2C_LOOKON_NOTIFY_BULLETSCREEN = 11508;

	public const int ID_S2C_LOOKON_SEND_FLOWER = 11509;

	public const int ID_S2C_LOOKON_NOTIFY_SENDFLOWER = 11510;

	public const int ID_S2C_LOOKON_GET_ONLINE_NUM = 11511;

	/// <summary>
	/// These three fill 19423 to 19425 in the community run declared above.
	/// </summary>
	public const int ID_C2S_JOKER_COMMUNITY_GET_DROPPRIZE_INFO = 19423;

	public const int ID_C2S_JOKER_COMMUNITY_FIRE = 19424;

	public const int ID_C2S_JOKER_COMMUNITY_PICKUP_DROPPRIZE = 19425;

	public const int ID_POCKET_GET_BULLETIN = 19964;

	public const int ID_POCKET_S2C_NOTIFY_BROADCAST = 19974;

	/// <summary>
	/// 12798 and 12799 sit just below the 12804 and 12814 best-rank values, apart from the
	/// friend-list run.
	/// </summary>
	public const int ID_FRIENDSVR_OPERATE_GAMEFRIEND = 12798;

	public const int ID_FRIENDSVR_GET_GAMEFRIEND = 12799;

	/// <summary>
	/// The date values count down from 16199 to 16194 in declaration order.
	/// </summary>
	public const int ID_C2S_POCKET_DATESVR_QUERY_ONLINE = 16199;

	public const int ID_C2S_POCKET_DATESVR_CREATE_DATE = 16198;

	public const int ID_C2S_POCKET_DATESVR_INVITE_DATE = 16197;

	public const int ID_C2S_POCKET_NOTIFY_INVITE_DATE = 16196;

	public const int ID_C2S_POCKET_DATESVR_OPER_DATE = 16195;

	public const int ID_C2S_POCKET_NOTIFY_OPER_DATE = 16194;
}
