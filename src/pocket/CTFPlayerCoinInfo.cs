/*
 * Serializes a record of two numbers, dwUin and iCoinNum, to and from TDR byte buffers, and
 * renders it as text. Each byte[] entry point checks the array, wraps it in a TdrWriteBuf or
 * TdrReadBuf, and passes it to the overload of the same name, which does the version check and the
 * field work. Fields go out and come back in a fixed order, dwUin then iCoinNum, four bytes each,
 * so the packed form is eight bytes. pack, unpack and load must keep that order matched.
 * CTFReturnBetNotify calls the buffer overloads directly for each element of its array.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
	public class CTFPlayerCoinInfo : tsf4g_csharp_interface
	{
		public CTFPlayerCoinInfo()
		{
		}

		/// <summary>
		/// Both fields already start at zero, so construct reports success without touching any
		/// state.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			return terrno;
		}

		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array, before anything is
		/// written.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			TdrError.ErrorType terrno = this.pack(ref destBuf, cutVer);

			// buffer and usedSize change only on success, so after a failure the caller's usedSize
			// keeps its earlier value.
			if (terrno == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return terrno;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0 means the newest version, and anything past CURRVERSION is clamped
			// down to it. With both bounds at 1, a cutVer of 0 or 9 ends as 1 and passes the
			// BASEVERSION check.
			if (cutVer == 0 || cutVer > CTFPlayerCoinInfo.CURRVERSION)
			{
				cutVer = CTFPlayerCoinInfo.CURRVERSION;
			}

			if (cutVer < CTFPlayerCoinInfo.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// An error from any write is returned at once, and the fields after it are left
			// unwritten.
			terrno = destBuf.writeUInt32(dwUin);

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			terrno = destBuf.writeInt32(iCoinNum);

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
			// usedSize is filled even when unpacking fails, so it reports how many bytes were
			// consumed before the error.
			usedSize = srcBuf.getUsedSize();
			return terrno;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CTFPlayerCoinInfo.CURRVERSION)
			{
				cutVer = CTFPlayerCoinInfo.CURRVERSION;
			}

			if (cutVer < CTFPlayerCoinInfo.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terrno = srcBuf.readUInt32(ref dwUin);

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			terrno = srcBuf.readInt32(ref iCoinNum);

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
			// Switching endian handling off on the read buffer is the only step that sets load
			// apart from unpack. The version rules and field order are the same.
			srcBuf.disableEndian();

			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CTFPlayerCoinInfo.CURRVERSION)
			{
				cutVer = CTFPlayerCoinInfo.CURRVERSION;
			}

			if (cutVer < CTFPlayerCoinInfo.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terrno = srcBuf.readUInt32(ref dwUin);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			terrno = srcBuf.readInt32(ref iCoinNum);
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

			// Both fields print in decimal through {0:d}, so a coin count of -5 shows as -5.
			terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCoinNum]", "{0:d}", iCoinNum);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			return terrno;
		}

		/// <summary>
		/// Only the array is validated here. The TdrReadBuf overload returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input, so sizeInfo is never written.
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
		public uint dwUin = 0;		//玩家的Uin \n io_kv="true" 
		public int iCoinNum = 0;		//生命值/筹码 \n desc="普通场：玩家的生命值；金币场：玩家的筹码，玩家如果发生逃跑，或者被NPC扣掉的金币，即玩家所下的注。" 
		/// <summary>
		/// pack, unpack and load measure cutVer against these two bounds. Both are 1, so every
		/// accepted cutVer ends as 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
	}
}
