/*
 * Holds one time-detail entry (a week byte and two 16-byte zero-terminated strings) and converts
 * it to and from bytes with the tsf4g TDR buffers, following the same scheme CBulletinDetails uses
 * for its own fields. pack writes bWeek, then each string as a 4-byte length prefix followed by
 * its bytes and terminator. unpack reads that layout back and checks each prefix against the
 * terminator, while load reads each string at its full 16-byte size with no prefix. Each
 * byte-array overload wraps the array and defers to the buffer overload, and every method returns
 * at the first TdrError.
 */
using System;
using System.Security.Cryptography;

namespace Pocket
{
	public class CBulletinTimeDetail:tsf4g_csharp_interface
	{
		/// <summary>
		/// Written and read as one byte and printed in hex.
		/// </summary>
		public byte	bWeek ;
		/// <summary>
		/// Both strings hold up to 15 bytes plus a zero terminator in their 16-byte arrays.
		/// </summary>
		public byte[]	szStrStartTime ;
		public byte[]	szStrEndTime ;
		/// <summary>
		/// The arrays are allocated here because unpack compares incoming lengths with their size
		/// and pack counts them without null checks.
		/// </summary>
		public CBulletinTimeDetail()
		{
			szStrStartTime = new byte[16];
			szStrEndTime = new byte[16];
		}
		/// <summary>
		/// cutVer is clamped the same way as in CBulletinDetails; with both values at 1, every
		/// accepted call runs at version 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}

 		/// <summary>
 		/// On success, buffer and usedSize take the written data; on failure they stay as passed
 		/// in.
 		/// </summary>
 		public tsf4g_tdr_csharp.TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = 
				new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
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
			iRet = destBuf.writeUInt8( bWeek);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Reserves the 4-byte prefix slot and keeps its position so the length can be filled
			// in once the string and terminator are written.
			int szStrStartTime_unpack_len = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int szStrStartTime_src_len = destBuf.getUsedSize();
			int szStrStartTime_real_len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szStrStartTime);
			// A counted length of 16 or more leaves no space for the terminator in the 16-byte
			// field.
			if (szStrStartTime_real_len >= 16)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString( szStrStartTime, szStrStartTime_real_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8((byte)0);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Fills the slot with bytes written after it. Example: a 5-byte string gives 5 + 1 =
			// 6, so the string field takes 10 bytes; with two such strings the entry packs to 1 +
			// 10 + 10 = 21 bytes.
			int szStrStartTime_used_len = destBuf.getUsedSize() - szStrStartTime_src_len;
			iRet = destBuf.writeUInt32((UInt32)szStrStartTime_used_len, szStrStartTime_unpack_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The end string repeats the same reserve, write and fill steps after the start
			// string, so the two prefixes appear in that order.
			int szStrEndTime_unpack_len = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int szStrEndTime_src_len = destBuf.getUsedSize();
			int szStrEndTime_real_len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szStrEndTime);
			if (szStrEndTime_real_len >= 16)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString( szStrEndTime, szStrEndTime_real_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8((byte)0);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int szStrEndTime_used_len = destBuf.getUsedSize() - szStrEndTime_src_len;
			iRet = destBuf.writeUInt32((UInt32)szStrEndTime_used_len, szStrEndTime_unpack_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;

		}

		/// <summary>
		/// usedSize is updated even on failure, showing how many bytes were consumed before the
		/// error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = 
				new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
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
			iRet = srcBuf.readUInt8( ref bWeek);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			UInt32 szStrStartTime_unpack_len = 0;
			iRet = srcBuf.readUInt32(ref szStrStartTime_unpack_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Rejects a prefix larger than the bytes remaining or than the 16-byte array, and a
			// zero prefix, since at least the terminator must be present.
			if (szStrStartTime_unpack_len > srcBuf.getLeftSize())
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if (szStrStartTime_unpack_len > szStrStartTime.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			else if (1 > szStrStartTime_unpack_len)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString( ref szStrStartTime, (int)szStrStartTime_unpack_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The last byte must be zero and the cstrlen count plus one must match the prefix.
			// Example: prefix 6 with "ABCDE\0" passes; "AB\0DE\0" counts 3 and is a conflict.
			if (0 != szStrStartTime[szStrStartTime_unpack_len - 1])
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int szStrStartTime_real_len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szStrStartTime) + 1;
			if (szStrStartTime_unpack_len != szStrStartTime_real_len)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// Same checks for the end string, read directly after the start string.
			UInt32 szStrEndTime_unpack_len = 0;
			iRet = srcBuf.readUInt32(ref szStrEndTime_unpack_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (szStrEndTime_unpack_len > srcBuf.getLeftSize())
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if (szStrEndTime_unpack_len > szStrEndTime.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			else if (1 > szStrEndTime_unpack_len)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString( ref szStrEndTime, (int)szStrEndTime_unpack_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (0 != szStrEndTime[szStrEndTime_unpack_len - 1])
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int szStrEndTime_real_len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szStrEndTime) + 1;
			if (szStrEndTime_unpack_len != szStrEndTime_real_len)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			return iRet;

		}

		public tsf4g_tdr_csharp.TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = 
				new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Reads without length prefixes: after disableEndian, bWeek is read, then each string is
		/// read with its full 16-byte field size.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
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

			iRet = srcBuf.readUInt8(ref bWeek);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int szStrStartTime_buf_len = 16;
			iRet = srcBuf.readCString( ref szStrStartTime, szStrStartTime_buf_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int szStrEndTime_buf_len = 16;
			iRet = srcBuf.readCString( ref szStrEndTime, szStrEndTime_buf_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;

		}

		/// <summary>
		/// Returns whatever text was built, even if printing stopped early on an error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		/// <summary>
		/// Prints the fields in their serialized order at the indent given; nesting is handled by
		/// the caller.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize( ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bWeek]", "0x{0:x2}", bWeek);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szStrStartTime]", szStrStartTime);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szStrEndTime]", szStrEndTime);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}


			return iRet;
		}


		/// <summary>
		/// Wraps the array in a read buffer for the overload below.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf =  new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}

		/// <summary>
		/// No size-info field is set up for this type, so this always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
