/*
 * Holds five 32-bit integers as one message and converts them to and from bytes through the tdr
 * reader and writer classes. Encode calls the byte-array pack, which writes the fields in a fixed
 * order through a TdrWriteBuf, and then puts a four-byte header in front of the result. Decode
 * strips that header and calls the byte-array unpack, which reads the same order back through a
 * TdrReadBuf. load reads that order too, but first disables the reader's endian handling.
 * visualize prints each field as text, and every method returns a TdrError.ErrorType, stopping at
 * the first error.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CAchieveFinishNotify : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public Int32 iQuestID;
        public Int32 iAddedExp;
        public Int32 iLv;
        public Int32 iNowExp;
        public Int32 iNextLvExp;

        /// <summary>
        /// The constructor only calls construct, so a new instance starts with iQuestID at -1 and
        /// the other four fields at 0 until a read overwrites them.
        /// </summary>
        public CAchieveFinishNotify()
        {
            construct();
        }

        /// <summary>
        /// Both versions are 1, so the cutVer clamp in pack, unpack and load turns 0 or 5 into 1,
        /// which then passes the BASEVERSION test; Encode also writes CURRVERSION into the header.
        /// </summary>
        public static readonly UInt32 BASEVERSION = (UInt32)(1);
        public static readonly UInt32 CURRVERSION = (UInt32)(1);

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            iQuestID = -1;
            iAddedExp = 0;
            iLv = 0;
            iNowExp = 0;
            iNextLvExp = 0;
            return ret;
        }

        /// <summary>
        /// Writes the header followed by the body: bytes 0-1 hold usedSize and bytes 2-3 hold
        /// CURRVERSION, each as a 16-bit big-endian value. If each Int32 packs as four bytes, the
        /// body is 20 bytes, usedSize is 24 and the header reads 00 18 00 01. The caller's buffer
        /// is written in place and never resized, so it must already hold usedSize bytes. On a pack
        /// error nothing is written and usedSize is 0.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int offset = 0;
            // The body is packed into this scratch array with cutVer 0, meaning the current
            // version. It is copied behind the header only after packing succeeds.
            byte[] tmp = new byte[32764];
            TdrError.ErrorType ret = pack(ref tmp, 32764, ref offset, 0);

            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                usedSize = offset + 4;

                Int16 temptmp = (Int16)usedSize;
                // HostToNetworkOrder swaps the bytes on a little-endian host, so GetBytes yields
                // the high byte first on any host.
                temptmp = IPAddress.HostToNetworkOrder(temptmp);
                byte[] temptmpb = BitConverter.GetBytes(temptmp);
                buffer[0] = temptmpb[0];
                buffer[1] = temptmpb[1];

                Int16 tag = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] tagb = BitConverter.GetBytes(tag);
                buffer[2] = tagb[0];
                buffer[3] = tagb[1];

                // Body byte k lands at buffer[k+4], and only the offset bytes that pack reported
                // are copied.
                for (int i = 4; i < usedSize; i++)
                {
                    buffer[i] = tmp[i - 4];
                }
            }
            else
            {
                usedSize = 0;
            }
            return ret;
        }

        /// <summary>
        /// Expects Encode's layout but only skips the four header bytes; their length and version
        /// are not read, and size alone bounds the body. For size 24, bytes 4 to 23 go to
        /// tmp[0..19] and unpack reads 20 bytes, while tmp's last four bytes stay zero outside that
        /// range. The read length left in offset is dropped, and only the error code is returned.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            byte[] tmp = new byte[size];
            for (int i = 4; i < size; i++)
            {
                tmp[i - 4] = buffer[i];
            }
            int offset = 0;
            TdrError.ErrorType ret = unpack(ref tmp, size - 4, ref offset, 0);
            return ret;
        }

        /// <summary>
        /// A null or empty array, or a size larger than the array, returns
        /// TDR_ERR_INVALID_BUFFER_PARAMETER before any write. On success, buffer and usedSize are
        /// taken from the writer. On failure, usedSize keeps the caller's value.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null ||
                buffer.GetLength(0) == 0 ||
                size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(ref destBuf, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0, or one above CURRVERSION, becomes CURRVERSION. Anything below
            // BASEVERSION after that returns before a field is written.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // This is the wire order, and unpack and load read the same sequence, so a field must
            // be added or moved in all three.
            ret = destBuf.writeInt32(iQuestID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iAddedExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iLv);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iNowExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iNextLvExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// usedSize is taken from the reader whether or not the read failed, so a failed read still
        /// reports how far it got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null ||
                buffer.GetLength(0) == 0 ||
                size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Fields are assigned as they are read. A short buffer therefore leaves the earlier
            // fields updated and the later ones unchanged.
            ret = srcBuf.readInt32(ref iQuestID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iAddedExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iLv);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iNowExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iNextLvExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null ||
                buffer.GetLength(0) == 0 ||
                size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // Disabling endian handling is the only step that differs from unpack; the version
            // clamp and field order match.
            srcBuf.disableEndian();

            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt32(ref iQuestID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iAddedExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iLv);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iNowExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iNextLvExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// The string is assigned even after an error, so it may hold only the fields printed
        /// before the failure.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();
            return ret;
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            // Each field is printed with its bracketed name in decimal, at the given indent and
            // separator, in pack's order.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iQuestID]", "{0:d}", iQuestID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAddedExp]", "{0:d}", iAddedExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLv]", "{0:d}", iLv);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNowExp]", "{0:d}", iNowExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNextLvExp]", "{0:d}", iNextLvExp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// After the length checks, this wraps the array in a reader and delegates to the reader
        /// overload. That overload returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input, so
        /// sizeInfo is never written.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            if (buffer.GetLength(0) == 0 ||
                size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
            return ret;
        }

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
