/*
 * Holds the BestRankSvr size limits and rank identifiers as compile-time constants.
 * CRspUserBaseInfoPara sizes its transparent buffer from MAX_BASE_INFO_TRANS_LEN and both of its
 * 200-entry arrays from MAX_BASE_INFO_UIN_NUM.
 */
using System.Xml.Serialization;
using tsf4g_tdr_csharp;

namespace BestRankSvr
{
public class BestRankSvrMacros
{
  public const int BESTRANK_MAX_BUFF_LEN = 512;
  public const int BESTRANK_MAX_TRANS_LEN = 32;
  public const int BESTRANK_MAX_RANKKEY_NUM = 2;
  public const int BESTRANK_MAX_ROUTEBUFF_LEN = 64;
  public const int BESTRANK_MAX_RANK_AUXPARAM_COUNT = 5;
  public const int BESTRANK_MAX_RANK_NICKNAME_LEN = 33;
  public const int BESTRANK_MAX_RANK_ALBUMURL_LEN = 256;
  public const int MAX_BASE_INFO_TRANS_LEN = 32;
  public const int MAX_BASE_INFO_UIN_NUM = 200;
  public const int MAX_NICK_STR_LEN = 64;
  public const int MAX_BASE_INFO_FIELDS = 9;
  /// <summary>
  /// The three rank IDs take the consecutive values 1 to 3.
  /// </summary>
  public const int BestRankRankID_GAMESCORE = 1;
  public const int BestRankRankID_GAMEWIN = 2;
  public const int BestRankRankID_GAMECOIN = 3;
}
}
