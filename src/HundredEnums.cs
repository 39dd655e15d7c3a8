/// <summary>
/// A Hundred hand's result in CHPAllCardList.szPlayerResultArray, and the side of a bet
/// (nXZBigOrSmall, where 0 is the big pool): BIG 0, SMALL 1; 2 is a draw.
/// </summary>
public enum EHundredGameResult
{
    BIG = 0,
    SMALL = 1,
}

/// <summary>
/// Seats of the Hundred table: seat 0 (the player) and eight shown players, nine head views.
/// </summary>
public enum EHundredRegion
{
    EHDP_COUNT = 9,
}

/// <summary>
/// The Hundred table's status (HundredModel.TableStatus, as Pocket.HP_GAME_STATE): 2 is betting.
/// </summary>
public enum GameStatus
{
    XIAZHU = 2,
}

/// <summary>
/// How HundredGameGoldMgr flies coins: a bet to a pool, the settlement from a pool, or a gift.
/// </summary>
public enum CoinFlyType
{
    BETTING = 0,
    RESULT = 1,
    LIWU = 2,
}
