/*
 * Carries a 16-bit platform id, an unsigned 32-bit destination id, three more 16-bit fields and a
 * length-prefixed message of up to 1024 signed bytes, and converts them to and from TDR buffers.
 * The byte-array pack, unpack and load methods validate the array, wrap it in a TdrWriteBuf or
 * TdrReadBuf and delegate to their buffer overloads. Those overloads move the fields in one fixed
 * order and stop at the first failing code. BASEVERSION and CURRVERSION are both 1, so every
 * cutVer yields the same layout. visualize prints the fields as text, and getSizeInfo supplies no
 * size.
 */
namespace Pocket
{
public class CRequestTalkOnTable : tsf4g_csharp_interface
{
	public short nPlatID;
	public uint dwDstUin;
	public short nTableID;
	public short nType;
	public short nTalkID;
	/// <summary>
	/// Count of szMsg elements that pack, unpack and visualize use. It must be between 0 and 1024,
	/// which matches the array length.
	/// </summary>
	public short nMsgLength;
	/// <summary>
	/// 1024-slot message store allocated by the constructor. Only the first nMsgLength slots are
	/// sent, and construct does not clear it.
	/// </summary>
	public sbyte[] szMsg;

	public CRequestTalkOnTable()
	{
		szMsg = new sbyte[1024];

	}

	/// <summary>
	/// 基础版本
	/// </summary>
	public static readonly uint BASEVERSION = 1;

	/// <summary>
	/// 当前版本
	/// </summary>
	public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// host序初始化函数
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct() 
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		// Sets the platform and destination ids to 0, the three 16-bit ids to -1 and the length to
		// 0. szMsg is untouched and the result is always success.
		this.nPlatID = 0;
		this.dwDstUin = 0;
		this.nTableID = -1;
		this.nType = -1;
		this.nTalkID = -1;
		this.nMsgLength = 0;
		return ret;
	}

