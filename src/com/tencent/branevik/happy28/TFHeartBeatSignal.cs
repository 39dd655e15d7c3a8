using strange.extensions.signal.impl;

namespace com.tencent.branevik.happy28
{
    /// <summary>
    /// A Luck25 room heartbeat came back (TFRoomProtocolHandler); carries the ping.
    /// </summary>
    public class TFHeartBeatSignal : Signal<int>
    {
    }
}
