/*
 * A strange signal with no arguments, declared in its own namespace and therefore a separate type
 * from the pocket context's StartSignal.
 */
using strange.extensions.signal.impl;

namespace startup.te.se.com
{
    public class StartSignal : Signal
    {
        public StartSignal()
        {
        }
    }
}
