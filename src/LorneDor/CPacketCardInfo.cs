/*
 * Converts a record of a seat ID, a card count and a list of up to 54 16-bit card values to and
 * from a TDR byte buffer, and renders it as text. Each byte[] entry point checks the buffer, wraps
 * it in a TdrReadBuf or TdrWriteBuf and hands off to the overload of the same name. That overload
 * clamps the version, then reads or writes the fields in declaration order and stops at the first
 * non-zero error code. load reads a fixed layout with all 54 slots, while pack and unpack use a
 * variable layout in which chDelCardCount says how many slots follow, so data written by pack is
 * read back with unpack.
 */
namespace LorneDor
{
    using tsf4g_tdr_csharp;

    public class CPacketCardInfo : tsf4g_csharp_interface
    {
        public sbyte chSeatID;
        public sbyte chCardCount;
        public sbyte chDelCardCount;
        /// <summary>
        /// Fixed capacity of 0x36 (54) entries. pack, unpack and visualize only touch the first
        /// chDelCardCount of them, while load fills all 54.
        /// </summary>
        public short[] DelCardLists = new short[0x36];
        /// <summary>
        /// Both versions are 1, so the cutVer clamping in every method below ends up at 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Returns success without resetting any field, so an instance keeps whatever values it
        /// already holds.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType type = TdrError.ErrorType.TDR_NO_ERROR;
            return type;
        }

        /// <summary>
        /// usedSize is set from the read buffer even when the nested load fails, so it then reports
        /// how far reading got before the error.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType type = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return type;
        }

        /// <summary>
        /// Reads the fixed layout: three signed bytes, then all 54 Int16 slots regardless of
        /// chDelCardCount, e.g. 3 + 54 × 2 = 111 bytes.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            int num;
            // Only the load paths call this; pack and unpack leave the buffer's endian setting as
            // it is.
            srcBuf.disableEndian();
            TdrError.ErrorType type3 = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 or above CURRVERSION is treated as CURRVERSION, e.g. 0 → 1 and 5 → 1,
            // so the following too-small check only matters if BASEVERSION is raised.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            type3 = srcBuf.readInt8(ref this.chSeatID);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chCardCount);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chDelCardCount);
            if (type3 != 0)
            {
                return type3;
            }
            for (num = 0; num < 0x36; num++)
            {
                type3 = srcBuf.readInt16(ref this.DelCardLists[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            return type3;
        }

        /// <summary>
        /// Unlike load and unpack, buffer and usedSize are only updated when packing succeeds; on
        /// failure both keep the caller's values.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType type = this.pack(ref destBuf, cutVer);
            if (type == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return type;
        }

        /// <summary>
        /// Writes the variable layout: three signed bytes, then chDelCardCount Int16 values, e.g. a
        /// count of 3 gives 3 + 3 × 2 = 9 bytes.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            int num;
            TdrError.ErrorType type3 = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            type3 = destBuf.writeInt8(this.chSeatID);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = destBuf.writeInt8(this.chCardCount);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = destBuf.writeInt8(this.chDelCardCount);
            if (type3 != 0)
            {
                return type3;
            }
            // The count byte is already written at this point, so a count outside 0..54 fails
            // after three bytes have gone into destBuf.
            if (0 > this.chDelCardCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (0x36 < this.chDelCardCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (num = 0; num < this.chDelCardCount; num++)
            {
                type3 = destBuf.writeInt16(this.DelCardLists[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            return type3;
        }

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType type = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return type;
        }

        /// <summary>
        /// Reads the same layout pack writes. The count is range-checked before it indexes
        /// DelCardLists, so a value outside 0..54 never reaches the loop, and slots past the count
        /// keep their earlier values.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            int num;
            TdrError.ErrorType type3 = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            type3 = srcBuf.readInt8(ref this.chSeatID);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chCardCount);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chDelCardCount);
            if (type3 != 0)
            {
                return type3;
            }
            if (0 > this.chDelCardCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (0x36 < this.chDelCardCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (num = 0; num < this.chDelCardCount; num++)
            {
                type3 = srcBuf.readInt16(ref this.DelCardLists[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            return type3;
        }

        /// <summary>
        /// Checks the buffer like load does, then returns whatever the overload below reports.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0)
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType type = this.getSizeInfo(srcBuf, ref sizeInfo);
            return type;
        }

        /// <summary>
        /// No size field is defined for this type, so this reports TDR_ERR_HAVE_NOT_SET_SIZEINFO
        /// and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        /// <summary>
        /// The text is copied into buffer even if visualizing stopped on an error, so buffer then
        /// holds the partial output.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType type = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return type;
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            int num;
            TdrError.ErrorType type3 = TdrError.ErrorType.TDR_NO_ERROR;
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", new object[] { this.chSeatID });
            if (type3 != 0)
            {
                return type3;
            }
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCardCount]", "0x{0:x2}", new object[] { this.chCardCount });
            if (type3 != 0)
            {
                return type3;
            }
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chDelCardCount]", "0x{0:x2}", new object[] { this.chDelCardCount });
            if (type3 != 0)
            {
                return type3;
            }
            // The count is printed before it is validated, so an out-of-range count still appears
            // in the text ahead of the error return.
            if (0 > this.chDelCardCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (0x36 < this.chDelCardCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // The list is written as an array header for chDelCardCount entries, then each value
            // with a leading space, then one separator to close it.
            type3 = TdrBufUtil.printArray(ref destBuf, indent, separator, "[DelCardLists]", this.chDelCardCount);
            if (type3 != 0)
            {
                return type3;
            }
            for (num = 0; num < this.chDelCardCount; num++)
            {
                type3 = destBuf.sprintf(" {0:d}", new object[] { this.DelCardLists[num] });
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = destBuf.sprintf("{0}", new object[] { separator });
            if (type3 != 0)
            {
                return type3;
            }
            return type3;
        }
    }
}
