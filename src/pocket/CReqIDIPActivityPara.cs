/*
 * Wraps an activity record (stDetails) in a request with an operation type and a one-byte
 * no-response flag, and frames it for sending. Encode packs the three fields into a scratch buffer
 * and prepends a four-byte header of total length and version; Decode skips that header and
 * unpacks the rest. pack, unpack and load walk iOperType, the nested CIDIPActivity, then chNoRsp
 * in that order, stopping at the first non-success code. visualize prints the same fields as text.
 */
using System;
using System.Text;
using tsf4g_tdr_csharp;
namespace Pocket
{
 public  class CReqIDIPActivityPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Unlike CIDIPActivity, the constructor calls construct(). A new request therefore already
        /// has iOperType -1, chNoRsp 0 and a defaulted stDetails; the returned code is discarded.
        /// </summary>
        public CReqIDIPActivityPara()
        {
            stDetails = new CIDIPActivity();
           construct();
        }

        /// <summary>
        /// Sets iOperType to -1, resets stDetails through its own construct(), then clears chNoRsp.
        /// If stDetails fails, chNoRsp is left as it was.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            iOperType = (int)-1;
            ret = stDetails.construct();
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            chNoRsp = (sbyte)0;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Packs with cutVer 0, meaning the current version, into a 32764-byte scratch array, then
        /// writes the frame into the caller's buffer. That buffer must already be at least usedSize
        /// bytes long, since it is not reallocated. On failure usedSize is 0 and buffer is
        /// untouched.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int unusedSize = 0;
            byte[] dataBuffer = new byte[32764];
            TdrError.ErrorType ret = pack(ref dataBuffer, 32764, ref unusedSize, 0);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // The length field counts the 4-byte header too: an 80-byte payload gives usedSize
                // 84, written as bytes 0x00 0x54.
                usedSize = unusedSize + 4;
                short sendPacketSize = (short)usedSize;
                // HostToNetworkOrder followed by BitConverter.GetBytes yields the two bytes most
                // significant first, whatever the host's byte order.
                sendPacketSize = System.Net.IPAddress.HostToNetworkOrder(sendPacketSize);
                byte[] bPacketSize = BitConverter.GetBytes(sendPacketSize);
                buffer[0] = bPacketSize[0];
                buffer[1] = bPacketSize[1];
                // Bytes 2 and 3 hold CURRVERSION, which is 1, also in network order: 0x00 0x01.
                short iVersior = System.Net.IPAddress.HostToNetworkOrder((short)CReqIDIPActivityPara.CURRVERSION);
                byte[] bVersion = BitConverter.GetBytes(iVersior);
                buffer[2] = bVersion[0];
                buffer[3] = bVersion[1];
                // Copies the packed payload after the header; the loop bound usedSize equals
                // payload length plus 4.
                for (int i = 4; i < usedSize; i++)
                {
                    buffer[i] = dataBuffer[i - 4];
                }
            }
            else
            {
                usedSize = 0;
            }
            return ret;
        }

        /// <summary>
        /// Treats the first 4 bytes as the header written by Encode but does not read them. The
        /// length and version are ignored, and size alone decides how many payload bytes (size - 4)
        /// are unpacked. The count of bytes consumed is dropped, so trailing bytes after the
        /// payload go unreported.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // dataBuffer is size bytes long, 4 more than the payload copied into it, so unpack is
            // given size - 4 as its limit.
            byte[] dataBuffer = new byte[size];
            for (int i = 4; i < size; i++)
            {
                dataBuffer[i - 4] = buffer[i];
            }
            int dataLen=0;
            TdrError.ErrorType ret = unpack(ref dataBuffer, size-4, ref dataLen,0);
            return ret;

        }

        /// <summary>
        /// Uses the same buffer checks as CIDIPActivity.pack; usedSize and buffer change only on
        /// success.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
             TdrWriteBuf destBuf = new global::tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(ref destBuf, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or one above 1, is treated as 1, and that normalised value is passed
            // on to stDetails.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = destBuf.writeInt32(iOperType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stDetails.pack(ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // chNoRsp is the final byte of the payload, written as a signed 8-bit value after the
            // bytes of stDetails.
            ret = destBuf.writeInt8(chNoRsp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// usedSize is set from the read buffer even if unpack fails.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new global::tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref iOperType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stDetails.unpack(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref chNoRsp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new global::tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Mirrors unpack, but first calls disableEndian() on the source buffer and uses
        /// stDetails.load for the nested record.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref iOperType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stDetails.load(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref chNoRsp);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType visualize(ref string buffer,int indent,char separator)
        {
            TdrVisualBuf destBuf = new global::tsf4g_tdr_csharp.TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Prints iOperType, then a [stDetails] header, then the nested record one indent level
        /// deeper unless indent is negative, then chNoRsp as two hex digits (a value of 1 prints as
        /// 0x01).
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iOperType]", "{0:d}", iOperType);
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stDetails]",true);
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
			if(indent < 0)
			{
				ret = stDetails.visualize(ref destBuf,indent,separator);
			}
			else
			{
				ret = stDetails.visualize(ref destBuf,indent+1,separator);
			}
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chNoRsp]", "0x{0:x2}", chNoRsp);
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Validates the array, then defers to the overload below, which reports
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and does not set sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new global::tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
            return ret;
        }

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        /// <summary>
        /// iOperType and chNoRsp are public and set directly by callers. stDetails is allocated in
        /// the constructor and used without null checks.
        /// </summary>
        public int iOperType;
        public CIDIPActivity stDetails;
	public sbyte chNoRsp;

    }
}
