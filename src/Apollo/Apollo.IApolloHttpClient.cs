/*
 * Declares a client that creates a request for a connector, releases it, and exposes Update.
 */
namespace Apollo
{
    public interface IApolloHttpClient
    {
         IApolloHttpRequest CreateRequest(IApolloConnector connector);
         ApolloResult ReleaseRequest(IApolloHttpRequest request);
         void Update();
    }
}
