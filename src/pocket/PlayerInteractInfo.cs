/*
 * Defines three fixed-layout messages for a friend-interaction exchange: an "active" fetch
 * request, its response carrying up to 400 sent-out items, and a paged "passive" fetch request.
 * Each class writes its fields with a TdrWriteBuf in a fixed order and reads them back in the same
 * order through unpack, or through load, which first calls disableEndian on the reader. Encode
 * wraps the packed body in a 4-byte frame of total length and CURRVERSION, both in network byte
 * order, and Decode strips those 4 bytes before unpacking. Every call takes a cutVer that is
 * clamped into the BASEVERSION..CURRVERSION window first, and every step returns a TdrError code
 * instead of throwing.
 */
using System;
using System.Net;
using System.Text;
using tsf4g_tdr_csharp;

namespace Pocket
{
	public class CReqFetchFriendInteractActivePara : tsf4g_csharp_interface , frame_encode_decode_interface
	{
		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load;
		/// CURRVERSION is also written into bytes 2 and 3 of the Encode frame.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public ulong		ullUin;		// 对应的uin 
		public int		iReserve;		
		public CReqFetchFriendInteractActivePara()
		{
			construct();
		}

		/// <summary>
		/// Resets the fields to their defaults, so ullUin starts at 1 rather than 0; it cannot fail
		/// and always returns TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			ullUin	 =	1;
			iReserve	 =	0;

			return iRet;
		} 

		/// <summary>
		/// Packs the body into a 32764-byte scratch array with cutVer 0, which means the current
		/// version, then writes the 4-byte frame header and the body into the caller's buffer,
		/// which must already hold usedSize bytes.
		/// </summary>
		public TdrError.ErrorType Encode(ref byte[] buffer, ref Int32 usedSize)
		{
			Int32 iUsedSize = 0;
			byte[] tmpbuffer = new byte[32764];
			TdrError.ErrorType iRet = pack(ref tmpbuffer, 32764, ref iUsedSize, 0);

			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The frame length counts the 2 length bytes and the 2 version bytes; for example,
				// a 12-byte body gives usedSize 16.
				usedSize = 2 + 2 + iUsedSize;

				// HostToNetworkOrder swaps the short into big-endian order, and GetBytes then
				// returns its bytes in memory order, so buffer[0] holds the high byte; length 16
				// becomes bytes 0x00, 0x10.
				short netusedSize = IPAddress.HostToNetworkOrder((short)usedSize);

				byte[] tmpUsedSize = System.BitConverter.GetBytes(netusedSize);
				buffer[0] = tmpUsedSize[0];
				buffer[1] = tmpUsedSize[1];
				
				short netCurrVersion = IPAddress.HostToNetworkOrder((short)CURRVERSION); 
				byte[] tmpCurrVersion = System.BitConverter.GetBytes(netCurrVersion);
				buffer[2] = tmpCurrVersion[0];
				buffer[3] = tmpCurrVersion[1];

				// The body starts at offset 4, just after the header, so tmpbuffer[0] lands in
				// buffer[4].
				for(int i = 4; i < usedSize; ++i)
				{
					buffer[i] = tmpbuffer[i-4];
				}
			}
			else
			{
				// A failed pack leaves usedSize at 0 and does not write into the caller's buffer.
				usedSize = 0;
			}

