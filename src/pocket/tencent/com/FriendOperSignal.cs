/*
 * Signal that carries a FollowOperType and a long to its listeners.
 */
using Pocket;

namespace pocket.tencent.com
{
    public class FriendOperSignal : strange.extensions.signal.impl.Signal<FollowOperType,long>
    {

    }
}
