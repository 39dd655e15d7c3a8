/*
 * Strange signal whose dispatch passes a uint and an int to each listener.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class LvUpSignal : Signal<uint, int>
    {
    }
}
