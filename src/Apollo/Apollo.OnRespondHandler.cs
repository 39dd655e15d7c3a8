/*
 * Callback type taking an HTTP response together with an ApolloResult.
 */
namespace Apollo
{
    public delegate void OnRespondHandler(IApolloHttpResponse rsp, ApolloResult rst);
}
