/*
 * Serializes a two-level command and a variable-length block of extra bytes to and from the TDR
 * binary format. Encode packs the fields into a 32764-byte scratch array through pack, then writes
 * a 4-byte header in front: the total length, then CURRVERSION, both big-endian. Decode skips
 * those 4 header bytes and hands the rest to unpack. pack and unpack bound the extra bytes by
 * nSpecInfoLen. load calls disableEndian on the reader and then always reads the full 4096-byte
 * array. visualize renders the same fields as text, and getSizeInfo only ever returns an error
 * code.
 */
using System;
using tsf4g_tdr_csharp;


using System.Text;
namespace AppStatus
{
public class CNotifyClientExeCommond : tsf4g_csharp_interface, frame_encode_decode_interface
{
	/// <summary>
	/// Both version bounds are 1, so pack, unpack and load normalize every cutVer to 1: 0 becomes
	/// 1, and 5 also becomes 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;


	/// <summary>
	/// szSpecInfo is allocated at its full 4096-byte capacity before construct sets defaults, so
	/// pack and unpack can index up to nSpecInfoLen-1 without resizing.
	/// </summary>
	public CNotifyClientExeCommond(){
	szSpecInfo = new byte[ 4096];
	construct();
	}
	public System.Int32 iFirstLvlCmd;	/* 一级命令字*/
	public System.Int32 iSecLvlCmd;	/* 二级命令字, 跟着一级走*/
	public System.Int16 nSpecInfoLen;	/* 额外信息长度*/
	public byte[] szSpecInfo;	/* 额外信息*/
	/// <summary>
	/// nSpecInfoLen defaults to 1, so a fresh object packs a single zero byte of szSpecInfo;
	/// szSpecInfo itself is not cleared, so calling construct on a used object keeps its old extra
	/// bytes.
	/// </summary>
	public TdrError.ErrorType construct()
	{
	    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		iFirstLvlCmd = (System.Int32)(0);
		iSecLvlCmd = (System.Int32)(0);
		nSpecInfoLen = (System.Int16)(1);
		return iRet;
	}
        /// <summary>
        /// The caller's buffer must already hold at least usedSize bytes. With nSpecInfoLen 1, pack
        /// uses 4+4+2+1 = 11 bytes, so usedSize becomes 15 and the header bytes are 00 0F 00 01.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int datausedsize = 0;
            byte[] protocoldata = new byte[32764];  ///初始最大长度设置为32K  循环包体长度最大为32k

            TdrError.ErrorType iRet = this.pack(ref protocoldata, 32764, ref datausedsize, 0);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // The length counts the 4 header bytes themselves.
                usedSize = datausedsize + 4;
                Int16 iDatalen = (Int16)usedSize;
                // HostToNetworkOrder followed by GetBytes yields big-endian bytes on any host.
                iDatalen = System.Net.IPAddress.HostToNetworkOrder(iDatalen);
                byte[] endLength = BitConverter.GetBytes(iDatalen);
                buffer[0] = endLength[0];
                buffer[1] = endLength[1];

                Int16 endCommType = System.Net.IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] endCommTypeByte = BitConverter.GetBytes(endCommType);
                buffer[2] = endCommTypeByte[0];
                buffer[3] = endCommTypeByte[1];

