/*
 * Converts a best-score notification record to and from bytes, and renders it as text. Encode runs
 * pack into a 32764-byte scratch array. It then prefixes the result with a 4-byte header that
 * holds the total length and CURRVERSION, each high byte first. Decode drops those 4 bytes and
 * runs unpack on the rest. The byte-array pack, unpack and load overloads check the buffer, wrap
 * it in a TDR buffer and call the overload that walks the fields in one fixed order. nExtLen says
 * how many leading bytes of szExtInfo count, and pack, unpack and visualize hold it to 0..512.
 */
using System;
using tsf4g_tdr_csharp;
namespace BestRankSvr
{

    /// <summary>
    /// Callers set the public fields directly. The wire order is nRankID, nGameID, dwUin,
    /// llBestScore, nExtLen, then nExtLen bytes of szExtInfo. pack, unpack and load must all keep
    /// this order.
    /// </summary>
    public class CNotifyBestScore_Int64 : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        //排行榜唯一ID
        public short nRankID;
        //游戏ID
        public short nGameID;
        //玩家Uin
        public uint dwUin;
        //玩家成绩，由低到高
        public long llBestScore;
        //截断额外记录数据长度
        public short nExtLen;
        //额外记录的数据，可存储Roleid或者截断
        public System.Byte [] szExtInfo;


        /// <summary>
        /// szExtInfo is allocated at 512 bytes, the bound used by every range check and by load's
        /// fixed read. This happens before construct sets the scalar defaults.
        /// </summary>
        public CNotifyBestScore_Int64()
        {
            szExtInfo = new System.Byte [512];
            construct();
        }



        /// <summary>
        /// Both version constants are 1, so every cutVer passed to pack, unpack or load ends up as
        /// 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;


        /// <summary>
        /// Resets the scalars only: both IDs to -1, and Uin, score and nExtLen to 0. szExtInfo
        /// keeps whatever bytes an earlier unpack or load left; with nExtLen at 0, pack and
        /// visualize ignore them. Returns TDR_NO_ERROR every time.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
             tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            nRankID = unchecked((short)-1); 
            nGameID = unchecked((short)-1); 
            dwUin = 0; 
            llBestScore = (long)0; 
            nExtLen = 0; 

