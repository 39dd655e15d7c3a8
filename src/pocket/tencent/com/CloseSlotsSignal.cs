/*
 * Signal with no payload; SlotsMediator answers it by closing the slots UI through SlotsCtrl.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class CloseSlotsSignal : Signal
    {
    }
}
