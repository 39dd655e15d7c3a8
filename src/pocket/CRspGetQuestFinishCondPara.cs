/*
 * Holds two 32-bit integers, iResult and iCondVal, and moves them between objects and bytes with
 * the tdr reader and writer classes. Encode packs both fields and places a four-byte
 * length-and-version header before them; Decode skips that header and unpacks the rest. load
 * repeats unpack's reads after disabling the reader's endian handling, and visualize prints both
 * fields. Each method returns a TdrError.ErrorType and stops at the first failing step.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CRspGetQuestFinishCondPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public Int32 iResult;
        public Int32 iCondVal;

        /// <summary>
        /// Through construct, a new instance has iResult at -1 and iCondVal at 0.
        /// </summary>
        public CRspGetQuestFinishCondPara()
        {
            construct();
        }

        /// <summary>
        /// Since both versions are 1, the cutVer check accepts every value after clamping: 0 and 3
        /// both become 1.
        /// </summary>
        public static readonly UInt32 BASEVERSION = (UInt32)(1);
        public static readonly UInt32 CURRVERSION = (UInt32)(1);

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            iResult = -1;
            iCondVal = 0;
            return ret;
        }

        /// <summary>
        /// If each Int32 packs as four bytes, the body is 8 bytes and usedSize is 12, so the header
        /// bytes are 00 0C for the length and 00 01 for the version, both big-endian. The caller's
        /// array must already hold 12 bytes because it is filled in place. On a pack error usedSize
        /// is 0 and the array is not touched.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int offset = 0;
            byte[] tmp = new byte[32764];
            // The scratch array keeps a failed pack from writing into the caller's buffer.
            TdrError.ErrorType ret = pack(ref tmp, 32764, ref offset, 0);

            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                usedSize = offset + 4;

                Int16 temptmp = (Int16)usedSize;
                // The swap to network order followed by GetBytes places the most significant byte
                // first on any host.
                temptmp = IPAddress.HostToNetworkOrder(temptmp);
                byte[] temptmpb = BitConverter.GetBytes(temptmp);
                buffer[0] = temptmpb[0];
                buffer[1] = temptmpb[1];

                Int16 tag = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] tagb = BitConverter.GetBytes(tag);
                buffer[2] = tagb[0];
                buffer[3] = tagb[1];

                // Copies exactly the offset bytes pack produced into positions 4 onward.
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
        /// For size 12, bytes 4 to 11 move to tmp[0..7] and unpack reads 8 bytes; the header is
        /// skipped without being read. The byte count unpack reports is discarded.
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
        /// Invalid array arguments return TDR_ERR_INVALID_BUFFER_PARAMETER at once. buffer and
        /// usedSize are reassigned only when the pack succeeds.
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

            // A cutVer of 0 or above CURRVERSION becomes CURRVERSION before the BASEVERSION test.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iResult precedes iCondVal on the wire, and unpack and load depend on that order.
            ret = destBuf.writeInt32(iResult);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iCondVal);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// usedSize is read back from the reader after unpack, on failure as well as success.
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

            // If the iCondVal read fails, iResult has already been replaced.
            ret = srcBuf.readInt32(ref iResult);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iCondVal);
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
            // This is the one step that sets load apart from unpack.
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

            ret = srcBuf.readInt32(ref iResult);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iCondVal);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// The text is returned through buffer even when printing stops early on an error.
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

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCondVal]", "{0:d}", iCondVal);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// After the length checks this delegates to the reader overload, which returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and never sets sizeInfo.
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
