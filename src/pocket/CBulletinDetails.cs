/*
 * Holds one bulletin record (a zero-terminated text buffer, two 32-bit values, a count byte and a
 * fixed pair of CBulletinTimeDetail entries) and converts it to and from bytes through the tsf4g
 * TDR buffer classes. pack writes and unpack reads a layout where the text carries a length
 * prefix, while load reads a layout without one. Each byte-array overload wraps the array in a TDR
 * buffer and calls the buffer overload, which then calls the matching method on both time-detail
 * entries in order. Every step returns a TdrError code, and the first failure stops the walk,
 * leaving the fields read so far updated.
 */
using System;
using System.Security.Cryptography;
namespace Pocket
{
	public class CBulletinDetails	:tsf4g_csharp_interface
	{
		/// <summary>
		/// Zero-terminated byte string with room for 1024 bytes; pack rejects content whose counted
		/// length reaches 1024, so at most 1023 bytes plus the terminator are written.
		/// </summary>
		public byte[]	szContent ;
		public uint	dwStartTime ;
		public uint	dwEndTime ;
		/// <summary>
		/// Serialized as a single byte and printed in hex; pack, unpack and load process both
		/// astTimeDetail entries whatever its value.
		/// </summary>
		public byte	bDetailCount ;
		public CBulletinTimeDetail[]	astTimeDetail ;
		/// <summary>
		/// Allocates the fixed-size arrays up front, because unpack checks incoming lengths against
		/// szContent's size and the pack, unpack and load loops index both entries without null
		/// checks.
		/// </summary>
		public CBulletinDetails()
		{
		szContent = new byte[1024];
			astTimeDetail = new CBulletinTimeDetail[2];
			for (int i = 0; i < 2; ++i)
			{
				astTimeDetail[i] = new CBulletinTimeDetail();
			}
		}
		/// <summary>
		/// Version window for cutVer: 0 or anything above CURRVERSION is clamped to CURRVERSION,
		/// and anything below BASEVERSION is rejected.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}

 		/// <summary>
 		/// size must not exceed the array length. On success, buffer is replaced with the write
 		/// buffer's begin array and usedSize gets the bytes written; on failure both stay as passed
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

			// Example: cutVer 0 or 5 becomes 1, so with both constants at 1 the BASEVERSION test
			// below cannot fail.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer) 
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Saves the position of the 4-byte length prefix and reserves it, because the length
			// is known only after the string is written.
			int szContent_unpack_len = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int szContent_src_len = destBuf.getUsedSize();
			// At 1024 or more there is no room left for the terminator inside the 1024-byte field.
			int szContent_real_len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szContent);
			if (szContent_real_len >= 1024)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString( szContent, szContent_real_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The terminator is written explicitly after the counted bytes, so the prefix includes
			// it.
			iRet = destBuf.writeUInt8((byte)0);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Fills the reserved slot at the saved position. Example: content "Hello" writes 5
			// bytes plus the zero, so used_len is 6 and the field takes 4 + 6 = 10 bytes.
			int szContent_used_len = destBuf.getUsedSize() - szContent_src_len;
			iRet = destBuf.writeUInt32((UInt32)szContent_used_len, szContent_unpack_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			

			iRet = destBuf.writeUInt32(dwStartTime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			

			iRet = destBuf.writeUInt32(dwEndTime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			

			iRet = destBuf.writeUInt8(bDetailCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Both entries are always written in index order after the scalar fields, which is the
			// order unpack reads them back.
			for(int i = 0; i < 2; i++)
			{

				iRet = astTimeDetail[i].pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;

		}

		/// <summary>
		/// usedSize is set even when unpack fails, reporting how far the read got.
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

			UInt32 szContent_unpack_len = 0;
			iRet = srcBuf.readUInt32(ref szContent_unpack_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The prefix must fit in the bytes left, must not exceed szContent's 1024 capacity,
			// and must be at least 1 to cover the terminator.
			if (szContent_unpack_len > srcBuf.getLeftSize())
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if (szContent_unpack_len > szContent.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			else if (1 > szContent_unpack_len)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString( ref szContent, (int)szContent_unpack_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The last byte read must be zero, and the cstrlen count plus one must equal the
			// prefix, so a zero earlier in the string is a conflict too. Example: prefix 6 with
			// "Hello\0" passes; prefix 6 with "He\0lo\0" counts 3 and fails.
			if (0 != szContent[szContent_unpack_len - 1])
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int szContent_real_len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szContent) + 1;
			if (szContent_unpack_len != szContent_real_len)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			

			iRet = srcBuf.readUInt32(ref dwStartTime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			

			iRet = srcBuf.readUInt32(ref dwEndTime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			

			iRet = srcBuf.readUInt8(ref bDetailCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			for(int i =0; i < 2; i++)
			{

				iRet = astTimeDetail[i].unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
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
		/// Reads a layout with no length prefix: after disableEndian, szContent is read with the
		/// full 1024-byte field size rather than a length from the stream, then the scalars and
		/// both entries in the same order as unpack.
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


			int szContent_buf_len = 1024;
			iRet = srcBuf.readCString( ref szContent, szContent_buf_len);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwStartTime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwEndTime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt8(ref bDetailCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			for (int i = 0; i < 2; i++)
			{
				iRet = astTimeDetail[i].load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;

		}

		/// <summary>
		/// The string is taken from the visual buffer even when a field fails to print, so it may
		/// hold partial output.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType visualize( ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

				iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szContent]", szContent);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwStartTime]", "{0:d}", dwStartTime);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwEndTime]", "{0:d}", dwEndTime);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bDetailCount]", "0x{0:x2}", bDetailCount);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
					// Null entries are skipped. Each entry gets an index header, then its own
					// fields one indent deeper; a negative indent is passed on unchanged.
					for (int i = 0; i < 2; ++i)
					{
				if (null == astTimeDetail[i])
				{
					continue;
				}
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astTimeDetail]", i,true);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = astTimeDetail[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astTimeDetail[i].visualize(ref destBuf, indent + 1, separator);
				}
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
					}

			return iRet;
		}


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
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
