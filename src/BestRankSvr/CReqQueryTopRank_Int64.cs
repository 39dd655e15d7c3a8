/*
 * Holds a ranking-board query request and converts it between its fields and bytes using the TDR
 * library's buffer readers and writers. Encode puts a 4-byte header in front of what pack
 * produces: the total length, then the version, each as a big-endian 16-bit value. Decode skips
 * those 4 bytes and hands the rest to unpack. pack and unpack handle the fields in the same fixed
 * order, write only as many route keys and passthrough bytes as their count fields give, and
 * reject counts below zero or above the array sizes. load reads the fixed-size layout after
 * calling disableEndian, visualize renders the fields as text, and getSizeInfo only returns an
 * error code.
 */
using UnityEngine;
using tsf4g_tdr_csharp;

namespace BestRankSvr
{
	/// <summary>
	/// Route keys and passthrough bytes sit in fixed arrays of 3 and 32 entries, and their count
	/// fields decide how many entries pack, unpack and visualize use.
	/// </summary>
	public class CReqQueryTopRank_Int64 : tsf4g_csharp_interface , frame_encode_decode_interface
	{
		/// <summary>
		/// Must stay between 0 and 3 for pack, unpack and visualize to succeed; construct sets it
		/// to 2.
		/// </summary>
		public short nRouteKeyCount;/* 路由关键字数量 */
		public int[] RouteKeys = new int[3]; /* 路由关键字 */
		public short nRankID;/* 排行榜ID */
		public short nGameID;/* 实际比较的数据ID */
		/// <summary>
		/// Must stay between 0 and 32 for pack, unpack and visualize to succeed, although an sbyte
		/// can hold up to 127.
		/// </summary>
		public sbyte chTransplatomLength;/* 透传字段长度 */
		public sbyte[] szTransplatomBuffer = new sbyte[32];/* 透传字段 */
		public TPlayerInfoX_Int64 stMyInfo = new TPlayerInfoX_Int64();/* 自己信息 */
		/// <summary>
		/// construct sets this to 1.
		/// </summary>
		public int iRankStart;/* 起始排名 */
		public short nTopCount;/* 返回数量 */
		
		/// <summary>
		/// Both versions are 1, so every cutVer that passes the version check ends up as 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;	
		
		public CReqQueryTopRank_Int64()
		{
			construct();
		}
		
		/// <summary>
		/// Resets the scalar fields and the nested player info, but leaves RouteKeys and
		/// szTransplatomBuffer as they are. If stMyInfo.construct fails, iRankStart and nTopCount
		/// are not reset and that error is returned.
		/// </summary>
		public TdrError.ErrorType construct () 
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			do{
			
			nRouteKeyCount=((short)(2));
			nRankID=0;
			nGameID=0;
			chTransplatomLength=0;
			iRet = stMyInfo.construct();
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			iRankStart=((int)((1)));
			nTopCount=0;
			
			}while(false);
			
			return iRet;
		
		}
		
		/// <summary>
		/// Packs into a 32764-byte scratch array and then copies the result into buffer after the
		/// header. For example, if pack uses 100 bytes, usedSize is 104, bytes 0–1 hold 0x00 0x68
		/// and bytes 2–3 hold 0x00 0x01. The caller's buffer must hold usedSize bytes. On failure
		/// usedSize is 0 and buffer is not written.
		/// </summary>
		public TdrError.ErrorType Encode (ref byte[] buffer, ref int usedSize)
		{
			int iRet = 0;
			
			byte[] szBuf = new byte[32764];
			
			TdrError.ErrorType terr = this.pack(ref szBuf,32764,ref iRet,0);
			if(terr == TdrError.ErrorType.TDR_NO_ERROR)
			{
				usedSize = iRet + 4;
			}
			else
			{
				usedSize = 0;
			}
			
			if(terr == TdrError.ErrorType.TDR_NO_ERROR)
			{
				
				short s16usedSize = (short)usedSize;
			
		       	// HostToNetworkOrder followed by BitConverter.GetBytes puts the high byte first on
		       	// any host, so the header stays big-endian.
		       	s16usedSize = System.Net.IPAddress.HostToNetworkOrder(s16usedSize);
				
				byte[] szLen = System.BitConverter.GetBytes(s16usedSize);
	       		buffer[0] = (byte)(szLen[0]);
	    	   	buffer[1] = (byte)(szLen[1]);
				
			
				short s16version = (short)CURRVERSION;
			
			
		       	s16version = System.Net.IPAddress.HostToNetworkOrder(s16version);
				
				byte[] szVer = System.BitConverter.GetBytes(s16version);
	       		buffer[2] = (byte)(szVer[0]);
	    	   	buffer[3] = (byte)(szVer[1]);
	    	   	
	    	   	// The payload starts at offset 4, right after the length and version bytes.
	    	   	for(int i = 4 ; i < usedSize ; ++i)
	    	   	{
	    	   		buffer[i] = szBuf[i - 4];
	    	   	}
			}
			
			return terr;
		}
		
