/*
 * Shared values for the game: poker scales, player and bet button counts, card spacing, the
 * per-hand card count, and server return codes.
 */
using UnityEngine;

public class StuffyBrandDefine
{
	public static Vector3 MiniPokerScaleVec = new Vector3(0.53f, 0.53f, 0.53f);
	/// <summary>
	/// 0.72 is the same scale the comparison view shrinks cards to.
	/// </summary>
	public static Vector3 BigPokerScaleVec = new Vector3(0.72f, 0.72f, 0.72f);

	public const int StuffyBrandMaxPlayer = 5;

	public const int PokersStep = 88;                                                       //扑克牌步进距离
	public const int PokersStepRevert = -88;
	public const int PokersMyStep = 83;                                                     //自己的扑克牌步进距离

	public const int XiaZhuBtnCountMax = 5;                                                 //下注按钮个数

	public const int FullPoint = 21;
	public const int RoomIdBase = 0;

	public const int MagicExpressionMulti21 = 10;

	/// <summary>
	/// Two cards per hand, matching the two-slot array in StuffyBrandCardPair.
	/// </summary>
	public const int PLAYER_CARD_NUM = 2;
	public const int SEE_CARD_COST_MULTIPLE = 2;


	public const int ERET_TOSVR_COIN_NOT_ENOUGH =   641;//金币不足，进门提示，返回码
	public const int ERET_TOSVR_IN_GENTLE_KICK =    647;//房间内会有玩家请离你
	public const int ERET_TOSVR_AREADY_IN_ROOM =    648;//玩家已经进入一个房间不可再进入
	public const int ERET_TOSVR_TALK_TOO_MUCH =     649;//玩家经常说话导致被请离房间
}
