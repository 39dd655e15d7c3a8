/*
 * Converts three fixed-layout messages between their public fields and bytes using the TDR buffer
 * classes. pack and unpack walk the fields in declaration order through TdrWriteBuf and TdrReadBuf
 * and stop at the first non-success code. load reads the same layout after calling disableEndian
 * on the reader. The two classes with Encode and Decode add a 4-byte frame before the packed body:
 * a big-endian length, then a big-endian version. Decode strips those 4 bytes before calling
 * unpack. visualize renders each field as text, and getSizeInfo is not supported by any of the
 * three types.
 */
using System;
using System.Text;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
	/// <summary>
	/// Response with two fields, iResult then ullDailyOnlineTime. Both are packed in that order,
	/// and no field depends on the version.
	/// </summary>
	public class CRspGetPlayerDailyOnlineTime : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		/// <summary>
		/// BASEVERSION and CURRVERSION are both 1, so after clamping in pack, unpack and load the
		/// effective cutVer is always 1 and TDR_ERR_CUTVER_TOO_SMALL cannot be returned.
		/// CURRVERSION is also the version that Encode writes into the frame header.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public Int32 iResult;
		public UInt64 ullDailyOnlineTime;

		public CRspGetPlayerDailyOnlineTime()
		{
			construct();
		}

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// iResult starts at -1 rather than the default 0, and unpack or Decode overwrites it.
			iResult= -1;
			ullDailyOnlineTime= 0;
			return iRet;
		}

		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int tmpusedSize = 0;

			// The body is packed into a scratch buffer first because its size is only known after
			// packing, and the 4 header bytes must go in front of it.
			byte[] tmpbuffer = new byte[32764];

			TdrError.ErrorType iRet = this.pack(ref tmpbuffer, 32764, ref tmpusedSize, 0);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The header length counts the 4 header bytes as well. For example, a 12-byte body
				// (Int32 plus UInt64) gives usedSize 16, stored as bytes 0x00 0x10. The caller's
				// buffer must hold usedSize bytes, because Encode writes into it without checking
				// its length.
				usedSize = tmpusedSize + 4;

				// 即：把int类型的到的usedSize
				Int16 iLength = (Int16)(usedSize);

				// 大小端处理
				iLength = IPAddress.HostToNetworkOrder(iLength);
				byte[] lenBuffer = BitConverter.GetBytes(iLength);
				buffer[0] = lenBuffer[0];
				buffer[1] = lenBuffer[1];


				// The version goes out as a big-endian 16-bit value in bytes 2 and 3. With
				// CURRVERSION 1, these bytes are 0x00 0x01.
				Int16 wVersion = IPAddress.HostToNetworkOrder((Int16)(CURRVERSION));
				byte[] vBuffer = BitConverter.GetBytes(wVersion);
				buffer[2] = vBuffer[0];
				buffer[3] = vBuffer[1];

				for (int i = 4; i < usedSize; i++)
				{
					buffer[i] = tmpbuffer[i - 4];
				}
			}
			else
			{
				// On failure nothing is copied into buffer and usedSize is reset to 0, so callers
				// can check usedSize as well as the return code.
				usedSize = 0;
			}

			return iRet;
		}


		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			// Decode does not read the length and version in the first 4 bytes, and never compares
			// them with size or CURRVERSION. It only shifts bytes 4..size-1 to the front of a new
			// array and unpacks size-4 bytes with cutVer 0.
			byte[] tmpbuffer = new byte[size];
			for (int i = 4; i < size; i++)
			{
				tmpbuffer[i - 4] = buffer[i];
			}

			int tmpSize = 0;
			TdrError.ErrorType iRet = this.unpack(ref tmpbuffer, size - 4, ref tmpSize, 0);
			return iRet;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or empty array and any size larger than the array. size becomes the
			// writable limit passed to TdrWriteBuf.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer and usedSize are updated only when packing succeeded. On an error,
				// usedSize keeps whatever value the caller passed in.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// cutVer 0 means "current version", and any value above CURRVERSION is clamped down to
			// it. The field writes below do not consult cutVer, since every field exists from
			// version 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeInt32(this.iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt64(this.ullDailyOnlineTime);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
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

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpack fails, showing how far the reader got. Fields read
			// before the failure keep their new values.
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt32(ref this.iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt64(ref this.ullDailyOnlineTime);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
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

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// load differs from unpack only in calling disableEndian first, so multi-byte values
			// are read without the reader's endian handling. The setting stays on the caller's
			// srcBuf after this method returns.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref this.iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt64(ref this.ullDailyOnlineTime);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Builds the text in a fresh TdrVisualBuf and returns its contents whether or not the
		/// visualization succeeded, so a failure can still leave partial text in buffer.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		
			// Each field is printed under its bracketed name through printVariable, and the method
			// returns at the first error.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullDailyOnlineTime]", "{0:d}", ullDailyOnlineTime);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// The buffer is checked and wrapped here, but the TdrReadBuf overload never reads it
			// and always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, leaving sizeInfo unchanged.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
	/// <summary>
	/// Request with five 32-bit scalar fields followed by a counted list. pack and unpack put only
	/// the first iUinNum entries of UinList on the wire, and the count is bounded by the 300-slot
	/// array.
	/// </summary>
	public class CReqBatchQueryPlayerStatus : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public Int32 iTransparent;
		public Int32 iServiceTag;
		public UInt32 dwSrcUin;
		public Int32 iFecthingMask;
		public Int32 iUinNum;
		public UInt32[] UinList;

		public CReqBatchQueryPlayerStatus()
		{
			// UinList is allocated once with 300 slots. construct() resets the scalar fields but
			// not the list, and unpack reuses the same array, so slots past iUinNum can hold
			// values from earlier use.
			UinList = new UInt32[300];
			construct();
		}

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iTransparent= -1;
			iServiceTag= 0;
			dwSrcUin= 0;
			iFecthingMask= 0;
			iUinNum= 0;
			return iRet;
		}

		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int tmpusedSize = 0;

			byte[] tmpbuffer = new byte[32764];

			TdrError.ErrorType iRet = this.pack(ref tmpbuffer, 32764, ref tmpusedSize, 0);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// Framing follows the response class. For example, with iUinNum 3 and each 32-bit
				// field packed as 4 bytes, the body is 5*4 + 3*4 = 32 bytes and the header length
				// is 36.
				usedSize = tmpusedSize + 4;

				// 即：把int类型的到的usedSize
				Int16 iLength = (Int16)(usedSize);

				// 大小端处理
				iLength = IPAddress.HostToNetworkOrder(iLength);
				byte[] lenBuffer = BitConverter.GetBytes(iLength);
				buffer[0] = lenBuffer[0];
				buffer[1] = lenBuffer[1];


				Int16 wVersion = IPAddress.HostToNetworkOrder((Int16)(CURRVERSION));
				byte[] vBuffer = BitConverter.GetBytes(wVersion);
				buffer[2] = vBuffer[0];
				buffer[3] = vBuffer[1];

				for (int i = 4; i < usedSize; i++)
				{
					buffer[i] = tmpbuffer[i - 4];
				}
			}
			else
			{
				usedSize = 0;
			}

			return iRet;
		}


		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] tmpbuffer = new byte[size];
			for (int i = 4; i < size; i++)
			{
				tmpbuffer[i - 4] = buffer[i];
			}

			int tmpSize = 0;
			TdrError.ErrorType iRet = this.unpack(ref tmpbuffer, size - 4, ref tmpSize, 0);
			return iRet;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeInt32(this.iTransparent);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iServiceTag);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt32(this.dwSrcUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iFecthingMask);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The count is written before its range is checked. When iUinNum is negative or above
			// 300, the five scalar fields are already in destBuf by the time the error returns.
			iRet = destBuf.writeInt32(this.iUinNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The count must lie in 0..300. A negative count gives TDR_ERR_MINUS_REFER_VALUE, and
			// more than the 300 array slots gives TDR_ERR_REFER_SURPASS_COUNT. A count of 0 passes
			// both checks and writes no list entries.
			if(0 > this.iUinNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if(300 < this.iUinNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i = 0; i < this.iUinNum; ++i)
			{
				iRet = destBuf.writeUInt32(this.UinList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			return iRet;
	      }

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt32(ref this.iTransparent);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iServiceTag);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref this.dwSrcUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iFecthingMask);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// iUinNum is stored before it is validated, so after a range error the object still
			// holds the rejected count.
			iRet = srcBuf.readInt32(ref this.iUinNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if(0 > this.iUinNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if(300 < this.iUinNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Fills exactly iUinNum entries at the front of UinList and leaves the later slots
			// untouched.
			for (int i = 0; i < this.iUinNum; ++i)
			{
				iRet = srcBuf.readUInt32(ref this.UinList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Unlike unpack, load neither range-checks iUinNum nor uses it as a loop bound. It
			// reads all 300 list slots, so the input must hold the full fixed layout: five scalar
			// fields, then 300 UInt32 values.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref this.iTransparent);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iServiceTag);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref this.dwSrcUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iFecthingMask);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iUinNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			for (int i = 0; i < 300; ++i)
			{
				iRet = srcBuf.readUInt32(ref this.UinList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTransparent]", "{0:d}", iTransparent);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iServiceTag]", "{0:d}", iServiceTag);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwSrcUin]", "{0:d}", dwSrcUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFecthingMask]", "{0:d}", iFecthingMask);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUinNum]", "{0:d}", iUinNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			// Applies the same 0..300 check as pack, but only after the scalar fields have been
			// printed, so a bad count leaves a partial text dump.
			if(0 > iUinNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if(300 < iUinNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// printArray writes the list heading with the count. The loop then appends each of the
			// first iUinNum entries in decimal, and a single separator closes the list.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[UinList]", iUinNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			for (int i = 0; i < iUinNum; ++i)
			{
				iRet = destBuf.sprintf("{0:d}", UinList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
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

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
	/// <summary>
	/// Pair of a UInt32 and an Int16. It implements only tsf4g_csharp_interface, so it has pack,
	/// unpack, load and visualize but no Encode or Decode frame of its own.
	/// </summary>
	public class CPlayerCareStatus : tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public UInt32 dwUin;
		public Int16 nStatus;

		/// <summary>
		/// The constructor does not call construct(), which sets nothing anyway, so dwUin and
		/// nStatus start at the C# default of 0.
		/// </summary>
		public CPlayerCareStatus()
		{
		}

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeUInt32(this.dwUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// nStatus is a 16-bit field, so the body is 6 bytes if these types are written as 4
			// and 2 bytes.
			iRet = destBuf.writeInt16(this.nStatus);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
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

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readUInt32(ref this.dwUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16(ref this.nStatus);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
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

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// disableEndian is applied to the caller's reader and is not undone before returning.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt32(ref this.dwUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16(ref this.nStatus);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nStatus]", "{0:d}", nStatus);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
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

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}

		/// <summary>
		/// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
}
