/*
 * Holds the blackjack screen's shared constants: table and hand limits, card spacing and scales,
 * the bet-button count, the 21-point target used when scoring hands, and the server error codes
 * the client compares results against.
 */
using UnityEngine;


/*
 *  游戏配置类
 */
public class BJackDefine
{
    public const int BlackjackMaxPlayer = 5;

    public const int BlackjackMaxPokers = 5;

    /// <summary>
    /// 牌显示间隔
    /// </summary>
    public const int PokersStep = 35;

    /// <summary>
    /// 发牌回退间隔
    /// </summary>
    public const int PokersStepRevert = -1 * PokersStep;

    public const int PokersStepMini = 16;

    public const int PokersMyStep = 60;

    public static Vector3 MiniPokerScaleVec = new Vector3(0.53f, 0.53f, 0.53f);
    public static Vector3 BigPokerScaleVec = new Vector3(0.72f, 0.72f, 0.72f);
    public const float MiniPokerScale = 0.6f;

    /// <summary>
    /// 最大下注按钮数
    /// </summary>
    public const int XiaZhuBtnCountMax = 5;


    /// <summary>
    /// BJackModel.GetTotalPointByUin uses this limit: while a hand's total is above it, an ace
    /// counted as 11 drops to 1.
    /// </summary>
    public const int FullPoint = 21;


    public const int RoomIdBase = 0;


    // 28倍表情乘数
    public const int MagicExpressionMulti28 = 5;

    //21倍表情乘数
    public const int MagicExpressionMulti21 = 10;

    /// <summary>
    /// Result codes for server requests; the value after each name is the code the server sends.
    /// </summary>
    public const int ERET_TOSVR_COIN_NOT_ENOUGH = 601;              //金币不足
    public const int ERET_TOSVR_INVALID_QZ_MULTI = 602;             //抢庄倍数错误
    public const int ERET_TOSVR_ALREADY_QZ = 603;                   //已经抢庄
    public const int ERET_TOSVR_INVALID_XZ_MULTI = 604;             //下注倍数错误
    public const int ERET_TOSVR_ALREADY_XZ = 605;                   //已经下注
    public const int ERET_TOSVR_IN_GENTLE_KICK = 609;               //系统错误，通过 GS 触发踢人
    public const int ERET_TOSVR_AREADY_IN_ROOM = 610;               //已进入房间，重复进入房间时返回
    public const int ERET_TOSVR_TALK_TOO_MUCH = 611;                //发表情太频繁
}
