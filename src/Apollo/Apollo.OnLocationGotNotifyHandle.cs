/*
 * Callback type taking an ApolloLocation, in a parameter named aRelation.
 */
namespace Apollo
{
    public delegate void OnLocationGotNotifyHandle(ApolloLocation aRelation);
}
