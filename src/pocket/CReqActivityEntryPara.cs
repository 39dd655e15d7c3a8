/*
 * Carries one unsigned 64-bit value as a request parameter and frames it for transport. Encode
 * packs the value into a scratch array, then prepends a 4-byte header holding the total length and
 * the version, each as 16 bits in network order. Decode strips those 4 bytes and unpacks the rest.
 * The pack, unpack, load and visualize members follow the same wrapper-then-buffer pattern as
 * ActivityEntryData, but with a single field, so the packed body is 8 bytes.
 */
using System;
using tsf4g_tdr_csharp;
namespace Pocket
{
	public class CReqActivityEntryPara: tsf4g_csharp_interface, frame_encode_decode_interface
	{
		public ulong ullUin;
		public CReqActivityEntryPara()
		{
			// Runs construct so that a new instance starts with ullUin set to 1 rather than 0.
			construct();
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			ullUin = 1;
			return iRet;
		}
		/// <summary>
		/// The caller's buffer must already hold at least usedSize bytes, because it is written in
		/// place and not reallocated. For the 8-byte body, usedSize is 8 + 4 = 12. Bytes 0 and 1
		/// carry 12 and bytes 2 and 3 carry CURRVERSION, both big-endian.
		/// </summary>
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int iUsed = 0;
			// Packs into a 32764-byte scratch array first, so the body length is known before the
			// header is written.
			byte[] Buffer = new  byte[32764];
			TdrError.ErrorType iRet = this.pack(ref Buffer, 32764, ref iUsed, 0);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				usedSize = iUsed + 4;
				short nHeadLen = (short) usedSize;
				// HostToNetworkOrder puts the value in big-endian order and GetBytes returns its
				// bytes in memory order, so index 0 holds the high byte on the wire.
				nHeadLen = System.Net.IPAddress.HostToNetworkOrder(nHeadLen);
				byte[] HeadSize = BitConverter.GetBytes(nHeadLen);
				buffer[0] = HeadSize[0];
				buffer[1] = HeadSize[1];
				short tdrVersion = System.Net.IPAddress.HostToNetworkOrder((short) (CURRVERSION));
				byte[] VersionInfo = BitConverter.GetBytes(tdrVersion);
				buffer[2] = VersionInfo[0];
				buffer[3] = VersionInfo[1];
				// Copies the body in after the header, shifting each byte 4 places forward.
				for (int i = 4; i < usedSize; i++)
				{
					buffer[i] = Buffer[i - 4];
				}
			}
			else
			{
				// On failure usedSize is 0 and the caller's buffer is left unchanged.
				usedSize = 0;
			}
			return iRet;
		}
		/// <summary>
		/// Copies everything after the 4-byte header and unpacks size - 4 bytes. The header's
		/// declared length and version are never compared with anything.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] Buffer = new  byte[size];
			for (int i = 4; i < size; i++)
			{
				Buffer[i - 4] = buffer[i];
			}
			int iUsedSize = 0;
			TdrError.ErrorType iRet = this.unpack(ref Buffer, size - 4, ref iUsedSize, 0);
			return iRet;
		}
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 >= buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new  TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		/// <summary>
		/// A cutVer of 0 or above 1 becomes 1. The body is just ullUin, written as an 8-byte value.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = destBuf.writeUInt64(ullUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 >= buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new  TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt64(ref ullUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 >= buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new  TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// Does the same single 8-byte read as unpack, after switching off the buffer's endian
		/// handling.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt64(ref ullUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new  TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Prints ullUin in decimal under its bracketed label.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ((0 >= buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new  TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		/// <summary>
		/// Returns the not-set code for every input.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
