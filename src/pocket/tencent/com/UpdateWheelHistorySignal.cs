/*
 * Strange signal passing an array of CWheelSvrHistoryRoundInfo records to listeners.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class UpdateWheelHistorySignal : Signal<Pocket.CWheelSvrHistoryRoundInfo[]>
    {
    }
}
