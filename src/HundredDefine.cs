/*
 * @file  HundredDefine.cs
 * @brief 百人21点定义
*/

public class HundredDefine
{
    /// <summary>
    /// Upper bound on player heads at the table; the controller's send-to-everyone expression loop
    /// walks the same count of heads.
    /// </summary>
    public const int HundredMaxPlayerHead = 9; //百人21点玩家数最大数

	public const int BlackjackMaxMaJiang = 2; // 一个选项的麻将个数

	public const int XiaZhuBtnCountMax = 4; // 下注按钮数目默认4

    public const int PeopleSeatPos = 100;

    public const int PeopleCoinNum = 15;

	#region enum
    /// <summary>
    /// Result codes are plain ints matched against server replies, so editing a value changes which
    /// reply it maps to.
    /// </summary>
    public const int ERET_HPSVR_COIN_NOT_ENOUGH = 621;  //金币不够
    public const int ERET_HPSVR_INVALID_XZ_MULTI = 622;  //超过可下注额度
    public const int ERET_HPSVR_ALREADY_XZ = 623;    //庄闲和不能同时下注

	public const int ERET_HPSVR_IN_GENTLE_KICK = 627;  //正在温柔踢人中
	public const int ERET_HPSVR_AREADY_IN_ROOM = 628;  //玩家已经在桌子上
	public const int ERET_HPSVR_TALK_TOO_MUCH = 629;   //玩家聊天交互太过频繁

	/// <summary>
	/// Table-full code sits in a separate, much larger numeric range than the other codes.
	/// </summary>
	public const int E_IE_HP_TABLE_IS_FULL = 121020005;

	/// <summary>
	/// The ERET_TX codes form their own group, numbered 63 to 66.
	/// </summary>
	public const int ERET_TX_PLAYER_NO_MONEY = 63;			//流失不够
	public const int ERET_TX_PLAYER_TOO_MUCH_MONEY = 64;	//流水过高
	public const int ERET_TX_TENDERKICK = 65;				//踢人
	public const int ERET_TX_PLAYER_REACH_XZ_UPLIMIT = 66;	//玩家已达到下注上线
	#endregion
}
