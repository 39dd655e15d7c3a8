/*
 * Signal with a single int payload, with no other members.
 */
namespace pocket.tencent.com
{
    using strange.extensions.signal.impl;

    public class ShowBackpackSignal : Signal<int>
    {
    }
}
