/*
 * Defines two binary-coded records built on the tsf4g TDR buffers: a 12-byte player entry of an
 * unsigned id and a signed 64-bit score, and a request holding up to 3 route keys, a rank id, a
 * game id, up to 32 signed bytes and up to 1000 player entries. Each record's pack, unpack and
 * load walk the fields in one fixed order against a shared TdrWriteBuf or TdrReadBuf. The request
 * hands each player slot to the player record's own methods on that same buffer. Encode and Decode
 * put a 4-byte header of big-endian total length and CURRVERSION around the packed request body.
 * Unlike unpack, which reads only the counted prefix of each array, load reads every array slot.
 */
using System;
using tsf4g_tdr_csharp;
using System.Net;

namespace BestRankSvr
{
    /// <summary>
    /// Wire record of exactly 12 bytes: 4 bytes of dwUin then 8 bytes of llScore, in that order for
    /// pack, unpack and load alike, with no tags or length prefix.
    /// </summary>
    public class TPlayerInfoX_Int64 : tsf4g_csharp_interface
    {

        public TPlayerInfoX_Int64()
        {
        }

		// 下面为变量及函数实现
		public static readonly uint BASEVERSION = 1;
		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cutVer that each codec method accepts; both are 1,
		/// matching every field's Ver:1 tag.
		/// </summary>
		public static readonly uint CURRVERSION = 1;
		public uint dwUin;	// Ver:1 - 
		public long llScore;	// Ver:1 - 

		/// <summary>
		/// There is no state to reset here, so it always reports success; the request's construct
		/// still calls it for each of its 1000 slots.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			return iRet;
		}

		/// <summary>
		/// Validates the array, wraps its first size bytes in a TdrWriteBuf and packs into it. On
		/// success it hands back the writer's buffer and the byte count; on failure usedSize keeps
		/// the caller's value.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (( buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

        	TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 or above CURRVERSION is clamped to CURRVERSION. With both constants at
			// 1, every input ends as 1, so the too-small check only takes effect if BASEVERSION is
			// raised.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// The field order here must match unpack and load exactly, because the bytes carry no
			// field names or offsets.
			iRet = destBuf.writeUInt32(dwUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			iRet = destBuf.writeInt64(llScore);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}


			return iRet;
		}

		/// <summary>
		/// Unlike pack, this sets usedSize even when decoding fails, so it reports how far the
		/// reader got.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

        	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Each read writes straight into the field by ref. If the score read fails after the
			// id read succeeds, dwUin is new and llScore is old.
			iRet = srcBuf.readUInt32(ref dwUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			iRet = srcBuf.readInt64(ref llScore);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}


			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}


        	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Reads the same two fields in the same order as unpack. The request's load calls this
		/// once per slot, for all 1000 slots, on one shared reader.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			//内部转换传入为小端方式
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt32(ref dwUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			iRet = srcBuf.readInt64(ref llScore);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}


			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			// Renders into a fresh TdrVisualBuf and copies its text out even when printing a field
			// fails, so buffer may hold a partial dump.
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

			buffer = destBuf.getVisualBuf();

			return iRet;
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Both fields print as decimal through the "{0:d}" format, one labelled entry each.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin
			);

			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llScore]", "{0:d}", llScore
			);

			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// The inner overload never reads the buffer and always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so this record defines no size prefix.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (( buffer.GetLength(0) == 0 || size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

        	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

    }

    /// <summary>
    /// Request record whose fixed-capacity arrays are paired with count fields. The counts decide
    /// how many entries pack and unpack move.
    /// </summary>
    public class CReqQueryBestRank_Int64 : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public CReqQueryBestRank_Int64()
        {
        // The arrays are sized to the wire maxima of 3, 32 and 1000 entries. Every player slot is
        // created before construct runs, because construct calls construct on each one.
        RouteKeys = new int[3];
szTransplatomBuffer = new sbyte[32]; 
astPlayers = new TPlayerInfoX_Int64[1000]; 
for (int i=0; i<1000; i++){
astPlayers[i] = new TPlayerInfoX_Int64();
}
            construct();
        }
        /// <summary>
        /// nRankID and nGameID are 16-bit values sent as is, with no range checks.
        /// </summary>
        public short nRankID;	// Ver:1 - 
        /// <summary>
        /// The number of leading szTransplatomBuffer bytes in use; pack and unpack accept 0 to 32.
        /// </summary>
        public sbyte chTransplatomLength;	// Ver:1 - 
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// The number of leading RouteKeys entries in use; pack and unpack accept 0 to 3.
		/// </summary>
		public short nRouteKeyCount;	// Ver:1 - 
		public int[] RouteKeys;	// Ver:1 - 
		public short nGameID;	// Ver:1 - 
		public sbyte[] szTransplatomBuffer;	// Ver:1 - 
		/// <summary>
		/// The number of leading astPlayers slots in use; pack and unpack accept 0 to 1000.
		/// </summary>
		public short nQueryPlayerCount;	// Ver:1 - 
		public TPlayerInfoX_Int64[] astPlayers;	// Ver:1 - 

		/// <summary>
		/// Sets nRouteKeyCount to 2 and the other scalars to 0, then resets each player. The
		/// RouteKeys and szTransplatomBuffer contents keep whatever they held.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			nRouteKeyCount = 2;
			nRankID = 0;
			nGameID = 0;
			chTransplatomLength = 0;
			nQueryPlayerCount = 0;
		
		for (int i=0; 1000>i; i++){
			iRet = astPlayers[i].construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}
		}
			return iRet;
		}



