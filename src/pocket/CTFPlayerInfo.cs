/*
 * Describes one player record and converts it to and from a TDR byte stream. The record holds
 * identifiers, status bytes, a coin total, bet amounts, a counted run of ball bytes and a counted
 * list of CBetInfo entries. The layout depends on the resolved cutVer: versions 1 and 2 end after
 * the ball bytes, version 3 adds iQuestID, and version 4 adds bBetCoinTypeCount followed by that
 * many CBetInfo records, each coded by CBetInfo's own buffer overloads on the shared cursor. pack
 * and unpack handle only the counted elements, while load reads the full 8 ball bytes and 20 bet
 * entries whatever the counts say. Counts above those array sizes stop pack, unpack and visualize
 * with TDR_ERR_REFER_SURPASS_COUNT.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CTFPlayerInfo : tsf4g_csharp_interface
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 4;
        /// <summary>
        /// Each VERSION_ constant is the first cutVer whose layout includes that field. Lower
        /// versions skip the field when packing and fill in a default when decoding.
        /// </summary>
        public static readonly uint VERSION_iQuestID = 3;
        public static readonly uint VERSION_bBetCoinTypeCount = 4;
        public static readonly uint VERSION_astBetInfoList = 4;


        public short nPlatID;

        public uint dwUin;

        public byte bStatus;

        public byte bSeatNum;

        public long llCoinNum;

        public int iLastBetNum;

        public int iCurBetNum;

        public byte bPassBallNum;

        /// <summary>
        /// Number of meaningful bytes in szBall; pack, unpack and visualize require it to be at
        /// most 8.
        /// </summary>
        public byte bBallCount;

        /// <summary>
        /// Fixed 8-byte storage from the constructor. pack never writes bytes past bBallCount, and
        /// unpack leaves them as they were.
        /// </summary>
        public byte[] szBall;

        public int iQuestID;

        /// <summary>
        /// Number of leading astBetInfoList entries in use; pack, unpack and visualize reject
        /// values above 20.
        /// </summary>
        public byte bBetCoinTypeCount;

        public CBetInfo[] astBetInfoList;

        /// <summary>
        /// Allocates both fixed arrays and fills all 20 list slots, so the codecs can index any
        /// entry directly. construct does not reallocate or refill them.
        /// </summary>
        public CTFPlayerInfo(){
            szBall = new byte[8];
            astBetInfoList = new CBetInfo[20];
            for (int i = 0; i < 20; ++i )
            {
                astBetInfoList[i] = new CBetInfo();
            }
        }
        /// <summary>
        /// Reports success without touching any field, including the arrays and their counts.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty array or a size beyond its length. On success it hands back the
        /// write buffer's array and used size; on failure both ref arguments are left as they were.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        /// <summary>
        /// At version 4 the record takes 26 fixed bytes, then bBallCount bytes, 4 for iQuestID, 1
        /// for the count and 8 per bet entry; with 3 balls and 2 bets that is 26+3+4+1+16 = 50
        /// bytes.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // For example, cutVer 0 or 9 becomes 4, while cutVer 2 stays 2 and drops the three
            // later fields.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeInt16(nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt32(dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(bSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeInt64(llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(iLastBetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(iCurBetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(bPassBallNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(bBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The count byte is already in destBuf when this check fails. The byte[] wrapper then
            // leaves buffer and usedSize unchanged, but a direct caller of this overload is left
            // with a partly written record.
            if (8 < bBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for(int i = 0; i < bBallCount; ++i)
            {
                iRet = destBuf.writeUInt8(szBall[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            // These version-gated fields must stay in this order after szBall, because unpack and
            // load read them back in the same sequence.
            if (VERSION_iQuestID <= cutVer)
            {
                iRet = destBuf.writeInt32(iQuestID);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (VERSION_bBetCoinTypeCount <= cutVer)
            {
                iRet = destBuf.writeUInt8(bBetCoinTypeCount);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            // The two VERSION_ constants are equal, so the count byte is always written
            // immediately before the list it sizes.
            if (VERSION_astBetInfoList <= cutVer)
            {
                if (20 < bBetCoinTypeCount)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                for(int i = 0; i < bBetCoinTypeCount; ++i)
                {
                    // Each entry gets the same cutVer and appends its 8 bytes to the shared
                    // destBuf; the first failing entry ends the pack.
                    iRet = astBetInfoList[i].pack(ref destBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads fields in pack's order. szBall bytes and astBetInfoList entries beyond the decoded
        /// counts keep whatever they held before this call.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt16(ref nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref bSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt64(ref llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iLastBetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iCurBetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref bPassBallNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref bBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The check runs after bBallCount has been stored, so a failed call leaves the
            // oversized count in the field.
            if (8 < bBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for(int i = 0; i < bBallCount; ++i)
            {
                iRet = srcBuf.readUInt8(ref szBall[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (VERSION_iQuestID <= cutVer)
            {
                iRet = srcBuf.readInt32(ref iQuestID);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else
            {
                // A record below version 3 has no quest id, so the field is reset to 0 instead of
                // keeping an earlier value.
                iQuestID = 0;
            }

            if (VERSION_bBetCoinTypeCount <= cutVer)
            {
                iRet = srcBuf.readUInt8(ref bBetCoinTypeCount);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else
            {
                // Below version 4 the count is not on the wire and is cleared here; later code and
                // visualize rely on it as the list length.
                bBetCoinTypeCount = 0;
            }

            if (VERSION_astBetInfoList <= cutVer)
            {
                if (20 < bBetCoinTypeCount)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                for(int i = 0; i < bBetCoinTypeCount; ++i)
                {
                    // Each entry advances the same srcBuf by 8 bytes; a short buffer surfaces as
                    // that entry's read error.
                    iRet = astBetInfoList[i].unpack(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
            }
            else
            {
                // This branch runs only for cutVer below 4, where bBetCoinTypeCount has just been
                // set to 0, so the loop is bounded by that value.
                if (20 < bBetCoinTypeCount)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                for(int i = 0; i < bBetCoinTypeCount; ++i)
                {
                    iRet = astBetInfoList[i].construct();
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
            }

            return iRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Fixed-layout variant: after disableEndian it reads fields in pack's order, but always
        /// takes all 8 szBall bytes and, at version 4, all 20 bet entries through CBetInfo.load,
        /// whatever bBallCount and bBetCoinTypeCount say. At version 4 that is 26+8+4+1+20*8 = 199
        /// bytes.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt16(ref nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref bStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref bSeatNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt64(ref llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iLastBetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iCurBetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref bPassBallNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref bBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // bBallCount is not consulted here; in this layout the ball field always occupies 8
            // bytes.
            for(int i = 0; i < 8; ++i)
            {
                iRet = srcBuf.readUInt8(ref szBall[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (VERSION_iQuestID <= cutVer)
            {
                iRet = srcBuf.readInt32(ref iQuestID);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else
            {
                iQuestID = 0;
            }

            if (VERSION_bBetCoinTypeCount <= cutVer)
            {
                iRet = srcBuf.readUInt8(ref bBetCoinTypeCount);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else
            {
                bBetCoinTypeCount = 0;
            }

            if (VERSION_astBetInfoList <= cutVer)
            {
                // Every slot is read, so the stream must hold 20 entries of 8 bytes each. Each
                // CBetInfo.load also calls disableEndian on the same srcBuf.
                for (int i = 0; i < 20; i++)
                {
                    iRet = astBetInfoList[i].load(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
            }
            else
            {
                // Below version 4, all 20 slots go through construct, not just the counted ones.
                for(int i = 0; i < 20; ++i)
                {
                    iRet = astBetInfoList[i].construct();
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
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
        /// Prints each scalar in field order, with decimal for the wider integers and 0x-prefixed
        /// two-digit hex for the byte fields. szBall follows as one array line, then each bet entry
        /// as a nested block.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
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

            // Byte fields use "0x{0:x2}", so a status of 10 prints as 0x0a.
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

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llCoinNum]", "{0:d}", llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLastBetNum]", "{0:d}", iLastBetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCurBetNum]", "{0:d}", iCurBetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPassBallNum]", "0x{0:x2}", bPassBallNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bBallCount]", "0x{0:x2}", bBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The count has already been printed when this check fails, so the output ends after
            // that line.
            if (8 < bBallCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // printArray receives the label and bBallCount. The loop then appends each byte as
            // 0x-prefixed two-digit hex, and the separator written after the loop ends the array.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szBall]", bBallCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            for(int i = 0; i < bBallCount; ++i)
            {
                iRet = destBuf.sprintf("0x{0:x2}", szBall[i]);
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

            // iQuestID and bBetCoinTypeCount are printed whatever version the record was decoded
            // with, so older records show their reset value of 0.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iQuestID]", "{0:d}", iQuestID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bBetCoinTypeCount]", "0x{0:x2}", bBetCoinTypeCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (20 < bBetCoinTypeCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for(int i = 0; i < bBetCoinTypeCount; ++i)
            {
                // Null slots are skipped; the constructor fills all 20, so a null here means a
                // caller replaced an entry.
                if (null == astBetInfoList[i])
                {
                    continue;
                }
                // Writes the [astBetInfoList] label with index i before the entry's own fields.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBetInfoList]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // A negative indent is passed on unchanged to nested entries; a non-negative one
                // grows by 1, so indent 2 prints the entries at 3.
                if (0 > indent)
                {
                    iRet = astBetInfoList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astBetInfoList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for an empty array or a size larger than it;
        /// otherwise it returns the buffer overload's result.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo, so the byte[]
        /// overload above can only fail.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
