/*
 * Callback type taking the ApolloResult of a reconnect.
 */
namespace Apollo
{
    public delegate void ReconnectEventHandler(ApolloResult result);
}
