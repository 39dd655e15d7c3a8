/*
 * Converts a record of three 16-bit values, a signed 8-bit count, up to three 32-bit bet entries
 * and a trailing 32-bit value between object fields and tsf4g TDR buffers, and renders it as text.
 * The byte[] overloads check the array, wrap it in a TdrWriteBuf or TdrReadBuf and delegate to the
 * buffer overloads. Those overloads clamp cutVer, then walk the fields in a fixed order and stop
 * at the first non-success code. pack and unpack carry only chPlayerCnt bets. load disables endian
 * handling and always reads all three slots, so its layout differs from unpack's.
 */
using System;

namespace LorneDor
{
	public class CPacketAllINStatus:tsf4g_csharp_interface
	{
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;

		public short nRoundIdx;
		public short nRoundStatus;
		public short nGameStatus;
		/// <summary>
		/// Signed count of used PlayerBet entries; pack, unpack and visualize reject values below 0
		/// or above 3 with an error code, while load reads it without any range check.
		/// </summary>
		public sbyte chPlayerCnt;
		/// <summary>
		/// Holds three slots, set by the constructor; every method hard-codes the limit 3, so
		/// changing the array length without changing those checks would let the count and the
		/// array disagree.
		/// </summary>
		public int[] PlayerBet;
		public int iTicket;
		
		/// <summary>
		/// Allocates the bet array up front so unpack and load can read into PlayerBet[i] by
		/// reference without a null check.
		/// </summary>
		public CPacketAllINStatus()
		{
			PlayerBet = new int[3];
		}
		
		/// <summary>
		/// Does no initialization: fields keep their current values, and PlayerBet keeps whatever
		/// bets it already holds.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		/// <summary>
		/// Wraps the first size bytes of buffer in a TdrWriteBuf and packs into it; buffer and
		/// usedSize change only when packing succeeds, so after a failure the caller's usedSize is
		/// left as it was.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
		 	if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		 	{
		 		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 	}
		 	tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf;
		 	hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		 	tsf4g_tdr_csharp.TdrError.ErrorType iRet;
		 	iRet = pack(ref hostWriteBuf, cutVer);
		 	if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
		 	{
		 		buffer = hostWriteBuf.getBeginPtr();
		 		usedSize = hostWriteBuf.getUsedSize();
		 	}
		 	return iRet;			
		}		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// cutVer 0 or above CURRVERSION is clamped to CURRVERSION; with both constants at 1, a
			// request for version 5 becomes 1, so the too-small check below can only fire if
			// BASEVERSION is raised.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}		
			iRet = destBuf.writeInt16(nRoundIdx);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt16(nRoundStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt16(nGameStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chPlayerCnt);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Valid counts are 0 to 3, matching the array length; for example, chPlayerCnt 4 fails
			// here after the first four fields have already been written to destBuf.
			if (0 > chPlayerCnt)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Only used bets are written: a count of 2 writes PlayerBet[0] and PlayerBet[1] and
			// skips slot 2, so the record length varies with the count.
			for (int i = 0; i < chPlayerCnt; i++)
			{
				iRet = destBuf.writeInt32(PlayerBet[i]);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = destBuf.writeInt32(iTicket);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}		
		/// <summary>
		/// Unlike pack, this sets usedSize even when unpacking fails, reporting how far the reader
		/// got before the error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
		 	if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		 	{
		 		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 	}
		 	tsf4g_tdr_csharp.TdrReadBuf hostReadBuf;
		 	hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		 	tsf4g_tdr_csharp.TdrError.ErrorType iRet;
		 	iRet = unpack(ref hostReadBuf, cutVer);
            usedSize = hostReadBuf.getUsedSize();
		 	return iRet;			
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer)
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
			iRet = srcBuf.readInt16(ref nRoundIdx);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nRoundStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nGameStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chPlayerCnt);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The count just read bounds the loop below; a negative or over-3 value stops here
			// before any PlayerBet slot is touched, so the loop never indexes past the three
			// slots.
			if (0 > chPlayerCnt)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Slots at or beyond chPlayerCnt are not read and keep whatever values the object held
			// before.
			for (int i = 0; i < chPlayerCnt; i++)
			{
				iRet = srcBuf.readInt32(ref PlayerBet[i]);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readInt32(ref iTicket);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
		 	if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		 	{
		 		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 	}
		 	tsf4g_tdr_csharp.TdrReadBuf hostReadBuf;
		 	hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		 	tsf4g_tdr_csharp.TdrError.ErrorType iRet;
		 	iRet = load(ref hostReadBuf, cutVer);
            usedSize = hostReadBuf.getUsedSize();
		 	return iRet;			
		}
		/// <summary>
		/// Reads a fixed layout: endian conversion is switched off on srcBuf first, and chPlayerCnt
		/// is stored without a range check.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer)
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
			iRet = srcBuf.readInt16(ref nRoundIdx);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nRoundStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nGameStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chPlayerCnt);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// All three slots are read whatever chPlayerCnt holds, so with a count of 1, load
			// consumes two more 32-bit values than unpack before iTicket, and data written by pack
			// with a count below 3 does not line up with this layout.
			for (int i = 0; i < 3; i++)
			{
				iRet = srcBuf.readInt32(ref PlayerBet[i]);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readInt32(ref iTicket);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}		
		/// <summary>
		/// Builds the text in a fresh TdrVisualBuf and copies it out even when rendering fails, so
		/// buffer may hold a partial listing.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
		 	tsf4g_tdr_csharp.TdrVisualBuf hostVisualBuf;
		 	hostVisualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		 	tsf4g_tdr_csharp.TdrError.ErrorType iRet;
		 	iRet = visualize(ref hostVisualBuf, indent, separator);
		 	buffer = hostVisualBuf.getVisualBuf();
		 	return iRet;		
		}
		/// <summary>
		/// Prints one entry per field in declaration order; the count is shown in hex, for example
		/// 3 as 0x03.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRoundIdx]", "{0:d}", nRoundIdx);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRoundStatus]", "{0:d}", nRoundStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameStatus]", "{0:d}", nGameStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPlayerCnt]", "0x{0:x2}", chPlayerCnt);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Applies the same 0 to 3 rule as pack; an out-of-range count ends the listing after
			// the count line.
			if (0 > chPlayerCnt)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// printArray writes the array header for chPlayerCnt items, the loop appends each used
			// bet, and the separator written after the loop ends the array entry.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[PlayerBet]", chPlayerCnt);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			for (int i = 0; i < chPlayerCnt; i++)
			{
				iRet = destBuf.sprintf("{0:d}", PlayerBet[i]);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}", separator);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTicket]", "{0:d}", iTicket);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}
		/// <summary>
		/// Rejects an empty buffer or a size larger than the array, then delegates; because the
		/// delegate always reports that no size info is set, neither overload ever assigns
		/// sizeInfo.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{		 
		 	if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		 	{
		 		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 	}
		 	tsf4g_tdr_csharp.TdrReadBuf hostReadBuf;
		 	hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		 	tsf4g_tdr_csharp.TdrError.ErrorType iRet;
		 	iRet = getSizeInfo(hostReadBuf, ref sizeInfo);
		 	return iRet;		
		}
		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or writing sizeInfo.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
		 	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}		
	}//end class	
}//end namespace
