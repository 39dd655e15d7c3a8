/*
 * Declares this namespace's own TLV pack and unpack contract, plus code enums for flow direction,
 * data format, command format, data type and domain.
 */
using apollo_talker;

using ApolloTdr;

namespace apollo_talker
{
    public interface tsf4g_csharp_interface : ApolloTdr.IPackable, ApolloTdr.IUnpackable
    {
        TdrError.ErrorType construct();
        TdrError.ErrorType packTLV(ref TdrWriteBuf destBuf, bool useVarInt);
        TdrError.ErrorType unpackTLV(ref TdrReadBuf srcBuf,int length, bool useVarInt);
    }
    
    /// <summary>
    /// DATA_FLOW_DOWN (8) and DATA_FMT_BIN (16) use separate bits, so OR-ing them gives 24 and
    /// either bit can be masked back out.
    /// </summary>
    public enum DATA_FLOW
    {
        DATA_FLOW_UP =		0,
        DATA_FLOW_DOWN =		8,
    }
    
    public enum DATA_FMT
    {
        DATA_FMT_MSG =		0,
        DATA_FMT_BIN =		16,
    }
    
    public enum CMD_FMT
    {
        CMD_FMT_NIL =		0,
        CMD_FMT_STR =		1,
        CMD_FMT_INT =		2,
    }
    
    public enum DATA_TYPE
    {
        DATA_TYPE_NOTICE =		0,
        DATA_TYPE_REQUEST =		1,
        DATA_TYPE_RESPONSE =		2,
    }
    
    public enum DOMAIN
    {
        DOMAIN_APP =		1,
        DOMAIN_TSS =		255,
    }
}
