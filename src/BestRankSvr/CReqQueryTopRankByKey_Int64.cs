/*
 * Serializes a leaderboard top-N query request with the TDR library. The request carries a route
 * byte buffer, a rank ID, a game ID, up to two int keys, a second byte buffer, a nested player
 * record, a start rank and a count. Encode adds a 4-byte big-endian header (total length, then
 * version) in front of the body that pack produces, and Decode skips that header and runs unpack.
 * pack and unpack write and read only the used part of each counted array, while load reads the
 * arrays at full capacity with endian handling turned off. visualize renders the fields as text,
 * and getSizeInfo always reports an error.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;
namespace BestRankSvr
{
	public class CReqQueryTopRankByKey_Int64 : tsf4g_csharp_interface , frame_encode_decode_interface 
	{
		/// <summary>
		/// Array capacities (64, 2, 32) match the upper bounds that pack, unpack and visualize
		/// enforce on the counts, and the fixed lengths that load reads. stMyInfo must exist before
		/// construct runs, because construct calls into it.
		/// </summary>
		public CReqQueryTopRankByKey_Int64 ()
		{
			szRouteBuffer = new sbyte[64];
			Keys = new int[2];
			szTransplatomBuffer = new sbyte[32];
			stMyInfo = new TPlayerInfoX_Int64();
			construct();
		}

		/// <summary>
		/// Both versions are 1, so any cutVer normalizes to 1 and the version-too-small branch in
		/// pack, unpack and load is never taken with these values.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Number of valid bytes at the start of szRouteBuffer; serialization accepts only 0..64.
		/// </summary>
		public short nRouteLength;
		public sbyte[] szRouteBuffer;
		public int iRankID;
		public short nGameID;
		/// <summary>
		/// Number of used entries in Keys; serialization accepts only 0..2.
		/// </summary>
		public short nKeyNum;
		public int[] Keys;
		/// <summary>
		/// Number of valid bytes in szTransplatomBuffer; serialization accepts only 0..32, and
		/// negative sbyte values are rejected.
		/// </summary>
		public sbyte chTransplatomLength;
		public sbyte[] szTransplatomBuffer;
		public TPlayerInfoX_Int64 stMyInfo;
		public int iRankStart;
		public short nTopCount;
		/// <summary>
		/// Resets the scalars to their defaults (-1 for the IDs, 1 for iRankStart) but leaves the
		/// array contents as they are. If stMyInfo.construct fails it returns at once, so
		/// iRankStart and nTopCount keep their earlier values.
		/// </summary>
		public TdrError.ErrorType construct ()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			this.nRouteLength = 0;
			this.iRankID = (int) -1;
			this.nGameID = (short) -1;
			this.nKeyNum = 0;
			this.chTransplatomLength = 0;
			iRet = this.stMyInfo.construct();
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			this.iRankStart = (int) 1;
			this.nTopCount = 0;
			return iRet;
		}

		/// <summary>
		/// Packs into a 32764-byte scratch array, then writes header plus body into the caller's
		/// buffer. The caller's buffer must hold usedSize bytes; its length is not checked here.
		/// Example: a 100-byte body gives usedSize 104, so bytes 0..1 are 0x00 0x68, bytes 2..3 are
		/// 0x00 0x01, and the body fills bytes 4..103.
		/// </summary>
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int iOff = 0;
			byte[] sendbuf = new byte[32764];
			TdrError.ErrorType iRet = this.pack(ref sendbuf, 32764, ref iOff, 0);
			if(iRet ==  TdrError.ErrorType.TDR_NO_ERROR)
			{
				usedSize = iOff + 4;
				Int16 HostOrder =  (short)usedSize;
				// HostToNetworkOrder followed by GetBytes yields big-endian bytes whatever the
				// host byte order is.
				HostOrder = IPAddress.HostToNetworkOrder(HostOrder);
				byte[] bytes = BitConverter.GetBytes(HostOrder);
				buffer[0] = bytes[0];
				buffer[1] = bytes[1];
				HostOrder = IPAddress.HostToNetworkOrder((short)(CURRVERSION));
				bytes = BitConverter.GetBytes(HostOrder);
				buffer[2] = bytes[0];
				buffer[3] = bytes[1];
				for(int i = 4; i < usedSize; ++i)
				{
					buffer[i] = sendbuf[i-4];
				}
			}
			else
			{
				// On a pack failure nothing is written to buffer and the caller sees zero bytes
				// used.
				usedSize = 0;
			}
			return iRet;
		}

		/// <summary>
		/// The header's length and version fields are never read or checked; bytes 4..size-1 are
		/// copied to offset 0 and size-4 bytes are unpacked. The count of consumed bytes is
		/// discarded, so trailing bytes go unnoticed.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] sendbuf = new byte[size];
			for(int i = 4; i < size; ++i)
			{
				sendbuf[i-4] = buffer[i];
			}
			int usedSize = 0;
			TdrError.ErrorType iRet = this.unpack(ref sendbuf, size - 4, ref usedSize, 0);
			return iRet;
		}

		/// <summary>
		/// size may be smaller than the array but not larger. usedSize and buffer are updated only
		/// on success.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize ,uint cutVer)
		{
			if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
			    buffer = destBuf.getBeginPtr();
			    usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		/// <summary>
		/// Wire order is: route length (int16), route bytes, rank ID (int32), game ID (int16), key
		/// count (int16), keys (int32 each), second length (int8), its bytes, stMyInfo, start rank
		/// (int32), top count (int16). Example: route 3, keys 1, second buffer 0 gives
		/// 2+3+4+2+2+4+1+4+2 = 24 bytes plus stMyInfo. unpack must keep this same order.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// A cutVer of 0, or one above CURRVERSION, means "use the current version".
			if((cutVer == 0) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = destBuf.writeInt16(this.nRouteLength);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The count is written before it is range-checked, so on this error the destination
			// already holds the bad count.
			if((nRouteLength < 0))
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if((nRouteLength > 64))
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			for(int i0=0; i0<this.nRouteLength; ++i0)
			{
				iRet = destBuf.writeInt8(this.szRouteBuffer[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = destBuf.writeInt32(this.iRankID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt16(this.nGameID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt16(this.nKeyNum);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if((nKeyNum < 0))
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if((nKeyNum > 2))
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			for(int i0=0; i0<this.nKeyNum; ++i0)
			{
				iRet = destBuf.writeInt32(this.Keys[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = destBuf.writeInt8(this.chTransplatomLength);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if((chTransplatomLength < 0))
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if((chTransplatomLength > 32))
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			for(int i0=0; i0<this.chTransplatomLength; ++i0)
			{
				iRet = destBuf.writeInt8(this.szTransplatomBuffer[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = this.stMyInfo.pack(ref destBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(this.iRankStart);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt16(this.nTopCount);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// usedSize is set even on failure, which reports how far reading got before the error.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer,int size, ref int usedSize, uint cutVer)
		{
			
			if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Each count is validated before its loop, so a corrupt count cannot index past the fixed
		/// arrays. Array slots beyond the count keep whatever values they held before.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if((cutVer == 0) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt16(ref this.nRouteLength);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if((nRouteLength < 0))
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if((nRouteLength > 64))
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			for(int i0=0; i0<this.nRouteLength; ++i0)
			{
				iRet = srcBuf.readInt8(ref this.szRouteBuffer[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readInt32(ref this.iRankID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref this.nGameID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref this.nKeyNum);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if((nKeyNum < 0))
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if((nKeyNum > 2))
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			for(int i0=0; i0<this.nKeyNum; ++i0)
			{
				iRet = srcBuf.readInt32(ref this.Keys[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readInt8(ref this.chTransplatomLength);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if((chTransplatomLength < 0))
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if((chTransplatomLength > 32))
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			for(int i0=0; i0<this.chTransplatomLength; ++i0)
			{
				iRet = srcBuf.readInt8(ref this.szTransplatomBuffer[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = this.stMyInfo.unpack(ref srcBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref this.iRankStart);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref this.nTopCount);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Unlike unpack, this reads the full-capacity layout.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) 
		{
			if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Every array is read at full capacity whatever its count, and the counts are not
		/// range-checked. Example size: 2+64+4+2+2+8+1+32+4+2 = 121 bytes plus stMyInfo.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Called on the shared srcBuf, so the setting also applies when stMyInfo.load reads
			// from it.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if((cutVer == 0) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt16(ref this.nRouteLength);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			for(int i0=0; i0<64; ++i0)
			{
				iRet = srcBuf.readInt8(ref this.szRouteBuffer[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readInt32(ref this.iRankID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref this.nGameID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref this.nKeyNum);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			for(int i0=0; i0<2; ++i0)
			{
				iRet = srcBuf.readInt32(ref this.Keys[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readInt8(ref this.chTransplatomLength);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			for(int i0=0; i0<32; ++i0)
			{
				iRet = srcBuf.readInt8(ref this.szTransplatomBuffer[i0]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = this.stMyInfo.load(ref srcBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref this.iRankStart);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref this.nTopCount);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// buffer receives the text built so far even when rendering stops with an error.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		/// <summary>
		/// Each counted array prints as a header carrying its count, then the elements (route and
		/// second buffer in hex, keys in decimal), then one separator. The same count range checks
		/// as pack stop the output early.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRouteLength]", "{0:d}", this.nRouteLength);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if((nRouteLength < 0))
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if((nRouteLength > 64))
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szRouteBuffer]", this.nRouteLength);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			for(int i0=0; i0<this.nRouteLength; ++i0)
			{
				iRet = destBuf.sprintf("0x{0:x2}", this.szRouteBuffer[i0]);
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
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", this.iRankID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", this.nGameID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nKeyNum]", "{0:d}", this.nKeyNum);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if((nKeyNum < 0))
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if((nKeyNum > 2))
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[Keys]", this.nKeyNum);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			for(int i0=0; i0<this.nKeyNum; ++i0)
			{
				iRet = destBuf.sprintf("{0:d}", this.Keys[i0]);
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
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", this.chTransplatomLength);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if((chTransplatomLength < 0))
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if((chTransplatomLength > 32))
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", this.chTransplatomLength);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			for(int i0=0; i0<this.chTransplatomLength; ++i0)
			{
				iRet = destBuf.sprintf("0x{0:x2}", this.szTransplatomBuffer[i0]);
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
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stMyInfo]", true);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// A negative indent is passed through unchanged; otherwise the nested record is
			// indented one level deeper.
			if(0 > indent)
			{
				iRet = this.stMyInfo.visualize(ref destBuf,indent, separator);
			}
			else
			{
				iRet = this.stMyInfo.visualize(ref destBuf,indent + 1, separator);
			}
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankStart]", "{0:d}", this.iRankStart);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTopCount]", "{0:d}", this.nTopCount);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}
		
		/// <summary>
		/// The overload it calls always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo
		/// unchanged, so only the buffer-parameter error differs.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if(0==buffer.GetLength(0) || size>buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
}
