/*
 * Serializes a request holding a 64-bit ullUin and a nested CTFGameSessionInfo record through the
 * tdr buffer types. Encode packs the body into a scratch array and puts a 4-byte header in front
 * of it, made of the total size and CURRVERSION, each as a big-endian 16-bit value. Decode drops
 * those 4 bytes and passes the rest to unpack. The pack, unpack and load pairs each wrap a raw
 * array in a TdrWriteBuf or TdrReadBuf and call an overload that handles ullUin first and then the
 * session, so every side must keep that field order.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CReqUnLockPlayerGoldPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        /// <summary>
        /// Capacity of the scratch array that Encode packs the body into; it is passed to pack as
        /// the writable size.
        /// </summary>
        private const int PacketBodyCapacity = 32764;
        /// <summary>
        /// Bytes in the frame header that Encode writes and Decode skips: a 16-bit total size
        /// followed by a 16-bit version.
        /// </summary>
        private const int HeaderSize = 4;

        public ulong ullUin;
        public CTFGameSessionInfo stGameSession;

        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load; with
        /// both at 1, a request is always handled as version 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1u;
        public static readonly uint CURRVERSION = 1u;

        /// <summary>
        /// The session must exist before construct runs, because construct calls
        /// stGameSession.construct() and would throw on a null field.
        /// </summary>
        public CReqUnLockPlayerGoldPara()
        {
            stGameSession = new CTFGameSessionInfo();
            construct();
        }

        /// <summary>
        /// Sets ullUin to 1 and resets the session through its own construct, returning that call's
        /// result.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            ullUin = 1ul;
            return stGameSession.construct();
        }

        /// <summary>
        /// On success buffer holds the header followed by the body, and usedSize is the body length
        /// plus 4. If pack fails, usedSize is 0 and buffer is not written. Example: if pack reports
        /// 40 bytes, usedSize is 44 and the header bytes are 0x00 0x2C 0x00 0x01.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int packedSize = 0;
            byte[] body = new byte[PacketBodyCapacity];
            // A cutVer of 0 makes pack use CURRVERSION.
            TdrError.ErrorType ret = pack(ref body, PacketBodyCapacity, ref packedSize, 0u);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                usedSize = 0;
                return ret;
            }

            usedSize = packedSize + HeaderSize;

            // HostToNetworkOrder puts the short into big-endian order, so BitConverter's first
            // byte is the most significant one on any host.
            byte[] sizeBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)usedSize));
            byte[] versionBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)CURRVERSION));
            buffer[0] = sizeBytes[0];
            buffer[1] = sizeBytes[1];
            buffer[2] = versionBytes[0];
            buffer[3] = versionBytes[1];

            // buffer is written in place and never resized, so it must already hold at least
            // usedSize bytes.
            Array.Copy(body, 0, buffer, HeaderSize, packedSize);
            return ret;
        }

        /// <summary>
        /// size must count the whole frame, header included. The header's size and version are
        /// skipped without being read. Only the first size-4 bytes of body are filled and passed to
        /// unpack.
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
        /// Refuses a null or empty array, or a size larger than the array. On success buffer is
        /// reassigned from the write buffer and usedSize receives the bytes written. On failure
        /// usedSize keeps the value the caller passed in.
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
        /// A cutVer of 0, or one above CURRVERSION, becomes CURRVERSION, and a value below
        /// BASEVERSION is refused. Example: cutVer 5 becomes 1 and packing goes ahead.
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

            // ullUin goes first as 8 bytes, and unpack and load read it back in the same position.
            TdrError.ErrorType ret = destBuf.writeUInt64(ullUin);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return stGameSession.pack(ref destBuf, cutVer);
        }

        /// <summary>
        /// Unlike pack, this sets usedSize even when unpacking fails, so it shows how far reading
        /// got.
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
        /// Uses the same cutVer handling as pack, then reads ullUin and the session in the order
        /// they were written.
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

            TdrError.ErrorType ret = srcBuf.readUInt64(ref ullUin);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return stGameSession.unpack(ref srcBuf, cutVer);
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
        /// Calls disableEndian on srcBuf before any read; this is the only step that differs from
        /// unpack, and the field order and cutVer rules are the same.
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

            TdrError.ErrorType ret = srcBuf.readUInt64(ref ullUin);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return stGameSession.load(ref srcBuf, cutVer);
        }

        /// <summary>
        /// Renders into a fresh TdrVisualBuf and returns whatever text was produced, even if
        /// rendering fails partway.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf visualBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Prints ullUin, then a header line for the session, then the session's own fields one
        /// level deeper.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", new object[] { ullUin });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameSession]", true);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // A negative indent is passed through unchanged; any other indent goes up by one, so 2
            // becomes 3.
            int childIndent = indent < 0 ? indent : indent + 1;
            return stGameSession.visualize(ref destBuf, childIndent, separator);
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
