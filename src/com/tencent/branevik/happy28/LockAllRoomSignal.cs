/*
 * Declares a StrangeIoC signal that passes one boolean value to its listeners.
 */
using strange.extensions.signal.impl;

namespace com.tencent.branevik.happy28
{
    public class LockAllRoomSignal : Signal<bool>
    {
    }
}
