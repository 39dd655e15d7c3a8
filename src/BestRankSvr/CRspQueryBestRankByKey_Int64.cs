/*
 * Models one response message holding a rank id, a game id, up to two int keys, up to 32 signed
 * bytes and up to 1000 TBestRankInfo_Int64 entries. Each array is paired with a count field that
 * says how many slots are live. pack and unpack walk the fields in one fixed order, range-check
 * each count, and hand each entry to TBestRankInfo_Int64. load instead reads every slot of each
 * array whatever the counts say. Encode puts a four-byte length-and-version header in front of
 * pack's output, and Decode strips that header before calling unpack.
 */
namespace BestRankSvr
{
    using System;
    using tsf4g_tdr_csharp;
    
    
    /// <summary>
    /// All state lives in public fields that unpack and load overwrite in place, so a decoded
    /// instance reuses the arrays the constructor allocated.
    /// </summary>
    public class CRspQueryBestRankByKey_Int64 : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        
        /// <summary>
        /// BASEVERSION and CURRVERSION are both 1, so the cutVer normalisation in pack, unpack and
        /// load settles on 1 for every input.
        /// </summary>
        public static readonly System.UInt32 BASEVERSION = 1;
        
        public static readonly System.UInt32 CURRVERSION = 1;
        
        public int iRankID;
        
        public System.Int16 nGameID;
        
        public System.Int16 nKeyNum;
        
        /// <summary>
        /// Fixed two-slot storage; only the first nKeyNum entries are written by pack or read by
        /// unpack, and nKeyNum must lie in 0..2.
        /// </summary>
        public int[] Keys;
        
        public sbyte chTransplatomLength;
        
        /// <summary>
        /// Holds up to 32 signed bytes; chTransplatomLength, which must lie in 0..32, says how many
        /// of them pack and unpack handle.
        /// </summary>
        public sbyte[] szTransplatomBuffer;
        
        public System.Int16 nFoundCount;
        
        /// <summary>
        /// Preallocated to 1000 entries; nFoundCount, which must lie in 0..1000, selects how many
        /// are packed, unpacked and visualized.
        /// </summary>
        public TBestRankInfo_Int64[] astBestRankInfos;
        
