using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Quest-info response holding a result code, prize info, seven count-prefixed quest lists and
    /// a count-prefixed list of int32 values. Each array is allocated at its PocketMacros maximum.
    /// The matching n...Cnt field says how many leading entries are live.
    /// </summary>
    public class CRspGetQuestInfoPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public int iResult;
        public CAchievePrizeInfo stAchievePrizeInfo;
        public short nDailyCnt;
        public CQuestInfoDetail[] astDailyList;
        public short nWeeklyCnt;
        public CQuestInfoDetail[] astWeeklyList;
        public short nActivityCnt;
        public CQuestInfoDetail[] astActivityList;
        public short nLinearCnt;
        public CQuestInfoDetail[] astLinearList;
        public short nAchieveCnt;
        public CQuestInfoDetail[] astAchieveList;
        public short nWeekendCnt;
        public CQuestInfoDetail[] astWeekendList;
        public short nLoopCnt;
        public CQuestInfoDetail[] astLoopList;
        public short nFinishAchieveCnt;
        public int[] FinishAchieveList;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Arrays are sized to their maxima here and never reallocated. Every count check below
        /// therefore compares against the same constants used for allocation.
        /// </summary>
        public CRspGetQuestInfoPara()
        {
            this.stAchievePrizeInfo = new CAchievePrizeInfo();
            this.astDailyList = new CQuestInfoDetail[PocketMacros.MAX_DAILY_QUEST_COUNT];
            for (int i = 0; i < PocketMacros.MAX_DAILY_QUEST_COUNT; i++)
            {
                this.astDailyList[i] = new CQuestInfoDetail();
            }
            this.astWeeklyList = new CQuestInfoDetail[PocketMacros.MAX_WEEKLY_QUEST_COUNT];
            for (int i = 0; i < PocketMacros.MAX_WEEKLY_QUEST_COUNT; i++)
            {
                this.astWeeklyList[i] = new CQuestInfoDetail();
            }
            this.astActivityList = new CQuestInfoDetail[PocketMacros.MAX_ACTIVITY_QUEST_COUNT];
            for (int i = 0; i < PocketMacros.MAX_ACTIVITY_QUEST_COUNT; i++)
            {
                this.astActivityList[i] = new CQuestInfoDetail();
            }
            this.astLinearList = new CQuestInfoDetail[PocketMacros.MAX_LINEAR_QUEST_COUNT];
            for (int i = 0; i < PocketMacros.MAX_LINEAR_QUEST_COUNT; i++)
            {
                this.astLinearList[i] = new CQuestInfoDetail();
            }
            this.astAchieveList = new CQuestInfoDetail[PocketMacros.MAX_ACHIEVE_QUEST_COUNT];
            for (int i = 0; i < PocketMacros.MAX_ACHIEVE_QUEST_COUNT; i++)
            {
                this.astAchieveList[i] = new CQuestInfoDetail();
            }
            this.astWeekendList = new CQuestInfoDetail[PocketMacros.MAX_WEEKEND_QUEST_COUNT];
            for (int i = 0; i < PocketMacros.MAX_WEEKEND_QUEST_COUNT; i++)
            {
                this.astWeekendList[i] = new CQuestInfoDetail();
            }
            this.astLoopList = new CQuestInfoDetail[PocketMacros.MAX_LOOP_QUEST_COUNT];
            for (int i = 0; i < PocketMacros.MAX_LOOP_QUEST_COUNT; i++)
            {
                this.astLoopList[i] = new CQuestInfoDetail();
            }
            this.FinishAchieveList = new int[PocketMacros.MAX_FINISH_QUEST_COUNT];
            // construct must run after the slots are filled, because it calls construct() on every
            // element and would throw on a null slot.
            this.construct();
        }
        /// <summary>
        /// Resets the result, every count to 0 and every list entry. It stops at the first entry
        /// that fails, leaving later lists and counts with their previous values.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.iResult = 0;
            iRet = this.stAchievePrizeInfo.construct();
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            this.nDailyCnt = 0;
            for (int i = 0; i < PocketMacros.MAX_DAILY_QUEST_COUNT; i++)
            {
                iRet = this.astDailyList[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            this.nWeeklyCnt = 0;
            for (int i = 0; i < PocketMacros.MAX_WEEKLY_QUEST_COUNT; i++)
            {
                iRet = this.astWeeklyList[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            this.nActivityCnt = 0;
            for (int i = 0; i < PocketMacros.MAX_ACTIVITY_QUEST_COUNT; i++)
            {
                iRet = this.astActivityList[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            this.nLinearCnt = 0;
            for (int i = 0; i < PocketMacros.MAX_LINEAR_QUEST_COUNT; i++)
            {
                iRet = this.astLinearList[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            this.nAchieveCnt = 0;
            for (int i = 0; i < PocketMacros.MAX_ACHIEVE_QUEST_COUNT; i++)
            {
                iRet = this.astAchieveList[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            this.nWeekendCnt = 0;
            for (int i = 0; i < PocketMacros.MAX_WEEKEND_QUEST_COUNT; i++)
            {
                iRet = this.astWeekendList[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            this.nLoopCnt = 0;
            for (int i = 0; i < PocketMacros.MAX_LOOP_QUEST_COUNT; i++)
            {
                iRet = this.astLoopList[i].construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            this.nFinishAchieveCnt = 0;
            // Only the int array is cleared here; the quest entries were reset one by one above.
            Array.Clear(this.FinishAchieveList, 0, this.FinishAchieveList.Length);
            return iRet;
        }
        /// <summary>
        /// Frames the packed body behind a 4-byte head. The scratch buffer holds at most 32764
        /// bytes of body. The caller's buffer must already be at least usedSize bytes long, since
        /// it is written by index without a length check. On failure usedSize is 0 and buffer is
        /// not touched.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int iUsedSize = 0;
            byte[] dataBuffer = new byte[32764];
            // A cutVer of 0 packs at CURRVERSION.
            TdrError.ErrorType iRet = this.pack(ref dataBuffer, 32764, ref iUsedSize, 0);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // 4-byte head: total length (head included), then CURRVERSION, both 16-bit network order.
                usedSize = iUsedSize + 4;
                // HostToNetworkOrder followed by GetBytes leaves the two bytes big-endian in the
                // array on any host. For example, a 100-byte body gives usedSize 104, so bytes
                // 0..1 are 0x00 0x68 and bytes 2..3 are 0x00 0x01.
                Int16 len = IPAddress.HostToNetworkOrder((Int16)usedSize);
                byte[] lenB = BitConverter.GetBytes(len);
                buffer[0] = lenB[0];
                buffer[1] = lenB[1];
                Int16 VERSION = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] versionB = BitConverter.GetBytes(VERSION);
                buffer[2] = versionB[0];
                buffer[3] = versionB[1];
                // Body bytes follow the head, shifted by 4: buffer[i] takes dataBuffer[i - 4].
                for (int i = 4; i < usedSize; i++)
                {
                    buffer[i] = dataBuffer[i - 4];
                }
            }
            else
            {
                usedSize = 0;
            }
            return iRet;
        }
        /// <summary>
        /// Expects size to include the 4-byte head. The length and version stored in the head are
        /// not read; the body is taken as size - 4 bytes. For example, size 104 unpacks the 100
        /// bytes starting at buffer[4]. The consumed size from unpack is dropped, so trailing bytes
        /// go unreported.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // size bytes are allocated, but only the first size - 4 are filled.
            byte[] dataBuffer = new byte[size];
            for (int i = 4; i < size; i++)
            {
                dataBuffer[i - 4] = buffer[i];
            }
            int iUsedSize = 0;
            TdrError.ErrorType iRet = this.unpack(ref dataBuffer, (int)(size - 4), ref iUsedSize, 0);
            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty buffer, or a size beyond its length. On success, buffer becomes
        /// the write buffer's begin pointer and usedSize is set. On failure usedSize is left as
        /// passed in.
        /// </summary>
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
            // A cutVer of 0 means current, and anything newer is clamped to CURRVERSION, so with
            // both versions at 1 every call packs at version 1.
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Wire order is fixed: iResult, then prize info. Next, for each of daily, weekly,
            // activity, linear, achieve, weekend and loop, an int16 count followed by that many
            // entries. Last comes an int16 count and that many int32 values. unpack reads in the
            // same order, so reordering here changes the format for every reader.
            iRet = destBuf.writeInt32(this.iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = this.stAchievePrizeInfo.pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nDailyCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The count is written before it is range-checked. On TDR_ERR_REFER_SURPASS_COUNT the
            // buffer therefore already holds the count and everything before it. The valid range
            // is 0..MAX_DAILY_QUEST_COUNT inclusive, and the same rule holds for every list below.
            if ((0 > this.nDailyCnt) || (PocketMacros.MAX_DAILY_QUEST_COUNT < this.nDailyCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the first nDailyCnt entries go on the wire; slots past the count are ignored.
            for (int i = 0; i < this.nDailyCnt; i++)
            {
                iRet = this.astDailyList[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nWeeklyCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nWeeklyCnt) || (PocketMacros.MAX_WEEKLY_QUEST_COUNT < this.nWeeklyCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nWeeklyCnt; i++)
            {
                iRet = this.astWeeklyList[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nActivityCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nActivityCnt) || (PocketMacros.MAX_ACTIVITY_QUEST_COUNT < this.nActivityCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nActivityCnt; i++)
            {
                iRet = this.astActivityList[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nLinearCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nLinearCnt) || (PocketMacros.MAX_LINEAR_QUEST_COUNT < this.nLinearCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nLinearCnt; i++)
            {
                iRet = this.astLinearList[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nAchieveCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nAchieveCnt) || (PocketMacros.MAX_ACHIEVE_QUEST_COUNT < this.nAchieveCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nAchieveCnt; i++)
            {
                iRet = this.astAchieveList[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nWeekendCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nWeekendCnt) || (PocketMacros.MAX_WEEKEND_QUEST_COUNT < this.nWeekendCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nWeekendCnt; i++)
            {
                iRet = this.astWeekendList[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nLoopCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nLoopCnt) || (PocketMacros.MAX_LOOP_QUEST_COUNT < this.nLoopCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nLoopCnt; i++)
            {
                iRet = this.astLoopList[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nFinishAchieveCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nFinishAchieveCnt) || (PocketMacros.MAX_FINISH_QUEST_COUNT < this.nFinishAchieveCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nFinishAchieveCnt; i++)
            {
                iRet = destBuf.writeInt32(this.FinishAchieveList[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// usedSize reflects the bytes read even when unpacking fails.
        /// </summary>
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
            // On any failure, fields already read keep their new values, so the object may be
            // partly updated.
            iRet = srcBuf.readInt32(ref this.iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = this.stAchievePrizeInfo.unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The count is stored into the field before the range check, so a rejected count
            // remains in nDailyCnt after the error. A count in range also keeps the loop index
            // within astDailyList, whose length equals the maximum.
            iRet = srcBuf.readInt16(ref this.nDailyCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nDailyCnt) || (PocketMacros.MAX_DAILY_QUEST_COUNT < this.nDailyCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Entries past the new count keep whatever they held before; they are not reset.
            for (int i = 0; i < this.nDailyCnt; i++)
            {
                iRet = this.astDailyList[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nWeeklyCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nWeeklyCnt) || (PocketMacros.MAX_WEEKLY_QUEST_COUNT < this.nWeeklyCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nWeeklyCnt; i++)
            {
                iRet = this.astWeeklyList[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nActivityCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nActivityCnt) || (PocketMacros.MAX_ACTIVITY_QUEST_COUNT < this.nActivityCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nActivityCnt; i++)
            {
                iRet = this.astActivityList[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nLinearCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nLinearCnt) || (PocketMacros.MAX_LINEAR_QUEST_COUNT < this.nLinearCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nLinearCnt; i++)
            {
                iRet = this.astLinearList[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nAchieveCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nAchieveCnt) || (PocketMacros.MAX_ACHIEVE_QUEST_COUNT < this.nAchieveCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nAchieveCnt; i++)
            {
                iRet = this.astAchieveList[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nWeekendCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nWeekendCnt) || (PocketMacros.MAX_WEEKEND_QUEST_COUNT < this.nWeekendCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nWeekendCnt; i++)
            {
                iRet = this.astWeekendList[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nLoopCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nLoopCnt) || (PocketMacros.MAX_LOOP_QUEST_COUNT < this.nLoopCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nLoopCnt; i++)
            {
                iRet = this.astLoopList[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nFinishAchieveCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nFinishAchieveCnt) || (PocketMacros.MAX_FINISH_QUEST_COUNT < this.nFinishAchieveCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nFinishAchieveCnt; i++)
            {
                // readInt32 writes straight into the array element by ref.
                iRet = srcBuf.readInt32(ref this.FinishAchieveList[i]);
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
        /// load reads a fixed-size layout rather than the count-prefixed one. After each count it
        /// reads all MAX_..._COUNT entries of that list, whatever the count says. Endian handling
        /// is disabled on srcBuf first. Counts are stored as read and are not compared to the
        /// limits here.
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
            iRet = srcBuf.readInt32(ref this.iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = this.stAchievePrizeInfo.load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nDailyCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The loop bound is the maximum, not nDailyCnt, so the source must hold every slot of
            // the array. The same holds for each list below.
            for (int i = 0; i < PocketMacros.MAX_DAILY_QUEST_COUNT; i++)
            {
                iRet = this.astDailyList[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nWeeklyCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < PocketMacros.MAX_WEEKLY_QUEST_COUNT; i++)
            {
                iRet = this.astWeeklyList[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nActivityCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < PocketMacros.MAX_ACTIVITY_QUEST_COUNT; i++)
            {
                iRet = this.astActivityList[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nLinearCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < PocketMacros.MAX_LINEAR_QUEST_COUNT; i++)
            {
                iRet = this.astLinearList[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nAchieveCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < PocketMacros.MAX_ACHIEVE_QUEST_COUNT; i++)
            {
                iRet = this.astAchieveList[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nWeekendCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < PocketMacros.MAX_WEEKEND_QUEST_COUNT; i++)
            {
                iRet = this.astWeekendList[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nLoopCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < PocketMacros.MAX_LOOP_QUEST_COUNT; i++)
            {
                iRet = this.astLoopList[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nFinishAchieveCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Likewise, exactly MAX_FINISH_QUEST_COUNT int32 values are read.
            for (int i = 0; i < PocketMacros.MAX_FINISH_QUEST_COUNT; i++)
            {
                iRet = srcBuf.readInt32(ref this.FinishAchieveList[i]);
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
        /// <summary>
        /// Prints each field in wire order. A count is printed before its range check, so an
        /// out-of-range count appears in the output just before TDR_ERR_REFER_SURPASS_COUNT is
        /// returned.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", this.iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stAchievePrizeInfo]", true);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // A negative indent is passed through unchanged to nested fields. Otherwise children
            // go one level deeper.
            if (0 > indent)
            {
                iRet = this.stAchievePrizeInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stAchievePrizeInfo.visualize(ref destBuf, indent + 1, separator);
            }
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nDailyCnt]", "{0:d}", this.nDailyCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nDailyCnt) || (PocketMacros.MAX_DAILY_QUEST_COUNT < this.nDailyCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nDailyCnt; i++)
            {
                // Each live entry gets a header carrying its index, followed by its own fields.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astDailyList]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astDailyList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astDailyList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nWeeklyCnt]", "{0:d}", this.nWeeklyCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nWeeklyCnt) || (PocketMacros.MAX_WEEKLY_QUEST_COUNT < this.nWeeklyCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nWeeklyCnt; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astWeeklyList]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astWeeklyList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astWeeklyList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nActivityCnt]", "{0:d}", this.nActivityCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nActivityCnt) || (PocketMacros.MAX_ACTIVITY_QUEST_COUNT < this.nActivityCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nActivityCnt; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astActivityList]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astActivityList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astActivityList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLinearCnt]", "{0:d}", this.nLinearCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nLinearCnt) || (PocketMacros.MAX_LINEAR_QUEST_COUNT < this.nLinearCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nLinearCnt; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astLinearList]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astLinearList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astLinearList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nAchieveCnt]", "{0:d}", this.nAchieveCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nAchieveCnt) || (PocketMacros.MAX_ACHIEVE_QUEST_COUNT < this.nAchieveCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nAchieveCnt; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAchieveList]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astAchieveList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astAchieveList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nWeekendCnt]", "{0:d}", this.nWeekendCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nWeekendCnt) || (PocketMacros.MAX_WEEKEND_QUEST_COUNT < this.nWeekendCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nWeekendCnt; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astWeekendList]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astWeekendList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astWeekendList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLoopCnt]", "{0:d}", this.nLoopCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nLoopCnt) || (PocketMacros.MAX_LOOP_QUEST_COUNT < this.nLoopCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nLoopCnt; i++)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astLoopList]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = this.astLoopList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astLoopList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFinishAchieveCnt]", "{0:d}", this.nFinishAchieveCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nFinishAchieveCnt) || (PocketMacros.MAX_FINISH_QUEST_COUNT < this.nFinishAchieveCnt))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // The int32 list prints as one printArray header, then " value" for each live entry,
            // then the separator to end the line.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[FinishAchieveList]", this.nFinishAchieveCnt);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < this.nFinishAchieveCnt; i++)
            {
                iRet = destBuf.sprintf(" {0:d}", this.FinishAchieveList[i]);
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
        /// <summary>
        /// Checks only that the buffer is non-empty and that size fits it, then delegates.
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
        /// Size info is never set for this type, so this always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
