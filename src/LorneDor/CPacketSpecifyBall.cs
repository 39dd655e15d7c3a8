/*
 * Converts a two-field record, a signed byte chGamer followed by a 32-bit iBall, between object
 * form and tsf4g TDR buffers, and renders it as text. The byte[] overloads validate the array,
 * wrap it in a TdrWriteBuf or TdrReadBuf and call the buffer overloads. Those overloads normalize
 * cutVer, move the fields in that fixed order and return the first error the buffer reports.
 * unpack and load read the same two fields; load first calls disableEndian on the reader and
 * otherwise does exactly what unpack does.
 */
using System;

namespace LorneDor
{
	public class CPacketSpecifyBall:tsf4g_csharp_interface
	{
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;

		/// <summary>
		/// Written before iBall; visualize shows it in hex, for example 10 as 0x0a.
		/// </summary>
		public sbyte chGamer;
		/// <summary>
		/// 32-bit value that follows chGamer on the wire; visualize shows it in decimal.
		/// </summary>
		public int iBall;
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		/// <summary>
		/// Returns the invalid-buffer error for a null or empty array, or for a size larger than
		/// the array; after a packing error, buffer and usedSize keep the caller's values.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
		 	if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		 	{
		 		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 	}
		 	tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf;
		 	hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		 	tsf4g_tdr_csharp.TdrError.ErrorType iRet;
		 	iRet = pack(ref hostWriteBuf, cutVer);
		 	if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
		 	{
		 		buffer = hostWriteBuf.getBeginPtr();
		 		usedSize = hostWriteBuf.getUsedSize();
		 	}
		 	return iRet;			
		}		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// cutVer 0 or greater than CURRVERSION is treated as CURRVERSION; for example, 0 and 7
			// both become 1, so with both constants at 1 the base-version check that follows
			// cannot fail.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}		
			// chGamer must precede iBall, because unpack and load read in this order; swapping the
			// writes would misread both fields.
			iRet = destBuf.writeInt8(chGamer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iBall);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}		
		/// <summary>
		/// usedSize is assigned even when unpacking fails, so it reports how many bytes the reader
		/// got through.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
		 	if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		 	{
		 		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 	}
		 	tsf4g_tdr_csharp.TdrReadBuf hostReadBuf;
		 	hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		 	tsf4g_tdr_csharp.TdrError.ErrorType iRet;
		 	iRet = unpack(ref hostReadBuf, cutVer);
            usedSize = hostReadBuf.getUsedSize();
		 	return iRet;			
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}			
			// If chGamer is read but iBall is not, the method returns the error with chGamer
			// already updated, leaving the object half-filled.
			iRet = srcBuf.readInt8(ref chGamer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iBall);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
		 	if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		 	{
		 		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 	}
		 	tsf4g_tdr_csharp.TdrReadBuf hostReadBuf;
		 	hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		 	tsf4g_tdr_csharp.TdrError.ErrorType iRet;
		 	iRet = load(ref hostReadBuf, cutVer);
            usedSize = hostReadBuf.getUsedSize();
		 	return iRet;			
		}
		/// <summary>
		/// Calls disableEndian on srcBuf before anything else, then applies the same cutVer clamp
		/// and reads chGamer and iBall as unpack does.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer)
		{
		 	srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}	
			iRet = srcBuf.readInt8(ref chGamer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iBall);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}		
		/// <summary>
		/// The text is copied out even on error, so buffer may contain only the chGamer line.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
		 	tsf4g_tdr_csharp.TdrVisualBuf hostVisualBuf;
		 	hostVisualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		 	tsf4g_tdr_csharp.TdrError.ErrorType iRet;
		 	iRet = visualize(ref hostVisualBuf, indent, separator);
		 	buffer = hostVisualBuf.getVisualBuf();
		 	return iRet;		
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGamer]", "0x{0:x2}", chGamer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBall]", "{0:d}", iBall);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}
		/// <summary>
		/// Validates size against the array, then delegates to the overload below, which always
		/// returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is left unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{		 
		 	if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		 	{
		 		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 	}
		 	tsf4g_tdr_csharp.TdrReadBuf hostReadBuf;
		 	hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		 	tsf4g_tdr_csharp.TdrError.ErrorType iRet;
		 	iRet = getSizeInfo(hostReadBuf, ref sizeInfo);
		 	return iRet;		
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
		 	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}		
	}//end class	
}//end namespace
