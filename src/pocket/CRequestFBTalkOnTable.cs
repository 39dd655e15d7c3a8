/*
 * Carries nPlatID, dwDstUin, nTableID, nType and nTalkID plus a variable-length message of up to
 * 1024 signed bytes, and converts them to and from TDR byte streams. pack and unpack handle the
 * six scalar fields in declaration order, then exactly nMsgLength message bytes. load reads all
 * 1024 message bytes with the reader's endian handling disabled. visualize prints each field and
 * then the message bytes in hex. The byte[] overloads wrap a TdrWriteBuf or TdrReadBuf around the
 * caller's array and hand off to the buffer overload, stopping at the first error code.
 */
namespace Pocket {
	using System;
	using tsf4g_tdr_csharp;
	public class CRequestFBTalkOnTable : tsf4g_csharp_interface {
		/// <summary>
		/// Only the 1024-byte message array is allocated here. construct is not called, so
		/// nTableID, nType and nTalkID stay 0 rather than -1 until construct runs.
		/// </summary>
		public CRequestFBTalkOnTable() {
			szMsg = new sbyte[1024];
		}
		public Int16	nPlatID;
		public uint	dwDstUin;
		public Int16	nTableID;
		public Int16	nType;
		public Int16	nTalkID;
		/// <summary>
		/// Number of leading szMsg bytes that are valid; pack, unpack and visualize require it to
		/// lie in 0..1024.
		/// </summary>
		public Int16	nMsgLength;
		public sbyte[]	szMsg;
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Sets the scalar defaults, using -1 for the three IDs; the contents of szMsg are left as
		/// they are.
		/// </summary>
		public TdrError.ErrorType construct() {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			this.nPlatID = (Int16)0;
			this.dwDstUin = (uint)0;
			this.nTableID = (Int16)(-1);
			this.nType = (Int16)(-1);
			this.nTalkID = (Int16)(-1);
			this.nMsgLength = (Int16)0;
			return iRet;
		}
		public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) {
			// Rejects a null or empty array or a size beyond its length; the output array and
			// usedSize change only when packing succeeds.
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

			// A cutVer of 0 or above CURRVERSION means the current version, so 3 becomes 1; with
			// both versions at 1 every call packs version 1.
			if( 0 == cutVer || CURRVERSION < cutVer ) {
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer ) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeInt16( this.nPlatID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = destBuf.writeUInt32( this.dwDstUin );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = destBuf.writeInt16( this.nTableID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = destBuf.writeInt16( this.nType );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = destBuf.writeInt16( this.nTalkID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			// The length is written before its range check, so a bad length already sits in the
			// write buffer when the error returns.
			iRet = destBuf.writeInt16( this.nMsgLength );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			if (((Int16)0) > this.nMsgLength)
			{
				return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (((Int16)1024) < this.nMsgLength)
			{
				return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Writes one byte per valid message position. For example, nMsgLength 3 emits
			// szMsg[0], szMsg[1] and szMsg[2] and nothing more, so a shorter message makes a
			// shorter packet.
			for( int i = 0; i < (int)this.nMsgLength; i++ ) {
				iRet = destBuf.writeInt8( this.szMsg[i] );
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

			// usedSize is set even on failure, showing where reading stopped.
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

			iRet = srcBuf.readInt16( ref this.nPlatID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readUInt32( ref this.dwDstUin );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readInt16( ref this.nTableID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readInt16( ref this.nType );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readInt16( ref this.nTalkID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readInt16( ref this.nMsgLength );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			// A length from the stream outside 0..1024 stops decoding before any message byte is
			// read, and nMsgLength keeps the out-of-range value.
			if (((Int16)0) > this.nMsgLength)
			{
				return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (((Int16)1024) < this.nMsgLength)
			{
				return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Bytes beyond nMsgLength keep whatever szMsg held before this call.
			for( int i = 0; i < (int)this.nMsgLength; i++ ) {
				iRet = srcBuf.readInt8( ref this.szMsg[i] );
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
			// Disables the reader's endian handling. load then reads the whole 1024-byte array
			// whatever nMsgLength says, and does not range-check the length.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if( 0 == cutVer || CURRVERSION < cutVer ) {
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer ) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt16( ref this.nPlatID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readUInt32( ref this.dwDstUin );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readInt16( ref this.nTableID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readInt16( ref this.nType );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readInt16( ref this.nTalkID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = srcBuf.readInt16( ref this.nMsgLength );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			for( int i = 0; i < 1024; i++ ) {
				iRet = srcBuf.readInt8( ref this.szMsg[i] );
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
			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nPlatID]", "{0:d}", this.nPlatID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwDstUin]", "{0:d}", this.dwDstUin );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nTableID]", "{0:d}", this.nTableID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nType]", "{0:d}", this.nType );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nTalkID]", "{0:d}", this.nTalkID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nMsgLength]", "{0:d}", this.nMsgLength );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			if (((Int16)0) > this.nMsgLength)
			{
				return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (((Int16)1024) < this.nMsgLength)
			{
				return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Prints the array header with its element count, then each byte as two hex digits, so
			// 10 prints as 0x0a, and ends with one separator.
			iRet = TdrBufUtil.printArray( ref destBuf, indent, separator, "[szMsg]", this.nMsgLength );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			for (int i = 0; i < (int)this.nMsgLength; i++) {
				iRet = destBuf.sprintf( "0x{0:x2}", this.szMsg[i] );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}
			iRet = destBuf.sprintf("{0}", separator);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo( Byte[] buffer, int size, ref uint sizeInfo ) {
			// Checks the array, then hands off to the overload below, which always returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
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
