/*
 * Holds six 32-bit counters and converts them to bytes and back. The array-taking pack, unpack and
 * load wrap a byte array in a write or read buffer and delegate to their buffer-taking overloads.
 * Those overloads clamp the version, handle the fields one by one in declaration order and stop at
 * the first error. unpack and load read the same layout, and load differs only in calling
 * disableEndian on the read buffer first. visualize renders each field as a labelled line, and
 * getSizeInfo only reports that no size information is set.
 */
namespace Pocket
{
public class CPlayerGameInfo : tsf4g_csharp_interface
{
    /// <summary>
    /// The six int fields form the whole wire layout. Every pack, unpack and load overload handles
    /// them in this order as 4-byte values, 24 bytes in all, so reordering or adding a field
    /// changes the format for every reader and writer.
    /// </summary>
    public int iWinNum;
    public int iLossNum;
    public int iEqualNum;
    public int iEscNum;
    public int iConWinNum;
    public int iCurRank;
    public CPlayerGameInfo ()
    {
    }

    /// <summary>
    /// Both version bounds are 1, so the clamping in pack, unpack and load turns every cutVer into
    /// 1. For example, cutVer 0 and cutVer 7 both end up as 1, and the too-small check cannot
    /// return an error while the two values stay equal.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;


    /// <summary>
    /// There is nothing to initialise: the fields keep their default of zero and the method always
    /// reports no error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        return terr;
    }

    /// <summary>
    /// Rejects a null or empty array, or a size larger than the array; a smaller size limits the
    /// write window to the first size bytes. buffer and usedSize change only when packing succeeds,
    /// so on failure usedSize keeps the caller's value.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer , int size , ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer , size);
        tsf4g_tdr_csharp.TdrError.ErrorType terr = pack(ref destBuf , cutVer);
        if (terr == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            // buffer is reassigned to the array the write buffer reports as its start, and
            // usedSize becomes the number of bytes written, 24 for this type.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return terr;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf ,uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0, or one above CURRVERSION, means the current version; any value still
        // below BASEVERSION is rejected before anything is written.
        if ((0 == cutVer) || (CURRVERSION < cutVer))
            cutVer = CURRVERSION;

        if (BASEVERSION > cutVer)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        // Each write returns at the first failure, leaving the earlier fields already in destBuf.
        terr = destBuf.writeInt32(iWinNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = destBuf.writeInt32(iLossNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = destBuf.writeInt32(iEqualNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = destBuf.writeInt32(iEscNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = destBuf.writeInt32(iConWinNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = destBuf.writeInt32(iCurRank);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        return terr;
    }

    /// <summary>
    /// Uses the same argument checks as pack, but usedSize is set even when unpacking fails, giving
    /// the number of bytes consumed before the error.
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
         // Fields are overwritten in order, so a read that fails part way leaves the earlier
         // fields holding new values and the later ones holding old ones.
         terr = srcBuf.readInt32(ref iWinNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iLossNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iEqualNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iEscNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iConWinNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iCurRank);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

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


    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // disableEndian is called on the read buffer before any read, and it is the one step that
        // sets load apart from unpack here; the field order that follows matches unpack.
        srcBuf.disableEndian ();
        tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((0 == cutVer) || (CURRVERSION < cutVer))
            cutVer = CURRVERSION;

        if (BASEVERSION > cutVer)
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

         terr = srcBuf.readInt32(ref iWinNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iLossNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iEqualNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iEscNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iConWinNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        terr = srcBuf.readInt32(ref iCurRank);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr)
            return terr;

        return terr;
    }

    /// <summary>
    /// Builds a fresh visual buffer, fills it through the buffer-taking overload and hands back its
    /// text. buffer is assigned even if a field fails, so it may hold partial output.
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

        // Each field is printed with its bracketed name as the label, in the {0:d} decimal format,
        // at the given indent and separator; the first error ends the output.
        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iWinNum]" ,"{0:d}" , iWinNum);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iLossNum]" ,"{0:d}" , iLossNum);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iEqualNum]" ,"{0:d}" , iEqualNum);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iEscNum]" ,"{0:d}" , iEscNum);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iConWinNum]" ,"{0:d}" , iConWinNum);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf , indent , separator ,"[iCurRank]" ,"{0:d}" , iCurRank);
        if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            return terr;

        return terr;
    }

    /// <summary>
    /// Checks the array length and size, then defers to the overload below, so even a valid buffer
    /// yields the not-set error and sizeInfo stays untouched.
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
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or writing sizeInfo.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf , ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