        public CRspQueryBestRankByKey_Int64()
        {
            // Each array is sized to the largest count the range checks allow, so any count that
            // passes a check indexes inside it.
            this.Keys = new int[2];
            this.szTransplatomBuffer = new sbyte[32];
            this.astBestRankInfos = new TBestRankInfo_Int64[1000];
            int i;
            // Every entry is created before construct runs, because construct calls construct on
            // each of the 1000 slots and would fail on a null slot.
            for (i = 0; (i < 1000); i = (i + 1))
            {
                this.astBestRankInfos[i] = new TBestRankInfo_Int64();
            }
            this.construct();
        }
        
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // Sets both ids to -1 and all three counts to 0, so a fresh object packs as a message
            // with no keys, no bytes and no entries; the contents of Keys and szTransplatomBuffer
            // are left as they are.
            this.iRankID = -1;
            this.nGameID = -1;
            this.nKeyNum = 0;
            this.chTransplatomLength = 0;
            this.nFoundCount = 0;
            int i;
            // Stops at the first entry whose construct fails and returns that error, leaving the
            // later entries untouched.
            for (i = 0; (i < 1000); i = (i + 1))
            {
                ret = this.astBestRankInfos[i].construct();
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            return ret;
        }
        
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            // pack writes into a 32764-byte scratch array first, and the payload is then copied
            // behind a four-byte header in the caller's buffer. That buffer must already hold at
            // least usedSize bytes, because it is written by index with no length check.
            int tmp_usedSize = 0;
            byte[] bufferByte = new byte[32764];
            TdrError.ErrorType iRet = this.pack(ref bufferByte, 32764, ref tmp_usedSize, 0);
            if ((iRet == TdrError.ErrorType.TDR_NO_ERROR))
            {
                // usedSize counts the header too: a 10-byte payload gives usedSize 14, so the
                // header carries the length 14 followed by the version 1.
                usedSize = (tmp_usedSize + 4);
                System.Int16 entryLen = ((System.Int16)(usedSize));
                // HostToNetworkOrder followed by GetBytes yields big-endian bytes on any host, so
                // 14 becomes 0x00 0x0E and version 1 becomes 0x00 0x01.
                entryLen = System.Net.IPAddress.HostToNetworkOrder(entryLen);
                byte[] tmpbufferLen = System.BitConverter.GetBytes(entryLen);
                buffer[0] = tmpbufferLen[0];
                buffer[1] = tmpbufferLen[1];
                System.Int16 versionValue;
                versionValue = ((System.Int16)(CURRVERSION));
                versionValue = System.Net.IPAddress.HostToNetworkOrder(versionValue);
                byte[] versionBuffer = System.BitConverter.GetBytes(versionValue);
                buffer[2] = versionBuffer[0];
                buffer[3] = versionBuffer[1];
                int i;
                for (i = 4; (i < usedSize); i = (i + 1))
                {
                    buffer[i] = bufferByte[(i - 4)];
                }
            }
            else
            {
                // When pack fails, nothing is written to buffer and usedSize is reported as 0.
                usedSize = 0;
            }
            return iRet;
        }
        
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            int i;
            // Skips the four header bytes that Encode writes; their length and version are not
            // read, and the remaining size - 4 bytes go to unpack.
            byte[] curBufferByte = new byte[size];
            for (i = 4; (i < size); i = (i + 1))
            {
                curBufferByte[(i - 4)] = buffer[i];
            }
            int tempUsedSize = 0;
            // The byte count that unpack consumed is dropped; only the error code reaches the
            // caller.
            TdrError.ErrorType iRet = this.unpack(ref curBufferByte, (size - 4), ref tempUsedSize, 0);
            return iRet;
        }
        
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty buffer, or a size larger than the array, before any writing
            // starts.
            if ((((buffer == null) 
                        || (buffer.GetLength(0) == 0)) 
                        || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
            // buffer and usedSize are updated only on success, so after an error the caller's
            // usedSize keeps its previous value.
            if ((ret == TdrError.ErrorType.TDR_NO_ERROR))
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }
        
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or one above CURRVERSION, means the current version; for example
            // cutVer 5 becomes 1.
            if (((cutVer == 0) 
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION > cutVer))
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = destBuf.writeInt32(this.iRankID);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = destBuf.writeInt16(this.nGameID);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            // Each count is written before it is range-checked, so a bad count leaves a partial
            // message in destBuf. For example, nKeyNum 3 writes the rank id, the game id and the
            // 3, then returns TDR_ERR_REFER_SURPASS_COUNT.
            ret = destBuf.writeInt16(this.nKeyNum);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            if ((0 > this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((2 < this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            int i;
            // Only the live keys go on the wire, so the packed length grows with nKeyNum.
            for (i = 0; (i < this.nKeyNum); i = (i + 1))
            {
                ret = destBuf.writeInt32(this.Keys[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            // The byte array follows the same write-then-check order: a length of 33 is written
            // and then rejected.
            ret = destBuf.writeInt8(this.chTransplatomLength);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            if ((0 > this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((32 < this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (i = 0; (i < this.chTransplatomLength); i = (i + 1))
            {
                ret = destBuf.writeInt8(this.szTransplatomBuffer[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = destBuf.writeInt16(this.nFoundCount);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            if ((0 > this.nFoundCount))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((1000 < this.nFoundCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Each entry packs itself into the same destBuf with the normalised cutVer, and the
            // first entry that fails ends the whole pack.
            for (i = 0; (i < this.nFoundCount); i = (i + 1))
            {
                ret = this.astBestRankInfos[i].pack(ref destBuf, cutVer);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            return ret;
        }
        
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Applies the same argument check as pack before any reading.
            if ((((buffer == null) 
                        || (buffer.GetLength(0) == 0)) 
                        || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpack fails, so the caller learns how far reading got
            // before the error.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (((cutVer == 0) 
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION > cutVer))
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref this.iRankID);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readInt16(ref this.nGameID);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            // Counts read from the wire are checked against the array sizes before they drive any
            // loop. A key count of 3 therefore stops with TDR_ERR_REFER_SURPASS_COUNT instead of
            // indexing past Keys.
            ret = srcBuf.readInt16(ref this.nKeyNum);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            if ((0 > this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((2 < this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            int i;
            for (i = 0; (i < this.nKeyNum); i = (i + 1))
            {
                ret = srcBuf.readInt32(ref this.Keys[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = srcBuf.readInt8(ref this.chTransplatomLength);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            if ((0 > this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((32 < this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (i = 0; (i < this.chTransplatomLength); i = (i + 1))
            {
                ret = srcBuf.readInt8(ref this.szTransplatomBuffer[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = srcBuf.readInt16(ref this.nFoundCount);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            if ((0 > this.nFoundCount))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((1000 < this.nFoundCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Slots past nFoundCount keep whatever they held before, since unpack overwrites only
            // the first nFoundCount entries.
            for (i = 0; (i < this.nFoundCount); i = (i + 1))
            {
                ret = this.astBestRankInfos[i].unpack(ref srcBuf, cutVer);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            return ret;
        }
        
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((((buffer == null) 
                        || (buffer.GetLength(0) == 0)) 
                        || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // load reads the layout with every array at full size. It calls disableEndian on the
            // reader, skips the count range checks, and reads 2 keys, 32 bytes and 1000 entries
            // whatever nKeyNum, chTransplatomLength and nFoundCount say.
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (((cutVer == 0) 
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION > cutVer))
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref this.iRankID);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readInt16(ref this.nGameID);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readInt16(ref this.nKeyNum);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            int i;
            // Both key slots are read even when nKeyNum is 0, so the input must carry the whole
            // fixed-size array.
            for (i = 0; (i < 2); i = (i + 1))
            {
                ret = srcBuf.readInt32(ref this.Keys[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = srcBuf.readInt8(ref this.chTransplatomLength);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            for (i = 0; (i < 32); i = (i + 1))
            {
                ret = srcBuf.readInt8(ref this.szTransplatomBuffer[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = srcBuf.readInt16(ref this.nFoundCount);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            // Each of the 1000 entries is read through its own load; the first entry that fails
            // stops the read and leaves the later slots unchanged.
            for (i = 0; (i < 1000); i = (i + 1))
            {
                ret = this.astBestRankInfos[i].load(ref srcBuf, cutVer);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            return ret;
        }
        
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            // Builds the text in a fresh TdrVisualBuf and returns it through buffer even when an
            // error cut the output short.
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }
        
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", this.iRankID);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", this.nGameID);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nKeyNum]", "{0:d}", this.nKeyNum);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            // The same count checks as pack guard the print loops, so an out-of-range count ends
            // the output partway with an error.
            if ((0 > this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((2 < this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // printArray writes the label with the count, each live key is then appended, and the
            // separator written afterwards closes the line.
            ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[Keys]", this.nKeyNum);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            int i;
            for (i = 0; (i < this.nKeyNum); i = (i + 1))
            {
                ret = destBuf.sprintf("{0:d}", this.Keys[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = destBuf.sprintf("{0}", separator);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            // The byte count and the bytes themselves are printed as two-digit hex, unlike the
            // decimal ids and counts.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", this.chTransplatomLength);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            if ((0 > this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((32 < this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", this.chTransplatomLength);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            for (i = 0; (i < this.chTransplatomLength); i = (i + 1))
            {
                ret = destBuf.sprintf("0x{0:x2}", this.szTransplatomBuffer[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = destBuf.sprintf("{0}", separator);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFoundCount]", "{0:d}", this.nFoundCount);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            if ((0 > this.nFoundCount))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((1000 < this.nFoundCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (i = 0; (i < this.nFoundCount); i = (i + 1))
            {
                // Slots filled by the constructor are non-null, but any slot a caller set to null
                // is skipped rather than printed.
                if ((this.astBestRankInfos[i] == null))
                {
                    continue;
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBestRankInfos]", i, true);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
                // A negative indent is passed down unchanged, while a non-negative one grows by
                // one, so nested entries print one step deeper than this message's fields.
                if ((0 > indent))
                {
                    ret = this.astBestRankInfos[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret = this.astBestRankInfos[i].visualize(ref destBuf, (indent + 1), separator);
                }
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Only the argument check does any work here; the overload it calls always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref System.UInt32 sizeInfo)
        {
            if ((((buffer == null)) 
                        || (((buffer.GetLength(0) == 0) 
                        || (size > buffer.GetLength(0))))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);
            return ret;
        }
        
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref System.UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
