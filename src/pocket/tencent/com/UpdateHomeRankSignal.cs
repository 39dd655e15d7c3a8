/*
 * Signal carrying a ListType and an int.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{ 
    public class UpdateHomeRankSignal : Signal <ListType, int>
    { }
}
