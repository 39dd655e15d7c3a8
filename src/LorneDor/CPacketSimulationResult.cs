/*
 * Holds one result record and converts it between object fields, a binary byte stream and a
 * readable text dump. Each converter walks the fields in the same fixed order: single bytes, two
 * 32-bit integers, and six arrays, each preceded by a one-byte count, one of which holds nested
 * CBallUnit records that convert themselves. pack and unpack send only the counted elements of
 * each array. load reads every slot of every array whatever its count, so it expects a fixed-size
 * layout. Each buffer-based entry point checks the buffer and then hands off to an overload that
 * works on a TdrWriteBuf, TdrReadBuf or TdrVisualBuf, stopping at the first error code.
 */
using tsf4g_tdr_csharp;

namespace LorneDor
{
    public class CPacketSimulationResult : tsf4g_csharp_interface
    {
        /// <summary>
        /// Copied as a single byte by every converter and printed in hex by visualize; no other
        /// code here reads it.
        /// </summary>
        public byte bResult;
        public byte bIsFocusBallInPocket;
        public byte bIsNotBall;
        public int iGameSection;
        /// <summary>
        /// Count of used entries in szState8BallList; pack, unpack and visualize reject any value
        /// above 2, the array's capacity.
        /// </summary>
        public byte bState8BallCount;
        public sbyte[] szState8BallList;
        /// <summary>
        /// Count of used entries in szLiveBallList; pack, unpack and visualize reject any value
        /// above 22.
        /// </summary>
        public byte bLiveBallCount;
        public sbyte[] szLiveBallList;
        /// <summary>
        /// Count of used entries in XPosList; pack, unpack and visualize reject any value above 22.
        /// It is separate from bYPosCount, and no code here ties the two together.
        /// </summary>
        public byte bXPosCount;
        public float[] XPosList;
        public byte bYPosCount;
        public float[] YPosList;
        /// <summary>
        /// Count of used CBallUnit records in astPocketBallList; pack, unpack and visualize reject
        /// any value above 22.
        /// </summary>
        public byte bPocketBallCount;
        public CBallUnit[] astPocketBallList;
        public int iSnookerScore;
        public byte bIsExchangeCue;
        /// <summary>
        /// Count of used entries in szEdgeBallList; pack, unpack and visualize reject any value
        /// above 22. Unlike the other lists, these entries are unsigned bytes.
        /// </summary>
        public byte bEdgeBallCount;
        public byte[] szEdgeBallList;
        public byte bHitCount;
        /// <summary>
        /// Allocates every array at its full capacity, 2 for the state list and 22 for the rest, so
        /// later reads can index any slot without allocating. Capacity comes from these sizes
        /// alone; the count fields start at zero.
        /// </summary>
        public CPacketSimulationResult() {
            szState8BallList = new sbyte[2];
            szLiveBallList = new sbyte[22];
            XPosList = new float[22];
            YPosList = new float[22];
            // Each CBallUnit is created up front because unpack and load call unpack or load on
            // existing slots and never create new ones.
            astPocketBallList = new CBallUnit[22];
            for (int i = 0;i < 22;i++)
            {
                astPocketBallList[i] = new CBallUnit();
            }
            szEdgeBallList = new byte[22];
        }
    /// <summary>
    /// Both version bounds are 1, so any cutVer passed to the converters ends up as 1 once they
    /// have normalised it.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    /// <summary>
    /// Sets up no state and always reports TDR_NO_ERROR; the constructor has already allocated the
    /// arrays.
    /// </summary>
    public TdrError.ErrorType construct() {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        return ret;
    }

    /// <summary>
    /// Rejects a null or empty array, or a size larger than the array, with
    /// TDR_ERR_INVALID_BUFFER_PARAMETER. A size smaller than the array is accepted and limits the
    /// writer to that many bytes. buffer and usedSize change only on success, so after a failure
    /// the caller's usedSize keeps its old value.
    /// </summary>
    public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
        if (ret == TdrError.ErrorType.TDR_NO_ERROR)
        {
            // The array reference is taken back from the writer, so the caller sees the array the
            // writer finished with.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return ret;
    }

