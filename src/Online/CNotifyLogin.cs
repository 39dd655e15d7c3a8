/*
 * Serializes a fixed-size login notice to and from the TDR binary format. It holds dwM_unUin,
 * account type, game and client type, client version, a 16-byte checksum array, a length plus 1024
 * bytes of client detail, and a reserved int. Every array is written and read in full, so the
 * packed body has one fixed length whatever nM_shClinetInfoLen holds. Encode packs into a scratch
 * array and prefixes a big-endian header of length and CURRVERSION; Decode skips that header and
 * calls unpack. load reads the same layout after calling disableEndian on the reader, and
 * getSizeInfo only returns an error code.
 */
using System;
using tsf4g_tdr_csharp;


using System.Text;
namespace Online
{
public class CNotifyLogin : tsf4g_csharp_interface, frame_encode_decode_interface
{
	/// <summary>
	/// With both bounds at 1, pack, unpack and load normalize every cutVer to 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;


	/// <summary>
	/// The arrays are allocated at the exact sizes the pack and unpack loops cover, 16 and 1024.
	/// Replacement arrays must keep at least these lengths, since the loops index 0..15 and
	/// 0..1023.
	/// </summary>
	public CNotifyLogin(){
	szM_szConfileMd5 = new byte[ 16];
	szM_ucClinetDetailInfo = new byte[ 1024];
	construct();
	}
	public System.UInt32 dwM_unUin;	/* 用户QQ号 */
	public System.Int32 iM_iAccountType;	/* 帐户类型 */
	public System.Int16 nM_shGameID;	/* 游戏ID */
	public System.Int16 nM_shClientType;	/* 客户端平台类型 */
	public System.Int32 iM_iVersion;	/* 客户端版本 */
	public byte[] szM_szConfileMd5;	/* 客户端配置文件MD5 校验码 */
	public System.Int16 nM_shClinetInfoLen;	/* 客户端信息长度 */
	public byte[] szM_ucClinetDetailInfo;	/* 客户端信息 */
	public System.Int32 iM_iReserver;	/* 保留字段 */
	/// <summary>
	/// Zeroes the scalars and sets iM_iReserver to 1. The arrays are not cleared: a new object has
	/// them zero from allocation, but a reused one keeps its old bytes.
	/// </summary>
	public TdrError.ErrorType construct()
	{
	    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		dwM_unUin = (System.UInt32)(0);
		iM_iAccountType = (System.Int32)(0);
		nM_shGameID = (System.Int16)(0);
		nM_shClientType = (System.Int16)(0);
		iM_iVersion = (System.Int32)(0);
		nM_shClinetInfoLen = (System.Int16)(0);
		iM_iReserver = (System.Int32)(1);
		return iRet;
	}
        /// <summary>
        /// The body is always 4+4+2+2+4+16+2+1024+4 = 1062 bytes. On success usedSize is 1066 and
        /// the header bytes are 04 2A 00 01, so the caller's buffer must already hold at least 1066
        /// bytes.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int datausedsize = 0;
            byte[] protocoldata = new byte[32764];  ///初始最大长度设置为32K  循环包体长度最大为32k

