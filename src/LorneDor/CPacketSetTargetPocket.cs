/*
 * Serializes a packet made of one signed byte, chPocketID, so every successful pack writes exactly
 * 1 byte. The byte-array overloads check the array and size, wrap it in a TdrWriteBuf or
 * TdrReadBuf, and pass it to the buffer overloads, which clamp cutVer and then write or read the
 * field. The methods return TdrError codes instead of throwing.
 */
using tsf4g_tdr_csharp;

namespace LorneDor {
public class CPacketSetTargetPocket: tsf4g_csharp_interface
{
    /// <summary>
    /// This is the only field, and its single byte is the whole wire form.
    /// </summary>
    public sbyte chPocketID;


    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        return terror;
    }

    /// <summary>
    /// size may be smaller than the array; on failure buffer and usedSize are left as they were,
    /// and on success usedSize should be 1.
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
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        
        return terror;
    }


    
    /// <summary>
    /// Writing a single byte needs no count or range check; the only failures are the version check
    /// and the write itself.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        // Both versions are 1, so any cutVer ends as 1 here and the check below passes.
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        terror = destBuf.writeInt8(chPocketID);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        return terror;
    }




    /// <summary>
    /// usedSize is set even when reading fails, reporting how far the read buffer advanced.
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
        
        terror = srcBuf.readInt8(ref chPocketID);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        return terror;
    }




    /// <summary>
    /// Uses the same wrapper checks as unpack, then calls the load overload below.
    /// </summary>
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
    /// For one byte the endian setting changes nothing, so this reads the same value as unpack.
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
        terror = srcBuf.readInt8(ref chPocketID);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        return terror;
    }

    /// <summary>
    /// A new TdrVisualBuf is used on each call, so the output holds only this packet's line.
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
        
        // Shows the byte as 0x with two hex digits, so 7 prints as 0x07.
        terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPocketID]", "0x{0:x2}",   chPocketID);
        
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
            
        return terror;
    }

    /// <summary>
    /// Uses the same buffer and size checks as the other wrappers before building a read buffer.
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
	// This type has no size field, so the call ends here with this error and sizeInfo is left
	// unchanged.
	return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

}
