using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Nine strings, packed in declaration order. Each one is a 4-byte length prefix, then its
    /// bytes, then a terminating zero. With every field empty the packed record is 9 × 5 = 45
    /// bytes. load instead reads each field at its full array width.
    /// </summary>
    public class ClientPayInfo : tsf4g_csharp_interface
    {
        public byte[] szOpenId;
        public byte[] szOpenKey;
        public byte[] szSessionId;
        public byte[] szSessionType;
        public byte[] szPf;
        public byte[] szPfKey;
        public byte[] szZoneId;
        public byte[] szAccountType;
        public byte[] szAccessToken;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public ClientPayInfo()
        {
            // Each array length is that field's limit. pack accepts up to length - 1 bytes, and
            // unpack accepts a prefix up to the length.
            this.szOpenId = new byte[PocketMacros.POCKET_MAX_OPENID_LEN];
            // szOpenKey and szAccessToken share POCKET_MAX_TOKEN_LEN, so changing that limit
            // changes both fields and their load offsets.
            this.szOpenKey = new byte[PocketMacros.POCKET_MAX_TOKEN_LEN];
            this.szSessionId = new byte[PocketMacros.POCKET_MAX_CPAY_SESSION_ID_LEN];
            this.szSessionType = new byte[PocketMacros.POCKET_MAX_CPAY_SESSION_TYPE_LEN];
            this.szPf = new byte[PocketMacros.POCKET_MAX_CPAY_PF_LEN];
            this.szPfKey = new byte[PocketMacros.POCKET_MAX_CPAY_PF_KEY_LEN];
            this.szZoneId = new byte[PocketMacros.POCKET_MAX_CPAY_ZONE_ID_LEN];
            this.szAccountType = new byte[PocketMacros.POCKET_MAX_CPAY_ACCOUT_TYPE_LEN];
            this.szAccessToken = new byte[PocketMacros.POCKET_MAX_TOKEN_LEN];
            this.construct();
        }
        /// <summary>
        /// Zeroes all nine arrays, so every string reads as empty. It always returns TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            Array.Clear(this.szOpenId, 0, this.szOpenId.Length);
            Array.Clear(this.szOpenKey, 0, this.szOpenKey.Length);
            Array.Clear(this.szSessionId, 0, this.szSessionId.Length);
            Array.Clear(this.szSessionType, 0, this.szSessionType.Length);
            Array.Clear(this.szPf, 0, this.szPf.Length);
            Array.Clear(this.szPfKey, 0, this.szPfKey.Length);
            Array.Clear(this.szZoneId, 0, this.szZoneId.Length);
            Array.Clear(this.szAccountType, 0, this.szAccountType.Length);
            Array.Clear(this.szAccessToken, 0, this.szAccessToken.Length);
            return iRet;
        }
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // A null or empty array, or a size larger than the array, is rejected before any
            // write.
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // buffer and usedSize change only on success. On error nothing is handed back.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or one above CURRVERSION, means the current version. Both versions
            // are 1, so only one layout exists.
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            {
                int iPackstrSize;
                int iPackstrSizeUsedSize = destBuf.getUsedSize();
                // Four bytes are reserved for the prefix. Its value is known only after the string
                // and terminator are written, and it is back-filled at iPackstrSizeUsedSize.
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szOpenId);
                // szOpenId must be shorter than POCKET_MAX_OPENID_LEN so that its terminator fits.
                // unpack checks the same limit against the array length.
                if (iPackstrSize >= PocketMacros.POCKET_MAX_OPENID_LEN)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szOpenId, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The terminator is written and counted, so an empty string still packs as prefix
                // 1 plus one zero byte.
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The prefix covers string bytes plus the terminator. An openid of 10 bytes gives
                // 11, so the field takes 15 bytes.
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                iRet = destBuf.writeUInt32((UInt32)iPackstrSize, iPackstrSizeUsedSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrSize;
                int iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szOpenKey);
                // Bound by POCKET_MAX_TOKEN_LEN, the same limit szAccessToken uses below.
                if (iPackstrSize >= PocketMacros.POCKET_MAX_TOKEN_LEN)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szOpenKey, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                iRet = destBuf.writeUInt32((UInt32)iPackstrSize, iPackstrSizeUsedSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrSize;
                int iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szSessionId);
                // Session id is bound by POCKET_MAX_CPAY_SESSION_ID_LEN, with one byte kept for
                // the terminator.
                if (iPackstrSize >= PocketMacros.POCKET_MAX_CPAY_SESSION_ID_LEN)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szSessionId, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                iRet = destBuf.writeUInt32((UInt32)iPackstrSize, iPackstrSizeUsedSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrSize;
                int iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szSessionType);
                // Session type is bound by POCKET_MAX_CPAY_SESSION_TYPE_LEN, with one byte kept
                // for the terminator.
                if (iPackstrSize >= PocketMacros.POCKET_MAX_CPAY_SESSION_TYPE_LEN)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szSessionType, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                iRet = destBuf.writeUInt32((UInt32)iPackstrSize, iPackstrSizeUsedSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrSize;
                int iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szPf);
                // szPf is bound by POCKET_MAX_CPAY_PF_LEN, with one byte kept for the terminator.
                if (iPackstrSize >= PocketMacros.POCKET_MAX_CPAY_PF_LEN)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szPf, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                iRet = destBuf.writeUInt32((UInt32)iPackstrSize, iPackstrSizeUsedSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrSize;
                int iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szPfKey);
                // szPfKey is bound by POCKET_MAX_CPAY_PF_KEY_LEN, with one byte kept for the
                // terminator.
                if (iPackstrSize >= PocketMacros.POCKET_MAX_CPAY_PF_KEY_LEN)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szPfKey, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                iRet = destBuf.writeUInt32((UInt32)iPackstrSize, iPackstrSizeUsedSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrSize;
                int iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szZoneId);
                // szZoneId is bound by POCKET_MAX_CPAY_ZONE_ID_LEN, with one byte kept for the
                // terminator.
                if (iPackstrSize >= PocketMacros.POCKET_MAX_CPAY_ZONE_ID_LEN)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szZoneId, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                iRet = destBuf.writeUInt32((UInt32)iPackstrSize, iPackstrSizeUsedSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrSize;
                int iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szAccountType);
                // szAccountType is bound by POCKET_MAX_CPAY_ACCOUT_TYPE_LEN, with one byte kept
                // for the terminator.
                if (iPackstrSize >= PocketMacros.POCKET_MAX_CPAY_ACCOUT_TYPE_LEN)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szAccountType, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                iRet = destBuf.writeUInt32((UInt32)iPackstrSize, iPackstrSizeUsedSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrSize;
                int iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szAccessToken);
                // szAccessToken is the last field, and its prefix is back-filled like the others.
                if (iPackstrSize >= PocketMacros.POCKET_MAX_TOKEN_LEN)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szAccessToken, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                iRet = destBuf.writeUInt32((UInt32)iPackstrSize, iPackstrSizeUsedSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            // An error in any field stops packing there. Earlier fields are already in destBuf,
            // but the byte[] overload does not return them.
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
            // usedSize is set even on failure and marks where reading stopped. Fields read before
            // the failing one keep their new values.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Same version rule as pack: 0 or too high means CURRVERSION.
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            {
                UInt32 iUnpackStrLen = 0;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The prefix must fit in the remaining input and in the array, and must be at
                // least 1. All three checks run before any string byte is read.
                if ((int)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                if ((int)iUnpackStrLen > this.szOpenId.GetLength(0))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szOpenId, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The last byte read must be the terminator.
                if (this.szOpenId[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                // The first zero must be that terminator. A string with an embedded zero does not
                // match its prefix and is rejected.
                if (iUnpackStrLen != (TdrTypeUtil.cstrlen(this.szOpenId) + 1))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                UInt32 iUnpackStrLen = 0;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if ((int)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                // Same checks for szOpenKey, bounded by its array length POCKET_MAX_TOKEN_LEN.
                if ((int)iUnpackStrLen > this.szOpenKey.GetLength(0))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szOpenKey, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (this.szOpenKey[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                if (iUnpackStrLen != (TdrTypeUtil.cstrlen(this.szOpenKey) + 1))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                UInt32 iUnpackStrLen = 0;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if ((int)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                // Same checks for szSessionId, bounded by its own array length.
                if ((int)iUnpackStrLen > this.szSessionId.GetLength(0))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szSessionId, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (this.szSessionId[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                if (iUnpackStrLen != (TdrTypeUtil.cstrlen(this.szSessionId) + 1))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                UInt32 iUnpackStrLen = 0;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if ((int)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                // Same checks for szSessionType, bounded by its own array length.
                if ((int)iUnpackStrLen > this.szSessionType.GetLength(0))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szSessionType, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (this.szSessionType[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                if (iUnpackStrLen != (TdrTypeUtil.cstrlen(this.szSessionType) + 1))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                UInt32 iUnpackStrLen = 0;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if ((int)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                // Same checks for szPf, bounded by its own array length.
                if ((int)iUnpackStrLen > this.szPf.GetLength(0))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szPf, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (this.szPf[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                if (iUnpackStrLen != (TdrTypeUtil.cstrlen(this.szPf) + 1))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                UInt32 iUnpackStrLen = 0;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if ((int)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                // Same checks for szPfKey, bounded by its own array length.
                if ((int)iUnpackStrLen > this.szPfKey.GetLength(0))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szPfKey, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (this.szPfKey[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                if (iUnpackStrLen != (TdrTypeUtil.cstrlen(this.szPfKey) + 1))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                UInt32 iUnpackStrLen = 0;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if ((int)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                // Same checks for szZoneId, bounded by its own array length.
                if ((int)iUnpackStrLen > this.szZoneId.GetLength(0))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szZoneId, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (this.szZoneId[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                if (iUnpackStrLen != (TdrTypeUtil.cstrlen(this.szZoneId) + 1))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                UInt32 iUnpackStrLen = 0;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if ((int)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                // Same checks for szAccountType, bounded by its own array length.
                if ((int)iUnpackStrLen > this.szAccountType.GetLength(0))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szAccountType, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (this.szAccountType[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                if (iUnpackStrLen != (TdrTypeUtil.cstrlen(this.szAccountType) + 1))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                UInt32 iUnpackStrLen = 0;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if ((int)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                // Same checks for szAccessToken, bounded by POCKET_MAX_TOKEN_LEN.
                if ((int)iUnpackStrLen > this.szAccessToken.GetLength(0))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szAccessToken, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (this.szAccessToken[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                if (iUnpackStrLen != (TdrTypeUtil.cstrlen(this.szAccessToken) + 1))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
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
            // load uses the fixed layout with no length prefixes. disableEndian runs before the
            // version check, so srcBuf is changed even if load fails.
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
            {
                // Each field takes its full array width, so the offsets are sums of the limits.
                // szOpenKey starts at POCKET_MAX_OPENID_LEN, and szSessionId starts at
                // POCKET_MAX_OPENID_LEN + POCKET_MAX_TOKEN_LEN.
                iRet = srcBuf.readCString(ref this.szOpenId, PocketMacros.POCKET_MAX_OPENID_LEN);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                iRet = srcBuf.readCString(ref this.szOpenKey, PocketMacros.POCKET_MAX_TOKEN_LEN);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                iRet = srcBuf.readCString(ref this.szSessionId, PocketMacros.POCKET_MAX_CPAY_SESSION_ID_LEN);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                iRet = srcBuf.readCString(ref this.szSessionType, PocketMacros.POCKET_MAX_CPAY_SESSION_TYPE_LEN);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                iRet = srcBuf.readCString(ref this.szPf, PocketMacros.POCKET_MAX_CPAY_PF_LEN);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                iRet = srcBuf.readCString(ref this.szPfKey, PocketMacros.POCKET_MAX_CPAY_PF_KEY_LEN);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                iRet = srcBuf.readCString(ref this.szZoneId, PocketMacros.POCKET_MAX_CPAY_ZONE_ID_LEN);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                iRet = srcBuf.readCString(ref this.szAccountType, PocketMacros.POCKET_MAX_CPAY_ACCOUT_TYPE_LEN);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                // The last field ends at the sum of all nine array lengths, which is the total
                // load size.
                iRet = srcBuf.readCString(ref this.szAccessToken, PocketMacros.POCKET_MAX_TOKEN_LEN);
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
            // buffer receives the text produced so far, even when a print fails.
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Fields are printed in byte order, and printing stops at the first failing call.
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenId]", this.szOpenId);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenKey]", this.szOpenKey);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szSessionId]", this.szSessionId);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szSessionType]", this.szSessionType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPf]", this.szPf);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPfKey]", this.szPfKey);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szZoneId]", this.szZoneId);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szAccountType]", this.szAccountType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szAccessToken]", this.szAccessToken);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // After this check passes, the result is always TDR_ERR_HAVE_NOT_SET_SIZEINFO.
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // This type never reports size info, and sizeInfo is left untouched.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
