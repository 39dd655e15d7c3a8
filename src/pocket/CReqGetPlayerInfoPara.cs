/*
 * Holds the parameters of a get-player-info request and converts them between its fields and the
 * TDR binary, delimited-text and visual forms, as well as a framed message. Encode packs the
 * fields into a scratch array, then copies them in behind a 4-byte header that holds the total
 * length and the version, both in network byte order. Decode skips those four bytes and unpacks
 * the rest. pack, unpack and load all walk the fields in one fixed order, pass the same buffer and
 * cut version into the nested stPayInfo, and stop at the first error. The constructor creates
 * stPayInfo before construct sets the defaults.
 */
using System;
using System.Text;
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CReqGetPlayerInfoPara : tsf4g_csharp_interface, frame_encode_decode_interface 
    {
        /// <summary>
        /// The player identifier is written first, as an unsigned 64-bit value; construct gives it
        /// a default of 1 rather than 0.
        /// </summary>
        public ulong ullUin;
        public byte bNeedGameDBInfo;    //是否需要获取进度信息
        public short nGameID;    //当前游戏ID
        public byte bNeedGameMatchInfo;
        public byte bNeedJewelInfo;    //是否请求珠宝信息
        public ClientPayInfo stPayInfo;    //pay信息,商店
        /// <summary>
        /// construct sets this to 1, and it is written as a signed 32-bit value directly after
        /// stPayInfo.
        /// </summary>
        public int iRspVersion;    //请求时的包版本
        public byte bNeedProfileInfo;    //是否请求头像信息
        public byte bNeedExtraIdent;    //是否带上向服务器申请QQ红钻的额外标识
        public CReqGetPlayerInfoPara()
        {
            		// stPayInfo has to exist before construct runs, because construct calls
            		// stPayInfo.construct; swapping these two lines would throw a
            		// NullReferenceException.
            		stPayInfo = new ClientPayInfo();
        // The result is discarded. If stPayInfo.construct fails, the fields after it keep their C#
        // defaults, so iRspVersion stays 0 instead of 1.
        construct();
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        //
        // * -- the initalization function
        // 
        // * @return  0 -- success, >0 -- failure
        // 
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // The defaults are ullUin 1 and iRspVersion 1, with every flag byte and nGameID set to
            // 0.
            ullUin = 1;
            bNeedGameDBInfo = (byte)0;
            nGameID = (short)0;
            bNeedGameMatchInfo = (byte)0;
            bNeedJewelInfo = (byte)0;
            // An error returns at once, leaving the fields after stPayInfo unset by this call.
            iRet = stPayInfo.construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRspVersion = (int)1;
            bNeedProfileInfo = (byte)0;
            bNeedExtraIdent = (byte)0;

            return iRet;
        }

        //
        // * 打包 --- 将CReqGetPlayerInfoPara的变量按照其二进制网络传输的方式打包到buffer中
        // * @param[in] buffer 给定的输出缓冲区
        // * @param[in] size 给定的缓冲区空间大小
        // * @param[in,out] usedSize 传入已经使用了的缓冲区的大小，传出存储本结构后的缓冲区大小
        // * @param[in] cutVer 版本剪裁选项，满足 BASEVERSION <= cutVer <= CURRVERSION ,
        // *                  cutver == 0, CURRVERSION == 0表示不剪裁, 
        // *                  而其他情况将按照[BASEVERSION, cutver]闭区间来剪裁
        // * @return 成功返回TdrError::ErrorType::TDR_NO_ERROR, 出错返回其他相应的TdrError::ErrorType的值
        // 
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            // The scratch array holds 32764 bytes (32760 + 4), and pack is limited to that size; a
            // cutVer of 0 means the current version.
            int iTmpBufferUsedLen = 0;
            byte[] buf = new byte[32760+4];
            TdrError.ErrorType iRet = this.pack(ref buf, 32764,ref iTmpBufferUsedLen, 0);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // The length counts the header as well: a 25-byte payload gives usedSize 29, which
                // goes into the first two bytes.
                usedSize = iTmpBufferUsedLen + 4;
                
                //写包大小
                Int16 len = (Int16)usedSize;
                // Swapping to network order and then taking the host-order bytes puts the high
                // byte first on any host, so 29 is stored as 0x00 then 0x1D.
                len = System.Net.IPAddress.HostToNetworkOrder(len);
                byte[] tmpBuffer = BitConverter.GetBytes(len);
                buffer[0] = tmpBuffer[0];
                buffer[1] = tmpBuffer[1];
                
                //写版本号
                Int16 ver = System.Net.IPAddress.HostToNetworkOrder((short)(CURRVERSION));
                tmpBuffer = BitConverter.GetBytes(ver);
                buffer[2] = tmpBuffer[0];
                buffer[3] = tmpBuffer[1];
                
                // The payload is copied after the header into the caller's array, which is never
                // resized, so that array must already hold at least usedSize bytes.
                for( int i = 4; i < usedSize; i++)
                {
                    buffer[i] = buf[i-4];
                }
            }
            else
            {
                // After a failure nothing is written to the caller's array and usedSize reports 0.
                usedSize = 0;
            }
            return iRet;
        }
        /// <summary>
        /// The buffer must hold a whole framed message, with size counting the 4 header bytes.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // The array is size bytes long but only size-4 bytes get filled; unpack is told
            // size-4, so the 4 unused trailing bytes are never read.
            byte[] networkBuf = new byte[size];
            // The header's length and version bytes are skipped without being compared to size or
            // CURRVERSION.
            for(int i = 4; i < size; i++)
            {
                networkBuf[i-4] = buffer[i];
            }
            int iTmpUsedSize = 0;
            // The consumed size is thrown away. Fields read before a failure keep their new
            // values, so a short message leaves a mix of new and old fields.
            TdrError.ErrorType iRet = this.unpack(ref networkBuf, size-4, ref iTmpUsedSize, 0);
            return iRet;
        }
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // A null or empty array, or a size larger than the array, is rejected before any
            // writing.
            if( null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            
            // The buffer reference and usedSize change only on success.
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;

        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // The cut version is normalized so that 0 or anything above 1 becomes 1; with
            // BASEVERSION at 1 the next check cannot fail.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if(BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // This write order sets the wire layout, and unpack and load must read in exactly the
            // same order: 19 bytes of scalar fields (8+1+2+1+1+4+1+1) plus whatever stPayInfo
            // writes between bNeedJewelInfo and iRspVersion.
            iRet = destBuf.writeUInt64(ullUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(bNeedGameDBInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(bNeedGameMatchInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(bNeedJewelInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The nested record is written into the same buffer with the same cut version, so its
            // bytes sit inline between the flags and iRspVersion.
            iRet = stPayInfo.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iRspVersion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(bNeedProfileInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(bNeedExtraIdent);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;

        }

        //
        // * 解包 --- 将CReqGetPlayerInfoPara的变量按照其二进制网络传输的方式从缓冲区解析出来
        // * @param[in] buffer 给定的输入缓冲区
        // * @param[in] size 给定的缓冲区的数据大小
        // * @param[in,out] usedSize 传入已经解析了的缓冲区的大小，传出包括了本结构后的缓冲区已经解析的大小
        // * @param[in] cutVer 版本剪裁选项，满足 BASEVERSION <= cutVer <= CURRVERSION ,
        // *                  cutver == 0, CURRVERSION == 0表示不剪裁, 
        // *                  而其他情况将按照[BASEVERSION, cutver]闭区间来剪裁
        // * @return 成功返回TdrError::ErrorType::TDR_NO_ERROR, 出错返回其他相应的TdrError::ErrorType的值
        // 
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpack fails, reporting how far the reader got.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The reads follow pack's write order field for field; any change to one has to be
            // made in pack, unpack and load together.
            iRet = srcBuf.readUInt64(ref ullUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bNeedGameDBInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bNeedGameMatchInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bNeedJewelInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The nested unpack reads its bytes from the same srcBuf, so iRspVersion is read from
            // where stPayInfo stopped.
            iRet = stPayInfo.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iRspVersion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bNeedProfileInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bNeedExtraIdent);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;

        }

        //
        // * 加载 --- 将CReqGetPlayerInfoPara的变量从One-Line的定界符文本格式的缓冲区中加载出来
        // * @param[out] buffer 传出的存储加载变量的结果的缓冲区
        // * @param[in] size 缓冲区的空间大小
        // * @param[in] cutVer 版本剪裁选项，满足 BASEVERSION <= cutVer <= CURRVERSION ,
        // *                  cutver == 0, CURRVERSION == 0表示不剪裁, 
        // *                  而其他情况将按照[BASEVERSION, cutver]闭区间来剪裁
        // * @return 成功返回TdrError::ErrorType::TDR_NO_ERROR, 出错返回其他相应的TdrError::ErrorType的值
        // 
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
            // Endian handling is switched off before any read, and stPayInfo.load below reads from
            // this same buffer after that.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readUInt64(ref ullUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bNeedGameDBInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bNeedGameMatchInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bNeedJewelInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The nested record is loaded from the same buffer and cut version, between
            // bNeedJewelInfo and iRspVersion, as in unpack.
            iRet = stPayInfo.load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iRspVersion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bNeedProfileInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bNeedExtraIdent);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;

        }
        
        
        //
        // * 可视化 --- 将CReqGetPlayerInfoPara的变量以自描述的格式可视化到缓冲区
        // * @param[out] buffer 存储可视化结果的输出缓冲区
        // * @param[in] indent 每行前导的空格的个数
        // * @param[in] separator 分割标示符，隔离域名和域值的分隔符，一般使用'='。
        // * @return 成功返回TdrError::ErrorType::TDR_NO_ERROR, 出错返回其他相应的TdrError::ErrorType的值
        // 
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
            // Numeric fields print in decimal with {0:d}, and flag bytes print in two-digit hex,
            // so a flag of 1 shows as 0x01.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNeedGameDBInfo]", "0x{0:x2}", bNeedGameDBInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNeedGameMatchInfo]", "0x{0:x2}", bNeedGameMatchInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNeedJewelInfo]", "0x{0:x2}", bNeedJewelInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The [stPayInfo] entry is written before the nested record's own fields are appended.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPayInfo]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // A negative indent is passed through unchanged; otherwise the nested fields go one
            // level deeper, so indent 2 becomes 3.
            if (0 > indent)
            {
                iRet = stPayInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stPayInfo.visualize(ref destBuf, indent+1, separator);
            }
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The fields after stPayInfo print at the caller's indent again, in the same order as
            // the wire layout.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRspVersion]", "{0:d}", iRspVersion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNeedProfileInfo]", "0x{0:x2}", bNeedProfileInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNeedExtraIdent]", "0x{0:x2}", bNeedExtraIdent);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;

        }

        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // Even a valid buffer leads only to the TDR_ERR_HAVE_NOT_SET_SIZEINFO result of the
            // overload below.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }

        
        /// <summary>
        /// This overload returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and leaves sizeInfo
        /// unchanged, because this record has no size field.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            /* have not set size info, do nothing */
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        
    }// class CReqGetPlayerInfoPara

}// namespace Pocket
