/*
 * Serializes a player id, dwUin, followed by a nested CTFTableData record. The nested part goes to
 * that record's own pack, unpack, load and visualize, on the same buffer and with the same
 * version. The byte-array entry points check the array, wrap it in a TDR buffer and call the
 * buffer overloads. Because stTableData writes into the same buffer straight after dwUin, its
 * bytes sit directly behind the four id bytes. The constructor creates stTableData, so every
 * nested call has an object to work on.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
	public class CTFPlayerToBetNotify : tsf4g_csharp_interface
	{
		public CTFPlayerToBetNotify()
		{
			// Every serialization and visualize path calls into stTableData directly, so it must
			// exist before any of them runs.
			stTableData = new CTFTableData();
		}

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			return terrno;
		}

		/// <summary>
		/// Rejects a null or empty array, or a size over its length. On success it returns the
		/// writer's array and the bytes used. On failure usedSize is left alone.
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
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return terrno;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			// Here CURRVERSION is 4 and BASEVERSION is 1. A cutVer of 0 or 7 becomes 4, while 2
			// stays 2, and the resulting value is what stTableData receives.
			if (cutVer == 0 || cutVer > CTFPlayerToBetNotify.CURRVERSION)
			{
				cutVer = CTFPlayerToBetNotify.CURRVERSION;
			}

			if (cutVer < CTFPlayerToBetNotify.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terrno = destBuf.writeUInt32(dwUin);

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			// The nested record writes into the same destBuf with nothing between it and dwUin.
			// Its own errors come back through terrno and stop packing.
			terrno = stTableData.pack(ref destBuf, cutVer);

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
			// usedSize reports bytes consumed even when the nested read fails partway.
			TdrError.ErrorType terrno = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return terrno;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CTFPlayerToBetNotify.CURRVERSION)
			{
				cutVer = CTFPlayerToBetNotify.CURRVERSION;
			}

			if (cutVer < CTFPlayerToBetNotify.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

            // dwUin is read before stTableData to mirror the order pack writes them in. Swapping
            // these would misread every field after the first.
            terrno = srcBuf.readUInt32(ref dwUin);
            if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terrno;
            }

            terrno = stTableData.unpack(ref srcBuf, cutVer);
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
			// Endian handling is turned off on srcBuf, and the same srcBuf is then passed on to
			// stTableData.load.
			srcBuf.disableEndian();

			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CTFPlayerToBetNotify.CURRVERSION)
			{
				cutVer = CTFPlayerToBetNotify.CURRVERSION;
			}

			if (cutVer < CTFPlayerToBetNotify.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terrno = srcBuf.readUInt32(ref dwUin);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			terrno = stTableData.load(ref srcBuf, cutVer);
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

			// A header line for stTableData is printed first, and the nested fields are printed
			// beneath it.
			terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTableData]", true);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			// A negative indent is passed down unchanged, while a non-negative one grows by one so
			// the nested fields sit a level deeper. For example, indent 2 prints stTableData's
			// fields at 3.
			if (indent < 0)
			{
				terrno = stTableData.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stTableData.visualize(ref destBuf, indent + 1, separator);
			}

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			return terrno;
		}

		/// <summary>
		/// Only the array is validated. The overload below returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
		/// for any buffer, so sizeInfo is never filled.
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
		public uint dwUin = 0;		//玩家ID \n isunsigned="true" io_kv="true" 
		public CTFTableData stTableData;
		public static readonly uint BASEVERSION = 1;
		/// <summary>
		/// With CURRVERSION at 4 and BASEVERSION at 1, cutVer values 1 to 4 pass through unchanged,
		/// and only 0 or values above 4 are replaced by 4.
		/// </summary>
		public static readonly uint CURRVERSION = 4;
	}
}
