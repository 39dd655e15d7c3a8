/*
 * Holds a single unsigned result code, dwResultID, and converts it to and from TDR byte streams.
 * pack, unpack and load each move just that one 32-bit value, and load switches off the reader's
 * endian handling first. visualize prints the value as one decimal line. The byte[] overloads wrap
 * the caller's array in a TdrWriteBuf or TdrReadBuf and hand off to the buffer overload of the
 * same name.
 */
namespace Pocket {
	using System;
	using tsf4g_tdr_csharp;

	public class CResponseFBTalkOnTable : tsf4g_csharp_interface	{
		/// <summary>
		/// Nothing is set here, and construct sets nothing either. dwResultID therefore starts at
		/// the default 0 and keeps any earlier value across construct calls.
		/// </summary>
		public CResponseFBTalkOnTable() {
		}

		public uint	dwResultID;

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct() {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			return iRet;
		}

		public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) {
			// A null or empty array, or a size past its end, is rejected; buffer and usedSize are
			// updated only after a successful pack.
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

			// A cutVer of 0 or above CURRVERSION means the current version, so 2 becomes 1.
			if( 0 == cutVer || CURRVERSION < cutVer ) {
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer ) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			iRet = destBuf.writeUInt32( this.dwResultID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}
	
		public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) {
			if( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) ) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
		
			TdrError.ErrorType iRet = unpack( ref srcBuf, cutVer );
		
			// usedSize reflects the read position even when unpack failed.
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
	
			iRet = srcBuf.readUInt32( ref this.dwResultID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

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
			// Switching off endian handling before the read is the only difference from unpack.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if( 0 == cutVer || CURRVERSION < cutVer ) {
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer ) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			iRet = srcBuf.readUInt32( ref this.dwResultID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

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
	
			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwResultID]", "{0:d}", this.dwResultID );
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
