/*
 * Defines two record types that convert their public fields to and from bytes through the
 * tsf4g_tdr_csharp buffer classes, and can also render those fields as text. Each type has the
 * same set of operations: pack writes, unpack reads with range checks on counts, load reads a
 * fixed full-capacity layout, visualize prints, and getSizeInfo always fails. The byte[] overloads
 * check the buffer and wrap it in a TdrWriteBuf or TdrReadBuf. They then call the buffer overload
 * and pass back the used size. The field order in pack must match unpack and load exactly, because
 * nothing in the byte stream names the fields.
 */
using tsf4g_tdr_csharp;

namespace LorneDor
{
    /// <summary>
    /// A game section value plus four count-prefixed lists. On the wire each count comes right
    /// before its elements, and only that many elements are written or read by pack and unpack.
    /// </summary>
    public class CPacketUpdateWatcher : tsf4g_csharp_interface
    {
        /// <summary>
        /// Allocates every list at the largest size its count check allows: 2 state entries and 22
        /// for each other list. Once a count passes its check, every loop index stays inside its
        /// array. The arrays are never resized, so a larger limit needs a larger allocation here as
        /// well.
        /// </summary>
        public CPacketUpdateWatcher()
        {
            szState8BallList = new sbyte[2];
            szLiveBallList = new sbyte[22];
            XPosList = new float[22];
            YPosList = new float[22];
        }
        /// <summary>
        /// Both versions are 1, so every accepted cutVer becomes 1 and no field is written or read
        /// conditionally on version.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }
        /// <summary>
        /// Fails with TDR_ERR_INVALID_BUFFER_PARAMETER on a null or empty buffer, or when size
        /// exceeds the buffer length. buffer and usedSize are updated only when packing succeeds,
        /// so after an error the caller's values are unchanged.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // Takes the array back from the writer, so the caller holds whatever array the
                // writer ended up using.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Turns 0 or any value above CURRVERSION into CURRVERSION. For example, cutVer 0
            // becomes 1, cutVer 7 becomes 1, and cutVer 1 stays 1.
            if (0 == cutVer || CPacketUpdateWatcher.CURRVERSION < cutVer)
            {
                cutVer = CPacketUpdateWatcher.CURRVERSION;
            }

