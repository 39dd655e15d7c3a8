/// <summary>
/// Seats of a BlackJack table (PocketMacros.MAX_TO_TABLE_PLAYER_NUM).
/// </summary>
public enum RoomPlayerMaxNum
{
    ROOM_PLAYER_MAX_NUM = 5,
}

/// <summary>
/// CTOPlayerInfo.bNoNeedCard: 1 means the player wants no more cards.
/// </summary>
public enum BJackNoNeedCard
{
    BJack_NoNeedCard = 1,
}

/// <summary>
/// CTFTableData.chCurBetIndex before anyone has raised: -1.
/// </summary>
public enum FBChipPosidEnumLuck25
{
    NONE = -1,
}

/// <summary>
/// Luck25GameMainView.RefreshOptBtnStatus: 1 offers every button (the opening bet), 2 the
/// follow-up buttons within the bet limits.
/// </summary>
public enum BtnOperType
{
    BTN_ALl = 1,
    BTN_BET_LIMIT = 2,
}

/// <summary>
/// iGender of a player profile: 1 male, 2 female.
/// </summary>
public enum Sex
{
    Boy = 1,
}

public enum GenderEnum
{
    Woman = 2,
}

/// <summary>
/// bStatus of a Luck25 player whose turn it is to bet (Luck25GameMainView starts the bet count-down
/// for status 2).
/// </summary>
public enum PVPPLAYERSTATUS
{
    PVPPLAYERSTATUS_PLAYING = 2,
}
