/*
 * Int-backed rank IDs numbered 1 to 3, for game score, wins and coins.
 */
namespace BestRankSvr
{
    public enum BestRankRankID :int
    {
        BestRankRankID_GAMESCORE = 1,
        BestRankRankID_GAMEWIN,
        BestRankRankID_GAMECOIN,
    }
}
