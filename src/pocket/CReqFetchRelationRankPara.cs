/*
 * Holds one request record (a 64-bit id, five 32-bit integers and three fixed-capacity
 * zero-terminated byte strings) and converts it between objects, binary buffers and text. Encode
 * packs the fields into a 32764-byte scratch buffer and copies them after a 4-byte header of total
 * length and version; Decode strips that header and unpacks the rest. pack and unpack share one
 * layout: the 64-bit id, the five integers in declaration order, then each string as a 4-byte
 * length followed by its bytes and a terminating zero. load reads the same numeric fields but
 * takes the strings without length prefixes, and visualize renders every field as text. Each step
 * returns a TdrError code and stops at the first failure, so any fields already decoded before a
 * failure keep their new values.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Implements the two serialization interfaces by field-by-field code: every method below walks
    /// the fields in the same fixed order, so adding or reordering a field means changing pack,
    /// unpack, load and visualize together.
    /// </summary>
    public class CReqFetchRelationRankPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        /// <summary>
        /// Set to 1 by construct, not 0, so a freshly built instance packs a nonzero id.
        /// </summary>
        public ulong ullUin;
        public int iAccountType;
        public int iClientType;
        public int iRankID;
        public int iStartIndex;
        public int iShowNum;
        /// <summary>
        /// The three string arrays are allocated once in the constructor with capacities 64, 256
        /// and 32; pack rejects content that does not leave room for the terminator, and unpack
        /// rejects a length prefix larger than the array.
        /// </summary>
        public byte[] szOpenId;
        public byte[] szOpenKey;
        public byte[] szSKey;
        /// <summary>
        /// Versions bound the cutVer argument: pack, unpack and load clamp cutVer to CURRVERSION
        /// and fail below BASEVERSION; with both at 1 every cutVer becomes 1, so that failure
        /// cannot occur with these values.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Arrays are created before construct runs, because construct resets only the numeric
        /// fields and leaves string contents alone.
        /// </summary>
        public CReqFetchRelationRankPara()
        {
            szOpenId = new byte[64];
            szOpenKey = new byte[256];
            szSKey = new byte[32];
            construct();
        }
        /// <summary>
        /// Calling construct again on a used instance resets the numbers, with ullUin back to 1,
        /// but leaves the previous bytes in the three string arrays.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.ullUin = 1;
            this.iAccountType = 0;
            this.iClientType = 0;
            this.iRankID = 0;
            this.iStartIndex = 0;
            this.iShowNum = 0;
            return iRet;
        }
        /// <summary>
        /// The caller's buffer must already hold at least body size plus 4 bytes; Encode writes by
        /// index and does not grow or check it, so a shorter array throws IndexOutOfRangeException.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int iUsedSize = 0;
            // The body is packed into a local scratch array first, because the 4-byte header must
            // come before it and its length is known only after packing; cutVer 0 here means the
            // current version.
            byte[] dataBuffer = new byte[32764];
            TdrError.ErrorType iRet = this.pack(ref dataBuffer, 32764, ref iUsedSize, 0);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // The header's length counts itself: a 100-byte body gives usedSize 104, written
                // as bytes 0x00 0x68.
                usedSize = iUsedSize + 4;
                Int16 len = (Int16)usedSize;
                // HostToNetworkOrder puts the value in big-endian order, so GetBytes yields the
                // high byte first whatever the machine's own byte order.
                len = IPAddress.HostToNetworkOrder(len);
                byte[] lenB = BitConverter.GetBytes(len);
                buffer[0] = lenB[0];
                buffer[1] = lenB[1];

                // The second header field is the current version, so version 1 becomes bytes 0x00
                // 0x01 at offsets 2 and 3.
                Int16 VERSION = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] versionB = BitConverter.GetBytes(VERSION);
                buffer[2] = versionB[0];
                buffer[3] = versionB[1];

                for (int i = 4; i < usedSize; i++)
                {
                    buffer[i] = dataBuffer[i - 4];
                }
            }
            else
            {
                // On failure nothing is copied and usedSize reports 0, so callers can test
                // usedSize as well as the error code.
                usedSize = 0;
            }
            return iRet;
        }
        /// <summary>
        /// The 4-byte header is skipped without reading it; size is the whole message including the
        /// header, and only the bytes from offset 4 up to size reach unpack.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // The copy is size bytes long, but only its first size - 4 bytes are filled and passed
            // on to unpack.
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
        /// Array-based wrapper over pack(ref TdrWriteBuf): size may not exceed the array's length,
        /// and an empty or null array is rejected before any writing.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            else
            {
                TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
                TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
                if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
                {
                    // buffer and usedSize are updated only on success; on an error usedSize keeps
                    // the caller's old value.
                    buffer = destBuf.getBeginPtr();
                    usedSize = destBuf.getUsedSize();
                }
                return iRet;
            }
        }
        /// <summary>
        /// Writes the fields in wire order and returns the first non-success code from the buffer;
        /// bytes already written stay in destBuf when a later write fails.
        /// </summary>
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
            iRet = destBuf.writeUInt64(this.ullUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iAccountType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iClientType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iRankID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iStartIndex);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iShowNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                // Each string block saves the offset of a 4-byte length slot, reserves it, writes
                // the string and its terminator, then goes back to fill the slot with the number
                // of bytes written after it.
                int iPackstrSize;
                int iPackstrSizeUsedSize;
                int iPackstrSizeOfUsedSize;
                iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szOpenId);
                // The terminator must fit in the 64-byte field, so at most 63 characters are
                // allowed; exactly 64 non-zero bytes fail here.
                if (iPackstrSize >= 64)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szOpenId, iPackstrSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The terminator is written explicitly because writeCString is given only the
                // character count from cstrlen.
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The stored length includes the terminator: for "abc" this is 3 characters plus 1
                // zero byte, so the slot holds 4 and the block takes 8 bytes in all.
                iPackstrSize = destBuf.getUsedSize() - iPackstrSizeOfUsedSize;
                iRet = destBuf.writeUInt32((UInt32)iPackstrSize, iPackstrSizeUsedSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrSize;
                int iPackstrSizeUsedSize;
                int iPackstrSizeOfUsedSize;
                iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szOpenKey);
                // Same block as for szOpenId, with a 256-byte limit, so at most 255 characters.
                if (iPackstrSize >= 256)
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
                int iPackstrSizeUsedSize;
                int iPackstrSizeOfUsedSize;
                iPackstrSizeUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iPackstrSizeOfUsedSize = destBuf.getUsedSize();
                iPackstrSize = TdrTypeUtil.cstrlen(this.szSKey);
                // Same block again with a 32-byte limit, so at most 31 characters.
                if (iPackstrSize >= 32)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(this.szSKey, iPackstrSize);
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
        /// <summary>
        /// Unlike pack, usedSize is set even when unpacking fails, so it then shows how far reading
        /// got before the error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            else
            {
                TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
                TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
                usedSize = (int)srcBuf.getUsedSize();
                return iRet;
            }
        }
        /// <summary>
        /// Reads the fields in the same order pack writes them and overwrites this instance in
        /// place; it stops at the first error, leaving fields read before it already changed.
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
            iRet = srcBuf.readInt32(ref this.iAccountType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iClientType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iRankID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iStartIndex);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iShowNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                UInt32 iUnpackStrLen = 0;
                int iPackstrMaxSize;
                int iActSize;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The length prefix is checked against the bytes left before reading, then against
                // the array capacity, then against zero, so no read can run past the input or the
                // array.
                if ((long)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                // The limit is the array's own length, so a prefix equal to the capacity (64 here)
                // is accepted, which matches 63 characters plus the terminator from pack.
                iPackstrMaxSize = szOpenId.GetLength(0);
                if ((int)iUnpackStrLen > iPackstrMaxSize)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref szOpenId, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The last byte covered by the length must be the terminator; for prefix 4 that is
                // the byte at index 3.
                if (szOpenId[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                // Rejects a zero byte inside the string: bytes 'a', 0, 'c', 0 with prefix 4 give
                // cstrlen 1, so 2 does not equal 4 and the read fails.
                iActSize = (TdrTypeUtil.cstrlen(szOpenId) + 1);
                if (iUnpackStrLen != iActSize)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                UInt32 iUnpackStrLen = 0;
                int iPackstrMaxSize;
                int iActSize;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // Same checks for szOpenKey, with the array's 256 bytes as the limit.
                if ((long)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                iPackstrMaxSize = szOpenKey.GetLength(0);
                if ((int)iUnpackStrLen > iPackstrMaxSize)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref szOpenKey, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (szOpenKey[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                iActSize = (TdrTypeUtil.cstrlen(szOpenKey) + 1);
                if (iUnpackStrLen != iActSize)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                UInt32 iUnpackStrLen = 0;
                int iPackstrMaxSize;
                int iActSize;
                iRet = srcBuf.readUInt32(ref iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // Same checks for szSKey, with the array's 32 bytes as the limit.
                if ((long)iUnpackStrLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                iPackstrMaxSize = szSKey.GetLength(0);
                if ((int)iUnpackStrLen > iPackstrMaxSize)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (iUnpackStrLen < 1)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref szSKey, (int)iUnpackStrLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (szSKey[iUnpackStrLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                iActSize = (TdrTypeUtil.cstrlen(szSKey) + 1);
                if (iUnpackStrLen != iActSize)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Array-based wrapper over load(ref TdrReadBuf); like unpack, it sets usedSize whether or
        /// not loading succeeds.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            else
            {
                TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
                TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
                usedSize = srcBuf.getUsedSize();
                return iRet;
            }
        }
        /// <summary>
        /// A separate reading path from unpack: it calls disableEndian on the read buffer before
        /// any read, then takes the numeric fields in the same order.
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
            iRet = srcBuf.readUInt64(ref this.ullUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iAccountType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iClientType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iRankID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iStartIndex);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iShowNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                // Strings here have no length prefix: readCString is given the field's full
                // capacity (64, 256 and 32 in turn), and none of unpack's length or terminator
                // checks are made.
                int iPackstrMaxSize;
                iPackstrMaxSize = 64;
                iRet = srcBuf.readCString(ref szOpenId, iPackstrMaxSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrMaxSize;
                iPackstrMaxSize = 256;
                iRet = srcBuf.readCString(ref szOpenKey, iPackstrMaxSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int iPackstrMaxSize;
                iPackstrMaxSize = 32;
                iRet = srcBuf.readCString(ref szSKey, iPackstrMaxSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Builds text into a fresh TdrVisualBuf and hands it back even on error, so a failure
        /// yields the text of the fields printed before it.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        /// <summary>
        /// Prints the fields in declaration order, one printVariable or printString call each, with
        /// the same indent and separator throughout and decimal format for the numbers.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", this.ullUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAccountType]", "{0:d}", this.iAccountType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iClientType]", "{0:d}", this.iClientType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", this.iRankID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStartIndex]", "{0:d}", this.iStartIndex);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iShowNum]", "{0:d}", this.iShowNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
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
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szSKey]", this.szSKey);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Checks only the array's length against size before wrapping it; the result comes from
        /// the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            else
            {
                TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
                TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
                return iRet;
            }
        }

        /// <summary>
        /// No size field is declared for this record, so this always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
} //namespace Pocket
