/*
 * Carries one ranking query request and converts it between fields and bytes: a route buffer, rank
 * ID, game ID, up to two keys, a pass-through buffer, a nested player-info record, a start rank
 * and a top count. Encode packs the fields and prefixes a 2-byte big-endian total length and a
 * 2-byte version. Decode drops those 4 bytes and unpacks the rest. pack and unpack move only as
 * many array elements as the count fields give, load reads every array at full capacity, and
 * visualize renders the fields as text.
 */
namespace BestRankSvr
{
    using System;
    
    
    /// <summary>
    ///CReqQueryTopRankByKey</summary>
    public class CReqQueryTopRankByKey : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        /// <summary>
        ///szRouteBuffer的内存大小,当szRouteBuffer的单位是字节时有效</summary>
        public short nRouteLength;
        
        /// <summary>
        ///路由缓冲区, Row = nRouteLength; Col = 1, [64 + 0]; Size = 64 * (1); MaxSize = 64 * (1)</summary>
        public sbyte[] szRouteBuffer;
        
        /// <summary>
        ///排行榜ID</summary>
        public int iRankID;
        
        /// <summary>
        ///游戏ID</summary>
        public short nGameID;
        
        /// <summary>
        ///Keys的数目</summary>
        public short nKeyNum;
        
        /// <summary>
        ///Keys的值,                        Row = nKeyNum; Col = 1, [2 + 0]; Size = 4 * (1); MaxSize = 4 * (1)</summary>
        public int[] Keys;
        
        /// <summary>
        ///szTransplatomBuffer的内存大小,当szTransplatomBuffer的单位是字节时有效</summary>
        public sbyte chTransplatomLength;
        
        /// <summary>
        ///透传缓冲区, Row = chTransplatomLength; Col = 1, [32 + 0]; Size = 32 * (1); MaxSize = 32 * (1)</summary>
        public sbyte[] szTransplatomBuffer;
        
        /// <summary>
        ///  我的信息</summary>
        public TPlayerInfoX stMyInfo;
        
        /// <summary>
        ///排行榜起始名次 Size = 4 * (1); MaxSize = 4 * (1)</summary>
        public int iRankStart;
        
        /// <summary>
        ///排行榜前X名 Size = 2 * (1); MaxSize = 2 * (1)</summary>
        public short nTopCount;
        
        /// <summary>
        /// Allocates the arrays at their full capacities (64 route bytes, 2 keys, 32 pass-through
        /// bytes) and the nested record before construct runs, because construct calls
        /// stMyInfo.construct and the pack and unpack loops index these arrays up to their counts;
        /// the error code construct returns is discarded here.
        /// </summary>
        public CReqQueryTopRankByKey()
        {
            szRouteBuffer = new sbyte[64];
            Keys = new int[2];
            szTransplatomBuffer = new sbyte[32];
            stMyInfo = new TPlayerInfoX();
            this.construct();
        }
        
        /// <summary>
        ///Macro for BASEVERSION = 1</summary>
        public static readonly uint BASEVERSION = 1;
        
        /// <summary>
        ///Macro for CURRVERSION = 1</summary>
        public static readonly uint CURRVERSION = 1;
        
