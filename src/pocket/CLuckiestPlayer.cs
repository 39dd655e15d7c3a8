/*
 * Holds a dwUin and dwReward pair and converts it to and from TDR binary form. pack writes the two
 * unsigned 32-bit values in that order, eight bytes in all, and unpack and load read them back in
 * the same order. Each byte[] overload checks the array, wraps it in a TdrWriteBuf or TdrReadBuf
 * and calls the buffer overload. visualize prints both fields as decimal text, and getSizeInfo
 * reports that no size information is available.
 */
using System;
using tsf4g_tdr_csharp;
namespace Pocket
{
	public class CLuckiestPlayer:tsf4g_csharp_interface {
		public  static readonly uint BASEVERSION = 1u;
		public  static readonly uint CURRVERSION = 1u;
		/// <summary>
		/// dwUin goes on the wire first and dwReward second, and pack, unpack and load must keep
		/// that order in step.
		/// </summary>
		public  UInt32 dwUin;
		public  UInt32 dwReward;
		public 	CLuckiestPlayer()	{
		}
		//construct
		public	TdrError.ErrorType construct() {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			return iRet;
		}
		///  pack all field
		/// <returns> 0 sucess;not 0 error code</returns>
		public 	TdrError.ErrorType pack(ref byte[] buffer, int   size, ref int usedSize, uint cutVer) {
			if(null 				== buffer 
			   || 0 				== buffer.GetLength(0)
			   || size 				> buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf hostWriteBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref hostWriteBuf, cutVer);

			if(iRet == TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = hostWriteBuf.getBeginPtr();
				usedSize = hostWriteBuf.getUsedSize();
			}

			return  iRet;
		}
		public 	TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Example: cutVer 0 or 3 becomes 1, and the BASEVERSION check then passes.
			if(0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Each write stops the method on failure, so dwReward is not attempted if dwUin could
			// not be written.
			iRet = destBuf.writeUInt32(dwUin); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = destBuf.writeUInt32(dwReward); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			return iRet;
		}

		///  unpack all field
		/// <returns> 0 sucess;not 0 error code</returns>
		public 	TdrError.ErrorType unpack(ref byte[] buffer, int   size, ref int usedSize, uint cutVer) {
			if(null 				== buffer 
			   || 0 				== buffer.GetLength(0)
			   ||size 				> buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref hostReadBuf, cutVer);
			usedSize = hostReadBuf.getUsedSize();

			return  iRet;
		}
		public 	TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if(0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// If reading dwReward fails, dwUin has already been overwritten, leaving the object
			// half updated.
			iRet = srcBuf.readUInt32(ref dwUin); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwReward); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			return iRet;
		}
		///  load all field
		///  <returns> 0 sucess;not 0 error code</returns>
		public 	TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if(null 				== buffer 
			   || 0 				== buffer.GetLength(0)
			   || size 				> buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref hostReadBuf, cutVer);
			usedSize = hostReadBuf.getUsedSize();

			return  iRet;
		}
		///  load all field
		///  <returns> 0 sucess;not 0 error code</returns>
		public 	TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer) {
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if(0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt32(ref dwUin); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwReward); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Assigns the collected text to buffer even when iRet reports a failure, so the caller may
		/// get partial output.
		/// </summary>
		public 	TdrError.ErrorType visualize(ref string buffer,int indent, char separator) {
			TdrVisualBuf visualBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref visualBuf,indent,separator);

			buffer = visualBuf.getVisualBuf();

			return iRet;
		}
		public 	TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]","{0:d}", dwUin); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwReward]","{0:d}", dwReward); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Once the array passes the length checks, the result is always
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and sizeInfo is left unassigned.
		/// </summary>
		public 	TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if( 0 			== buffer.GetLength(0)
			   || size 		> buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(hostReadBuf, ref sizeInfo);

			return  iRet;
		}
		public 	TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	};
}
