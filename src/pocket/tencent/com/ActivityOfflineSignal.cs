/*
 * Declares a signal type that dispatches a single int argument.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class ActivityOfflineSignal : Signal<int> { }

}
