/*
 * Converts a two-byte record, a card type and a chance value, between its fields and the TDR
 * binary wire format, and renders it as text. Each byte-array overload checks the buffer, wraps it
 * and calls the buffer-based overload. pack, unpack and load all handle bCardType first and then
 * bChance, with no version-dependent fields. Each step returns a TdrError code, and the first
 * failure ends the call.
 */
using tsf4g_tdr_csharp;


namespace Pocket
{
    public class CSpecialCardChance : tsf4g_csharp_interface
    {
        /// <summary>
        /// Both fields are single unsigned bytes, so a packed record is exactly 2 bytes long.
        /// </summary>
        public byte bCardType;
        public byte bChance;
        public CSpecialCardChance()
        {
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Returns success and leaves both fields as they are.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType tRet = TdrError.ErrorType.TDR_NO_ERROR;




            return tRet;
        }
        /// <summary>
        /// Rejects a null or empty buffer, or a size larger than the array. The buffer and usedSize
        /// are written back only on success.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType tRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == tRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return tRet;
        }
        /// <summary>
        /// Both versions are 1, so any cutVer, including 0 or 9, is normalized to 1 and the
        /// too-small check never triggers.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType tRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }



            // The write order must match the read order in unpack and load, or the two bytes would
            // be swapped on the other side.
            tRet = destBuf.writeUInt8(bCardType);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = destBuf.writeUInt8(bChance);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }


            return tRet;
        }
        /// <summary>
        /// usedSize is set even on failure; if only the first byte could be read, it reflects that
        /// one byte.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType tRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return tRet;
        }

        /// <summary>
        /// Overwrites bCardType before reading bChance, so a failure on the second read leaves the
        /// first field already changed.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType tRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }



            tRet = srcBuf.readUInt8(ref bCardType);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readUInt8(ref bChance);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }


            return tRet;
        }
        /// <summary>
        /// Same checks as the unpack wrapper, but reads through the load path.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType tRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return tRet;
        }
        /// <summary>
        /// Single-byte reads do not depend on byte order, so disabling endian handling here does
        /// not change these two values. It does change the setting of the buffer the caller passed
        /// in.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();

            TdrError.ErrorType tRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }



            tRet = srcBuf.readUInt8(ref bCardType);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readUInt8(ref bChance);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }


            return tRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType tRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return tRet;
        }
        /// <summary>
        /// Both values print as two hex digits; a chance of 25 shows as 0x19.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType tRet = TdrError.ErrorType.TDR_NO_ERROR;




            tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCardType]", "0x{0:x2}", bCardType);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bChance]", "0x{0:x2}", bChance);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }


            return tRet;
        }
        /// <summary>
        /// Checks the buffer, then defers to the overload below, whose result never depends on the
        /// buffer.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);


            TdrError.ErrorType tRet = getSizeInfo(srcBuf, ref sizeInfo);

            return tRet;
        }
        /// <summary>
        /// Always reports that size info is not set and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
