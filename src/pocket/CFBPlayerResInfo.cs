/*
 * Serializes one player's result record through the tsf4g TDR buffers: Uin, a 64-bit coin count,
 * two card bytes, experience and iXuePinTicket. It is the element type of CFBGameEndNotify's
 * player array. The byte-array overloads check the caller's array and wrap it in a TdrWriteBuf or
 * TdrReadBuf, while visualize builds a fresh TdrVisualBuf. Each hands its buffer to an overload
 * that handles the fields in one fixed order and returns the first nonzero error. A packed record
 * is always 4 + 8 + 2 + 4 + 4 = 22 bytes, and callers that nest it pass their own buffer so that
 * records follow one another.
 */
namespace Pocket
{
	///实现了接口：“tsf4g_csharp_interface”
	public class CFBPlayerResInfo:tsf4g_csharp_interface
	{
	    /// <summary>
	    /// Only the card array needs allocating, since the numeric fields start at zero; every
	    /// method reads or writes both card positions without checking the length.
	    /// </summary>
	    public CFBPlayerResInfo ()
	    {
	        szCardCharArray = new byte[2];
	    }

	    public static readonly uint BASEVERSION = ((uint)(1));
	    public static readonly uint CURRVERSION = ((uint)(1));
	    /// <summary>
	    /// Always returns TDR_NO_ERROR and changes nothing.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	    {

	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

	        return iRet;
	    }


	    /// <summary>
	    /// A null or empty array, or a size beyond its length, is refused with
	    /// TDR_ERR_INVALID_BUFFER_PARAMETER; on success buffer is replaced by the wrapped buffer's
	    /// start and usedSize by the bytes written.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	    {
	        if ((buffer == null) //无效指针
	           || (buffer.GetLength(0) == 0) //无效长度
	           || (size > buffer.GetLength(0))) //外部长度超过实际长度
	        {
	            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

	        tsf4g_tdr_csharp.TdrWriteBuf destBuf=new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

	        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
	        {
	            buffer = destBuf.getBeginPtr();
	            usedSize = destBuf.getUsedSize();
	        }

	        return iRet;
	    }


	    /// <summary>
	    /// unpack and load read dwUin, llCoinNum, the two card bytes, iExp and iXuePinTicket in
	    /// exactly this sequence. Moving or resizing a field here must be matched there, and it
	    /// changes every record packed inside CFBGameEndNotify.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	    {
	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	        // With BASEVERSION and CURRVERSION both 1, a cutVer of 0 or 5 becomes 1 before any
	        // field is written.
	        if ((cutVer == 0)
	           || (CURRVERSION < cutVer))
	        {
	            cutVer = CURRVERSION;
	        }
	        if (BASEVERSION > cutVer)
	        {
	            return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }

	        iRet=destBuf.writeUInt32(dwUin);
	        if (0 != iRet)
	        {
	            return iRet;
	        }