    /// <summary>
    /// Writes the fields in declaration order. Each count byte comes straight before its elements,
    /// and only the first count elements are written. With every count zero the record is 19 bytes:
    /// seven single-byte fields, two 4-byte integers and six count bytes. Setting bXPosCount to 3
    /// adds 12 bytes of floats. On the first failed write the error is returned and the bytes
    /// already written stay in the writer.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        // 0 means the current version, and anything above CURRVERSION is clamped to it. For
        // example, cutVer 0 or 5 becomes 1, and 1 stays 1.
        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        // With both bounds at 1 and the clamp above, cutVer is always 1 here, so this branch
        // cannot return.
        if ( cutVer < BASEVERSION)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = destBuf.writeUInt8(this.bResult);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = destBuf.writeUInt8(this.bIsFocusBallInPocket);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = destBuf.writeUInt8(this.bIsNotBall);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = destBuf.writeInt32(this.iGameSection);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = destBuf.writeUInt8(this.bState8BallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // The count byte has already been written when this check runs. A count of 3 therefore
        // leaves that byte in the writer and returns TDR_ERR_REFER_SURPASS_COUNT before any list
        // element is written.
        if (2 < this.bState8BallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        int i;
        for(i = 0;i < this.bState8BallCount;i++)
        {
            // Elements are written as signed bytes, matching the sbyte array. The read side must
            // use readInt8 for this list, as unpack and load do.
            ret = destBuf.writeInt8(this.szState8BallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = destBuf.writeUInt8(this.bLiveBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // Same order as above: a bLiveBallCount of 23 is written first, then the pack fails.
        // Without the check, index 22 would run past the 22-slot array.
        if (22 < this.bLiveBallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i = 0;i < this.bLiveBallCount;i++)
        {
            ret = destBuf.writeInt8(this.szLiveBallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = destBuf.writeUInt8(this.bXPosCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bXPosCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i = 0;i < this.bXPosCount;i++)
        {
            // Each float takes four bytes. XPosList and YPosList have separate counts and are
            // packed as two independent runs, not as interleaved pairs.
            ret = destBuf.writeFloat(this.XPosList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = destBuf.writeUInt8(this.bYPosCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bYPosCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i = 0;i < this.bYPosCount;i++)
        {
            ret = destBuf.writeFloat(this.YPosList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = destBuf.writeUInt8(this.bPocketBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bPocketBallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i = 0;i < this.bPocketBallCount;i++)
        {
            // Each nested record packs itself into the same writer with the same normalised
            // cutVer, so its bytes fall between the pocket count and iSnookerScore.
            ret = this.astPocketBallList[i].pack(ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = destBuf.writeInt32(this.iSnookerScore);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = destBuf.writeUInt8(this.bIsExchangeCue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = destBuf.writeUInt8(this.bEdgeBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bEdgeBallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i = 0;i < this.bEdgeBallCount;i++)
        {
            // Unlike the two signed ball lists, edge entries go out as unsigned bytes.
            ret = destBuf.writeUInt8(this.szEdgeBallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = destBuf.writeUInt8(this.bHitCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // ret can only be TDR_NO_ERROR here, because every failure has already returned.
        return ret;        
    }

    
    /// <summary>
    /// Uses the same buffer checks as the buffer-based pack. usedSize is set whether or not the
    /// read succeeds, so after a failure it shows how far the reader got before stopping.
    /// </summary>
    public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();        
        
        return ret;
    }

    /// <summary>
    /// Mirrors pack field by field and must keep exactly the same order and widths, or every later
    /// field is read from the wrong bytes. Each count is stored into its field before being
    /// checked. A rejected count is therefore left in the object, and array slots past the new
    /// count keep whatever values they held before.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        // Same normalisation as pack: 0 or anything above CURRVERSION becomes 1, so the
        // minimum-version test below never fires.
        if ( 0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if ( cutVer < BASEVERSION )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = srcBuf.readUInt8(ref this.bResult);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref this.bIsFocusBallInPocket);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref this.bIsNotBall);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readInt32(ref this.iGameSection);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref this.bState8BallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // A received count of 3 has already been stored in bState8BallCount when this returns
        // TDR_ERR_REFER_SURPASS_COUNT. Without the check, slot 2 would be read past the two-slot
        // array.
        if (2 < this.bState8BallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        int i;
        for(i = 0;i < this.bState8BallCount;i++)
        {
            // Reads straight into the array slot through ref, so the destination must already
            // exist, which the constructor makes sure of.
            ret = srcBuf.readInt8(ref this.szState8BallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readUInt8(ref this.bLiveBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bLiveBallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i = 0;i < this.bLiveBallCount;i++)
        {
            ret = srcBuf.readInt8(ref this.szLiveBallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readUInt8(ref this.bXPosCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bXPosCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i = 0;i < this.bXPosCount;i++)
        {
            ret = srcBuf.readFloat(ref this.XPosList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readUInt8(ref this.bYPosCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bYPosCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i = 0;i < this.bYPosCount;i++)
        {
            ret = srcBuf.readFloat(ref this.YPosList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readUInt8(ref this.bPocketBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bPocketBallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i = 0;i < this.bPocketBallCount;i++)
        {
            // The nested unpack reuses the CBallUnit objects made in the constructor and takes the
            // same normalised cutVer.
            ret = this.astPocketBallList[i].unpack(ref srcBuf,cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readInt32(ref this.iSnookerScore);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref this.bIsExchangeCue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref this.bEdgeBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bEdgeBallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i = 0;i < this.bEdgeBallCount;i++)
        {
            // Reads unsigned bytes to match how pack wrote the edge list.
            ret = srcBuf.readUInt8(ref this.szEdgeBallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readUInt8(ref this.bHitCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;        
    }

    
    /// <summary>
    /// Same parameter checks and usedSize handling as the buffer-based unpack, but hands off to the
    /// fixed-layout load.
    /// </summary>
    public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = this.load(ref srcBuf,cutVer);
        usedSize = srcBuf.getUsedSize();
        return ret;
    }

    /// <summary>
    /// Reads the fixed-capacity layout. Every array is read to its full size, and each count byte
    /// is stored but never used to limit a read or checked against capacity. The non-nested part
    /// takes 241 bytes: 19 bytes of scalars and counts, 2 state bytes, 22 live bytes, 88 bytes each
    /// of X and Y floats, and 22 edge bytes. The 22 CBallUnit loads come on top of that. Bytes made
    /// by pack with counts below capacity are not laid out this way.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // The endian setting is turned off on the reader before the first read, so every field
        // that follows, including the nested CBallUnit loads that share this reader, is read under
        // that setting.
        srcBuf.disableEndian();
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if ( cutVer < BASEVERSION)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = srcBuf.readUInt8(ref this.bResult);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref this.bIsFocusBallInPocket);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref this.bIsNotBall);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readInt32(ref this.iGameSection);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref this.bState8BallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        int i;
        // The loop runs to the fixed capacity of 2, not to bState8BallCount. The count read just
        // above has no effect on how many bytes are used.
        for (i = 0; i < 2; i++)
        {
            ret = srcBuf.readInt8(ref this.szState8BallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readUInt8(ref this.bLiveBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        for (i = 0; i < 22; i++)
        {
            ret = srcBuf.readInt8(ref this.szLiveBallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readUInt8(ref this.bXPosCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        for (i = 0; i < 22; i++)
        {
            ret = srcBuf.readFloat(ref this.XPosList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readUInt8(ref this.bYPosCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        for (i = 0; i < 22; i++)
        {
            ret = srcBuf.readFloat(ref this.YPosList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readUInt8(ref this.bPocketBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        for (i = 0; i < 22; i++)
        {
            // All 22 nested records are loaded, including ones beyond bPocketBallCount, each
            // through its own load method on the same reader.
            ret = this.astPocketBallList[i].load(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readInt32(ref this.iSnookerScore);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref this.bIsExchangeCue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref this.bEdgeBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // All 22 edge bytes are read, however many bEdgeBallCount says are in use.
        for (i = 0; i < 22; i++)
        {
            ret = srcBuf.readUInt8(ref this.szEdgeBallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = srcBuf.readUInt8(ref this.bHitCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;        
    }

    
    /// <summary>
    /// Always builds a new TdrVisualBuf and copies its text into buffer, even when the dump stops
    /// early with an error, so the caller receives whatever text was produced up to that point.
    /// </summary>
    public TdrError.ErrorType visualize( ref string buffer, int indent, char separator){
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return ret;
    }

    /// <summary>
    /// Prints each field as a labelled line through TdrBufUtil.printVariable. Bytes use two-digit
    /// hex, the 32-bit integers use decimal, and floats use general format. Array lists print only
    /// their counted elements, after a printArray header, and end with one separator character. The
    /// same count limits as pack apply, so an oversized count stops the dump with
    /// TDR_ERR_REFER_SURPASS_COUNT after the count itself has been printed.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bResult]", "0x{0:x2}", this.bResult);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsFocusBallInPocket]", "0x{0:x2}", this.bIsFocusBallInPocket);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsNotBall]", "0x{0:x2}", this.bIsNotBall);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGameSection]", "{0:d}", this.iGameSection);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bState8BallCount]", "0x{0:x2}", this.bState8BallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // Checked after the count line is printed but before any element, so the text for an
        // invalid count ends with the count value.
        if (2 < this.bState8BallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szState8BallList]", this.bState8BallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        int i;
        for(i=0;i<this.bState8BallCount;i++)
        {
            // Elements are appended one after another with no separator between them. The only
            // separator is the one added after the loop.
            ret = destBuf.sprintf( "0x{0:x2}",  this.szState8BallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        // Ends the array line. If this is left out, the next field's label runs onto the same line
        // of output.
        ret = destBuf.sprintf( "{0}", separator);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLiveBallCount]", "0x{0:x2}", this.bLiveBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bLiveBallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szLiveBallList]", this.bLiveBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        for(i=0;i<this.bLiveBallCount;i++)
        {
            ret = destBuf.sprintf( "0x{0:x2}",  this.szLiveBallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = destBuf.sprintf( "{0}", separator);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bXPosCount]", "0x{0:x2}", this.bXPosCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bXPosCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[XPosList]", this.bXPosCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        for(i=0;i<this.bXPosCount;i++)
        {
            ret = destBuf.sprintf( "{0:g}",  this.XPosList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = destBuf.sprintf( "{0}", separator);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bYPosCount]", "0x{0:x2}", this.bYPosCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bYPosCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[YPosList]", this.bYPosCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        for(i=0;i<this.bYPosCount;i++)
        {
            ret = destBuf.sprintf( "{0:g}",  this.YPosList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = destBuf.sprintf( "{0}", separator);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPocketBallCount]", "0x{0:x2}", this.bPocketBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (22 < this.bPocketBallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for(i=0;i<this.bPocketBallCount;i++)
        {
            // Null slots are skipped without printing anything. The constructor fills every slot,
            // so this only matters if a caller has replaced a slot with null.
            if (astPocketBallList[i] != null)
            {
                // Prints a header carrying the element index i for this pocket record before the
                // record's own fields.
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPocketBallList]",  i, true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }

                // A negative indent is passed to the nested record unchanged. Otherwise the nested
                // fields are indented one level deeper than this record, for example indent 2
                // becomes 3.
                if (0 > indent)
                {
                    ret = this.astPocketBallList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret = this.astPocketBallList[i].visualize(ref destBuf, indent+1, separator);
                }
                
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }

            }
        }

        // iSnookerScore is printed in decimal like iGameSection, while the single-byte fields
        // around it use hex.
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSnookerScore]", "{0:d}", this.iSnookerScore);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsExchangeCue]", "0x{0:x2}", this.bIsExchangeCue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bEdgeBallCount]", "0x{0:x2}", this.bEdgeBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // Same limit as pack and unpack: an edge count above 22 ends the dump here with
        // TDR_ERR_REFER_SURPASS_COUNT.
        if (22 < this.bEdgeBallCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szEdgeBallList]", this.bEdgeBallCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        for(i=0;i<this.bEdgeBallCount;i++)
        {
            // Edge entries are unsigned, so each prints as two hex digits from 0x00 to 0xff.
            ret = destBuf.sprintf( "0x{0:x2}",  this.szEdgeBallList[i]);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        ret = destBuf.sprintf( "{0}", separator);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        // bHitCount is the last field, and the dump finishes without a trailing separator after
        // it.
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bHitCount]", "0x{0:x2}", this.bHitCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }

    
    /// <summary>
    /// Uses the same buffer checks as the other buffer entry points, then wraps the bytes in a
    /// reader. The result comes entirely from the overload below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);
        return ret;
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never reads from srcBuf or writes to
    /// sizeInfo, so callers get no size from this record.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
