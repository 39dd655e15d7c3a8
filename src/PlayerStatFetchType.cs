/// <summary>
/// iFetchType of a player base-state query (GameSvrLogic.GetPlayerBaseStateRequest), 0 by default.
/// </summary>
public enum PlayerStatFetchType
{
    PLAYER_STAT_FETCH_DEFAULT = 0,
}
