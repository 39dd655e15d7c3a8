/*
 * Lists four reachability states and two delegate types that each take one. Also declares a
 * service that exposes the current state plus an event of the first delegate type.
 */
namespace Apollo
{
    public enum NetworkState
    {
        NotReachable,
        ReachableViaWWAN,
        ReachableViaWiFi,
        ReachableViaOthers
    }

    public delegate void NetworkStateChanged(NetworkState state);

    public delegate void NetworkStateChangedNotify(NetworkState state);

    public interface IApolloNetworkService : IApolloServiceBase
    {
        event NetworkStateChanged NetworkChangedEvent;

        NetworkState GetNetworkState();
    }
}
