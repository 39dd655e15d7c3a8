/*
 * Serializes a chat notification: a signed byte, a 32-bit ID, a 16-bit length and a fixed
 * 256-entry sbyte array, of which only the first nChatLen entries are used. pack, unpack and
 * visualize check that nChatLen lies in 0..256 and process only that many entries, so with
 * nChatLen = 3 a packed message is 1 + 4 + 2 + 3 = 10 bytes. load instead reads all 256 entries,
 * 263 bytes in all, without checking the length. The byte-array overloads only check the array and
 * wrap it; the TdrWriteBuf and TdrReadBuf overloads do the work, returning the first error met.
 */
using tsf4g_tdr_csharp;

namespace LorneDor {
public class CPacketNotifyChat: tsf4g_csharp_interface
{
    /// <summary>
    /// The array is allocated once at its full capacity of 256, and unpack and load fill it in
    /// place, so it always has room for the largest length allowed.
    /// </summary>
    public CPacketNotifyChat()
    {
        szChatInfo = new sbyte[256];
    }
    public sbyte chGamer;
    public int iChatCfgID;
    /// <summary>
    /// Counts the szChatInfo entries that are packed, unpacked and shown; valid values run from 0
    /// to 256, the array's capacity.
    /// </summary>
    public short nChatLen;
    public sbyte[] szChatInfo;


    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        return terror;
    }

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
    /// Writes chGamer, iChatCfgID and nChatLen, then checks the length and writes that many array
    /// entries; the unpack below must read them in this order.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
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
        terror = destBuf.writeInt8(chGamer);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        terror = destBuf.writeInt32(iChatCfgID);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        // The length is written before its range is checked, so if it is negative or over 256 the
        // call fails with 7 bytes already in destBuf.
        terror = destBuf.writeInt16(nChatLen);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        // A negative length would make the loop below write nothing, so it is reported as an error
        // rather than treated as empty.
        if (0 > nChatLen)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        
        if (256 < nChatLen)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // Only the used prefix is sent; entries from nChatLen to 255 never leave the object.
        for (int i0 = 0; i0 < nChatLen; ++i0 )
        {
        terror = destBuf.writeInt8(szChatInfo[i0]);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        }
        return terror;
    }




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

    /// <summary>
    /// Fields are overwritten as they are read, so a failure partway leaves earlier fields with new
    /// values; an out-of-range nChatLen is stored before the check rejects it.
    /// </summary>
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
        
        terror = srcBuf.readInt8(ref chGamer);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        terror = srcBuf.readInt32(ref iChatCfgID);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        terror = srcBuf.readInt16(ref nChatLen);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        if (0 > nChatLen)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        
        if (256 < nChatLen)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for (int i0 = 0; i0 < nChatLen; ++i0 )
        {
        // Writes into the array from the constructor; the range check above keeps i0 below 256.
        terror = srcBuf.readInt8(ref szChatInfo[i0]);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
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
    /// Unlike unpack, this reads the whole 256-entry array whatever nChatLen says, so the source
    /// must hold 263 bytes, and nChatLen is stored without a range check.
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
        terror = srcBuf.readInt8(ref chGamer);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        terror = srcBuf.readInt32(ref iChatCfgID);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        terror = srcBuf.readInt16(ref nChatLen);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        // The count is the fixed capacity 256, not nChatLen, so the layout matches the full
        // in-memory size of the array.
        for (int i0 = 0; i0 < 256; ++i0 )
        {
        terror = srcBuf.readInt8(ref szChatInfo[i0]);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        }
        return terror;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)		
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType terror = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return terror;
    }
    
    /// <summary>
    /// Prints the three scalar fields, then the used part of the array as hex bytes, and ends with
    /// the separator.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
        
        terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGamer]", "0x{0:x2}",   chGamer);
        
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
            
        
        terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iChatCfgID]", "{0:d}",   iChatCfgID);
        
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
            
        
        terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nChatLen]", "{0:d}",   nChatLen);
        
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
            
        
        // These are the same range checks as in pack, made before any array entry is read for
        // printing.
        if (0 > nChatLen)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        
        if (256 < nChatLen)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // printArray receives the element count, nChatLen; the loop below then prints the entries
        // themselves.
        terror = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szChatInfo]", nChatLen);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        
        for (int i0=0; i0 < nChatLen; ++i0)
        {
        
        // Each entry is printed as 0x plus two hex digits, so entries 1 and 2 give 0x010x02; no
        // separator comes between entries.
        terror = destBuf.sprintf("0x{0:x2}",   szChatInfo[i0]);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
            
        }  
        // Ends the array line with the separator after its last hex entry.
        terror = destBuf.sprintf("{0}", separator);
        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return terror;
        }
        return terror;
    }

    /// <summary>
    /// Applies the same array and size check as the other wrappers before building a read buffer.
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
	// No field of this type is marked as the size field, so this error comes back without reading
	// srcBuf and sizeInfo is left unchanged.
	return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

}
