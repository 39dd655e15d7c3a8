/*
 * Maps a fixed set of game settings (integers, unsigned timers and two bounded integer lists) to
 * and from the tsf4g TDR binary format, and renders them as readable text. The byte-array
 * overloads of pack, unpack and load check the buffer, wrap it in a TdrWriteBuf or TdrReadBuf,
 * then call the overload that takes the wrapper, which handles the fields one at a time. pack and
 * unpack use a variable-length layout that carries only the counted list entries. load always
 * reads all ten slots of each list. Every step stops at the first TDR error code and returns it,
 * so on failure the fields already read or the bytes already written stay as they are.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Implements tsf4g_csharp_interface, so code holding the interface can pack, unpack, load and
    /// visualize these settings without knowing the concrete type.
    /// </summary>
    public class CTOGameConfig : tsf4g_csharp_interface
    {
        public int iGameModeID;
        public int iMaxGameRound;
        public int iTicket;
        public uint dwWaitCountTime;
        public uint dwGameStartCountTime;
        public uint dwQiangZhuangCountDownTime;
        public uint dwXiaZhuCountDownTime;
        public uint dwGiveCardCountDownTime;
        public int iBasicScore;
        /// <summary>
        /// Number of valid entries at the front of QiangZhuangMultiArray; pack, unpack and
        /// visualize reject values above 10 with TDR_ERR_REFER_SURPASS_COUNT.
        /// </summary>
        public byte bQiangZhuangMultiCount;
        /// <summary>
        /// Fixed capacity of 10; pack and unpack handle only the first bQiangZhuangMultiCount
        /// entries, and load fills all 10.
        /// </summary>
        public int[] QiangZhuangMultiArray = new int[10];
        /// <summary>
        /// Number of valid entries at the front of XiaZhuMultiArray, held to the same limit of 10
        /// as the other count.
        /// </summary>
        public byte bXiaZhuMultiCount;
        /// <summary>
        /// Also 10 slots; any entry past bXiaZhuMultiCount is left out of pack and visualize but is
        /// still read by load.
        /// </summary>
        public int[] XiaZhuMultiArray = new int[10];
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cutVer that every pack, unpack and load call
        /// accepts; both are 1, so version 1 is the only layout.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Leaves every field unchanged and reports success, so the arrays keep the 10-slot
        /// allocations from their field initializers.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }
        /// <summary>
        /// On success replaces buffer with the writer's begin pointer and sets usedSize to the
        /// bytes written; on any error neither is assigned, so the caller's usedSize keeps its old
        /// value.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // The buffer must be non-null and non-empty, and size may not exceed its length; a
            // smaller size restricts the writer to that prefix.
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
        /// Writes the fields in declaration order; a reader must use unpack with the same order and
        /// widths to get the values back. With counts 3 and 2 the output is 12 + 20 + 4 = 36 bytes
        /// of scalars, then 1 + 3*4 and 1 + 2*4 bytes for the lists, 58 in all.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // cutVer 0 means the current version, and any value above CURRVERSION is lowered to
            // it; for example 0 or 7 both become 1.
            if ((0 == cutVer) || (CTOGameConfig.CURRVERSION < cutVer))
            {
                cutVer = CTOGameConfig.CURRVERSION;
            }
            // With BASEVERSION at 1, every value produced by the clamp above passes this test.
            if (CTOGameConfig.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeInt32(this.iGameModeID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iMaxGameRound);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iTicket);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt32(this.dwWaitCountTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt32(this.dwGameStartCountTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt32(this.dwQiangZhuangCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt32(this.dwXiaZhuCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt32(this.dwGiveCardCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iBasicScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Each list goes out as a one-byte count followed by that many 4-byte integers, so the
            // reader can size the list before reading it.
            iRet = destBuf.writeUInt8(this.bQiangZhuangMultiCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count byte has already been written when this check fails, so the writer holds a
            // partial record while the caller gets TDR_ERR_REFER_SURPASS_COUNT.
            if (bQiangZhuangMultiCount > 10)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the counted prefix is written; a count of 0 writes the count byte and no
            // entries.
            for (uint i0 = 0; i0 < this.bQiangZhuangMultiCount; ++i0)
            {
                iRet = destBuf.writeInt32(this.QiangZhuangMultiArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            iRet = destBuf.writeUInt8(this.bXiaZhuMultiCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Same bound as the first list: a count of 11 or more stops pack with the count byte
            // already in the buffer.
            if (bXiaZhuMultiCount > 10)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (uint i0 = 0; i0 < this.bXiaZhuMultiCount; ++i0)
            {
                iRet = destBuf.writeInt32(this.XiaZhuMultiArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }

            // iRet here is the result of the last write, which is TDR_NO_ERROR whenever this line
            // is reached.
            return iRet;
        }
        /// <summary>
        /// usedSize is set from the reader even when unpack fails, so it shows how many bytes were
        /// consumed before the error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            // Assigned whatever iRet is, unlike pack, which updates usedSize only on success.
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads the layout that pack writes, in the same order and with the same widths, straight
        /// into this object's fields through ref arguments.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CTOGameConfig.CURRVERSION < cutVer))
            {
                cutVer = CTOGameConfig.CURRVERSION;
            }
            if (CTOGameConfig.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // A failed read returns at once, leaving earlier fields updated and later ones
            // unchanged.
            iRet = srcBuf.readInt32(ref this.iGameModeID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iMaxGameRound);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iTicket);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwWaitCountTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwGameStartCountTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwQiangZhuangCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwXiaZhuCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwGiveCardCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iBasicScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bQiangZhuangMultiCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count is checked after it is stored, so a rejected record still leaves
            // bQiangZhuangMultiCount set to the value read, for example 12.
            if (bQiangZhuangMultiCount > 10)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Fills only the first count slots; slots past the count keep what they held before
            // the call.
            for (uint i0 = 0; i0 < this.bQiangZhuangMultiCount; ++i0)
            {
                iRet = srcBuf.readInt32(ref this.QiangZhuangMultiArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            // The second list's count starts right after the first list's last entry, so both
            // counts determine where it is found.
            iRet = srcBuf.readUInt8(ref this.bXiaZhuMultiCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (bXiaZhuMultiCount > 10)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (uint i0 = 0; i0 < this.bXiaZhuMultiCount; ++i0)
            {
                iRet = srcBuf.readInt32(ref this.XiaZhuMultiArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            // A successful unpack consumes exactly as many bytes as pack wrote for the same
            // values.
            return iRet;
        }
        /// <summary>
        /// Same buffer checks and usedSize handling as the byte-array unpack, but the reader is
        /// handed to load, which expects the fixed layout.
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
        /// Reads a fixed-size layout: the 36 bytes of scalars, each count byte, and all 10 integers
        /// of each list whatever the count says, 36 + 1 + 40 + 1 + 40 = 118 bytes. Because of this
        /// it cannot read the variable-length output of pack unless both counts are 10.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called on the reader before any read, so load decodes integers with the byte-order
            // setting this call selects, while unpack leaves the reader's setting as is.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CTOGameConfig.CURRVERSION < cutVer))
            {
                cutVer = CTOGameConfig.CURRVERSION;
            }
            if (CTOGameConfig.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt32(ref this.iGameModeID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iMaxGameRound);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iTicket);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwWaitCountTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwGameStartCountTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwQiangZhuangCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwXiaZhuCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwGiveCardCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iBasicScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count is stored as read, with no check against 10, since the loops below do not
            // depend on it.
            iRet = srcBuf.readUInt8(ref this.bQiangZhuangMultiCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Always reads 10 entries, so with a count of 3 the slots at indexes 3 to 9 are still
            // filled from the buffer.
            for (uint i0 = 0; i0 < 10; ++i0)
            {
                iRet = srcBuf.readInt32(ref this.QiangZhuangMultiArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            iRet = srcBuf.readUInt8(ref this.bXiaZhuMultiCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            for (uint i0 = 0; i0 < 10; ++i0)
            {
                iRet = srcBuf.readInt32(ref this.XiaZhuMultiArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            return iRet;
        }
        /// <summary>
        /// Builds the text in a new TdrVisualBuf and copies it into buffer even when visualize
        /// stops with an error, so the caller may get a partial dump.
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
            // Writes each field as a line labeled with its bracketed name, scalars in decimal and
            // the count bytes in two-digit hex, for example a count of 3 as 0x03.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGameModeID]", "{0:d}", iGameModeID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMaxGameRound]", "{0:d}", iMaxGameRound);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTicket]", "{0:d}", iTicket);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwWaitCountTime]", "{0:d}", dwWaitCountTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwGameStartCountTime]", "{0:d}", dwGameStartCountTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwQiangZhuangCountDownTime]", "{0:d}", dwQiangZhuangCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwXiaZhuCountDownTime]", "{0:d}", dwXiaZhuCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwGiveCardCountDownTime]", "{0:d}", dwGiveCardCountDownTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBasicScore]", "{0:d}", iBasicScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bQiangZhuangMultiCount]", "0x{0:x2}", bQiangZhuangMultiCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Checked after the count line is printed, so a count of 11 leaves "0x0b" in the
            // output before the error is returned.
            if (bQiangZhuangMultiCount > 10)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // printArray writes the array header using the count; the values are appended after it
            // by the loop below.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[QiangZhuangMultiArray]", bQiangZhuangMultiCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Appends only the counted prefix in decimal; a count of 0 leaves just the header.
            for (uint i0 = 0; i0 < this.bQiangZhuangMultiCount; ++i0)
            {
                iRet = destBuf.sprintf("{0:d}", this.QiangZhuangMultiArray[i0]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }

            // Ends the array's line with the separator character, which the sprintf calls in the
            // loop do not add.
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bXiaZhuMultiCount]", "0x{0:x2}", bXiaZhuMultiCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (bXiaZhuMultiCount > 10)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Second list printed the same way: header from bXiaZhuMultiCount, counted entries in
            // decimal, then a closing separator.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[XiaZhuMultiArray]", bXiaZhuMultiCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            for (uint i0 = 0; i0 < this.bXiaZhuMultiCount; ++i0)
            {
                iRet = destBuf.sprintf("{0:d}", this.XiaZhuMultiArray[i0]);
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
        /// Unlike the other byte-array overloads it has no null test, and it only checks that the
        /// buffer is non-empty and at least size long before delegating.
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
        /// This type defines no size-info field, so this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
        /// without reading srcBuf and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }
}
