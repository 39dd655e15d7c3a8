namespace LorneDor
{
    /// <summary>
    /// 自定义包类型
    ///  数据内容见对应接口
    /// </summary>
    public enum PACKETTYPE
    {
        /// <summary>
        /// Members after this take implicit values counting up by one, so inserting or reordering a
        /// member renumbers every later packet type. For example, PACKET_CUE_ENERGY_STATUS is
        /// currently 51.
        /// </summary>
        PACKET_INVALID = 0,		 //无效包
        PACKET_TURN_LIMITTIME,		// limit time countdown, service can send it to both players simutaneously
        PACKET_LAST_FREEBALL_POS,		// the last pos of the freeball
        PACKET_TIMEOUT_HINT,	// service can send it to both players simutaneously when the time is to expire
        PACKET_SHOOT,	// shoot ball, only can be send to the shooter to inform the opponent
        PACKET_GAMEEND_RESULT,		// game result, must be sent to both players together
        PACKET_SIMULATION_RESULT,		// shoot simulation result, only can be send to the opponent of the shooter
        PACKET_CUE_AND_MOUSE,        // sync cue and mouse pos
        PACKET_ONESPOT_CLEAR_INVALID,        // 一个球区清空 对方白球无效
        PACKET_VIEWER_GET_FIRST_STATE,       // 获取第一包状态
        PACKET_QUEST_SEND_VIEWER_STATE,      // 请求观众端发第一包
        PACKET_VIEWER_START_GAME,            // 开始观赛
        PACKET_EXCHANGE_CUE,            // 玩家交换球杆信息
        PACKET_LOOSE,            // 离开
        PACKET_START_POCKETBALL_POS,            // 开局球位置信息
        PACKET_OFFLINE_NOTIFY,             //有墙体掉线
        PACKET_OFFLINE_REPLAY,             //墙体断线包
        PACKET_SNOOKER_PREGAMESTATE,             //彩球预开赛信息
        PACKET_SPECIFY_BALL,             //指球打
        PACKET_UPDATE_WATCHER,             //更新观众信息
        PACKET_NOTIFY_GAMERECORD,             //通知游戏对局信息
        PACKET_REQ_GAMERECORD,             //请求查看游戏对局信息
        PACKET_NOTIFY_FARSHOOT,             //下远杆信息
        PACKET_NOTIFY_VIEWER_IDENTITY,            // 通知观战用户身份--兼容老活动
        PACKET_NOTIFY_VIEWER_SNKSCORE,            // 通知观众彩球分数
        PACKET_NOTIFY_REOMMENDJUMPINFO,             //通知游戏服对球的碰撞信息（跳球信息）
        PACKET_NOTIFY_START,          //通知开赛
        PACKET_NOTIFY_START_ANSWER,  	//开赛确认包--兼容老活动
        PACKET_REQ_CHANGE_CUE,	// 玩家请求更换球杆外观,only to cwork for change
        PACKET_NOTIFY_CUE_SETTING,	//更换球杆通知
        PACKET_RSP_CHANGE_CUE,	//更换球杆外观回应包
        PACKET_NOTIFY_CHAT,            // 游戏服聊天
        PACKET_SET_TARGET_POCKET,            // 玩家设置目标球台的球洞
        PACKET_TURN_LIMITTIME_HAPPYTYPE,      //快乐桌的开局信息
        PACKET_SIMULATION_RESULT_HAPPYTYPE,    //快乐桌击球动画信息
        PACKET_BASE_INFO,  //开赛初始化通知包，单挑标记控制包
        PACKET_MATCH_PLAYER_READY, // 通知不上线玩家与历史回放一起之后可以开始游戏
        PACKET_REPLAY_INFO, // 新历史回放数据包
        PACKET_OFFLINE_NOTICE,//墙体掉线通知包
        PACKET_SUBTICKET_FAILED, // PACKET_SUBTICKET_FAILED 投射失败
        PACKET_SHOOT_FAILED, // PACKET_SHOOT_FAILED 击球失败
        PACKET_SIMULATION_TICK, // PACKET_SIMULATION_TICK  仿真帧，检测轨迹
        PACKET_NOTIFY_KICK, // PACKET_NOTIFY_KICK 通知游戏服将玩家踢下线
        PACKET_LAST_INDEXBALL_POS,  // 指定球的位置
        PACKET_HEART_BEAT, // 心跳
        PACKET_PROC_BG_NOTICE, // 处理后台告知
        PACKET_NEW_GAMEEND_RESULT,	// 游戏结束 new for state field
        PACKET_GIVE_UP,            // 认输
        PACKET_GET_ALLIN_STATUS,    //请求ALLIN牌局状态
        PACKET_ALLIN_STATUS,         //牌局状态
        PACKET_ALLIN_ROUND_RESULT,      //round结果
        PACKET_CUE_ENERGY_STATUS,       //获取球杆能量状态包
        /// <summary>
        /// These two are fixed at 100 and 101. The implicit run above must stay below 100, or a
        /// packet type would silently share a value with one of these.
        /// </summary>
        PACKET_RESET_BALL_TOOL = 100, //使用重摆之前的minfo包
        PACKET_RESET_CARD_TOOL = 101,  //道具卡重摆包
        ENUM_PACKETTPYE_NOTIFYCHAT = PACKET_NOTIFY_CHAT, // the name the chat side bar uses
    }
};
