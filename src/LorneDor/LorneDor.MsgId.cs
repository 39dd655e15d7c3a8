/*
 * Numbers the game messages, one cue energy status, and the status and operation codes of the
 * per-game end query. It also numbers the message selectors, whose values are copied from
 * GAMEMSGID so a selector and its message share a number. Message IDs count up by one from anchors
 * at 32, 48 and 64. C# accepts duplicate enum values without error, so inserting a member shifts
 * every later ID in its block and can collide with the next anchor.
 */
namespace LorneDor
{
    public enum GAMEMSGID
    {
        /// <summary>
        /// The first block runs from 32 to 41, ending at GAME_MESSAGE_CONFIG, and leaves 42 to 47
        /// unused.
        /// </summary>
        GAME_START = 32,
        GAME_MESSAGE_NORMAL,
        GAME_MESSAGE_TO,
        GAME_MESSAGE_RESULT,
        GAME_MESSAGE_TIME,
        GAME_MESSAGE_TURN,
        GAME_END,
        GAME_MESSAGE_CHAT,
        GAME_MESSAGE_GAMETYPE,
        GAME_MESSAGE_CONFIG,
        /// <summary>
        /// In the second block GAME_DISMISS is 49 and NOTIFY_REQUEST_REJECT_REASON is 57. A seventh
        /// added member would reach 64 and share GAME_NOTIFY_EXIT's value.
        /// </summary>
        GAME_MESSAGE_CHAT_PRIVATE_DENIED = 48,
        GAME_DISMISS,					// 游戏解散
        GAME_GUEST_FULL,				// 会话人数达到上限，禁止观看该游戏
        GAME_USER_OFFLINE,				// 观看的玩家掉线了，该游戏无法观看

        /// <summary>
        /// Value 52, which enGameMessageRequestExit also carries.
        /// </summary>
        GAME_REQUEST_EXIT,				// 程序发送请求退出游戏
        NOTIFY_EXIT_REQUEST_EXIST,		// 通知客户端已经有退出游戏请求了，请展示UI供玩家选择
        NOTIFY_EXIT_REQUEST,			// 对方请求退出游戏，通知客户端对方请求退出

        REQUEST_EXIT_NOT_AGREE,			// 收到请求退出的玩家拒绝退出
        REQUEST_EXIT_AGREE,				// 收到请求退出的玩家同意用户退出
        NOTIFY_REQUEST_REJECT_REASON,	// 服务器通知拒绝退出的原因

        /// <summary>
        /// No anchor follows, so each later ID is 64 plus its position: GAME_DATA_ERROR is 66 and
        /// GAME_NO_CUE_ENERGY is 82.
        /// </summary>
        GAME_NOTIFY_EXIT = 64,			// 对手长时间没反应，通知用户可以直接退出应用
        NOTIFY_EXIT_REQUEST_TOO_MANY,	// 退出请求次数太多，请示取消比赛
        GAME_DATA_ERROR,				// 游戏客户端OnApplicationPause，逻辑数据错误，退出游戏

        GAME_MESSAGE_VIEW_CONFIG,       // 游戏配置给观众（GS->C，PB数据）
        GAME_TOVIEWER_GAME_START,       // 通知观众游戏开始

        GAME_OFFLINE_EXIT,              // 用户离线退出（从GS向C发送，PB数据）
        GAME_NOTIFY_LUXURYVIP_INFO,     // 通知tgw和GS用户是否是豪华书VIP用户(消息体内容：0)

        GAME_DATA_ERROR_SINGLEPOLO,     // 客户端报告自己出现数据问题，游戏结束，以平局处理

        GAME_MSG_COMMLOGIC,		        // 游戏逻辑数据，一般直接转发

        GAME_MSG_CHANGE_CUE,            // 桌球切杆消息(此消息只在GS和Tgw之间使用，Tgw原样转发给客户的GAME_MESSAGE_NORMAL消息)
        NOTIFY_CUE_SETTING,             // 后台通知下一个玩家默认球杆类型

        GAME_NOTIFY_BUYCUE_FLAG,        // 通知玩家桌球当前房间购买球杆开关（房间可购买状态发生变化之后，向房内玩家发送）
                                        // Tgw 向 Gs  发送  消息体： N(1byte)*uin(8byte) , 球杆开启状态为1 ，关闭状态为0（参见CUE_STATE的枚举）
                                        // Gs  向 Tgw 发送	此消息体总长度为5byte 消息体内容为 CUE_STATE中的枚举值，表示当前是开启状态还是关闭状态
                                        // Tgw 向 客户端发送   消息体：N(1byte)*uin(8byte), 第一个字节为购买球杆的开关（参见CUE_STATE枚举）,后边跟着每个玩家的球杆信息(参见NotifyCueStateData)

        ENABLE_CUE_FLAG,                // 发给GS，告诉GS，该对局是否允许

