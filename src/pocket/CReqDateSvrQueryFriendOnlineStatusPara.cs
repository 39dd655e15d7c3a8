/*
 * Builds the request for the online status of a user's friends: a user number, a count, and up to
 * 1000 friend numbers. pack writes dwUin, then iCount, then exactly iCount entries of UinList, so
 * a request with 3 friends packs to 4 + 4 + 3*4 = 20 bytes. unpack reads the same layout and
 * rejects a count below 0 or above 1000 before it reads any entry. load reads the two leading
 * fields in the same way but then reads all 1000 entries every time. Encode adds a 4-byte
 * length-and-version header, Decode skips it, and visualize prints the fields with the first
 * iCount entries.
 */
using System;
using System.Text;
using tsf4g_tdr_csharp;
using System.Net.Sockets;
using System.Net;

namespace Pocket
{
    public class CReqDateSvrQueryFriendOnlineStatusPara: tsf4g_csharp_interface, frame_encode_decode_interface
    {
        /// <summary>
        /// Both constants are 1, so every cutVer passed in ends up as 1 after the replacement step
        /// below.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public UInt32 dwUin;              /* 需要查询的Uin */
        public Int32 iCount;              /* 好友列表中总共多少个好友 */
        /// <summary>
        /// The array has 1000 fixed slots. Only the first iCount are packed, unpacked or printed,
        /// and the rest keep whatever they held before.
        /// </summary>
        public UInt32[] UinList = new uint[1000];          /* 具体的好友列表 */ /* [0, 1000] */

        public CReqDateSvrQueryFriendOnlineStatusPara()
        {
            // The constructor relies on construct to set the starting values.
            construct();
        }

        /// <summary>
        /// construct sets dwUin to 1 and iCount to 0 but leaves the UinList entries as they are. A
        /// request packed right after construct therefore carries no list entries.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            dwUin = 1;
            iCount = 0;
            return iRet;
        }

        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int result;
            // The largest valid request, with 1000 entries, needs 8 + 4000 = 4008 bytes, so these
            // 32764 bytes never limit a request whose count is in range.
            const int MAXSENDBUFFERLEN = 32 * 1024 - 4; // 减去包头长度
            byte[] encodeBuffer = new byte[MAXSENDBUFFERLEN];
            Int32 encodeUsedSize = 0;

            result = (int)this.pack(ref encodeBuffer, MAXSENDBUFFERLEN, ref encodeUsedSize, 0);
            if ((Int32)TdrError.ErrorType.TDR_NO_ERROR == result)
            {
                // With 3 friends the payload is 20 bytes, so usedSize is 24 and bytes 0-1 hold
                // 0x00 0x18.
                usedSize = encodeUsedSize + 4; // 包头4个字节
                Int16 tmpUsedSize = (Int16)usedSize;
                tmpUsedSize = IPAddress.HostToNetworkOrder(tmpUsedSize);
                byte[] size = BitConverter.GetBytes(tmpUsedSize);
                buffer[0] = size[0];
                buffer[1] = size[1];

                Int16 tmpVersion = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] version = BitConverter.GetBytes(tmpVersion);
                buffer[2] = version[0];
                buffer[3] = version[1];

                for (Int32 i = 4; i < usedSize; ++i) // 将pack的内容放入buffer
                {
                    buffer[i] = encodeBuffer[i - 4];
                }
                return TdrError.ErrorType.TDR_NO_ERROR;
            }
            else
            {
                usedSize = 0;
                return (TdrError.ErrorType)result;
            }

        }

        /// <summary>
        /// The 4 header bytes are skipped without being read. The remaining size-4 bytes are copied
        /// to a fresh array and unpacked at the current version.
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
            // A null or empty array, or a size larger than the array, is rejected before any
            // writing.
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType result = pack(ref hostBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == result)
            {
                // These outputs change only on success, so a failed pack leaves usedSize at its
                // old value.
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

            iRet = destBuf.writeUInt32(this.dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // iCount is written before its range is checked. A bad count therefore fails after 8
            // bytes are already in the write buffer.
            iRet = destBuf.writeInt32(this.iCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The allowed range 0 to 1000 matches the length of UinList, so the loop below never
            // indexes past the array.
            if (0 > this.iCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if ((1000 < this.iCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Only iCount entries are written; a count of 0 writes no entries at all.
            for (Int32 i=0; i< this.iCount; ++i) 
            {
                iRet = destBuf.writeUInt32(this.UinList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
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
            // usedSize is set even when unpacking fails.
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

            iRet = srcBuf.readUInt32(ref this.dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The count is read and range-checked before any entry is read. A count of 1001, for
            // example, fails with no list entry changed.
            iRet = srcBuf.readInt32(ref this.iCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > this.iCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if ((1000 < this.iCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Entries from index iCount onward keep their earlier values.
            for (Int32 i=0; i< this.iCount; ++i) 
            {
                iRet = srcBuf.readUInt32(ref this.UinList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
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
            // load calls disableEndian on the read buffer first, which unpack does not do.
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

            iRet = srcBuf.readUInt32(ref this.dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // load does not check the range of iCount here and does not use it to limit the list
            // read below.
            iRet = srcBuf.readInt32(ref this.iCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // All 1000 entries are read whatever iCount holds, so load needs 8 + 4000 = 4008 bytes
            // of input. The first read error is returned as soon as it occurs.
            for (Int32 i=0; i< 1000; ++i) 
            {
                iRet = srcBuf.readUInt32(ref this.UinList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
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
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", this.dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", this.iCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // visualize repeats the count range check so that printing never goes past the end of
            // UinList.
            if (0 > this.iCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if ((1000 < this.iCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // printArray writes the [UinList] label with iCount. Each entry is then added in
            // decimal, and a final separator closes the list.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[UinList]", iCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            for (Int32 i=0; i< this.iCount; ++i) 
            {
                iRet = destBuf.sprintf("{0:d}", this.UinList[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
            
        public TdrError.ErrorType getSizeInfo(byte[] buffer, Int32 size, ref UInt32 sizeInfo)
        {
                
            // Only the array length and size are checked here before the call is handed on.
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
            
        /// <summary>
        /// This method returns TDR_ERR_HAVE_NOT_SET_SIZEINFO every time and leaves sizeInfo
        /// unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }   
    }
}
