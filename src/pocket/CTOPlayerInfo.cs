/*
 * Maps one player's record (identifiers, single-byte flags, a 64-bit coin amount, two short
 * multipliers and up to five card bytes) to and from the tsf4g TDR binary format, and renders it
 * as text. The byte-array overloads check the buffer and delegate to the overloads that take a
 * TdrWriteBuf or TdrReadBuf. pack and unpack use a layout that carries only bCardCount card bytes,
 * while load always reads five. Each step returns the first TDR error it meets, keeping whatever
 * was already written or read.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Implements tsf4g_csharp_interface, so the same pack, unpack, load and visualize calls work
    /// on player records as on the other TDR types.
    /// </summary>
    public class CTOPlayerInfo : tsf4g_csharp_interface
    {
        public short nPlatID;
        public uint dwUin;
        public byte bStatus;
        public byte bSeatNum;
        public byte bNoNeedCard;
        public long llCoinNum;
        public byte bIsQiangZhuang;
        public short nQZMulti;
        public short nXZMulti;
        /// <summary>
        /// Number of valid bytes at the front of szCardCharArray; pack, unpack and visualize reject
        /// values above 5.
        /// </summary>
        public byte bCardCount;
        /// <summary>
        /// Five slots; only the first bCardCount are packed and printed, while load reads all five.
        /// </summary>
        public byte[] szCardCharArray = new byte[5];
        /// <summary>
        /// Both version constants are 1, and every cutVer passed in is clamped into the range they
        /// set before any field is handled.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Makes no changes, so the record keeps its default field values and the 5-byte card array
        /// from its initializer.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }
        /// <summary>
        /// buffer and usedSize are updated only when packing succeeds; on error the caller's values
        /// stay untouched.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // The buffer must be non-null and non-empty, and size may not exceed its length.
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;

        }
        /// <summary>
        /// Writes the fields in declaration order. With 3 cards the record is 2 + 4 + 1 + 1 + 1 + 8
        /// + 1 + 2 + 2 = 22 bytes of scalars, 1 count byte and 3 card bytes, 26 in all.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // cutVer 0, or any value above CURRVERSION, becomes CURRVERSION, so a caller passing 0
            // always gets the current layout.
            if ((0 == cutVer) || (CTOPlayerInfo.CURRVERSION < cutVer))
            {
                cutVer = CTOPlayerInfo.CURRVERSION;
            }
            if (CTOPlayerInfo.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeInt16(this.nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt32(this.dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(this.bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(this.bSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(this.bNoNeedCard);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // llCoinNum is the only 8-byte field and sits between the single-byte flags and
            // bIsQiangZhuang, so the following offsets depend on its width.
            iRet = destBuf.writeInt64(this.llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(this.bIsQiangZhuang);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nQZMulti);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nXZMulti);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The one-byte card count comes before the cards so the reader knows how many bytes
            // follow.
            iRet = destBuf.writeUInt8(this.bCardCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count byte is already in the buffer when this returns
            // TDR_ERR_REFER_SURPASS_COUNT, for example for a count of 6.
            if (bCardCount > 5)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Writes one byte per card, stopping at bCardCount; a count of 0 ends the record right
            // after the count byte.
            for (uint i0 = 0; i0 < this.bCardCount; ++i0)
            {
                iRet = destBuf.writeUInt8(this.szCardCharArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }

            return iRet;
        }
        /// <summary>
        /// usedSize is assigned even after a failed unpack, so it reports how far the reader got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads the pack layout back field by field in the same order, stopping at the first
        /// failed read with earlier fields already overwritten.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CTOPlayerInfo.CURRVERSION < cutVer))
            {
                cutVer = CTOPlayerInfo.CURRVERSION;
            }
            if (CTOPlayerInfo.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt16(ref this.nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bNoNeedCard);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt64(ref this.llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bIsQiangZhuang);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nQZMulti);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nXZMulti);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bCardCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count is stored before it is checked, so a rejected record leaves bCardCount
            // above 5.
            if (bCardCount > 5)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the counted card slots are overwritten; the rest keep their earlier contents.
            for (uint i0 = 0; i0 < this.bCardCount; ++i0)
            {
                iRet = srcBuf.readUInt8(ref this.szCardCharArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            return iRet;
        }
        /// <summary>
        /// Same buffer checks as unpack; the reader goes to load, which expects the fixed five-card
        /// layout.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        /// <summary>
        /// Reads a fixed 28-byte record: 22 bytes of scalars, the count byte and all five card
        /// bytes, whatever bCardCount says.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called on the reader before the first read, so load uses the byte order this setting
            // selects, while unpack leaves the reader's setting unchanged.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CTOPlayerInfo.CURRVERSION < cutVer))
            {
                cutVer = CTOPlayerInfo.CURRVERSION;
            }
            if (CTOPlayerInfo.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt16(ref this.nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bNoNeedCard);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt64(ref this.llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bIsQiangZhuang);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nQZMulti);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nXZMulti);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // No bound check follows, since the loop below reads a fixed five bytes instead of
            // using the count.
            iRet = srcBuf.readUInt8(ref this.bCardCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Always five reads, so with a count of 2 the slots at indexes 2 to 4 are still filled
            // from the buffer.
            for (uint i0 = 0; i0 < 5; ++i0)
            {
                iRet = srcBuf.readUInt8(ref this.szCardCharArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            return iRet;
        }
        /// <summary>
        /// The text built so far is copied to buffer whether or not visualize succeeds.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;

        }
        /// <param name="destBuf">The dest buf.</param>
        /// <param name="indent">The indent.</param>
        /// <param name="separator">The separator.</param>
        /// <returns>系统错误码<seealso cref="TdrError.ErrorType"/></returns>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            // Signed and 32/64-bit values are printed in decimal; every byte field, including each
            // card, is printed as two-digit hex, for example a card byte of 12 as 0x0c.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlatID]", "{0:d}", nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStatus]", "0x{0:x2}", bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSeatNum]", "0x{0:x2}", bSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNoNeedCard]", "0x{0:x2}", bNoNeedCard);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llCoinNum]", "{0:d}", llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsQiangZhuang]", "0x{0:x2}", bIsQiangZhuang);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nQZMulti]", "{0:d}", nQZMulti);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nXZMulti]", "{0:d}", nXZMulti);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCardCount]", "0x{0:x2}", bCardCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Checked after the count line is printed, so a count of 6 shows "0x06" before the
            // error is returned.
            if (bCardCount > 5)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // printArray writes the header with the count, and the loop appends each counted card
            // byte in hex.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szCardCharArray]", bCardCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            for (uint i0 = 0; i0 < this.bCardCount; ++i0)
            {
                iRet = destBuf.sprintf("0x{0:x2}", this.szCardCharArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }

            // Closes the card list with the separator character, which the per-card sprintf calls
            // do not write.
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Checks only the buffer's length against size, with no null test, before passing a new
        /// reader to the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);

            return iRet;
        }
        /// <summary>
        /// No size-info field exists for this type, so this always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }
}
