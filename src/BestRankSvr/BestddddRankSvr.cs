/*
 * Two fixed-capacity message records are turned into bytes and back, each with the same set of
 * entry points. Encode runs pack into a scratch buffer and puts a 4-byte header in front: the
 * 2-byte total length, then the 2-byte version, both in network order. Decode drops those four
 * bytes and calls unpack. pack and unpack move only the array elements that the preceding count
 * fields name, and they reject out-of-range counts. load reads every slot of every fixed array
 * with byte-order handling switched off. visualize builds a text dump, and getSizeInfo reports
 * that no size info is set.
 */
using System;
using System.Net;
using System.Text;
using tsf4g_tdr_csharp;

namespace BestRankSvr{
    /// <summary>
    /// Wire order is nRankID, nGameID, chTransplatomLength, that many bytes of szTransplatomBuffer,
    /// the nested player record, nTotalCount, nFoundCount, then nFoundCount nested records. For
    /// example, a length of 3 and 2 found entries produce 2+2+1+3 bytes, then the player record,
    /// then 2+2 bytes, then two entry records.
    /// </summary>
    public class CRspQueryTopRank_Int64 : tsf4g_csharp_interface,frame_encode_decode_interface{
        /// <summary>
        /// Both constants are 1, so the cutVer normalisation in pack, unpack and load resolves 0, 1
        /// and any larger value to 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public short nRankID;		//检测字段,游戏内部可以用来做协议校验，非必须
        public short nGameID;
        /// <summary>
        /// Counts the valid leading bytes of szTransplatomBuffer. pack, unpack and visualize
        /// require it to be between 0 and 32.
        /// </summary>
        public SByte chTransplatomLength;
        /// <summary>
        /// Always 32 slots. pack and unpack touch only the first chTransplatomLength of them, while
        /// load fills all 32.
        /// </summary>
        public SByte[] szTransplatomBuffer;
        public TBestRankInfo_Int64 stPlayerBestRankInfo;
        public short nTotalCount;
        /// <summary>
        /// Number of valid leading entries in astBestRankInfos, allowed from 0 to 1000.
        /// nTotalCount, by contrast, is carried through without any range check.
        /// </summary>
        public short nFoundCount;
        /// <summary>
        /// Capacity of 1000 entries, all created in the constructor. The serialisers reuse these
        /// objects and never reallocate them.
        /// </summary>
        public TBestRankInfo_Int64[] astBestRankInfos;

        /// <summary>
        /// Allocates every array and nested object before construct runs, because construct calls
        /// construct on each nested record and would fail on a null.
        /// </summary>
        public CRspQueryTopRank_Int64()
        {
            szTransplatomBuffer = new SByte[32];
            stPlayerBestRankInfo = new TBestRankInfo_Int64();
            astBestRankInfos = new TBestRankInfo_Int64[1000];
            for (int i=0;i<1000;i++){
                astBestRankInfos[i] = new TBestRankInfo_Int64();
            }
            construct();
        }
        
        /// <summary>
        /// Resets the scalar fields and asks the player record and all 1000 entries to reset
        /// themselves. It stops at the first nested failure, leaving later entries untouched. The
        /// bytes in szTransplatomBuffer are not cleared.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            nRankID = 0;
            nGameID = 0;
            chTransplatomLength = 0;

