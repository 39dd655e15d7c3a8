/*
 * Request parameters made of a user number, a 64-byte zero-terminated identifier buffer and a
 * platform number. They are serialised through TDR with version gating: the identifier appears
 * from version 2 and the platform number from version 3. Encode packs at the current version into
 * a scratch array and prefixes a 4-byte header holding the total length and the version, both in
 * network byte order. Decode drops those 4 bytes and unpacks the rest. pack writes the identifier
 * as a 4-byte length, then its bytes and a trailing zero, which unpack validates; load instead
 * reads a fixed 64-byte block.
 */
using System;
using System.Net;

namespace Pocket
{
	/// <summary>
	/// 获取任务信息，请求参数
	/// </summary>
	public class CReqGetQuestInfoPara: tsf4g_csharp_interface, frame_encode_decode_interface
	{

		/* ueruin */
		public UInt64 ullUin = 1;
	
		/* ueropenId */
		public byte[] szOpenId = new byte[64];
	
		/* uerplatid */
		public Int32 iPlatID;
	
	
		/* Constructor */
		public CReqGetQuestInfoPara()
		{
			// Calling construct here means a new instance starts with ullUin 1 and iPlatID 0.
			construct();
		}
	
		public static readonly UInt32 BASEVERSION = 1;
		/// <summary>
		/// CURRVERSION 3 is both the newest layout and the value Encode places in the header's id
		/// field.
		/// </summary>
		public static readonly UInt32 CURRVERSION = 3;
	
		/// <summary>
		/// These are the minimum cutVer values at which each optional field exists; below them the
		/// field is neither written nor read.
		/// </summary>
		public static readonly UInt32 VERSION_szOpenId = 2;
		public static readonly UInt32 VERSION_iPlatID = 3;
	
		
		/// <summary>
		/// Resets ullUin to 1 and iPlatID to 0 but leaves the szOpenId bytes untouched.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			ullUin = 1;
			iPlatID = 0;
			return iRet;
		}
		
