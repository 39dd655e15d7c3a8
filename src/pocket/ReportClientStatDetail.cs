/*
 * Serializes a small statistics record. CReportClientStatGameCenter holds a single 32-bit mask,
 * written and read as one uint32 through the tsf4g_tdr_csharp buffers, and CReportClientStatDetail
 * wraps it as a member chosen by a selector. Every operation on CReportClientStatDetail takes a
 * selector, and only the value 1 reaches stGameCenterInfo; any other value does nothing and
 * reports no error, so it packs or reads zero bytes. The selector itself is not written to the
 * buffer, so the caller must pass the same value to pack and to unpack or load. unpack, load and
 * construct create the member on demand, while pack and visualize fail when it is still null.
 */
namespace Pocket
{
    public class CReportClientStatGameCenter: tsf4g_csharp_interface
    {
        /// <summary>
        /// Starts at 0. construct does not change it, and the constructor does not call construct.
        /// </summary>
        public uint dwGameCenterMask = new uint();

        public CReportClientStatGameCenter()
        {
        }

        /// <summary>
        /// With both versions at 1, the cutVer clamp below turns any requested version into 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Has nothing to reset and always returns no error; the mask keeps its current value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


            return iRet;
        }
        /// <summary>
        /// Checks that buffer is non-null, non-empty and at least size bytes, then packs into a
        /// TdrWriteBuf limited to size. On success it returns the writer's buffer and the byte
        /// count in usedSize, which stays unchanged on failure.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf feedFne = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref feedFne, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = feedFne.getBeginPtr();
                usedSize = feedFne.getUsedSize();
            }

            return iRet;

        }

        /// <summary>
        /// The whole encoding is the mask as one uint32, so a successful pack adds four bytes. A
        /// write error is returned as is.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            {
                iRet = destBuf.writeUInt32(dwGameCenterMask);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            return iRet;
        }

        /// <summary>
        /// usedSize is filled from the reader whether or not the read succeeded.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;

        }
        /// <summary>
        /// Reads the single uint32 written by pack back into dwGameCenterMask.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            {
                iRet = srcBuf.readUInt32(ref dwGameCenterMask);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Does the same single read as unpack, but calls disableEndian on the reader first.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            {
                iRet = srcBuf.readUInt32(ref dwGameCenterMask);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf visyualFile = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visyualFile, indent, separator);
            buffer = visyualFile.getVisualBuf();
            return iRet;
        }

        /// <summary>
        /// Prints the mask with the {0:d} format and returns the first error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwGameCenterMask]", "{0:d}", dwGameCenterMask);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Validates the buffer and forwards, but the result is always the not-set error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }

        /// <summary>
        /// There is no size-info field, so this always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
        /// never writes sizeInfo.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

            return iRet;
        }
    }

    /// <summary>
    /// Holds the member picked by a selector that the caller supplies on every call; the class
    /// itself does not store the selector.
    /// </summary>
    public class CReportClientStatDetail
    {
        /// <summary>
        /// Stays null until construct, unpack or load is called with selector 1.
        /// </summary>
        public CReportClientStatGameCenter stGameCenterInfo;

        public CReportClientStatDetail()
        {
            stGameCenterInfo = null;
        }

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// For selector 1, creates the member if it is missing and then resets it. An existing
        /// member is reused, not replaced. Other selectors change nothing.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct(long selector)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (selector == 1)
            {
                if (stGameCenterInfo == null)
                {
                    stGameCenterInfo = new CReportClientStatGameCenter();
                }

                iRet = stGameCenterInfo.construct();
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Checks that buffer is non-empty and at least size bytes, packs through a TdrWriteBuf,
        /// and on success returns the writer's buffer and the used size.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf feedFne = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(selector, ref feedFne, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = feedFne.getBeginPtr();
                usedSize = feedFne.getUsedSize();
            }

            return iRet;

        }

        /// <summary>
        /// Clamps cutVer the same way the member does and passes the clamped value on. Selector 1
        /// packs stGameCenterInfo and fails with TDR_ERR_ARG_IS_NULL if it was never set. Any other
        /// selector writes nothing and returns no error; for example, selector 2 leaves the
        /// buffer's used size where it was.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (selector == 1)
            {
                if (stGameCenterInfo == null)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameCenterInfo.pack(ref destBuf, cutVer);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        /// <summary>
        /// usedSize reports the bytes consumed even when the read fails.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;

        }
        /// <summary>
        /// Selector 1 creates the member if needed and fills it from the buffer, overwriting an
        /// existing member in place. Other selectors consume nothing.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (selector == 1)
            {
                if (stGameCenterInfo == null)
                {
                    stGameCenterInfo = new CReportClientStatGameCenter();
                }

                iRet = stGameCenterInfo.unpack(ref srcBuf, cutVer);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            return iRet;
        }
        /// <summary>
        /// Uses the same wrapper steps as unpack but forwards to load.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// disableEndian is applied to the reader before the selector is checked, so it takes
        /// effect even when nothing is read. Selector 1 then loads the member, creating it if
        /// needed.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (selector == 1)
            {
                if (stGameCenterInfo == null)
                {
                    stGameCenterInfo = new CReportClientStatGameCenter();
                }

                iRet = stGameCenterInfo.load(ref srcBuf, cutVer);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Private, so outside code reaches this output only through the TdrVisualBuf overload. The
        /// built text is returned even after an error.
        /// </summary>
        private tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf visyualFile = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(selector, ref visyualFile, indent, separator);
            buffer = visyualFile.getVisualBuf();
            return iRet;
        }

        /// <summary>
        /// For selector 1, prints a "[stGameCenterInfo]" heading and then the member's fields one
        /// indent level deeper. Other selectors print nothing and succeed.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (selector == 1)
            {
                if (stGameCenterInfo == null)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameCenterInfo]", true);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                // A negative indent is passed through unchanged rather than increased, so -1 stays
                // -1 while 2 becomes 3.
                if (0 > indent)
                {
                    iRet = stGameCenterInfo.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameCenterInfo.visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            return iRet;
        }

    }

}
