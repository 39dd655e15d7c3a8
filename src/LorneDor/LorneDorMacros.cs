/*
 * Supplies the LorneDor capacity limits and several independent sets of integer codes as
 * compile-time constants, with no logic. Because the sets reuse numbers, a value identifies its
 * meaning only together with the set it belongs to.
 */
using System.Xml.Serialization;
using tsf4g_tdr_csharp;

namespace LorneDor
{
/// <summary>
/// Limits and message codes for LorneDor. The values are wire constants, so renumbering any of
/// them breaks compatibility with the peer.
/// </summary>
public class LorneDorMacros
{
  /// <summary>
  /// Capacity limits; the parentheses around the values only group them and do not change them.
  /// </summary>
  public const int MAX_POS_NUM = (22);
  public const int MAX_STRING_LEN = (256);
  public const int MAX_POCKET_NUM = (6);
  public const int MAX_POCKET_CARD_NUM = (54);
  public const int MAX_POCKET_PLAYER_NUM = (3);
  public const int MAX_COST_ITEM = (4);
  public const int MAX_POCKET_PRIZE_CNT = (4);
  public const int MAX_NEW_POCKET_PRIZE_CNT = (8);
  /// <summary>
  /// The all-in operation codes and the all-in status codes each start at 0, so 1 means last-round
  /// result as an operation but waiting as a status.
  /// </summary>
  public const int ALLIN_GAME_OPER_ONLY_GET_STATUS = 0;
  public const int ALLIN_GAME_OPER_LAST_RD_RESULT = 1;
  /// <summary>
  /// Status codes run from 0 (none) through 3 (over).
  /// </summary>
  public const int ALLIN_GAME_STATUS_NONE = 0;
  public const int ALLIN_GAME_STATUS_WAIT = 1;
  public const int ALLIN_GAME_STATUS_PLAYING = 2;
  public const int ALLIN_GAME_STATUS_OVER = 3;
  /// <summary>
  /// Packet type codes run without gaps from 0 to 50, then jump to 100 for the two reset-tool
  /// codes.
  /// </summary>
  public const int PACKET_INVALID = (0);
  public const int PACKET_TURN_LIMITTIME = (1);
  public const int PACKET_LAST_FREEBALL_POS = (2);
  public const int PACKET_TIMEOUT_HINT = (3);
  public const int PACKET_SHOOT = (4);
  public const int PACKET_GAMEEND_RESULT = (5);
  public const int PACKET_SIMULATION_RESULT = (6);
  public const int PACKET_CUE_AND_MOUSE = (7);
  public const int PACKET_ONESPOT_CLEAR_INVALID = (8);
  public const int PACKET_VIEWER_GET_FIRST_STATE = (9);
  public const int PACKET_QUEST_SEND_VIEWER_STATE = (10);
  public const int PACKET_VIEWER_START_GAME = (11);
  public const int PACKET_EXCHANGE_CUE = (12);
  public const int PACKET_LOOSE = (13);
  public const int PACKET_START_POCKETBALL_POS = (14);
  public const int PACKET_OFFLINE_NOTIFY = (15);
  public const int PACKET_OFFLINE_REPLAY = (16);
  public const int PACKET_SNOOKER_PREGAMESTATE = (17);
  public const int PACKET_SPECIFY_BALL = (18);
  public const int PACKET_UPDATE_WATCHER = (19);
  public const int PACKET_NOTIFY_GAMERECORD = (20);
  public const int PACKET_REQ_GAMERECORD = (21);
  public const int PACKET_NOTIFY_FARSHOOT = (22);
  public const int PACKET_NOTIFY_VIEWER_IDENTITY = (23);
  public const int PACKET_NOTIFY_VIEWER_SNKSCORE = (24);
  public const int PACKET_NOTIFY_REOMMENDJUMPINFO = (25);
  public const int PACKET_NOTIFY_START = (26);
  public const int PACKET_NOTIFY_START_ANSWER = (27);
  public const int PACKET_REQ_CHANGE_CUE = (28);
  public const int PACKET_NOTIFY_CUE_SETTING = (29);
  public const int PACKET_RSP_CHANGE_CUE = (30);
  public const int PACKET_NOTIFY_CHAT = (31);
  public const int PACKET_SET_TARGET_POCKET = (32);
  public const int PACKET_TURN_LIMITTIME_HAPPYTYPE = (33);
  public const int PACKET_SIMULATION_RESULT_HAPPYTYPE = (34);
  public const int PACKET_BASE_INFO = (35);
  public const int PACKET_MATCH_PLAYER_READY = (36);
  public const int PACKET_REPLAY_INFO = (37);
  public const int PACKET_OFFLINE_NOTICE = (38);
  public const int PACKET_SUBTICKET_FAILED = (39);
  public const int PACKET_SHOOT_FAILED = (40);
  public const int PACKET_SIMULATION_TICK = (41);
  public const int PACKET_NOTIFY_KICK = (42);
  public const int PACKET_LAST_INDEXBALL_POS = (43);
  public const int PACKET_HEART_BEAT = (44);
  public const int PACKET_PROC_BG_NOTICE = (45);
  public const int PACKET_NEW_GAMEEND_RESULT = (46);
  public const int PACKET_GIVE_UP = (47);
  public const int PACKET_GET_ALLIN_STATUS = (48);
  public const int PACKET_ALLIN_STATUS = (49);
  public const int PACKET_ALLIN_ROUND_RESULT = (50);
  /// <summary>
  /// The two tool codes sit apart at 100 and 101, leaving 51 to 99 unused by the packet set.
  /// </summary>
  public const int PACKET_RESET_BALL_TOOL = (100);
  public const int PACKET_RESET_CARD_TOOL = (101);
  /// <summary>
  /// Game message codes start at 32 and overlap the packet codes: GAME_START and
  /// PACKET_SET_TARGET_POCKET are both 32, and GAME_END and PACKET_OFFLINE_NOTICE are both 38. A
  /// bare number therefore cannot tell which set it came from.
  /// </summary>
  public const int GAME_START = (32);
  public const int GAME_MESSAGE_NORMAL = (33);
  public const int GAME_MESSAGE_TO = (34);
  public const int GAME_MESSAGE_RESULT = (35);
  public const int GAME_MESSAGE_TIME = (36);
  public const int GAME_MESSAGE_TURN = (37);
  public const int GAME_END = (38);
  public const int GAME_MESSAGE_CHAT = (39);
  public const int GAME_MESSAGE_GAMETYPE = (40);
  public const int GAME_MESSAGE_CONFIG = (41);
  /// <summary>
  /// The game set skips 42 to 47 and resumes at 48.
  /// </summary>
  public const int GAME_MESSAGE_CHAT_PRIVATE_DENIED = (48);
  public const int GAME_DISMISS = (49);
  public const int GAME_GUEST_FULL = (50);
  public const int GAME_USER_OFFLINE = (51);
  public const int GAME_REQUEST_EXIT = (52);
  public const int NOTIFY_EXIT_REQUEST_EXIST = (53);
  public const int NOTIFY_EXIT_REQUEST = (54);
  public const int REQUEST_EXIT_NOT_AGREE = (55);
  public const int REQUEST_EXIT_AGREE = (56);
  public const int NOTIFY_REQUEST_REJECT_REASON = (57);
  /// <summary>
  /// Values 58 to 63 are skipped here.
  /// </summary>
  public const int GAME_NOTIFY_EXIT = (64);
  public const int NOTIFY_EXIT_REQUEST_TOO_MANY = (65);
  public const int GAME_DATA_ERROR = (66);
  public const int GAME_MESSAGE_VIEW_CONFIG = (67);
  public const int GAME_TOVIEWER_GAME_START = (68);
  public const int GAME_OFFLINE_EXIT = (69);
  public const int GAME_NOTIFY_LUXURYVIP_INFO = (70);
  public const int GAME_DATA_ERROR_SINGLEPOLO = (71);
  public const int GAME_MSG_COMMLOGIC = (72);
  public const int GAME_MSG_CHANGE_CUE = (73);
  public const int NOTIFY_CUE_SETTING = (74);
  public const int GAME_NOTIFY_BUYCUE_FLAG = (75);
  public const int ENABLE_CUE_FLAG = (76);
  public const int GAME_MSG_UPDATE_PLAYER_DATA = (77);
  public const int GAME_INVALID_ROUND = (78);
  /// <summary>
  /// Values 79 and 80 are not assigned, so the last code in the game set is 81.
  /// </summary>
  public const int NOTIFY_AI_SIMULATION = (81);
}
}
