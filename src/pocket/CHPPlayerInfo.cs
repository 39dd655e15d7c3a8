/*
 * Converts a player record between its object fields and the TDR binary wire format, and renders
 * it as indented text. The record is six fixed scalar fields plus a six-slot array of CXZPara, of
 * which the first nXZCount entries are in use. The pack, unpack and load paths walk the fields in
 * one fixed order and delegate each array entry to that entry's own method of the same name, which
 * passes the same cutVer down. Every step returns a TdrError code, and the first code other than
 * TDR_NO_ERROR ends the call. The byte-array overloads only check the buffer, wrap it and call the
 * buffer-based overloads.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CHPPlayerInfo : tsf4g_csharp_interface
    {
        public short nPlatID;
        public uint dwUin;
        public byte bStatus;
        public ushort wSeatNum;
        public long llCoinNum;
        public short nXZCount;
        /// <summary>
        /// Always six slots, allocated in the constructor; nXZCount, not the array length, decides
        /// how many are packed, unpacked or printed.
        /// </summary>
        public CXZPara[] astXZArray;
        /// <summary>
        /// Filling every slot up front lets pack, unpack and load call into any index below six
        /// without a null check.
        /// </summary>
        public CHPPlayerInfo()
        {
            astXZArray = new CXZPara[6];
            for (int i = 0; i < 6; ++i)
            {
                astXZArray[i] = new CXZPara();
            }
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Returns success without touching any field, so it does not reset a reused instance.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType tRet = TdrError.ErrorType.TDR_NO_ERROR;




            return tRet;
        }
        /// <summary>
        /// Rejects a null or empty buffer, or a size larger than the array. The buffer and usedSize
        /// are updated only when packing succeeds; on failure usedSize keeps the caller's value.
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
        /// Writes the fields in the same order unpack and load read them, so any reordering or type
        /// change here must be made in those methods too.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType tRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Both versions are 1, so every cutVer ends up as 1: 0 becomes 1, 5 becomes 1, and 1
            // stays 1.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }



            // The fixed header takes 2+4+1+2+8+2 = 19 bytes before any array entry.
            tRet = destBuf.writeInt16(nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = destBuf.writeUInt32(dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = destBuf.writeUInt8(bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = destBuf.writeUInt16(wSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = destBuf.writeInt64(llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            // The count is written before it is range-checked, so a bad count fails with those 19
            // bytes already in the buffer.
            tRet = destBuf.writeInt16(nXZCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }
            // Valid counts are 0 to 6; for example, a count of -1 or 7 stops packing here with an
            // error.
            if (0 > nXZCount)
            {
                return (TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE);
            }
            if (6 < nXZCount)
            {
                return (TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT);
            }
            // Only the first nXZCount slots are written; for a count of 2, slots 2 to 5 are
            // ignored.
            for (int i = 0; i < nXZCount; ++i)
            {

                tRet = astXZArray[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
                {
                    return (tRet);
                }
            }

            return tRet;
        }
        /// <summary>
        /// usedSize is set whether or not unpacking succeeds, so after an error it shows how far
        /// reading got.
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
        /// Mirrors pack field by field and overwrites this instance's fields as it reads.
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



            tRet = srcBuf.readInt16(ref nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readUInt32(ref dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readUInt8(ref bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readUInt16(ref wSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readInt64(ref llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readInt16(ref nXZCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }
            // The count is checked only after it has been stored, so on this error nXZCount keeps
            // the out-of-range value.
            if (0 > nXZCount)
            {
                return (TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE);
            }
            if (6 < nXZCount)
            {
                return (TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT);
            }
            // Slots at or past the count are not read and keep whatever they held before.
            for (int i = 0; i < nXZCount; ++i)
            {

                tRet = astXZArray[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
                {
                    return (tRet);
                }
            }

            return tRet;
        }
        /// <summary>
        /// Same buffer checks and usedSize handling as the unpack wrapper, but reads through the
        /// load path.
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
        /// Differs from unpack in two ways: it disables endian handling on the read buffer first,
        /// and it reads a fixed six array entries.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called before any read, so every read below, including those made by the array
            // entries, uses this buffer setting.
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



            tRet = srcBuf.readInt16(ref nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readUInt32(ref dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readUInt8(ref bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readUInt16(ref wSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = srcBuf.readInt64(ref llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            // Unlike unpack, the count read here is not range-checked and does not limit the loop
            // below.
            tRet = srcBuf.readInt16(ref nXZCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }
            // All six slots are read whatever nXZCount holds; a count of 2 still consumes six
            // entries from the buffer.
            for (int i = 0; i < 6; ++i)
            {

                tRet = astXZArray[i].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
                {
                    return (tRet);
                }
            }

            return tRet;
        }
        /// <summary>
        /// The text is copied out even when visualizing fails, so the caller may get partial
        /// output.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType tRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return tRet;
        }
        /// <summary>
        /// Prints each field as a labeled line, then each used array entry under an index header.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType tRet = TdrError.ErrorType.TDR_NO_ERROR;




            tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlatID]", "{0:d}", nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            // Printed as two hex digits, so a status of 10 shows as 0x0a; the other scalars print
            // in decimal.
            tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStatus]", "0x{0:x2}", bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wSeatNum]", "{0:d}", wSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llCoinNum]", "{0:d}", llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }

            tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nXZCount]", "{0:d}", nXZCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return (tRet);
            }
            // Same 0 to 6 range rule as pack, checked after the count line is already printed.
            if (0 > nXZCount)
            {
                return (TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE);
            }
            if (6 < nXZCount)
            {
                return (TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT);
            }
            for (int i = 0; i < nXZCount; ++i)
            {
                // Null slots are skipped silently instead of failing.
                if (null != astXZArray[i])
                {

                    tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astXZArray]", i, true);
                    if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
                    {
                        return (tRet);
                    }

                    // A negative indent is passed on unchanged; a zero or positive indent is
                    // raised by one, so nested entries print one level deeper.
                    if (0 > indent)
                    {
                        tRet = astXZArray[i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                        tRet = astXZArray[i].visualize(ref destBuf, indent + 1, separator);
                    }
                    if (TdrError.ErrorType.TDR_NO_ERROR != tRet)
                    {
                        return (tRet);
                    }
                }
            }


            return tRet;
        }
        /// <summary>
        /// Checks the buffer and wraps it, but the result always comes from the overload below.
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
