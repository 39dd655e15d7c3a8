namespace pocket.tencent.com
{
    using pocket.tencent.com;
    using strange.extensions.signal.impl;

    /// <summary>
    /// Strange signal: true shows the ticker, false pauses it.
    /// </summary>
    public class BroadcastSwitchUISignal : Signal<bool>
    {
    }
}
