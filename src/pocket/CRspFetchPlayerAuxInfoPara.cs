/*
 * Bundles a result code with three nested player records and frames them for sending. Encode packs
 * everything into a scratch array at the newest version and prepends a four-byte header holding
 * the total length and the version. Decode skips that header and unpacks the rest. pack, unpack
 * and load each handle iResult first, then pass the same buffer and cut version to the nested
 * records in a fixed order, so the nested layouts follow one another in that order. visualize
 * prints the result and then each nested record one indent level deeper.
 */
using System;

namespace Pocket
{

public class CRspFetchPlayerAuxInfoPara: tsf4g_csharp_interface, frame_encode_decode_interface
{
    /// <summary>
    /// The nested records must exist before construct runs, since construct calls into each of
    /// them. The error code that construct returns is discarded here.
    /// </summary>
    public CRspFetchPlayerAuxInfoPara ()
    {
        stFreeCoinInfo = new CPlayerAuxFreeCoinInfo();
        stSignInInfo = new CPlayerAuxSignInInfo();
        stBankruptInfo = new CPlayerAuxBankrupt();
        construct();
    }

    /// <summary>
    /// CURRVERSION 2 is the version stamped into Encode's header, and the version used when cutVer
    /// is 0.
    /// </summary>
    public static readonly uint BASEVERSION = (uint)1;
    public static readonly uint CURRVERSION = (uint)2;

    /// <summary>
    /// Sets iResult to its starting value of 1, then constructs the nested records in order,
    /// returning the first error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        iResult = 1;
        iRet = stFreeCoinInfo.construct();

        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = stSignInInfo.construct();

        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = stBankruptInfo.construct();

        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// The caller supplies buffer, which must hold at least usedSize bytes because it is not
    /// resized here. The payload may take up to 32764 bytes, so with the header a frame is at most
    /// 32768. On failure usedSize is 0 and buffer is left as it was.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
    {
        int keepUsedSize = 0;
        byte[] cTempNetBuf = new byte[32 * 1024 - 4];
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref cTempNetBuf, 32 * 1024 - 4, ref keepUsedSize, 0);
        if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            // The length counts the four header bytes too. For example, a 30-byte payload gives
            // usedSize 34, so bytes 0-1 become 0x00 0x22 and bytes 2-3 become 0x00 0x02.
            usedSize = keepUsedSize + 4;
            Int16 _tmpLen = (Int16)usedSize;
            // Converting to network order before GetBytes makes the two bytes come out big-endian
            // on any host.
            _tmpLen = System.Net.IPAddress.HostToNetworkOrder(_tmpLen);
            byte[] _tmpBuf = BitConverter.GetBytes(_tmpLen);
            buffer[0] = _tmpBuf[0];
            buffer[1] = _tmpBuf[1];

            Int16 _tmpCurVer = System.Net.IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
            byte[] _tmpCurVerBuf = BitConverter.GetBytes(_tmpCurVer);
            buffer[2] = _tmpCurVerBuf[0];
            buffer[3] = _tmpCurVerBuf[1];
            // Copies the packed payload after the header, shifting each byte four places up.
            for(int i = 4; i < usedSize; ++i)
            {
                buffer[i] = cTempNetBuf[i-4];
            }
        }
        else
        {
            usedSize = 0;
        }
        return iRet;
    }

    /// <summary>
    /// Expects the frame layout Encode produces. The four header bytes are skipped without reading
    /// the length or version, and the remaining size-4 bytes are unpacked as CURRVERSION. The
    /// bytes-used count is discarded, so trailing unread bytes go unreported.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
    {
        // The scratch array is size bytes long, but only its first size-4 bytes are filled. The
        // last four stay zero and lie outside the range passed to unpack.
        byte[] cTempNetBuf = new byte[size];
        for(int i = 4; i < size; ++i)
        {
            cTempNetBuf[i-4] = buffer[i];
        }

        int keepUsedSize = 0;
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref cTempNetBuf, size - 4, ref keepUsedSize, 0);
        return iRet;
    }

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
    /// Writes iResult, then the free-coin, sign-in and bankrupt records; unpack and load read them
    /// in that same order. Each nested record gets the already-clamped cutVer and clamps it again
    /// against its own versions. So at cutVer 1 the sign-in record drops ch7DaysSignFlag, while the
    /// bankrupt record is identical at either version.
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
        
        
                                        
        iRet = destBuf.writeInt32((int)iResult); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                            
        iRet = stFreeCoinInfo.pack(ref destBuf, cutVer); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                            
        iRet = stSignInInfo.pack(ref destBuf, cutVer); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                            
        iRet = stBankruptInfo.pack(ref destBuf, cutVer); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        return iRet;    
    }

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
    /// Mirrors pack. A failure in any nested record ends the read, leaving earlier fields filled
    /// and later ones unchanged.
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
        
        
                                           
        iRet = srcBuf.readInt32(ref iResult); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                            
        iRet = stFreeCoinInfo.unpack(ref srcBuf, cutVer); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                            
        iRet = stSignInInfo.unpack(ref srcBuf, cutVer); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                            
        iRet = stBankruptInfo.unpack(ref srcBuf, cutVer); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        
        return iRet;    
    }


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
    /// Calls disableEndian on srcBuf before its own read. The nested sign-in and bankrupt loads
    /// call it again on the same buffer before reading their fields.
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
        
        
                                        
        iRet = srcBuf.readInt32(ref iResult); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                            
        iRet = stFreeCoinInfo.load(ref srcBuf, cutVer); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                            
        iRet = stSignInInfo.load(ref srcBuf, cutVer); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
                            
        iRet = stBankruptInfo.load(ref srcBuf, cutVer); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        return iRet;    
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);
        buffer = visualBuf.getVisualBuf();
        
        return iRet; 
    }

    /// <summary>
    /// Prints iResult, then, for each nested record, a labelled header entry followed by that
    /// record's own fields. Printing stops at the first error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[iResult]", "{0:d}", (int)iResult); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[stFreeCoinInfo]", true); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        // A non-negative indent is passed down one level deeper, so indent 0 nests the child's
        // fields at 1. A negative indent is passed on unchanged.
        if (0 > indent)
            iRet = stFreeCoinInfo.visualize(ref destBuf, indent, separator);
        else
            iRet = stFreeCoinInfo.visualize(ref destBuf, indent+1, separator);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[stSignInInfo]", true); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        if (0 > indent)
            iRet = stSignInInfo.visualize(ref destBuf, indent, separator);
        else
            iRet = stSignInInfo.visualize(ref destBuf, indent+1, separator);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, (string)"[stBankruptInfo]", true); 
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        if (0 > indent)
            iRet = stBankruptInfo.visualize(ref destBuf, indent, separator);
        else
            iRet = stBankruptInfo.visualize(ref destBuf, indent+1, separator);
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
    /// This record, like the nested ones shown, has no size-info setting, so the call always fails.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf  srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
                                                       
    /// <summary>
    /// Starts at 1 after construct and is packed first, ahead of the nested records.
    /// </summary>
    public int iResult;                                    
                                                                    
                                                       
    public CPlayerAuxFreeCoinInfo  stFreeCoinInfo;                                    
                                                                    
                                                       
    public CPlayerAuxSignInInfo  stSignInInfo;                                    
                                                                    
                                                       
    public CPlayerAuxBankrupt  stBankruptInfo;                                    
                                                                    
}

}
