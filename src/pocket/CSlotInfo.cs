/*
 * Serializes a record made of a count byte, up to eight CSlotPrizePool entries and one
 * CSlotBroadInfo, and prints it as text. pack and unpack treat bCount as the number of live
 * entries: they transfer bCount first, then exactly that many pool entries, then stSlotBroadInfo,
 * and reject counts above eight. load instead reads all eight pool entries whatever bCount says
 * and does no count check, so it expects a buffer that holds eight entries. Nested objects are
 * handled by calling their own pack, unpack, load or visualize with the same cutVer, or with a
 * deeper indent.
 */
using tsf4g_tdr_csharp;

namespace Pocket {
    public class CSlotInfo : tsf4g_csharp_interface {
        /// <summary>
        /// Number of astPrizePool entries in use, from 0 to 8. pack, unpack and visualize enforce
        /// the upper bound; load does not check it.
        /// </summary>
        public byte bCount;
        /// <summary>
        /// Always holds eight pre-allocated entries. pack, unpack and visualize touch only indexes
        /// below bCount, so entries from bCount upward keep whatever they held before.
        /// </summary>
        public CSlotPrizePool[] astPrizePool;
        public CSlotBroadInfo stSlotBroadInfo;

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Allocating every pool entry and stSlotBroadInfo up front lets pack, unpack and load call
        /// into them without null checks.
        /// </summary>
        public CSlotInfo() {
            astPrizePool = new CSlotPrizePool[8];
            for (int i = 0; i < 8; ++i) {
                astPrizePool[i] = new CSlotPrizePool();
            }
            stSlotBroadInfo = new CSlotBroadInfo();
        }

        /// <summary>
        /// Does nothing and returns TDR_NO_ERROR. The nested objects already exist from the
        /// constructor, and their own construct methods are not called.
        /// </summary>
        public TdrError.ErrorType construct() {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            return iRet;
        }

        /// <summary>
        /// Same argument checks as the other wrappers. buffer and usedSize are copied back only
        /// when the inner pack succeeds.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == ret) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;

        }


        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            #region write property bCount
            // bCount is written before it is range-checked. A count of 9 therefore leaves its byte
            // in destBuf and then fails with TDR_ERR_REFER_SURPASS_COUNT without writing any pool
            // entry.
            iRet = destBuf.writeUInt8((byte)(this.bCount));
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            if (8 < this.bCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            #endregion


            #region write property astPrizePool
            // Writes entries 0 to bCount-1 only. With a bCount of 3, astPrizePool[0], [1] and [2]
            // are packed and the other five are left out of the output.
            for (int i = 0; i < this.bCount; ++i) {
                iRet = this.astPrizePool[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            #endregion


            #region write property stSlotBroadInfo
            // stSlotBroadInfo is written after the pool entries whatever bCount holds, including
            // when bCount is 0.
            iRet = this.stSlotBroadInfo.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion

            return iRet;
        }


        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
            // usedSize is assigned even when unpack returns an error.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }


        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            #region read property bCount
            iRet = srcBuf.readUInt8(ref this.bCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            // The bound is checked before the loop, so an incoming count of 9 fails before any
            // entry is read and cannot index past the eight-element array.
            if (8 < this.bCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            #endregion


            #region read property astPrizePool
            // Overwrites only the first bCount entries. If an earlier read set 5 entries and this
            // one reads a bCount of 2, entries 2 to 4 still hold data from the earlier read.
            for (int i = 0; i < this.bCount; ++i) {
                iRet = this.astPrizePool[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            #endregion


            #region read property stSlotBroadInfo
            iRet = this.stSlotBroadInfo.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion

            return iRet;
        }


        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {

            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }


        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) {
            // disableEndian is applied before any field is read, and each nested load receives
            // this same buffer.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            #region read property bCount
            iRet = srcBuf.readUInt8(ref this.bCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion

            #region read property astPrizePool
            // No range check precedes this loop, and it always loads eight entries. With a bCount
            // of 3 in the buffer, all eight entry slots are still consumed from srcBuf.
            for (int i = 0; i < 8; ++i) {
                iRet = this.astPrizePool[i].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            #endregion

            #region read property stSlotBroadInfo
            iRet = this.stSlotBroadInfo.load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion

            return iRet;
        }


        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {

            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }


        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            #region write visual property bCount
            // bCount is printed as two hex digits, so 3 appears as 0x03. It is checked against
            // eight only after it has been printed.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCount]", "0x{0:x2}", this.bCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            if (8 < this.bCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            #endregion


            #region write visual property astPrizePool
            for (int i = 0; i < this.bCount; ++i) {
                // Entries set to null are skipped without output, so the printed indexes can have
                // gaps.
                if (null == (this.astPrizePool[i])) { continue; }
                // Each header carries the entry index i, and the entry's fields follow one indent
                // level deeper unless indent is negative.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPrizePool]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if (0 > indent) {
                    iRet = this.astPrizePool[i].visualize(ref destBuf, indent, separator);
                } else {
                    iRet = this.astPrizePool[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            #endregion


            #region write visual property stSlotBroadInfo
            // stSlotBroadInfo is always printed last, after its own header, with the same indent
            // rule as the pool entries.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSlotBroadInfo]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            if (0 > indent) {
                iRet = this.stSlotBroadInfo.visualize(ref destBuf, indent, separator);
            } else {
                iRet = this.stSlotBroadInfo.visualize(ref destBuf, indent + 1, separator);
            }
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion

            return iRet;
        }


        /// <summary>
        /// Checks the buffer and delegates. The delegate always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);
            return ret;
        }


        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
            return (TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO);
        }
    }
}
