/*
 * Callback type that receives the pay response as an ApolloBufferBase.
 */
namespace Apollo
{
	public delegate void OnApolloPaySvrEvenHandle(ApolloBufferBase payResponseInfo);
}
