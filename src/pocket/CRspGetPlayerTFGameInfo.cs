/*
 * Holds one response record (a result code, a nested CTFAllGameInfo, a 64-bit id, a 64-bit coin
 * count, experience and charm values) and converts it to and from bytes and text with the tsf4g
 * TDR buffers. Every byte[] overload checks the array, wraps it in a TdrReadBuf or TdrWriteBuf,
 * and hands off to the matching buffer overload. pack, unpack and load handle the same six fields
 * in the same order, so a change to one of them must be made in all three. Each step passes any
 * error straight back, and fields already handled stay as they are.
 */
using System;

namespace Pocket
{
public class CRspGetPlayerTFGameInfo : tsf4g_csharp_interface
{
    public int iResult;
    /// <summary>
    /// The constructor creates this object, so the pack, unpack, load and visualize calls below
    /// have a target unless the field is later set to null.
    /// </summary>
    public CTFAllGameInfo stTFGameInfo;
    /// <summary>
    /// construct resets this to 1, not 0.
    /// </summary>
    public ulong ullUin;
    public long llCoin64;
    public int iExp;
    public int iCharmValue;

    public CRspGetPlayerTFGameInfo ()
    {
        stTFGameInfo = new CTFAllGameInfo();
    }
    
    /// <summary>
    /// Both bounds are 1, so every cutVer argument ends up treated as version 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    
    /// <summary>
    /// Resets the fields to their defaults. If the nested construct fails it returns at once, with
    /// iResult already 0 but ullUin, llCoin64, iExp and iCharmValue left as they were.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        iResult = 0;
        ret = stTFGameInfo.construct();
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ullUin = 1;
        llCoin64 = 0;
        iExp = 0;
        iCharmValue = 0;

        return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // A null or empty array, or a size larger than the array, is rejected before any buffer
        // object is made. For example, size 64 with a 32-byte array fails here.
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref srcBuf, cutVer);
        // buffer and usedSize are changed only on success. After a failure the caller's values
        // stay as they were, even if bytes were already written.
        if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = srcBuf.getBeginPtr();
            usedSize = srcBuf.getUsedSize();
        }

        return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0 or one above CURRVERSION becomes CURRVERSION. For example, 0 becomes 1 and
        // 5 becomes 1.
        if (cutVer == 0 || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if (cutVer < BASEVERSION)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        
        
        // Write order is iResult (4 bytes), the nested struct, ullUin (8), llCoin64 (8), iExp (4)
        // and iCharmValue (4). That is 28 bytes around the nested struct's own length, and unpack
        // and load read in exactly this order.
        ret = destBuf.writeInt32(iResult);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        

        // The normalized cutVer is passed down, so the nested struct is written at the same
        // version.
        ret = stTFGameInfo.pack(ref destBuf, cutVer);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        

        ret = destBuf.writeUInt64(ullUin);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt64(llCoin64);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt32(iExp);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt32(iCharmValue);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }
    
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
        // Unlike pack, usedSize is set even when unpack fails. It then gives how far reading got
        // before the error.
        usedSize = srcBuf.getUsedSize();

        return ret;
    }    

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }
        if (cutVer < BASEVERSION)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        
        
        // Reads go straight into the fields. A failure partway through leaves earlier fields
        // overwritten and later ones holding their old values.
        ret = srcBuf.readInt32(ref iResult);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        

        ret = stTFGameInfo.unpack(ref srcBuf, cutVer);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        

        ret = srcBuf.readUInt64(ref ullUin);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt64(ref llCoin64);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref iExp);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref iCharmValue);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }    

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
        // As in unpack, usedSize is reported whether or not load succeeded.
        usedSize = srcBuf.getUsedSize();

        return ret;
    }    

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // Turns off endian handling on srcBuf before any read, so load reads the same field order
        // as unpack without that conversion. This method never turns it back on, so the caller's
        // buffer stays in that mode.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }
        if (cutVer < BASEVERSION)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        
        
        ret = srcBuf.readInt32(ref iResult);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        

        // The nested struct is read with load as well, so the whole record is read in the same
        // mode.
        ret = stTFGameInfo.load(ref srcBuf, cutVer);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        

        ret = srcBuf.readUInt64(ref ullUin);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt64(ref llCoin64);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref iExp);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref iCharmValue);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }
    
    /// <summary>
    /// Starts each call with a fresh TdrVisualBuf and assigns its text to buffer even on error. The
    /// caller then gets whatever was printed before the failure.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref System.String buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return ret;
    }
    
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
        
        
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", new object[]{iResult});
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        
        

        // The true argument prints a header line for the nested struct, not a formatted value. Its
        // fields follow from its own visualize call.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTFGameInfo]", true);
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // A negative indent is passed down unchanged, while a non-negative indent grows by one.
        // For example, indent 2 prints the nested fields at 3, and -1 stays -1.
        if (indent < 0)
        {
            ret = stTFGameInfo.visualize(ref destBuf, indent, separator);
        }
        else
        {
            ret = stTFGameInfo.visualize(ref destBuf, indent+1, separator);
        }
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        

        // The unsigned 64-bit ullUin is boxed and formatted with the same "{0:d}" pattern as the
        // signed fields.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", new object[]{ullUin});
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llCoin64]", "{0:d}", new object[]{llCoin64});
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExp]", "{0:d}", new object[]{iExp});
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCharmValue]", "{0:d}", new object[]{iCharmValue});
        if (ret!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// The array is checked first, so a bad buffer returns TDR_ERR_INVALID_BUFFER_PARAMETER.
    /// Otherwise the result comes from the overload below.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);        
        tsf4g_tdr_csharp.TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);
        return ret;
    }
    
    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf. sizeInfo is never written, so
    /// callers must not rely on its value.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
