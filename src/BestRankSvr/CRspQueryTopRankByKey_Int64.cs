/*
 * Holds a fixed-layout record and converts it to and from bytes with the tsf4g_tdr_csharp buffer
 * types; the record has integer fields, a two-slot key array, a 32-byte buffer and up to 1000
 * nested TBestRankInfo_Int64 entries. Encode packs the fields into a scratch body buffer with
 * pack, then puts a four-byte header in front: the total length, then CURRVERSION, both
 * big-endian. Decode drops that header and hands the rest to unpack. pack and unpack walk the
 * fields in one fixed order and move only as many array elements as the matching count field says,
 * while load reads every slot of each array. visualize prints the same fields as text, and every
 * step stops at the first error code and returns it.
 */
using System;
using System.Net;
using System.Text;
using tsf4g_tdr_csharp;

namespace BestRankSvr
{
	public class CRspQueryTopRankByKey_Int64 : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		/// <summary>
		/// Allocates every array at its full capacity once, so later decodes can fill slots in
		/// place without allocating; construct then sets the default values.
		/// </summary>
		public CRspQueryTopRankByKey_Int64()
		{
			Keys = new int[2];
			szTransplatomBuffer = new sbyte[32];
			stPlayerBestRankInfo = new TBestRankInfo_Int64();
			astBestRankInfos = new TBestRankInfo_Int64[1000];
			for (int i = 0; i < 1000; ++i) 
			{
		 		astBestRankInfos[i] = new TBestRankInfo_Int64();
		 	}
			construct();
		}
		
		/// <summary>
		/// 版本信息
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		/// <summary>
		/// Written into the Encode header and used as the upper bound for cutVer; with BASEVERSION
		/// also 1, every accepted cutVer ends up as 1.
		/// </summary>
		public static readonly uint CURRVERSION = 1;
		public Int32 iRankID;
		
		public Int16 nGameID;
		
		/// <summary>
		/// Number of Keys slots in use; pack, unpack and visualize accept only 0 to 2, the length
		/// of Keys.
		/// </summary>
		public Int16 nKeyNum;
		
		public Int32[] Keys;
		
		/// <summary>
		/// Number of szTransplatomBuffer bytes in use; pack, unpack and visualize accept only 0 to
		/// 32.
		/// </summary>
		public SByte chTransplatomLength;
		
		public SByte[] szTransplatomBuffer;
		
		public Int32 iRankStart;
		
		public Int16 nTopCount;
		
		public Int32 iResultID;
		
		public TBestRankInfo_Int64 stPlayerBestRankInfo;
		
		public Int16 nTotalCount;
		
		/// <summary>
		/// Number of astBestRankInfos entries in use; pack, unpack and visualize accept only 0 to
		/// 1000, and nTotalCount is never checked against it.
		/// </summary>
		public Int16 nFoundCount;
		
		public TBestRankInfo_Int64[] astBestRankInfos;
		
