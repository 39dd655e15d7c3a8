/*
 * Moves a fixed 7-byte record between this object and TDR buffers, and renders it as text: a
 * 4-byte dwUin, a 1-byte bOutType, then exactly two bytes of szCardCharArray. The byte[] overloads
 * check and wrap the array, then defer to the buffer overloads. Those clamp cutVer and process the
 * fields in that order, returning at the first error. load matches unpack but disables endian
 * handling on the buffer first. Every loop here assumes the two-element array allocated in the
 * constructor.
 */
namespace Pocket {
public class CFBPlayerOutNotify : tsf4g_csharp_interface
{
    public CFBPlayerOutNotify()
    {
        // pack, unpack, load and visualize all index elements 0 and 1. Any replacement array must
        // therefore hold at least two bytes, or those calls throw; extra elements are ignored.
        szCardCharArray = new byte[2];
    }
    //! 基准版本
    public static readonly uint BASEVERSION = 1; 
    //! 最新版本
    public static readonly uint CURRVERSION = 1; 

    public uint	dwUin;
    /// <summary>
    /// Takes one byte on the wire and is shown in the dump as two hex digits.
    /// </summary>
    public byte	bOutType;
    public byte[]	szCardCharArray;

    //! 默认构造函数
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        // Leaves every field, including the array contents, as it is and reports no error.
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        {
        }
        return ret;
    }
    //! 将类型按照缺省的主机序转换为字节流
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // A null array, an empty array or a size larger than the array is rejected before any
        // buffer is built.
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
        // With both version constants at 1, any cutVer ends up as 1 here, so the BASEVERSION check
        // below cannot fire.
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        ret = destBuf.writeUInt32(dwUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(bOutType);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // The count 2 is fixed rather than taken from the array length, so exactly two bytes
        // follow the type byte; for example {0x1A, 0x2B} writes 0x1A then 0x2B.
        for (int i = 0; i < 2; ++i)
        {
            ret = destBuf.writeUInt8(szCardCharArray[i]);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }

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
        // Set even on failure, so the caller can see how far reading got.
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
        ret = srcBuf.readUInt32(ref dwUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // bOutType is read only after dwUin succeeds, and each read fills its field in place.
        ret = srcBuf.readUInt8(ref bOutType);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // Each byte is read straight into the existing array slot, so the array is reused rather
        // than reallocated.
        for (int i = 0; i < 2; ++i)
        {
            ret = srcBuf.readUInt8(ref szCardCharArray[i]);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }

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
        // Endian handling is turned off on the caller's buffer before the same 7-byte layout is
        // read.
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
        ret = srcBuf.readUInt32(ref dwUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref bOutType);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        for (int i = 0; i < 2; ++i)
        {
            ret = srcBuf.readUInt8(ref szCardCharArray[i]);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }

        return ret;
    }

    //! 可视化
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
        buffer = visualBuf.getVisualBuf();
        return ret;
    }
    //! 可视化接口
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}",dwUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // x2 pads to two hex digits, so a bOutType of 5 prints as 0x05.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOutType]", "0x{0:x2}",bOutType);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // Writes the array label with its element count of 2; the loop below then appends each
        // byte in the same 0x form.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szCardCharArray]", 2);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        {
            for(int i = 0; i < 2; i++ )
            {
              ret = destBuf.sprintf("0x{0:x2}", szCardCharArray[i]);
              if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
              {
                return ret;
              }
            }
        }
        // One separator is written after both bytes, closing the array entry.
        ret = destBuf.sprintf("{0}",separator);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }
 
    //! SIZEINFO类函数,该类函数可以获取当前buffer中对应的sizeinfo的值
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        // Checks only emptiness and size before wrapping; the result comes entirely from the
        // overload below.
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
        // No size-info field exists for this record, so this always returns
        // TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
