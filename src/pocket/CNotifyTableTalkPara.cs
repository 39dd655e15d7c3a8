/*
 * Carries a record of seven scalar fields plus a message of up to 1024 signed bytes, and converts
 * it between those fields, TDR byte buffers and readable text. Each byte-array entry point (pack,
 * unpack, load) checks the array, wraps it in a TdrWriteBuf or TdrReadBuf and hands off to the
 * overload of the same name. That overload replaces a zero or too-new cutVer with CURRVERSION,
 * then moves the fields in declaration order and stops at the first non-success code. pack and
 * unpack move only nMsgLength message bytes, while load always reads all 1024. iDstUin travels
 * only when the version is at least 4.
 */
namespace Pocket
{
public class CNotifyTableTalkPara : tsf4g_csharp_interface
{
	public short nTableID;
	public short nRoomID;
	public int iSrcUin;
	public short nType;
	public short nTalkID;
	/// <summary>
	/// Count of leading szMsg elements that pack, unpack and visualize use. Those methods reject
	/// values below 0 or above 1024, which keeps every index inside szMsg.
	/// </summary>
	public short nMsgLength;
	/// <summary>
	/// Fixed 1024-element storage allocated once by the constructor. construct does not clear it,
	/// and unpack overwrites only the first nMsgLength slots, so later slots keep their earlier
	/// contents.
	/// </summary>
	public sbyte[] szMsg;
	/// <summary>
	/// Written and read only when the effective version is at least VERSION_iDstUin. For an older
	/// version it is left out of the bytes, and the readers set it to -1.
	/// </summary>
	public int iDstUin;

	public CNotifyTableTalkPara()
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
	public static readonly uint CURRVERSION = 4;

	/// <summary>
	/// First version whose layout has iDstUin after the message bytes. For example, cutVer 3 omits
	/// it, while cutVer 4, or 0 (which becomes CURRVERSION, 4), includes it.
	/// </summary>
	public static readonly uint VERSION_iDstUin = 4;

	/// <summary>
	/// host序初始化函数
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct() 
	{
		// Gives every id -1 and the length 0, and always returns success. szMsg is left as it is.
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		this.nTableID = -1;
		this.nRoomID = -1;
		this.iSrcUin = -1;
		this.nType = -1;
		this.nTalkID = -1;
		this.nMsgLength = 0;
		this.iDstUin = -1;
		return ret;
	}

	/// <summary>
	/// 按照版本cutVer和host序，把类中的成员致一致化后，打包到网络序的buffer数组中。
	/// size: 传入buffer的大小。
	/// usedSize: 返回已经打包的传出buffer的大小。
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Rejects a null or empty array, or a size larger than the array, by returning an error
		// code before any writer is created.
		if( buffer==null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			/*传入参数有误*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);


		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);

		// On success the caller's buffer variable is replaced with the writer's begin array and
		// usedSize gets the written size. On any error both ref arguments keep their values.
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

		// A cutVer of 0, or one newer than CURRVERSION, means the current layout. For example, 0
		// or 9 becomes 4, while 2 stays 2 and drops iDstUin.
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Fields are written in a fixed order that unpack and load read back in the same order, so
		// reordering either side shifts every later field. With nMsgLength 5 at version 4 the
		// record is 2+2+4+2+2+2+5+4 = 23 bytes, or 19 bytes without iDstUin.
		ret = destBuf.writeInt16(this.nTableID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{   
			return ret;
		}

		ret = destBuf.writeInt16(this.nRoomID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{   
			return ret;
		}

		ret = destBuf.writeInt32(this.iSrcUin);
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
		// The length is range-checked only after it has been written. An error here returns with
		// the header already in the writer, and the wrapper then leaves usedSize unchanged.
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
		// Only the first nMsgLength bytes go out, so the record size follows the message length
		// and not the 1024-slot array.
		for(int i0=0; i0<this.nMsgLength; i0++)
		{
			ret = destBuf.writeInt8(this.szMsg[i0]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		// iDstUin is appended last and only for version 4 or later, so a record with an earlier
		// version ends right after the message bytes.
		if( VERSION_iDstUin <= cutVer)
		{
			ret = destBuf.writeInt32(this.iDstUin);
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

		// usedSize is set from the reader even when unpack fails. pack, by contrast, sets it only
		// on success.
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

		ret = srcBuf.readInt16(ref this.nTableID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt16(ref this.nRoomID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt32(ref this.iSrcUin);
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
		// The bounds are checked before the loop, so a received length cannot index past szMsg. A
		// negative or over-1024 value aborts after the earlier fields have already been stored.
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
		for(int i0=0; i0<this.nMsgLength; i0++)
		{
			ret = srcBuf.readInt8(ref this.szMsg[i0]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		if( VERSION_iDstUin <= cutVer)
		{
			ret = srcBuf.readInt32(ref this.iDstUin);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		else
		{
			// For versions below 4 the absent field takes -1, the same value construct gives it.
			this.iDstUin = (int)-1;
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
		// Runs before the version check, so the change on the reader passed by ref happens even
		// when load returns TDR_ERR_CUTVER_TOO_SMALL.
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

		ret = srcBuf.readInt16(ref this.nTableID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt16(ref this.nRoomID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt32(ref this.iSrcUin);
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
		// Unlike unpack, load reads all 1024 message slots whatever nMsgLength holds. The input
		// must therefore hold 14 + 1024 bytes, plus 4 for iDstUin at version 4, which is 1042
		// bytes.
		for(int i0=0; i0<1024; i0++)
		{
			ret = srcBuf.readInt8(ref this.szMsg[i0]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		if( VERSION_iDstUin <= cutVer)
		{
			ret = srcBuf.readInt32(ref this.iDstUin);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		else
		{
			this.iDstUin = (int)-1;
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

		// Each field prints under its bracketed name. The first failed print returns its code, and
		// text already appended stays in destBuf.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTableID]", "{0:d}", this.nTableID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRoomID]", "{0:d}", this.nRoomID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSrcUin]", "{0:d}", this.iSrcUin);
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
		// The same 0 to 1024 bound that pack uses guards the byte loop below.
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
		// Each message byte uses the pattern 0x{0:x2}, so a value of 10 shows as 0x0a. A single
		// separator follows the whole list.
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

		// iDstUin is printed whatever version the record was read with, so a record unpacked below
		// version 4 shows -1.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDstUin]", "{0:d}", this.iDstUin);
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
		// Checks only emptiness and size before building a reader. The reader overload it calls
		// then returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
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
		// Always reports that no size info is set and never writes sizeInfo, so neither overload
		// yields a size.
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

}
