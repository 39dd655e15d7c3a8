/*
 * Carries a 64-bit ullUin followed by three 32-bit integers and converts them to and from bytes
 * through the tdr reader and writer classes. Encode packs the four fields with pack and then puts
 * a length-and-version header in front. Decode drops that header and passes the remaining bytes to
 * unpack. load reads the same field order with the reader's endian handling disabled, and
 * visualize prints the fields as text. Each method reports a TdrError.ErrorType and returns at the
 * first failure.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CReqGetQuestFinishCondPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public UInt64 ullUin;
        public Int32 iQuestID;
        public Int32 iCondType;
        public Int32 iCondID;

        /// <summary>
        /// construct sets the defaults: ullUin is 1 and the three Int32 fields are 0.
        /// </summary>
        public CReqGetQuestFinishCondPara()
        {
            construct();
        }

        /// <summary>
        /// With both versions at 1, any cutVer passed to pack, unpack or load ends up as 1 and is
        /// accepted.
        /// </summary>
        public static readonly UInt32 BASEVERSION = (UInt32)(1);
        public static readonly UInt32 CURRVERSION = (UInt32)(1);

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            ullUin = (UInt64)1;
            iQuestID = 0;
            iCondType = 0;
            iCondID = 0;
            return ret;
        }

        /// <summary>
        /// Builds the message as a two-byte big-endian total length, a two-byte big-endian
        /// CURRVERSION, and then the body. If ullUin takes eight bytes and each Int32 takes four,
        /// the body is 20 bytes and usedSize is 24. The caller's array must be at least that long,
        /// because indices 0 to usedSize-1 are written directly. A pack failure leaves the array
        /// untouched and sets usedSize to 0.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int offset = 0;
            byte[] tmp = new byte[32764];
            // The body is packed into a separate 32764-byte array first, so the header can be
            // written ahead of it without moving bytes.
            TdrError.ErrorType ret = pack(ref tmp, 32764, ref offset, 0);

            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                usedSize = offset + 4;

                Int16 temptmp = (Int16)usedSize;
                // Converting to network order before GetBytes puts the high byte at index 0
                // regardless of host byte order; the tag below uses the same step.
                temptmp = IPAddress.HostToNetworkOrder(temptmp);
                byte[] temptmpb = BitConverter.GetBytes(temptmp);
                buffer[0] = temptmpb[0];
                buffer[1] = temptmpb[1];

                Int16 tag = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] tagb = BitConverter.GetBytes(tag);
                buffer[2] = tagb[0];
                buffer[3] = tagb[1];

                // This shifts the packed body four places to sit after the header.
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
        /// The four header bytes are skipped without being checked, and the remaining size-4 bytes
        /// are unpacked. For size 24, tmp[0..19] receives bytes 4 to 23. The byte count unpack
        /// reports is not returned to the caller.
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
        /// This rejects a null or empty array, or a size beyond its length, with
        /// TDR_ERR_INVALID_BUFFER_PARAMETER. Only a successful pack updates buffer and usedSize.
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

            // A cutVer of 0 or above CURRVERSION is replaced by CURRVERSION, and a result below
            // BASEVERSION stops the pack with TDR_ERR_CUTVER_TOO_SMALL.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // ullUin is written first as 64 bits, then the three Int32 fields. unpack and load
            // must read a UInt64 and then three Int32 values in this same order.
            ret = destBuf.writeUInt64(ullUin);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iQuestID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iCondType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iCondID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// usedSize comes from the reader even when unpack fails, giving the number of bytes
        /// consumed before the error.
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

            // Each read stores into its field at once, so an error partway leaves ullUin or the
            // earlier Int32 fields already replaced.
            ret = srcBuf.readUInt64(ref ullUin);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iQuestID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iCondType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iCondID);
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
            // Apart from this call, load follows exactly the same clamp and read order as unpack.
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

            ret = srcBuf.readUInt64(ref ullUin);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iQuestID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iCondType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iCondID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// buffer receives whatever text was produced, including partial output when printing stops
        /// on an error.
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

            // The 64-bit ullUin uses the same decimal format as the Int32 fields that follow.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iQuestID]", "{0:d}", iQuestID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCondType]", "{0:d}", iCondType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCondID]", "{0:d}", iCondID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Checks only the array's length against size before delegating. The reader overload
        /// always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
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
