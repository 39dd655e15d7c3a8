using System;
namespace Pocket
{
    /// <summary>
    /// Result codes the server puts in iResult; 0 is success. RET_PLAYER_NOT_EXIT is the same 7
    /// that a login answer gives for a new player.
    /// </summary>
    public enum EResultIDDefine
    {
        RET_PLAYER_NOT_EXIT = 7,
        RET_PLAYER_ITEM_LOAD_FAILED = 1101,
        RET_CHANGE_EQUIP_OFFLINE = 1102,
        RET_CHANGE_EQUIP_TIME_OUT = 1103,
        RET_CHARGE_COIN_ERROR = 1104,
        RET_ENERGY_TO_MAX = 1105,
        RET_JELLY_LIMIT = 1106,
        RET_GAME_FRIEND_TOP_LIMIT = 1107,
    }

    /// <summary>
    /// Quest states; the values follow PocketMacros.EQS_STATE_* (1 accepted, 2 finished awaiting
    /// award, 3 completed): EQS_COMPLETE is a quest whose award can be claimed, EQS_FINISHED one
    /// already claimed (QuestModel sets 3 on claiming).
    /// </summary>
    public enum EnumQuestState
    {
        QUEST_STATE_GOING = 1,
        EQS_FINISHED = 3,
        QUEST_STATE_FINISHED = 2,
        EQS_COMPLETE = 2,
    }

    /// <summary>
    /// Activity config ids (TActivityCfg) of the server-run activities; EAT_ACCUM_LOGIN is the
    /// same row as EACTIVITY_ID.ACTIVITY_ID_TOTAL_LOGIN (11).
    /// </summary>
    public enum EnumActivityType
    {
        EAT_ACCUM_LOGIN = 11,
        EAT_BIND_WX = 2,
    }

    /// <summary>
    /// nActivityType of an activity-info request.
    /// </summary>
    public enum EnumClientActType
    {
        ECAT_ACCUM_LOGIN = 7,
        ECAT_BIND_WX = 2,
    }

    /// <summary>
    /// Length of the accumulated-login reward cycle, in days.
    /// </summary>
    public enum EnumAccumLogin
    {
        EAL_REWARD_MAX_COUNT = 7,
    }

    /// <summary>
    /// chActivityType of an activity entry.
    /// </summary>
    public enum ActivityType
    {
        ACTIVITY_MORE_WELFARE = 1,
    }

    public enum ClientPackCfgType
    {
        CLIENT_PACK_CFG_TYPE_GAMEMODE_DESC_CONF = 1,
    }

    public enum EPLAT
    {
        EPLAT_QQ_POCKET = 1,
    }

    /// <summary>
    /// chOperType of a client item operation: 1 takes items away, 2 adds them.
    /// </summary>
    public enum ItemOper
    {
        ITEM_OPER_DEC = 1,
        ITEM_OPER_INC = 2,
    }

    public enum OperItemReason
    {
        OPER_ITEM_REASON_TUTORIAL_REWARD = 1,
    }

    /// <summary>
    /// Tutorial flags set with a client item operation; the values are the FreshManFlag codes of
    /// the blackjack (TO) and stuffy-brand (FB) tutorials.
    /// </summary>
    public enum ClientFreshManSetFlag
    {
        CLIENT_FRESH_MAN_SET_FLAG_BJ = 14,
        CLIENT_FRESH_MAN_SET_FLAG_FB = 21,
        CLIENT_FRESH_MAN_SET_FLAG_BJ2 = 42,
        CLIENT_FRESH_MAN_SET_FLAG_FB2 = 43,
    }

    /// <summary>
    /// Activity ids (iID of an activity entry, iActivityID of a prize request). TOTAL_LOGIN is the
    /// same 11 as ACTIVITY_ID.ACTIVITY_TYPE_TOTAL_LOGIN; the others follow the last known id, 35.
    /// </summary>
    public enum EACTIVITY_ID
    {
        ACTIVITY_ID_TOTAL_LOGIN = 11,
        ACTIVITY_ID_DIAMONDFORTUNE = 36,
        ACTIVITY_ID_SUPER_SELECT = 37,
        ACTIVITY_ID_CONSUME_RANK = 38,
    }

