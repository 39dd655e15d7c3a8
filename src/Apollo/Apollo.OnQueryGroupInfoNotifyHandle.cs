/*
 * Callback type that receives an ApolloGroupResult.
 */
namespace Apollo
{
    public delegate void OnQueryGroupInfoNotifyHandle(ApolloGroupResult groupRet);
}