		/// <summary>
		/// The header bytes are skipped without checking the length or version they hold. Only size
		/// minus 4 payload bytes are given to unpack.
		/// </summary>
		public TdrError.ErrorType Decode (ref byte[] buffer , int size)
		{
			byte[] szTmp = new byte[size];
			for(int i = 4 ; i < size ; ++i)
			{
				szTmp[i - 4] = buffer[i];
			}
			
			int iRet = 0;
			
			TdrError.ErrorType terr = this.unpack(ref szTmp,size - 4,ref iRet,0);
			return terr;
	    }
	    
	    
	    
	    
	    
		
		/// <summary>
		/// Rejects a null or empty buffer, or a size larger than the array. buffer and usedSize are
		/// updated only when packing succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer,int size , ref int usedSize,uint cutVer)
		{
			if(buffer==null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			if(iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			
			return iRet;
		}
		
		public TdrError.ErrorType pack (ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			do
			{
				// A cutVer of 0 or above CURRVERSION is replaced by CURRVERSION. A value below
				// BASEVERSION is rejected before anything is written.
				if (cutVer == 0 || CURRVERSION < cutVer)
				{
					cutVer = CURRVERSION;
				}
				else if(BASEVERSION > cutVer)
       				{
        				iRet = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
       				           			break;
       				}
			
			
		
			// The count is written before its range is checked, so an out-of-range count fails
			// after 2 bytes are already in destBuf. The byte[] wrapper then leaves usedSize
			// unchanged.
			iRet = destBuf.writeInt16(((short)(nRouteKeyCount)));
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			if (0 > nRouteKeyCount)
			{
				iRet = TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			
			if (3 < nRouteKeyCount)
			{
				iRet = TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			
			// Only the first nRouteKeyCount keys are written. For example, a count of 2 writes 8
			// bytes of keys, and RouteKeys[2] is ignored.
			for (int i0=0; i0< nRouteKeyCount; ++i0)
			{
			
			iRet = destBuf.writeInt32(((int)(RouteKeys[i0])));
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}
			// The break inside the for loop only leaves that loop. This second check is what
			// leaves the do-while and returns the write error.
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = destBuf.writeInt16(((short)(nRankID)));
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = destBuf.writeInt16(((short)(nGameID)));
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = destBuf.writeInt8(((sbyte)(chTransplatomLength)));
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			if (0 > chTransplatomLength)
			{
				iRet = TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			
			if (32 < chTransplatomLength)
			{
				iRet = TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			
			// Writes exactly chTransplatomLength passthrough bytes. The rest of the 32-byte array
			// is not sent.
			for (int i0=0; i0< chTransplatomLength; ++i0)
			{
			
			iRet = destBuf.writeInt8(((sbyte)(szTransplatomBuffer[i0])));
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			// The nested player info is packed with the same adjusted cutVer, between the
			// passthrough bytes and iRankStart.
			iRet = stMyInfo.pack(ref destBuf, cutVer);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = destBuf.writeInt32(((int)(iRankStart)));
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = destBuf.writeInt16(((short)(nTopCount)));
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}while(false);
			
						
			return iRet;
		}
		
		
		
		
		/// <summary>
		/// usedSize is set even when unpacking fails, so it reports how far the reader got before
		/// the error.
		/// </summary>
		public TdrError.ErrorType unpack (ref byte[] buffer , int size, ref int usedSize,uint cutVer)
		{
			if(buffer==null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf ,cutVer);
			
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		
		
		
		public TdrError.ErrorType unpack (ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			do
			{
				if (cutVer == 0 || CURRVERSION < cutVer)
				{
					cutVer = CURRVERSION;
				}
				else if(BASEVERSION > cutVer)
       				{
        				iRet = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
       				           			break;
       				}
			
			
		
			// Fields are overwritten as they are read, so a failure partway leaves earlier fields
			// changed and later ones unchanged.
			iRet = srcBuf.readInt16(ref nRouteKeyCount);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			if (0 > nRouteKeyCount)
			{
				iRet = TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			
			if (3 < nRouteKeyCount)
			{
				iRet = TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			
			// Keys beyond the decoded count keep whatever values they had before.
			for (int i0=0; i0< nRouteKeyCount; ++i0)
			{
			
			iRet = srcBuf.readInt32(ref RouteKeys[i0]);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = srcBuf.readInt16(ref nRankID);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = srcBuf.readInt16(ref nGameID);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = srcBuf.readInt8(ref chTransplatomLength);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			if (0 > chTransplatomLength)
			{
				iRet = TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			
			if (32 < chTransplatomLength)
			{
				iRet = TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			
			for (int i0=0; i0< chTransplatomLength; ++i0)
			{
			
			iRet = srcBuf.readInt8(ref szTransplatomBuffer[i0]);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = stMyInfo.unpack(ref srcBuf, cutVer);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = srcBuf.readInt32(ref iRankStart);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = srcBuf.readInt16(ref nTopCount);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}while(false);
			
						
			return iRet;
		}
		
		
		
		public TdrError.ErrorType load (ref byte[] buffer, int size , ref int usedSize,uint cutVer)
		{
			if(buffer==null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		
		
		/// <summary>
		/// Unlike unpack, this reads all 3 route keys and all 32 passthrough bytes whatever the
		/// count fields say, and it does not range-check the counts. That gives 51 bytes before
		/// stMyInfo (2+12+2+2+1+32) and 6 bytes after it.
		/// </summary>
		public TdrError.ErrorType load (ref TdrReadBuf srcBuf,uint cutVer)
		{
			// The reader's endian setting is changed before any field is read, and it stays
			// changed for the nested load of stMyInfo, which uses the same reader.
			srcBuf.disableEndian();
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			do
			{
				if (cutVer == 0 || CURRVERSION < cutVer)
				{
					cutVer = CURRVERSION;
				}
				else if(BASEVERSION > cutVer)
       				{
        				iRet = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
       				        			break;
       				}
			
			
		
			iRet = srcBuf.readInt16(ref nRouteKeyCount);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			for (int i0=0; i0< 3 ; ++i0)
			{
			
			iRet = srcBuf.readInt32(ref RouteKeys[i0]);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = srcBuf.readInt16(ref nRankID);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = srcBuf.readInt16(ref nGameID);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = srcBuf.readInt8(ref chTransplatomLength);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			for (int i0=0; i0< 32 ; ++i0)
			{
			
			iRet = srcBuf.readInt8(ref szTransplatomBuffer[i0]);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = stMyInfo.load(ref srcBuf, cutVer);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = srcBuf.readInt32(ref iRankStart);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = srcBuf.readInt16(ref nTopCount);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}while(false);
			
						
			return iRet;
		}
		
		

		
		/// <summary>
		/// Returns the text built so far even when rendering stops with an error.
		/// </summary>
		public TdrError.ErrorType visualize (ref string buffer, int indent ,char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public TdrError.ErrorType visualize (ref TdrVisualBuf destBuf, int indent ,char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			do
			{
			
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRouteKeyCount]", "{0:d}", nRouteKeyCount);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
		
			// The count checks match pack, so out-of-range counts stop the output with the same
			// error codes.
			if (0 > nRouteKeyCount)
			{
				iRet = TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}

			if (3 < nRouteKeyCount)
			{
				iRet = TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			
			// printArray writes the array header, the loop appends one entry for each counted key,
			// and the separator then closes the line.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[RouteKeys]", nRouteKeyCount);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			for (int i1=0; i1< nRouteKeyCount; ++i1)
			{
			
			iRet = destBuf.sprintf("{0:d}", RouteKeys[i1]);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = destBuf.sprintf("{0}", separator);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankID]", "{0:d}", nRankID);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			// The passthrough length and bytes are printed in two-digit hex, while the other
			// numbers use decimal.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", chTransplatomLength);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
		
			if (0 > chTransplatomLength)
			{
				iRet = TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}

			if (32 < chTransplatomLength)
			{
				iRet = TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", chTransplatomLength);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			for (int i1=0; i1< chTransplatomLength; ++i1)
			{
			
			iRet = destBuf.sprintf("0x{0:x2}", szTransplatomBuffer[i1]);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = destBuf.sprintf("{0}", separator);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stMyInfo]", true);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
		
			// A negative indent is passed on unchanged. Otherwise the nested player info is
			// indented one level deeper than this object's fields.
			if(0 > indent)
			{
				iRet = stMyInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stMyInfo.visualize(ref destBuf,indent + 1,separator);
			}

			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankStart]", "{0:d}", iRankStart);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTopCount]", "{0:d}", nTopCount);
			if(iRet!=TdrError.ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			
			}while(false);
			
			
			
			return iRet;
		}
		
		
		
		/// <summary>
		/// After the buffer check passes, the result is whatever the reader overload returns, and
		/// sizeInfo is left untouched.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if(buffer.GetLength(0)==0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);
			return iRet;
		}
		
		
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, so this message reports no size
		/// information.
		/// </summary>
		public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf,ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