    /// <summary>
    /// nActivityType of an activity-info answer and chActivityType of an activity entry. The
    /// values are the selectors of CActityDataDetail (5 total charge, 7 accumulated login, 10
    /// treasure box, 18 online reward box); FIRSTRECHARGE has no detail branch.
    /// </summary>
    public enum EACTIVITY_TYPE
    {
        ACTIVITY_TYPE_FIRSTRECHARGE = 2,
        ACTIVITY_TYPE_TOTAL_CHARGE = 5,
        ACTIVITY_TYPE_TOTALCHARGE = 5,
        ACTIVITY_TYPE_TOTAL_LOGIN = 7,
        ACTIVITY_TYPE_LEVEL_BOX = 10,
        ACTIVITY_TYPE_ONLINE_REWARD = 18,
    }

    /// <summary>
    /// Per-tier state of the total-charge gift packs: 0 can be claimed, 1 not reached, 2 claimed.
    /// </summary>
    public enum TOTAL_CHARGE_PACKAGE
    {
        CAN_DRAW = 0,
        NOT_ACHIEVE = 1,
        FIN_DRAW = 2,
    }

    /// <summary>
    /// Number of total-charge tiers (the length of CTotalChargeData.szGetPrizeFlag).
    /// </summary>
    public enum TOTAL_CHARGE_PRIZE
    {
        TOTAL_CHARGE_NUMBER = 5,
    }

    /// <summary>
    /// Value of one CTotalChargeData.szGetPrizeFlag byte once that tier has been claimed.
    /// </summary>
    public enum TOTAL_CHARGE_PRIZE_FLAG
    {
        GOT = 1,
    }

    /// <summary>
    /// bQuestState of a CQuestInfoDetail; the same numbers as EnumQuestState.
    /// </summary>
    public enum QUEST_STATE
    {
        EQS_STATE_NULL = 0,
        EQS_STATE_ACCEPTED = 1,
        EQS_STATE_FINISHED_TO_GET_AWARD = 2,
        EQS_STATE_COMPLETED = 3,
    }

    /// <summary>
    /// Quest config scene types. Scene types from EDT_LEARNING up to EDT_END - 1 are the learning
    /// quests; 900 to 999 are titles (IDUtil).
    /// </summary>
    public class CQuestCfg
    {
        public enum EmQuest_SceneType
        {
            EDT_LEARNING = 800,
            EDT_END = 900,
        }
    }

    /// <summary>
    /// nMsgID of an HP (hundred) room answer; the same numbers as HP_INTER_MSGID and the
    /// request's REQHPROOMMSG. AUTO_OPER_RANK follows the last sub-command.
    /// </summary>
    public enum HPROOM_PROTOCOL_CMD_ID
    {
        HP_ROOM_PROTOCOL_USER_FETCH_ROOM = 100,
        HP_ROOM_PROTOCOL_USER_ENTER_ROOM = 101,
        HP_ROOM_PROTOCOL_USER_LEAVE_ROOM = 102,
        HP_ROOM_PROTOCOL_USER_SWITCH_TABLE = 103,
        HP_ROOM_PROTOCOL_USER_HEARTBEAT = 104,
        HP_ROOM_PROTOCOL_GAME_NOTIFY_DETAIL = 105,
        HP_ROOM_PROTOCOL_USER_XIAZHU = 106,
        HP_ROOM_PROTOCOL_USER_GET_PLAYERINFO = 107,
        HP_ROOM_PROTOCOL_USER_TALK = 108,
        HP_ROOM_PROTOCOL_USER_GETXZINFO = 109,
        HP_ROOM_PROTOCOL_USER_GETXJTREND = 110,
        HP_ROOM_PROTOCOL_AUTO_OPER_XZ = 111,
        HP_ROOM_PROTOCOL_AUTO_OPER_RANK = 112,
    }

    /// <summary>
    /// Union selectors of the room answers (CHPRoomRspMsg): the answer's nMsgID.
    /// </summary>
    public class TdrTypedefDef
    {
        public enum MARSHALSELECTOR
        {
            DT_ROOM_USER_FETCH_ROOM_RSP = 100,
            DT_ROOM_USER_ENTER_ROOM_RSP = 101,
            DT_ROOM_USER_LEAVE_ROOM_RSP = 102,
            DT_ROOM_USER_SWITCH_TABLE_RSP = 103,
            DT_ROOM_USER_HEARTBEAT_RSP = 104,
            DT_ROOM_GAME_NOTITY_SVC = 105,
            DT_GAME_HP_XIAZHU_RSP = 106,
            DT_GET_USER_GAME_INFO_RSP = 107,
            DT_HP_TABLE_TALK_RES = 108,
            DT_HP_GET_XZINFO_RES = 109,
            DT_HP_GET_XIANJIATREND_RSP = 110,
            DT_HP_OPER_AUTOXZ_RSP = 111,
        }
    }

