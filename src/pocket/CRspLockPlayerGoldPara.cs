/*
 * Serializes a response holding a result code, nested player-info and profile records, a platform
 * id, and two zero-terminated byte strings, szOpenId and szAccessToken. Encode and Decode add and
 * remove the same 4-byte size-and-version header as the request type. pack, unpack and load handle
 * the fields in one fixed order that every side must share. In pack and unpack, each string
 * travels as a 4-byte length that counts its terminating zero, followed by the bytes, and unpack
 * checks that length against the remaining input, the array capacity and the actual terminator.
 * load reads no length prefix and passes the full array capacities to readCString.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CRspLockPlayerGoldPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        /// <summary>
        /// Sizes of the szOpenId and szAccessToken arrays. A string's content must be shorter than
        /// its array so that the zero byte still fits.
        /// </summary>
        private const int OpenIdCapacity = 64;
        private const int AccessTokenCapacity = 256;
        /// <summary>
        /// Capacity of the scratch array that Encode packs the body into.
        /// </summary>
        private const int PacketBodyCapacity = 32764;
        private const int HeaderSize = 4;

        public int iResult;
        public CPocketPlayerInfoForIntSvr stPlayerInfo;
        public CPocketPlayerProfileInfo stProfileInfo;
        public short nPlatID;
        /// <summary>
        /// Each string's content ends at its first zero byte, which is where TdrTypeUtil.cstrlen
        /// stops counting.
        /// </summary>
        public byte[] szOpenId;
        public byte[] szAccessToken;

        public static readonly uint BASEVERSION = 1u;
        public static readonly uint CURRVERSION = 1u;

        /// <summary>
        /// Allocates the nested records and the fixed-size string arrays before construct, which
        /// calls into the nested records.
        /// </summary>
        public CRspLockPlayerGoldPara()
        {
            stPlayerInfo = new CPocketPlayerInfoForIntSvr();
            stProfileInfo = new CPocketPlayerProfileInfo();
            szOpenId = new byte[OpenIdCapacity];
            szAccessToken = new byte[AccessTokenCapacity];
            construct();
        }

        /// <summary>
        /// Stops at the first nested failure, so a failing construct leaves nPlatID as it was. The
        /// two string arrays are not touched here.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            // Starts at -1.
            iResult = -1;

            TdrError.ErrorType ret = stPlayerInfo.construct();
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stProfileInfo.construct();
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            nPlatID = 0;
            return ret;
        }

        /// <summary>
        /// Uses the same framing as the request type. If pack fails, usedSize is 0 and buffer is
        /// not written.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int packedSize = 0;
            byte[] body = new byte[PacketBodyCapacity];
            TdrError.ErrorType ret = pack(ref body, PacketBodyCapacity, ref packedSize, 0u);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                usedSize = 0;
                return ret;
            }

            usedSize = packedSize + HeaderSize;

            byte[] sizeBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)usedSize));
            byte[] versionBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)CURRVERSION));
            buffer[0] = sizeBytes[0];
            buffer[1] = sizeBytes[1];
            buffer[2] = versionBytes[0];
            buffer[3] = versionBytes[1];

            Array.Copy(body, 0, buffer, HeaderSize, packedSize);
            return ret;
        }

        /// <summary>
        /// Skips the 4 header bytes without reading them and unpacks the remaining size-4 bytes.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            byte[] body = new byte[size];
            for (int index = HeaderSize; index < size; index++)
            {
                body[index - HeaderSize] = buffer[index];
            }

            int readSize = 0;
            return unpack(ref body, size - HeaderSize, ref readSize, 0u);
        }

        /// <summary>
        /// Refuses a null or empty array, or a size larger than the array. On success it reports
        /// the bytes written through usedSize.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf writeBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(ref writeBuf, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = writeBuf.getBeginPtr();
                usedSize = writeBuf.getUsedSize();
            }
            return ret;
        }

        /// <summary>
        /// Writes iResult, stPlayerInfo, stProfileInfo and nPlatID, then the two strings, and
        /// returns at the first error. unpack reads the fields back in exactly this order.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            if (cutVer == 0u || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType ret = destBuf.writeInt32(iResult);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stPlayerInfo.pack(ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stProfileInfo.pack(ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt16(nPlatID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // open id: length prefix reserved first, filled in after the string is written
            int openIdLenPos = destBuf.getUsedSize();
            // Four bytes are set aside at openIdLenPos, and the position after them marks where
            // the string begins.
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int openIdStart = destBuf.getUsedSize();
            // cstrlen counts bytes up to the first zero. A count of 64 or more leaves no room for
            // the terminator and is refused. Example: 10 content bytes pass.
            int openIdLen = TdrTypeUtil.cstrlen(szOpenId);
            if (openIdLen >= OpenIdCapacity)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(szOpenId, openIdLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The terminator is written explicitly, so the stored length includes it.
            ret = destBuf.writeUInt8((byte)0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Bytes written since the reserved slot, content plus the zero: 11 for a 10-byte id.
            // unpack requires this to equal cstrlen+1.
            int openIdWritten = destBuf.getUsedSize() - openIdStart;
            // The overload that takes a position fills the slot reserved earlier.
            ret = destBuf.writeUInt32((uint)openIdWritten, openIdLenPos);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // access token: same layout as the open id
            int tokenLenPos = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int tokenStart = destBuf.getUsedSize();
            // Same limit rule against 256, so at most 255 content bytes.
            int tokenLen = TdrTypeUtil.cstrlen(szAccessToken);
            if (tokenLen >= AccessTokenCapacity)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(szAccessToken, tokenLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8((byte)0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The count includes the zero byte, matching the open id layout.
            int tokenWritten = destBuf.getUsedSize() - tokenStart;
            ret = destBuf.writeUInt32((uint)tokenWritten, tokenLenPos);
            return ret;
        }

        /// <summary>
        /// usedSize reports the bytes consumed even after a failure.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf readBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = unpack(ref readBuf, cutVer);
            usedSize = readBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Reads the fields in pack's order and uses the same cutVer handling.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            if (cutVer == 0u || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType ret = srcBuf.readInt32(ref iResult);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stPlayerInfo.unpack(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stProfileInfo.unpack(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nPlatID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            uint openIdLen = 0u;
            ret = srcBuf.readUInt32(ref openIdLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Before copying, the length must fit in the remaining input, then fit in the 64-byte
            // array, then be at least 1 for the terminator. Example: a length of 11 with 20 bytes
            // left passes, and a length of 0 fails as too small.
            if ((long)openIdLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)openIdLen > szOpenId.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            if (openIdLen < 1u)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref szOpenId, (int)openIdLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The last byte read must be the zero terminator.
            if (szOpenId[(int)openIdLen - 1] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            // Rejects an embedded zero. With a length of 11, the first zero must sit at index 10
            // so that cstrlen returns 10; an earlier zero gives a smaller count and fails.
            if (openIdLen != TdrTypeUtil.cstrlen(szOpenId) + 1)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            uint tokenLen = 0u;
            ret = srcBuf.readUInt32(ref tokenLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Same checks as the open id, against the 256-byte token array.
            if ((long)tokenLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)tokenLen > szAccessToken.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            if (tokenLen < 1u)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref szAccessToken, (int)tokenLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (szAccessToken[(int)tokenLen - 1] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            if (tokenLen != TdrTypeUtil.cstrlen(szAccessToken) + 1)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // ret is TDR_NO_ERROR here, because every failure has already returned.
            return ret;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf readBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(ref readBuf, cutVer);
            usedSize = readBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Calls disableEndian before reading and takes the fixed fields in unpack's order. The
        /// strings have no length prefix and no terminator or length checks; each read is given its
        /// full array capacity.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();

            if (cutVer == 0u || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType ret = srcBuf.readInt32(ref iResult);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stPlayerInfo.load(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stProfileInfo.load(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nPlatID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readCString(ref szOpenId, OpenIdCapacity);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readCString(ref szAccessToken, AccessTokenCapacity);
            return ret;
        }

        /// <summary>
        /// Renders into a fresh TdrVisualBuf and returns the text even if rendering fails partway.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf visualBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Scalars print at indent. Each nested record prints a header line and then its own fields
        /// at childIndent. The strings are printed from their byte arrays through printString.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            // A negative indent is passed through unchanged; any other indent gives nested records
            // one more level.
            int childIndent = indent < 0 ? indent : indent + 1;

            TdrError.ErrorType ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", new object[] { iResult });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerInfo]", true);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stPlayerInfo.visualize(ref destBuf, childIndent, separator);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stProfileInfo]", true);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stProfileInfo.visualize(ref destBuf, childIndent, separator);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlatID]", "{0:d}", new object[] { nPlatID });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenId]", szOpenId);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szAccessToken]", szAccessToken);
            return ret;
        }

        /// <summary>
        /// Checks the array length against size, then hands off to the reader overload.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf readBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(readBuf, ref sizeInfo);
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
