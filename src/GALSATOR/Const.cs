using UnityEngine;

namespace GALSATOR
{
    /// <summary>
    /// 常量引用静态类
    /// </summary>
    public class Const
    {
        //========================[LobbyConst.h]=======================
        /// <summary>
        /// 消息窗口的按钮，单击OK
        /// </summary>
        public const int TYPE_MIS_BTN_OK = 1;
        /// <summary>
        /// 消息窗口的按钮，单击GO_BACK
        /// </summary>
        public const int TYPE_MIS_BTN_GO_BACK = 2;
        /// <summary>
        /// 消息窗口的按钮，单击GIVE_UP
        /// </summary>
        public const int TYPE_MIS_BTN_GIVE_UP = 4;
        /// <summary>
        /// 消息窗口的按钮，单击ACCEPT
        /// </summary>
        public const int TYPE_MIS_BTN_ACCEPT = 8;
        /// <summary>
        /// 消息窗口的按钮，单击I_SEE
        /// </summary>
        public const int TYPE_MIS_BTN_I_SEE = 16;
        /// <summary>
        /// 消息窗口的按钮，单击MORE
        /// </summary>
        public const int TYPE_MIS_BTN_MORE = 32;
        /// <summary>
        /// 消息窗口的按钮，单击LIST
        /// </summary>
        public const int TYPE_MIS_BTN_LIST = 64;
        /// <summary>
        /// 消息窗口的按钮，单击SUBMIT
        /// </summary>
        public const int TYPE_MIS_BTN_SUBMIT = 128;
        /// <summary>
        /// 任务奖励上方
        /// </summary>
        public const int DLG_CHOOSE_TOP = 64;
        /// <summary>
        /// 任务奖励中融
        /// </summary>
        public const int DLG_CHOOSE_MIDDLE = 128;
        /// <summary>
        /// 任务奖励下方
        /// </summary>
        public const int DLG_CHOOSE_REMARK = 128;
        /// <summary>
        /// 任务基本信息
        /// </summary>
        public const int DLG_CHOOSE_INSTRUC = 32;
        /// <summary>
        /// 任务详细说明
        /// </summary>
        public const int DLG_CHOOSE_CONTEXT = 64;
        /// <summary>
        /// 放弃按钮
        /// </summary>
        public const int DLG_CHOOSE_GIVEUP = 128;
        /// <summary>
        /// 领取奖励按钮
        /// </summary>
        public const int DLG_CHOOSE_CATCH = 128;
        /// <summary>
        /// NPC msg最大长度
        /// </summary>
        public const int MAX_NPC_MSG = 512;
        /// <summary>
        /// 任务显示牌的最大长度
        /// </summary>
        public const int MAX_NUMBER_CARDS = 25;
        /// <summary>
        /// item prize的最大长度
        /// </summary>

        public const int MAX_ITEM_NUMBER_EX = 16;
        /// <summary>
        /// 任务显示牌说明
        /// </summary>
        public const int MAX_TIP_LEN = 128;
        /// <summary>
        /// 玩家的昵称的长度
        /// </summary>
        public const int MAX_NAME_LEN = 20;
        /// <summary>
        /// 罗马广播
        /// </summary>
        public const int MAX_AFFICHE_LEN = 128;
        /// <summary>
        /// 聊天MSG的最大长度
        /// </summary>
        public const int MAX_MSG_LEN = 1024;
        /// <summary>
        /// 任务栏里面显示的最大任务数量
        /// </summary>
        public const int MAX_MISSION_NUMBER = 14;
        /// <summary>
        /// 场景名的长度
        /// </summary>
        public const int SCENE_NAME_SIZE = 64;
        /// <summary>
        /// Scene count, with no summary of its own.
        /// </summary>
        public const int SCENE_COUNT = 8;
        /// <summary>
        /// 下载文件连接的长度
        /// </summary>
        public const int DOWNLOAD_URL_LEN = 256;
        //========================[HlddzConst.h]=======================

        /// <summary>
        /// 状态机状态：游戏中状态
        /// </summary>
        public const int gsPlaying_Hlddz = 4;
        /// <summary>
        /// 桌子上最大玩家数
        /// </summary>
        public const int MAX_PLAYER_NUMBER = 2;
        /// <summary>
        /// Longest path length, with no summary of its own.
        /// </summary>
        public const int MAX_PATH = 260;
        /// <summary>
        /// 界面上无效椅子ID
        /// </summary>
        public const int INVALID_VIEW_CHAIR_ID = -1;
        /// <summary>
        /// 界面上ViewChair ID，以下2个ID由每加减1得来。
        /// </summary>
        public const int VIEWCHAIR_MYSELT = 0;//自己
        /// <summary>
        /// 界面上ViewChair 右侧对家 ID
        /// </summary>
        public const int VIEWCHAIR_RIGHT = 2;//右家
        /// <summary>
        /// 界面上ViewChair 左侧对家 ID
        /// </summary>
        public const int VIEWCHAIR_LEFT = 1;//左家
        /// <summary>
        /// 无效场景ID
        /// </summary>
        public const int INVALID_SCENE_ID = -1;
        /// <summary>
        /// 最大牌个数
        /// </summary>
        public const int MAX_CARDS_LEN = 54;
    }
}
