/*
 * Describes one change in data keyed by ullUin, with a 16-bit type code, a signed 64-bit value and
 * two 32-bit extra parameters, and converts it to and from a byte stream. pack and unpack walk the
 * five fields in declaration order (ullUin, nType, llValue, iExtPara1, iExtPara2) and stop at the
 * first read or write error. load reads the same order with endian conversion disabled. construct
 * resets the fields to defaults, visualize prints each in decimal, and getSizeInfo reports no size
 * field.
 */
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace LorneDor
{
    public class CNotifyDataChange : tsf4g_csharp_interface
    {
        public ulong ullUin;	/*角色UIN*/
        /// <summary>
        /// Only the 16-bit value is carried; the listed codes are not checked anywhere in this
        /// class, so any short value passes through pack and unpack.
        /// </summary>
        public short nType;	/*数据类型：1-金币2-能量3-等级4-经验5-膜拜信息6-造型7-预存币数量*/
        /// <summary>
        /// Signed 64-bit, so negative values survive a pack and unpack round trip.
        /// </summary>
        public long llValue;	/*数据值*/
        public int iExtPara1;	/*扩展数据1*/
        public int iExtPara2;	/*扩展数据2*/

        public CNotifyDataChange()
        {
        }

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Resets every field: ullUin to 1 and the rest to 0. The constructor does not call this,
        /// so a new object starts with ullUin 0 until construct runs.
        /// </summary>
        public ErrorType construct()
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;
            ullUin = 1;
            nType = 0;
            llValue = 0;
            iExtPara1 = 0;
            iExtPara2 = 0;
            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array; buffer and usedSize are
        /// updated from the writer only when packing succeeds.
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
        /// <summary>
        /// Writes the five fields with fixed widths, 8 + 2 + 8 + 4 + 4 = 26 bytes per message;
        /// unpack and load must read them in this same order.
        /// </summary>
        public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 or above CURRVERSION is clamped to CURRVERSION: for example 0 and 3
            // both become 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            //Pack the Host Order Data into Net Stream(Big-Endian)

            iRet = destBuf.writeUInt64(ullUin);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeInt16(nType);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeInt64(llValue);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(iExtPara1);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(iExtPara2);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// usedSize is taken from the reader whether or not unpack succeeded.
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
        /// <summary>
        /// Reads the 26 bytes back in pack's order; a failure part way leaves the earlier fields
        /// overwritten and the later ones unchanged.
        /// </summary>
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

            iRet = srcBuf.readUInt64(ref ullUin);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt16(ref nType);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt64(ref llValue);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iExtPara1);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iExtPara2);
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
            // Turns off the reader's byte-order conversion before reading, so the five fields are
            // taken as stored rather than converted from big-endian as in unpack; the change is
            // made on the caller's reader.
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

            // Same field order and widths as unpack; only the byte-order handling differs.
            iRet = srcBuf.readUInt64(ref ullUin);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt16(ref nType);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt64(ref llValue);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iExtPara1);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iExtPara2);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        public ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Every field, including the unsigned ullUin and the 64-bit llValue, is printed in
        /// decimal, and printing stops at the first failing field.
        /// </summary>
        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nType]", "{0:d}", nType);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llValue]", "{0:d}", llValue);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExtPara1]", "{0:d}", iExtPara1);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExtPara2]", "{0:d}", iExtPara2);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Checks only the length before delegating; the overload below always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is never filled.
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