    /// <summary>
    /// nMsgID values the tutorial puts in its own TO (blackjack) room answers; the same numbers
    /// as TO_INTER_MSGID.
    /// </summary>
    public enum INTER_MSGID
    {
        MSGID_TOCLI_ENTER_ROOM_RSP = 101,
        MSGID_TOCLI_LEAVE_ROOM_RSP = 102,
        MSGID_TOCLI_SENDCARD_TOUSER_NTF = 105,
        MSGID_TOSVR_TALK_RSP = 110,
    }

    /// <summary>
    /// Room answer ids written straight into a short nMsgID.
    /// </summary>
    public class PDUID
    {
        public const short CMD_S2C_GAME_NOTIFY = 105;
    }

    /// <summary>
    /// bStatus of a stuffy-brand (FB) player, as FB_PLAYER_STATE: 0 not in the round (may leave),
    /// 4 out of the round.
    /// </summary>
    public enum FB_PLAYER_STATUS
    {
        FB_PLAYER_STATUS_CANLEAVE = 0,
        FB_PLAYER_STATUS_GAMEOVER = 4,
    }

    /// <summary>
    /// RoomType of a TPVPMatchCfg row for stuffy-brand rooms (GameInfo.RoomType.RoomTypeStuffyBrand).
    /// </summary>
    public enum FB_ROOM_TYPE
    {
        FB_ROOM_TYPE_DR = 35,
    }

    /// <summary>
    /// nXZPlayerIndex of an HP bet: which hand the bet is on.
    /// </summary>
    public enum HPEnumHappyPokerPlayerIndex
    {
        HAPPY_POKER_PLAYER_ZHUANG_INDEX = 0,
        HAPPY_POKER_PLAYER_XIAN_INDEX = 1,
        HAPPY_POKER_PLAYER_DAPING_INDEX = 2,
    }

    /// <summary>
    /// bStatus of a blackjack (TO) player who is done drawing, as TO_PLAYER_STATE.TO_PLAYER_OK.
    /// </summary>
    public enum Happy28BJackPlayerStatus
    {
        BJACK_STATUS_FINISH = 4,
    }

    /// <summary>
    /// Bits of dwExtraIdentFlag: the player may start the game from the QQ or WeChat game centre
    /// (the same bits as EnumPlayerExtraIdentStat).
    /// </summary>
    public enum ePlayerExtraIdentDef
    {
        kIdentOfNobleQQStartFlag = 4,
        kIdentOfNobleWXStartFlag = 8,
    }

    /// <summary>
    /// nPlatID of a seat: iPhone and iPad clients are platform 0 (as in GameSvrLogic).
    /// </summary>
    public enum EnmPlat
    {
        ePlat_ios = 0,
    }

    /// <summary>
    /// bStatus of a TO (blackjack) seat in play, as TO_PLAYER_STATE.TO_PLAYER_IN_GAME_NORMAL.
    /// </summary>
    public enum EnmTORoomPlayerState
    {
        RPS_TOROOM_PLAYER_STAT_PLAYING = 1,
    }

    /// <summary>
    /// bStatus of an HP (hundred) seat that has not joined the round, as HP_PLAYER_STATE.HP_PLAYER_NOT_IN_GAME.
    /// </summary>
    public enum HPEnumPlayerStatus
    {
        HAPPY_TABLE_PLAYER_STATUS_NOT_JOIN = 0,
    }
}

namespace Pocket.GameEnum
{
    /// <summary>
    /// bTableStatus of a CFBTableData while cards are dealt and bets run (FB_GAME_XIAZHU).
    /// </summary>
    public enum ECFBTableState
    {
        CFB_TABLE_DEALING = 2,
    }
}

namespace pocket
{
    /// <summary>
    /// nMsgID of an HP room answer to a fetch-room request.
    /// </summary>
    public enum ROOM_CMD
    {
        eCmd_READ_HP_FETCH_ROOM = 100,
    }
}

/// <summary>
/// Seat states of the blackjack tutorial (_activeFlag), as TO_PLAYER_STATE: 3 bust, 4 stood, 5
/// five cards.
/// </summary>
public enum BLACKJACK_CARDMODE_STATUS
{
    CARDMODE_LOSECARD = 3,
    CARDMODE_WINCARD = 4,
    CARDMODE_FIVECARD = 5,
}

/// <summary>
/// Where a dialog shows its tip.
/// </summary>
public enum CLIENT_TIPS_TYPE
{
    LEFT_TOP_TIPS = 0,
}
