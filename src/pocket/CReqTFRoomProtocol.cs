/*
 * Serializes a room request made of a platform ID, a message ID and a nested request message, in a
 * fixed field order, using the tsf4g TDR buffer classes. Encode packs the fields into a scratch
 * buffer with pack, then puts a four-byte header in front holding the total length and
 * CURRVERSION, both in network byte order. Decode drops that header and hands the rest to unpack.
 * The byte-array overloads of pack, unpack and load check and wrap the array, then call the buffer
 * overloads. Every method handles nMsgID before the nested message and passes its value into each
 * call on it, so the two must stay in that order.
 */
using System;
using System.Text;
namespace Pocket {
public class CReqTFRoomProtocol:tsf4g_csharp_interface,frame_encode_decode_interface
{
 /// <summary>
 /// Written and read first, as a two-byte integer; construct resets it to 0.
 /// </summary>
 public  Int16 nPlatID;
 /// <summary>
 /// Handled second, before the nested message. Its value is passed as an Int64 to every construct,
 /// pack, unpack, load and visualize call on stTFRoomReqMsg. construct sets it to -1.
 /// </summary>
 public  Int16 nMsgID;
 public  CTFRoomReqMsg stTFRoomReqMsg;
	/// <summary>
	/// Eleven consecutive values, 100 through 110.
	/// </summary>
	public enum REQTFROOMMSG
	{
		MSGID_100 = 100,
		MSGID_101 = 101,
		MSGID_102 = 102,
		MSGID_103 = 103,
		MSGID_104 = 104,
		MSGID_105 = 105,
		MSGID_106 = 106,
		MSGID_107 = 107,
		MSGID_108 = 108,
		MSGID_109 = 109,
		MSGID_110 = 110,
	}
	/// <summary>
	/// The nested message has to exist before construct runs, because construct calls its construct
	/// method and would otherwise hit a null reference.
	/// </summary>
	public CReqTFRoomProtocol()
	{
		stTFRoomReqMsg = new CTFRoomReqMsg();
		construct();
	}
	/// <summary>
	/// Both versions are 1, so every cutVer given to pack, unpack or load resolves to 1: both 0 and
	/// any value above 1 are replaced by CURRVERSION.
	/// </summary>
	public static readonly UInt32 BASEVERSION = 1;
	public static readonly UInt32 CURRVERSION = 1;
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 		nPlatID = 0;
 		nMsgID = -1;
		Int64 nTSSize_nMsgID = nMsgID;
 		iRet=stTFRoomReqMsg.construct(nTSSize_nMsgID);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}
	
	/// <summary>
	/// The caller's buffer must hold usedSize bytes, because nothing checks its length before
	/// writing. On failure usedSize is 0 and buffer is not written.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer,ref int usedSize)
	{
		int iret = 0;
		byte[] tmpBuf = new byte[32764];
		tsf4g_tdr_csharp.TdrError.ErrorType errorinfo = pack(ref tmpBuf,32764,ref iret,0);
		if(errorinfo == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			// usedSize counts the four header bytes as well as the body. For example, a 10-byte
			// body gives usedSize 14, which is sent as the bytes 0x00 0x0E.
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
	/// The four header bytes are skipped without checking the length or version they carry. Only
	/// size - 4 bytes from offset 4 are unpacked, so size 14 unpacks 10 bytes.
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
	/// written. On success buffer is replaced by the write buffer's begin pointer and usedSize
	/// receives the bytes written; on failure neither is changed.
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
		// cutVer 0 means the current version, and a request above CURRVERSION is lowered to it.
		// The resulting value is passed on to the nested message.
		if ( cutVer == 0 || CURRVERSION < cutVer )
		{
			cutVer = CURRVERSION;		
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
 		// The wire order is nPlatID, then nMsgID, then the nested message; unpack and load read
 		// the fields back in the same order.
 		iRet=destBuf.writeInt16(nPlatID);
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
 		iRet=stTFRoomReqMsg.pack(nTSSize_nMsgID,ref destBuf,cutVer);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}
	/// <summary>
	/// usedSize is taken from the read buffer whether or not unpacking succeeded.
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
 		iRet=srcBuf.readInt16(ref nPlatID);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
 		// nMsgID has to be read before the nested message, because the nested unpack receives the
 		// value just read.
 		iRet=srcBuf.readInt16(ref nMsgID);
		if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		Int64 nTSSize_nMsgID = nMsgID;
 		iRet=stTFRoomReqMsg.unpack(nTSSize_nMsgID,ref srcBuf,cutVer);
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
	/// Uses the same field order and version handling as unpack. The difference is that
	/// disableEndian is called on the read buffer first and the nested message is read with its
	/// load method.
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
 		iRet=srcBuf.readInt16(ref nPlatID);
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
 		iRet=stTFRoomReqMsg.load(nTSSize_nMsgID,ref srcBuf,cutVer);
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
	/// Prints nPlatID, then nMsgID, then a header line for the nested message, then the nested
	/// message's own fields. Any print error stops the output at that point.
	/// </summary>
	public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlatID]", "{0:d}", nPlatID);
	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
	    {
		    return iRet;
	    }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMsgID]", "{0:d}", nMsgID);
	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
	    {
		    return iRet;
	    }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTFRoomReqMsg]", true);
	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
	    {
		    return iRet;
	    }
		Int64 nTSSize_nMsgID = nMsgID;
	    // A non-negative indent is raised by one for the nested fields, so indent 0 prints them at
	    // 1. A negative indent is passed on unchanged.
	    if (0 > indent)
	    {
		    iRet = stTFRoomReqMsg.visualize(nTSSize_nMsgID,ref destBuf, indent, separator);
	    }
	    else
	    {
	      iRet = stTFRoomReqMsg.visualize(nTSSize_nMsgID,ref destBuf, indent + 1, separator);
	    }
	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
	    {
		    return iRet;
	    }

        return iRet;
    }
 	/// <summary>
 	/// Once the size check passes, this always returns the overload's
 	/// TDR_ERR_HAVE_NOT_SET_SIZEINFO. sizeInfo is never assigned.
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
