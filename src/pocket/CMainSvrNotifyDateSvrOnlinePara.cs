/*
 * Holds a server ID and up to 200 per-room online records, and converts them to and from TDR byte
 * streams. pack and unpack write or read iSvrID, then nRoomNum, then only the first nRoomNum
 * entries of astRoomInfo. load instead reads all 200 entries, with the reader's endian handling
 * disabled. Encode and Decode wrap pack and unpack in a 4-byte frame header. Each byte[] overload
 * builds a TdrWriteBuf or TdrReadBuf around the caller's array and hands off to the buffer
 * overload of the same name. Every step stops at the first error code that is not TDR_NO_ERROR.
 */
namespace Pocket
{
	using System;
	using System.Net;
	using tsf4g_tdr_csharp;

	public class CMainSvrNotifyDateSvrOnlinePara : tsf4g_csharp_interface,frame_encode_decode_interface
	{
		/// <summary>
		/// Every one of the 200 slots gets an object before construct runs, because construct and
		/// load call a method on each slot and would throw on a null entry.
		/// </summary>
		public CMainSvrNotifyDateSvrOnlinePara() {
			astRoomInfo = new CMainSvrNotifyDateSvrRoomOnlineInfo[200];
			for( int i=0; i<200; ++i ) {
				astRoomInfo[i] = new CMainSvrNotifyDateSvrRoomOnlineInfo();
			}

			construct();
		}

		public int	iSvrID;
		/// <summary>
		/// Count of valid leading entries in astRoomInfo; pack, unpack and visualize reject any
		/// value below 0 or above 200, the array length.
		/// </summary>
		public short	nRoomNum;
		/// <summary>
		/// Fixed 200-slot array owned by this object; only the first nRoomNum slots are packed,
		/// unpacked or printed, while load reads all of them.
		/// </summary>
		public CMainSvrNotifyDateSvrRoomOnlineInfo[] astRoomInfo;

		/// <summary>
		/// Both versions are 1, so every cutVer handed to pack, unpack or load ends up as 1 after
		/// clamping.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Resets iSvrID to -1 and the count to 0, then resets each room in order, returning the
		/// first room error and leaving later rooms untouched.
		/// </summary>
		public TdrError.ErrorType construct() {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			this.iSvrID = -1;
			this.nRoomNum = (short)0;
			for( int i=0; i<200; i++ ) {
				iRet = this.astRoomInfo[i].construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}
			return iRet;
		}

		//Frame根据特定的格式对消息打包
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize) {
			// Packs into a 32764-byte scratch buffer, then writes the frame into the caller's
			// buffer. Bytes 0-1 hold the total length including the 4 header bytes, bytes 2-3 hold
			// CURRVERSION, and the packed body follows. If pack reports 6 bytes used, usedSize
			// becomes 10 and the length field reads 10. The caller's buffer must hold at least
			// usedSize bytes.
			int iUsedSize = 0;
			byte[] buffer_tmp = new byte[32764];
			TdrError.ErrorType err = pack(ref buffer_tmp, 32764, ref iUsedSize, 0);
			if (TdrError.ErrorType.TDR_NO_ERROR == err) {
				usedSize = iUsedSize + 4;
				short wNetMsgSize = (short)usedSize;
				// HostToNetworkOrder gives big-endian order, so on a little-endian host GetBytes
				// then yields the high byte first.
				wNetMsgSize = IPAddress.HostToNetworkOrder (wNetMsgSize);
				byte[] bytes_MsgSize = BitConverter.GetBytes (wNetMsgSize);
				buffer [0] = bytes_MsgSize [0];
				buffer [1] = bytes_MsgSize [1];
				short wNetVersion = IPAddress.HostToNetworkOrder ((short)CURRVERSION);
				byte[] bytes_Version = BitConverter.GetBytes (wNetVersion);
				buffer [2] = bytes_Version [0];
				buffer [3] = bytes_Version [1];

				// Shifts the body 4 bytes along so it sits right behind the header.
				for( int i=4; i<usedSize; ++i ) {
					buffer[i] = buffer_tmp[i-4];
				}
			} else {
				// When pack fails, the caller's buffer is not written at all and usedSize reports
				// 0.
				usedSize = 0;
			}
			return err;
		}

