/// <summary>
/// Integer codes shared across the game: game indexes for the 28, 21-point and stuffy-brand
/// variants, player states, item and prize types, tutorial bit flags, tutorial events, asset types
/// and card suits. Most enums are plain lists, but some numbers matter when values are stored or
/// compared as integers. TutorState is a 64-bit flag set, some enums skip or reorder values, and
/// two card-suit enums number the suits in opposite orders.
/// </summary>
public enum EnumGameIndex
{
    EGI_28_Force = 1,
    EGI_28_Warm_1 = 2,
    EGI_28_Warm_2 = 3,
    EGI_28_Warm_3 = 4,
    EGI_21_Warm_1 = 5,
    EGI_21_Warm_2 = 6,
    EGI_21_Force_1 = 7,
    EGI_21_Force_2 = 8,
    EGI_StuffyBrand_Force_1 = 9,
    EGI_StuffyBrand_Warm_1 = 10,
    EGI_StuffyBrand_Warm_2 = 11,
}

/// <summary>
/// 4 and 8 are separate bits, so both identities can be held in one value with | and tested with
/// &amp;, and 0 means neither.
/// </summary>
public enum EnumPlayerExtraIdentStat
{
    EnumPlayerExtraIdentStatNone = 0,
    EnumPlayerExtraIdentStatMobileQQGC = 4,
    EnumPlayerExtraIdentStatWeChatGC = 8,
}

/// <summary>
/// The numbers match EnumPlayerTypeStuffyBrand member for member, so a cast between the two maps
/// each member to the one with the same name.
/// </summary>
public enum EnumPlayerType21
{
    EnumPlayerType21_Normal = 0,
    EnumPlayerType21_NotGiveCard = 1,
    EnumPlayerType21_QiangZhuang = 2,
    EnumPlayerType21_XiaZhu = 3,
    EnumPlayerType21_NotNeedCard = 4,
    EnumPlayerType21_Weedout = 5,
}

public enum EnumPlayerTypeStuffyBrand
{
    EnumPlayerTypeStuffyBrand_Normal = 0,
    EnumPlayerTypeStuffyBrand_NotGiveCard = 1,
    EnumPlayerTypeStuffyBrand_QiangZhuang = 2,
    EnumPlayerTypeStuffyBrand_XiaZhu = 3,
    EnumPlayerTypeStuffyBrand_NotNeedCard = 4,
    EnumPlayerTypeStuffyBrand_Weedout = 5,
}

/// <summary>
/// CUE 1 and DESKTOP 2 match ITEM_TYPE and eIconType, but ItemIconSubType uses 2 and 3 for the same
/// names, so those values cannot be cast across directly.
/// </summary>
public enum FRAGMENT_SMALL_TYPE
{
    CUE = 1,
    DESKTOP = 2,
    SUPER = 3,
}

public enum ITEM_TYPE
{
    CUE = 1,
    DESKTOP = 2,
    PROP = 3,
    NUMERICAL = 4,
    QUEST = 5,
    FRAGMENT = 6,
    AGING_PROP = 7,
    UPGRADE_STONE = 9,
    SKILLED_CARD = 10,
    GIFT = 11,
    DIAMOND = 12,
    GOLD = 13,
    MONTH_CARD = 14,
    /// <summary>
    /// WEEK_CARD is listed out of numeric order; its value 8 sits between AGING_PROP 7 and
    /// UPGRADE_STONE 9.
    /// </summary>
    WEEK_CARD = 8,
    Title = 15,
}

public enum ItemIconSubType
{
    ICON_SUBTYPE_UNKNOW = 0,
    ICON_SUBTYPE_NORMAL = 1,
    ICON_SUBTYPE_CUE = 2,
    ICON_SUBTYPE_DESKTOP = 3,
}

/// <summary>
/// Grades rise from C 1 to SSS 6, so numeric comparison orders them, and None 0 is below every
/// grade.
/// </summary>
public enum ItemQuality
{
    None = 0,
    C = 1,
    B = 2,
    A = 3,
    S = 4,
    SS = 5,
    SSS = 6,
}

public enum LUCK25_PLAYERSTATUS
{
    LUCK25_STATE_BET = 0,
    LUCK25_STATE_GIVEUP = 1,
    LUCK25_STATE_PASSBALL = 2,
    LUCK25_STATE_CLEAR = 3,
    LUCK25_STATE_WAIT = 4,
    LUCK25_STATE_DRAW = 5,
    LUCK25_STATE_RESULT = 6,
}

/// <summary>
/// Values rise from Log 0 to LogException 6.
/// </summary>
public enum LogSeverity
{
    Log = 0,
    LogDebug = 1,
    LogInfo = 2,
    LogWarning = 3,
    LogAssert = 4,
    LogError = 5,
    LogException = 6,
}

