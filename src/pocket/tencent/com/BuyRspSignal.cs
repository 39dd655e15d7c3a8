/*
 * Carries a purchase response to the FastBuyGoldMediator and MarketMediator listeners.
 */
using strange.extensions.signal.impl;
using Pocket;


namespace pocket.tencent.com {
    public class BuyRspSignal : Signal<CRspBuyItem>
    {
    }
}
