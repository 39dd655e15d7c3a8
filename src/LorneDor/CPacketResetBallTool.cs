/*
 * Carries up to 22 ball entries and two float coordinate arrays, each with its own one-byte count,
 * and converts them to and from TDR buffers or a text dump. pack and unpack use a variable-length
 * layout: for the live balls, then X, then Y, a count byte is followed by exactly that many
 * elements. load reads a fixed-width layout instead: it calls disableEndian first, and every array
 * takes all 22 slots after its count byte. visualize prints each count followed by only the
 * counted elements. Counts and arrays are separate public fields, so callers must keep each count
 * at or below 22 and matching the data they filled in.
 */
using tsf4g_tdr_csharp;

namespace LorneDor
{
    public class CPacketResetBallTool : tsf4g_csharp_interface
    {
        /// <summary>
        /// Number of valid leading entries in szLiveBallList. pack, unpack and visualize stop with
        /// TDR_ERR_REFER_SURPASS_COUNT if it exceeds 22.
        /// </summary>
        public byte bLiveBallCount;
        public sbyte[] szLiveBallList;
        /// <summary>
        /// Kept apart from bLiveBallCount and bYPosCount. Nothing requires the three counts to be
        /// equal, so each is checked and used only against its own array.
        /// </summary>
        public byte bXPosCount;
        public float[] XPosList;
        public byte bYPosCount;
        public float[] YPosList;

        /// <summary>
        /// Allocates each array once at its 22-slot capacity. unpack and load write into these
        /// arrays in place, so any replacement array must hold at least as many elements as its
        /// count, or the capacity for load.
        /// </summary>
        public CPacketResetBallTool ()
        {
            szLiveBallList = new sbyte[22];
            XPosList = new float[22];
            YPosList = new float[22];
        }

        public  static readonly uint BASEVERSION = 1;
        public  static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Touches no field and reports success.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }

        /// <summary>
        /// Uses the same checks as the other wrappers. For example, a 10-byte array with a size of
        /// 12 returns TDR_ERR_INVALID_BUFFER_PARAMETER without packing anything.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The count byte is written before it is range-checked. A count of 23 therefore leaves
            // that byte in destBuf when the error returns, and the byte[] wrapper then leaves
            // buffer and usedSize as they were.
            iRet = destBuf.writeUInt8(bLiveBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (22 < bLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Writes only the first bLiveBallCount entries. A count of 3 writes slots 0 to 2, and
            // whatever sits in slots 3 to 21 is never written.
            for (int i = 0; i < bLiveBallCount; i++)
            {
                iRet = destBuf.writeInt8(szLiveBallList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            // The X block starts right after the ball entries, so a reader needs the ball count to
            // find it. With counts 2, 1 and 0, the stream is: 2, ball0, ball1, 1, x0, 0.
            iRet = destBuf.writeUInt8(bXPosCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (22 < bXPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < bXPosCount; i++)
            {
                iRet = destBuf.writeFloat((XPosList[i]));
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            iRet = destBuf.writeUInt8(bYPosCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (22 < bYPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < bYPosCount; i++)
            {
                iRet = destBuf.writeFloat((YPosList[i]));
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;

        }

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads the three blocks in the order pack writes them, and rejects any count above 22
        /// before indexing, so the 22-slot arrays are not overrun. Slots past each count keep their
        /// previous contents.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readUInt8(ref bLiveBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (22 < bLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < bLiveBallCount; i++)
            {
                iRet = srcBuf.readInt8(ref szLiveBallList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            iRet = srcBuf.readUInt8(ref bXPosCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (22 < bXPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < bXPosCount; i++)
            {
                iRet = srcBuf.readFloat(ref XPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            iRet = srcBuf.readUInt8(ref bYPosCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (22 < bYPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < bYPosCount; i++)
            {
                iRet = srcBuf.readFloat(ref YPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads a fixed record: each count byte is followed by all 22 slots of its array, whatever
        /// the count says, and the counts are not range-checked here. The whole record is 3 count
        /// bytes, 22 sbytes and 66 floats.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called before any read, as in the other load methods; unpack never calls it.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt8(ref bLiveBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The loop bound is the 22-slot capacity, not bLiveBallCount, so a count of 5 still
            // consumes 22 entries.
            for (int i = 0; i < 22; i++)
            {
                iRet = srcBuf.readInt8(ref szLiveBallList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            iRet = srcBuf.readUInt8(ref bXPosCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            for (int i = 0; i < 22; i++)
            {
                iRet = srcBuf.readFloat(ref XPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            iRet = srcBuf.readUInt8(ref bYPosCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            for (int i = 0; i < 22; i++)
            {
                iRet = srcBuf.readFloat(ref YPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// For each array it writes the count through printVariable, then a printArray header sized
        /// by the count, then the counted elements, then one separator. A count above 22 stops the
        /// output partway, after that count has already been printed.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLiveBallCount]", "0x{0:x2}", bLiveBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (22 < bLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szLiveBallList]", bLiveBallCount);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < bLiveBallCount; i++)
            {
                // Elements are appended back to back with no delimiter. Each is shown as two hex
                // digits, so 10 prints as 0x0a.
                iRet = destBuf.sprintf("0x{0:x2}", szLiveBallList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // Ends the array's output with the separator character the caller passed in.
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bXPosCount]", "0x{0:x2}", bXPosCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (22 < bXPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[XPosList]", bXPosCount);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < bXPosCount; i++)
            {
                // {0:g} is the general float format, so 1.5 prints as 1.5 and 100 as 100. As with
                // the ball entries, no delimiter separates the values.
                iRet = destBuf.sprintf("{0:g}", XPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bYPosCount]", "0x{0:x2}", bYPosCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (22 < bYPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[YPosList]", bYPosCount);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < bYPosCount; i++)
            {
                iRet = destBuf.sprintf("{0:g}", YPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Checks only the array's length and the size, then defers to the overload below. A buffer
        /// that passes the check still yields TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = getSizeInfo(destBuf, ref sizeInfo);
            return iRet;
        }

        /// <summary>
        /// Returns a fixed error without reading srcBuf.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
