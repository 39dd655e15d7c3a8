/*
 * Defines two player records, a sign-in record and a bankrupt record, that turn their public
 * fields into bytes and back and print them as text. Each pack writes the fields in declared order
 * into a TdrWriteBuf, and each unpack or load reads them back from a TdrReadBuf in that same
 * order, so writer and readers must change together. The byte[] overloads check the array, wrap it
 * in a buffer and delegate to the buffer overloads, which an enclosing record can also call
 * directly on a buffer it shares. A cut version chooses which fields take part, and only the
 * sign-in record has a field that depends on it.
 */
using System;

namespace Pocket
{

/// <summary>
/// Sign-in state with five fields. The last one, ch7DaysSignFlag, is present in the byte stream
/// only from version 2 on, so a version-1 stream carries just the first four fields.
/// </summary>
public class CPlayerAuxSignInInfo: tsf4g_csharp_interface
{
    public CPlayerAuxSignInInfo ()
    {
    }

    /// <summary>
    /// BASEVERSION is the oldest cut version accepted and CURRVERSION the newest, which is used
    /// when the caller passes 0. VERSION_ch7DaysSignFlag is the first version whose stream includes
    /// ch7DaysSignFlag.
    /// </summary>
    public static readonly uint BASEVERSION = (uint)1;
    public static readonly uint CURRVERSION = (uint)2;
    public static readonly uint VERSION_ch7DaysSignFlag = (uint)2;

    /// <summary>
    /// There is nothing to set up here, so it always returns TDR_NO_ERROR and the fields keep their
    /// C# default of zero until they are assigned or read.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }

    /// <summary>
    /// Packs into the first size bytes of the caller's array. On success, buffer is replaced with
    /// the write buffer's begin pointer and usedSize gets the number of bytes written. On any
    /// error, both stay as they were. A null, empty or too-short array fails with
    /// TDR_ERR_INVALID_BUFFER_PARAMETER before anything is written.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet) {
            buffer = srcBuf.getBeginPtr();
            usedSize = srcBuf.getUsedSize();
        }

        return iRet;
    }

    /// <summary>
    /// Writes the fields in a fixed order and stops at the first writer error, returning that
    /// error. Bytes already written by earlier fields stay in destBuf.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // A cut version of 0, or one above CURRVERSION, means the newest layout. For example, 0
        // becomes 2 and 5 becomes 2, while 1 stays 1.
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        // BASEVERSION is 1 and 0 has already been mapped upward, so cutVer is at least 1 here.
        // This error is therefore reached only if BASEVERSION is raised.
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        
                                                           
        iRet = destBuf.writeInt32((int)iMonthSignCount); 
        // Returning at once keeps the first failing field's error. Without the early return, a
        // later successful write would overwrite iRet with TDR_NO_ERROR.
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                                                     
        iRet = destBuf.writeUInt32((uint)dwWeekSignMask); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                           
        iRet = destBuf.writeInt8((sbyte)chAccumClaimableCount); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                                                     
        iRet = destBuf.writeUInt32((uint)dwAccumClaimedMask); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                          
        // With cutVer 1, this test fails and the output ends after dwAccumClaimedMask. With cutVer
        // 0 or 2, ch7DaysSignFlag is appended as a final sbyte.
        if (VERSION_ch7DaysSignFlag <= cutVer)
        {
        iRet = destBuf.writeInt8((sbyte)ch7DaysSignFlag); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        }

        return iRet;    
    }

    /// <summary>
    /// Reads from the first size bytes of buffer, with the same array checks as pack. Unlike pack,
    /// usedSize is set even when reading fails, giving the bytes consumed before the failure.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads the fields in exactly the order pack writes them. If reader and writer use different
    /// cut versions, they disagree on whether the final byte belongs to this record.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        
                                                         
        iRet = srcBuf.readInt32(ref iMonthSignCount); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                          
        iRet = srcBuf.readUInt32(ref dwWeekSignMask); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                         
        iRet = srcBuf.readInt8(ref chAccumClaimableCount); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                          
        iRet = srcBuf.readUInt32(ref dwAccumClaimedMask); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                        
        // When the stream is older than version 2, the flag is absent. It is then reset to 0
        // rather than keeping a value from an earlier read into this object.
        if (VERSION_ch7DaysSignFlag <= cutVer)
        {
        iRet = srcBuf.readInt8(ref ch7DaysSignFlag); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        }
        else
            ch7DaysSignFlag = 0;
        
        return iRet;    
    }


    /// <summary>
    /// Same array checks and usedSize handling as the byte[] unpack, but reads through load.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads the same fields in the same order, with the same version handling, as unpack. The only
    /// difference is the disableEndian call on srcBuf before the first read.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        
                                                           
        iRet = srcBuf.readInt32(ref iMonthSignCount); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                                                     
        iRet = srcBuf.readUInt32(ref dwWeekSignMask); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                           
        iRet = srcBuf.readInt8(ref chAccumClaimableCount); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                                                     
        iRet = srcBuf.readUInt32(ref dwAccumClaimedMask); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                          
        // As in unpack, a version-1 stream leaves ch7DaysSignFlag at 0.
        if (VERSION_ch7DaysSignFlag <= cutVer)
        {
        iRet = srcBuf.readInt8(ref ch7DaysSignFlag); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        }
        else
            ch7DaysSignFlag = 0;
        
        return iRet;    
    }

    /// <summary>
    /// Builds the text in a fresh TdrVisualBuf and hands its contents back through buffer. This
    /// happens even when a print step failed, so buffer may then hold only the entries printed
    /// before the error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);
        buffer = visualBuf.getVisualBuf();
        
        return iRet; 
    }

    /// <summary>
    /// Prints one labelled entry per field and stops at the first error. Counts and masks use
    /// {0:d], while the two sbyte fields use two-digit hex, so a ch7DaysSignFlag of 1 prints as
    /// 0x01. ch7DaysSignFlag is printed whatever version the data came from.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[iMonthSignCount]", "{0:d}", (int)iMonthSignCount); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                                          
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[dwWeekSignMask]", "{0:d}", (uint)dwWeekSignMask); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                                            
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[chAccumClaimableCount]", "0x{0:x2}", (sbyte)chAccumClaimableCount); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                                          
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[dwAccumClaimedMask]", "{0:d}", (uint)dwAccumClaimedMask); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                                          
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[ch7DaysSignFlag]", "0x{0:x2}", (sbyte)ch7DaysSignFlag); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        return iRet;    
    }

    /// <summary>
    /// Checks the array and wraps it, then defers to the overload below. The result is therefore
    /// either TDR_ERR_INVALID_BUFFER_PARAMETER or TDR_ERR_HAVE_NOT_SET_SIZEINFO, and sizeInfo is
    /// never written.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

        return iRet;
    }

    /// <summary>
    /// This record has no size-info setting, so the call always fails and leaves sizeInfo
    /// unchanged.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf  srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
                                                       
    /// <summary>
    /// Written first in the stream, as a 32-bit signed value.
    /// </summary>
    public int iMonthSignCount;                                    
                                                                    
                                                       
    /// <summary>
    /// Both masks are carried as plain uint values, and no code here checks which bits are set.
    /// </summary>
    public uint dwWeekSignMask;                                    
                                                                    
                                                       
    /// <summary>
    /// Packed as an sbyte, so it holds -128 to 127. It is printed in hex, not decimal.
    /// </summary>
    public sbyte chAccumClaimableCount;                                    
                                                                    
                                                       
    public uint dwAccumClaimedMask;                                    
                                                                    
                                                       
    /// <summary>
    /// Present in the stream only at version 2 and above; see VERSION_ch7DaysSignFlag.
    /// </summary>
    public sbyte ch7DaysSignFlag;                                    
                                                                    
}

