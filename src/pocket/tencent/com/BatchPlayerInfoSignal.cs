/*
 * Strange signal that hands one CRspBatchPlayerInfoPara payload to its listeners on dispatch.
 */
using strange.extensions.signal.impl;

using Pocket;

namespace pocket.tencent.com
{
    public class BatchPlayerInfoSignal : Signal<CRspBatchPlayerInfoPara>
    {
    }
}
