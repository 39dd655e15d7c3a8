/*
 * Serializes a packet that holds a signed byte and a 32-bit integer, in that order, through the
 * TDR buffer classes. Each operation has two overloads: the byte-array one checks the array and
 * size, wraps them in a TdrWriteBuf or TdrReadBuf, and calls the buffer overload, which does the
 * field-by-field work. pack and unpack (or load) must visit the fields in the same order, so the
 * wire form is 5 bytes, 1 then 4. Every method returns a TdrError code rather than throwing, and
 * it stops at the first failing step.
 */
using tsf4g_tdr_csharp;

namespace LorneDor {
public class CPacketBaseInfo: tsf4g_csharp_interface
{
    /// <summary>
    /// Goes on the wire first, as one byte; visualize prints it as two hex digits, so 5 shows as
    /// 0x05.
    /// </summary>
    public sbyte chTotalTimeoutSwitch;
    public int iTotalTimeoutCount;


    /// <summary>
    /// With both versions at 1, the clamping in pack, unpack and load turns any cutVer (0, 1 or
    /// larger) into 1, so the BASEVERSION check passes.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        return terror;
    }

    /// <summary>
    /// size is the writable length inside buffer and may be smaller than the array; an empty array
    /// or a size past its end is refused before any write. On failure usedSize keeps its old value,
    /// so callers should read it only after TDR_NO_ERROR.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer,  int size, ref int usedSize,  uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

        TdrError.ErrorType terror = pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == terror)
        {
            // Takes the array back from the write buffer, which holds the 5 encoded bytes at its
            // start on success.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        
        return terror;
    }


    
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        // A cutVer of 0 means "current"; a value newer than this class knows is also lowered to
        // CURRVERSION.
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        terror = destBuf.writeInt8(chTotalTimeoutSwitch);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        terror = destBuf.writeInt32(iTotalTimeoutCount);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        return terror;
    }




    /// <summary>
    /// Unlike pack, this sets usedSize even when decoding fails, so it then tells how many bytes
    /// were consumed before the error.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType terror = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
       
        return terror;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        terror = srcBuf.readInt8(ref chTotalTimeoutSwitch);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        terror = srcBuf.readInt32(ref iTotalTimeoutCount);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        return terror;
    }




    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType terror = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
       
        return terror;
    }
    
    /// <summary>
    /// Reads the same two fields in the same order as unpack; the only difference is the endian
    /// setting made below.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
         //禁止大小端转换,在内存拷贝载入时禁止使用大小端转换
        srcBuf.disableEndian();
        
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        terror = srcBuf.readInt8(ref chTotalTimeoutSwitch);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        terror = srcBuf.readInt32(ref iTotalTimeoutCount);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        return terror;
    }

    /// <summary>
    /// Builds a fresh text buffer, so the string returned holds only this packet's fields, one
    /// printVariable entry per field.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)		
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType terror = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return terror;
    }
    
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        
        terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTotalTimeoutSwitch]", "0x{0:x2}",   chTotalTimeoutSwitch);
        
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
            
        
        terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotalTimeoutCount]", "{0:d}",   iTotalTimeoutCount);
        
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
            
        return terror;
    }

    /// <summary>
    /// Has the same range check as the other wrappers, which depends on size not going past the
    /// array's length.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
    	if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType terror = getSizeInfo(srcBuf, ref sizeInfo);
        return terror;
    }
    
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {		
	// This type defines no size field, so the error is returned without reading srcBuf, and
	// sizeInfo is left unchanged.
	return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

}
