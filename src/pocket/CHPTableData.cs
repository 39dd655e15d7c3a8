using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Table snapshot with a dice array and three counted struct arrays. All arrays are allocated
    /// once at full capacity. The count fields say how many leading entries are meaningful, and
    /// pack, unpack and visualize ignore entries past the count.
    /// </summary>
    public class CHPTableData : tsf4g_csharp_interface
    {
        public int iGameModeID;
        public int iRoomID;
        public int iTableID;
        public byte bTableStatus;
        public byte bRoundIdx;
        public uint dwTime;
        public int iMatchIdx;
        public long llPrizePool;
        public byte bIsAutoXZ;
        public byte bLeftCardCount;
        public byte bDiceCount;
        public byte[] szDiceArray;
        public CLuckiestPlayer stLastLuckiestPlayer;
        public int iPlayerCount;
        public CHPPlayerInfo[] astAllPlayerData;
        public short nAllXZCount;
        public CXZPara[] astAllXZArray;
        public short nMyXZCount;
        public CXZPara[] astMyXZArray;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public CHPTableData()
        {
            // The arrays and their elements must exist before construct() runs, because construct
            // resets the existing elements in place and would hit null entries otherwise. Capacity
            // is fixed here and never grows.
            this.szDiceArray = new byte[PocketMacros.MAX_HP_DICE_NUM];
            this.stLastLuckiestPlayer = new CLuckiestPlayer();
            this.astAllPlayerData = new CHPPlayerInfo[PocketMacros.MAX_HP_TABLE_PLAYER_NUM];
            for (int i = 0; i < PocketMacros.MAX_HP_TABLE_PLAYER_NUM; i++)
            {
                this.astAllPlayerData[i] = new CHPPlayerInfo();
            }
            this.astAllXZArray = new CXZPara[PocketMacros.MAX_HP_ALL_XZ_COUNT];
            for (int i = 0; i < PocketMacros.MAX_HP_ALL_XZ_COUNT; i++)
            {
                this.astAllXZArray[i] = new CXZPara();
            }
            this.astMyXZArray = new CXZPara[PocketMacros.MAX_HP_MY_XZ_COUNT];
            for (int i = 0; i < PocketMacros.MAX_HP_MY_XZ_COUNT; i++)
            {
                this.astMyXZArray[i] = new CXZPara();
            }
            this.construct();
        }
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.iGameModeID = 0;
            this.iRoomID = 0;
            this.iTableID = 0;
            this.bTableStatus = 0;
            this.bRoundIdx = 0;
            this.dwTime = 0;
            this.iMatchIdx = 0;
            this.llPrizePool = 0;
            this.bIsAutoXZ = 0;
            this.bLeftCardCount = 0;
            this.bDiceCount = 0;
            Array.Clear(this.szDiceArray, 0, this.szDiceArray.Length);
            // Stops at the first nested failure, so the fields and elements after it are left
            // unreset.
            iRet = this.stLastLuckiestPlayer.construct();
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            this.iPlayerCount = 0;
            // Every slot is reset, not only the first iPlayerCount, so stale entries from earlier
            // use are cleared too.
            for (int i = 0; i < PocketMacros.MAX_HP_TABLE_PLAYER_NUM; i++)
            {
                iRet = this.astAllPlayerData[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            this.nAllXZCount = 0;
            for (int i = 0; i < PocketMacros.MAX_HP_ALL_XZ_COUNT; i++)
            {
                iRet = this.astAllXZArray[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            this.nMyXZCount = 0;
            for (int i = 0; i < PocketMacros.MAX_HP_MY_XZ_COUNT; i++)
            {
                iRet = this.astMyXZArray[i].construct();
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
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // buffer and usedSize are updated only on success; on failure usedSize keeps the
                // caller's value.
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
            // The field order here is the wire format shared with unpack. Each array is prefixed
            // by its count and only that many entries follow, so the packed size varies: with
            // bDiceCount 2, the dice section is 1 count byte plus 2 value bytes.
            iRet = destBuf.writeInt32(this.iGameModeID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iRoomID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iTableID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(this.bTableStatus);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(this.bRoundIdx);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt32(this.dwTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iMatchIdx);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt64(this.llPrizePool);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(this.bIsAutoXZ);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(this.bLeftCardCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(this.bDiceCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The count is written before it is checked. If the check fails, destBuf already holds
            // the count byte when the error returns. bDiceCount is unsigned, so only the upper
            // bound needs checking.
            if (PocketMacros.MAX_HP_DICE_NUM < this.bDiceCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.bDiceCount; i++)
            {
                iRet = destBuf.writeUInt8(this.szDiceArray[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            // The nested struct is packed at the same resolved cutVer.
            iRet = this.stLastLuckiestPlayer.pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // int and short counts can be negative, so both ends are checked. A count equal to the
            // capacity is allowed.
            if ((0 > this.iPlayerCount) || (PocketMacros.MAX_HP_TABLE_PLAYER_NUM < this.iPlayerCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.iPlayerCount; i++)
            {
                iRet = this.astAllPlayerData[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nAllXZCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nAllXZCount) || (PocketMacros.MAX_HP_ALL_XZ_COUNT < this.nAllXZCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nAllXZCount; i++)
            {
                iRet = this.astAllXZArray[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nMyXZCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nMyXZCount) || (PocketMacros.MAX_HP_MY_XZ_COUNT < this.nMyXZCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nMyXZCount; i++)
            {
                iRet = this.astMyXZArray[i].pack(ref destBuf, cutVer);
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
            // usedSize is set even on failure, showing how far the read got.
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
            iRet = srcBuf.readInt32(ref this.iGameModeID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iRoomID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iTableID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bTableStatus);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bRoundIdx);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iMatchIdx);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt64(ref this.llPrizePool);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bIsAutoXZ);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bLeftCardCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bDiceCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The count is checked before the loop, so an oversized count from the input returns
            // an error instead of indexing past the fixed array. The rejected count stays stored
            // in bDiceCount.
            if (PocketMacros.MAX_HP_DICE_NUM < this.bDiceCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the first bDiceCount entries are overwritten, and dice values past the count
            // keep their earlier contents. Call construct first if a clean result is needed.
            for (int i = 0; i < this.bDiceCount; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szDiceArray[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = this.stLastLuckiestPlayer.unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // On rejection, the out-of-range value remains in iPlayerCount, and no player entries
            // from this read have been touched.
            if ((0 > this.iPlayerCount) || (PocketMacros.MAX_HP_TABLE_PLAYER_NUM < this.iPlayerCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Player entries past the new count keep whatever they held before this unpack.
            for (int i = 0; i < this.iPlayerCount; i++)
            {
                iRet = this.astAllPlayerData[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nAllXZCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nAllXZCount) || (PocketMacros.MAX_HP_ALL_XZ_COUNT < this.nAllXZCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // As with the dice and players, entries past nAllXZCount are left as they were.
            for (int i = 0; i < this.nAllXZCount; i++)
            {
                iRet = this.astAllXZArray[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nMyXZCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nMyXZCount) || (PocketMacros.MAX_HP_MY_XZ_COUNT < this.nMyXZCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nMyXZCount; i++)
            {
                iRet = this.astMyXZArray[i].unpack(ref srcBuf, cutVer);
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
        /// Unlike unpack, load reads every array at full capacity whatever its count, and never
        /// range-checks the counts. It expects a fixed-size layout: with bDiceCount 2, it still
        /// consumes MAX_HP_DICE_NUM dice bytes.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Endian handling stays off on the caller's buffer after return. Each nested load
            // switches it off again on the same buffer.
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
            iRet = srcBuf.readInt32(ref this.iGameModeID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iRoomID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iTableID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bTableStatus);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bRoundIdx);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref this.dwTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iMatchIdx);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt64(ref this.llPrizePool);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bIsAutoXZ);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bLeftCardCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bDiceCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < PocketMacros.MAX_HP_DICE_NUM; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szDiceArray[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = this.stLastLuckiestPlayer.load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Counts read by load are stored as they are, even if negative or above capacity.
            // Check them before using them as indexes or passing the object to pack or visualize,
            // which reject such counts.
            iRet = srcBuf.readInt32(ref this.iPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Every player slot is read in order, so the byte position of later fields does not
            // depend on iPlayerCount.
            for (int i = 0; i < PocketMacros.MAX_HP_TABLE_PLAYER_NUM; i++)
            {
                iRet = this.astAllPlayerData[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nAllXZCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < PocketMacros.MAX_HP_ALL_XZ_COUNT; i++)
            {
                iRet = this.astAllXZArray[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nMyXZCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < PocketMacros.MAX_HP_MY_XZ_COUNT; i++)
            {
                iRet = this.astMyXZArray[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// buffer receives the text even on failure, holding whatever was printed before the error.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Byte fields are printed as two-digit hex and the other scalars as decimal. Output stops
        /// at the first error, and destBuf keeps the text printed so far.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGameModeID]", "{0:d}", this.iGameModeID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoomID]", "{0:d}", this.iRoomID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTableID]", "{0:d}", this.iTableID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTableStatus]", "0x{0:x2}", this.bTableStatus);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRoundIdx]", "0x{0:x2}", this.bRoundIdx);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwTime]", "{0:d}", this.dwTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMatchIdx]", "{0:d}", this.iMatchIdx);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llPrizePool]", "{0:d}", this.llPrizePool);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsAutoXZ]", "0x{0:x2}", this.bIsAutoXZ);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLeftCardCount]", "0x{0:x2}", this.bLeftCardCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bDiceCount]", "0x{0:x2}", this.bDiceCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The check comes before printing, so an oversized count ends the output with an error
            // instead of reading past the dice array. The count itself has already been printed by
            // then.
            if (PocketMacros.MAX_HP_DICE_NUM < this.bDiceCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // printArray writes the header with the count. The values then follow as hex on the
            // same entry, and the separator written next closes it.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szDiceArray]", this.bDiceCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < this.bDiceCount; i++)
            {
                iRet = destBuf.sprintf(" 0x{0:x2}", this.szDiceArray[i]);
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
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stLastLuckiestPlayer]", true);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // A negative indent is passed to nested structs unchanged. A zero or positive indent
            // is increased by one level.
            if (0 > indent)
            {
                iRet = this.stLastLuckiestPlayer.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stLastLuckiestPlayer.visualize(ref destBuf, indent + 1, separator);
            }
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlayerCount]", "{0:d}", this.iPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Counts are checked the same way as in pack, so a count loaded unchecked by load
            // makes visualize fail here.
            if ((0 > this.iPlayerCount) || (PocketMacros.MAX_HP_TABLE_PLAYER_NUM < this.iPlayerCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.iPlayerCount; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAllPlayerData]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astAllPlayerData[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astAllPlayerData[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nAllXZCount]", "{0:d}", this.nAllXZCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nAllXZCount) || (PocketMacros.MAX_HP_ALL_XZ_COUNT < this.nAllXZCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nAllXZCount; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAllXZArray]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astAllXZArray[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astAllXZArray[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMyXZCount]", "{0:d}", this.nMyXZCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nMyXZCount) || (PocketMacros.MAX_HP_MY_XZ_COUNT < this.nMyXZCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nMyXZCount; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astMyXZArray]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astMyXZArray[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astMyXZArray[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// This overload only checks bounds and then delegates, so any buffer it accepts yields the
        /// same error.
        /// </summary>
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
        /// Size info is not defined for this type. This always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