public enum LoginMode
{
    WX = 1,
    QQ = 2,
    Guest = 3,
    OFFLINE = 4,
}

public enum LoopState
{
    Init = 0,
    Start = 1,
    Continue = 2,
    WiFiRemindSize = 3,
    ForceRemindSize = 4,
    Stop = 5,
}

public enum MONTH_CARD_TYPE
{
    MONTH = 1,
    WEEK = 2,
}

public enum MessengerMode
{
    DONT_REQUIRE_LISTENER = 0,
    REQUIRE_LISTENER = 1,
}

public enum MiscKeyValueCfgID
{
    BrokenEveryDayNumNumber = 21,
}

public enum NumberConfigID
{
    BrokenLine = 1,
    BrokenGiveNumber = 2,
    BrokenIconShowNumber = 4,
    InviteWaitingTime = 5,
    LeagueEnterLevLimit = 6,
    AllInShowLv = 7,
}

public enum POKER_STATE
{
    POKER_BACK = 0,
    POKER_FRONT = 1,
}

public enum PRIZE_ID
{
    /// <summary>
    /// 2004000005 still fits in a 32-bit int, whose maximum is 2147483647.
    /// </summary>
    SPEC_ITEM_ID_ACHIEVE_EXP = 2004000005,
}

public enum PROP_SMALL_TYPE
{
    FREE = 1,
    GAME = 2,
    HALL = 3,
    GIFT = 4,
    RACE = 5,
}

public enum QUEST_SMALL_TYPE
{
    DAILY = 1,
    WEEKLY = 2,
    ACTIVITY = 5,
    AGILE = 6,
    PRIMARY = 7,
    ACHIEVEMENT = 9,
    WEEKEND = 10,
    LOOP = 11,
}

public enum RewardConfigType
{
    LeaderBoardReward = 10,
    DailyGoldReward = 20,
    WeekSigninReward = 30,
    MonthSigninReward = 31,
    /// <summary>
    /// QQvipOpen 61 is listed before QQvipNew 60; each entry is identified by its number, not by
    /// its position in the list.
    /// </summary>
    QQvipOpen = 61,
    QQvipNew = 60,
    TestReward = 80,
    TutorialReward = 90,
}

public enum StuffyBrandUserControlType
{
    enum_SBUCT_GiveUp = 0,
    enum_SBUCT_XuePing = 1,
    enum_SBUCT_CompareCard = 2,
    enum_SBUCT_Call = 3,
    enum_SBUCT_Auto_Call = 4,
}

public enum TF_GAME_MODE
{
    TF_GAME_MODE_CLASSIC = 1,
    TF_GAME_MODE_CASUAL = 2,
    TF_GAME_MODE_BLACKJACK = 3,
    TF_GAME_MODE_HUNDRED = 4,
    TF_GMAE_MODE_STUFFY_BRAND = 5,
}

public enum TF_GAME_MODE_STATE
{
    TF_GAME_MODE_NORMAL = 0,
    TF_GAME_MODE_LOCK = 1,
    TF_GAME_MODE_CLOSED = 2,
}

/// <summary>
/// Each member is a single bit of a ulong, so progress flags combine with | and are tested with
/// &amp;. The ulong base is needed because the highest bits go well past 32: AI28WarnSwitch is 2^40
/// and AIStuffyBrandTutor2 is 2^58. Several bits have no member, such as 16 (2^4), 2^20, 2^23 to
/// 2^26 and 2^31 to 2^39, and there is no NewTutorStep16.
/// </summary>
public enum TutorState : ulong
{
    DefaultState = 1ul,
    AI28ForceSwitch = 2ul,
    StarUpTip = 4ul,
    WheelPanelRule = 8ul,
    NewTutorStep1 = 32ul,
    NewTutorStep2 = 64ul,
    NewTutorStep3 = 128ul,
    NewTutorStep4 = 256ul,
    NewTutorStep5 = 512ul,
    NewTutorStep6 = 1024ul,
    NewTutorStep7 = 2048ul,
    NewTutorStep8 = 4096ul,
    NewTutorStep9 = 8192ul,
    NewTutorStep10 = 16384ul,
    NewTutorStep11 = 32768ul,
    NewTutorStep12 = 65536ul,
    NewTutorStep13 = 131072ul,
    NewTutorStep14 = 262144ul,
    NewTutorStep15 = 524288ul,
    NewTutorStep17 = 2097152ul,
    NewTutorStep18 = 4194304ul,
    NewTutorStep19 = 134217728ul,
    NewTutorStep20 = 268435456ul,
    NewTutorStep21 = 536870912ul,
    NewTutorStep22 = 1073741824ul,
    AI28WarnSwitch = 1099511627776ul,
    AI21WarnSwitch = 2199023255552ul,
    AI21ForceSwitch = 4398046511104ul,
    AIStuffyBrandForceSwitch = 8796093022208ul,
    AIStuffyBrandWarnSwitch = 17592186044416ul,
    AI28Tutor1 = 2251799813685248ul,
    AI28Tutor2 = 4503599627370496ul,
    AI28Tutor3 = 9007199254740992ul,
    AI21Tutor1 = 18014398509481984ul,
    AI21Tutor2 = 36028797018963968ul,
    AIStuffyBrandTutor1 = 144115188075855872ul,
    AIStuffyBrandTutor2 = 288230376151711744ul,
}