                for (int i = 4; i < usedSize; ++i)
                {
                    buffer[i] = protocoldata[i - 4];
                }
            }
            else
            {
                // On a pack failure nothing is written to buffer, and usedSize reports 0.
                usedSize = 0;
            }
            return iRet;
        }
        /// <summary>
        /// Treats the first 4 bytes as the header Encode writes and does not read their contents.
        /// The body starts at index 4, unpack sees size-4 bytes, and the count of bytes it consumed
        /// is discarded.
        /// </summary>
        public TdrError.ErrorType Decode(ref  byte[] buffer, int size)
        {
            byte[] protocoldata = new byte[size];
            for (int i = 4; i < size; ++i)
            {
                protocoldata[i - 4] = buffer[i];
            }
            int datausedsize = 0;
            TdrError.ErrorType iRet = this.unpack(ref protocoldata, size - 4, ref datausedsize, 0);
            return iRet;
        }
	/// <summary>
	/// A null, empty or too-small buffer fails before any write. buffer and usedSize are updated
	/// only when pack succeeds.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{	
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
		TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
		if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{
	        buffer = (byte[])destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
	    }
		return iRet;
	}
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{	
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	
		// A cutVer of 0 means the current version; larger values are clamped down to CURRVERSION.
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
	
		iRet = destBuf.writeInt32(iFirstLvlCmd);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}	
	
		iRet = destBuf.writeInt32(iSecLvlCmd);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}	
	
		// The length is written before its 0..4096 range is checked, so a failing check returns
		// after the two length bytes are already in destBuf.
		iRet = destBuf.writeInt16(nSpecInfoLen);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
		
		///0 <= referedCount <= 4096
		if (0 > nSpecInfoLen)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		else if (4096 < nSpecInfoLen)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
        // Only the first nSpecInfoLen bytes go on the wire. For example, a length of 3 writes
        // szSpecInfo[0..2], and the rest of the 4096-byte array is not sent.
        for (int i = 0;i < nSpecInfoLen; i++)
		{
			iRet = destBuf.writeUInt8(szSpecInfo[i]);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}			
		}
	
		return iRet;
	}

	 /// <summary>
	 /// usedSize is set from srcBuf whether or not unpack succeeds.
	 /// </summary>
	 public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}
	
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
	
		iRet = srcBuf.readInt32(ref iFirstLvlCmd);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iSecLvlCmd);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		// nSpecInfoLen is stored on the object before its range is checked, so a rejected value
		// stays in the field.
		iRet = srcBuf.readInt16(ref nSpecInfoLen);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
		
	
		///0 <= referedCount <= 4096
		if (0 > nSpecInfoLen)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		else if (4096 < nSpecInfoLen)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
	
		
		// Bytes of szSpecInfo past nSpecInfoLen keep whatever they held before this call.
		for (int i = 0;i < nSpecInfoLen; i++)
		{
			iRet = srcBuf.readUInt8(ref szSpecInfo[i]);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}
	
		return iRet;
	}
	 public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}
	
	/// <summary>
	/// Unlike unpack, this disables endian handling on the reader and reads a fixed layout. All
	/// 4096 szSpecInfo bytes follow the length field whatever its value, so success needs
	/// 4+4+2+4096 = 4106 bytes of input.
	/// </summary>
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}		
		iRet = srcBuf.readInt32(ref iFirstLvlCmd);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iSecLvlCmd);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt16(ref nSpecInfoLen);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		///不处理nSpecInfoLen
		///szSpecInfo实际大小占用4096，
		for (int i = 0;i < 4096; i++)
		{
			iRet = srcBuf.readUInt8(ref szSpecInfo[i]);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}
	
		return iRet;
	}
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return iRet;
	}
	
	/// <summary>
	/// The scalars are printed first, so an out-of-range nSpecInfoLen returns an error after they
	/// are already in destBuf. On success the array appears as a printArray header with its count,
	/// then each byte in decimal, then one separator.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFirstLvlCmd]", "{0:d}",iFirstLvlCmd);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSecLvlCmd]", "{0:d}",iSecLvlCmd);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nSpecInfoLen]", "{0:d}",nSpecInfoLen);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		
		///0 <= referedCount <= 4096
		if (0 > nSpecInfoLen)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		else if (4096 < nSpecInfoLen)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szSpecInfo]", (int)nSpecInfoLen);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		
		for (int i = 0;i < nSpecInfoLen; i++)
		{
			iRet = destBuf.sprintf("{0:d}",szSpecInfo[i]);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}
		
		iRet = destBuf.sprintf("{0}", separator);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		return iRet;
	}

	
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);
		return iRet;
	}
	
	/// <summary>
	/// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so neither
	/// overload yields a size.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		return iRet;
	}

} // end of class CNotifyClientExeCommond

}
