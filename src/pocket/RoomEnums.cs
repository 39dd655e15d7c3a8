using System;
namespace Pocket
{
    /// <summary>
    /// Message type sent in the header's msgType of requests routed to the new pocket rank server.
    /// </summary>
    public enum CProtoMsgType
    {
        MSG_NEW_POCKET_RANK = 200,
    }

    /// <summary>
    /// Detail selector of CNotifyTFGameNotify; the values match the branches of
    /// CNotifyTFGameNotifyDetail (0 to 11).
    /// </summary>
    public enum TF_GAME_NOTIFY
    {
        TF_GAME_WAIT_COUNTDOWN = 0,
        TF_GAME_GAMESTART_COUNTDOWN = 1,
        TF_GAME_START = 2,
        TF_GAME_PLAYER_BET = 3,
        TF_GAME_PLAYER_TOBET = 4,
        TF_GAME_PLAYER_RETURN_BET = 5,
        TF_GAME_PLAYER_OUT = 6,
        TF_GAME_END = 7,
        TF_GAME_PLAYER_ENTER = 8,
        TF_GAME_PLAYER_LEAVE = 9,
        TF_GAME_PLAYER_TALK = 10,
        TF_GAME_PLAYER_SHOW_BALLS = 11,
    }

    /// <summary>
    /// Room sub-commands of the TF room protocol; the values match the selectors of CTFRoomReqMsg.
    /// </summary>
    public enum TF_INTER_MSGID
    {
        TF_MSGID_TFSVR_FETCH_ROOM = 100,
        TF_MSGID_TFSVR_ENTER_ROOM = 101,
        TF_MSGID_TFSVR_LEAVE_ROOM = 102,
        TF_MSGID_TFSVR_SWITCH_TABLE = 103,
        TF_MSGID_TFSVR_HEARTBEAT = 104,
        TF_MSGID_TFSVR_GAME_NOTIFY = 105,
        TF_MSGID_TFSVR_BET = 106,
        TF_MSGID_TFSVR_GIVEUP = 107,
        TF_MSGID_TFSVR_GET_PLAYERINFO = 108,
        TF_MSGID_TFSVR_TALK = 109,
        TF_MSGID_TFSVR_SHOW_BALLS = 110,
    }

    /// <summary>
    /// Room sub-commands of the TO room protocol; the values match the selectors of CTORoomReqMsg.
    /// </summary>
    public enum TO_INTER_MSGID
    {
        TO_MSGID_TOSVR_FETCH_ROOM = 100,
        TO_MSGID_TOSVR_ENTER_ROOM = 101,
        TO_MSGID_TOSVR_LEAVE_ROOM = 102,
        TO_MSGID_TOSVR_SWITCH_TABLE = 103,
        TO_MSGID_TOSVR_HEARTBEAT = 104,
        TO_MSGID_TOSVR_GAME_NOTIFY = 105,
        TO_MSGID_TOSVR_QIANGZHUANG = 106,
        TO_MSGID_TOSVR_XIAZHU = 107,
        TO_MSGID_TOSVR_REQUESTCARD = 108,
        TO_MSGID_TOSVR_GET_PLAYERINFO = 109,
        TO_MSGID_TOSVR_TALK = 110,
    }

    /// <summary>
    /// Player actions of a TO round, sent as the matching room sub-command.
    /// </summary>
    public enum TO_GAME_CMD
    {
        TO_GAME_CMD_QIANGZHUANG = 106,
        TO_GAME_CMD_XIAZHU = 107,
        TO_GAME_CMD_REQUESTCARD = 108,
    }

    /// <summary>
    /// Detail selector of CNotifyTOGameNotify (0 to 13). eNotifyTOGameNotifyType, EnmTONotifyType
    /// and TOGAMENOTIFY_TYPE name the same values.
    /// </summary>
    public enum TO_GAME_NOTIFY
    {
        TO_GAME_NOTIFY_WAIT = 0,
        TO_GAME_NOTIFY_COUNTDOWN = 1,
        TO_GAME_NOTIFY_START = 2,
        TO_GAME_NOTIFY_PLAYER_QIANGZHUANG = 3,
        TO_GAME_NOTIFY_QIANGZHUANG_END = 4,
        TO_GAME_NOTIFY_PLAYER_XIAZHU = 5,
        TO_GAME_NOTIFY_XIAZHU_END = 6,
        TO_GAME_NOTIFY_PLAYER_NEEDREQCARD = 7,
        TO_GAME_NOTIFY_GAME_GIVE_CARD = 8,
        TO_GAME_NOTIFY_PLAYER_OUT = 9,
        TO_GAME_NOTIFY_GAME_END = 10,
        TO_GAME_NOTIFY_PLAYER_ENTER = 11,
        TO_GAME_NOTIFY_PLAYER_LEAVE = 12,
        TO_GAME_NOTIFY_PLAYER_TALK = 13,
    }