            TdrError.ErrorType iRet = this.pack(ref protocoldata, 32764, ref datausedsize, 0);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // The header length includes its own 4 bytes.
                usedSize = datausedsize + 4;
                Int16 iDatalen = (Int16)usedSize;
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
                // A usedSize of 0 signals a failed pack, and buffer is left as it was.
                usedSize = 0;
            }
            return iRet;
        }
        /// <summary>
        /// Expects the 4-byte header from Encode and does not check it. unpack reads from index 4
        /// with size-4 bytes, so a 1066-byte frame leaves 1062 bytes for the body.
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
	/// Wraps the caller's array in a TdrWriteBuf limited to size. On success, buffer is replaced by
	/// the writer's begin pointer and usedSize by its count; on failure both stay unchanged.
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
	
		// A cutVer of 0, or any value above CURRVERSION, selects the current layout.
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
	
		iRet = destBuf.writeUInt32(dwM_unUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}	
	
		iRet = destBuf.writeInt32(iM_iAccountType);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}	
	
		iRet = destBuf.writeInt16(nM_shGameID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}	
	
		iRet = destBuf.writeInt16(nM_shClientType);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}	
	
		iRet = destBuf.writeInt32(iM_iVersion);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}	
	
        // All 16 checksum bytes are written, with no length field of their own.
        for (int i = 0;i < 16; i++)
		{
			iRet = destBuf.writeUInt8(szM_szConfileMd5[i]);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}			
		}
	
		// The length value is sent as it is and does not limit the 1024-byte block that follows.
		iRet = destBuf.writeInt16(nM_shClinetInfoLen);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
		
        // The full 1024 bytes go out even when nM_shClinetInfoLen is smaller. For example, a
        // length of 10 still sends 1014 trailing bytes of whatever the array holds.
        for (int i = 0;i < 1024; i++)
		{
			iRet = destBuf.writeUInt8(szM_ucClinetDetailInfo[i]);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}			
		}
	
		// iM_iReserver comes last, so its offset in the body is fixed at 4+4+2+2+4+16+2+1024 =
		// 1058.
		iRet = destBuf.writeInt32(iM_iReserver);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}	
	
		return iRet;
	}

	 /// <summary>
	 /// usedSize is taken from the reader whether unpack succeeds or not.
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
	
	/// <summary>
	/// Reads fields in the exact order pack writes them. Each field is assigned as it is read, so
	/// an error midway leaves earlier fields updated and later ones unchanged.
	/// </summary>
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
	
		iRet = srcBuf.readUInt32(ref dwM_unUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iM_iAccountType);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt16(ref nM_shGameID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt16(ref nM_shClientType);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iM_iVersion);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		
		for (int i = 0;i < 16; i++)
		{
			iRet = srcBuf.readUInt8(ref szM_szConfileMd5[i]);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}
	
		// nM_shClinetInfoLen is stored without any range check and does not bound the read below.
		iRet = srcBuf.readInt16(ref nM_shClinetInfoLen);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		
		// All 1024 bytes are read into szM_ucClinetDetailInfo, so the input must contain the full
		// block before iM_iReserver.
		for (int i = 0;i < 1024; i++)
		{
			iRet = srcBuf.readUInt8(ref szM_ucClinetDetailInfo[i]);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}
	
		iRet = srcBuf.readInt32(ref iM_iReserver);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		return iRet;
	}
	 /// <summary>
	 /// Uses the same buffer checks as unpack, and usedSize comes from the reader after load
	 /// returns.
	 /// </summary>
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
	/// Same field order and fixed sizes as unpack; the one difference is the disableEndian call on
	/// the reader before any read.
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
		iRet = srcBuf.readUInt32(ref dwM_unUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iM_iAccountType);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt16(ref nM_shGameID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt16(ref nM_shClientType);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iM_iVersion);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		for (int i = 0;i < 16; i++)
		{
			iRet = srcBuf.readUInt8(ref szM_szConfileMd5[i]);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}
	
		iRet = srcBuf.readInt16(ref nM_shClinetInfoLen);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		///不处理nM_shClinetInfoLen
		///szM_ucClinetDetailInfo实际大小占用1024，
		for (int i = 0;i < 1024; i++)
		{
			iRet = srcBuf.readUInt8(ref szM_ucClinetDetailInfo[i]);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}
	
		iRet = srcBuf.readInt32(ref iM_iReserver);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
				return iRet;
		}
	
		return iRet;
	}
	/// <summary>
	/// The string is taken from destBuf even when visualize fails, so it may hold partial output.
	/// </summary>
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return iRet;
	}
	
	/// <summary>
	/// Prints each scalar through printVariable. Each array is printed as a printArray header with
	/// its fixed count, then every byte in decimal, then one separator. The detail array always
	/// prints all 1024 bytes, whatever nM_shClinetInfoLen says. The first failing call stops output
	/// and returns its error.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwM_unUin]", "{0:d}",dwM_unUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iM_iAccountType]", "{0:d}",iM_iAccountType);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nM_shGameID]", "{0:d}",nM_shGameID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nM_shClientType]", "{0:d}",nM_shClientType);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iM_iVersion]", "{0:d}",iM_iVersion);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		
		iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szM_szConfileMd5]", 16);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		
		for (int i = 0;i < 16; i++)
		{
			iRet = destBuf.sprintf("{0:d}",szM_szConfileMd5[i]);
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
	
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nM_shClinetInfoLen]", "{0:d}",nM_shClinetInfoLen);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		
		iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szM_ucClinetDetailInfo]", 1024);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		
		for (int i = 0;i < 1024; i++)
		{
			iRet = destBuf.sprintf("{0:d}",szM_ucClinetDetailInfo[i]);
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
	
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iM_iReserver]", "{0:d}",iM_iReserver);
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
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo; the byte-array
	/// overload only adds buffer length checks before reaching it.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		return iRet;
	}

} // end of class CNotifyLogin

}
