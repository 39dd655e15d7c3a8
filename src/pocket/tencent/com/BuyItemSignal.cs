/*
 * Carries the item ID, the renewal-discount flag and the default value, which BuyCommond injects.
 */
using strange.extensions.signal.impl;
using Pocket;


namespace pocket.tencent.com {
    public class BuyItemSignal : Signal<int, bool, string>
    {
    }
}
