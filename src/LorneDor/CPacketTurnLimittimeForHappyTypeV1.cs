/*
 * Converts one game-turn packet between its fields and binary buffers through the tsf4g TDR read
 * and write buffers, and prints it as text for inspection. pack and unpack handle a
 * variable-length layout, where each card array is preceded by its count and only that many
 * entries go on the wire. load reads a fixed-size layout: it turns off the buffer's endian
 * handling and reads every array slot whatever the counts say. The byte[] overloads check the
 * buffer, wrap it in a TdrWriteBuf or TdrReadBuf, and delegate to the buffer overloads. The nested
 * CPacketCardInfo and CCueAttrInfo values are encoded inline by their own methods, using the same
 * cutVer.
 */
using System;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace LorneDor
{
	/// <summary>
	/// The fields are declared in the order that pack, unpack, load and visualize process them.
	/// Changing the order on only one side would shift every later field in the byte stream.
	/// </summary>
	public class CPacketTurnLimittimeForHappyTypeV1 : tsf4g_csharp_interface
	{
		public sbyte chTurnGamerNumber;
		public sbyte chTurn;
		public byte bLimitTime;
		public byte bResult;
		public sbyte chGameState;
		public sbyte chPunishSeatID;
		public short nPunishCard;
		public sbyte chSelfCardCount;
		/// <summary>
		/// Holds up to 54 card values. Only the first chSelfCardCount entries are written by pack
		/// or read by unpack.
		/// </summary>
		public short[] SelfCardLists;
		public sbyte chOtherCardInfoCount;
		/// <summary>
		/// Holds up to 2 entries. Only the first chOtherCardInfoCount entries are encoded by pack
		/// and unpack.
		/// </summary>
		public CPacketCardInfo[] astOtherCardList;
		public sbyte chIsTimeOut;
		public sbyte chPunishFlag;
		public sbyte chNeedStartTimer;
		public Int32 iEquipCueID;
		public CCueAttrInfo stEquipCueAttr;
		public Int32 iCueEnergy;
		public CPacketTurnLimittimeForHappyTypeV1()
		{
			// The arrays and nested objects are allocated up front because unpack and load read
			// into them in place, through ref SelfCardLists[i0] and calls on astOtherCardList[i0]
			// and stEquipCueAttr. They must therefore exist before any read.
			SelfCardLists = new short[54];
			astOtherCardList = new CPacketCardInfo[2];
			for ( int i = 0; i < 2; ++i )
			{
				astOtherCardList[i] = new CPacketCardInfo();
			}
			stEquipCueAttr = new CCueAttrInfo();
		}
		/// <summary>
		/// Both constants are 1, so version 1 is the only layout these methods accept or produce.
		/// </summary>
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;
		/// <summary>
		/// Does no work and returns TDR_NO_ERROR. The fields keep the values set by the
		/// constructor.
		/// </summary>
		public ErrorType construct()
		{
			ErrorType iRet = ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			// Rejects a null or empty array, or a size larger than the array. For example, a
			// 100-byte array with size 120 fails here before any buffer is created.
			if ( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			ErrorType iRet = pack(ref destBuf, cutVer);
			if( iRet == ErrorType.TDR_NO_ERROR )
			{
			   // buffer and usedSize are updated only on success, so after a failed pack the
			   // caller's usedSize is unchanged.
			   buffer = destBuf.getBeginPtr();
			   usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		public ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			ErrorType iRet = ErrorType.TDR_NO_ERROR;
			// Normalizes the requested version. A cutVer of 0 becomes 1, a cutVer of 5 is capped
			// to 1, and 1 stays 1. The result is then checked against BASEVERSION.
			if ( 0 == cutVer || CURRVERSION < cutVer )
			{
				cutVer = CURRVERSION;
			}
			if ( BASEVERSION > cutVer )
			{
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Each write is followed by an early return on error. A failed pack can therefore
			// leave the buffer holding only the fields written up to that point.
			iRet = destBuf.writeInt8(chTurnGamerNumber);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chTurn);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(bLimitTime);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(bResult);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chGameState);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chPunishSeatID);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = destBuf.writeInt16(nPunishCard);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			// The count byte is written before its range is checked. If the count is outside
			// 0..54, the error is returned after that byte is already in the buffer.
			iRet = destBuf.writeInt8(chSelfCardCount);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			if ( 0 > chSelfCardCount )
			{
				return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if ( 54 < chSelfCardCount )
			{
				return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Each card is a 16-bit value. A count of 3 adds 1 + 3 × 2 = 7 bytes, counting the
			// count byte itself.
			for ( int i0 = 0; i0 < chSelfCardCount; ++i0 )
			{
				iRet = destBuf.writeInt16(SelfCardLists[i0]);
				if ( iRet != ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
			// Same pattern as the card list, but the allowed range is 0..2. Each entry is packed
			// by CPacketCardInfo with the same cutVer.
			iRet = destBuf.writeInt8(chOtherCardInfoCount);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			if ( 0 > chOtherCardInfoCount )
			{
				return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if ( 2 < chOtherCardInfoCount )
			{
				return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for ( int i0 = 0; i0 < chOtherCardInfoCount; ++i0 )
			{
				iRet = astOtherCardList[i0].pack(ref destBuf, cutVer);
				if ( iRet != ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
			iRet = destBuf.writeInt8(chIsTimeOut);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chPunishFlag);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chNeedStartTimer);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iEquipCueID);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			// The cue attributes are written inline between iEquipCueID and iCueEnergy, so their
			// encoded length moves the position of iCueEnergy.
			iRet = stEquipCueAttr.pack(ref destBuf, cutVer);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iCueEnergy);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			return iRet;
		}
		public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if ( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			ErrorType iRet = unpack(ref srcBuf, cutVer);
			// Unlike pack, this overload sets usedSize even when unpack fails. On failure it
			// reports how many bytes were consumed before the error.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		public ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			ErrorType iRet = ErrorType.TDR_NO_ERROR;
			if ( 0 == cutVer || CURRVERSION < cutVer )
			{
				cutVer = CURRVERSION;
			}
			if ( BASEVERSION > cutVer )
			{
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt8(ref chTurnGamerNumber);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chTurn);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bLimitTime);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bResult);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chGameState);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chPunishSeatID);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nPunishCard);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chSelfCardCount);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			// The count is checked only after it has been read into the field. A bad value such as
			// -1 or 60 stays in chSelfCardCount when the error is returned.
			if ( 0 > chSelfCardCount )
			{
				return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if ( 54 < chSelfCardCount )
			{
				return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Entries beyond the count are not touched, so they keep whatever an earlier unpack or
			// load left in the reused array.
			for ( int i0 = 0; i0 < chSelfCardCount; ++i0 )
			{
				iRet = srcBuf.readInt16(ref SelfCardLists[i0]);
				if ( iRet != ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
			iRet = srcBuf.readInt8(ref chOtherCardInfoCount);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			if ( 0 > chOtherCardInfoCount )
			{
				return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if ( 2 < chOtherCardInfoCount )
			{
				return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for ( int i0 = 0; i0 < chOtherCardInfoCount; ++i0 )
			{
				// Reads into the existing CPacketCardInfo objects. This depends on the constructor
				// having filled both slots.
				iRet = astOtherCardList[i0].unpack(ref srcBuf, cutVer);
				if ( iRet != ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
			iRet = srcBuf.readInt8(ref chIsTimeOut);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chPunishFlag);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chNeedStartTimer);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iEquipCueID);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = stEquipCueAttr.unpack(ref srcBuf, cutVer);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iCueEnergy);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			return iRet;
		}
		public ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if ( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		public ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			// Called before the version check, so the buffer's endian handling is already off even
			// if load then returns TDR_ERR_CUTVER_TOO_SMALL.
			srcBuf.disableEndian();
			ErrorType iRet = ErrorType.TDR_NO_ERROR;
			if ( 0 == cutVer || CURRVERSION < cutVer )
			{
				cutVer = CURRVERSION;
			}
			if ( BASEVERSION > cutVer )
			{
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt8(ref chTurnGamerNumber);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chTurn);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bLimitTime);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bResult);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chGameState);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chPunishSeatID);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nPunishCard);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chSelfCardCount);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			// Reads all 54 slots, which is 108 bytes, whatever chSelfCardCount holds. The count is
			// stored but not range-checked on this path.
			for ( int i0 = 0; i0 < 54; ++i0 )
			{
				iRet = srcBuf.readInt16(ref SelfCardLists[i0]);
				if ( iRet != ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
			iRet = srcBuf.readInt8(ref chOtherCardInfoCount);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			// Always loads both entries, independent of chOtherCardInfoCount. Each entry uses its
			// own load method, matching this fixed layout.
			for ( int i0 = 0; i0 < 2; ++i0 )
			{
				iRet = astOtherCardList[i0].load(ref srcBuf, cutVer);
				if ( iRet != ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
			iRet = srcBuf.readInt8(ref chIsTimeOut);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chPunishFlag);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chNeedStartTimer);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iEquipCueID);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = stEquipCueAttr.load(ref srcBuf, cutVer);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iCueEnergy);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			return iRet;
		}
		public ErrorType visualize(ref string buffer, int indent, char separator)
		{
			// Builds the text in a fresh TdrVisualBuf and copies it to buffer even when an error
			// stops the output partway.
			TdrVisualBuf destBuf = new TdrVisualBuf();
			ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			ErrorType iRet = ErrorType.TDR_NO_ERROR;
			// The x2 format prints the raw byte in hex. For example, a chTurnGamerNumber of -1
			// appears as 0xff and 12 appears as 0x0c.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTurnGamerNumber]", "0x{0:x2}", chTurnGamerNumber);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTurn]", "0x{0:x2}", chTurn);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLimitTime]", "0x{0:x2}", bLimitTime);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bResult]", "0x{0:x2}", bResult);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGameState]", "0x{0:x2}", chGameState);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPunishSeatID]", "0x{0:x2}", chPunishSeatID);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPunishCard]", "{0:d}", nPunishCard);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSelfCardCount]", "0x{0:x2}", chSelfCardCount);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			// The same count range checks as pack. Output written before a failing check stays in
			// destBuf.
			if ( 0 > chSelfCardCount )
			{
				return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if ( 54 < chSelfCardCount )
			{
				return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Prints the array header, then each card as a space followed by a decimal value, then
			// one separator that ends the line.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[SelfCardLists]", chSelfCardCount);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			for ( int i0 = 0; i0 < chSelfCardCount; ++i0 )
			{
				iRet = destBuf.sprintf(" {0:d}", SelfCardLists[i0]);
				if ( ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}", separator);
			if( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOtherCardInfoCount]", "0x{0:x2}", chOtherCardInfoCount);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			if ( 0 > chOtherCardInfoCount )
			{
				return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if ( 2 < chOtherCardInfoCount )
			{
				return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for ( int i0 = 0; i0 < chOtherCardInfoCount; ++i0 )
			{
				// Null entries are skipped without output. After construction both slots are
				// non-null, so this applies only if a caller replaced an element with null.
				if ( null == astOtherCardList[i0] )
				{
					continue;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astOtherCardList]", i0, true);
				if ( ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				// A negative indent is passed to the nested object unchanged. Otherwise the nested
				// fields are printed one level deeper, so indent 2 becomes 3.
				if ( 0 > indent )
				{
					iRet = astOtherCardList[i0].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astOtherCardList[i0].visualize(ref destBuf, indent + 1, separator);
				}
				if ( ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsTimeOut]", "0x{0:x2}", chIsTimeOut);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPunishFlag]", "0x{0:x2}", chPunishFlag);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chNeedStartTimer]", "0x{0:x2}", chNeedStartTimer);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEquipCueID]", "{0:d}", iEquipCueID);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stEquipCueAttr]", true);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			// Same indentation rule as the card entries: a negative indent stays as it is,
			// otherwise it goes up by one for the nested attributes.
			if ( 0 > indent )
			{
				iRet = stEquipCueAttr.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stEquipCueAttr.visualize(ref destBuf, indent + 1, separator);
			}
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCueEnergy]", "{0:d}", iCueEnergy);
			if ( ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			return iRet;
		}
		public ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			// Checks the length and the size bound like the other byte[] overloads, then wraps the
			// buffer for the reader-based overload.
			if ( (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)) )
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo, so callers
			// cannot get a size prefix from this type.
			return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