        /// <summary>
        /// Value 77, one past ENABLE_CUE_FLAG at 76.
        /// </summary>
        GAME_MSG_UPDATE_PLAYER_DATA,    // 更新收益数据

        GAME_INVALID_ROUND,             // 通知GS/客户端 为无效房间

        /// <summary>
        /// REQ_AI_SIMULATION is 79, RSP_AI_SIMULATION 80 and NOTIFY_AI_SIMULATION 81.
        /// </summary>
        REQ_AI_SIMULATION,              // 客户端请求AI模拟击球
        RSP_AI_SIMULATION,              // 服务器把GAME_MSG_CHANGE_CUE转成这个消息发给客户端(由于估值的原因，额外带了一个uint32的估值，并且NotifyPP的长度应该为cb[52]的长度)
        NOTIFY_AI_SIMULATION,           // 服务器把REQ_AI_SIMULATION 转成这个消息，对CurrentPlayer广播(带zombie参数进行墓碑功能)

        /// <summary>
        /// The last ID, 82.
        /// </summary>
        GAME_NO_CUE_ENERGY,             // 通知客户球杆没能量
    }

    /// <summary>
    /// Its only member is 1, so a default-initialized value of this type is 0, which has no name.
    /// </summary>
    public enum CUE_ENERGY_STATUS
    {
        CUE_ENERGY_STATUS_NO_ENERGY = 1, // 没能量

    }

    
    /// <summary>
    /// 每局游戏是否结束查询请求
    /// </summary>
    public enum ALLIN_GAME_STATUS
    {
        /// <summary>
        /// Status codes 0 to 3, with NONE as the default 0.
        /// </summary>
        ALLIN_GAME_STATUS_NONE = 0x00,
        ALLIN_GAME_STATUS_WAIT = 0x01,
        ALLIN_GAME_STATUS_PLAYING = 0x02,
        ALLIN_GAME_STATUS_OVER = 0x03,
    }

    /// <summary>
    /// 游戏结束具体操作类型
    /// </summary>
    public enum ALLIN_GAME_STATUS_OPER
    {
        /// <summary>
        /// ONLY_GET_STATUS is 0, the default, and LAST_RD_RESULT is 1.
        /// </summary>
        ALLIN_GAME_OPER_ONLY_GET_STATUS = 0x00,
        ALLIN_GAME_OPER_LAST_RD_RESULT = 0x01,
    }

    /// <summary>
    /// Union selectors of CGameMsgPara: the GAMEMSGID of the game message each member carries.
    /// </summary>
    public enum Clt_GameLogicSelector
    {
        /// <summary>
        /// Selector values equal the message IDs, so a cast either way keeps the number;
        /// enGameMessageStart is 32. Only 17 IDs have selectors, so casting GAME_MESSAGE_TO (34)
        /// gives an unnamed value.
        /// </summary>
        enGameMessageStart = GAMEMSGID.GAME_START,
        enGameLogicSubMsg = GAMEMSGID.GAME_MESSAGE_NORMAL,
        enGameMessageResult = GAMEMSGID.GAME_MESSAGE_RESULT,
        enGameMessageChat = GAMEMSGID.GAME_MESSAGE_CHAT,
        enGameMessageConfig = GAMEMSGID.GAME_MESSAGE_CONFIG,
        /// <summary>
        /// 48, from the second anchor.
        /// </summary>
        enGameMessageChatPrivateDenied = GAMEMSGID.GAME_MESSAGE_CHAT_PRIVATE_DENIED,
        enGameMessageRequestExit = GAMEMSGID.GAME_REQUEST_EXIT,
        enNotifyExitRequest = GAMEMSGID.NOTIFY_EXIT_REQUEST,
        enGameMessageExitNotAgree = GAMEMSGID.REQUEST_EXIT_NOT_AGREE,
        enGameMessageExitAgree = GAMEMSGID.REQUEST_EXIT_AGREE,
        enGameMessageOfflineExit = GAMEMSGID.GAME_OFFLINE_EXIT,
        enGameMessageNotifyLuxuryInfo = GAMEMSGID.GAME_NOTIFY_LUXURYVIP_INFO,
        /// <summary>
        /// These selectors take third-block values: 72, 75, 77, 79 and 80. Any insertion above
        /// GAME_MSG_COMMLOGIC in GAMEMSGID moves them as well.
        /// </summary>
        enGameMessageCommLogic = GAMEMSGID.GAME_MSG_COMMLOGIC,
        enGameMessageBuyCueFlag = GAMEMSGID.GAME_NOTIFY_BUYCUE_FLAG,
        enNotifyDataChange = GAMEMSGID.GAME_MSG_UPDATE_PLAYER_DATA,
        enReqAISimulationPara = GAMEMSGID.REQ_AI_SIMULATION,
        enRspAISimulationPara = GAMEMSGID.RSP_AI_SIMULATION,
    }
}
