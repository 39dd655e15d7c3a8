using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    /// <summary>
    /// A collect-exchange answer arrived (CollectExchangeProtocolHandler).
    /// </summary>
    public class CollectExchangeSignal : Signal
    {
    }
}
