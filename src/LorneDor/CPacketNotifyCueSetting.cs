/*
 * Models a cue-setting notification made of three bounded lists: up to two 64-bit ids, up to two
 * cue numbers and up to two effect numbers, each led by a one-byte count. pack writes each list in
 * turn as its count followed by that many items, and unpack reads them back in the same order.
 * load reads the same sequence, but always reads two items per list whatever the count, after
 * calling disableEndian on the source. The byte-array overloads check the array, wrap it in a
 * TdrWriteBuf, TdrReadBuf or TdrVisualBuf and delegate. Every step returns at the first
 * non-success code, so fields already written or read keep their new values.
 */
using tsf4g_tdr_csharp;

namespace LorneDor
{
    public class CPacketNotifyCueSetting : tsf4g_csharp_interface
    {
        /// <summary>
        /// The arrays get a fixed length of 2, which matches the count limit checked in pack,
        /// unpack and visualize; those loops index the arrays up to the count, so a shorter array
        /// would fail on a valid count.
        /// </summary>
        public CPacketNotifyCueSetting()
        {
            UinList = new ulong[2];
            CueNoList = new int[2];
            EffectNoList = new int[2];
        }

        /// <summary>
        /// Both versions are 1. A cutVer of 0, or anything above 1, is clamped to 1, and 1 passes
        /// the base check, so every call here proceeds with cutVer 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Does no work and reports success; the constructor has already allocated the arrays.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            return iRet;
        }
        
        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array. buffer and usedSize are
        /// replaced only when packing succeeds, so on any error the caller's values stay as they
        /// were.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null==buffer)||(0==buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        
        
        /// <summary>
        /// Layout is count, items, count, items, count, items. For example, counts 2, 1 and 0 give
        /// 1+16 + 1+4 + 1+0 = 23 bytes.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
       
