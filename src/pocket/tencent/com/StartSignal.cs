/*
 * A strange signal with no arguments. The context dispatches it once at startup, and the Once()
 * mapping runs StartCommand.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class StartSignal : Signal
    {
        public StartSignal()
        {
        }
    }
}
