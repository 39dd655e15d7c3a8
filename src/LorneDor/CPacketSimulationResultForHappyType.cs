/*
 * Converts a record to and from a TDR byte buffer and renders it as text. The record holds five
 * leading status bytes, five count-prefixed lists of capacity 22 (signed bytes, X floats, Y
 * floats, nested CBallUnit records, unsigned bytes) and a trailing hit byte. The byte[] entry
 * points check the buffer and hand off to the TdrReadBuf or TdrWriteBuf overloads, which clamp the
 * version and process fields in declaration order, returning the first non-zero error. Nested
 * CBallUnit entries use their own load, pack, unpack and visualize with the same cutVer. load
 * reads all 22 slots of every list, while pack and unpack move only as many entries as each count
 * says.
 */
namespace LorneDor
{
    using tsf4g_tdr_csharp;

    public class CPacketSimulationResultForHappyType : tsf4g_csharp_interface
    {
        public byte bResult;
        public sbyte chIsFocusBallInPocket;
        public sbyte chIsNotBall;
        public sbyte chGameSection;
        /// <summary>
        /// Signed, so pack, unpack and visualize reject a negative value as well as one above 22.
        /// The four byte counts below are unsigned and are only checked against 22.
        /// </summary>
        public sbyte chLiveBallCount;
        /// <summary>
        /// Each list has a fixed capacity of 0x16 (22). Only the first count entries are moved by
        /// pack and unpack, and a count above 22 is rejected before any entry is touched.
        /// </summary>
        public sbyte[] szLiveBallList = new sbyte[0x16];
        public byte bXPosCount;
        public float[] XPosList = new float[0x16];
        public byte bYPosCount;
        public float[] YPosList = new float[0x16];
        public byte bPocketBallCount;
        /// <summary>
        /// The constructor fills all 22 slots, and load, unpack and pack call methods on the slots
        /// directly, so replacing a slot with null would throw there. visualize alone skips null
        /// slots.
        /// </summary>
        public CBallUnit[] astPocketBallList = new CBallUnit[0x16];
        public byte bEdgeBallCount;
        public byte[] szEdgeBallList = new byte[0x16];
        public byte bHitCount;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Pre-creating every nested record lets the deserializers write into existing objects
        /// instead of allocating per call.
        /// </summary>
        public CPacketSimulationResultForHappyType()
        {
            for (int i = 0; i < 0x16; i++)
            {
                this.astPocketBallList[i] = new CBallUnit();
            }
        }

        /// <summary>
        /// Returns success without touching any field; the arrays and nested records keep their
        /// current contents.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType type = TdrError.ErrorType.TDR_NO_ERROR;
            return type;
        }

