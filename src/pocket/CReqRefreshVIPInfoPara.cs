using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Request holding ullUin plus two NUL-terminated byte strings in fixed-capacity arrays. unpack
    /// reads what pack writes. load reads a different fixed-width layout, so the two paths are not
    /// interchangeable.
    /// </summary>
    public class CReqRefreshVIPInfoPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public ulong ullUin;
        public byte[] szOpendID;
        public byte[] szOpenKey;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public CReqRefreshVIPInfoPara()
        {
            // Each array is sized to its macro maximum. pack needs the string plus its terminator
            // to fit, and unpack rejects a length prefix larger than the array.
            this.szOpendID = new byte[PocketMacros.POCKET_MAX_OPENID_LEN];
            this.szOpenKey = new byte[PocketMacros.POCKET_MAX_TOKEN_LEN];
            this.construct();
        }
        /// <summary>
        /// Zeroes the contents in place and keeps array capacity, so the limits checked by pack and
        /// unpack still hold after a reset.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.ullUin = 0;
            Array.Clear(this.szOpendID, 0, this.szOpendID.Length);
            Array.Clear(this.szOpenKey, 0, this.szOpenKey.Length);
            return iRet;
        }
        /// <summary>
        /// The caller's buffer is written in place and must already hold usedSize bytes. On failure
        /// usedSize is 0 and buffer is left untouched.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int iUsedSize = 0;
            // The packed body must fit in 32764 bytes, so with the 4-byte head the frame is at
            // most 32768 bytes.
            byte[] dataBuffer = new byte[32764];
            TdrError.ErrorType iRet = this.pack(ref dataBuffer, 32764, ref iUsedSize, 0);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // 4-byte head: total length (head included), then CURRVERSION, both 16-bit network order.
                usedSize = iUsedSize + 4;
                Int16 len = IPAddress.HostToNetworkOrder((Int16)usedSize);
                byte[] lenB = BitConverter.GetBytes(len);
                buffer[0] = lenB[0];
                buffer[1] = lenB[1];
                Int16 VERSION = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] versionB = BitConverter.GetBytes(VERSION);
                buffer[2] = versionB[0];
                buffer[3] = versionB[1];
                // The body starts right after the head, and exactly iUsedSize bytes are copied.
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
        /// size is the full frame length including the 4-byte head. The head is skipped without
        /// checking its length or version fields.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            byte[] dataBuffer = new byte[size];
            for (int i = 4; i < size; i++)
            {
                dataBuffer[i - 4] = buffer[i];
            }
            int iUsedSize = 0;
            // iUsedSize is discarded, so bytes left over after the last field are ignored rather
            // than reported.
            TdrError.ErrorType iRet = this.unpack(ref dataBuffer, (int)(size - 4), ref iUsedSize, 0);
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
                // buffer and usedSize are only updated when packing succeeds.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or one newer than CURRVERSION, means the current version. With both
            // versions at 1, the value is always 1 past this point.
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // This field order is the wire order, and unpack must read in the same order: ullUin,
            // szOpendID, szOpenKey.
            iRet = destBuf.writeUInt64(this.ullUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                int iPackstrSize;
                // The 4-byte length prefix is reserved now and back-filled after the string is
                // written, since the size is only known then.
                int iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szOpendID);
                // The string plus its terminator must fit the array, so the longest accepted
                // string is POCKET_MAX_OPENID_LEN - 1 bytes.
                if (iPackstrSize >= PocketMacros.POCKET_MAX_OPENID_LEN)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szOpendID, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The prefix counts the trailing 0. For example, "abc" goes out as prefix 4
                // followed by a, b, c, 0, which is 8 bytes in all.
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                // Writes at the reserved offset, not at the current end of the buffer.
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
                // Same layout as szOpendID, bounded by POCKET_MAX_TOKEN_LEN.
                iPackstrSize = TdrTypeUtil.cstrlen(this.szOpenKey);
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
            // usedSize is set even when unpack fails, and shows how far reading got.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Fields are overwritten as they are read, so an error partway leaves the earlier fields
        /// already replaced.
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
            iRet = srcBuf.readUInt64(ref this.ullUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                UInt32 iUnpackStrLen = 0;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // Because the prefix includes the terminator, it must be between 1 and the array
                // capacity and must not exceed the bytes left.
                if ((int)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                if ((int)iUnpackStrLen > this.szOpendID.GetLength(0))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szOpendID, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The last counted byte must be the terminator.
                if (this.szOpendID[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                // Rejects an embedded 0. For example, prefix 4 with bytes a, 0, b, 0 gives cstrlen
                // 1, and 1 + 1 = 2 is not 4.
                if (iUnpackStrLen != (TdrTypeUtil.cstrlen(this.szOpendID) + 1))
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                // Same checks as szOpendID, measured against szOpenKey's capacity.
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
            // Byte-order handling is turned off on srcBuf before any read, and it stays off after
            // this returns.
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
            iRet = srcBuf.readUInt64(ref this.ullUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                // Reads a fixed block of POCKET_MAX_OPENID_LEN bytes with no length prefix, unlike
                // unpack.
                iRet = srcBuf.readCString(ref this.szOpendID, PocketMacros.POCKET_MAX_OPENID_LEN);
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
            return iRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            // buffer receives whatever text was produced, even if visualize stopped on an error.
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", this.ullUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpendID]", this.szOpendID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenKey]", this.szOpenKey);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// No size field is defined for this type, so the inner overload always reports
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO. This overload can only return the buffer-parameter error
        /// first.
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
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
