/*
 * Callback type that receives an ApolloShareResult.
 */
namespace Apollo
{
    public delegate void OnApolloShareEvenHandle(ApolloShareResult shareResponseInfo);
}
