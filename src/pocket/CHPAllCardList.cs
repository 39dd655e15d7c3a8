using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// A header card list followed by a count-prefixed pair of arrays. In pack and unpack the
    /// layout is stZJCardArray, then bPlayerCount as one byte, then bPlayerCount card lists, then
    /// bPlayerCount result bytes. Example: bPlayerCount = 3 gives the header list, 0x03, three
    /// CHPCardList entries, then three bytes.
    /// </summary>
    public class CHPAllCardList : tsf4g_csharp_interface
    {
        public CHPCardList stZJCardArray;
        public byte bPlayerCount;
        public CHPCardList[] astPlayerCardArray;
        public byte[] szPlayerResultArray;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public CHPAllCardList()
        {
            this.stZJCardArray = new CHPCardList();
            // Every slot up to MAX_HP_CARD_PLAYER_NUM is filled here, because construct and load
            // touch all of them, not just the first bPlayerCount.
            this.astPlayerCardArray = new CHPCardList[PocketMacros.MAX_HP_CARD_PLAYER_NUM];
            for (int i = 0; i < PocketMacros.MAX_HP_CARD_PLAYER_NUM; i++)
            {
                this.astPlayerCardArray[i] = new CHPCardList();
            }
            this.szPlayerResultArray = new byte[PocketMacros.MAX_HP_CARD_PLAYER_NUM];
            this.construct();
        }
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // A failure from a nested construct stops the reset there, and later slots and
            // szPlayerResultArray are left as they were.
            iRet = this.stZJCardArray.construct();
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            this.bPlayerCount = 0;
            for (int i = 0; i < PocketMacros.MAX_HP_CARD_PLAYER_NUM; i++)
            {
                iRet = this.astPlayerCardArray[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            Array.Clear(this.szPlayerResultArray, 0, this.szPlayerResultArray.Length);
            return iRet;
        }
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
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
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = this.stZJCardArray.pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The count is written before it is checked. When bPlayerCount exceeds
            // MAX_HP_CARD_PLAYER_NUM, the error comes back with the count byte already in destBuf.
            iRet = destBuf.writeUInt8(this.bPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // bPlayerCount is a byte and can reach 255. This bound keeps the loops below inside
            // astPlayerCardArray and szPlayerResultArray.
            if (PocketMacros.MAX_HP_CARD_PLAYER_NUM < this.bPlayerCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the first bPlayerCount entries go on the wire; slots past the count are never
            // written.
            for (int i = 0; i < this.bPlayerCount; i++)
            {
                iRet = this.astPlayerCardArray[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            if (PocketMacros.MAX_HP_CARD_PLAYER_NUM < this.bPlayerCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // The result bytes come after all the card lists rather than alternating with them;
            // unpack reads them in the same order.
            for (int i = 0; i < this.bPlayerCount; i++)
            {
                iRet = destBuf.writeUInt8(this.szPlayerResultArray[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Slots past the new bPlayerCount are not touched and keep whatever they held before. Call
        /// construct first to get a clean object.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = this.stZJCardArray.unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Checked before any entry is read, so a count above the array size never indexes past
            // it.
            if (PocketMacros.MAX_HP_CARD_PLAYER_NUM < this.bPlayerCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.bPlayerCount; i++)
            {
                iRet = this.astPlayerCardArray[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            if (PocketMacros.MAX_HP_CARD_PLAYER_NUM < this.bPlayerCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.bPlayerCount; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szPlayerResultArray[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Load ignores bPlayerCount when sizing the read. It reads all MAX_HP_CARD_PLAYER_NUM card
        /// lists and result bytes, calls disableEndian on srcBuf first, and applies no bound to the
        /// count.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = this.stZJCardArray.load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < PocketMacros.MAX_HP_CARD_PLAYER_NUM; i++)
            {
                iRet = this.astPlayerCardArray[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            for (int i = 0; i < PocketMacros.MAX_HP_CARD_PLAYER_NUM; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szPlayerResultArray[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stZJCardArray]", true);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // A negative indent is passed to nested visualize unchanged; otherwise nested fields
            // are indented one level deeper.
            if (0 > indent)
            {
                iRet = this.stZJCardArray.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stZJCardArray.visualize(ref destBuf, indent + 1, separator);
            }
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPlayerCount]", "0x{0:x2}", this.bPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if (PocketMacros.MAX_HP_CARD_PLAYER_NUM < this.bPlayerCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.bPlayerCount; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlayerCardArray]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astPlayerCardArray[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astPlayerCardArray[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            if (PocketMacros.MAX_HP_CARD_PLAYER_NUM < this.bPlayerCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Prints the array header, then each of the first bPlayerCount bytes as " 0x..", then
            // one separator to end the entry.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szPlayerResultArray]", this.bPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < this.bPlayerCount; i++)
            {
                iRet = destBuf.sprintf(" 0x{0:x2}", this.szPlayerResultArray[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