			return iRet;
		}
		
		/// <summary>
		/// Reverses Encode: it copies everything after the 4-byte header into a fresh array and
		/// unpacks size - 4 bytes at the current version; the length and version bytes in the
		/// header are not read.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] tmpbuffer = new byte[size];
			for(int i = 4; i < size; ++i)
			{
				tmpbuffer[i-4] = buffer[i];
			}
			int usedSize = 0;
			TdrError.ErrorType iRet = unpack(ref tmpbuffer, size - 4, ref usedSize, 0);
			
			return iRet;
		} 

		// 网络传输相关
		public TdrError.ErrorType  pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// The requested size may not exceed the array length, so the writer can never be given
			// more room than the array has.
			if(buffer == null ||  0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// On success the caller's array reference is replaced by the writer's start buffer
				// and usedSize gets the bytes written; on failure neither is touched.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			
			return iRet;
		}
		
		/// <summary>
		/// Writes ullUin and then iReserve, stopping at the first write that fails; unpack and load
		/// read the fields back in this same order.
		/// </summary>
		public TdrError.ErrorType  pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 or one above CURRVERSION falls back to CURRVERSION; with both bounds
			// at 1, a cutVer of 0 or 5 ends as 1, so every call packs version 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = destBuf.writeUInt64(ullUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iReserve);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}
		
		/// <summary>
		/// Unlike pack, this sets usedSize from the reader even when unpacking fails, so it then
		/// tells how far reading got.
		/// </summary>
		public TdrError.ErrorType  unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer == null ||  0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); 
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize(); 
			return iRet;
		}

		/// <summary>
		/// Fills ullUin and then iReserve from the reader; a failed read returns at once, leaving
		/// the later field as it was.
		/// </summary>
		public TdrError.ErrorType  unpack(ref TdrReadBuf srcBuf, uint cutVer)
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
			
			iRet = srcBuf.readUInt64(ref ullUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iReserve);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}
		
		/// <summary>
		/// Same checks and usedSize rule as unpack, but it dispatches to load, which changes the
		/// reader's endian mode before reading.
		/// </summary>
		public TdrError.ErrorType  load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer == null ||  0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); 
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize(); 
			return iRet;
		}
		
		public TdrError.ErrorType  load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// The reader's endian mode is changed before any field is read, and it stays changed
			// on the caller's TdrReadBuf after this returns.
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
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iReserve);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}
		
		// 可视化相关
		public TdrError.ErrorType  visualize(ref string buffer, int indent, char separator)
		{
			// Renders into a new TdrVisualBuf and hands back its text even if a field fails to
			// print, so the string may then be partial.
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		/// <summary>
		/// Prints each field as a labelled decimal line at the given indent, stopping at the first
		/// print error.
		/// </summary>
		public TdrError.ErrorType  visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iReserve]", "{0:d}", iReserve);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}
		
		// 大小尺寸相关
		public TdrError.ErrorType  getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// Only the array length is checked here; any range that passes leads to the fixed
			// error code below.
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); 
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		public TdrError.ErrorType  getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// No size information is defined for this message, so this always returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO and sizeInfo keeps its incoming value.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}

	/// <summary>
	/// Response to the active fetch: four fixed ints followed by iCount and that many
	/// CFriendInteractSendOutItem entries drawn from a fixed array of 400.
	/// </summary>
	public class CRspFetchFriendInteractActivePara : tsf4g_csharp_interface , frame_encode_decode_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
        public int            iResult;
        public int            iTodayTotalSend;
        public int            iReserve1;
        public int            iReserve2;
        /// <summary>
        /// Number of astSendOutList entries that pack, unpack and visualize walk; those three
        /// reject any value outside 0..400.
        /// </summary>
        public Int32                iCount;   
        public CFriendInteractSendOutItem[] astSendOutList;

		public CRspFetchFriendInteractActivePara()
		{
			// All 400 slots are created up front so construct, unpack and load can fill each
			// element in place without allocating or finding null.
			astSendOutList = new CFriendInteractSendOutItem[400];
			for (int i = 0; i < 400; ++i)
			{
				astSendOutList[i] = new CFriendInteractSendOutItem();
			}

			construct();
		}

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Defaults are iResult 1 and iTodayTotalSend -1, with the list emptied by iCount 0.
			iResult	 =	1;
			iTodayTotalSend	 =	-1;
			iReserve1	 =	0;
			iReserve2	 =	0;
			iCount	 =	 0;

			// Each of the 400 items is also reset, and the first item that reports an error ends
			// the reset, leaving the later items as they were.
			for (int i = 0; i < 400; ++i)
			{
				iRet = astSendOutList[i].construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			return iRet;
		} 

		public TdrError.ErrorType Encode(ref byte[] buffer, ref Int32 usedSize)
		{
			Int32 iUsedSize = 0;
			byte[] tmpbuffer = new byte[32764];
			TdrError.ErrorType iRet = pack(ref tmpbuffer, 32764, ref iUsedSize, 0);

			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// Same framing as the request's Encode: the total length counts the 4 header
				// bytes, so a 20-byte body gives usedSize 24.
				usedSize = 2 + 2 + iUsedSize;

				short netusedSize = IPAddress.HostToNetworkOrder((short)usedSize);

				byte[] tmpUsedSize = System.BitConverter.GetBytes(netusedSize);
				buffer[0] = tmpUsedSize[0];
				buffer[1] = tmpUsedSize[1];
				
				short netCurrVersion = IPAddress.HostToNetworkOrder((short)CURRVERSION); 
				byte[] tmpCurrVersion = System.BitConverter.GetBytes(netCurrVersion);
				buffer[2] = tmpCurrVersion[0];
				buffer[3] = tmpCurrVersion[1];

				for(int i = 4; i < usedSize; ++i)
				{
					buffer[i] = tmpbuffer[i-4];
				}
			}
			else
			{
				usedSize = 0;
			}

			return iRet;
		}
		
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] tmpbuffer = new byte[size];
			for(int i = 4; i < size; ++i)
			{
				tmpbuffer[i-4] = buffer[i];
			}
			int usedSize = 0;
			TdrError.ErrorType iRet = unpack(ref tmpbuffer, size - 4, ref usedSize, 0);
			
			return iRet;
		} 

		// 网络传输相关
		public TdrError.ErrorType  pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer == null ||  0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
		
		public TdrError.ErrorType  pack(ref TdrWriteBuf destBuf, uint cutVer)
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
			
			// Field order on the wire is iResult, iTodayTotalSend, iReserve1, iReserve2, iCount,
			// then the items; unpack and load must read in exactly this order.
			iRet = destBuf.writeInt32(iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iTodayTotalSend);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iReserve1);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iReserve2);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// iCount is written before its range is checked, so an out-of-range count returns an
			// error after the count bytes are already in the buffer.
			iRet = destBuf.writeInt32(iCount);
			if	(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if	(0 > iCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if	(400 < iCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Only the first iCount slots are packed, each with the same clamped cutVer; for
			// iCount 3, slots 0, 1 and 2 follow the count and the other 397 are left out.
			for	(int i = 0; i < iCount; i++) 
			{
				iRet = astSendOutList[i].pack(ref destBuf, cutVer);
				if	(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			
			return iRet;
		}
		
		public TdrError.ErrorType  unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer == null ||  0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); 
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize(); 
			return iRet;
		}

		public TdrError.ErrorType  unpack(ref TdrReadBuf srcBuf, uint cutVer)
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
			
			iRet = srcBuf.readInt32(ref iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iTodayTotalSend);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iReserve1);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iReserve2);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// The count read from the buffer is checked against 0..400 before it is used to index
			// the 400-slot array.
			if	(0 > iCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if	(400 < iCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Items are decoded in place into the first iCount slots; the slots after them keep
			// whatever they held before this call.
			for	(int i = 0; i < iCount; i++) 
			{
				iRet = astSendOutList[i].unpack(ref srcBuf, cutVer);
				if	(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			
			return iRet;
		}
		
		public TdrError.ErrorType  load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer == null ||  0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); 
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize(); 
			return iRet;
		}

		public TdrError.ErrorType  load(ref TdrReadBuf srcBuf, uint cutVer)
		{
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
			
			iRet = srcBuf.readInt32(ref iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iTodayTotalSend);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iReserve1);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iReserve2);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iCount);
			if	(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// load reads every one of the 400 slots whatever iCount holds, so its input must
			// contain all 400 items.
			for	(int i = 0; i < 400; i++) 
			{
				iRet = astSendOutList[i].load(ref srcBuf, cutVer);
				if	(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			
			return iRet;
		}
		
		// 可视化相关
		public TdrError.ErrorType  visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public TdrError.ErrorType  visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTodayTotalSend]", "{0:d}", iTodayTotalSend);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iReserve1]", "{0:d}", iReserve1);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iReserve2]", "{0:d}", iReserve2);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", iCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// The same 0..400 check as pack guards the loop below that indexes astSendOutList.
			if	(0 > iCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if	(400 < iCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for	(int i = 0; i < iCount; i++) 
			{
				// A null slot is passed over without output; the constructor fills all 400, so
				// this matters only if a slot is set to null later.
				if (astSendOutList[i] == null) continue;
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astSendOutList]", (System.Int32)i, true);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				// A negative indent is passed to the item unchanged; otherwise the item is printed
				// one level deeper than the response's own fields.
				if (0 > indent)
					iRet = astSendOutList[i].visualize(ref destBuf, indent, separator);
				else
					iRet = astSendOutList[i].visualize(ref destBuf, indent + 1, separator);
				
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			return iRet;
		}
		
		// 大小尺寸相关
		public TdrError.ErrorType  getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); 
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		public TdrError.ErrorType  getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// As in the request, no size information exists for this message, so this always fails
			// with TDR_ERR_HAVE_NOT_SET_SIZEINFO.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	/// <summary>
	/// Passive fetch request: the same uin and reserve fields as the active request, with a page
	/// index packed between them.
	/// </summary>
	public class CReqFetchFriendInteractPassivePara : tsf4g_csharp_interface , frame_encode_decode_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public ulong		ullUin;		// 对应的uin 
		public Int32   iPageIndex;   	// 页码索引，从0开始
		public int		iReserve;		
		public CReqFetchFriendInteractPassivePara()
		{
			construct();
		}

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Defaults are ullUin 1, page 0 and reserve 0, and no step can fail.
			ullUin	 =	1;
			iPageIndex	 =	0;
			iReserve	 =	0;

			return iRet;
		} 

		public TdrError.ErrorType Encode(ref byte[] buffer, ref Int32 usedSize)
		{
			Int32 iUsedSize = 0;
			byte[] tmpbuffer = new byte[32764];
			TdrError.ErrorType iRet = pack(ref tmpbuffer, 32764, ref iUsedSize, 0);

			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// With an 8-byte uin and two 4-byte ints the body takes 16 bytes, so usedSize
				// comes out as 20.
				usedSize = 2 + 2 + iUsedSize;

				short netusedSize = IPAddress.HostToNetworkOrder((short)usedSize);

				byte[] tmpUsedSize = System.BitConverter.GetBytes(netusedSize);
				buffer[0] = tmpUsedSize[0];
				buffer[1] = tmpUsedSize[1];
				
				short netCurrVersion = IPAddress.HostToNetworkOrder((short)CURRVERSION); 
				byte[] tmpCurrVersion = System.BitConverter.GetBytes(netCurrVersion);
				buffer[2] = tmpCurrVersion[0];
				buffer[3] = tmpCurrVersion[1];

				for(int i = 4; i < usedSize; ++i)
				{
					buffer[i] = tmpbuffer[i-4];
				}
			}
			else
			{
				usedSize = 0;
			}

			return iRet;
		}
		
		/// <summary>
		/// Strips the 4-byte header the same way as the other messages and unpacks the rest at the
		/// current version.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] tmpbuffer = new byte[size];
			for(int i = 4; i < size; ++i)
			{
				tmpbuffer[i-4] = buffer[i];
			}
			int usedSize = 0;
			TdrError.ErrorType iRet = unpack(ref tmpbuffer, size - 4, ref usedSize, 0);
			
			return iRet;
		} 

		// 网络传输相关
		public TdrError.ErrorType  pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer == null ||  0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
		
		public TdrError.ErrorType  pack(ref TdrWriteBuf destBuf, uint cutVer)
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
			
			// Wire order is ullUin, iPageIndex, iReserve; swapping two of these writes would shift
			// every field that the reader decodes after them.
			iRet = destBuf.writeUInt64(ullUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iPageIndex);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iReserve);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}
		
		public TdrError.ErrorType  unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer == null ||  0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); 
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize(); 
			return iRet;
		}

		/// <summary>
		/// Reads the three fields in pack's order, returning the first read error and leaving the
		/// fields after it unchanged.
		/// </summary>
		public TdrError.ErrorType  unpack(ref TdrReadBuf srcBuf, uint cutVer)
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
			
			iRet = srcBuf.readUInt64(ref ullUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iPageIndex);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iReserve);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}
		
		public TdrError.ErrorType  load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer == null ||  0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); 
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize(); 
			return iRet;
		}
		
		public TdrError.ErrorType  load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// As in the other load methods, the reader's endian mode is changed before the version
			// check and stays changed even if that check fails.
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
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iPageIndex);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iReserve);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}
		
		// 可视化相关
		public TdrError.ErrorType  visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		/// <summary>
		/// Prints uin, page index and reserve in wire order, one labelled decimal line each.
		/// </summary>
		public TdrError.ErrorType  visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPageIndex]", "{0:d}", iPageIndex);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iReserve]", "{0:d}", iReserve);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}
		
		// 大小尺寸相关
		public TdrError.ErrorType  getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); 
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		public TdrError.ErrorType  getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, so no size can be taken from a buffer
			// of this message.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
