/*
 * Defines a request message with two fields, a 32-bit response version and a 16-bit config type,
 * and moves it between the object and byte buffers. Encode packs the fields into a scratch array
 * and puts a 4-byte header in front of them: a 2-byte total length, then a 2-byte version, both in
 * network byte order. Decode skips that header and unpacks the rest. The byte-array pack, unpack
 * and load overloads check the buffer and wrap it in a TdrWriteBuf or TdrReadBuf. They then call
 * the overloads that write or read the fields in one fixed order. visualize renders the fields as
 * text, and getSizeInfo reports that no size info is set.
 */
using System;

using tsf4g_tdr_csharp;

namespace Pocket {
	/// <summary>
	/// Implements the frame interface as well as the TDR one, so this type offers the framed
	/// Encode/Decode pair next to the raw pack/unpack pair.
	/// </summary>
	public class CReqGetRealtimeConfigPara : tsf4g_csharp_interface, frame_encode_decode_interface
	{
	    /// <summary>
	    /// Constructor
	    /// </summary>
		public CReqGetRealtimeConfigPara()
		{
			// A new request therefore starts with iRspVersion 1 and nCfgType 0.
			construct();
		}

		/// <summary>
		/// With BASEVERSION and CURRVERSION both 1, every cutVer passed to pack, unpack or load
		/// ends up as 1 after clamping.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public int iRspVersion;
		public short nCfgType;
		/// <summary>
		/// Only resets the two fields and always returns TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType construct()
		{
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		    
		    iRspVersion = 1;
		    nCfgType = 0;
		    
		    return iRet;
		}
		
		/// <summary>
		/// The caller's buffer must already exist and hold at least usedSize bytes, because this
		/// method writes into it by index and never allocates it.
		/// </summary>
		public TdrError.ErrorType Encode(ref byte[] buffer, ref Int32 usedSize)
		{
			int size = 0;
            byte[] databuff = new byte[32764];
            // The body goes into a 32764-byte scratch array first, so its length is known before
            // the header is written.
            TdrError.ErrorType iRet = pack(ref databuff, 32764, ref size, 0);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // The length in the header counts the header itself: a 6-byte body gives usedSize
                // 10, which is stored as the bytes 0x00 0x0A.
                usedSize = size + 4;
                short bodysize = (short)(usedSize);
                bodysize = System.Net.IPAddress.HostToNetworkOrder(bodysize);
                byte[] sizebytes = BitConverter.GetBytes(bodysize);
                buffer[0] = sizebytes[0];
                buffer[1] = sizebytes[1];

                // CURRVERSION 1 is written as the bytes 0x00 0x01.
                short version = System.Net.IPAddress.HostToNetworkOrder((short)(CURRVERSION));
                byte[] headerbyte = BitConverter.GetBytes(version);
                buffer[2] = headerbyte[0];
                buffer[3] = headerbyte[1];
                for (int i = 4; i < usedSize; i++)
                {
                    buffer[i] = databuff[i-4];
                }
            }
            else
            {
                // On a pack error nothing is written to the caller's buffer and the reported size
                // is zero.
                usedSize = 0;
            }

			return iRet;
		}
		/// <summary>
		/// The 4 header bytes are skipped without being checked; only the body bytes from offset 4
		/// up to size are unpacked.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[] buffer, Int32 size)
		{
            byte[] databuff = new byte[size];
            for (int i = 4; i < size; i++)
            {
                databuff[i-4] = buffer[i];
            }
            int usedSize = 0;
			// Unpacking is limited to size-4 bytes, the body length left after the header is
			// removed.
			TdrError.ErrorType iRet = unpack(ref databuff, size-4, ref usedSize,0);

			return iRet;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer and usedSize are updated only on success; after a failure the caller's
				// usedSize is unchanged.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// cutVer 0 or any value above CURRVERSION is treated as CURRVERSION, so callers can
			// pass 0 to mean "current".
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Fields are written in declaration order; unpack and load must read them in the same
			// order.
			iRet = destBuf.writeInt32(iRspVersion);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeInt16(nCfgType);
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
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

			// usedSize is set even when unpacking fails, so it reports how far reading got.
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
			iRet = srcBuf.readInt32(ref iRspVersion);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nCfgType);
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
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
            // This call is the only difference from unpack; the fields are then read in the same
            // order.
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
			iRet = srcBuf.readInt32(ref iRspVersion);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nCfgType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

			// The text is assigned even when rendering stops early on an error, so it may hold
			// only the fields printed before the failure.
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRspVersion]", "{0:d}", new object[]{iRspVersion});
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCfgType]", "{0:d}", new object[]{nCfgType});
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
			
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never sets sizeInfo; the byte-array
			// overload can return the invalid-buffer error first.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