// 下面为编解码协议实现

public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
{
	// Packs the body into a 32764-byte scratch array, then writes the 4-byte header and copies the
	// body behind it. The caller's buffer must already have room for usedSize bytes.
	int usedSize1 = 0;

	// 协议包体
	byte[] buffer1 = new byte[32764];

	TdrError.ErrorType ret = pack(ref buffer1, 32764, ref usedSize1, 0);

	if (ret == TdrError.ErrorType.TDR_NO_ERROR)
	{
		// The total length includes the 2-byte length field and the 2-byte version field. For
		// example, with 2 route keys, no bytes and one player, the body is 2+8+2+2+1+0+2+12 = 29
		// and usedSize is 33. The largest body, 2+12+2+2+1+32+2+12000 = 12053, fits the scratch
		// array and a short.
		usedSize = usedSize1 + 2+2;

		short tempLen = (short)usedSize;
		
		// 转换为网络字节顺序
		tempLen = IPAddress.HostToNetworkOrder((short)tempLen);

		// HostToNetworkOrder followed by GetBytes gives the most significant byte first on any
		// host, so a length of 33 goes out as 0x00, 0x21.
		byte[] bytes = BitConverter.GetBytes((short)tempLen);
	 
	 	// 设置协议包头
		buffer[0] = bytes[0];
		buffer[1] = bytes[1];

		// The second header field carries CURRVERSION, currently 1, also as a big-endian short.
		short cmd = IPAddress.HostToNetworkOrder((short)CURRVERSION);
		byte[] bytes1 = BitConverter.GetBytes((short)cmd);
	 
		buffer[2] = bytes1[0];
		buffer[3] = bytes1[1];
		
		// 协议体拷贝到发送缓冲区
		for (int i=4; i<usedSize; i++)
		{
			buffer[i] = buffer1[i-4];
		}
		
	}

	else
	{
		// On a pack failure the caller's buffer is not written and usedSize reports 0.
		usedSize = 0;
	}

	return ret;
}

