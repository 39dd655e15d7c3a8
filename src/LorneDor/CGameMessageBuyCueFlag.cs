/*
 * Carries one signed 32-bit value, iBuy, and converts it between an object and a byte stream. pack
 * writes it as 4 bytes, unpack reads it back, and load reads it with the reader's endian
 * conversion switched off. Each byte-array overload checks the buffer, wraps it in a TDR read or
 * write buffer and delegates to the buffer overload, which normalizes cutVer before touching data.
 * visualize renders the field as text, and getSizeInfo reports that no size field is set.
 */
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace LorneDor
{
    public class CGameMessageBuyCueFlag : tsf4g_csharp_interface
    {
        /// <summary>
        /// Written and read as a signed 32-bit integer, so this message adds exactly 4 bytes to the
        /// stream and needs no range check.
        /// </summary>
        public int iBuy;	/*0-购买成功返回 1-cue解锁*/

        public CGameMessageBuyCueFlag()
        {
        }

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Sets no fields and returns TDR_NO_ERROR, so an object that only ran the constructor and
        /// this method keeps iBuy at 0.
        /// </summary>
        public ErrorType construct()
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;
            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array. On success the buffer
        /// reference is taken back from the writer and usedSize gets the bytes written; on failure
        /// both are left as the caller passed them.
        /// </summary>
        public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            ErrorType iRet = pack(ref destBuf, cutVer);
            if (ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;

            // A cutVer of 0, or one above CURRVERSION, is clamped to CURRVERSION: for example 0
            // and 7 both become 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            //Pack the Host Order Data into Net Stream(Big-Endian)

            iRet = destBuf.writeInt32(iBuy);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// usedSize is assigned from the reader whether or not unpack succeeded, so callers should
        /// check the returned error before trusting it.
        /// </summary>
        public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            //Unpack the Net Stream(Big-Endian) into Host Order Data

            iRet = srcBuf.readInt32(ref iBuy);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called before anything else, so the 4 bytes are taken without the big-endian
            // conversion unpack performs; the setting is made on the caller's reader, which is
            // passed by ref.
            srcBuf.disableEndian();
            ErrorType iRet = ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt32(ref iBuy);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Builds a fresh TdrVisualBuf and hands its text back through buffer even when printing
        /// fails part way.
        /// </summary>
        public ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;
            // Prints the field in decimal under the label [iBuy]; indent and separator are passed
            // straight to TdrBufUtil.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBuy]", "{0:d}", iBuy);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Checks only the length before delegating; because the overload below returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO in every case, sizeInfo is never written.
        /// </summary>
        public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            /* Unsupport Macro */
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
