/*
 * Callback type that receives an ApolloCardResult.
 */
namespace Apollo
{
    public delegate void OnAddWXCardNotifyHandle(ApolloCardResult cardRet);
}
