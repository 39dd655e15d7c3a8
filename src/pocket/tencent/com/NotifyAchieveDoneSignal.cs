/*
 * Declares a signal that carries a CAchieveFinishNotify payload to its listeners.
 */
namespace pocket.tencent.com
{
    using strange.extensions.signal.impl;
    using Pocket;

    public class NotifyAchieveDoneSignal:Signal<CAchieveFinishNotify>
    {

    }
}
