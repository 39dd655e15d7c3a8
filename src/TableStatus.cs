/// <summary>
/// Table states as the room views and the offline practice rounds compare and set them (plain
/// numbers, as the models keep the state in an int or byte). StuffyBrand (FB_GAME_STATE): 0 waiting,
/// 1 count-down, 2 betting, 3 over. BlackJack (TO_GAME_STATE): 0 waiting, 2 grabbing the bank.
/// </summary>
public class TableStatus
{
    public const int TABLE_WAITTING = 0;
    public const int TABLE_START = 1;
    public const int TABLE_XIAZHU = 2;
    public const int TABLE_END = 3;

    public const int WAITTING = 0;
    public const int QIANGZHUANG = 2;
}

/// <summary>
/// bStatus of a BlackJack player seated at a table whose round has not begun
/// (TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME).
/// </summary>
public class PlayerStatus
{
    public const int INTABLE = 0;
}
