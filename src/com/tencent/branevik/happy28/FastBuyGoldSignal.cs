/*
 * Carries an int ID and a callback, the types FastBuyGoldCommond injects.
 */
using strange.extensions.signal.impl;

namespace com.tencent.branevik.happy28
{
    public class FastBuyGoldSignal : Signal<int, OnBuyGoldCallback>
    {
    }
}
