/*
 * Serializes a room response made of a 32-bit result code, a message ID and a nested response
 * message, in that fixed order, using the tsf4g TDR buffer classes. Encode packs the fields into a
 * scratch buffer and puts a four-byte header in front with the total length and CURRVERSION, both
 * in network byte order. Decode strips that header and unpacks the rest. The byte-array overloads
 * of pack, unpack and load check and wrap the array, then call the buffer overloads. Every method
 * handles nMsgID before the nested message and passes its value into each call on it.
 */
using System;
using System.Text;
namespace Pocket {
public class CRspTFRoomProtocol:tsf4g_csharp_interface,frame_encode_decode_interface
{
 /// <summary>
 /// Written and read first, as a four-byte integer; construct resets it to -1.
 /// </summary>
 public  Int32 iResult;
 /// <summary>
 /// Follows iResult on the wire and comes before the nested message. Its value is passed as an
 /// Int64 to every call on stTFRoomRspMsg. construct sets it to 0.
 /// </summary>
 public  Int16 nMsgID;
 public  CTFRoomRspMsg stTFRoomRspMsg;
	/// <summary>
	/// stTFRoomRspMsg has to be created before construct, because construct calls into it.
	/// </summary>
	public CRspTFRoomProtocol()
	{
		stTFRoomRspMsg = new CTFRoomRspMsg();
		construct();
	}
	/// <summary>
	/// cutVer values 1 through 4 are used as given, while 0 or anything above 4 becomes 4. For
	/// example, cutVer 7 packs as version 4, while cutVer 2 stays 2 and reaches the nested message
	/// as 2.
	/// </summary>
	public static readonly UInt32 BASEVERSION = 1;
	public static readonly UInt32 CURRVERSION = 4;
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 		iResult = -1;
 		nMsgID = 0;
		Int64 nTSSize_nMsgID = nMsgID;
 		iRet=stTFRoomRspMsg.construct(nTSSize_nMsgID);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}
	
	/// <summary>
	/// buffer must be at least usedSize bytes long, because nothing here checks it. The header
	/// always carries CURRVERSION, 4, since pack is called with cutVer 0.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer,ref int usedSize)
	{
		int iret = 0;
		byte[] tmpBuf = new byte[32764];
		tsf4g_tdr_csharp.TdrError.ErrorType errorinfo = pack(ref tmpBuf,32764,ref iret,0);
		if(errorinfo == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			// The length field covers header plus body. For example, a 20-byte body gives 24,
			// written as the bytes 0x00 0x18.
			usedSize = iret + 4;
			//包长
			Int16 length = (Int16)usedSize;
			length = System.Net.IPAddress.HostToNetworkOrder(length);
			byte[] tmpLengthBuf = BitConverter.GetBytes(length);
						
			buffer[0] = tmpLengthBuf[0];
			buffer[1] = tmpLengthBuf[1];			
			//协议版本号
			Int16 ver = System.Net.IPAddress.HostToNetworkOrder((Int16)(CURRVERSION));
			byte[] tmpVerBuf = BitConverter.GetBytes(ver);
						
			buffer[2] = tmpVerBuf[0];
			buffer[3] = tmpVerBuf[1];	
			//包体
			for(int i = 4;i < usedSize;++i)
			{
				buffer[i] = tmpBuf[i-4];
			}
		}	
		else
		{	
			usedSize = 0;
		}			
		return errorinfo;
	}
	
