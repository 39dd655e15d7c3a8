/*
 * Callback type taking a server ID as a ulong.
 */
namespace Apollo
{
    public delegate void RouteChangedEventHandler(ulong serverId);
}
