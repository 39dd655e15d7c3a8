using UnityEngine;
using com.tencent.branevik.happy28;
using Pocket;

namespace pocket.tencent.com
{
    /// <summary>
    /// The string is one of the CMD constants below; the object is a quest id as int, a
    /// CTFPlayerResInfo, or the icon GameObject, depending on it.
    /// </summary>
    public class RoundQuestSignal : strange.extensions.signal.impl.Signal<string, object>
    {
        /// <summary>
        /// 为了刷新游戏中的 倒计时中 任务显示 专用 不做动画
        /// </summary>
        public const string CMD_ROUND_TIME_COUNT_QUEST = "CMD_ROUND_TIME_COUNT_QUEST";

        /// <summary>
        /// 为了界面开始时刷新 任务显示 专用 不播放动画
        /// </summary>
        public const string CMD_GAME_START_QUEST = "CMD_GAME_START_QUEST";
        /// <summary>
        /// 获取奖励的消息
        /// </summary>
        public const string CMD_GET_REWARD = "CMD_GET_REWARD";

        /// <summary>
        /// 正式 初始化 幸运轮界面右上方的 任务按钮
        /// </summary>
        public const string CMD_INIT_LUCK_VIEW_QUEST_ICON_BTN = "CMD_INIT_ROUND_QUEST_ICON_BUTTON";
    }
}