	/// <summary>
	/// Header bytes 0 to 3 are discarded without being read. Size 24 unpacks 20 bytes starting at
	/// offset 4, at version 4 because cutVer is 0.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer,int size)
	{
		byte[] tmpBuf = new byte[size];
		for(int i = 4;i < size;++i)
		{
			tmpBuf[i-4] = buffer[i];	
		}	
		int iret = 0;
		tsf4g_tdr_csharp.TdrError.ErrorType errorinfo = unpack(ref tmpBuf,size - 4,ref iret,0);
		return errorinfo;
	}
	/// <summary>
	/// A null or empty array, or a size larger than the array, is rejected before anything is
	/// written. buffer and usedSize are updated only when packing succeeds.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer,int size, ref int usedSize,UInt32 cutVer)
	{
		if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size );
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,UInt32 cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		// With cutVer 0, as Encode and Decode pass it, every field is handled at version 4.
		if ( cutVer == 0 || CURRVERSION < cutVer )
		{
			cutVer = CURRVERSION;		
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
 		// iResult takes four bytes and nMsgID two, so the nested message starts six bytes into the
 		// body.
 		iRet=destBuf.writeInt32(iResult);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
 		iRet=destBuf.writeInt16(nMsgID);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		Int64 nTSSize_nMsgID = nMsgID;
 		iRet=stTFRoomRspMsg.pack(nTSSize_nMsgID,ref destBuf,cutVer);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}
	/// <summary>
	/// usedSize is taken from the read buffer even when unpacking fails part way through.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer,int size, ref int usedSize,UInt32 cutVer)
	{
		if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size );
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,UInt32 cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if ( cutVer == 0 || CURRVERSION < cutVer)
		{
			 cutVer = CURRVERSION;	
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
 		iRet=srcBuf.readInt32(ref iResult);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
 		// Reading nMsgID before the nested message matters, because its new value is what the
 		// nested unpack receives.
 		iRet=srcBuf.readInt16(ref nMsgID);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		Int64 nTSSize_nMsgID = nMsgID;
 		iRet=stTFRoomRspMsg.unpack(nTSSize_nMsgID,ref srcBuf,cutVer);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer,int size, ref int usedSize,UInt32 cutVer)
	{
		if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size );
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}
	/// <summary>
	/// Same order and version clamping as unpack. The difference is that disableEndian is called on
	/// the read buffer first and the nested message uses its load method.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,UInt32 cutVer)
	{
		srcBuf.disableEndian();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if ( cutVer == 0 || CURRVERSION < cutVer)
		{
			 cutVer = CURRVERSION;	
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
 		iRet=srcBuf.readInt32(ref iResult);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
 		iRet=srcBuf.readInt16(ref nMsgID);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		Int64 nTSSize_nMsgID = nMsgID;
 		iRet=stTFRoomRspMsg.load(nTSSize_nMsgID,ref srcBuf,cutVer);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer,int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf,indent,separator);
		buffer = destBuf.getVisualBuf();
		return iRet;
	}
	/// <summary>
	/// Prints iResult, then nMsgID, then a header line for the nested message, then its fields. The
	/// first print error ends the output and is returned.
	/// </summary>
	public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
	    {
		    return iRet;
	    }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMsgID]", "{0:d}", nMsgID);
	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
	    {
		    return iRet;
	    }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTFRoomRspMsg]", true);
	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
	    {
		    return iRet;
	    }
		Int64 nTSSize_nMsgID = nMsgID;
	    // A non-negative indent goes up by one for the nested fields, so indent 2 prints them at
	    // 3. A negative indent is passed through as it is.
	    if (0 > indent)
	    {
		    iRet = stTFRoomRspMsg.visualize(nTSSize_nMsgID,ref destBuf, indent, separator);
	    }
	    else
	    {
	      iRet = stTFRoomRspMsg.visualize(nTSSize_nMsgID,ref destBuf, indent + 1, separator);
	    }
	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
	    {
		    return iRet;
	    }

        return iRet;
    }
 	/// <summary>
 	/// After the size check this always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO from the overload
 	/// below. sizeInfo is never set.
 	/// </summary>
 	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,int size, ref UInt32 sizeInfo)
 	{
		if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer , size );
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf,ref sizeInfo);
		return iRet;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf  srcBuf, ref UInt32 sizeInfo)
 	{ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 
	}
}

}
