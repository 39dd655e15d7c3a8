/*
 * Callback type taking an ApolloResult and a list of ApolloToken.
 */
using System.Collections.Generic;

namespace Apollo
{
    public delegate void RefreshAccessTokenHandler(ApolloResult result, List<ApolloToken> tokenList);
}
