/*
 * Signal with no payload; the pay mediator dispatches it after a successful currency purchase.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class UpdateDiamondInfoSignal : Signal
    {

    }
}