/// <summary>
/// Skips the 4 header bytes without reading them and unpacks the rest. Because size includes the
/// header, a 33-byte frame unpacks a 29-byte body; the scratch array is size long, but only its
/// first size-4 bytes are filled and used.
/// </summary>
public TdrError.ErrorType Decode(ref byte[] buffer, int size)
{
	int usedSize = 0;
	
	// 去除协议头
	byte[] buffer1 = new byte[size];
	for (int i=4; i<size; i++)
	{
		buffer1[i-4] = buffer[i];
	}
	
	// 解码包体
	TdrError.ErrorType ret = unpack(ref buffer1, size-4, ref usedSize, 0);		
	return 	ret;
}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (( buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

        	TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Wire order: route key count, that many 4-byte keys, rank id, game id, a 1-byte
			// length, that many bytes, the player count, then 12 bytes per player. Only the used
			// prefix of each array is written.
			iRet = destBuf.writeInt16(nRouteKeyCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			// Each count is range-checked right after it is written, which keeps the loop that
			// follows inside its array: 3 keys, 32 bytes or 1000 players.
			if (0 > nRouteKeyCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < nRouteKeyCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i=0;i<nRouteKeyCount;i++ )
			{
				iRet = destBuf.writeInt32(RouteKeys[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return  iRet;
				}
			}

			iRet = destBuf.writeInt16(nRankID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			iRet = destBuf.writeInt16(nGameID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			iRet = destBuf.writeInt8(chTransplatomLength);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			if (0 > chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (32 < chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i=0;i<chTransplatomLength;i++ )
			{
				iRet = destBuf.writeInt8(szTransplatomBuffer[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return  iRet;
				}
			}

			iRet = destBuf.writeInt16(nQueryPlayerCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			if (0 > nQueryPlayerCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (1000 < nQueryPlayerCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}


			for (int i=0;i<nQueryPlayerCount;i++ )
			{				
				// Each player gets the already-clamped cutVer and the same writer, so its 12 bytes
				// follow the previous ones directly.
				iRet = astPlayers[i].pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return  iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

        	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Each count is read and range-checked before its loop, so an out-of-range count from
			// the input stops decoding before any array index is used. Slots past the count keep
			// their earlier contents.
			iRet = srcBuf.readInt16(ref nRouteKeyCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			if (0 > nRouteKeyCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < nRouteKeyCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i=0;i<nRouteKeyCount;i++ )
			{
				iRet = srcBuf.readInt32(ref RouteKeys[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return  iRet;
				}
			}

			iRet = srcBuf.readInt16(ref nRankID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			iRet = srcBuf.readInt16(ref nGameID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			iRet = srcBuf.readInt8(ref chTransplatomLength);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			if (0 > chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (32 < chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i=0;i<chTransplatomLength;i++ )
			{
				iRet = srcBuf.readInt8(ref szTransplatomBuffer[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return  iRet;
				}
			}

			iRet = srcBuf.readInt16(ref nQueryPlayerCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			if (0 > nQueryPlayerCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (1000 < nQueryPlayerCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}


			for (int i=0;i<nQueryPlayerCount;i++ )
			{				
				// Players decode in order from the shared reader; a failure in slot i leaves the
				// earlier slots updated and the later ones untouched.
				iRet = astPlayers[i].unpack(ref srcBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return  iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}


        	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Reads a fixed layout with every array slot present and no range checks on the counts.
		/// The input must therefore cover 2+12+2+2+1+32+2+12000 = 12053 bytes whatever the counts
		/// say.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			//内部转换传入为小端方式
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt16(ref nRouteKeyCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			for ( int i = 0; i < 3; i++)
			{
				iRet = srcBuf.readInt32(ref RouteKeys[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return  iRet;
				}
			}

			iRet = srcBuf.readInt16(ref nRankID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			iRet = srcBuf.readInt16(ref nGameID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			iRet = srcBuf.readInt8(ref chTransplatomLength);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			for ( int i = 0; i < 32; i++)
			{
				iRet = srcBuf.readInt8(ref szTransplatomBuffer[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return  iRet;
				}
			}

			iRet = srcBuf.readInt16(ref nQueryPlayerCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return  iRet;
			}

			for ( int i = 0; i < 1000; i++)
			{				
				// Each player's load switches off endian conversion again on the shared reader
				// before it reads its 12 bytes.
				iRet = astPlayers[i].load(ref srcBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return  iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

			buffer = destBuf.getVisualBuf();

			return iRet;
        }

        /// <summary>
        /// Each count is printed before it is checked, so an out-of-range count ends the dump right
        /// after its own entry and returns the range error.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRouteKeyCount]", "{0:d}", nRouteKeyCount
			);

			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if (0 > nRouteKeyCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < nRouteKeyCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// The label and used count go through printArray. The values follow through sprintf,
			// and a separator closes the entry.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[RouteKeys]", nRouteKeyCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			for (int i=0;i<nRouteKeyCount;i++ )
			{
				iRet = destBuf.sprintf("{0:d}", RouteKeys[i]);

				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankID]", "{0:d}", nRankID
			);

			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID
			);

			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// The x2 format prints a signed byte as its two's-complement pattern, so -1 appears as
			// 0xff.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", (sbyte)chTransplatomLength
			);

			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if (0 > chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (32 < chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", chTransplatomLength);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			for (int i=0;i<chTransplatomLength;i++ )
			{
				iRet = destBuf.sprintf("0x{0:x2}", (sbyte)szTransplatomBuffer[i]);

				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nQueryPlayerCount]", "{0:d}", nQueryPlayerCount
			);

			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if (0 > nQueryPlayerCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (1000 < nQueryPlayerCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}


			for (int i=0;i<nQueryPlayerCount;i++ )
			{
				// The constructor fills every slot, so this skip only matters if a caller replaces
				// an entry with null.
				if (astPlayers[i] == null)
				{
					continue;
				}

				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlayers]", i, true);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				// A negative indent is passed to each player unchanged; otherwise the players are
				// indented one level deeper than the request.
				if (0 > indent)
				{
					iRet = astPlayers[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astPlayers[i].visualize(ref destBuf, indent+1, separator);
				}
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (( buffer.GetLength(0) == 0 || size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			
        	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        	
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
        

			return iRet;
		}

		/// <summary>
		/// The request also defines no size prefix, so this always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
    }
}