		//Frame根据特定的格式解包消息
		public TdrError.ErrorType Decode(ref byte[] buffer, int size) {
			// The 4-byte frame header is skipped, not read: only bytes 4 to size - 1 are copied
			// and unpacked, and the count unpack consumed stays local to this method.
			int usedSize = 0;
			byte[] buffer_tmp = new byte[size];
			for (int i = 4; i < size; ++i) {
				buffer_tmp[i-4] = buffer[i];
			}

			TdrError.ErrorType err = unpack(ref buffer_tmp, size - 4, ref usedSize, 0);
			return err;
		}
	
		public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) {
			// Rejects a null or empty array or a size larger than the array; buffer and usedSize
			// are only replaced when packing succeeds.
			if( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) ) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		
			TdrError.ErrorType iRet = pack( ref destBuf, cutVer );
		
			if( TdrError.ErrorType.TDR_NO_ERROR == iRet ) {
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer ) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0 or above CURRVERSION means the current version, so for example 5
			// becomes 1.
			if( 0 == cutVer || CURRVERSION < cutVer ) {
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer ) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			iRet = destBuf.writeInt32( this.iSvrID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			// The count is written before its range check, so on a bad count the write buffer
			// already holds those bytes when the error returns.
			iRet = destBuf.writeInt16( this.nRoomNum );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			if (((short)0) > this.nRoomNum)
			{
				return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (((short)200) < this.nRoomNum)
			{
				return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Each room packs itself into the same buffer in turn, so its bytes follow the count
			// directly.
			for( int i = 0; i < (int)this.nRoomNum; i++ ) {
				iRet = this.astRoomInfo[i].pack( ref destBuf, cutVer );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}

			return iRet;
		}
	
		public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) {
			if( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) ) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
		
			TdrError.ErrorType iRet = unpack( ref srcBuf, cutVer );
		
			// usedSize is set even on failure, showing how far the reader got before it stopped.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer ) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if( 0 == cutVer || CURRVERSION < cutVer ) {
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer ) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			iRet = srcBuf.readInt32( ref this.iSvrID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readInt16( ref this.nRoomNum );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			// A count from the stream outside 0..200 stops decoding before any room is read, but
			// nRoomNum keeps the out-of-range value.
			if (((short)0) > this.nRoomNum)
			{
				return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (((short)200) < this.nRoomNum)
			{
				return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for( int i = 0; i < (int)this.nRoomNum; i++ ) {
				iRet = this.astRoomInfo[i].unpack( ref srcBuf, cutVer );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}

			return iRet;
		}
	
		public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) {
			if( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) ) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
		
			TdrError.ErrorType iRet = load( ref srcBuf, cutVer );
		
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer ) {
			// Turns off the reader's endian handling before any field is read. Unlike unpack, load
			// reads all 200 room slots whatever nRoomNum holds and does not range-check it.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if( 0 == cutVer || CURRVERSION < cutVer ) {
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer ) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			iRet = srcBuf.readInt32( ref this.iSvrID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readInt16( ref this.nRoomNum );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			for( int i = 0; i < 200; i++ ) {
				iRet = this.astRoomInfo[i].load( ref srcBuf, cutVer );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}

			return iRet;
		}
	
		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator ) {
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator );
		
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator ) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	
			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iSvrID]", "{0:d}", this.iSvrID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nRoomNum]", "{0:d}", this.nRoomNum );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			if (((short)0) > this.nRoomNum)
			{
				return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (((short)200) < this.nRoomNum)
			{
				return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for( int i = 0; i < (int)this.nRoomNum; i++ ) {
				// Null slots are skipped without printing their index.
				if(null==this.astRoomInfo[i])
					continue;
				iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[astRoomInfo]", i,true );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
				// A negative indent is passed unchanged to nested rooms; otherwise each nesting
				// level adds one.
				if (0 > indent)
					iRet = this.astRoomInfo[i].visualize( ref destBuf, indent, separator );
				else
					iRet = this.astRoomInfo[i].visualize( ref destBuf, indent+1, separator );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}

			return iRet;
		}
	
		public TdrError.ErrorType getSizeInfo( Byte[] buffer, int size, ref uint sizeInfo ) {
			// Checks the array, then hands off to the overload below, which always answers
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so this type never yields a size.
			if( (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) ) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
		
			TdrError.ErrorType iRet = getSizeInfo( srcBuf, ref sizeInfo );
		
			return iRet;
		}

		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo ) {
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
