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
    /// award, 3 completed).
    /// </summary>
    public enum EnumQuestState
    {
        QUEST_STATE_GOING = 1,
        EQS_FINISHED = 2,
        QUEST_STATE_FINISHED = 2,
        EQS_COMPLETE = 3,
    }

    /// <summary>
    /// Activity config ids (TActivityCfg) of the server-run activities.
    /// </summary>
    public enum EnumActivityType
    {
        EAT_ACCUM_LOGIN = 1,
        EAT_BIND_WX = 2,
    }

    /// <summary>
    /// nActivityType of an activity-info request.
    /// </summary>
    public enum EnumClientActType
    {
        ECAT_ACCUM_LOGIN = 1,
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
}
