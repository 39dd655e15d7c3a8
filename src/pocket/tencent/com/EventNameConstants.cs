/*
 * Defines a shared event name so that senders and listeners match on the same string.
 */
namespace pocket.tencent.com
{
    /// <summary>
    /// 支持多处控件同监听统一事件名消息，如刷新体力阻塞条在多个界面出现
    /// 各个界面界面对应的控件取对象会找，且能监听相同名字的消息并执行
    /// </summary>
    public class EventNameConstants
    {
        public const string MSG_FRAMEWORK_GET_SCENEID_ONLINE = "Msg_FrameWork_GetSceneIDOnline";
    }
}
