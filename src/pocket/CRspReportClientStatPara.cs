using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Response carrying only a result code, so the payload is the 4-byte iResult alone.
    /// </summary>
    public class CRspReportClientStatPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public int iResult;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public CRspReportClientStatPara()
        {
            this.construct();
        }
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.iResult = 0;
            return iRet;
        }
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int iUsedSize = 0;
            // The payload is always 4 bytes here, so usedSize comes out as 8 and the head bytes
            // are 00 08 00 01. The caller's buffer needs at least 8 bytes; it is not resized here.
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
                for (int i = 4; i < usedSize; i++)
                {
                    buffer[i] = dataBuffer[i - 4];
                }
            }
            else
            {
                // On failure buffer is left untouched and usedSize reports nothing written.
                usedSize = 0;
            }
            return iRet;
        }
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // size includes the 4-byte head. The head is skipped and its length and version are
            // not compared with size or CURRVERSION.
            byte[] dataBuffer = new byte[size];
            for (int i = 4; i < size; i++)
            {
                dataBuffer[i - 4] = buffer[i];
            }
            int iUsedSize = 0;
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
                // buffer and usedSize change only on success; after a failure usedSize keeps the
                // caller's value.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // cutVer 0, or any value above CURRVERSION, means the current version. BASEVERSION and
            // CURRVERSION are both 1, so every cutVer ends up as 1.
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = destBuf.writeInt32(this.iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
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
            // usedSize is set even on failure, reporting the bytes consumed before the error.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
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
            iRet = srcBuf.readInt32(ref this.iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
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
            // Unlike unpack, load turns off endian handling on srcBuf before reading iResult.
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
            iRet = srcBuf.readInt32(ref this.iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", this.iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // buffer must not be null, since only its length is checked here.
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Always returns this error and leaves sizeInfo unchanged.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
