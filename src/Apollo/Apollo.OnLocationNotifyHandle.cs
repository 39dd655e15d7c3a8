/*
 * Callback type taking an ApolloRelation, in a parameter named aRelation.
 */
namespace Apollo
{
    public delegate void OnLocationNotifyHandle(ApolloRelation aRelation);
}