            // The count byte is written before it is range-checked, so a count above 2 returns an
            // error after that byte is already in destBuf.
            iRet = destBuf.writeUInt8(bUinCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // This check keeps the loop inside the two-slot array; a count of 3 would otherwise
            // index UinList[2].
            if (2 < bUinCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int iCounti = 0; iCounti < bUinCount; iCounti++)
            {
                iRet = destBuf.writeUInt64(UinList[iCounti]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            // The cue list follows the id list with the same count-then-items pattern, using
            // 4-byte signed items.
            iRet = destBuf.writeUInt8(bCueNoCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if (2 < bCueNoCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int iCounti = 0; iCounti < bCueNoCount; iCounti++)
            {
                iRet = destBuf.writeInt32(CueNoList[iCounti]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            // The effect list comes last, in the same form as the cue list.
            iRet = destBuf.writeUInt8(bEffectNoCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if (2 < bEffectNoCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int iCounti = 0; iCounti < bEffectNoCount; iCounti++)
            {
                iRet = destBuf.writeInt32(EffectNoList[iCounti]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

          
            return iRet;
        }
        
        /// <summary>
        /// Unlike pack, usedSize is set even when unpacking fails, so the caller can see how many
        /// bytes were consumed before the error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null==buffer)||(0==buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        
        /// <summary>
        /// Reads straight into this object's fields in the order pack wrote them. If a read fails
        /// partway, the fields read so far hold new values and the rest keep their old ones.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
       
            iRet = srcBuf.readUInt8(ref bUinCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The count is stored before this check. A byte of 3 therefore leaves bUinCount at 3
            // and UinList untouched, then returns TDR_ERR_REFER_SURPASS_COUNT.
            if (2 < bUinCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int iCounti = 0; iCounti < bUinCount; iCounti++)
            {
                iRet = srcBuf.readUInt64(ref UinList[iCounti]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            iRet = srcBuf.readUInt8(ref bCueNoCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The same check applies to the cue list; items are read only after the count passes.
            if (2 < bCueNoCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int iCounti = 0; iCounti < bCueNoCount; iCounti++)
            {
                iRet = srcBuf.readInt32(ref CueNoList[iCounti]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            iRet = srcBuf.readUInt8(ref bEffectNoCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The same check applies to the effect list.
            if (2 < bEffectNoCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int iCounti = 0; iCounti < bEffectNoCount; iCounti++)
            {
                iRet = srcBuf.readInt32(ref EffectNoList[iCounti]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

          
            return iRet;
        }
        
        /// <summary>
        /// Performs the same checks and wrapping as unpack, and sets usedSize whatever the result.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null==buffer)||(0==buffer.GetLength(0))||(size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;

        }
        
        /// <summary>
        /// Expects a fixed-size layout: 1+16 + 1+8 + 1+8 = 35 bytes whatever the counts, because
        /// each list loop below always runs twice. The counts are stored but never range-checked
        /// here.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
          
            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
       
            iRet = srcBuf.readUInt8(ref bUinCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The loop bound is the array length 2, not bUinCount, so both slots are always read.
            for (int iCounti = 0; iCounti < 2; iCounti++)
            {
                iRet = srcBuf.readUInt64(ref UinList[iCounti]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            iRet = srcBuf.readUInt8(ref bCueNoCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The cue list is read the same way, with both int slots filled from the source.
            for (int iCounti = 0; iCounti < 2; iCounti++)
            {
                iRet = srcBuf.readInt32(ref CueNoList[iCounti]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            iRet = srcBuf.readUInt8(ref bEffectNoCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Both effect slots are read as well, which completes the fixed 35-byte read.
            for (int iCounti = 0; iCounti < 2; iCounti++)
            {
                iRet = srcBuf.readInt32(ref EffectNoList[iCounti]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

          
            return iRet;
        }
        
        /// <summary>
        /// buffer receives the text built so far even when visualize fails, so a partial dump can
        /// come back along with an error code.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf tmpBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref tmpBuf, indent, separator);
            buffer = tmpBuf.getVisualBuf();
            return iRet;
        }
        
        /// <summary>
        /// For each list, the count is printed as two hex digits (2 prints as 0x02), then an array
        /// header with the count, each item in decimal, and finally the separator.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bUinCount]","0x{0:x2}", bUinCount);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }
            // The range check comes after the count is printed but before any item is indexed, so
            // an out-of-range count shows in the output and then stops the dump.
            if (2 < bUinCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[UinList]",bUinCount);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }
            for (int iCounti = 0; iCounti < bUinCount; iCounti++)
            {
                iRet = destBuf.sprintf("{0:d}", UinList[iCounti]);
                if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {        
                    return iRet;
                }

            }

            // The separator closes the id list's item run before the next field is printed.
            iRet = destBuf.sprintf("{0}", separator);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCueNoCount]","0x{0:x2}", bCueNoCount);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }
            if (2 < bCueNoCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // The cue items are printed after a header that carries bCueNoCount.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[CueNoList]",bCueNoCount);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }
            for (int iCounti = 0; iCounti < bCueNoCount; iCounti++)
            {
                iRet = destBuf.sprintf("{0:d}", CueNoList[iCounti]);
                if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {        
                    return iRet;
                }

            }

            iRet = destBuf.sprintf("{0}", separator);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bEffectNoCount]","0x{0:x2}", bEffectNoCount);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }
            if (2 < bEffectNoCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // The effect list is printed in the same way as the other two lists.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[EffectNoList]",bEffectNoCount);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }
            for (int iCounti = 0; iCounti < bEffectNoCount; iCounti++)
            {
                iRet = destBuf.sprintf("{0:d}", EffectNoList[iCounti]);
                if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {        
                    return iRet;
                }

            }

            iRet = destBuf.sprintf("{0}", separator);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }
           
            return iRet;
        }


        /// <summary>
        /// Checks for an empty array or an oversized size, then delegates. The delegate always
        /// returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if((0==buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }

        /// <summary>
        /// No size field is defined for this message, so this reports that fixed error code without
        /// reading srcBuf.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

        }
        
        /// <summary>
        /// Each count must be 0..2 and gives how many leading slots of the array that follows it
        /// are in use. pack, unpack and visualize enforce this range; load does not.
        /// </summary>
        public byte bUinCount; /* [range: 0..2] */
        public ulong[] UinList;
        public byte bCueNoCount; /* [range: 0..2] */
        public int[] CueNoList;
        public byte bEffectNoCount; /* [range: 0..2] */
        public int[] EffectNoList;
    }
    
}
