/*
 * Holds a choice between two payloads, a CSlotInfo or a CDoSlot, and packs, unpacks, loads or
 * prints whichever one a caller-supplied selector names: 0 picks stSlotInfo and 1 picks stDoSlot.
 * The selector itself is never written to or read from the buffer, so the reading side must be
 * given the same selector the writer used. Any other selector value makes every method do nothing
 * and return TDR_NO_ERROR. construct, unpack and load create the chosen member on demand, while
 * pack and visualize need it to exist already and return TDR_ERR_ARG_IS_NULL if it does not.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket {
    /// <summary>
    /// Unlike CDoSlot and CSlotInfo, this class does not implement tsf4g_csharp_interface, and
    /// every operation takes a selector argument.
    /// </summary>
    public class CSlotData {
        public CSlotInfo stSlotInfo;
        public CDoSlot stDoSlot;

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Both members start null. Only a member that a later construct, unpack or load selects
        /// gets allocated; the other can stay null for the object's whole lifetime.
        /// </summary>
        public CSlotData() {
            stSlotInfo = null;
            stDoSlot = null;
        }


        /// <summary>
        /// Allocates the selected member if it is missing, then runs its construct. An existing
        /// member is reused, not replaced. For a selector of 2, neither branch runs and
        /// TDR_NO_ERROR is returned.
        /// </summary>
        public TdrError.ErrorType construct(Int64 selector) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == selector) {
                if (null == this.stSlotInfo) {
                    this.stSlotInfo = new CSlotInfo();
                }
                iRet = this.stSlotInfo.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else if (1 == selector) {
                if (null == this.stDoSlot) {
                    this.stDoSlot = new CDoSlot();
                }
                iRet = this.stDoSlot.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }

            return iRet;
        }


        /// <summary>
        /// Validates size against the buffer length, runs the selector-based pack, and copies back
        /// buffer and usedSize only on success.
        /// </summary>
        public TdrError.ErrorType pack(
              Int64 selector
              , ref byte[] buffer
              , int size
              , ref int usedSize
              , uint cutVer
           ) {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = this.pack(selector, ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == ret) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;

        }

        public TdrError.ErrorType pack(
              Int64 selector
              , ref TdrWriteBuf destBuf
              , uint cutVer
          ) {
            // The version is normalized before the selector is looked at. A cutVer of 0 therefore
            // becomes 1 and is passed on to the chosen member's pack.
            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Only the selected member is written. Selector 1, for example, writes just stDoSlot's
            // fields, with no tag saying which member follows.
            if (0 == selector) {
                if (null == this.stSlotInfo) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = this.stSlotInfo.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else if (1 == selector) {
                if (null == this.stDoSlot) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = this.stDoSlot.pack(ref destBuf, cutVer);

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(
              Int64 selector
              , ref byte[] buffer
              , int size
              , ref int usedSize
              , uint cutVer
          ) {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.unpack(selector, ref srcBuf, cutVer);

            // usedSize is set from the read buffer whether or not the inner unpack succeeded.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        public TdrError.ErrorType unpack(
              Int64 selector
              , ref TdrReadBuf srcBuf
              , uint cutVer
          ) {
            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // An existing member is reused rather than replaced, so after a failed read it can
            // hold a mix of new and old field values.
            if (0 == selector) {
                if (null == this.stSlotInfo) {
                    stSlotInfo = new CSlotInfo();
                }
                iRet = this.stSlotInfo.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else if (1 == selector) {
                if (null == this.stDoSlot) {
                    stDoSlot = new CDoSlot();
                }
                iRet = this.stDoSlot.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Performs the same argument checks as the unpack wrapper and differs only in routing to
        /// load.
        /// </summary>
        public TdrError.ErrorType load(
              Int64 selector
              , ref byte[] buffer
              , int size
              , ref int usedSize
              , uint cutVer
          ) {

            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.load(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }


        public TdrError.ErrorType load(
              Int64 selector
              , ref TdrReadBuf srcBuf
              , uint cutVer
          ) {
            // Called before the version check, so it runs even when TDR_ERR_CUTVER_TOO_SMALL is
            // returned. The chosen member's own load calls it again on the same buffer.
            srcBuf.disableEndian();

            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == selector) {
                if (null == this.stSlotInfo) {
                    stSlotInfo = new CSlotInfo();
                }
                iRet = this.stSlotInfo.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else if (1 == selector) {
                if (null == this.stDoSlot) {
                    stDoSlot = new CDoSlot();
                }
                iRet = this.stDoSlot.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }

            return iRet;
        }


        /// <summary>
        /// Private wrapper that prints into a new TdrVisualBuf and returns its text, even if
        /// printing failed partway through.
        /// </summary>
        private TdrError.ErrorType visualize(
              Int64 selector
              , ref string buffer
              , int indent
              , char separator
           ) {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = this.visualize(selector, ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }


        public TdrError.ErrorType visualize(
              Int64 selector
              , ref TdrVisualBuf destBuf
              , int indent
              , char separator
        ) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == selector) {
                if (null == this.stSlotInfo) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                // Prints a header line for the selected member, then the member's own fields.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSlotInfo]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                // A negative indent is passed through unchanged. Otherwise nested fields go one
                // level deeper, so an indent of 2 prints stSlotInfo's fields at 3.
                if (0 > indent) {
                    iRet = this.stSlotInfo.visualize(ref destBuf, indent, separator);
                } else {
                    iRet = this.stSlotInfo.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else if (1 == selector) {
                if (null == this.stDoSlot) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDoSlot]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if (0 > indent) {
                    iRet = this.stDoSlot.visualize(ref destBuf, indent, separator);
                } else {
                    iRet = this.stDoSlot.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }

            return iRet;
        }
    }
}