        /// <summary>
        /// usedSize is taken from the read buffer whether or not the nested load succeeded, so on
        /// failure it shows how far reading got.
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
        /// Reads the fixed layout: every list is read at its full capacity of 22 entries regardless
        /// of the count read just before it. Byte use therefore does not depend on the counts,
        /// unlike unpack.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            int num;
            // Only the load paths call this; pack and unpack leave the buffer's endian setting as
            // it is.
            srcBuf.disableEndian();
            TdrError.ErrorType type3 = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 or above CURRVERSION becomes CURRVERSION, e.g. 0 → 1 and 9 → 1. With
            // both constants at 1, every call continues with cutVer 1, which is also what the
            // nested CBallUnit calls receive.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            type3 = srcBuf.readUInt8(ref this.bResult);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chIsFocusBallInPocket);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chIsNotBall);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chGameSection);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chLiveBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            for (num = 0; num < 0x16; num++)
            {
                type3 = srcBuf.readInt8(ref this.szLiveBallList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = srcBuf.readUInt8(ref this.bXPosCount);
            if (type3 != 0)
            {
                return type3;
            }
            for (num = 0; num < 0x16; num++)
            {
                type3 = srcBuf.readFloat(ref this.XPosList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = srcBuf.readUInt8(ref this.bYPosCount);
            if (type3 != 0)
            {
                return type3;
            }
            for (num = 0; num < 0x16; num++)
            {
                type3 = srcBuf.readFloat(ref this.YPosList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = srcBuf.readUInt8(ref this.bPocketBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            // All 22 CBallUnit slots load themselves from the stream in order, whatever
            // bPocketBallCount says.
            for (num = 0; num < 0x16; num++)
            {
                type3 = this.astPocketBallList[num].load(ref srcBuf, cutVer);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = srcBuf.readUInt8(ref this.bEdgeBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            for (num = 0; num < 0x16; num++)
            {
                type3 = srcBuf.readUInt8(ref this.szEdgeBallList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = srcBuf.readUInt8(ref this.bHitCount);
            if (type3 != 0)
            {
                return type3;
            }
            return type3;
        }

        /// <summary>
        /// buffer and usedSize are only written back after a successful pack; on any error the
        /// caller's values stay as they were.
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
        /// Writes the variable layout. Example: live 2, X 2, Y 2, pocket 0, edge 1 gives 5 header
        /// bytes + 2 + (1 + 2×4) + (1 + 2×4) + 1 + (1 + 1) + 1 hit byte = 29 bytes, with each float
        /// taking 4 bytes.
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
            type3 = destBuf.writeUInt8(this.bResult);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = destBuf.writeInt8(this.chIsFocusBallInPocket);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = destBuf.writeInt8(this.chIsNotBall);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = destBuf.writeInt8(this.chGameSection);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = destBuf.writeInt8(this.chLiveBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            // The count byte is already in destBuf before this check, so a rejected count leaves a
            // partial record written.
            if (0 > this.chLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (0x16 < this.chLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (num = 0; num < this.chLiveBallCount; num++)
            {
                type3 = destBuf.writeInt8(this.szLiveBallList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = destBuf.writeUInt8(this.bXPosCount);
            if (type3 != 0)
            {
                return type3;
            }
            // bXPosCount is unsigned, so only the upper bound needs checking; X and Y counts are
            // separate and need not match.
            if (0x16 < this.bXPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (num = 0; num < this.bXPosCount; num++)
            {
                type3 = destBuf.writeFloat(this.XPosList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = destBuf.writeUInt8(this.bYPosCount);
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bYPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (num = 0; num < this.bYPosCount; num++)
            {
                type3 = destBuf.writeFloat(this.YPosList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = destBuf.writeUInt8(this.bPocketBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bPocketBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the first bPocketBallCount nested records are packed, each with the clamped
            // cutVer. The remaining slots are not written.
            for (num = 0; num < this.bPocketBallCount; num++)
            {
                type3 = this.astPocketBallList[num].pack(ref destBuf, cutVer);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = destBuf.writeUInt8(this.bEdgeBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bEdgeBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (num = 0; num < this.bEdgeBallCount; num++)
            {
                type3 = destBuf.writeUInt8(this.szEdgeBallList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            // The trailing hit count has no list attached and is written as a plain byte.
            type3 = destBuf.writeUInt8(this.bHitCount);
            if (type3 != 0)
            {
                return type3;
            }
            return type3;
        }

        /// <summary>
        /// usedSize is updated even when the nested unpack fails, so on failure it reflects the
        /// bytes consumed up to the error.
        /// </summary>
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
        /// Reads exactly the layout pack writes. Each count is read, range-checked, then used as
        /// the loop bound, so the checks must stay ahead of the loops to keep indexes within 0..21.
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
            type3 = srcBuf.readUInt8(ref this.bResult);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chIsFocusBallInPocket);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chIsNotBall);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chGameSection);
            if (type3 != 0)
            {
                return type3;
            }
            type3 = srcBuf.readInt8(ref this.chLiveBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            // Reading stops here on a bad count, so later fields keep their previous values and
            // the stream position sits just after the count byte.
            if (0 > this.chLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (0x16 < this.chLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (num = 0; num < this.chLiveBallCount; num++)
            {
                type3 = srcBuf.readInt8(ref this.szLiveBallList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = srcBuf.readUInt8(ref this.bXPosCount);
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bXPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (num = 0; num < this.bXPosCount; num++)
            {
                type3 = srcBuf.readFloat(ref this.XPosList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = srcBuf.readUInt8(ref this.bYPosCount);
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bYPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (num = 0; num < this.bYPosCount; num++)
            {
                type3 = srcBuf.readFloat(ref this.YPosList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = srcBuf.readUInt8(ref this.bPocketBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bPocketBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Slots from bPocketBallCount up to 21 are not read and keep whatever an earlier call
            // left in them.
            for (num = 0; num < this.bPocketBallCount; num++)
            {
                type3 = this.astPocketBallList[num].unpack(ref srcBuf, cutVer);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = srcBuf.readUInt8(ref this.bEdgeBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bEdgeBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (num = 0; num < this.bEdgeBallCount; num++)
            {
                type3 = srcBuf.readUInt8(ref this.szEdgeBallList[num]);
                if (type3 != 0)
                {
                    return type3;
                }
            }
            type3 = srcBuf.readUInt8(ref this.bHitCount);
            if (type3 != 0)
            {
                return type3;
            }
            return type3;
        }

        /// <summary>
        /// The text is copied into buffer even when visualizing stopped early on an error, so it
        /// may hold partial output.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType type = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return type;
        }

        /// <summary>
        /// Prints each field with its bracketed name. Scalars are shown as two-digit hex, and each
        /// plain list gets an array header for its count, its entries, then one separator.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            int num;
            TdrError.ErrorType type3 = TdrError.ErrorType.TDR_NO_ERROR;
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bResult]", "0x{0:x2}", new object[] { this.bResult });
            if (type3 != 0)
            {
                return type3;
            }
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsFocusBallInPocket]", "0x{0:x2}", new object[] { this.chIsFocusBallInPocket });
            if (type3 != 0)
            {
                return type3;
            }
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsNotBall]", "0x{0:x2}", new object[] { this.chIsNotBall });
            if (type3 != 0)
            {
                return type3;
            }
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGameSection]", "0x{0:x2}", new object[] { this.chGameSection });
            if (type3 != 0)
            {
                return type3;
            }
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chLiveBallCount]", "0x{0:x2}", new object[] { this.chLiveBallCount });
            if (type3 != 0)
            {
                return type3;
            }
            // The count has already been printed; a negative or oversized value ends visualizing
            // here with the matching error.
            if (0 > this.chLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (0x16 < this.chLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Live ball entries are appended as 0x-prefixed hex, e.g. an entry of 10 prints as
            // 0x0a.
            type3 = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szLiveBallList]", this.chLiveBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            for (num = 0; num < this.chLiveBallCount; num++)
            {
                type3 = destBuf.sprintf("0x{0:x2}", new object[] { this.szLiveBallList[num] });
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
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bXPosCount]", "0x{0:x2}", new object[] { this.bXPosCount });
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bXPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            type3 = TdrBufUtil.printArray(ref destBuf, indent, separator, "[XPosList]", this.bXPosCount);
            if (type3 != 0)
            {
                return type3;
            }
            for (num = 0; num < this.bXPosCount; num++)
            {
                // Floats use the general format, so 1.5 prints as 1.5 and 0.0 as 0.
                type3 = destBuf.sprintf("{0:g}", new object[] { this.XPosList[num] });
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
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bYPosCount]", "0x{0:x2}", new object[] { this.bYPosCount });
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bYPosCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            type3 = TdrBufUtil.printArray(ref destBuf, indent, separator, "[YPosList]", this.bYPosCount);
            if (type3 != 0)
            {
                return type3;
            }
            for (num = 0; num < this.bYPosCount; num++)
            {
                type3 = destBuf.sprintf("{0:g}", new object[] { this.YPosList[num] });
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
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPocketBallCount]", "0x{0:x2}", new object[] { this.bPocketBallCount });
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bPocketBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Each non-null nested record gets a label with its index, then prints its own fields.
            for (num = 0; num < this.bPocketBallCount; num++)
            {
                if (this.astPocketBallList[num] != null)
                {
                    type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPocketBallList]", num, true);
                    if (type3 != 0)
                    {
                        return type3;
                    }
                    // A negative indent is passed through unchanged, while a non-negative one is
                    // increased by one so nested fields print one level deeper, e.g. indent 2
                    // becomes 3.
                    if (0 > indent)
                    {
                        type3 = this.astPocketBallList[num].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                        type3 = this.astPocketBallList[num].visualize(ref destBuf, indent + 1, separator);
                    }
                    if (type3 != 0)
                    {
                        return type3;
                    }
                }
            }
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bEdgeBallCount]", "0x{0:x2}", new object[] { this.bEdgeBallCount });
            if (type3 != 0)
            {
                return type3;
            }
            if (0x16 < this.bEdgeBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            type3 = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szEdgeBallList]", this.bEdgeBallCount);
            if (type3 != 0)
            {
                return type3;
            }
            for (num = 0; num < this.bEdgeBallCount; num++)
            {
                // Edge ball entries are unsigned bytes and print as two-digit hex, e.g. 255 as
                // 0xff.
                type3 = destBuf.sprintf("0x{0:x2}", new object[] { this.szEdgeBallList[num] });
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
            type3 = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bHitCount]", "0x{0:x2}", new object[] { this.bHitCount });
            if (type3 != 0)
            {
                return type3;
            }
            return type3;
        }

        /// <summary>
        /// Checks the buffer as load does, then returns whatever the overload below reports.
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
        /// No size field is defined for this type, so this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
        /// and sizeInfo is left unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
