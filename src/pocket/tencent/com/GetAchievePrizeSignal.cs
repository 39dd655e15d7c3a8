/*
 * Declares a signal that carries a CRspGetAchievePrize payload to its listeners.
 */
namespace pocket.tencent.com
{
    using strange.extensions.signal.impl;
    using Pocket;

    public class GetAchievePrizeSignal : Signal<CRspGetAchievePrize>
    {

    }
}
