/*
 * Converts a notice that pairs dwUin with a nested CTOTableData between its fields and a byte
 * buffer, and renders both as indented text. The byte[] overloads validate the array, wrap it and
 * call the buffer overloads, which handle dwUin first and then pass the same buffer and the
 * clamped cutVer to stTableData's method of the same name. Errors from either part stop the work
 * and are returned as they are, so the nested record is not touched when dwUin fails. visualize
 * prints a header for the nested record and then its fields one indent level deeper.
 */
namespace Pocket
{
    using tsf4g_tdr_csharp;

    public class CTOPlayerNeedReqCardNotify : tsf4g_csharp_interface
    {
        public uint dwUin;
        /// <summary>
        /// Created in the constructor and owned by this record, so load, pack, unpack and visualize
        /// call into it without a null check; setting it to null makes those calls throw.
        /// </summary>
        public CTOTableData stTableData;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public CTOPlayerNeedReqCardNotify()
        {
            this.stTableData = new CTOTableData();
        }

        /// <summary>
        /// Reports success but neither resets dwUin nor rebuilds stTableData.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            return tErrorType;
        }

        /// <summary>
        /// Checks the array against size, wraps it and returns whatever the buffer overload
        /// returns.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (((((int) buffer.GetLength(0)) == 0) || ((buffer.GetLength(0) < size) || (buffer.GetLength(0) < size))) || ((buffer.GetLength(0) < size) || (((int) buffer.GetLength(0)) == 0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always answers TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
            return tErrorType;
        }

        /// <summary>
        /// usedSize comes from the one read buffer shared by dwUin and stTableData, so it counts
        /// the bytes consumed by both, and it is set even when load fails.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (buffer.GetLength(0) < size))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType tErrorType = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return tErrorType;
        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Only the load path calls disableEndian; unpack reads the same layout without it.
            srcBuf.disableEndian();
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            // Both 0 and any value above CURRVERSION end up as 1 here, and that clamped value is
            // what stTableData receives.
            if (((uint) 0) == cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            tErrorType = srcBuf.readUInt32(ref this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            // srcBuf is passed on by ref, so the nested record continues from the buffer position
            // where dwUin ended.
            tErrorType = this.stTableData.load(ref srcBuf, cutVer);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (buffer.GetLength(0) < size))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType tErrorType = this.pack(ref destBuf, cutVer);
            // buffer and usedSize change only when both dwUin and stTableData were written, and
            // usedSize then covers both parts.
            if (TdrError.ErrorType.TDR_NO_ERROR == tErrorType)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return tErrorType;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            if (((uint) 0) == cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            tErrorType = destBuf.writeUInt32(this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            // The nested record writes right after dwUin into the same write buffer, in the order
            // load and unpack read it back.
            tErrorType = this.stTableData.pack(ref destBuf, cutVer);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (buffer.GetLength(0) < size))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType tErrorType = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return tErrorType;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            if (((uint) 0) == cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            tErrorType = srcBuf.readUInt32(ref this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            // Same hand-off as in load, but to the nested unpack, so disableEndian is not called
            // anywhere on this path.
            tErrorType = this.stTableData.unpack(ref srcBuf, cutVer);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType tErrorType = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return tErrorType;
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            // Prints a header line for the nested record before its own fields appear.
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTableData]", true);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            // A non-negative indent nests the inner lines one level deeper, e.g. indent 0 gives
            // the inner fields indent 1; a negative indent is passed through unchanged.
            if (0 <= indent)
            {
                tErrorType = this.stTableData.visualize(ref destBuf, indent + 1, separator);
            }
            else
            {
                tErrorType = this.stTableData.visualize(ref destBuf, indent, separator);
            }
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }
    }
}
