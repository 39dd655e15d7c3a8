// 类型定义：实体类型集合

public class EntityTypes
{
	/// <summary>
	/// Handlers return these from byte-typed msgTargetType properties; that implicit int-to-byte
	/// conversion of a constant compiles only while the value is within 0–255, so a code above 255
	/// would fail to compile there.
	/// </summary>
	public const int FE_CLIENT = 0;
	public const int FE_SERVER = 1;
	public const int FE_ROOM = 2;
	public const int FE_TABLE = 3;
	public const int FE_PLAYER = 4;
	public const int FE_GAMEDB = 5;
	public const int FE_GAMEDIR = 6;
	public const int FE_ITEMDB = 7;
	public const int FE_QQCLIENT = 8;
	public const int FE_RCSERVER = 9;
	public const int FE_STATSERVER = 10;
	public const int FE_CHATCLIENT = 11;
	public const int FE_CHATSERVER = 12;
	public const int FE_GUILD_UNIT = 22;
	public const int FE_GUILD = 23;
	public const int FE_DOWNLOAD_PHOTOSVR = 36;
	public const int FE_UPLOAD_PHOTOSVR = 37;
    public const int FE_SNSSVR = 47;
    /// <summary>
    /// FE_CROSSQUERYSVR and FE_CROSSQUERYCLIENT both equal 52, so a comparison against either one
    /// matches both.
    /// </summary>
    public const int FE_CROSSQUERYSVR = 52;
    public const int FE_CROSSQUERYCLIENT = 52;
	public const int FE_FAVORITEGAME = 62;
	public const int FE_APP_DIR_STUFF = 104;
	public const int FE_MATE_SERVER = 127;
	public const int FE_BEST_SERVER = 128;
	public const int FE_GAME_SERVER = 199;
	public const int FE_MARKET_SERVER = 191;
	public const int FE_NAME_SERVER = 148;
	public const int FE_COMMUNICATE_SERVER = 194;
	public const int FE_QUEST_SERVER = 197;
	public const int FE_DATE_SERVER = 161;
	public const int FE_LEAGUE_SERVER = 236;
	public const int FE_POCKET_TFSVR = 239;
}