    public enum eNotifyTOGameNotifyType
    {
        GAME_NOTIFY_WAIT_COUNTDOWN = 0,
        GAME_NOTIFY_START_COUNTDOWN = 1,
        GAME_NOTIFY_GAME_Start = 2,
        GAME_NOTIFY_PLAYER_QIANGZHUANG = 3,
        GAME_NOTIFY_QIANGZHUANG_END = 4,
        GAME_NOTIFY_PLAYER_XIAZHU = 5,
        GAME_NOTIFY_XIAZHU_END = 6,
        GAME_NOTIFY_PLAYER_NEED_REQCARD = 7,
        GAME_NOTIFY_GAME_GIVECARD = 8,
        GAME_NOTIFY_PlAYER_OUT = 9,
        GAME_NOTIFY_GAME_END = 10,
        GAME_NOTIFY_PLAYER_ENTER = 11,
        GAME_NOTIFY_PLAYER_Leave = 12,
        GAME_NOTIFY_PLAYER_TABLE_TALK = 13,
    }

    public enum EnmTONotifyType
    {
        NT_GAME_STARTING = 1,
        NT_GAME_START = 2,
        NT_PLAYER_QIANGZHUANGMULTI = 3,
        NT_QIANGZHUANG_ENDING = 4,
        NT_PLAYER_XIAZHUMULTI = 5,
        NT_XIAZHU_ENDING = 6,
        NT_PLAYER_TO_NEEDCARD = 7,
        NT_GIVE_CARD_CHAR = 8,
        NT_GAME_END = 10,
    }

    public enum TOGAMENOTIFY_TYPE
    {
        TO_GAMENTF_TYPE_GIVECARD = 8,
    }

    /// <summary>
    /// Table state of a TO round. TO_STATE_PLAY is the first in-round state and TO_STATE_END the
    /// settle state (6), so "in a round" is TO_STATE_PLAY &lt;= state.
    /// </summary>
    public enum TO_GAME_STATE
    {
        TO_GAME_WAIT = 0,
        TO_GAME_COUNTDOWN = 1,
        TO_GAME_QIANGZHUANG = 2,
        TO_GAME_XIAZHU = 3,
        TO_GAME_CARD_PREPARE = 4,
        TO_GAME_GIVECARD = 5,
        TO_GAME_SETTLE = 6,
        TO_STATE_PLAY = 2,
        TO_STATE_END = 6,
    }

    public enum TO_TABLE_STATUS
    {
        TO_TABLE_STATUS_WAIT = 0,
        TO_TABLE_STATUS_READY = 1,
        TO_TABLE_STATUS_QIANGZHUANG = 2,
        TO_TABLE_STATUS_XIAZHU = 3,
        TO_TABLE_STATUS_END = 6,
    }

    public enum TO_PLAYER_STATE
    {
        TO_PLAYER_NOT_IN_GAME = 0,
        TO_PLAYER_IN_GAME_NORMAL = 1,
        TO_PLAYER_IN_GAME_NEEDCARD = 2,
        TO_PLAYER_IN_GAME_EXPLOSION = 3,
        TO_PLAYER_OK = 4,
        TO_PLAYER_OUT_GAME = 5,
    }

    public enum TO_GIVE_TYPE
    {
        TO_GIVE_TYPE_USER = 1,
    }

    public enum TO_CHAT_TYPE
    {
        TO_CHAT_EXPRESSION = 1,
    }

    /// <summary>
    /// Why a player left a stuffy-brand (FB) round after a card comparison or giving up.
    /// </summary>
    public enum SBCompareCardType
    {
        enum_SBCCT_CompareCardOut = 1,
        enum_SBCCT_GiveUpOut = 2,
    }
}
