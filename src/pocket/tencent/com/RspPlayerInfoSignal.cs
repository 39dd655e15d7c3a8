/*
 * Strange signal carrying a CRspGetPlayerInfoPara; UserProfileMediator listens and shows
 * successful replies.
 */
using strange.extensions.signal.impl;

using Pocket;

namespace pocket.tencent.com
{
    public class RspPlayerInfoSignal : Signal<CRspGetPlayerInfoPara>
    {
    }
}
