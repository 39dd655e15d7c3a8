/*
 * Converts a record to and from bytes, and renders it as text. The record holds a rank ID and a
 * game ID, up to 2 int keys, up to 32 signed bytes and up to 1000 nested TBestRankInfo entries,
 * each array with its own count field. Encode packs into a 32764-byte scratch array and adds a
 * 4-byte header holding length and version, each high byte first. Decode drops that header and
 * unpacks. pack and unpack handle only the counted elements and reject counts out of range, while
 * load reads every slot of every array. Nested entries go through the same-named methods on each
 * TBestRankInfo, which share the TDR buffer and cutVer.
 */
using System;
using tsf4g_tdr_csharp;
namespace BestRankSvr
{

    /// <summary>
    /// All three arrays are allocated at full size in the constructor and never resized. nKeyNum,
    /// chTransplatomLength and nFoundCount say how many leading elements of Keys,
    /// szTransplatomBuffer and astBestRankInfos are live.
    /// </summary>
    public class CRspQueryBestRankByKey : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        //int本次查询排行榜的ID
        public int iRankID;
        //查询游戏ID
        public short nGameID;
        //要查询的Key个数
        public short nKeyNum;
        //查询的键集
        public System.Int32 [] Keys;

        //自定义上送字段存储区的有效字节数
        public sbyte chTransplatomLength;
        //自定义上送字段存储区内容
        public sbyte [] szTransplatomBuffer;

        //本次返回的记录个数
        public short nFoundCount;
        //排行榜记录存储区
        public TBestRankInfo [] astBestRankInfos;


        /// <summary>
        /// Creates all 1000 TBestRankInfo objects up front, because construct, unpack and load call
        /// methods on slots directly; construct then resets the scalars and every entry.
        /// </summary>
        public CRspQueryBestRankByKey()
        {
            Keys = new System.Int32 [2];
            szTransplatomBuffer = new sbyte [32];
            astBestRankInfos = new TBestRankInfo [1000];
            for ( int i=0; i<1000; ++i )
            {
                astBestRankInfos[i] = new TBestRankInfo();
            }
            construct();
        }



        /// <summary>
        /// Both version constants are 1, so every cutVer, including the one passed on to nested
        /// entries, ends up as 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;


        /// <summary>
        /// Resets the scalars, then calls construct on all 1000 entries whatever nFoundCount is,
        /// and returns the first non-success result from an entry. Keys and szTransplatomBuffer are
        /// not cleared; counts of 0 keep them out of pack and visualize.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
             tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            iRankID = (int)-1; 
            nGameID = unchecked((short)-1); 
            nKeyNum = (short)0; 
            chTransplatomLength = (sbyte)0; 
            nFoundCount = (short)0; 