        /// <summary>
        ///设置各成员的默认值</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            // Both lengths and the key count start at 0, so an unfilled request packs no array
            // elements; array contents are not cleared, since only the counts decide how much of
            // them is written.
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            this.nRouteLength = 0;
            this.iRankID = -1;
            this.nGameID = -1;
            this.nKeyNum = 0;
            this.chTransplatomLength = 0;
            // Resets the nested record; if that fails the error is returned at once, and
            // iRankStart and nTopCount keep whatever values they had.
            iRet = this.stMyInfo.construct();
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            this.iRankStart = 1;
            this.nTopCount = 0;
            return iRet;
        }
        
        /// <summary>
        ///编码并加上长度和版本头的输出</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int buffer_len = 0;
            // The scratch buffer is 32768 minus the 4 header bytes, i.e. 32764, so that header
            // plus payload stays within 32768 bytes; cutVer 0 selects the current version.
            byte[] buffer_ = new byte[(32768 - (2 * sizeof(short)))];
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.@pack(ref buffer_, (32768 - (2 * sizeof(short))), ref buffer_len, 0);
            if ((iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                // The total length counts the header too: a 100-byte payload gives usedSize 104,
                // written below as the bytes 0x00 0x68.
                usedSize = (buffer_len + (2 * sizeof(short)));
                short shortnetlen = ((short)(usedSize));
                // HostToNetworkOrder followed by BitConverter.GetBytes yields the big-endian byte
                // sequence on hosts of either byte order, so byte 0 is always the high byte.
                shortnetlen = System.Net.IPAddress.HostToNetworkOrder(shortnetlen);
                byte[] netlen = System.BitConverter.GetBytes(shortnetlen);
                buffer[(int)(0)] = netlen[0];
                buffer[(int)(1)] = netlen[1];
                // The second header field is CURRVERSION, which is 1, so bytes 2 and 3 are 0x00
                // 0x01.
                short currversion = System.Net.IPAddress.HostToNetworkOrder(((short)(CURRVERSION)));
                byte[] current = System.BitConverter.GetBytes(currversion);
                buffer[(int)(2)] = current[0];
                buffer[(int)(3)] = current[1];
                int i;
                // Copies the payload in after the 4-byte header; the caller's buffer must already
                // hold at least usedSize bytes, as this method does not allocate it.
                for (i = (2 * sizeof(short)); i < usedSize; i++)
                {
                    buffer[i] = buffer_[(i - (2 * sizeof(short)))];
                }
            }
            else
            {
                // On a pack failure nothing is written to the caller's buffer and usedSize reports
                // 0.
                usedSize = 0;
            }
            return iRet;
        }
        
        /// <summary>
        ///去掉长度和版本头后解码的输入</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // Strips the 4-byte length and version header by copying from index 4 onward into a
            // buffer of the same size; the header values are skipped rather than read, and only
            // size minus 4 bytes are handed to unpack.
            byte[] buffer_ = new byte[size];
            int i;
            for (i = (2 * sizeof(short)); i < size; i++)
            {
                buffer_[(i - (2 * sizeof(short)))] = buffer[i];
            }
            int usedSize = 0;
            // cutVer 0 selects CURRVERSION; the byte count unpack consumed stays in a local and is
            // not returned, so any bytes after the message are ignored.
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.@unpack(ref buffer_, (size - (2 * sizeof(short))), ref usedSize, 0);
            return iRet;
        }
        
        /// <summary>
        ///在使用内存作为输入输出时调用的打包方法</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType @pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty buffer or a size larger than the array; size is then the
            // limit handed to the TdrWriteBuf.
            if (((buffer == null) 
                        || ((buffer.GetLength(0) == 0) 
                        || (size > buffer.GetLength(0)))))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.@pack(ref destBuf, cutVer);
            if ((iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                // Only on success are buffer and usedSize updated from the writer, buffer from its
                // begin pointer and usedSize from the bytes written; on failure usedSize keeps the
                // caller's value.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        
        /// <summary>
        ///内部由TDR的接口调用方法</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType @pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Normalises cutVer: 0 or anything above CURRVERSION becomes CURRVERSION. With
            // BASEVERSION and CURRVERSION both 1, every input ends as 1, so the too-small check
            // below only takes effect if BASEVERSION is raised above 1.
            if (((cutVer == 0) 
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION > cutVer))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The route length is written before it is range-checked, so the count precedes its
            // bytes on the wire; a value outside 0 to 64 aborts the pack after those 2 bytes have
            // already gone into the writer.
            iRet = destBuf.writeInt16(this.nRouteLength);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            if ((0 > this.nRouteLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((64 < this.nRouteLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            int i0;
            // Writes only the first nRouteLength bytes of the 64-byte array, one byte each; with
            // nRouteLength 3 this section is 2 + 3 = 5 bytes.
            for (i0 = 0; (i0 < this.nRouteLength); i0 = (i0 + 1))
            {
                iRet = destBuf.writeInt8(this.szRouteBuffer[i0]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            // Rank ID (4 bytes) and game ID (2 bytes) are fixed-size fields between the route
            // section and the key count.
            iRet = destBuf.writeInt32(this.iRankID);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nGameID);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nKeyNum);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            if ((0 > this.nKeyNum))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            // Keys has 2 slots, matching the constructor's allocation, so nKeyNum 3 fails here
            // before Keys[2] could be indexed.
            if ((2 < this.nKeyNum))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            int i1;
            for (i1 = 0; (i1 < this.nKeyNum); i1 = (i1 + 1))
            {
                iRet = destBuf.writeInt32(this.Keys[i1]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            // One signed byte carries the pass-through length; the 0 to 32 bound below keeps the
            // loop inside the 32-element array.
            iRet = destBuf.writeInt8(this.chTransplatomLength);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            if ((0 > this.chTransplatomLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((32 < this.chTransplatomLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            int i2;
            for (i2 = 0; (i2 < this.chTransplatomLength); i2 = (i2 + 1))
            {
                iRet = destBuf.writeInt8(this.szTransplatomBuffer[i2]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            // The nested record packs into the same writer with the same normalised cutVer, so its
            // bytes follow the pass-through section; with counts 3, 1 and 0 the bytes before it
            // total 5 + 4 + 2 + 2 + 4 + 1 = 18.
            iRet = this.stMyInfo.@pack(ref destBuf, cutVer);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            // Start rank and top count close the message: 4 + 2 bytes after the nested record.
            iRet = destBuf.writeInt32(this.iRankStart);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nTopCount);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            return iRet;
        }
        
        /// <summary>
        ///在使用内存作为输入输出时调用的解包方法</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Same buffer checks as pack; unlike pack, usedSize is set from the reader even when
            // unpacking fails, so it shows how far reading got.
            if (((buffer == null) 
                        || ((buffer.GetLength(0) == 0) 
                        || (size > buffer.GetLength(0)))))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.@unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        /// <summary>
        ///内部由TDR的接口调用方法</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType @unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Same version normalisation as pack, so every cutVer reads the version-1 layout.
            if (((cutVer == 0) 
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION > cutVer))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt16(ref this.nRouteLength);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            // Each count is validated right after it is read and before its loop, which keeps the
            // loop indexes inside the arrays the constructor allocated; a rejected count is still
            // left in the field.
            if ((0 > this.nRouteLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((64 < this.nRouteLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            int i0;
            for (i0 = 0; (i0 < this.nRouteLength); i0 = (i0 + 1))
            {
                // Only the first nRouteLength bytes are overwritten; the rest of szRouteBuffer
                // keeps its earlier contents, for example from a previous decode into the same
                // object.
                iRet = srcBuf.readInt8(ref this.szRouteBuffer[i0]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt32(ref this.iRankID);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nGameID);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nKeyNum);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            if ((0 > this.nKeyNum))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((2 < this.nKeyNum))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            int i1;
            for (i1 = 0; (i1 < this.nKeyNum); i1 = (i1 + 1))
            {
                iRet = srcBuf.readInt32(ref this.Keys[i1]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            // The length arrives as a signed byte, so a wire byte of 0x80 or above reads as
            // negative and is rejected below, as is anything above 32.
            iRet = srcBuf.readInt8(ref this.chTransplatomLength);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            if ((0 > this.chTransplatomLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((32 < this.chTransplatomLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            int i2;
            for (i2 = 0; (i2 < this.chTransplatomLength); i2 = (i2 + 1))
            {
                iRet = srcBuf.readInt8(ref this.szTransplatomBuffer[i2]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            // The nested record reads from the same reader right after the pass-through bytes, so
            // the stream must carry it where pack put it.
            iRet = this.stMyInfo.@unpack(ref srcBuf, cutVer);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iRankStart);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nTopCount);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            return iRet;
        }
        
        /// <summary>
        ///在使用内存作为输入输出时调用的导入方法</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Same buffer checks and the same usedSize reporting as unpack, but it reads the
            // fixed-size layout handled by the inner overload.
            if (((buffer == null) 
                        || ((buffer.GetLength(0) == 0) 
                        || (size > buffer.GetLength(0)))))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        /// <summary>
        ///内部由TDR的接口调用方法</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // Calls disableEndian on the reader before any read; unpack does not make this call.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (((cutVer == 0) 
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION > cutVer))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt16(ref this.nRouteLength);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            // Reads all 64 route bytes whatever nRouteLength holds, and no count read here is
            // range-checked, so the stream must carry every array at full capacity: 2 + 64 + 4 + 2
            // + 2 + 8 + 1 + 32 = 115 bytes before stMyInfo and 6 after it.
            int i0;
            for (i0 = 0; (i0 < 64); i0 = (i0 + 1))
            {
                iRet = srcBuf.readInt8(ref this.szRouteBuffer[i0]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt32(ref this.iRankID);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nGameID);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nKeyNum);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            int i1;
            // Both key slots are read even when nKeyNum is 0 or 1.
            for (i1 = 0; (i1 < 2); i1 = (i1 + 1))
            {
                iRet = srcBuf.readInt32(ref this.Keys[i1]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt8(ref this.chTransplatomLength);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            int i2;
            for (i2 = 0; (i2 < 32); i2 = (i2 + 1))
            {
                iRet = srcBuf.readInt8(ref this.szTransplatomBuffer[i2]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            // The nested record is read with its load overload rather than unpack, from the same
            // reader and with the same cutVer.
            iRet = this.stMyInfo.load(ref srcBuf, cutVer);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iRankStart);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nTopCount);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            return iRet;
        }
        
        /// <summary>
        ///在使用内存作为输入输出时调用的按照可读文本格式导出方法</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            // Builds the text in a fresh TdrVisualBuf and returns its contents in buffer even when
            // an error stopped the output partway.
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        
        /// <summary>
        ///内部由TDR的接口调用方法</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // The count is printed before it is checked, so an out-of-range nRouteLength still
            // shows in the text before the method returns the error.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRouteLength]", "{0:d}", this.nRouteLength);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            if ((0 > this.nRouteLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((64 < this.nRouteLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // printArray writes a header carrying the element count, then each byte is appended as
            // two hex digits, and a separator closes the list.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szRouteBuffer]", this.nRouteLength);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            int i0;
            for (i0 = 0; (i0 < this.nRouteLength); i0 = (i0 + 1))
            {
                iRet = destBuf.sprintf("0x{0:x2}", this.szRouteBuffer[i0]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", this.iRankID);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", this.nGameID);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nKeyNum]", "{0:d}", this.nKeyNum);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            if ((0 > this.nKeyNum))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((2 < this.nKeyNum))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[Keys]", this.nKeyNum);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            int i1;
            for (i1 = 0; (i1 < this.nKeyNum); i1 = (i1 + 1))
            {
                iRet = destBuf.sprintf("{0:d}", this.Keys[i1]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            // The pass-through length is printed in hex, unlike the decimal counts above.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", this.chTransplatomLength);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            if ((0 > this.chTransplatomLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((32 < this.chTransplatomLength))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", this.chTransplatomLength);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            int i2;
            for (i2 = 0; (i2 < this.chTransplatomLength); i2 = (i2 + 1))
            {
                iRet = destBuf.sprintf("0x{0:x2}", this.szTransplatomBuffer[i2]);
                if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            // Prints a header for the nested record, then lets it print its own fields one indent
            // level deeper; a negative indent is passed through unchanged rather than incremented.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stMyInfo]", true);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            if ((0 > indent))
            {
                iRet = this.stMyInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stMyInfo.visualize(ref destBuf, (indent + 1), separator);
            }
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankStart]", "{0:d}", this.iRankStart);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTopCount]", "{0:d}", this.nTopCount);
            if ((iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR))
            {
                return iRet;
            }
            return iRet;
        }
        
        /// <summary>
        ///获得sizeinfo的信息</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // Checks the buffer and wraps it in a reader, then defers to the inner overload;
            // sizeInfo is not changed on any path.
            if (((buffer.GetLength(0) == 0) 
                        || (size > buffer.GetLength(0))))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        
        /// <summary>
        ///内部由TDR的接口调用方法</summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading anything, so this type
            // supplies no size-info value; a message's length is available from the header Encode
            // writes.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
