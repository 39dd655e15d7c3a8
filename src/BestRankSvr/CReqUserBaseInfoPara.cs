/*
 * Carries a request for basic info on a list of players and turns it into bytes and back through
 * the TDR buffer classes. Encode packs the fields through pack, then puts a 4-byte header in
 * front: the body length and the version, both in network byte order. Decode drops those 4 bytes
 * and hands the rest to unpack. Each byte-array overload of pack, unpack and load wraps the array
 * in a TdrWriteBuf or TdrReadBuf and calls the buffer overload. That overload handles the fields
 * in one order: transparent length, its bytes, the uin count, then 200 uins.
 */
namespace BestRankSvr
{
	using System;
	using System.Net;
	using System.Text;

	using tsf4g_tdr_csharp;
	/*
	 ** 获取指定玩家列表的基本信息请求
	 */	
	public class CReqUserBaseInfoPara : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		/// <summary>
		/// Allocates the fixed 32-byte transparent array and the 200-entry uin array up front,
		/// because unpack and load write into these arrays by index and never allocate them.
		/// </summary>
		public CReqUserBaseInfoPara ()
		{
			szTransparent = new byte[(int)32];
			UinList = new uint[(int)200];
			construct();
		}

	/// <summary>
	/// Both versions are 1, so the cutVer clamping in pack, unpack and load turns every input, 0
	/// included, into 1.
	/// </summary>
	public static  readonly UInt32 BASEVERSION =			1;
	public static  readonly UInt32 CURRVERSION =			1;
	
	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		return ret;
	}

	public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
	{
		int ret = 0;
		// Packs into a scratch array first, because the first four bytes of the caller's buffer
		// are kept for the header and the body is copied in after them.
		byte[] mybuffer = new byte[32764];
		TdrError.ErrorType iRet = pack(ref mybuffer, 32764, ref ret, 0);
		if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{			
			//设置包体长度 = ret + FRONTENDHEAD_SIZE - FRONTENDBODYLEN_SIZE
			usedSize = (int)(ret + 4);

			// Example: with bTransparentLen 0, pack writes 1 + 4 + 200*4 = 805 bytes, so usedSize
			// is 809 and the first two header bytes are 0x03 0x29.
			Int16 iBodyLen = (Int16)usedSize;
			
			iBodyLen = IPAddress.HostToNetworkOrder(iBodyLen);
			byte[] headbuf = BitConverter.GetBytes(iBodyLen);
			for(int i = 0 ; i < 2 ; i++)
			{
				buffer[i] = headbuf[i];
			}
			
			Int16 iVersion = (Int16)CURRVERSION; 	

			iVersion = IPAddress.HostToNetworkOrder(iVersion);
			byte[] verbuf = BitConverter.GetBytes(iVersion);
			for(int i = 2 ; i < 4 ; i++)
			{
				buffer[i] = verbuf[i - 2];
			}

			// The caller's buffer must hold at least usedSize bytes, or this copy indexes past its
			// end and throws.
			for(int i = 4 ; i < usedSize ; i++)
			{
				buffer[i] = mybuffer[i - 4];
			}
		}
		else
		{
			// On a pack failure nothing is copied into the caller's buffer and usedSize reports 0.
			usedSize = 0;
		}
		return iRet;
	}

	public TdrError.ErrorType Decode(ref byte[] buffer, int size)
	{
		// Skips the 4-byte header without reading it, so the length and version it carries are not
		// checked, and unpack gets only the size - 4 bytes that follow.
		byte[] resBuf = new byte[size];
		for(int i = 4 ; i < size ; i++)
		{
			resBuf[i - 4] = buffer[i];
		}
		
		int usedSize = 0;
		TdrError.ErrorType iRet = unpack(ref resBuf, size - 4, ref usedSize, 0);
		return iRet;
	}
	
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{
			// Only on success are buffer and usedSize updated; on failure usedSize keeps the value
			// the caller passed in.
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		
		return iRet;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		 	return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The length byte is written first and only then checked against the 32-byte array; a
		// length over 32 returns TDR_ERR_REFER_SURPASS_COUNT.
		ret = destBuf.writeUInt8( bTransparentLen);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if (32 < bTransparentLen)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for(int i0 = 0; i0 < bTransparentLen; i0++)
		{	
			ret = destBuf.writeUInt8( szTransparent[i0] );
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		ret = destBuf.writeInt32( iUinNum);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// All 200 uins are written whatever iUinNum holds, so this part of the body is 800 bytes
		// and entries past the count go out as the array holds them.
		for(int i0 = 0; i0 < 200; i0++)
		{	
			ret = destBuf.writeUInt32( UinList[i0] );
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}	
		return ret;
	}

	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		// usedSize is set even when unpack fails, showing where reading stopped.
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		 	return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readUInt8( ref  bTransparentLen);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// Checked before the loop, so a length over 32 cannot index past szTransparent.
		if (32 < bTransparentLen)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for(int i0 = 0; i0 < bTransparentLen; i0++)
		{	
			ret = srcBuf.readUInt8( ref szTransparent[i0] );
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		ret = srcBuf.readInt32( ref  iUinNum);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		for(int i0 = 0; i0 < 200; i0++)
		{	
			ret = srcBuf.readUInt32( ref UinList[i0] );
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
	
		return ret;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		// Reads with byte-order conversion turned off, unlike unpack, and reads all 32 transparent
		// bytes whatever bTransparentLen says, so it expects that fixed-width layout.
		srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		 	return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readUInt8( ref  bTransparentLen);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
		{
			return ret;
		}
		for(int i0 = 0; i0 < 32; i0++)
		{	
			ret = srcBuf.readUInt8( ref szTransparent[i0] );
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		ret = srcBuf.readInt32( ref  iUinNum);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		for(int i0 = 0; i0 < 200; i0++)
		{	
			ret = srcBuf.readUInt32( ref UinList[i0] );
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		
		return ret;
	}

	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf visualBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);
		buffer = visualBuf.getVisualBuf();

		return iRet;
	}

	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTransparentLen]", "{0:d}", bTransparentLen);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if (32 < bTransparentLen)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Prints only the first bTransparentLen bytes, as pack writes them, while the uin list
		// below prints all 200 entries.
		ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransparent]", bTransparentLen);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		for(int i0 = 0; i0 < bTransparentLen; i0++)
		{	
			ret = destBuf.sprintf("{0:d}", szTransparent[i0]);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
                return ret;
			}
		}
		ret = destBuf.sprintf("{0}", separator);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
     		return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUinNum]", "{0:d}", iUinNum);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[UinList]", 200);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		for(int i0 = 0; i0 < 200; i0++)
		{	
			ret = destBuf.sprintf("{0:d}", UinList[i0]);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
                return ret;
			}
		}
		ret = destBuf.sprintf("{0}", separator);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
     		return ret;
		}
		return ret;
	}
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
		return iRet;
	}
	
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO every time without reading srcBuf; the byte-array
		// overload reaches this once its buffer check passes.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

		/// <summary>
		/// Number of bytes in szTransparent that are used; pack, unpack and visualize reject values
		/// over 32.
		/// </summary>
		public	byte	bTransparentLen;
		public	byte[]	 szTransparent;
		/// <summary>
		/// Count sent with UinList; the code here sends and receives it but never uses it to limit
		/// how many uins are handled.
		/// </summary>
		public	Int32	iUinNum;
		public	UInt32[]	 UinList;
	}
	
}
