using strange.extensions.signal.impl;

namespace com.tencent.branevik.happy28
{
    /// <summary>
    /// The player has gone broke (GetDayLoginRewardHandler); the game views and GoldBrokenMediator
    /// listen and offer the relief.
    /// </summary>
    public class PlayerBrokenSignal : Signal
    {
    }
}
