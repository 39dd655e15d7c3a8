/// <summary>
/// Which window a UICloseSignal reports closed; the values are those of UIName, which
/// HomeSceneUI.OnUIClose switches on.
/// </summary>
public enum eSigUIType
{
    eActivity = 0,
    eActivityPopupUI = 5,
}

/// <summary>
/// A game mode's state in the client package config (GameMode.ini): 0 open, 1 locked, 2 hidden.
/// </summary>
public enum ModeUnlockStatus
{
    eOPEN = 0,
}

/// <summary>
/// Which membership dialog a VIP purchase opens: the profile screens pass 3 for a QQ VIP and 2 for
/// everyone else.
/// </summary>
public enum VIPFrom
{
    VIP_OPEN_DLG_SUPER_VIP = 2,
    VIP_OPEN_DLG_NOBLE_QQ = 3,
}

/// <summary>
/// Item ids the home screen reads from the bag: the ticket of the StuffyBrand rooms
/// (PocketMacros.SPEC_ITEM_ID_XUEPIN_TICKET).
/// </summary>
public enum ItemID
{
    ITEM_TICKET = 2003000001,
}

/// <summary>
/// Relation-rank ids besides the lobby's own (GameConfig.HallRelaRankID); the F ranks take 1 to 7.
/// </summary>
public enum RelativeRankType
{
    RELA_ANDR_GAMERANK_TOTALVALUE_OUTPUT = 8,
}

/// <summary>
/// The lowest nPriority an activity needs to appear in the pop-up opened at login.
/// </summary>
public enum ActivityImportanceEnum
{
    LOGINPOP = 1,
}

/// <summary>
/// Activity entry ids the activity pop-up treats specially: the total-login activity shows its
/// days left.
/// </summary>
public enum eActivityIds
{
    login_School = (int)Pocket.EACTIVITY_ID.ACTIVITY_ID_TOTAL_LOGIN,
    queue_photo = 3,
}

/// <summary>
/// szRewardedList of the total-login activity holds 0 for a tier not yet taken and 1 for a tier
/// taken; CantGet is the claim button's state while too few days are logged.
/// </summary>
public enum eActTotalLoginStateType
{
    CanGet = 0,
    AlreadyGet = 1,
    CantGet = 2,
}

/// <summary>
/// The total-login panel's tier index when every tier is taken: the fourth prize slot
/// (PrizeItem4), after the three tiers.
/// </summary>
public enum eActTotalLoginState
{
    ALL_GOT = 3,
}

/// <summary>
/// Rows of the NumberCfg table the bankruptcy panel reads: the threshold and the coins a claim
/// gives (NumberConfigID).
/// </summary>
public enum eNumberType
{
    BrokenSystem = (int)NumberConfigID.BrokenLine,
    BrokenGetCount = (int)NumberConfigID.BrokenGiveNumber,
}

/// <summary>
/// Rows of the MiscKeyValueCfg table: the bankruptcy claims allowed on each weekday
/// (MiscKeyValueCfgID).
/// </summary>
public enum eMiscKeyValueType
{
    DailyBreakTimes = (int)MiscKeyValueCfgID.BrokenEveryDayNumNumber,
}

/// <summary>
/// AwardMessage.AwardMsgType: the award comes from spending an item.
/// </summary>
public enum AWARD_MSG_TYPE
{
    ITEM_SPEND = 0,
}

/// <summary>
/// First argument of MidasPaySignal: 1 pays a membership directly (MidasPayforQQVIP).
/// </summary>
public class MidasPayPara
{
    public const int MIDAS_PAY_TYPE_DIRECT = 1;
}

/// <summary>
/// Tabs of the backpack (BackpackUI.ShowPanel): tab 1 lists the props.
/// </summary>
public enum CTreasureBagType
{
    ENUM_TREASUREBAG_ALL = 0,
    ENUM_TREASUREBAG_PROP = 1,
}

/// <summary>
/// nType of a player data change that moves the fortune rank: the gold.
/// </summary>
public enum GameDataMessageType
{
    FORGE_FORTUNE_VALUE = (int)Pocket.EnumNotifyDataType.NOTIFY_DATA_TYPE_GOLD,
}

/// <summary>
/// chActivityType of an activity entry that is a notice (ACTIVITY_TYPE.ACTIVITY_TYPE_ANNOUNCEMENT);
/// a plain number, as the entry keeps the type in an sbyte.
/// </summary>
public class TActivityType
{
    public const int TACT_NOTICE = 6;
}

/// <summary>
/// iResult of a coin operation such as sending a friend gift: 0 is success.
/// </summary>
public enum TCoinCode
{
    kCoinSuccess = 0,
}
