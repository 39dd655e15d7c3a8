/*
 * Converts a record holding a single signed byte, chOper, between object form and tsf4g TDR
 * buffers, and renders it as text. The byte[] overloads wrap the caller's array in a TdrReadBuf or
 * TdrWriteBuf and delegate to the buffer overloads. Those overloads clamp cutVer, then read or
 * write that one byte and return the first error code. load differs from unpack only in switching
 * off endian handling on the reader, which cannot change a single byte. The getSizeInfo pair never
 * produces a size.
 */
using System;

namespace LorneDor
{
	public class CPacketGetAllINStatus:tsf4g_csharp_interface
	{
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;

		/// <summary>
		/// The only field on the wire; pack writes it as one byte, and visualize shows it in hex,
		/// so -1 prints as 0xff.
		/// </summary>
		public sbyte chOper;
		/// <summary>
		/// Has no work to do: returns success and leaves chOper unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		/// <summary>
		/// buffer and usedSize are updated only on success; after a packing error the caller's
		/// values stay as they were.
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
			// cutVer 0 or above 1 becomes 1 here; since both version constants are 1, the
			// too-small branch is never taken with the current constants.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}		
			iRet = destBuf.writeInt8(chOper);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}		
		/// <summary>
		/// usedSize is set from the reader whether or not the byte was read, so after a failure it
		/// reports the bytes consumed before the error.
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
			iRet = srcBuf.readInt8(ref chOper);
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
		/// Calls disableEndian on srcBuf before reading; for a one-byte field the result matches
		/// what unpack reads.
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
			iRet = srcBuf.readInt8(ref chOper);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}		
		/// <summary>
		/// Renders into a new TdrVisualBuf and copies the text out even when printing fails.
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
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOper]", "0x{0:x2}", chOper);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}
		/// <summary>
		/// Checks only that buffer is non-empty and that size fits it, then delegates to the
		/// overload below, which always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes
		/// sizeInfo.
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