            iRet = stPlayerBestRankInfo.construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            nTotalCount = 0;
            nFoundCount = 0;
            for (int i = 0; i < 1000; i++)
            {
                iRet = astBestRankInfos[i].construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// The caller's buffer must hold at least usedSize bytes, which means the packed body plus
        /// four. On failure, usedSize is set to 0 and buffer is not written.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer,ref int usedSize){
            int usedsize = 0;
            // The scratch size is 32 KB minus the 4 header bytes, so a maximum-size body plus the
            // header totals 32768 bytes.
            byte[] uncompressedBuffer = new byte[1024 * 32 - 4];
            TdrError.ErrorType iRet = pack(ref uncompressedBuffer, 1024 * 32 - 4, ref usedsize, 0);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // The length in the header counts the header itself. For a 10-byte body, usedSize
                // is 14, and the first two bytes become 0x00 0x0E.
                usedSize = usedsize+4;
                short tempshort = (short)usedSize;
                // HostToNetworkOrder swaps to big-endian, so GetBytes, which emits host order,
                // yields the high byte first on a little-endian machine.
                tempshort = System.Net.IPAddress.HostToNetworkOrder(tempshort);
                byte[] temp = System.BitConverter.GetBytes(tempshort);
                buffer[0] = temp[0];
                buffer[1] = temp[1];

                short tempshortver = System.Net.IPAddress.HostToNetworkOrder((short)CURRVERSION);
                byte[] tempver = System.BitConverter.GetBytes(tempshortver);
                buffer[2] = tempver[0];
                buffer[3] = tempver[1];
                // The body is copied after the header. Indices 4 to usedSize-1 of buffer take
                // scratch bytes 0 to usedSize-5.
                for (int i = 4; i < usedSize; i++)
                {
                    buffer[i] = uncompressedBuffer[i - 4];
                }
            }
            else
            {
                usedSize = 0;
            }
            return iRet;
        }
        /// <summary>
        /// The length and version in the 4-byte header are skipped without being compared to size
        /// or CURRVERSION. The body is taken as the remaining size-4 bytes.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer,int size){
            byte[] uncompressedBuffer = new byte[size];
            // The new array has size bytes, but only the first size-4 bytes are filled. unpack is
            // told that just those bytes are valid.
            for (int i = 4; i < size; i++)
            {
                uncompressedBuffer[i -4] = buffer[i];
            }
            int usedSize = 0;
            return unpack(ref uncompressedBuffer, size-4, ref usedSize, 0);
        }


        /// <summary>
        /// Checks that the buffer exists, is non-empty and is no shorter than size, then packs
        /// through a TdrWriteBuf limited to size bytes. buffer and usedSize are updated only on
        /// success.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || (0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // buffer is reassigned from the write buffer, so callers see whatever array
                // TdrWriteBuf reports as its start.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        /// <summary>
        /// Writes fields strictly in declaration order and returns on the first failed write. Bytes
        /// already written stay in destBuf, which leaves a partial record in it after an error.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or one above the current version, means "use the current version".
            // Values in between are kept and then checked against BASEVERSION.
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // WriteVar nRankID
            iRet = destBuf.writeInt16(nRankID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // WriteVar nGameID
            iRet = destBuf.writeInt16(nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // WriteVar chTransplatomLength
            iRet = destBuf.writeInt8(chTransplatomLength);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The length byte is written before it is range-checked. When it is out of range, the
            // buffer already holds that byte when the error returns. Negative values are refused
            // as well as values above 32.
            if (0 > chTransplatomLength)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (32 < chTransplatomLength)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // WriteArray szTransplatomBuffer
            for (int i = 0; i < chTransplatomLength; i++){
                // Only the counted prefix is written. With chTransplatomLength equal to 0, no
                // array bytes follow the length byte.
                iRet = destBuf.writeInt8(szTransplatomBuffer[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // WriteVar stPlayerBestRankInfo
            iRet = stPlayerBestRankInfo.pack(ref destBuf,cutVer);
            // The nested record writes into the same destBuf, so its bytes sit between the
            // transplatom bytes and nTotalCount.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // WriteVar nTotalCount
            iRet = destBuf.writeInt16(nTotalCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // WriteVar nFoundCount
            iRet = destBuf.writeInt16(nFoundCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The same write-then-check order as the length byte applies here. nFoundCount must
            // lie in 0 to 1000, the size of astBestRankInfos.
            if (0 > nFoundCount)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (1000 < nFoundCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // WriteStruArray astBestRankInfos
            for (int i = 0; i < nFoundCount; i++)
            {
                // Entries from index nFoundCount upward are not serialised, whatever they contain.
                iRet = astBestRankInfos[i].pack(ref destBuf,cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            
            return iRet;
        }

        /// <summary>
        /// Unlike pack, this sets usedSize even when decoding fails, so a caller can see how far
        /// the read got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
        {
            if (null == buffer || (0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Mirrors pack field for field. Reads overwrite the public fields in place, and a failure
        /// part-way leaves earlier fields holding new values and later ones holding old values.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


             // ReadVar nRankID
            iRet = srcBuf.readInt16(ref nRankID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nGameID
            iRet = srcBuf.readInt16(ref nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar chTransplatomLength
            iRet = srcBuf.readInt8(ref chTransplatomLength);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The length is checked before any array byte is read, so a byte above 32 cannot index
            // past the 32-slot array.
            if (0 > chTransplatomLength)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (32 < chTransplatomLength)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // ReadArray szTransplatomBuffer
            for (int i = 0; i < chTransplatomLength; i++) {
                // Slots at and beyond chTransplatomLength keep their previous contents, because
                // only the counted prefix is overwritten.
                iRet = srcBuf.readInt8(ref szTransplatomBuffer[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // ReadVar stPlayerBestRankInfo
            iRet = stPlayerBestRankInfo.unpack(ref srcBuf,cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nTotalCount
            iRet = srcBuf.readInt16(ref nTotalCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nFoundCount
            iRet = srcBuf.readInt16(ref nFoundCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // nFoundCount is checked against the 1000-entry capacity before the entry loop indexes
            // astBestRankInfos.
            if (0 > nFoundCount)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (1000 < nFoundCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // ReadStruArray astBestRankInfos
            for (int i = 0; i < nFoundCount; i++)
            {
                // Entries from nFoundCount upward are left as they were, so leftovers from an
                // earlier decode or construct survive.
                iRet = astBestRankInfos[i].unpack(ref srcBuf,cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            

            return iRet;
        }
        /// <summary>
        /// Wraps load with the same buffer checks as unpack and reports usedSize even on failure.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
        {
            if (null == buffer || (0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Reads a fixed image rather than the counted form. Every one of the 32 bytes and all 1000
        /// entries are consumed whatever the counts say, so its input layout differs from what pack
        /// writes.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
        {
            srcBuf.disableEndian();//设置字节序为：不需要字节序处理
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


             // ReadVar nRankID
            iRet = srcBuf.readInt16(ref nRankID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nGameID
            iRet = srcBuf.readInt16(ref nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar chTransplatomLength
            iRet = srcBuf.readInt8(ref chTransplatomLength);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadArray szTransplatomBuffer
            for (int i = 0; i < 32; i++) {
                // Always 32 reads, no matter what chTransplatomLength holds. The length is not
                // range-checked here.
                iRet = srcBuf.readInt8(ref szTransplatomBuffer[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // ReadVar stPlayerBestRankInfo
            iRet = stPlayerBestRankInfo.load(ref srcBuf,cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nTotalCount
            iRet = srcBuf.readInt16(ref nTotalCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nFoundCount
            iRet = srcBuf.readInt16(ref nFoundCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadStruArray astBestRankInfos
            for (int i = 0; i < 1000; i++) {
                // Loads all 1000 entries through their own load method, which receives the same
                // srcBuf with endian handling already turned off.
                iRet = astBestRankInfos[i].load(ref srcBuf,cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            

            return iRet;
        }
        /// <summary>
        /// Renders into a fresh TdrVisualBuf and hands its text back through buffer, even when
        /// rendering stopped early with an error.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        /// <summary>
        /// Prints fields in wire order. The range checks match pack, so an out-of-range count stops
        /// the dump with the same error codes.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // VisualVar nRankID
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankID]", "{0:d}", nRankID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // VisualVar nGameID
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // VisualVar chTransplatomLength
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", chTransplatomLength);
            // This byte field is shown in hex, for example 0x05, while the 16-bit fields use
            // decimal.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The range is checked after the length has been printed, so an invalid length still
            // shows up in the output before the error.
            if (0 > chTransplatomLength)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (32 < chTransplatomLength)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // VisualArray szTransplatomBuffer
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", chTransplatomLength);
            // Prints the array label and count, then each element formatted as hex, then a single
            // separator closes the array line.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < chTransplatomLength; i++) {
                iRet = destBuf.sprintf("0x{0:x2}", szTransplatomBuffer[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // The separator is written even when the array is empty, so every array field ends its
            // line the same way.
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // VisualVar stPlayerBestRankInfo
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerBestRankInfo]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // A negative indent is passed through unchanged to the nested dump. Otherwise nested
            // fields go one level deeper.
            if (0 > indent) {
                iRet = stPlayerBestRankInfo.visualize(ref destBuf,indent, separator);
            }
            else {
                iRet = stPlayerBestRankInfo.visualize(ref destBuf,indent + 1, separator);
            }
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // VisualVar nTotalCount
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalCount]", "{0:d}", nTotalCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // VisualVar nFoundCount
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFoundCount]", "{0:d}", nFoundCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > nFoundCount)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (1000 < nFoundCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // VisualStruArray astBestRankInfos
            for (int i = 0; i < nFoundCount; i++) {
                // Null slots are skipped quietly. The constructor fills every slot, so this
                // happens only if a caller has put null into the array.
                if (null == astBestRankInfos[i]) {continue;}
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBestRankInfos]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // Each entry gets its index label from printVariable, then its own fields at
                // indent+1, or at the same negative indent.
                if (0 > indent) {
                    iRet = astBestRankInfos[i].visualize(ref destBuf,indent, separator);
                }
                else {
                    iRet = astBestRankInfos[i].visualize(ref destBuf,indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            

            return iRet;
        }

        /// <summary>
        /// buffer must not be null, because GetLength is called on it with no null test. The result
        /// always comes from the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo untouched.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

/// <summary>
/// Wire order is iRankID (4 bytes), nGameID and nKeyNum (2 each), nKeyNum 4-byte keys, dwUin (4),
/// llBestScore (8), nExtLen (2), then nExtLen bytes. For example, 2 keys and 10 ext bytes give
/// 4+2+2+8+4+8+2+10 = 40 bytes, so Encode reports 44.
/// </summary>
public class CNotifyBestScoreByKey_Int64 : tsf4g_csharp_interface,frame_encode_decode_interface{
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public int iRankID;		//检测字段,排行ID
		public short nGameID;	//游戏ID
		public short nKeyNum;	//key的个数
		/// <summary>
		/// Two slots. pack and unpack use only the first nKeyNum, which must be 0 to 2.
		/// </summary>
		public int[] Keys;		//用于索引的key
		public uint dwUin;		//玩家uin
		public long llBestScore;	//最高分
		public short nExtLen;	//后面携带的成绩相关信息长度
		/// <summary>
		/// 512 slots. pack and unpack use only the first nExtLen bytes, which must be 0 to 512,
		/// while load reads all 512.
		/// </summary>
		public byte[] szExtInfo;

        /// <summary>
        /// Arrays are allocated here and start zeroed. construct does not touch them afterwards.
        /// </summary>
        public CNotifyBestScoreByKey_Int64()
        {
            Keys = new int[2];
            szExtInfo = new byte[512];
            construct();
        }
        
        /// <summary>
        /// Sets both identifiers to -1 and the counts and values to 0. Keys and szExtInfo keep
        /// whatever they held, so after a reset the counts of 0 are what hide the stale data.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            iRankID = -1;
            nGameID = -1;
            nKeyNum = 0;
            dwUin = 0;
            llBestScore = 0;
            nExtLen = 0;

            return iRet;
        }

        /// <summary>
        /// Same framing as the other record's Encode: 2-byte total length including the header,
        /// then 2-byte version, big-endian, then the packed body.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer,ref int usedSize){
            int usedsize = 0;
            byte[] uncompressedBuffer = new byte[1024 * 32 - 4];
            TdrError.ErrorType iRet = pack(ref uncompressedBuffer, 1024 * 32 - 4, ref usedsize, 0);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // For the 40-byte example body, usedSize is 44 and the length bytes are 0x00 0x2C.
                // The version bytes are 0x00 0x01.
                usedSize = usedsize+4;
                short tempshort = (short)usedSize;
                tempshort = System.Net.IPAddress.HostToNetworkOrder(tempshort);
                byte[] temp = System.BitConverter.GetBytes(tempshort);
                buffer[0] = temp[0];
                buffer[1] = temp[1];

                short tempshortver = System.Net.IPAddress.HostToNetworkOrder((short)CURRVERSION);
                byte[] tempver = System.BitConverter.GetBytes(tempshortver);
                buffer[2] = tempver[0];
                buffer[3] = tempver[1];
                for (int i = 4; i < usedSize; i++)
                {
                    buffer[i] = uncompressedBuffer[i - 4];
                }
            }
            else
            {
                usedSize = 0;
            }
            return iRet;
        }
        /// <summary>
        /// Skips the 4-byte header without checking it and unpacks the next size-4 bytes.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer,int size){
            byte[] uncompressedBuffer = new byte[size];
            for (int i = 4; i < size; i++)
            {
                uncompressedBuffer[i -4] = buffer[i];
            }
            int usedSize = 0;
            return unpack(ref uncompressedBuffer, size-4, ref usedSize, 0);
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || (0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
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
        /// Writes fields in declaration order with big-endian-capable TdrWriteBuf calls. Each count
        /// is written before it is validated, so a failure leaves the count in the buffer.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // WriteVar iRankID
            iRet = destBuf.writeInt32(iRankID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // WriteVar nGameID
            iRet = destBuf.writeInt16(nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // WriteVar nKeyNum
            iRet = destBuf.writeInt16(nKeyNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // nKeyNum must be 0 to 2, the length of Keys. A negative count and an oversized count
            // return different errors.
            if (0 > nKeyNum)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            // The check runs before the key loop, so Keys[i] never goes past index 1.
            if (2 < nKeyNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // WriteArray Keys
            for (int i = 0; i < nKeyNum; i++){
                iRet = destBuf.writeInt32(Keys[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // WriteVar dwUin
            iRet = destBuf.writeUInt32(dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // WriteVar llBestScore
            iRet = destBuf.writeInt64(llBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // WriteVar nExtLen
            iRet = destBuf.writeInt16(nExtLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > nExtLen)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            // nExtLen is limited to 512, the length of szExtInfo. A zero length writes no ext
            // bytes at all.
            if (512 < nExtLen)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // WriteArray szExtInfo
            for (int i = 0; i < nExtLen; i++){
                // Ext bytes are written as unsigned 8-bit values, one call per byte, up to
                // nExtLen.
                iRet = destBuf.writeUInt8(szExtInfo[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            
            return iRet;
        }

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
        {
            if (null == buffer || (0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Field-by-field mirror of pack. Each count is validated before the array loop it
        /// controls, and unread slots keep their old values.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


             // ReadVar iRankID
            iRet = srcBuf.readInt32(ref iRankID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nGameID
            iRet = srcBuf.readInt16(ref nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nKeyNum
            iRet = srcBuf.readInt16(ref nKeyNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // A negative nKeyNum from the wire is refused before the loop, so a bad count never
            // reaches the array index.
            if (0 > nKeyNum)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (2 < nKeyNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // ReadArray Keys
            for (int i = 0; i < nKeyNum; i++) {
                // Only Keys[0] to Keys[nKeyNum-1] are overwritten. With nKeyNum equal to 1,
                // Keys[1] keeps its earlier value.
                iRet = srcBuf.readInt32(ref Keys[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // ReadVar dwUin
            iRet = srcBuf.readUInt32(ref dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar llBestScore
            iRet = srcBuf.readInt64(ref llBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nExtLen
            iRet = srcBuf.readInt16(ref nExtLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > nExtLen)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (512 < nExtLen)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // ReadArray szExtInfo
            for (int i = 0; i < nExtLen; i++) {
                // Overwrites only the first nExtLen bytes of szExtInfo. Any older bytes beyond
                // that stay in place.
                iRet = srcBuf.readUInt8(ref szExtInfo[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            

            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
        {
            if (null == buffer || (0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Fixed-image read with byte order disabled. Both key slots and all 512 ext bytes are read
        /// no matter what nKeyNum and nExtLen say, and those counts are not range-checked.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
        {
            srcBuf.disableEndian();//设置字节序为：不需要字节序处理
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


             // ReadVar iRankID
            iRet = srcBuf.readInt32(ref iRankID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nGameID
            iRet = srcBuf.readInt16(ref nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nKeyNum
            iRet = srcBuf.readInt16(ref nKeyNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadArray Keys
            for (int i = 0; i < 2; i++) {
                // Exactly two 4-byte keys are consumed, so the image has the same layout even when
                // nKeyNum is 0 or 1.
                iRet = srcBuf.readInt32(ref Keys[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // ReadVar dwUin
            iRet = srcBuf.readUInt32(ref dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar llBestScore
            iRet = srcBuf.readInt64(ref llBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadVar nExtLen
            iRet = srcBuf.readInt16(ref nExtLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // ReadArray szExtInfo
            for (int i = 0; i < 512; i++) {
                // Exactly 512 ext bytes are consumed, so the image is always 4+2+2+8+4+8+2+512 =
                // 542 bytes long.
                iRet = srcBuf.readUInt8(ref szExtInfo[i]);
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
        /// Dumps fields in wire order with the same count checks as pack. Each array is printed as
        /// a label with its count, its counted elements and a closing separator.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // VisualVar iRankID
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", iRankID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // VisualVar nGameID
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // VisualVar nKeyNum
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nKeyNum]", "{0:d}", nKeyNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > nKeyNum)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (2 < nKeyNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // VisualArray Keys
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[Keys]", nKeyNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < nKeyNum; i++) {
                iRet = destBuf.sprintf("{0:d}", Keys[i]);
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
            // VisualVar dwUin
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // VisualVar llBestScore
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llBestScore]", "{0:d}", llBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // VisualVar nExtLen
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nExtLen]", "{0:d}", nExtLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > nExtLen)
            {
                return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (512 < nExtLen)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // VisualArray szExtInfo
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szExtInfo]", nExtLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < nExtLen; i++) {
                // Ext bytes print in decimal, unlike the hex used for the other record's byte
                // array.
                iRet = destBuf.sprintf("{0:d}", szExtInfo[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // The separator closes the ext array line even when nExtLen is 0.
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            

            return iRet;
        }

        /// <summary>
        /// buffer must be non-null, since GetLength is called before any other test. The outcome is
        /// fixed by the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO every time and never writes sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
