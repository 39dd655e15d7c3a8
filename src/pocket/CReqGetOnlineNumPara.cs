/*
 * Holds one 32-bit server-type value, which the constructor defaults to 1, and serializes it in
 * two forms. pack, unpack and load follow the same layered pattern as the other record types: the
 * byte-array overloads validate and wrap the array, and the buffer-object overloads do the field
 * I/O. Encode adds framing on top by packing into a scratch array and prefixing a 4-byte header
 * that holds the total length and CURRVERSION in network byte order. Decode skips those 4 bytes
 * and unpacks the rest. visualize prints the field as text.
 */
using System;
using System.Text;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
	public class CReqGetOnlineNumPara : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		public CReqGetOnlineNumPara()
		{
			// Calling construct here means a new request carries iServerType 1 rather than 0.
			construct();
		}

		public static readonly uint BASEVERSION  = 1;
		public static readonly uint CURRVERSION  = 1;


		public int iServerType;
		
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iServerType = 1;
			return iRet;
		 }

	 	public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int cursor = 0;
			// Scratch space for the body. The caller's buffer must hold cursor + 4 bytes, because
			// the copy below writes that many.
			byte[] myBuffer = new byte[32764];
			// A cutVer of 0 makes pack use CURRVERSION.
			TdrError.ErrorType ret = pack(ref myBuffer, 32764, ref cursor, 0) ;

			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The header length counts the header itself; the 4-byte body of this type gives a
				// usedSize of 8.
				usedSize  = cursor + 4;

				// The length is narrowed to 16 bits before the byte-order conversion, so only two
				// header bytes carry it.
				short tmpUse = (short)usedSize;

				//主机字节顺序转换成网络字节顺序
				tmpUse = IPAddress.HostToNetworkOrder(tmpUse) ;
				// After the conversion, BitConverter's bytes are big-endian, so buffer[0] is the
				// high byte; a length of 8 yields 0x00, 0x08.
				byte[] header = BitConverter.GetBytes(tmpUse);

				buffer[0] = header[0];
				buffer[1] = header[1];
				// Bytes 2 and 3 hold CURRVERSION, 1 for this type, in the same big-endian form:
				// 0x00, 0x01.
				tmpUse = (short)CURRVERSION;
				tmpUse = IPAddress.HostToNetworkOrder(tmpUse);
				byte[] ver = BitConverter.GetBytes(tmpUse);
				buffer[2] = ver[0];
				buffer[3] = ver[1];
				// Copies the packed body right after the 4-byte header.
				for( int i =4 ;i < usedSize ; i++)
				{
					buffer[i] = myBuffer[i-4];
				}
						
			}else
			{
				// On a pack failure usedSize is zeroed and buffer is left untouched.
				usedSize =0;
			}
			
			return ret;
		}

		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			// size includes the header, so the body is size - 4 bytes. The header's length and
			// version are not read or checked, and unpack runs with cutVer 0, which means this
			// type's current version.
			byte[] myBuffer = new byte[size];
			int usedSize = 0;
			for( int i =4 ;i < size ; i++)
			{
				myBuffer[i-4] = buffer[i];
			}
			
			TdrError.ErrorType ret = unpack(ref myBuffer, size -4, ref usedSize, 0)  ;
						
			return ret;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Same checks and result handling as the other byte-array pack overloads; usedSize is
			// written only on success.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf bufObj = new TdrWriteBuf(ref buffer, size);
					
			TdrError.ErrorType iRet = pack(ref bufObj, cutVer);

			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = bufObj.getBeginPtr();
				usedSize = bufObj.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// With BASEVERSION and CURRVERSION both 1, cutVer always ends as 1 and the lower-bound
			// check cannot fail.
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}

			if (cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// This is the only field, so a packed body is a single 32-bit value.
			iRet = destBuf.writeInt32(iServerType );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}		
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
			 	return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf bufObj = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType	iRet = unpack(ref bufObj, cutVer);
			
			// usedSize reflects the bytes consumed even when reading fails.
			usedSize = bufObj.getUsedSize();

			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	    	
			if (cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	   		
			iRet = srcBuf.readInt32(ref iServerType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
			 	return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf bufObj = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType	iRet = this.load(ref bufObj, cutVer);
			
			usedSize = bufObj.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// The only difference from unpack: endian handling on the reader is turned off before
			// reading, and it is not restored here.
			srcBuf.disableEndian();
	   		
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	    	
			if (cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	   		
			iRet = srcBuf.readInt32(ref iServerType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf textEncode = new TdrVisualBuf();
				
			TdrError.ErrorType ret = visualize(ref textEncode, indent, separator);

			buffer = textEncode.getVisualBuf();
					
			return ret;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Prints the single field as "[iServerType]" in decimal.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iServerType]", "{0:d}", iServerType);
					
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
			 	return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf bufObj = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = getSizeInfo(	bufObj, ref sizeInfo);

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Always reports the size info as not set; the byte-array overload reaches this unless
			// its array check fails first.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}// end of class
} // end of namespace
