/*
 * Carries three unsigned ids, dwSrcUin, dwDstUin and dwWinUin, followed by a nested CFBTableData,
 * and converts the whole record to and from TDR buffers or a text dump. The byte[] overloads check
 * and wrap the array, then defer to the buffer overloads. Those clamp cutVer, handle the three ids
 * in order, and then pass the same buffer and cutVer to the matching pack, unpack or load on
 * stTableData. Every step returns at the first error. The nested object is created in the
 * constructor and must stay non-null for these methods to work.
 */
namespace Pocket {
public class CFBPlayerCompareCardNotify : tsf4g_csharp_interface
{
    public CFBPlayerCompareCardNotify()
    {
        // Allocated up front because construct, pack, unpack, load and visualize all call into
        // stTableData without a null check; assigning null to it later makes those calls throw.
        stTableData = new CFBTableData();
    }
    //! 基准版本
    public static readonly uint BASEVERSION = 1; 
    //! 最新版本
    public static readonly uint CURRVERSION = 1; 

    /// <summary>
    /// The three ids fill the first 12 bytes of the packed form, 4 bytes each in declaration order,
    /// and the table data follows them.
    /// </summary>
    public uint	dwSrcUin;
    public uint	dwDstUin;
    public uint	dwWinUin;
    public CFBTableData	stTableData;

    //! 默认构造函数
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        {
            // Only the three ids are zeroed here; the nested table data is reset by its own
            // construct below.
            dwSrcUin = 0;
            dwDstUin = 0;
            dwWinUin = 0;
        }
        // Any error from the nested construct becomes this method's result; the ids have already
        // been zeroed by then.
        ret = stTableData.construct();
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            return ret;
        return ret;
    }
    //! 将类型按照缺省的主机序转换为字节流
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // A null array, an empty array or a size beyond the array length yields
        // TDR_ERR_INVALID_BUFFER_PARAMETER before any write.
        if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrWriteBuf hostBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref hostBuf , cutVer);

        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret)
        {
            buffer = hostBuf.getBeginPtr();
            usedSize = hostBuf.getUsedSize();
        }
        return ret;
    }
    //! 将类型按照缺省的主机序转换为字节流,内存操作接口
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        // After this clamp cutVer is 1 for any input, and that normalized value is what the nested
        // table data receives.
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        ret = destBuf.writeUInt32(dwSrcUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = destBuf.writeUInt32(dwDstUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = destBuf.writeUInt32(dwWinUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }

        // The nested object writes into the same destBuf right after the ids, so its bytes begin
        // 12 bytes past the start of this record.
        ret = stTableData.pack(ref destBuf , cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            return ret;

        return ret;
    }
    //! 将类型按照缺省主机序从字节流中转换出来
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf hostBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref hostBuf , cutVer);
        // Assigned whatever the outcome, so after a failed nested unpack usedSize still reports
        // the bytes read so far.
        usedSize = hostBuf.getUsedSize();
        return ret;
    }
    //! 将类型按照缺省的主机序从内存转换到类型,内存操作接口
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        ret = srcBuf.readUInt32(ref dwSrcUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = srcBuf.readUInt32(ref dwDstUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = srcBuf.readUInt32(ref dwWinUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }

        // Runs only if all three ids were read successfully; a failure here leaves the ids already
        // updated.
        ret = stTableData.unpack(ref srcBuf , cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            return ret;

        return ret;
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf hostBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref hostBuf , cutVer);
        usedSize = hostBuf.getUsedSize();
        return ret;
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // Endian handling is disabled on the shared buffer before anything is read, and the nested
        // load below reads from that same buffer.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        ret = srcBuf.readUInt32(ref dwSrcUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = srcBuf.readUInt32(ref dwDstUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = srcBuf.readUInt32(ref dwWinUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }

        // Calls the nested load rather than unpack, so the load path stays separate all the way
        // down.
        ret = stTableData.load(ref srcBuf , cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            return ret;

        return ret;
    }

    //! 可视化
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
        // Partial output is returned even when a field or the nested visualize fails.
        buffer = visualBuf.getVisualBuf();
        return ret;
    }
    //! 可视化接口
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwSrcUin]", "{0:d}",dwSrcUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwDstUin]", "{0:d}",dwDstUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwWinUin]", "{0:d}",dwWinUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // Writes the label line for the nested struct; its fields are printed by the nested
        // visualize below.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTableData]", true);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // A negative indent is passed through unchanged; otherwise the nested fields go one level
        // deeper, so indent 2 becomes 3.
        if (0 > indent)
            ret = stTableData.visualize(ref destBuf, indent, separator);
        else
            ret = stTableData.visualize(ref destBuf, indent + 1, separator);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            return ret;

        return ret;
    }
 
    //! SIZEINFO类函数,该类函数可以获取当前buffer中对应的sizeinfo的值
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        // Wraps the array only after checking that it is non-empty and that size fits; the
        // overload below decides the result.
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf , ref sizeInfo);
        return ret;
    }

    //! SIZEINFO类函数,该类函数可以获取当前buffer中对应的sizeinfo的值
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // This record defines no size-info field, so the answer is always
        // TDR_ERR_HAVE_NOT_SET_SIZEINFO and sizeInfo is left untouched.
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