        return iRet;
        }

        /// <summary>
        /// Packs with cutVer 0, meaning CURRVERSION, then writes into the caller's buffer from
        /// index 0, so that buffer must hold usedSize bytes. Example: nExtLen 3 gives a 21-byte
        /// payload (2+2+4+8+2+3) and usedSize 25. The frame is then 0x00 0x19 0x00 0x01 followed by
        /// the payload. On failure usedSize becomes 0 and buffer is not written.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int usedSize1 = 0;
            byte[] buf = new byte[32764];

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref buf, 32764, ref usedSize1, 0);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // The stored length counts the 4 header bytes as well as the payload.
                usedSize = usedSize1+4;
                Int16 wLen = (Int16)(usedSize);
                // HostToNetworkOrder followed by GetBytes puts the high byte first on any host, so
                // the length is big-endian in the frame.
                wLen = System.Net.IPAddress.HostToNetworkOrder(wLen);
                byte[] a = System.BitConverter.GetBytes(wLen);
                buffer[0] = a[0];
                buffer[1] = a[1];

                Int16 wVersion = (Int16)CURRVERSION;
                wVersion = System.Net.IPAddress.HostToNetworkOrder(wVersion);
                byte[] b = System.BitConverter.GetBytes(wVersion);
                buffer[2] = b[0];
                buffer[3] = b[1];

                for (int i = 4; i < usedSize; i++)
                {
                    buffer[i] = buf[i - 4];
                }
            }

            else
            {
                usedSize = 0;
            }
            return iRet;
        }

        /// <summary>
        /// Does not read or check the length or version header. It copies bytes 4..size-1 into a
        /// new array and unpacks size-4 bytes with cutVer 0. size is meant to be the whole frame
        /// length, as Encode reports in usedSize.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            byte[] buf = new byte[size];
            for (int i = 4; i < size; i++)
            {
                buf[i-4] = buffer[i];
            }

            int usedSize = 0;
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref buf, size-4, ref usedSize, 0);

            return iRet;
        }
        
        /// <summary>
        /// Rejects a null or empty buffer, or a size larger than the buffer, before packing. buffer
        /// and usedSize are updated only on success, so a failed call leaves the caller's usedSize
        /// as it was.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,  ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // cutVer 0, or any value above CURRVERSION, becomes CURRVERSION; for example, 0 and 7
            // both become 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }


            // Rejects a cutVer below BASEVERSION. With both constants at 1, the normalized value
            // is 1 and passes.
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // Writes must match unpack and load byte for byte: 2+2+4+8+2 bytes of fixed fields,
            // then the extra bytes.
            iRet = destBuf.writeInt16(this.nRankID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt32(this.dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt64(this.llBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nExtLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The range check runs after nExtLen has been written. When it fails, the byte-array
            // overload reports no usedSize, so the partial output is not counted.
            if (0 > this.nExtLen)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (512 < this.nExtLen)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the first nExtLen bytes are written; with nExtLen 0, nothing follows the length
            // field.
            for (int i=0; i<this.nExtLen; i++)
            {
            iRet = destBuf.writeUInt8(this.szExtInfo[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
        return iRet;
        }

        /// <summary>
        /// Uses the same buffer checks as pack. usedSize is set from the read buffer even when
        /// unpack fails, which shows how far reading got.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }


            if ( BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            iRet = srcBuf.readInt16( ref this.nRankID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readInt16( ref this.nGameID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32( ref this.dwUin);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readInt64( ref this.llBestScore);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readInt16( ref this.nExtLen);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            // Checked right after reading, so the loop below stays within szExtInfo's 512 slots.
            // Bytes past nExtLen keep their previous contents.
            if ( 0 > this.nExtLen )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 512 < this.nExtLen )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for(int i=0; i<this.nExtLen; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szExtInfo[i]);
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
                {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Uses the same buffer checks and usedSize reporting as the unpack wrapper, but calls the
        /// load overload.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size,  ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Unlike unpack, this calls disableEndian on srcBuf first and reads a fixed layout.
        /// nExtLen is read but neither checked nor used to bound the loop, and all 512 szExtInfo
        /// bytes are read. One record therefore always takes 2+2+4+8+2+512 = 530 bytes.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }


            if ( BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            iRet = srcBuf.readInt16( ref this.nRankID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readInt16( ref this.nGameID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32( ref this.dwUin);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readInt64( ref this.llBestScore);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readInt16( ref this.nExtLen);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            for(int i=0; i<512; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szExtInfo[i]);
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
                {
                    return iRet;
                }
            }
            return iRet;
        }


        /// <summary>
        /// Builds a fresh TdrVisualBuf and returns its text in buffer even when visualize fails
        /// partway. In that case buffer holds only the part written before the error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints each scalar with printVariable. For szExtInfo it writes a printArray header
        /// carrying nExtLen, then each of the first nExtLen bytes in decimal, then one trailing
        /// separator. An nExtLen outside 0..512 stops the dump with the same errors pack returns.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankID]", "{0:d}", this.nRankID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", this.nGameID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", this.dwUin);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llBestScore]", "{0:d}", this.llBestScore);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nExtLen]", "{0:d}", this.nExtLen);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            if ( 0 > this.nExtLen )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 512 < this.nExtLen )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szExtInfo]", this.nExtLen);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            for(int i=0; i<this.nExtLen; i++)
            {
                iRet = destBuf.sprintf("{0:d}", this.szExtInfo[i]);
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            return iRet;
        }


        /// <summary>
        /// Checks the buffer length, then defers to the overload below. That overload returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so this method never yields
        /// a size.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo )
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input, without reading srcBuf.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
             return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
