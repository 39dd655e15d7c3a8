/*
 * Carries a result code, a count and up to 100 CPlayerBaseStateWithPlatID entries, with TDR
 * pack/unpack/load/visualize plus a framed Encode/Decode pair. Encode packs into a scratch array,
 * then writes a 4-byte big-endian header (total length, then version) followed by the packed
 * bytes. Decode skips those 4 header bytes and unpacks the remainder. Entries are encoded by
 * calling their own pack, unpack, load or visualize on the same buffer in index order. All 100
 * entries are created once and reused, so any read leaves slots it does not touch holding earlier
 * data.
 */
using System;
using System.Text;
using tsf4g_tdr_csharp;
namespace Pocket
{
	public class CRspQueryPlayerBaseStateAdaptPara : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		/// <summary>
		/// Creating all 100 entries up front lets pack, unpack and load index any slot without
		/// allocating.
		/// </summary>
		public CRspQueryPlayerBaseStateAdaptPara()
		{
			this.astPlayerInfoList = new CPlayerBaseStateWithPlatID[100];
			for (int i = 0; i < 100; i++)
			{
				this.astPlayerInfoList[i] = new CPlayerBaseStateWithPlatID();
			}
			this.construct();
		}
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			// Both counters start at -1, so packing a freshly constructed object fails with
			// TDR_ERR_MINUS_REFER_VALUE until iNum is set to a value from 0 to 100.
			this.iResult = -1;
			this.iNum = -1;
			for (int i = 0; i < 100; i++)
			{
				result = this.astPlayerInfoList[i].construct();
				if (result != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return result;
				}
			}
			return result;
		}
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int num = 0;
			// The 32764-byte scratch array sets the largest payload Encode can produce.
			byte[] buffer2 = new byte[32764];
			TdrError.ErrorType errorType = this.pack(ref buffer2, 32764, ref num, 0u);
			if (errorType == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The length counts the 4 header bytes; e.g. a 200-byte payload gives usedSize
				// 204, written big-endian as 0x00, 0xCC, and version 1 follows as 0x00, 0x01.
				usedSize = num + 4;
				short num2 = (short)usedSize;
				num2 = System.Net.IPAddress.HostToNetworkOrder(num2);
				byte[] bytes = BitConverter.GetBytes(num2);
				buffer[0] = bytes[0];
				buffer[1] = bytes[1];
				short num3 = System.Net.IPAddress.HostToNetworkOrder((short)CRspQueryPlayerBaseStateAdaptPara.CURRVERSION);
				byte[] bytes2 = BitConverter.GetBytes(num3);
				buffer[2] = bytes2[0];
				buffer[3] = bytes2[1];
				// The caller's buffer receives usedSize bytes here and is not resized, so it must
				// already be large enough.
				for (int i = 4; i < usedSize; i++)
				{
					buffer[i] = buffer2[i - 4];
				}
			}
			else
			{
				// On a pack error nothing is copied into buffer and usedSize reports 0.
				usedSize = 0;
			}
			return errorType;
		}
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] array = new byte[size];
			// The header is not checked; e.g. size 204 unpacks the 200 bytes from index 4 onward,
			// and the last 4 slots of array stay unused.
			for (int i = 4; i < size; i++)
			{
				array[i - 4] = buffer[i];
			}
			int num = 0;
			return this.unpack(ref array, size - 4, ref num, 0u);
		}
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf dest = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType errorType = this.pack(ref dest, cutVer);
			if (errorType == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = dest.getBeginPtr();
				usedSize = dest.getUsedSize();
			}
			return errorType;
		}
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			if (0u == cutVer || CRspQueryPlayerBaseStateAdaptPara.CURRVERSION < cutVer)
			{
				cutVer = CRspQueryPlayerBaseStateAdaptPara.CURRVERSION;
			}
			if (CRspQueryPlayerBaseStateAdaptPara.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			if ((result = destBuf.writeInt32(this.iResult)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return result;
			}
			if ((result = destBuf.writeInt32(this.iNum)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return result;
			}
			// iResult and iNum are written before iNum is range-checked, so a rejected count
			// leaves 8 bytes in destBuf.
			if (0 > this.iNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (100 < this.iNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < this.iNum; i++)
			{
				// Each entry is packed with the same cutVer straight into the shared destBuf,
				// directly after the previous one.
				if ((result = this.astPlayerInfoList[i].pack(ref destBuf, cutVer)) != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return result;
				}
			}
			return result;
		}
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType result = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return result;
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			if (0u == cutVer || CRspQueryPlayerBaseStateAdaptPara.CURRVERSION < cutVer)
			{
				cutVer = CRspQueryPlayerBaseStateAdaptPara.CURRVERSION;
			}
			if (CRspQueryPlayerBaseStateAdaptPara.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			if ((result = srcBuf.readInt32(ref this.iResult)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return result;
			}
			if ((result = srcBuf.readInt32(ref this.iNum)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return result;
			}
			if (0 > this.iNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (100 < this.iNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < this.iNum; i++)
			{
				// Only the first iNum entries are refreshed; entries after them keep previous
				// contents.
				if ((result = this.astPlayerInfoList[i].unpack(ref srcBuf, cutVer)) != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return result;
				}
			}
			return result;
		}
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType result = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return result;
		}
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			if (0u == cutVer || CRspQueryPlayerBaseStateAdaptPara.CURRVERSION < cutVer)
			{
				cutVer = CRspQueryPlayerBaseStateAdaptPara.CURRVERSION;
			}
			if (CRspQueryPlayerBaseStateAdaptPara.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			if ((result = srcBuf.readInt32(ref this.iResult)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return result;
			}
			if ((result = srcBuf.readInt32(ref this.iNum)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return result;
			}
			// load reads all 100 entries whatever iNum holds and does not range-check iNum.
			for (int i = 0; i < 100; i++)
			{
				if ((result = this.astPlayerInfoList[i].load(ref srcBuf, cutVer)) != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return result;
				}
			}
			return result;
		}
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType result = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return result;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			if ((result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", new object[]
			{
				this.iResult
			})) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return result;
			}
			if ((result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNum]", "{0:d}", new object[]
			{
				this.iNum
			})) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return result;
			}
			if (0 > this.iNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (100 < this.iNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < this.iNum; i++)
			{
				// Null slots are skipped, though the constructor fills every slot.
				if (this.astPlayerInfoList[i] != null)
				{
					if ((result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlayerInfoList]", i, true)) != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return result;
					}
					// A negative indent is passed through unchanged; otherwise each entry is
					// rendered one level deeper than this record.
					if (0 > indent)
					{
						result = this.astPlayerInfoList[i].visualize(ref destBuf, indent, separator);
					}
					else
					{
						result = this.astPlayerInfoList[i].visualize(ref destBuf, indent + 1, separator);
					}
					if (result != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return result;
					}
				}
			}
			return result;
		}
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType result = this.getSizeInfo(srcBuf, ref sizeInfo);
			return result;
		}
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// No size field is defined for this message, so this always returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		public static readonly uint BASEVERSION = 1u;
		public static readonly uint CURRVERSION = 1u;
		public int iResult;
		public int iNum;
		public CPlayerBaseStateWithPlatID[] astPlayerInfoList;
	}
}