            // After the clamp above, cutVer is at least 1. So with BASEVERSION at 1, this branch
            // cannot return under the current constants.
            if (CPacketUpdateWatcher.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The write order here is the wire format, and unpack and load read in exactly this
            // order. Moving, adding or removing a write without the matching read change shifts
            // every later field.
            iRet = destBuf.writeInt8(chGameSection);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt8(chState8BallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count is an sbyte, so it can be negative. Valid values are 0 to 2, matching the
            // size of szState8BallList. The count byte has already gone into destBuf when this
            // check rejects it.
            if (0 > chState8BallCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (2 < chState8BallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Writes only the first chState8BallCount entries. Any later array slots are left out
            // of the output.
            for (int i = 0; i < chState8BallCount; i++)
            {
                iRet = destBuf.writeInt8(szState8BallList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeUInt8(bLiveBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // bLiveBallCount is a byte, so only the upper limit of 22 needs checking. That limit
            // matches the szLiveBallList allocation.
            if (22 < bLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < bLiveBallCount; i++)
            {
                iRet = destBuf.writeInt8(szLiveBallList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // The X and Y counts are checked separately against 22. Nothing requires them to equal
            // each other or bLiveBallCount.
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
                // Each coordinate goes out through writeFloat, in list order, after its count
                // byte.
                iRet = destBuf.writeFloat(XPosList[i]);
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
                iRet = destBuf.writeFloat(YPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // At this point iRet holds the result of the last successful write, so the method
            // returns TDR_NO_ERROR.
            return iRet;
        }
        /// <summary>
        /// Unlike pack, this sets usedSize whether or not reading succeeds. After a failure, it
        /// reports how far the reader got before stopping.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        /// <summary>
        /// Reads fields in pack's order. Each count is checked before its loop so the loop never
        /// indexes past the array. For example, counts 1, 3, 3 and 3 consume 1+1+1+1+3+1+12+1+12 =
        /// 33 bytes when each float takes four bytes.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CPacketUpdateWatcher.CURRVERSION < cutVer)
            {
                cutVer = CPacketUpdateWatcher.CURRVERSION;
            }

            if (CPacketUpdateWatcher.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Fields are assigned as they are read. A failure partway through leaves the earlier
            // fields already replaced with the new values.
            iRet = srcBuf.readInt8(ref this.chGameSection);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt8(ref this.chState8BallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The out-of-range count has already been stored in chState8BallCount when this
            // returns, but the list itself is left untouched.
            if (0 > chState8BallCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (2 < chState8BallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Only the first count slots are filled. Slots beyond the count keep whatever the
            // object held before, or zero on a fresh instance.
            for (int i = 0; i < chState8BallCount; i++)
            {
                iRet = srcBuf.readInt8(ref this.szState8BallList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readUInt8(ref this.bLiveBallCount);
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
                iRet = srcBuf.readInt8(ref this.szLiveBallList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readUInt8(ref this.bXPosCount);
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
                // The coordinates are read straight into the preallocated XPosList. The array
                // reference itself never changes.
                iRet = srcBuf.readFloat(ref this.XPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readUInt8(ref this.bYPosCount);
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
                iRet = srcBuf.readFloat(ref this.YPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Same buffer checks as unpack. usedSize is again set whether or not the read succeeds.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        /// <summary>
        /// Calls disableEndian on the reader before any read. Then, unlike unpack, it reads every
        /// list at full capacity and ignores the counts. The layout is fixed: 1+1+2+1+22+1+88+1+88
        /// = 205 bytes when each float takes four bytes.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CPacketUpdateWatcher.CURRVERSION < cutVer)
            {
                cutVer = CPacketUpdateWatcher.CURRVERSION;
            }

            if (CPacketUpdateWatcher.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt8(ref this.chGameSection);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // This count is stored but neither range-checked nor used to bound the loop below.
            iRet = srcBuf.readInt8(ref this.chState8BallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Always reads both state entries, whatever chState8BallCount says.
            for (int i = 0; i < 2; i++)
            {
                iRet = srcBuf.readInt8(ref this.szState8BallList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readUInt8(ref this.bLiveBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Reads all 22 live-ball entries. bLiveBallCount only records the value from the
            // input.
            for (int i = 0; i < 22; i++)
            {
                iRet = srcBuf.readInt8(ref this.szLiveBallList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readUInt8(ref this.bXPosCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Reads all 22 X values, then the Y count, then all 22 Y values, so the byte layout
            // never depends on the counts.
            for (int i = 0; i < 22; i++)
            {
                iRet = srcBuf.readFloat(ref this.XPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readUInt8(ref this.bYPosCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            for (int i = 0; i < 22; i++)
            {
                iRet = srcBuf.readFloat(ref this.YPosList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// buffer is assigned even when visualize fails, so on error it holds the text written up
        /// to that point.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();

            return iRet;
        }
        /// <summary>
        /// Prints each scalar with printVariable. Each list gets a printArray header carrying its
        /// count, then that many elements, then a trailing separator. Counts are checked before
        /// their elements, so a bad count returns an error after the count itself has already been
        /// printed.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGameSection]", "0x{0:x2}", chGameSection);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count is printed before it is checked. So when the checks below fail, the
            // printed text still ends with the bad count.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chState8BallCount]", "0x{0:x2}", chState8BallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > chState8BallCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (2 < chState8BallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Prints the list header with the element count before the elements follow on the same
            // output.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szState8BallList]", chState8BallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            {
                for (int i = 0; i < chState8BallCount; i++)
                {
                    // Each state entry is printed as 0x followed by two lowercase hex digits.
                    iRet = destBuf.sprintf("0x{0:x2}", szState8BallList[i]);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
            }
            // The separator after the elements closes the list. The same separator is used after
            // each list.
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLiveBallCount]", "0x{0:x2}", bLiveBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // This check protects szLiveBallList indexing in the loop below, just as it does in
            // pack and unpack.
            if (22 < bLiveBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szLiveBallList]", bLiveBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            {
                for (int i = 0; i < bLiveBallCount; i++)
                {
                    iRet = destBuf.sprintf("0x{0:x2}", szLiveBallList[i]);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
            }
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
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            {
                for (int i = 0; i < bXPosCount; i++)
                {
                    // Coordinates are printed in the general numeric format rather than hex,
                    // unlike the byte fields.
                    iRet = destBuf.sprintf("{0:g}", XPosList[i]);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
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
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            {
                for (int i = 0; i < bYPosCount; i++)
                {
                    iRet = destBuf.sprintf("{0:g}", YPosList[i]);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
            }
            // This closes the Y list, which is the last item printed for this record.
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// After the length check it delegates to the overload below, so the result is always
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

            return iRet;
        }
        /// <summary>
        /// No size field is defined for this type. The method always returns this error and never
        /// writes sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        /// <summary>
        /// The public fields are the wire data. Each count field says how many leading entries of
        /// the array after it are valid, with limits of 2 for the state list and 22 for the others.
        /// </summary>
        public sbyte chGameSection;
        public sbyte chState8BallCount;
        public sbyte[] szState8BallList;
        public byte bLiveBallCount;
        public sbyte[] szLiveBallList;
        public byte bXPosCount;
        public float[] XPosList;
        public byte bYPosCount;
        public float[] YPosList;
    }
    /// <summary>
    /// Nine signed 32-bit counters with no lists or counts. There is no constructor, so every field
    /// starts at zero.
    /// </summary>
    public class CGameRecordInfo : tsf4g_csharp_interface
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }
        /// <summary>
        /// Same wrapper behavior as the other type: reject bad buffers, and update buffer and
        /// usedSize only on success.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
        /// <summary>
        /// Writes the nine fields in declaration order with writeInt32. That gives nine 32-bit
        /// values, or 36 bytes when each takes four. The values are not checked, so any int,
        /// including a negative one, is written as is.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CGameRecordInfo.CURRVERSION < cutVer)
            {
                cutVer = CGameRecordInfo.CURRVERSION;
            }

            if (CGameRecordInfo.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // This order is the whole format. unpack and load read the same nine fields in the
            // same sequence.
            iRet = destBuf.writeInt32(iHitNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iShootNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iFarShootNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iFarHitNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iFoulNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iDefendNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iScoreNumFor50);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iMaxScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iDefendFoulNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// usedSize is set even after a failed read, showing how far the reader got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        /// <summary>
        /// Reads the nine counters in pack's order with no validation. If it fails partway, the
        /// fields already read keep their new values and the rest keep their old ones.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CGameRecordInfo.CURRVERSION < cutVer)
            {
                cutVer = CGameRecordInfo.CURRVERSION;
            }

            if (CGameRecordInfo.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref this.iHitNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iShootNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iFarShootNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iFarHitNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iFoulNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iDefendNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iScoreNumFor50);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iMaxScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iDefendFoulNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        /// <summary>
        /// Identical to unpack except that disableEndian is called on the reader first. With no
        /// variable-length parts, both read the same number of bytes.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CGameRecordInfo.CURRVERSION < cutVer)
            {
                cutVer = CGameRecordInfo.CURRVERSION;
            }

            if (CGameRecordInfo.BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref this.iHitNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iShootNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iFarShootNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iFarHitNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iFoulNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iDefendNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iScoreNumFor50);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iMaxScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iDefendFoulNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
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
        /// Prints each counter in decimal with its bracketed name, stopping at the first printing
        /// error.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iHitNum]", "{0:d}", iHitNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iShootNum]", "{0:d}", iShootNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFarShootNum]", "{0:d}", iFarShootNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFarHitNum]", "{0:d}", iFarHitNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFoulNum]", "{0:d}", iFoulNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDefendNum]", "{0:d}", iDefendNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iScoreNumFor50]", "{0:d}", iScoreNumFor50);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMaxScore]", "{0:d}", iMaxScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDefendFoulNum]", "{0:d}", iDefendFoulNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Checks the buffer length, then delegates to the overload below, which always fails.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

            return iRet;
        }
        /// <summary>
        /// No size field is defined. The method always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
        /// leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        /// <summary>
        /// The declaration order below matches the order in which pack, unpack, load and visualize
        /// handle these fields.
        /// </summary>
        public int iHitNum;
        public int iShootNum;
        public int iFarShootNum;
        public int iFarHitNum;
        public int iFoulNum;
        public int iDefendNum;
        public int iScoreNumFor50;
        public int iMaxScore;
        public int iDefendFoulNum;
    }
}
