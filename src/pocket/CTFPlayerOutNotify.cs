/*
 * Carries a player's dwUin and a one-byte bOutType code, moving them between TDR byte buffers and
 * this object, and printing them as text. The byte-array entry points validate the array, wrap it
 * in a TdrWriteBuf or TdrReadBuf, and defer to the buffer overloads, which hold the version check
 * and the field reads or writes. dwUin goes first as four bytes and bOutType follows as one, so a
 * packed notify is five bytes and readers must take the fields in that order. load differs from
 * unpack only in turning endian handling off before reading.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
	public class CTFPlayerOutNotify : tsf4g_csharp_interface
	{
		public CTFPlayerOutNotify()
		{
		}

		/// <summary>
		/// The fields start at zero from their initializers, so there is nothing to set up and
		/// success is returned.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			return terrno;
		}

		/// <summary>
		/// A null or empty array, or a size beyond the array's length, fails with
		/// TDR_ERR_INVALID_BUFFER_PARAMETER before any byte is written.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			TdrError.ErrorType terrno = this.pack(ref destBuf, cutVer);

			if (terrno == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// Only a successful pack hands back the writer's array and the count of bytes
				// used. An error leaves both out-parameters as the caller passed them.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return terrno;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			// cutVer 0, or anything above CURRVERSION, becomes CURRVERSION. Since both bounds are
			// 1, the too-small branch below is never taken for any uint input.
			if (cutVer == 0 || cutVer > CTFPlayerOutNotify.CURRVERSION)
			{
				cutVer = CTFPlayerOutNotify.CURRVERSION;
			}

			if (cutVer < CTFPlayerOutNotify.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terrno = destBuf.writeUInt32(dwUin);

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			// bOutType is written as a single byte straight after the four bytes of dwUin. The
			// first failing write ends packing and returns its error.
			terrno = destBuf.writeUInt8(bOutType);

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			return terrno;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType terrno = this.unpack(ref srcBuf, cutVer);
			// The consumed byte count is reported whether or not unpacking succeeded.
			usedSize = srcBuf.getUsedSize();
			return terrno;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CTFPlayerOutNotify.CURRVERSION)
			{
				cutVer = CTFPlayerOutNotify.CURRVERSION;
			}

			if (cutVer < CTFPlayerOutNotify.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terrno = srcBuf.readUInt32(ref dwUin);

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			// Nothing here limits bOutType to particular codes. Any byte from 0 to 255 is read and
			// kept as it is.
			terrno = srcBuf.readUInt8(ref bOutType);

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			return terrno;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType terrno = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return terrno;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();

			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CTFPlayerOutNotify.CURRVERSION)
			{
				cutVer = CTFPlayerOutNotify.CURRVERSION;
			}

			if (cutVer < CTFPlayerOutNotify.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terrno = srcBuf.readUInt32(ref dwUin);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			// load reads the same two fields in the same order as unpack, so a buffer packed by
			// pack can be read by either.
			terrno = srcBuf.readUInt8(ref bOutType);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			return terrno;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType terrno = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return terrno;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			// bOutType prints as two lowercase hex digits, so a value of 3 shows as 0x03, while
			// dwUin above prints in decimal.
			terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOutType]", "0x{0:x2}", bOutType);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			return terrno;
		}

		/// <summary>
		/// The array is checked and wrapped, but the overload it calls returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO unconditionally, so sizeInfo stays as the caller set it.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType terrno = this.getSizeInfo(srcBuf, ref sizeInfo);

			return terrno;
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		public uint dwUin = 0;		//协议产生UIN \n io_kv="true" 
		public byte bOutType = 0;		//游戏结果类型 \n desc="0--用户主动放弃；1--用户长时间无响应强制放弃并扣金币；2--用户断线超时未重连强制放弃并扣金币；3--用户无金币或金币不足强制放弃；4--NPC模拟超时放弃" 
		/// <summary>
		/// Both version bounds are 1, so pack, unpack and load always work with a cutVer of 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
	}
}