            for ( int i =0; i<1000; ++i)
            {
                iRet = astBestRankInfos[i].construct();
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet )
                    return iRet;

            }
        return iRet;
        }

        /// <summary>
        /// Writes the total length (including the 4 header bytes), then CURRVERSION, each high byte
        /// first, then the payload copied from index 4. Example: nKeyNum 2, chTransplatomLength 5
        /// and nFoundCount 0 give 4+2+2+8+1+5+2 = 24 payload bytes and usedSize 28. The caller's
        /// buffer must hold usedSize bytes. On failure usedSize becomes 0.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int usedSize1 = 0;
            byte[] buf = new byte[32764];

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref buf, 32764, ref usedSize1, 0);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                usedSize = usedSize1+4;
                Int16 wLen = (Int16)(usedSize);
                // HostToNetworkOrder plus GetBytes puts the high byte first whatever the host byte
                // order.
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
        /// Skips the 4 header bytes without checking them and unpacks the remaining size-4 bytes
        /// with cutVer 0. size is the full frame length.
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
        /// Rejects a null or empty buffer, or a size larger than it. buffer and usedSize are
        /// updated only when packing succeeds.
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

            // cutVer 0 or above CURRVERSION becomes CURRVERSION; for example, 0 and 5 both become
            // 1. The result is what every nested pack receives.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }


            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // Layout: iRankID (4), nGameID (2), nKeyNum (2), nKeyNum ints, chTransplatomLength
            // (1), that many bytes, nFoundCount (2), then nFoundCount packed entries. unpack reads
            // in exactly this order.
            iRet = destBuf.writeInt32(this.iRankID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nGameID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nKeyNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Each count is written first and checked afterwards against its array size: 0..2 keys
            // here, 0..32 bytes and 0..1000 entries below. A failed check ends pack with the count
            // already written to destBuf.
            if (0 > this.nKeyNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (2 < this.nKeyNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i=0; i<this.nKeyNum; i++)
            {
            iRet = destBuf.writeInt32(this.Keys[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt8(this.chTransplatomLength);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > this.chTransplatomLength)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (32 < this.chTransplatomLength)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // chTransplatomLength is a signed byte, so values 33..127 fail the upper check and
            // negative values fail the lower one.
            for (int i=0; i<this.chTransplatomLength; i++)
            {
            iRet = destBuf.writeInt8(this.szTransplatomBuffer[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nFoundCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > this.nFoundCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (1000 < this.nFoundCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Each entry packs itself into the same destBuf, so its bytes follow directly after
            // the previous ones. Entries past nFoundCount are not written.
            for (int i=0; i<this.nFoundCount; i++)
            {
                iRet = astBestRankInfos[i].pack(ref destBuf, cutVer);
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
        return iRet;
        }

        /// <summary>
        /// usedSize is taken from the read buffer whether or not unpack succeeded.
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


            iRet = srcBuf.readInt32( ref this.iRankID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readInt16( ref this.nGameID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readInt16( ref this.nKeyNum);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            // Checking each count right after reading it keeps the following loop inside its fixed
            // array. For example, nKeyNum 3 from the wire returns TDR_ERR_REFER_SURPASS_COUNT
            // before Keys is indexed.
            if ( 0 > this.nKeyNum )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 2 < this.nKeyNum )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for(int i=0; i<this.nKeyNum; i++)
            {
                iRet = srcBuf.readInt32(ref this.Keys[i]);
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
                {
                    return iRet;
                }
            }

            // Read as a signed byte, so a wire value with the top bit set becomes negative and
            // fails the lower-bound check below.
            iRet = srcBuf.readInt8( ref this.chTransplatomLength);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            if ( 0 > this.chTransplatomLength )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 32 < this.chTransplatomLength )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for(int i=0; i<this.chTransplatomLength; i++)
            {
                iRet = srcBuf.readInt8(ref this.szTransplatomBuffer[i]);
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
                {
                    return iRet;
                }
            }

            iRet = srcBuf.readInt16( ref this.nFoundCount);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            if ( 0 > this.nFoundCount )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 1000 < this.nFoundCount )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Each entry continues reading from the shared srcBuf. Entries from nFoundCount on
            // keep whatever an earlier unpack, load or construct left in them.
            for(int i=0; i<this.nFoundCount; i++)
            {
                iRet = astBestRankInfos[i].unpack(ref srcBuf, cutVer);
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
        /// Calls disableEndian on srcBuf, then reads a fixed-size image. The three counts are read
        /// but neither checked nor used to limit the loops, so both Keys slots, all 32 bytes and
        /// all 1000 entries are read. The fields before the entries always take 4+2+2+8+1+32+2 = 51
        /// bytes.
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


            iRet = srcBuf.readInt32( ref this.iRankID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readInt16( ref this.nGameID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = srcBuf.readInt16( ref this.nKeyNum);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            for(int i=0; i<2; i++)
            {
                iRet = srcBuf.readInt32(ref this.Keys[i]);
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
                {
                    return iRet;
                }
            }

            iRet = srcBuf.readInt8( ref this.chTransplatomLength);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            for(int i=0; i<32; i++)
            {
                iRet = srcBuf.readInt8(ref this.szTransplatomBuffer[i]);
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
                {
                    return iRet;
                }
            }

            iRet = srcBuf.readInt16( ref this.nFoundCount);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            // Each entry's load uses the same srcBuf and continues where the previous one stopped.
            // The first failing entry ends the read, leaving later entries untouched.
            for(int i=0; i<1000; i++)
            {
                iRet = astBestRankInfos[i].load(ref srcBuf, cutVer);
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
                {
                    return iRet;
                }
            }
            return iRet;
        }


        /// <summary>
        /// Builds a fresh TdrVisualBuf and returns its text in buffer even if visualize stops
        /// partway.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Dumps scalars with printVariable. Each counted array gets a printArray header with its
        /// count, then its counted elements, then one separator. Keys print in decimal;
        /// chTransplatomLength and its bytes print as 0x-prefixed two-digit hex. A count out of
        /// range stops the dump with the same errors pack returns.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", this.iRankID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", this.nGameID);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nKeyNum]", "{0:d}", this.nKeyNum);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            if ( 0 > this.nKeyNum )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 2 < this.nKeyNum )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[Keys]", this.nKeyNum);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            for(int i=0; i<this.nKeyNum; i++)
            {
                iRet = destBuf.sprintf("{0:d}", this.Keys[i]);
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
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", this.chTransplatomLength);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            if ( 0 > this.chTransplatomLength )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 32 < this.chTransplatomLength )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", this.chTransplatomLength);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            for(int i=0; i<this.chTransplatomLength; i++)
            {
                iRet = destBuf.sprintf("0x{0:x2}", this.szTransplatomBuffer[i]);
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
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFoundCount]", "{0:d}", this.nFoundCount);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            if ( 0 > this.nFoundCount )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 1000 < this.nFoundCount )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Null slots, which the constructor never creates, are skipped with no output.
            for(int i=0; i<this.nFoundCount; i++)
            {
                if ( astBestRankInfos[i] == null )
                {
                    continue;
                }
                // Writes a label carrying index i before each entry's own dump.
                iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBestRankInfos]", i, true);
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
                {
                    return iRet;
                }
                // A negative indent is passed through unchanged; otherwise each entry is printed
                // one level deeper than this record.
                if ( 0 > indent )
                {
                    iRet = astBestRankInfos[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astBestRankInfos[i].visualize(ref destBuf, indent+1, separator);
                }
                if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
                {
                    return iRet;
                }
            }
            return iRet;
        }


        /// <summary>
        /// Checks the buffer length, then defers to the overload below. That overload returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input, so sizeInfo is never set.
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
        /// Returns the same error for any input, without reading srcBuf.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
             return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
