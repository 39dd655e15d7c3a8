/*
 * Frames and serializes a game message made of a 32-bit message ID followed by a parameter block
 * whose layout that ID selects. Encode packs the message and puts a 4-byte header in front of it:
 * the total length, then the version, each as a big-endian 16-bit value. Decode skips those 4
 * bytes and unpacks the rest. Each of pack, unpack and load has a byte-array overload that checks
 * the array and wraps it, and a buffer overload that does the work. Every path handles iMsgID
 * before stMsgPara, because the parameter block is processed with iMsgID as its selector.
 */
using System;
using System.Text;
using tsf4g_tdr_csharp;
using System.Net.Sockets;
using System.Net;

namespace LorneDor
{
    public class CLorneDor: tsf4g_csharp_interface, frame_encode_decode_interface
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION are both 1, so every cutVer ends up as 1. An input of 0
        /// becomes 1, an input of 5 becomes 1, and 1 stays 1, so the too-small check below never
        /// sees a value under 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// This value selects which member of stMsgPara is packed, unpacked, loaded or printed. It
        /// is widened to Int64 each time it is passed as the selector.
        /// </summary>
        public Int32 iMsgID;
        public CGameMsgPara stMsgPara;             /* SELECT */


        /// <summary>
        /// stMsgPara is created before construct is called, because construct calls into it at
        /// once.
        /// </summary>
        public CLorneDor()
        {
            stMsgPara = new CGameMsgPara();
            construct();
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            Int64 stMsgParaSelector;
            // The ID starts at -1, and stMsgPara is reset for that same selector so the two stay
            // consistent.
            iMsgID = -1;
                
            stMsgParaSelector = iMsgID;
            iRet = stMsgPara.construct(stMsgParaSelector);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int result;
            // 32 * 1024 - 4 gives 32764 bytes of payload room, so payload plus header fit in 32768
            // bytes.
            const int MAXSENDBUFFERLEN = 32 * 1024 - 4; // 减去包头长度
            byte[] encodeBuffer = new byte[MAXSENDBUFFERLEN];
            Int32 encodeUsedSize = 0;

            // A cutVer of 0 means pack at CURRVERSION. The payload goes into a scratch array first
            // because the caller's buffer must begin with the header.
            result = (int)this.pack(ref encodeBuffer, MAXSENDBUFFERLEN, ref encodeUsedSize, 0);
            if ((Int32)TdrError.ErrorType.TDR_NO_ERROR == result)
            {
                // For example, a 10-byte payload gives usedSize 14, so bytes 0-1 become 0x00 0x0E
                // and bytes 2-3 carry version 1 as 0x00 0x01.
                usedSize = encodeUsedSize + 4; // 包头4个字节
                Int16 tmpUsedSize = (Int16)usedSize;
                // On a little-endian host HostToNetworkOrder swaps the bytes, so the host-order
                // bytes from BitConverter come out in network order.
                tmpUsedSize = IPAddress.HostToNetworkOrder(tmpUsedSize);
                byte[] size = BitConverter.GetBytes(tmpUsedSize);
                buffer[0] = size[0];
                buffer[1] = size[1];

                Int16 tmpVersion = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] version = BitConverter.GetBytes(tmpVersion);
                buffer[2] = version[0];
                buffer[3] = version[1];

                // The caller's buffer must already hold at least usedSize bytes, because this copy
                // writes indexes 4 through usedSize-1.
                for (Int32 i = 4; i < usedSize; ++i) // 将pack的内容放入buffer
                {
                    buffer[i] = encodeBuffer[i - 4];
                }
                return TdrError.ErrorType.TDR_NO_ERROR;
            }
            else
            {
                // On failure usedSize is set to zero and the caller's buffer is left untouched.
                usedSize = 0;
                return (TdrError.ErrorType)result;
            }

        }

        /// <summary>
        /// Decode does not read the length or version fields. It copies bytes 4 to size-1 to the
        /// start of a fresh array and unpacks those size-4 bytes at the current version. The number
        /// of bytes consumed is not passed back to the caller.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, Int32 size)
        {
            byte[] sendbuf = new byte[size];
            for (Int32 i = 4; i < size; ++i)
            {
                sendbuf[i - 4] = buffer[i];
            }

            int usedsize = 0;
            int result = (int)this.unpack(ref sendbuf, size - 4, ref usedsize, 0);
            return (TdrError.ErrorType)result;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
        {
            // The null, empty and oversize checks run before anything is written.
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType result = pack(ref hostBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == result)
            {
                // buffer and usedSize change only when packing succeeds; on failure usedSize keeps
                // its old value.
                buffer = hostBuf.getBeginPtr();
                usedSize = hostBuf.getUsedSize();
            }
            return result;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iMsgID is written first so that a reader has the selector before it reaches the
            // parameter block.
            iRet = destBuf.writeInt32(this.iMsgID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            Int64 stMsgParaSelector = iMsgID;

            iRet = this.stMsgPara.pack(stMsgParaSelector, ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
           
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            // usedSize is filled in even when unpacking fails, with whatever the read buffer
            // reports at that point.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Reading the ID overwrites iMsgID before the block is read, so stMsgPara is decoded
            // with the incoming selector rather than the previous one.
            iRet = srcBuf.readInt32(ref this.iMsgID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            Int64 stMsgParaSelector = iMsgID;

            iRet = this.stMsgPara.unpack(stMsgParaSelector, ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // load follows the same field order as unpack. The difference is that load calls
            // disableEndian on the read buffer before any read.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt32(ref this.iMsgID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            Int64 stMsgParaSelector = iMsgID;

            iRet = this.stMsgPara.load(stMsgParaSelector, ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, Int32 indent, char separator)
        {

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            TdrVisualBuf destBuf = new TdrVisualBuf();
            iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, Int32 indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMsgID]", "{0:d}", iMsgID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stMsgPara]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

                
            Int64 stMsgParaSelector = iMsgID;
                
            // A negative indent is passed through unchanged. Otherwise the nested block is
            // indented one level deeper than its label.
            if (0 > indent)
            {
                iRet = this.stMsgPara.visualize(stMsgParaSelector, ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stMsgPara.visualize(stMsgParaSelector, ref destBuf, indent +1, separator);
            }
                
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
            
        public TdrError.ErrorType getSizeInfo(byte[] buffer, Int32 size, ref UInt32 sizeInfo)
        {
                
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
            
        /// <summary>
        /// This method returns TDR_ERR_HAVE_NOT_SET_SIZEINFO every time and never sets sizeInfo.
        /// The byte-array overload only checks the length and size before it delegates here.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }   
    }
}