	/// <summary>
	/// 按照版本cutVer和host序，把类中的成员致一致化后，打包到网络序的buffer数组中。
	/// size: 传入buffer的大小。
	/// usedSize: 返回已经打包的传出buffer的大小。
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// A null or empty array, or a size beyond the array's length, returns an error code before
		// a writer is built.
		if( buffer==null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			/*传入参数有误*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);


		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);

		// buffer and usedSize are updated only on success. After a failure the caller's variables
		// keep their prior values.
		if(ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{   
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return ret;
	}

	/// <summary>
	/// 按照版本cutVer和host序，把类中的成员致一致化后，
	/// 打包到网络序的类型为TdrWriteBuf的Buf中。
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// Because both version constants are 1, any cutVer, for example 0 or 5, ends up as 1, and
		// the version never changes what is written.
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// This order must match unpack and load. The header is 2+4+2+2+2+2 = 14 bytes, followed by
		// nMsgLength message bytes, so a 3-byte message packs to 17 bytes.
		ret = destBuf.writeInt16(this.nPlatID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{   
			return ret;
		}

		ret = destBuf.writeUInt32(this.dwDstUin);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{   
			return ret;
		}

		ret = destBuf.writeInt16(this.nTableID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{   
			return ret;
		}

		ret = destBuf.writeInt16(this.nType);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{   
			return ret;
		}

		ret = destBuf.writeInt16(this.nTalkID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{   
			return ret;
		}

		ret = destBuf.writeInt16(this.nMsgLength);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{   
			return ret;
		}
		// The length is validated after it is written. A value outside 0 to 1024 returns an error
		// with the header already in the writer.
		if( 0 > nMsgLength)
		{
			/*引用计数不能小于0*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;			
		}
		if( 1024 < nMsgLength)
		{
			/*引用计数大于定义的最大个数*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;			
		}
		// Writes exactly nMsgLength bytes from the start of szMsg.
		for(int i0=0; i0<this.nMsgLength; i0++)
		{
			ret = destBuf.writeInt8(this.szMsg[i0]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret; 
	}



	/// <summary>
	/// 从网络序的buffer数组中解包，并按照版本cutVer和host序把数据存储在相应的类中。
	/// size: 传入buffer的大小。
	/// usedSize: 返回已经解包使用的buffer的大小。
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if( buffer==null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			/*传入参数有误*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);


		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);

		// usedSize is assigned from the reader whether or not unpack succeeded.
		usedSize = srcBuf.getUsedSize();
		return ret;
	}

	/// <summary>
	/// 从网络序的TdrReadBuf缓冲区中解包，并按照版本cutVer和host序把数据存储在相应的类中。
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readInt16(ref this.nPlatID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readUInt32(ref this.dwDstUin);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt16(ref this.nTableID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt16(ref this.nType);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt16(ref this.nTalkID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt16(ref this.nMsgLength);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// Rejects a received length outside 0 to 1024 before any slot is indexed. The fields read
		// before it have already been stored.
		if( 0 > nMsgLength)
		{
			/*引用计数不能小于0*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if( 1024 < nMsgLength)
		{
			/*引用计数大于定义的最大个数*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Slots past nMsgLength keep whatever was there before this call.
		for(int i0=0; i0<this.nMsgLength; i0++)
		{
			ret = srcBuf.readInt8(ref this.szMsg[i0]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret; 
	}


	/// <summary>
	/// 从指定ByteOrder的buffer数组中load，并按照版本cutVer和host序把数据存储在相应的类中。
	/// size: 传入buffer的大小。
	/// usedSize: 返回已经解析使用的buffer的大小。
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if( buffer==null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			/*传入参数有误*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);


		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();
		return ret;
	}

	/// <summary>
	/// 从指定ByteOrder的TdrBuf缓冲区中load，并按照版本cutVer和host序把数据存储在相应的类中。
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		// Runs before the version check, so the reader passed by ref is changed even if load
		// returns early.
		srcBuf.disableEndian();
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readInt16(ref this.nPlatID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readUInt32(ref this.dwDstUin);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt16(ref this.nTableID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt16(ref this.nType);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt16(ref this.nTalkID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt16(ref this.nMsgLength);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// load ignores nMsgLength here and always reads 1024 slots, so the input needs 14 + 1024 =
		// 1038 bytes. Any length value read is stored without a range check.
		for(int i0=0; i0<1024; i0++)
		{
			ret = srcBuf.readInt8(ref this.szMsg[i0]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret; 
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf visiualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize(ref visiualBuf, indent, separator);

		buffer = visiualBuf.getVisualBuf();
		return ret;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// Fields print in wire order under bracketed names. The first failing print returns its
		// code, and earlier text remains in destBuf.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlatID]", "{0:d}", this.nPlatID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwDstUin]", "{0:d}", this.dwDstUin);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTableID]", "{0:d}", this.nTableID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nType]", "{0:d}", this.nType);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTalkID]", "{0:d}", this.nTalkID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMsgLength]", "{0:d}", this.nMsgLength);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if( 0 > nMsgLength)
		{
			/*引用计数不能小于0*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if( 1024 < nMsgLength)
		{
			/*引用计数大于定义的最大个数*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szMsg]", this.nMsgLength);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// Each of the first nMsgLength bytes prints as 0x{0:x2}, so 10 shows as 0x0a, and one
		// separator is added after the last byte.
		for(int i0=0; i0<this.nMsgLength; i0++)
		{
			ret = destBuf.sprintf("0x{0:x2}", this.szMsg[i0]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		ret = destBuf.sprintf("{0}", separator);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}


		return ret; 
	}

	/// <summary>
    /// get类成员变量的sizeinfo信息所占内存大小
    /// 参数：	 const unsigned char *pszBuff, 
	///			 int iBuffLen, 
	///			 int *pInfoSize, 
    /// 返回：   如果成功，返回TDR_NO_ERROR
    /// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		// Validates only emptiness and size, then builds a reader for the overload below.
		if( buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			/*传入参数有误*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);
		return ret;
    }

	/// <summary>
    /// get 类成员变量的sizeinfo信息所占内存大小
    /// 参数：	 const unsigned char *pszBuff, 
	///			 int iBuffLen, 
	///			 int *pInfoSize, 
    /// 返回：   如果成功，返回TDR_NO_ERROR
    /// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unwritten.
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

}
