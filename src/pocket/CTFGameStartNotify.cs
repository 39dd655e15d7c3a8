using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// The wire header is 4 + 2 + 4 + 2*4 + 1 = 19 bytes: start time, ticket, first bet, two
    /// prize-pool ints and the player count. bPlayerCount player records follow it, capped at
    /// MAX_TF_TABLE_PLAYER_NUM.
    /// </summary>
    public class CTFGameStartNotify : tsf4g_csharp_interface
    {
        public uint dwStartCountDownTime;
        public ushort wTicket;
        public int iFirstBet;
        public int[] PrizePoolInfo;
        public byte bPlayerCount;
        public CTFPlayerInfo[] astPlayer;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 4;
        public CTFGameStartNotify()
        {
            // PrizePoolInfo always has 2 entries, and pack, unpack, load and visualize all loop
            // over a literal 2. Change them together. astPlayer is filled to full capacity here so
            // that unpack and load can fill slots in place without allocating.
            this.PrizePoolInfo = new int[2];
            this.astPlayer = new CTFPlayerInfo[PocketMacros.MAX_TF_TABLE_PLAYER_NUM];
            for (int i = 0; i < PocketMacros.MAX_TF_TABLE_PLAYER_NUM; i++)
            {
                this.astPlayer[i] = new CTFPlayerInfo();
            }
            this.construct();
        }
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.dwStartCountDownTime = 0;
            this.wTicket = 0;
            this.iFirstBet = 0;
            Array.Clear(this.PrizePoolInfo, 0, this.PrizePoolInfo.Length);
            this.bPlayerCount = 0;
            // Every slot is reset, not just the first bPlayerCount. The loop stops at the first
            // nested failure and leaves the later slots as they were.
            for (int i = 0; i < PocketMacros.MAX_TF_TABLE_PLAYER_NUM; i++)
            {
                iRet = this.astPlayer[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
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
            // buffer and usedSize are updated only on success.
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
            // 0 or anything above 4 becomes 4. The same cutVer is passed to each player record, so
            // nested records follow this message's version.
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = destBuf.writeUInt32(this.dwStartCountDownTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt16(this.wTicket);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iFirstBet);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < 2; i++)
            {
                iRet = destBuf.writeInt32(this.PrizePoolInfo[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeUInt8(this.bPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The count byte is already written when this check runs. If bPlayerCount exceeds the
            // cap, the error returns with the header already in destBuf. The check also keeps the
            // loop below inside astPlayer.
            if (PocketMacros.MAX_TF_TABLE_PLAYER_NUM < this.bPlayerCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the first bPlayerCount slots go on the wire. Later slots are not written.
            for (int i = 0; i < this.bPlayerCount; i++)
            {
                iRet = this.astPlayer[i].pack(ref destBuf, cutVer);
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
            // usedSize is set even on failure and shows how far reading got.
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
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
            iRet = srcBuf.readUInt32(ref this.dwStartCountDownTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt16(ref this.wTicket);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iFirstBet);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < 2; i++)
            {
                iRet = srcBuf.readInt32(ref this.PrizePoolInfo[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readUInt8(ref this.bPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // This check runs before any player is read, so a count from the input can never index
            // past astPlayer. On this error, bPlayerCount still holds the out-of-range value that
            // was read.
            if (PocketMacros.MAX_TF_TABLE_PLAYER_NUM < this.bPlayerCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Slots at or past bPlayerCount keep their previous contents.
            for (int i = 0; i < this.bPlayerCount; i++)
            {
                iRet = this.astPlayer[i].unpack(ref srcBuf, cutVer);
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
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called before reading, as in the other load methods.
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
            iRet = srcBuf.readUInt32(ref this.dwStartCountDownTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt16(ref this.wTicket);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iFirstBet);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < 2; i++)
            {
                iRet = srcBuf.readInt32(ref this.PrizePoolInfo[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readUInt8(ref this.bPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Unlike unpack, load reads all MAX_TF_TABLE_PLAYER_NUM player records whatever
            // bPlayerCount says. Its input therefore always carries the full slot count, and
            // bPlayerCount is not range-checked here.
            for (int i = 0; i < PocketMacros.MAX_TF_TABLE_PLAYER_NUM; i++)
            {
                iRet = this.astPlayer[i].load(ref srcBuf, cutVer);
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
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwStartCountDownTime]", "{0:d}", this.dwStartCountDownTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wTicket]", "{0:d}", this.wTicket);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFirstBet]", "{0:d}", this.iFirstBet);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[PrizePoolInfo]", 2);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The values are appended on the header line, each preceded by a space. The separator
            // below then ends that line.
            for (int i = 0; i < 2; i++)
            {
                iRet = destBuf.sprintf(" {0:d}", this.PrizePoolInfo[i]);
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
            // The count is printed as two hex digits. For example, 3 prints as 0x03.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPlayerCount]", "0x{0:x2}", this.bPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // This check runs after the header fields are printed, so on error destBuf already
            // holds them.
            if (PocketMacros.MAX_TF_TABLE_PLAYER_NUM < this.bPlayerCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.bPlayerCount; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlayer]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // A negative indent is passed to nested records unchanged. Otherwise each player
                // is indented one level deeper.
                if (0 > indent)
                {
                    iRet = this.astPlayer[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astPlayer[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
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
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
