/*
 * Holds a length-prefixed payload of up to 2080 signed bytes and converts it to and from bytes.
 * pack and unpack write or read a 16-bit length followed by exactly that many bytes, rejecting
 * lengths outside 0 through 2080. load reads the length and then all 2080 bytes. The array-taking
 * overloads wrap the array and delegate to the buffer-taking ones, and visualize prints the length
 * and the used bytes in hex.
 */
namespace Pocket
{
public class CTransInfo : tsf4g_csharp_interface
{
    /// <summary>
    /// nBuffLen is the count of leading szBuff bytes in use; pack, unpack and visualize all require
    /// it to lie between 0 and 2080.
    /// </summary>
    public short nBuffLen;
    public sbyte[] szBuff;
    /// <summary>
    /// Only allocates the 2080-byte array; construct adds nothing, so nBuffLen starts at 0 and
    /// every byte starts at 0.
    /// </summary>
    public CTransInfo ()
        {
         szBuff = new sbyte[2080];
        }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;


    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        return terr;
    }

    /// <summary>
    /// A null or empty array, or one shorter than size, fails; buffer and usedSize are updated only
    /// when packing succeeds.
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
        // The length goes out as 2 bytes before it is range-checked, so an out-of-range nBuffLen
        // fails with the prefix already written.
        terr = destBuf.writeInt16(nBuffLen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        if (0 > nBuffLen)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        if (2080 < nBuffLen)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;


        // Each used byte is written as one 8-bit value, so nBuffLen 5 packs to 2 + 5 = 7 bytes.
        for (int i = 0; i < nBuffLen; ++i)
        {
            terr = destBuf.writeInt8(szBuff[i]);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                return terr;
        }

        return terr;
    }

    /// <summary>
    /// usedSize is assigned even if unpacking fails, showing how many bytes were consumed.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer , int size , ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer , size );
        tsf4g_tdr_csharp.TdrError.ErrorType terr = unpack(ref srcBuf , cutVer);
        usedSize = srcBuf.getUsedSize ();
        return terr;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf ,uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((0 == cutVer) || (CURRVERSION < cutVer))
            cutVer = CURRVERSION;

        if (BASEVERSION > cutVer)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
         terr = srcBuf.readInt16(ref nBuffLen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        // The range check comes before the loop so the index stays inside szBuff, whatever length
        // the bytes carry.
        if (0 > nBuffLen)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        if (2080 < nBuffLen)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

        // Bytes past nBuffLen are not cleared and keep their earlier values.
        for (int i = 0; i < nBuffLen; ++i)
        {
            terr = srcBuf.readInt8( ref szBuff[i]);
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
    /// Calls disableEndian, then reads the length and all 2080 bytes regardless of nBuffLen, so
    /// this layout has a fixed-size payload of 2 + 2080 = 2082 bytes.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian ();
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((0 == cutVer) || (CURRVERSION < cutVer))
            cutVer = CURRVERSION;

        if (BASEVERSION > cutVer)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

         terr = srcBuf.readInt16(ref nBuffLen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        for (int i = 0; i < 2080; ++i)
        {
            terr = srcBuf.readInt8(ref szBuff[i]);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                return terr;
        }

        return terr;
    }

    /// <summary>
    /// The text is assigned from the visual buffer even on error, so it may hold partial output.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref string buffer ,int  indent ,char  separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType terr = visualize(ref destBuf , indent , separator);
        buffer = destBuf.getVisualBuf();
        return terr;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf , int indent,char  separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[nBuffLen]" ,"{0:d}" , nBuffLen);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        // Uses the same 0 to 2080 check as pack, so the printing loop never indexes past szBuff.
        if (0 > nBuffLen)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        if (2080 < nBuffLen)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

        // printArray emits an [szBuff] header carrying the count. Each used byte then follows as
        // 0x and two hex digits with nothing between them, so bytes 10 and 32 print as 0x0a0x20,
        // and a single separator closes the output.
        terr = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent , separator ,"[szBuff]" ,nBuffLen);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;
        for (int i = 0; i < nBuffLen; ++i)
        {
            terr = destBuf.sprintf("0x{0:x2}" , szBuff[i]);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                return terr;
        }
        terr = destBuf.sprintf("{0}" , separator);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        return terr;
    }

    /// <summary>
    /// Checks the array length and size, then defers to the overload below.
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
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf , ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