	        iRet=destBuf.writeInt64(llCoinNum);
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        for (int i = 0; i < 2; ++i)
	        {
	            iRet=destBuf.writeUInt8(szCardCharArray[i]);
	            if (0 != iRet)
	            {
	                return iRet;
	            }
	        }
	        iRet=destBuf.writeInt32(iExp);
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        iRet=destBuf.writeInt32(iXuePinTicket);
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        return iRet;
	    }


	    /// <summary>
	    /// usedSize is updated even when the inner unpack fails, reporting how far reading got.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	    {
	        if ((buffer == null) //无效指针
	           || (buffer.GetLength(0) == 0) //无效长度
	           || (size > buffer.GetLength(0))) //外部长度超过实际长度
	        {
	            return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

	        tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
	        usedSize = srcBuf.getUsedSize();

	        return iRet;
	    }


	    /// <summary>
	    /// Stops at the first failing read; fields after that point are not read and keep the
	    /// values they had before the call.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	    {
	        //cutver
	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	        if ((cutVer == 0)
	           || (CURRVERSION < cutVer))
	        {
	            cutVer = CURRVERSION;
	        }
	        if (BASEVERSION > cutVer)
	        {
	            return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }

	        iRet=srcBuf.readUInt32(ref dwUin);
	        if (0 != iRet)
	        {
	            return iRet;
	        }

	        iRet=srcBuf.readInt64(ref llCoinNum);
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        for (int i = 0; i < 2; ++i)
	        {
	            iRet=srcBuf.readUInt8(ref szCardCharArray[i]);
	            if (0 != iRet)
	            {
	                return iRet;
	            }
	        }
	        iRet=srcBuf.readInt32(ref iExp);
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        iRet=srcBuf.readInt32(ref iXuePinTicket);
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        return iRet;
	    }


	    /// <summary>
	    /// Same argument checks as unpack, then load on a fresh TdrReadBuf; usedSize is set
	    /// whatever the result.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	    {
	        if ((buffer == null) //无效指针
	           || (buffer.GetLength(0) == 0) //无效长度
	           || (size > buffer.GetLength(0))) //外部长度超过实际长度
	        {
	            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

	        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
	        usedSize = srcBuf.getUsedSize();
	        return iRet;
	    }


	    /// <summary>
	    /// Reads the same 22 bytes in the same order as unpack, after calling disableEndian on
	    /// srcBuf. When called from CFBGameEndNotify.load, this runs once for each of the five
	    /// records on the shared buffer.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	    {
	        srcBuf.disableEndian();//关闭主机序转换网络序

	        //cutver
	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	        if ((cutVer == 0)
	           || (CURRVERSION < cutVer))
	        {
	            cutVer = CURRVERSION;
	        }
	        if (BASEVERSION > cutVer)
	        {
	            return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }

	        iRet=srcBuf.readUInt32(ref dwUin);
	        if (0 != iRet)
	        {
	            return iRet;
	        }

	        iRet=srcBuf.readInt64(ref llCoinNum);
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        for (int i = 0; i < 2; ++i)
	        {
	            iRet=srcBuf.readUInt8(ref szCardCharArray[i]);
	            if (0 != iRet)
	            {
	                return iRet;
	            }
	        }
	        iRet=srcBuf.readInt32(ref iExp);
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        iRet=srcBuf.readInt32(ref iXuePinTicket);
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        return iRet;
	    }

	    /// <summary>
	    /// The result string is taken from the TdrVisualBuf even if an error cut the output short.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	    {

	        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
	        buffer = destBuf.getVisualBuf();

	        return iRet;
	    }


	    /// <summary>
	    /// Scalars print in decimal under bracketed names. The cards print as hex right after the
	    /// "[szCardCharArray]" header with no gap, so bytes 0x1a and 0x02 give 0x1a0x02, then the
	    /// separator.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	    {
	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

	        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
	        if (0 != iRet)
	        {
	            return iRet;
	        }


	        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llCoinNum]", "{0:d}", llCoinNum);
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szCardCharArray]", 2);//C#的数据长度且在 visualize() 不能等于sizeof(),但是globalSize()可以等于sizeof()
	        if (0 != iRet)
	        {
	            return iRet;
	        }
	        for (int i = 0; i < 2; ++i)
	        {
	            iRet = destBuf.sprintf(@"0x{0:x2}", szCardCharArray[i]);
	            if (0 != iRet)
	            {
	                return iRet;
	            }
	        }
	        iRet = destBuf.sprintf(@"{0}", separator);
	        if (0 != iRet)
	        {
	            return iRet;
	        }



	        // iExp and iXuePinTicket are printed at the same indent as dwUin and llCoinNum.
	        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExp]", "{0:d}", iExp);
	        if (0 != iRet)
	        {
	            return iRet;
	        }


	        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iXuePinTicket]", "{0:d}", iXuePinTicket);
	        if (0 != iRet)
	        {
	            return iRet;
	        }



	        return iRet;
	    }


	    /// <summary>
	    /// Checks the length only and forwards, so a valid array still ends with
	    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	    {
	        if ((buffer.GetLength(0) == 0) //无效长度
	           || (size > buffer.GetLength(0))) //外部长度超过实际长度
	        {
	            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

	        tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);

	        return iRet;
	    }


	    /// <summary>
	    /// Ignores srcBuf and leaves sizeInfo unchanged.
	    /// </summary>
	    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	    {

	        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }

	    //成员变量声明
	    public uint dwUin;//玩家Uin
	    public long llCoinNum;//玩家金币数量
	    /// <summary>
	    /// Holds two bytes from the constructor; in the packed record it sits between llCoinNum and
	    /// iExp.
	    /// </summary>
	    public byte[] szCardCharArray;
	    public int iExp;//玩家经验
	    public int iXuePinTicket;//玩家血拼券
	}
}
