/*
 * Serializes a record of a three-element byte array and two unsigned 32-bit counters to and from
 * TDR buffers, and renders it as readable text. Each byte[]-based entry point checks its
 * arguments, wraps them in a TdrWriteBuf, TdrReadBuf or TdrVisualBuf, and delegates to the
 * overload that does the field-by-field work. pack, unpack and load handle the fields in one fixed
 * order (szNumber, dwGoldNum, dwPoolGoldNum) and stop at the first non-success code, so that order
 * must stay the same in all three for data to round-trip. Outcomes are reported as
 * TdrError.ErrorType values, not exceptions.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket {
    public class CDoSlot : tsf4g_csharp_interface {
        /// <summary>
        /// The constructor sizes this array at three elements. pack, unpack, load and visualize
        /// each index exactly elements 0 to 2, so any replacement array must hold at least three.
        /// </summary>
        public byte[] szNumber;
        public uint dwGoldNum;
        public uint dwPoolGoldNum;

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public CDoSlot() {
            szNumber = new byte[3];
        }

        /// <summary>
        /// Does no work and always returns TDR_NO_ERROR. The only field that needs allocating,
        /// szNumber, is already created by the constructor.
        /// </summary>
        public TdrError.ErrorType construct() {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            return iRet;
        }

        /// <summary>
        /// Rejects a null or empty buffer, or a size larger than the array, before anything is
        /// written. buffer and usedSize are updated only when the inner pack succeeds; on any error
        /// both keep the values the caller passed in.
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

            // A cutVer of 0, or one above CURRVERSION, is clamped to CURRVERSION. With both
            // constants at 1, a request for version 0 or 7 is packed as version 1. unpack and load
            // apply the same clamp.
            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            #region write property szNumber
            // Each element is written on its own. A failed write returns at once, and the bytes
            // written before it stay in destBuf.
            for (int i = 0; i < 3; ++i) {
                iRet = destBuf.writeUInt8((byte)(this.szNumber[i]));
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            #endregion


            #region write property dwGoldNum
            iRet = destBuf.writeUInt32((UInt32)(this.dwGoldNum));
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion


            #region write property dwPoolGoldNum
            iRet = destBuf.writeUInt32((UInt32)(this.dwPoolGoldNum));
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion

            return iRet;
        }


        /// <summary>
        /// usedSize is taken from the read buffer even when unpack fails. pack, by contrast, leaves
        /// usedSize untouched on failure.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }


        /// <summary>
        /// Reads fields into this instance in the order pack wrote them. On a failure partway
        /// through, fields already read keep their new values and later ones keep their old values.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            #region read property szNumber
            // Reads straight into szNumber's existing elements, so the array is never reallocated
            // here and must already hold three bytes.
            for (int i = 0; i < 3; ++i) {
                iRet = srcBuf.readUInt8(ref this.szNumber[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            #endregion


            #region read property dwGoldNum
            iRet = srcBuf.readUInt32(ref this.dwGoldNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion


            #region read property dwPoolGoldNum
            iRet = srcBuf.readUInt32(ref this.dwPoolGoldNum);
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


        /// <summary>
        /// Reads the same field sequence as unpack. The only difference is that disableEndian is
        /// called on srcBuf before the version check and before any field is read.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) {
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            #region read property szNumber
            for (int i = 0; i < 3; ++i) {
                iRet = srcBuf.readUInt8(ref this.szNumber[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            #endregion

            #region read property dwGoldNum
            iRet = srcBuf.readUInt32(ref this.dwGoldNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion

            #region read property dwPoolGoldNum
            iRet = srcBuf.readUInt32(ref this.dwPoolGoldNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion

            return iRet;
        }


        /// <summary>
        /// Builds a fresh TdrVisualBuf, fills it through the other overload and returns its text.
        /// buffer is assigned even when an error comes back, and then holds whatever was printed
        /// before the failure.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {

            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }


        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            #region write visual property szNumber
            // Prints the array header with its element count of 3. Each byte is then appended as
            // 0x plus two lowercase hex digits, so 10 becomes 0x0a, and a single separator follows
            // the last element.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szNumber]", 3);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            for (int i = 0; i < 3; ++i) {
                iRet = destBuf.sprintf("0x{0:x2}", this.szNumber[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion


            #region write visual property dwGoldNum
            // Both counters are printed in decimal, so a dwGoldNum of 1500 appears as 1500.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwGoldNum]", "{0:d}", this.dwGoldNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion


            #region write visual property dwPoolGoldNum
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwPoolGoldNum]", "{0:d}", this.dwPoolGoldNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            #endregion

            return iRet;
        }


        /// <summary>
        /// Validates the buffer and then delegates. The delegate returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO unconditionally, so sizeInfo is never written.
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
