/*
 * Carries a result header of six fields plus up to 300 nested status records, and converts it to
 * and from bytes. Encode packs the object into a scratch array and prefixes it with a 4-byte frame
 * header; Decode skips that header and unpacks the rest. The pack and unpack overloads handle the
 * six header fields and then exactly iUinNum records from astStatusList, with iUinNum limited to 0
 * through 300, while load reads all 300 records. Each step stops at the first error, and construct
 * resets the header and calls construct on every record.
 */
using System;
using System.Text;

namespace Pocket
{
public class CRspBatchQueryPlayerStatus : tsf4g_csharp_interface, frame_encode_decode_interface
{
    public int iResult;
    public int iTransparent;
    public int iServiceTag;
    public uint dwSrcUin;
    public int iFecthingMask;
    public int iUinNum;
    /// <summary>
    /// A fixed array of 300 records, allocated once in the constructor. iUinNum says how many of
    /// them pack, unpack and visualize use; the rest stay allocated but are ignored.
    /// </summary>
    public CPlayerCareStatus[] astStatusList;
    /// <summary>
    /// Every slot is filled with a new record before construct runs, because construct calls
    /// construct on each element and needs every slot to be non-null.
    /// </summary>
    public CRspBatchQueryPlayerStatus ()
        {
         astStatusList = new CPlayerCareStatus[300];
         for (int i = 0; i < 300; ++i)
         {
            astStatusList[i] = new CPlayerCareStatus ();
         }
          construct();
        }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;


    /// <summary>
    /// Sets iResult and iTransparent to -1 and the other header fields to 0, so a fresh object
    /// packs with no records. It then resets all 300 records and returns the first error any of
    /// them reports.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
         iResult = -1;
         iTransparent = -1;
         iServiceTag = 0;
         dwSrcUin = 0;
         iFecthingMask = 0;
         iUinNum = 0;

        for (int i = 0; i < 300; ++i)
        {
            terr = astStatusList[i].construct();
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
                return terr;
        }
        return terr;
    }

    /// <summary>
    /// Packs into a 32764-byte scratch array with cutVer 0, meaning the current version, then
    /// writes a 4-byte header followed by the packed bytes into buffer, which must hold at least
    /// usedSize bytes. On a pack error usedSize is 0 and buffer is left unchanged.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
    {
        int iLen = 0 ;
        byte[] temp = new  byte[32764];

        tsf4g_tdr_csharp.TdrError.ErrorType terr = pack(ref temp , 32764 , ref iLen , 0);

        if (terr == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            // usedSize includes the header: with iUinNum 0 the six header fields pack to 24 bytes,
            // so usedSize is 28.
            usedSize = iLen + 4;

            // Bytes 0 and 1 hold usedSize as a 16-bit big-endian value, because HostToNetworkOrder
            // converts to network order before BitConverter takes the bytes. For 28 they are 0x00
            // and 0x1C.
            short section_length = (short)usedSize;
            section_length = System.Net.IPAddress.HostToNetworkOrder(section_length);
            byte[] data_length = BitConverter.GetBytes(section_length);
            buffer[0] = data_length[0];
            buffer[1] = data_length[1];

            // Bytes 2 and 3 hold CURRVERSION in the same way, 0x00 then 0x01.
            short endcode = System.Net.IPAddress.HostToNetworkOrder((short)CURRVERSION);
            byte[] data = BitConverter.GetBytes(endcode);
            buffer[2] = data[0];
            buffer[3] = data[1];

            // The packed body is copied after the header, so temp[0] lands in buffer[4].
            for (int iIndex = 4; iIndex < usedSize; ++iIndex)
            {
                buffer[iIndex] = temp[iIndex - 4];
            }
        }
        else
        {
            usedSize = 0;
        }
        return terr;
    }

    /// <summary>
    /// Skips the first 4 header bytes without reading them, copies the remaining size - 4 bytes
    /// into a fresh array and unpacks exactly that many with cutVer 0. The length and version in
    /// the header play no part.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer , int size)
    {
        byte[] temp = new byte[size];
        for (int iIndex = 4; iIndex < size; ++iIndex)
        {
            temp[iIndex - 4] = buffer[iIndex];
        }
        int sizet=0 ;
        // sizet receives the number of bytes consumed but is not passed back, so the caller sees
        // only the error code.
        tsf4g_tdr_csharp.TdrError.ErrorType terr = unpack( ref temp , size-4 , ref sizet , 0 );
        return terr;
    }