public enum TutorialEvent
{
    GameReady = 1,
    GameStart = 2,
    IntroAllBalls = 3,
    FirstRoundWantBall = 4,
    FirstRoundWantBallResult = 5,
    SecondRoundWantBall = 6,
    SecondRoundWantBallResult = 7,
    SecondRoundBomb = 8,
    ThirdRoundDontWantBall = 9,
    GameVictory = 10,
    PlayAgain = 11,
    Black_Match_GrabBanker = 20,
    Black_Match_FirstWantCard = 21,
    Black_2Match_XiaZhu = 22,
    Black_Match_ShowGrabBanker = 23,
    Black_1Match_GrabBanker_Success = 24,
    Black_1Match_ShowFullPointEnd = 25,
    Black_Match_FirstWantCardPlaySound = 26,
    Black_2Match_ShowXiaZhu = 27,
    Black_2Match_SecondRound = 28,
    StuffyBrand_Match_SeeCardSound = 30,
    StuffyBrand_Match_SeeCard = 31,
    StuffyBrand_Match_CallSound = 32,
    StuffyBrand_Match_Call = 33,
    StuffyBrand_Match_CompareCardSound = 34,
    StuffyBrand_Match_CompareCard = 35,
    StuffyBrand_Match_CompareCardChoosePlayerSound = 36,
    StuffyBrand_Match_CompareCardChoosePlayer = 37,
    StuffyBrand_Match_AddSound = 38,
    StuffyBrand_Match_Add = 39,
    StuffyBrand_Match_Add2Sound = 40,
    StuffyBrand_Match_Add2 = 41,
    StuffyBrand_Match_XuepingSound = 42,
    StuffyBrand_Match_Xueping = 43,
    StuffyBrand_Match_GameEnd = 44,
}

public enum VersionUpdateType
{
    Unknown = 0,
    TypeCode = 1,
    TypeRes = 2,
    TypeDecRes = 3,
}

public enum WaitEventType
{
    ClickMask = 0,
    GameEvent = 1,
}

public enum eAssetType
{
    Config = 1,
    UIPrefab = 2,
    Atlas = 3,
    Audio = 4,
    Common = 5,
    GameCig = 6,
    Effect = 7,
    BigTexture = 8,
    ThemeAtlas = 9,
    ThemeTexture = 10,
}

/// <summary>
/// Suits here run from Spade 1 to Diamond 4, the reverse of eStuffyBrandCardShape, so a direct cast
/// between the two turns Spade into Diamond and Heart into Club.
/// </summary>
public enum eCardShape
{
    None = 0,
    Spade = 1,
    Heart = 2,
    Club = 3,
    Diamond = 4,
}

public enum eIconSize
{
    BIG = 0,
    NORMAL = 1,
    MINI = 2,
}

public enum eIconType
{
    ITEM = 0,
    CUE = 1,
    DESKTOP = 2,
}

public enum eLuck25GameEndState
{
    eLuck25GameEndState_Normal = 0,
    eLuck25GameEndState_TotalWin = 1,
    eLuck25GameEndState_BallCountWin = 2,
    eLuck25GameEndState_MaxBallWin = 3,
    eLuck25GameEndState_Lose = 4,
}

public enum eStuffyBrandCardShape
{
    None = 0,
    Diamond = 1,
    Club = 2,
    Heart = 3,
    Spade = 4,
}

/// <summary>
/// Internal, so only code in the same assembly can use these notification codes.
/// </summary>
internal enum enSystemNotifyTypeDef
{
    ESYSNOTI_TYPEID_SYS = 0,
}

internal enum enSystemNotify_SysType_IDDef
{
    ESYSNOTI_SYSTYPE_DOUBLE_LOGIN = 1,
    ESYSNOTI_SYSTYPE_IDLE_TIME_OUT = 2,
    ESYSNOTI_SYSTYPE_FREEZE_ACCOUNT = 3,
    ESYSNOTI_SYSTYPE_NEED_LOGIN = 4,
    ESYSNOTI_SYSTYPE_PAY_EXPIRED = 5,
}
