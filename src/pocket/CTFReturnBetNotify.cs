/*
 * Serializes a counted list of up to three CTFPlayerCoinInfo entries, followed by a fixed pair of
 * prize pool integers. bCount goes first as one byte and decides how many entries pack and unpack
 * move. PrizePoolInfo always follows as two four-byte values. The constructor fills all three
 * astReturnBet slots and both PrizePoolInfo slots, so the loops below index them without
 * allocating. Each entry is serialized by calling the CTFPlayerCoinInfo buffer overloads on the
 * shared buffer and version.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
	public class CTFReturnBetNotify : tsf4g_csharp_interface
	{
		public CTFReturnBetNotify()
		{
			// Three slots match the bCount ceiling checked in pack and unpack. Each entry is
			// created here, so a count up to 3 never meets a null element.
			astReturnBet = new CTFPlayerCoinInfo[3];
			for (int i=0; i<3; ++i)
			{
				astReturnBet[i] = new CTFPlayerCoinInfo();
			}
			PrizePoolInfo = new int[2];
		}

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			return terrno;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			// Rejects a null or empty array, or a size over its length. The writer's array and
			// used size come back only on success.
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

			// Both bounds are 1, so cutVer always ends as 1, and that value is also passed to each
			// entry's pack.
			if (cutVer == 0 || cutVer > CTFReturnBetNotify.CURRVERSION)
			{
				cutVer = CTFReturnBetNotify.CURRVERSION;
			}

			if (cutVer < CTFReturnBetNotify.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// bCount is written before it is checked, and a count above 3 then stops packing with
			// TDR_ERR_REFER_SURPASS_COUNT. Size example: bCount 2 gives 1 + 2×8 + 2×4 = 25 bytes.
			terrno = destBuf.writeUInt8(bCount);

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			if (bCount > 3)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Only the first bCount entries go out. Slots past it are ignored even if they hold
			// data, and bCount 0 writes no entries at all.
			for (int i = 0; i < bCount; i++)
			{
				terrno = astReturnBet[i].pack(ref destBuf, cutVer);

				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return terrno;
				}
			}

			// Both PrizePoolInfo values are written whatever bCount is, right after the last
			// entry.
			for (int i=0; i<2; ++i)
			{
				terrno = destBuf.writeInt32(PrizePoolInfo[i]);
				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return terrno;
				}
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
			usedSize = srcBuf.getUsedSize();
			return terrno;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CTFReturnBetNotify.CURRVERSION)
			{
				cutVer = CTFReturnBetNotify.CURRVERSION;
			}

			if (cutVer < CTFReturnBetNotify.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terrno = srcBuf.readUInt8(ref bCount);

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			// The count is checked before any entry is read, so a count byte of 4 or more fails
			// without touching astReturnBet.
			if (bCount > 3)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Entries are unpacked into the existing objects, so slots at or past bCount keep
			// whatever they held before.
			for (int i = 0; i < bCount; i++)
			{
				terrno = astReturnBet[i].unpack(ref srcBuf, cutVer);

				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return terrno;
				}
			}

			for (int i=0; i<2; ++i)
			{
				terrno = srcBuf.readInt32(ref PrizePoolInfo[i]);
				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return terrno;
				}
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

			if (cutVer == 0 || cutVer > CTFReturnBetNotify.CURRVERSION)
			{
				cutVer = CTFReturnBetNotify.CURRVERSION;
			}

			if (cutVer < CTFReturnBetNotify.BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terrno = srcBuf.readUInt8(ref bCount);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			// load reads all three entries regardless of bCount. A full load therefore consumes 1
			// + 3×8 + 2×4 = 33 bytes, whereas unpack with bCount 2 consumes 25.
			for (int i = 0; i < 3; i++)
			{
				terrno = astReturnBet[i].load(ref srcBuf, cutVer);
				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return terrno;
				}
			}

			for (int i=0; i<2; ++i)
			{
				terrno = srcBuf.readInt32(ref PrizePoolInfo[i]);
				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return terrno;
				}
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

			// bCount prints as two hex digits, so 3 shows as 0x03. The same ceiling of 3 then
			// guards the entry loop.
			terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCount]", "0x{0:x2}", bCount);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			if (bCount > 3)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i = 0; i < bCount; ++i)
			{
				// A slot replaced with null from outside is skipped rather than printed.
				if (null == astReturnBet[i] )
				{
					continue;
				}

				// Each entry gets its own header carrying its index i. Its fields then follow, one
				// level deeper when indent is non-negative.
				terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astReturnBet]", i, true);
				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return terrno;
				}

				if (indent < 0)
				{
					terrno = astReturnBet[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					terrno = astReturnBet[i].visualize(ref destBuf, indent + 1, separator);
				}

				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return terrno;
				}
			}

			// PrizePoolInfo prints on one line: the array header with length 2, then each value in
			// decimal with a leading space, then the separator. For example, values 100 and 250
			// give  100 250 after the header.
			terrno = TdrBufUtil.printArray(ref destBuf, indent, separator, "[PrizePoolInfo]", 2);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}

			for (int i=0; i<2; ++i)
			{
				terrno = destBuf.sprintf(" {0:d}", new object[]{PrizePoolInfo[i]});
				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
					return terrno;
			}

			terrno = destBuf.sprintf("{0}", new object[]{separator});
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				return terrno;

			return terrno;
		}

		/// <summary>
		/// Only the array is validated. The overload below returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
		/// for any buffer, leaving sizeInfo untouched.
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
		/// <summary>
		/// pack, unpack and visualize reject values above 3 with TDR_ERR_REFER_SURPASS_COUNT.
		/// </summary>
		public byte bCount = 0;		//筹码纪录条数 \n desc="取值[0,3]" 
		public CTFPlayerCoinInfo[] astReturnBet;		//玩家账户信息 \n io_sizeis="bCount" 
		/// <summary>
		/// Fixed at two elements by the constructor. pack, unpack, load and visualize each loop
		/// exactly twice over it.
		/// </summary>
		public int[] PrizePoolInfo;		//奖池信息 \n desc="northprizepool:south_prizepool"
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
	}
}
