/*
 * Strange signal whose dispatch passes an int, a ulong and an int to listeners.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class HeartbeatSignal : Signal<int, ulong, int>
    {
    }
}
