/*
 * Strange signal passing a single int to its listeners when dispatched.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class UICloseSignal : Signal<int>
    {
    }
}
