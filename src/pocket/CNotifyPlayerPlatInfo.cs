/*
 * Serializes one player record to and from byte buffers through the tsf4g_tdr_csharp reader and
 * writer types: a 64-bit value, a 16-bit value and two fixed-capacity, zero-terminated byte
 * strings. Encode frames the output of pack behind a four-byte header holding a length and a
 * version, and Decode strips that header and hands the rest to unpack. pack and unpack store each
 * string behind a length prefix, while load reads the same fields as fixed-width blocks with no
 * prefixes, so the two layouts differ. Every byte[] overload wraps its buffer in a reader or
 * writer and forwards to the overload that takes one, and each step returns the first error it
 * meets.
 */
using System;
namespace Pocket
{
    public class CNotifyPlayerPlatInfo: tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public ulong ullUin;
        public short nPlatID;
        /// <summary>
        /// Capacity is 64 bytes including the terminator: pack rejects a string of 64 or more bytes
        /// before the first zero, and unpack rejects a prefixed length over 64.
        /// </summary>
        public byte[] szOpenId = new byte[64];
        /// <summary>
        /// Capacity is 256 bytes including the terminator, with the same limits in pack and unpack
        /// as szOpenId.
        /// </summary>
        public byte[] szAccessToken = new byte[256];
        /// <summary>
        /// Field initializers have already allocated both arrays when the body runs, so construct
        /// only has to set the two numbers.
        /// </summary>
        public CNotifyPlayerPlatInfo()
        {
            construct();
        }

        /// <summary>
        /// Both versions are 1, so the cutVer clamp in pack, unpack and load turns any requested
        /// version into 1; for example 0 becomes 1 and 5 becomes 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Sets ullUin to 1 and nPlatID to 0 and always reports no error. It leaves the contents of
        /// szOpenId and szAccessToken as they are, so calling it again does not clear earlier
        /// strings.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



            ullUin = (ulong)1;
            nPlatID = new short();


