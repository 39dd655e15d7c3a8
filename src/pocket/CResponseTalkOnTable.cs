/*
 * Carries a single unsigned 32-bit result value and converts it to and from TDR buffers. pack,
 * unpack and load each validate a byte array, wrap it in a TdrWriteBuf or TdrReadBuf and call
 * their buffer overload, which writes or reads the one field. visualize prints it, and getSizeInfo
 * reports that no size info is set. BASEVERSION and CURRVERSION are both 1, so cutVer does not
 * alter the layout.
 */
namespace Pocket
{
public class CResponseTalkOnTable : tsf4g_csharp_interface
{
	/// <summary>
	/// The whole record, so a packed response is 4 bytes long.
	/// </summary>
	public uint dwResultID;

	public CResponseTalkOnTable()
	{
		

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
		// construct sets no field, so dwResultID keeps its current value, which is 0 for a newly
		// created object. It always returns success.
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		return ret;
	}

	/// <summary>
	/// 按照版本cutVer和host序，把类中的成员致一致化后，打包到网络序的buffer数组中。
	/// size: 传入buffer的大小。
	/// usedSize: 返回已经打包的传出buffer的大小。
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// A null or empty array, or a size greater than the array length, returns an error code
		// before a writer is built.
		if( buffer==null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			/*传入参数有误*/
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);


		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);

		// buffer and usedSize change only when pack succeeds.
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

		// With both version constants at 1, any cutVer, whether 0, 1 or 7, becomes 1.
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = destBuf.writeUInt32(this.dwResultID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{   
			return ret;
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

		// usedSize is set from the reader even when unpack returns an error.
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

		ret = srcBuf.readUInt32(ref this.dwResultID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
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
		// Runs before the version check, so the reader is changed even on an early return. Apart
		// from this call, load reads the same 4 bytes as unpack.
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

		ret = srcBuf.readUInt32(ref this.dwResultID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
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

		// The single field prints under its bracketed name, and a failed print returns its code.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwResultID]", "{0:d}", this.dwResultID);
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
		// Checks only emptiness and size, then forwards to the overload below.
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
		// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without writing sizeInfo.
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

}