/// <summary>
/// Bankrupt state of two 16-bit fields. CURRVERSION equals BASEVERSION, so every cut version
/// collapses to 1 and the layout never varies.
/// </summary>
public class CPlayerAuxBankrupt: tsf4g_csharp_interface
{
    public CPlayerAuxBankrupt ()
    {
    }

    public static readonly uint BASEVERSION = (uint)1;
    public static readonly uint CURRVERSION = (uint)1;

    /// <summary>
    /// Has nothing to initialise and always reports TDR_NO_ERROR.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }

    /// <summary>
    /// Same array checks and result handling as the sign-in record's byte[] pack: buffer and
    /// usedSize change only on success.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet) {
            buffer = srcBuf.getBeginPtr();
            usedSize = srcBuf.getUsedSize();
        }

        return iRet;
    }

    /// <summary>
    /// Writes nTodayRewardLeft, then nDidFirstBuy. For example, cutVer 0 and cutVer 2 both become 1
    /// here, so a parent packing at version 2 still gets this fixed two-field layout.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        
                                                            
        iRet = destBuf.writeInt16((short)nTodayRewardLeft); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                            
        iRet = destBuf.writeInt16((short)nDidFirstBuy); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        return iRet;    
    }

    /// <summary>
    /// usedSize is reported after reading even when the read fails.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads the two shorts in pack's order, stopping at the first error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        
                                                           
        iRet = srcBuf.readInt16(ref nTodayRewardLeft); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                           
        iRet = srcBuf.readInt16(ref nDidFirstBuy); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        
        return iRet;    
    }


    /// <summary>
    /// Same array checks and usedSize handling as unpack, but reads through load.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Differs from unpack only by calling disableEndian on srcBuf before reading.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        
                                                            
        iRet = srcBuf.readInt16(ref nTodayRewardLeft); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                            
        iRet = srcBuf.readInt16(ref nDidFirstBuy); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        
        return iRet;    
    }

    /// <summary>
    /// buffer receives the text even if a print step failed partway.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);
        buffer = visualBuf.getVisualBuf();
        
        return iRet; 
    }

    /// <summary>
    /// Both fields print in decimal, unlike the sbyte fields of the sign-in record, which print in
    /// hex.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[nTodayRewardLeft]", "{0:d}", (short)nTodayRewardLeft); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                                                                         
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[nDidFirstBuy]", "{0:d}", (short)nDidFirstBuy); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        return iRet;    
    }

    /// <summary>
    /// Returns either the invalid-buffer error or TDR_ERR_HAVE_NOT_SET_SIZEINFO, and never writes
    /// sizeInfo.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

        return iRet;
    }

    /// <summary>
    /// Always fails, because this record has no size-info setting.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf  srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
                                                       
    public short nTodayRewardLeft;                                    
                                                                    
                                                       
    /// <summary>
    /// Held and printed as a 16-bit number, not as a bool.
    /// </summary>
    public short nDidFirstBuy;                                    
                                                                    
}

}