		// 用于网络传输的pack，整个信息的开头多了一个消息头
		// 2字节：sBodyLength;
		// 2字节：msgid;
		// 消息内容
		public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref Int32 usedSize)
		{
			// 先允许分配max长度
			Int32 encodedSize = 0;
			// The body is packed first into a scratch array so its size is known before the header
			// is built. cutVer 0 selects the current version.
			byte[] tmp = new byte[0x00007FFC];
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref tmp, 0x00007FFC, ref encodedSize, 0);
			if (iRet == 0 )
			{
				// 填充指定大小的数据
				usedSize = encodedSize + 4;
				// The length field counts the 4 header bytes too; for example, a 20-byte body
				// gives usedSize 24, sent as bytes 0x00 0x18.
				Int16 bodyLength = (Int16)usedSize;
				bodyLength = IPAddress.HostToNetworkOrder(bodyLength);
				byte[] sendBodyLength = BitConverter.GetBytes(bodyLength);
				buffer[0] = sendBodyLength[0];
				buffer[1] = sendBodyLength[1];
				// 用于校验的id
				Int16 msgid = (Int16)CURRVERSION;
				// The second header field carries CURRVERSION, 3, as a 16-bit value in network
				// order, so the bytes are 0x00 0x03.
				msgid = IPAddress.HostToNetworkOrder(msgid);
				byte[] sendMsgId = BitConverter.GetBytes(msgid);
				buffer[2] = sendMsgId[0];
				buffer[3] = sendMsgId[1];
				// The body is copied after the header into the caller's buffer, which is indexed
				// directly and so must already be at least usedSize bytes long.
				for (int i=4; i<usedSize; i++)
				{
					buffer[i] = tmp[i-4];
				}
			}
			else
			{
				// When pack fails, nothing is written to buffer and usedSize reports 0.
				usedSize = 0;
			}
			return iRet;
		}
		
		/// <summary>
		/// Skips the 4 header bytes without reading them and unpacks the remaining size - 4 bytes
		/// at the current version; for example, size 24 unpacks 20 bytes.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] tmp = new byte[size];
			for (int i=4; i<size; i++)
			{
				tmp[i-4] = buffer[i];
			}
			int usedSize = 0;
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref tmp, size-4, ref usedSize, 0);
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, Int32 size, 
				ref Int32 usedSize, UInt32 cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
	
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
	
			return iRet;
		}
	
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	
			if (cutVer < BASEVERSION)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			iRet = destBuf.writeUInt64(ullUin);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			// The identifier is present only at cutVer 2 or higher; at version 1 the stream holds
			// just ullUin.
			if (cutVer >= VERSION_szOpenId)
			{
		
				// Records where the 4-byte length goes and reserves that space, so the length can
				// be filled in once the string has been written.
				Int32 szOpenId_n2hPos = destBuf.getUsedSize();
				iRet = destBuf.reserve(4);//U32
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
		
				Int32 szOpenId_usedSizePos = destBuf.getUsedSize();
				//写入字符串
				Int32 szOpenId_sizeinfo = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szOpenId);
				if (szOpenId_sizeinfo >= 64)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				iRet = destBuf.writeCString(szOpenId, szOpenId_sizeinfo);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
				//tailzero
				iRet = destBuf.writeUInt8(0);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
		
				// The stored length covers the string plus its trailing zero; for example, a
				// 10-character identifier records 11.
				Int32 szOpenId_count = destBuf.getUsedSize() - szOpenId_usedSizePos;
				// The count is written back at the reserved position instead of the current end of
				// the buffer.
				iRet = destBuf.writeUInt32((UInt32)szOpenId_count, szOpenId_n2hPos);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
		
			// iPlatID is appended only from version 3.
			if (cutVer >= VERSION_iPlatID)
			{
				iRet = destBuf.writeInt32(iPlatID);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
		
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, 
			Int32 size, ref Int32 usedSize, UInt32 cutVer) 
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer) 
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	
			if (cutVer < BASEVERSION)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			iRet = srcBuf.readUInt64(ref ullUin);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			if (cutVer >= VERSION_szOpenId)
			{
				//读取字符数组
				UInt32 szOpenId_count = 0;
				// The length prefix written by pack is read and then checked in turn against the
				// bytes left, the 64-byte array, and a minimum of 1, all before any copy.
				iRet = srcBuf.readUInt32(ref szOpenId_count);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
				if ((int)szOpenId_count > srcBuf.getLeftSize())
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				if ((int)szOpenId_count > szOpenId.GetLength(0))
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				if (szOpenId_count < 1)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szOpenId, (int)szOpenId_count);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
				// The last copied byte must be the terminator, and the first zero must sit exactly
				// there. For example, count 11 needs 10 non-zero bytes followed by a zero;
				// otherwise the result is TDR_ERR_STR_LEN_CONFLICT.
				if (szOpenId[szOpenId_count - 1] != 0)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				Int32 szOpenId_strlen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szOpenId) + 1;
				if (szOpenId_count != szOpenId_strlen)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			else
			{
			}
		
			if (cutVer >= VERSION_iPlatID)
			{
				iRet = srcBuf.readInt32(ref iPlatID);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
			else
			{
				// Older versions carry no platform number, so it is reset to 0 instead of keeping
				// a previous value.
				iPlatID = 0;
			}
		
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, 
			Int32 size, ref Int32 usedSize, UInt32 cutVer) 
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Follows the same version gates as unpack, but calls disableEndian first and does not use
		/// the length-prefixed string format.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer) 
		{
			srcBuf.disableEndian();

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	
			if (cutVer < BASEVERSION)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			iRet = srcBuf.readUInt64(ref ullUin);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			if (cutVer >= VERSION_szOpenId)
			{
				//读取字符数组
				Int32 szOpenId_count = 64;
				// Reads a fixed 64-byte block with no length prefix and no terminator checks, so
				// this layout differs from what pack produces.
				iRet = srcBuf.readCString(ref szOpenId, szOpenId_count);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
			else
			{
			}
		
			if (cutVer >= VERSION_iPlatID)
			{
				iRet = srcBuf.readInt32(ref iPlatID);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
			else
			{
				iPlatID = 0;
			}
		
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref String buffer, Int32 indent, 
			char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, 
			Int32 indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			// szOpenId is printed as a string rather than as separate byte values.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenId]", szOpenId);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlatID]", "{0:d}", iPlatID);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
		
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, Int32 size, ref UInt32 sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}

		/// <summary>
		/// No size-info field exists for this type, so this always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}


	}
}