		public TdrError.ErrorType construct()
		{
			// Resets scalars to their defaults and calls construct on each nested record,
			// returning the first non-success code; arrays keep their current contents apart from
			// the nested records.
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Defaults are -1 for iRankID and nGameID and 1 for iRankStart, while counts and
			// iResultID start at 0, so a fresh object packs no keys, no buffer bytes and no
			// entries.
			iRankID = (int)-1;
			nGameID = (short)-1;
			nKeyNum = (short)0;
			chTransplatomLength = (sbyte)0;
			iRankStart = (int)1;
			nTopCount = (short)0x0;
			iResultID = (int)0;
			iRet = stPlayerBestRankInfo.construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
		 		return iRet;
		 	}
			nTotalCount = (short)0;
			nFoundCount = (short)0;
			for (int i = 0; i < 1000; ++i) 
			{
		 		iRet = astBestRankInfos[i].construct();
		 		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		 		{
		 			return iRet;
		 		}
		 	}
			return iRet;
		}
        //协议工具类接口
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            // The body is built in a separate 32764-byte scratch array so the header length can be
            // written after the body size is known.
            int offset = 0;
            byte[] bodyBuffer = new byte[32764];
            //编码到包体
            TdrError.ErrorType itemRet = this.pack(ref bodyBuffer, 32764, ref offset, 0);
            if (TdrError.ErrorType.TDR_NO_ERROR == itemRet)
            {
                //编码包头
                usedSize = offset + 4;
                // HostToNetworkOrder followed by GetBytes yields the bytes in big-endian order
                // whatever the machine's byte order is.
                short totalLen = IPAddress.HostToNetworkOrder((short)usedSize);
                byte[] lenBuffer = BitConverter.GetBytes(totalLen);
                buffer[0] = lenBuffer[0];
                buffer[1] = lenBuffer[1];
                short version = IPAddress.HostToNetworkOrder((short)CURRVERSION);
                byte[] versionBuffer = BitConverter.GetBytes(version);
                buffer[2] = versionBuffer[0];
                buffer[3] = versionBuffer[1];

                for (int j = 4; j < usedSize; j++)
                {
                    buffer[j] = bodyBuffer[j - 4];
                }
            }
            else
            {
                // On failure usedSize is 0 and buffer is left untouched.
                usedSize = 0;
            }
            return itemRet;
        }

        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // Skips the four header bytes without checking their length or version; the body copy
            // is size bytes long, but only its first size - 4 bytes are filled and passed to
            // unpack.
            byte[] bodyBuffer = new byte[size];
            for (int i = 4; i < size; i++)
            {
                bodyBuffer[i - 4] = buffer[i];
            }
            int offset = 0;
            return this.unpack(ref bodyBuffer, size - 4, ref offset, 0);
        }
        /// <summary>
        /// 编码
        /// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
            
			// Rejects a null or empty array, or a size larger than the array; on success buffer
			// becomes the write buffer's begin pointer and usedSize its byte count, and on failure
			// usedSize keeps its old value.
			if(null==buffer || 0==buffer.GetLength(0) || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, (int)size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			
			return iRet;
		}
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf ,uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 or one above CURRVERSION falls back to CURRVERSION, so callers can
			// pass 0 to mean the newest layout.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if( BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			//编码iRankID
			{		
				iRet = destBuf.writeInt32( iRankID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;		
				}
			}
			//编码nGameID
			{		
				iRet = destBuf.writeInt16( nGameID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;		
				}
			}
			//编码nKeyNum
			{		
				iRet = destBuf.writeInt16( nKeyNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;		
				}
			}
			// Each count is written first and then range-checked, so an out-of-range count fails
			// after its own bytes are already in destBuf.
			if((int) 0 > nKeyNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if(2 < nKeyNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Only the first nKeyNum keys are written; with nKeyNum 1 the body gets one Int32 here
			// and Keys[1] is skipped.
			for (int i0 = 0;i0 < nKeyNum;++i0)
			{	
				//编码Keys
				{		
					iRet = destBuf.writeInt32( Keys[i0]);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;		
					}
				}
			}
			//编码chTransplatomLength
			{		
				iRet = destBuf.writeInt8( chTransplatomLength);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;		
				}
			}
			if((int) 0 > chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if(32 < chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i0 = 0;i0 < chTransplatomLength;++i0)
			{	
				//编码szTransplatomBuffer
				{		
					iRet = destBuf.writeInt8( szTransplatomBuffer[i0]);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;		
					}
				}
			}
			//编码iRankStart
			{		
				iRet = destBuf.writeInt32( iRankStart);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;		
				}
			}
			//编码nTopCount
			{		
				iRet = destBuf.writeInt16( nTopCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;		
				}
			}
			//编码iResultID
			{		
				iRet = destBuf.writeInt32( iResultID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;		
				}
			}
			//编码stPlayerBestRankInfo
			{
				// The nested record writes its own bytes at this point, so its layout sits between
				// iResultID and nTotalCount.
				iRet = stPlayerBestRankInfo.pack(ref destBuf, cutVer);	
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;		
				}
			}
			//编码nTotalCount
			{		
				iRet = destBuf.writeInt16( nTotalCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;		
				}
			}
			//编码nFoundCount
			{		
				iRet = destBuf.writeInt16( nFoundCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;		
				}
			}
			if((int) 0 > nFoundCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if(1000 < nFoundCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Writes nFoundCount nested records back to back; entries past that count are not
			// written, whatever they hold.
			for (int i0 = 0;i0 < nFoundCount;++i0)
			{	
				//编码astBestRankInfos
				{
					iRet = astBestRankInfos[i0].pack(ref destBuf, cutVer);	
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;		
					}
				}
			}
			return iRet;
		}
		/// <summary>
		/// 解码
		/// </summary>
        /// <param name="buffer">解码缓冲区</param>
        /// <param name="size">解码缓冲区大小</param>
        /// <param name="usedSize">已使用大小=解码缓冲区大小-剩余未使用的大小</param>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Same argument check as pack; usedSize is set from the read buffer even when decoding
			// fails part way.
			if(null==buffer || 0==buffer.GetLength(0) || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (int)size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Same cutVer fallback as pack, so a buffer packed with cutVer 0 can be read back with
			// cutVer 0.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if( BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			//解码iRankID
			{
				iRet = srcBuf.readInt32( ref iRankID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码nGameID
			{
				iRet = srcBuf.readInt16( ref nGameID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码nKeyNum
			{
				iRet = srcBuf.readInt16( ref nKeyNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			// A count read from the input is checked before it is used as a loop bound, so an
			// input key count of 3 returns TDR_ERR_REFER_SURPASS_COUNT instead of writing past
			// Keys.
			if(0 > nKeyNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if(2 < nKeyNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i0 = 0;i0 < nKeyNum;++i0)
			{	
				//解码Keys
				{
					iRet = srcBuf.readInt32( ref Keys[i0]);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
			}
			//解码chTransplatomLength
			{
				iRet = srcBuf.readInt8( ref chTransplatomLength);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			if(0 > chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if(32 < chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Slots at or beyond chTransplatomLength keep whatever they held before this call.
			for (int i0 = 0;i0 < chTransplatomLength;++i0)
			{	
				//解码szTransplatomBuffer
				{
					iRet = srcBuf.readInt8( ref szTransplatomBuffer[i0]);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
			}
			//解码iRankStart
			{
				iRet = srcBuf.readInt32( ref iRankStart);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码nTopCount
			{
				iRet = srcBuf.readInt16( ref nTopCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码iResultID
			{
				iRet = srcBuf.readInt32( ref iResultID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码stPlayerBestRankInfo
			{
				iRet = stPlayerBestRankInfo.unpack(ref srcBuf, cutVer);	
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码nTotalCount
			{
				iRet = srcBuf.readInt16( ref nTotalCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码nFoundCount
			{
				iRet = srcBuf.readInt16( ref nFoundCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			if(0 > nFoundCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if(1000 < nFoundCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Only the first nFoundCount entries are overwritten; later entries keep values from
			// construct or from an earlier decode.
			for (int i0 = 0;i0 < nFoundCount;++i0)
			{	
				//解码astBestRankInfos
				{
					iRet = astBestRankInfos[i0].unpack(ref srcBuf, cutVer);	
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
			}
			return iRet;
		}
		/// <summary>
		/// load成type数据
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Same argument check and usedSize handling as the array form of unpack, but for the
			// fixed-layout form read by load.
			if(null==buffer || 0==buffer.GetLength(0) || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (int)size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Calls disableEndian on the read buffer before any field is read; this call and the
			// full array reads are what set load apart from unpack.
			srcBuf.disableEndian();
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION< cutVer))
			{
				cutVer = CURRVERSION;
			}
			if( BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			//解码iRankID
			{
				iRet = srcBuf.readInt32( ref iRankID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码nGameID
			{
				iRet = srcBuf.readInt16( ref nGameID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码nKeyNum
			{
				iRet = srcBuf.readInt16( ref nKeyNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			// Reads both Keys slots whatever nKeyNum holds, and nKeyNum is not range-checked here.
			for (int i0 = 0;i0 < 2;++i0)
			{	
				//解码Keys
				{
					iRet = srcBuf.readInt32( ref Keys[i0]);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
			}
			//解码chTransplatomLength
			{
				iRet = srcBuf.readInt8( ref chTransplatomLength);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			// Reads all 32 bytes of szTransplatomBuffer regardless of chTransplatomLength.
			for (int i0 = 0;i0 < 32;++i0)
			{	
				//解码szTransplatomBuffer
				{
					iRet = srcBuf.readInt8( ref szTransplatomBuffer[i0]);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
			}
			//解码iRankStart
			{
				iRet = srcBuf.readInt32( ref iRankStart);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码nTopCount
			{
				iRet = srcBuf.readInt16( ref nTopCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码iResultID
			{
				iRet = srcBuf.readInt32( ref iResultID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码stPlayerBestRankInfo
			{
				iRet = stPlayerBestRankInfo.load(ref srcBuf, cutVer);	
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码nTotalCount
			{
				iRet = srcBuf.readInt16( ref nTotalCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			//解码nFoundCount
			{
				iRet = srcBuf.readInt16( ref nFoundCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			// Reads all 1000 nested records through their own load, so the input must hold every
			// slot even when nFoundCount is smaller.
			for (int i0 = 0;i0 < 1000;++i0)
			{	
				//解码astBestRankInfos
				{
					iRet = astBestRankInfos[i0].load(ref srcBuf, cutVer);	
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
			}
			return iRet;
		}
		
		public TdrError.ErrorType visualize(ref string buffer,int indent,char separator)
		{
			// Collects text in a fresh TdrVisualBuf and returns its contents in buffer, even when
			// an error stopped the output part way.
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
        
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			{		
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", iRankID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}		
			}
			
			{		
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}		
			}
			
			{		
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nKeyNum]", "{0:d}", nKeyNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}		
			}
			
			// Counts are checked after they are printed, so a bad count still shows in the text
			// before the error code is returned.
			if ((int)0 > nKeyNum) 
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (2 < nKeyNum) 
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			{
				// printArray emits the array label and element count, then the loop appends the
				// elements and a single separator closes the list.
				iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[Keys]", nKeyNum);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			for (int i0 = 0; i0 < nKeyNum; ++i0)
			{	
				iRet = destBuf.sprintf("{0:d}", Keys[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			iRet = destBuf.sprintf("{0}", separator);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			{		
				// Single-byte fields and the bytes of szTransplatomBuffer are printed as two-digit
				// hex, e.g. 0x0a, while the other integers are printed in decimal.
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", chTransplatomLength);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}		
			}
			
			if ((int)0 > chTransplatomLength) 
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (32 < chTransplatomLength) 
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			{
				iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", chTransplatomLength);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			for (int i0 = 0; i0 < chTransplatomLength; ++i0)
			{	
				iRet = destBuf.sprintf("0x{0:x2}", szTransplatomBuffer[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			iRet = destBuf.sprintf("{0}", separator);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			{		
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankStart]", "{0:d}", iRankStart);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}		
			}
			
			{		
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTopCount]", "{0:d}", nTopCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}		
			}
			
			{		
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResultID]", "{0:d}", iResultID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}		
			}
			//"stPlayerBestRankInfo"	
			{
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerBestRankInfo]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				// A negative indent is passed through unchanged to nested records, while a
				// non-negative indent grows by one per nesting level.
				if( 0 > indent )
				{
					iRet = stPlayerBestRankInfo.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stPlayerBestRankInfo.visualize(ref destBuf, indent + 1, separator);
				}
				
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			{		
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalCount]", "{0:d}", nTotalCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}		
			}
			
			{		
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFoundCount]", "{0:d}", nFoundCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}		
			}
			
			if ((int)0 > nFoundCount) 
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (1000 < nFoundCount) 
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i0 = 0; i0 < nFoundCount; ++i0)
			{	
				// Null slots are skipped without output, so the printed index i0 can jump when an
				// entry has been set to null.
				if (null == astBestRankInfos[i0])
				{
					continue;
				}
				// Each entry's header line carries its index i0 before the nested record prints
				// its own fields.
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBestRankInfos]", i0, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if( 0 > indent )
				{
					iRet = astBestRankInfos[i0].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astBestRankInfos[i0].visualize(ref destBuf, indent + 1, separator);
				}
				
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// Unlike the other array entry points, this check does not test buffer for null before
			// reading its length.
			if(0==buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (int)size);
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			
			return iRet;
		}
		
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf,ref uint sizeInfo)
		{
			// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so size
			// information cannot be read from a buffer for this record.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