    /// <summary>
    /// Uses the same buffer checks as the other types: a null or empty array, or a size beyond the
    /// array, fails. buffer and usedSize change only on success.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer , int size , ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer , size);
        tsf4g_tdr_csharp.TdrError.ErrorType terr = pack(ref destBuf , cutVer);
        if (terr == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return terr;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf ,uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((0 == cutVer) || (CURRVERSION < cutVer))
            cutVer = CURRVERSION;

        if (BASEVERSION > cutVer)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        // The six header fields go out in declaration order, each as 4 bytes, with dwSrcUin
        // written as unsigned.
        terr = destBuf.writeInt32(iResult);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = destBuf.writeInt32(iTransparent);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = destBuf.writeInt32(iServiceTag);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = destBuf.writeUInt32(dwSrcUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = destBuf.writeInt32(iFecthingMask);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = destBuf.writeInt32(iUinNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        // iUinNum is already written by the time it is range-checked, so a value outside 0 to 300
        // fails after the count is in destBuf.
        if (iUinNum < 0)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        if (iUinNum > 300)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;


        // Only the first iUinNum records are packed, each through its own pack with the same
        // cutVer. For iUinNum 3, the output is the 24 header bytes followed by three packed
        // records.
        for (int i = 0; i < iUinNum; ++i)
        {
            terr = astStatusList[i].pack(ref destBuf , cutVer);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                return terr;
        }

        return terr;
    }

    /// <summary>
    /// usedSize is set whether or not unpacking succeeds, reporting how far the read got.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer , int size , ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer , size);
        tsf4g_tdr_csharp.TdrError.ErrorType terr = unpack(ref srcBuf , cutVer);
        usedSize = srcBuf.getUsedSize();
        return terr;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf ,uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((0 == cutVer) || (CURRVERSION < cutVer))
            cutVer = CURRVERSION;

        if (BASEVERSION > cutVer)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
         terr = srcBuf.readInt32(ref iResult);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iTransparent);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iServiceTag);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readUInt32(ref dwSrcUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iFecthingMask);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iUinNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        // Checking before the loop keeps the record index inside the 300-element array, whatever
        // count the bytes carry.
        if (iUinNum < 0)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        if (iUinNum > 300)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

        // Only iUinNum records are read. Slots past that count keep whatever they held before, so
        // a reused object may carry earlier records beyond iUinNum.
        for (int i = 0; i < iUinNum; ++i)
        {
            terr = astStatusList[i].unpack(ref srcBuf , cutVer);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                return terr;
        }

        return terr;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref  byte[] buffer , int size ,ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
         tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer , size);
        tsf4g_tdr_csharp.TdrError.ErrorType terror = load(ref srcBuf , cutVer);
        usedSize = srcBuf.getUsedSize();
        return terror;
    }


    /// <summary>
    /// Calls disableEndian, then reads the header fields as unpack does. It then loads all 300
    /// records whatever iUinNum holds, so the layout it reads has a fixed-size record array.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian ();
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((0 == cutVer) || (CURRVERSION < cutVer))
            cutVer = CURRVERSION;

        if (BASEVERSION > cutVer)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

         terr = srcBuf.readInt32(ref iResult);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iTransparent);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iServiceTag);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readUInt32(ref dwSrcUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iFecthingMask);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iUinNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        // The loop bound is the constant 300, the array's length, so the index stays in range
        // without consulting iUinNum.
        for (int i = 0; i < 300; ++i)
        {
            terr = astStatusList[i].load(ref srcBuf , cutVer);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                return terr;
        }

        return terr;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref string buffer ,int  indent ,char  separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType terr = visualize(ref destBuf , indent , separator);
        buffer = destBuf.getVisualBuf();
        return terr;
    }

    /// <summary>
    /// Prints each header field as a labelled decimal line and checks iUinNum the same way pack
    /// does. For each used record it then prints an indexed [astStatusList] line followed by the
    /// record's own fields.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf , int indent,char  separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iResult]" ,"{0:d}" , iResult);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iTransparent]" ,"{0:d}" , iTransparent);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iServiceTag]" ,"{0:d}" , iServiceTag);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[dwSrcUin]" ,"{0:d}" , dwSrcUin);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iFecthingMask]" ,"{0:d}" , iFecthingMask);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iUinNum]" ,"{0:d}" , iUinNum);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        if (iUinNum < 0)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        if (300 < iUinNum)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

        for (int i = 0; i < iUinNum; ++i)
        {
            // A null slot is skipped rather than ending the output. The constructor fills every
            // slot, so this applies only if a slot is later set to null.
            if (astStatusList[i] == null)
                continue;
            terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator , "[astStatusList]" , i , true);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                return terr;

            // A negative indent is passed down unchanged; any other indent grows by one so nested
            // records print one level deeper. For indent 0, a record's fields print at 1.
            if (indent < 0 )
                terr = astStatusList[i].visualize(ref destBuf , indent , separator);
            else
                terr = astStatusList[i].visualize(ref destBuf , indent + 1 , separator);

            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                return terr;
        }

        return terr;
    }

    /// <summary>
    /// Validates the array length and size, then defers to the overload below, which always reports
    /// the not-set error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer , int size , ref uint sizeInfo)
    {
        if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer , size);
        tsf4g_tdr_csharp.TdrError.ErrorType terr = getSizeInfo(srcBuf , ref sizeInfo);
        return terr;
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is never written.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf , ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