            return iRet;
        }


        /// <summary>
        /// pack first fills a 32668-byte scratch buffer (1024*32-100) with cutVer 0, which means
        /// the current version. The header and payload are then copied into the caller's buffer,
        /// which must hold usedSize bytes. On a pack error usedSize becomes 0 and buffer is left
        /// untouched.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int usedSizeTmp = 0;
            byte[] tmpBuffer = new byte[1024*32-100];
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref tmpBuffer, 1024 * 32 - 100, ref usedSizeTmp, 0);
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                // The length counts the four header bytes too, so a 90-byte payload gives 94. The
                // largest possible value, 32668 + 4 = 32672, still fits a signed 16-bit short, so
                // the cast does not wrap.
                usedSize = usedSizeTmp + 4;
                short sLen = (short)usedSize;
                // HostToNetworkOrder followed by BitConverter.GetBytes yields the two bytes in
                // big-endian order on any host; for example 94 becomes 0x00, 0x5E.
                sLen = System.Net.IPAddress.HostToNetworkOrder(sLen);
                byte[] sLenByte = System.BitConverter.GetBytes(sLen);
                buffer[0] = sLenByte[0];
                buffer[1] = sLenByte[1];

                // Bytes 2 and 3 carry CURRVERSION, which is 1, in the same big-endian form.
                short sVersion = System.Net.IPAddress.HostToNetworkOrder(System.Convert.ToInt16(CURRVERSION));
                byte[] sVersionByte = System.BitConverter.GetBytes(sVersion);
                buffer[2] = sVersionByte[0];
                buffer[3] = sVersionByte[1];

                // The payload starts at offset 4, right after the header.
                for (int i = 4; i < usedSize; ++i)
                {
                    buffer[i] = tmpBuffer[i - 4];
                }

            }
            else
            {
                usedSize = 0;
            }
            return iRet;
        }

        /// <summary>
        /// Expects the framing written by Encode. The first four bytes are skipped without checking
        /// the stored length or version, and the remaining size-4 bytes are unpacked with cutVer 0,
        /// meaning the current version. The count of bytes consumed is discarded, so trailing bytes
        /// after the record go unreported.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            byte[] tmp = new byte[size];
            for (int i = 4; i < size; ++i)
            {
                tmp[i - 4] = buffer[i];
            }
            int usedSize = new int();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref tmp, size-4, ref usedSize, 0);
            return iRet;
        }
        /// <summary>
        /// Checks that buffer is non-null, non-empty and at least size bytes, then wraps it in a
        /// TdrWriteBuf limited to size. On success it hands back the writer's buffer and the number
        /// of bytes written; on failure usedSize keeps its old value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf feedFne = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref feedFne, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = feedFne.getBeginPtr();
                usedSize = feedFne.getUsedSize();
            }

            return iRet;

        }

        /// <summary>
        /// Writes ullUin, then nPlatID, then each string as a length prefix followed by its bytes
        /// and a zero terminator. It stops at the first failed write and returns that error. The
        /// field order here must match unpack.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 or above CURRVERSION means the current version; with both versions at
            // 1, every input ends as 1.
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            {
                iRet = destBuf.writeUInt64(ullUin);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }
            {
                iRet = destBuf.writeInt16(nPlatID);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }
            {
                // Records where the prefix goes and reserves room for it, because the packed
                // length is only known after the string has been written.
                int nMemberUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(tsf4g_tdr_csharp.TdrGlobal.TDR_SIZEINFO_SIZE);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                int nPreUsedSize = destBuf.getUsedSize();
                // cstrlen counts the bytes before the first zero. A count of 64 or more would
                // leave no room for the terminator in the 64-byte field.
                int actLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szOpenId);
                
                if (actLen >= 64)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(szOpenId, actLen);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // The packed length is the characters plus the terminator, so "abc" gives 3 + 1 =
                // 4. That value is then written back into the reserved slot at nMemberUsedSize.
                int nStrPackLen = destBuf.getUsedSize() - nPreUsedSize;

                iRet = destBuf.writeUInt32((uint)nStrPackLen, nMemberUsedSize);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            {
                int nMemberUsedSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(tsf4g_tdr_csharp.TdrGlobal.TDR_SIZEINFO_SIZE);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                int nPreUsedSize = destBuf.getUsedSize();
                // Uses the same prefix-then-string layout as szOpenId, with a 256-byte limit.
                int actLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szAccessToken);
                
                if (actLen >= 256)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                iRet = destBuf.writeCString(szAccessToken, actLen);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                iRet = destBuf.writeUInt8(0);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                int nStrPackLen = destBuf.getUsedSize() - nPreUsedSize;

                iRet = destBuf.writeUInt32((uint)nStrPackLen, nMemberUsedSize);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Wraps buffer in a TdrReadBuf limited to size and forwards to the reader overload.
        /// usedSize is set to the bytes consumed whether or not the read succeeded, so after an
        /// error it shows how far reading got.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;

        }
        /// <summary>
        /// Reads the fields in the order pack writes them and overwrites this object's fields in
        /// place. If a read fails, the fields read before it keep their new values and the rest
        /// keep their old ones.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            {
                iRet = srcBuf.readUInt64(ref ullUin);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }
            {
                iRet = srcBuf.readInt16(ref nPlatID);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }
            {
                // Each string arrives as a 32-bit length followed by that many bytes, terminator
                // included.
                uint nPackLen = new uint();
                iRet = srcBuf.readUInt32(ref nPackLen);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                int nLeftSize = srcBuf.getLeftSize();
                // The declared length must not exceed the unread bytes, must fit the 64-byte
                // array, and must be at least 1, which is the terminator alone.
                if (((int)nPackLen) > nLeftSize)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                int stuLen = (int)nPackLen;

                if (stuLen > szOpenId.GetLength(0))
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

                if (1 > nPackLen)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }

                iRet = srcBuf.readCString(ref szOpenId, (int)stuLen);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                // The last byte read must be the terminator, and cstrlen + 1 must equal the
                // declared length, so a zero inside the string is refused. For example, length 4
                // with "abc\0" passes (3 + 1 = 4), while "a\0c\0" gives 1 + 1 = 2 and fails.
                if (szOpenId[stuLen- 1] != '\0')
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                int actLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szOpenId) + 1;
                
                if ((int)stuLen != actLen)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            {
                // Applies the same checks as for szOpenId, against the 256-byte array.
                uint nPackLen = new uint();
                iRet = srcBuf.readUInt32(ref nPackLen);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                int nLeftSize = srcBuf.getLeftSize();
                if (((int)nPackLen) > nLeftSize)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                int stuLen = (int)nPackLen;

                if (stuLen > szAccessToken.GetLength(0))
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

                if (1 > nPackLen)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }

                iRet = srcBuf.readCString(ref szAccessToken, (int)stuLen);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if (szAccessToken[stuLen- 1] != '\0')
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                int actLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szAccessToken) + 1;
                
                if ((int)stuLen != actLen)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }

            return iRet;
        }
        /// <summary>
        /// Does the same validation and forwarding as the unpack wrapper, but targets the
        /// fixed-width layout read by the other load overload.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads ullUin and nPlatID as unpack does, then exactly 64 and 256 bytes straight into the
        /// two arrays, with no length prefixes and no terminator checks. disableEndian is called on
        /// the reader before any read, so every read here runs in that mode.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            {
                iRet = srcBuf.readUInt64(ref ullUin);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }
            {
                iRet = srcBuf.readInt16(ref nPlatID);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            {
                // Always consumes the whole 64-byte block whatever the string length, so
                // szAccessToken starts at a fixed offset.
                int readSize = 64;
                iRet = srcBuf.readCString(ref szOpenId, readSize);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }


            {
                int readSize = 256;
                iRet = srcBuf.readCString(ref szAccessToken, readSize);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Builds the text in a fresh TdrVisualBuf and returns it in buffer, even when an error
        /// stopped it partway.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf visyualFile = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visyualFile, indent, separator);
            buffer = visyualFile.getVisualBuf();
            return iRet;
        }

        /// <summary>
        /// Prints the four fields in declaration order with the given indent and separator. The
        /// numbers go through the {0:d} format and the two arrays through printString, and it
        /// returns at the first error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlatID]", "{0:d}", nPlatID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenId]", szOpenId);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szAccessToken]", szAccessToken);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Validates buffer and size and forwards, but the result is always the not-set error and
        /// sizeInfo is never written.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }

        /// <summary>
        /// This record defines no size-info field, so it always reports
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

            return iRet;
        }
    }

}
