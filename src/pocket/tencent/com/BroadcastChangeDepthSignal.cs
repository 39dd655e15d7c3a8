/*
 * Signal with a bool payload; BroadcastMediator raises or lowers the broadcast panel depth from
 * it.
 */
namespace pocket.tencent.com
{
    using pocket.tencent.com;
    using strange.extensions.signal.impl;

    public class BroadcastChangeDepthSignal : Signal<bool>
    {
    }
}
