/*
 * Holds one realtime treasure-box configuration and moves it to and from TDR buffers. The
 * configuration is a version number, a begin and end time, a spec block, silver and gold prize
 * packs, and score and rank reward lists. The public constructor only allocates the five nested
 * objects. construct then sets the defaults and calls construct on each nested object in field
 * order. pack, unpack and load each handle the three scalar fields and then the five nested
 * objects in one fixed order, passing the same clamped cutVer down and stopping at the first
 * error. visualize prints the scalars and then each nested object under its own label, one indent
 * level deeper.
 */
using System;

using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CTreasureBoxRealtimeCfg : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        // public member variables
        public Int16 nCfgVersion;
        /// <summary>
        /// Both times are plain UInt32 values set to 0 by construct; nothing here checks that
        /// dwBeginTime comes before dwEndTime.
        /// </summary>
        public UInt32 dwBeginTime;  /*配置有效期  开始时间*/
        public UInt32 dwEndTime;    /*配置有效期  结束时间*/
        public CTreasureBoxSpecCfgPara stSpecCfg;   /*附件配置*/
        /// <summary>
        /// Both prize packs share one type and are written one after the other, silver first;
        /// swapping their statements in only one of pack, unpack or load would exchange their
        /// contents.
        /// </summary>
        public CPocketMassivePrizePack stSilverPreciousPrizes;   /*部件奖池  银奖*/
        public CPocketMassivePrizePack stGoldPreciousPrizes;   /*部件奖池  金奖*/
        /// <summary>
        /// Each list holds up to 50 units; in pack and unpack its length depends on its own count,
        /// while its load always reads all 50 slots.
        /// </summary>
        public CPocketEventPrizePackList stScoreRewardInfo; /*积分奖励信息*/
        public CPocketEventPrizePackList stRankRewardInfo;   /*排名奖励信息*/

        // constructor
        public CTreasureBoxRealtimeCfg()
        {
            // Every nested object is allocated here so construct, pack, unpack, load and visualize
            // can call into them directly.
            stSpecCfg = new CTreasureBoxSpecCfgPara();
            stSilverPreciousPrizes = new CPocketMassivePrizePack();
            stGoldPreciousPrizes = new CPocketMassivePrizePack();
            stScoreRewardInfo = new CPocketEventPrizePackList();
            stRankRewardInfo = new CPocketEventPrizePackList();
        }


        //construct, pack, unpack, load, visualize, getsizeinfo
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Defaults are version 1 and both times 0; they are set before the nested construct
            // calls, so a nested failure still leaves these three fields set.
            nCfgVersion = 1;
            dwBeginTime = 0;
            dwEndTime = 0;
            // Nested objects are constructed in field order and the first error stops the rest; a
            // failure in stGoldPreciousPrizes leaves both reward lists unconstructed.
            iRet = stSpecCfg.construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = stSilverPreciousPrizes.construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = stGoldPreciousPrizes.construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = stScoreRewardInfo.construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = stRankRewardInfo.construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }

        #region "API of pack"
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Rejects a null or empty array and a size beyond the array length before a write
            // buffer is built.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,  size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // buffer and usedSize are updated only when the whole object packed without error.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Both version constants are 1, so cutVer 0 or 3 becomes 1 and 1 stays 1; every nested
            // pack below receives 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

		    // The scalars are written first: nCfgVersion as Int16, then the two UInt32 times, in
		    // the same order unpack and load read them.
		    iRet = destBuf.writeInt16(nCfgVersion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		    iRet = destBuf.writeUInt32(dwBeginTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		    iRet = destBuf.writeUInt32(dwEndTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		    // Nested objects follow in field order, each appending after the previous one with the
		    // same cutVer; the first nested error is returned and later objects are not written.
		    iRet = stSpecCfg.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		    iRet = stSilverPreciousPrizes.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		    iRet = stGoldPreciousPrizes.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		    iRet = stScoreRewardInfo.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		    iRet = stRankRewardInfo.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        #endregion

        #region "API of unpack"

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,  size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize comes from srcBuf even when unpack fails, so the caller can see where
            // reading stopped.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Reads go straight into the fields, so if stScoreRewardInfo fails, the scalars,
            // stSpecCfg and both prize packs already hold the new data while stRankRewardInfo
            // keeps its old contents.
            iRet = srcBuf.readInt16(ref nCfgVersion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref dwBeginTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref dwEndTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = stSpecCfg.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = stSilverPreciousPrizes.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = stGoldPreciousPrizes.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Each reward list reads its count and then that many units, and returns its own range
            // error for a count outside 0 to 50.
            iRet = stScoreRewardInfo.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = stRankRewardInfo.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        #endregion

        #region "API of load"
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,  size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // Applied before the first read; every nested load below then runs on this same
            // srcBuf.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt16(ref nCfgVersion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref dwBeginTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref dwEndTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = stSpecCfg.load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = stSilverPreciousPrizes.load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = stGoldPreciousPrizes.load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Here each reward list reads 50 units, where pack writes only iListCount of them, so
            // load and unpack do not expect the same layout when a list holds fewer than 50.
            iRet = stScoreRewardInfo.load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = stRankRewardInfo.load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        #endregion

        #region "API of visualize"
        public TdrError.ErrorType visualize(ref string buffer, int indent, Char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, Char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Scalars are printed first with {0:d}, in the same order they are packed.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCfgVersion]", "{0:d}", nCfgVersion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBeginTime]", "{0:d}", dwBeginTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwEndTime]", "{0:d}", dwEndTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Each nested object gets a label line from printVariable before its own fields are
            // printed.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSpecCfg]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // A negative indent is passed down unchanged; otherwise nested fields are printed one
            // level deeper, so indent 1 gives 2.
            if (0 > indent)
            {
                iRet = stSpecCfg.visualize(ref destBuf, indent, separator);
            } else {
                iRet = stSpecCfg.visualize(ref destBuf, indent+1, separator);
            }
            
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSilverPreciousPrizes]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > indent)
            {
                iRet = stSilverPreciousPrizes.visualize(ref destBuf, indent, separator);
            } else {
                iRet = stSilverPreciousPrizes.visualize(ref destBuf, indent+1, separator);
            }
            
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGoldPreciousPrizes]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > indent)
            {
                iRet = stGoldPreciousPrizes.visualize(ref destBuf, indent, separator);
            } else {
                iRet = stGoldPreciousPrizes.visualize(ref destBuf, indent+1, separator);
            }
            
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stScoreRewardInfo]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > indent)
            {
                iRet = stScoreRewardInfo.visualize(ref destBuf, indent, separator);
            } else {
                iRet = stScoreRewardInfo.visualize(ref destBuf, indent+1, separator);
            }
            
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The rank list is printed last, matching its place at the end of the packed layout.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stRankRewardInfo]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > indent)
            {
                iRet = stRankRewardInfo.visualize(ref destBuf, indent, separator);
            } else {
                iRet = stRankRewardInfo.visualize(ref destBuf, indent+1, separator);
            }
            
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        #endregion

        #region "API of getSizeInfo"
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            // Rejects an empty array or a size beyond its length before a read buffer is built.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,  size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any buffer and leaves sizeInfo unchanged,
            // so callers cannot get a size from this type.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        #endregion

    }
} //end of namespace
