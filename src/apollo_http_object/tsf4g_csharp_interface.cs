/*
 * Extends ApolloTdr's IPackable and IUnpackable with construct, TLV pack and unpack, and two
 * visualize overloads that write text into a String or a TdrVisualBuf at a given indent and
 * separator.
 */
using System;

using apollo_http_object;

using ApolloTdr;

namespace apollo_http_object
{
    public interface tsf4g_csharp_interface : IPackable, IUnpackable
    {
        TdrError.ErrorType construct();
        TdrError.ErrorType packTLV(ref TdrWriteBuf destBuf, bool useVarInt);
        TdrError.ErrorType unpackTLV(ref TdrReadBuf srcBuf,int length, bool useVarInt);
        
        TdrError.ErrorType visualize(ref String buffer,int indent, char separator);
        TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator);
    }
}
