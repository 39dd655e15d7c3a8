/*
 * Serializes two message types, a replay snapshot and an offline notice, to and from byte buffers
 * through the TDR library interface tsf4g_csharp_interface. Each type offers four operations. pack
 * writes fields in a fixed order, and unpack reads them back in that same order. load is a
 * separate read path that first calls disableEndian on the buffer, and visualize renders the
 * fields as indented text. Byte-array overloads wrap the array in a TdrWriteBuf or TdrReadBuf and
 * delegate to the buffer overloads, which normalize the cut version and stop at the first error
 * code that is not TDR_NO_ERROR.
 */
using System;
using tsf4g_tdr_csharp;

namespace LorneDor
{
	/// <summary>
	/// Holds one replay snapshot: five nested packet objects, an equipped cue ID with two cue
	/// attribute records, a player count, three per-player Int32 arrays of capacity 3, and a cue
	/// energy value. The field order in pack, unpack and load defines the wire layout, so a field
	/// added or moved must be changed in all three together.
	/// </summary>
	public class CPacketReplayInfo : tsf4g_csharp_interface 
	{
		/// <summary>
		/// Allocates every nested object and each array up front, because pack, unpack, load and
		/// visualize call into these members without null tests; a field later set to null makes
		/// those calls throw. The array length 3 matches the upper bound enforced on chPlayerCnt.
		/// </summary>
		public CPacketReplayInfo()
		{
			stGameBaseInfo = new CPacketViewerGetFirstState();
			stCurBallInfo = new CPacketStartPocketBallPos();
			stLastShotInfo = new CPacketShoot();
			stReplayInfo = new CPacketOffLineReplay();
			stTurnLimitTimeForHappyType = new CPacketTurnLimittimeForHappyType();
			stEquipCueAttr = new CCueAttrInfo();
			stDefaultCueAttr = new CCueAttrInfo();
			ExtParaOne = new Int32[3];
			ExtParaTwo = new Int32[3];
			ExtParaThree = new Int32[3];
		}
		/// <summary>
		/// Both versions are 1, so the cutVer normalization in pack, unpack and load turns every
		/// requested version into 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Performs no initialization and always reports success; the constructor already allocates
		/// the members.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}

		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array, before anything is
		/// packed. On success it copies back the array from getBeginPtr and the used byte count; on
		/// failure buffer and usedSize keep the values the caller passed in.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref Byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
			    buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 or above CURRVERSION is treated as the current version; for example 0
			// becomes 1 and 7 becomes 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			// Reached only if the normalized version is below BASEVERSION, which with both
			// constants at 1 does not happen.
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Each nested object writes itself into the same destBuf in turn, and the first
			// failure returns at once without writing the remaining fields.
			iRet = stGameBaseInfo.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stCurBallInfo.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stLastShotInfo.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stReplayInfo.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stTurnLimitTimeForHappyType.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(iEquipCueID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stEquipCueAttr.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stDefaultCueAttr.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}


			// The count byte is written before it is range-checked, so a value outside 0..3 fails
			// after the byte is already in destBuf, and the byte-array wrapper then reports no
			// used size.
			iRet = destBuf.writeInt8(chPlayerCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The count must lie in 0..3 because each ExtPara array holds three entries; for
			// example chPlayerCnt = 4 returns TDR_ERR_REFER_SURPASS_COUNT and -1 returns
			// TDR_ERR_MINUS_REFER_VALUE.
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Only the first chPlayerCnt entries are written, so with chPlayerCnt = 2 each of the
			// three arrays contributes two Int32 values (six in total) and the third slots are not
			// sent.
			for (Int32 i = 0; i < chPlayerCnt; i++)
			{

				iRet = destBuf.writeInt32(ExtParaOne[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}


			// The same bounds test is repeated before each of the three arrays because all three
			// share chPlayerCnt as their length.
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (Int32 i = 0; i < chPlayerCnt; i++)
			{

				iRet = destBuf.writeInt32(ExtParaTwo[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}


			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (Int32 i = 0; i < chPlayerCnt; i++)
			{

				iRet = destBuf.writeInt32(ExtParaThree[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			// iCueEnergy follows the arrays, so its position in the stream shifts with
			// chPlayerCnt.
			iRet = destBuf.writeInt32(iCueEnergy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		
		/// <summary>
		/// Validates the array the same way as pack, then reads through a TdrReadBuf; usedSize is
		/// assigned whether or not unpacking succeeds.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref Byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Reads fields in exactly the order pack writes them, filling this instance's existing
		/// nested objects and arrays in place. On failure, fields read so far keep their new values
		/// and the rest keep their old ones.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = stGameBaseInfo.unpack (ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stCurBallInfo.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stLastShotInfo.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stReplayInfo.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stTurnLimitTimeForHappyType.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref iEquipCueID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stEquipCueAttr.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stDefaultCueAttr.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}


			// The count arrives before the arrays and is validated before any array index is used,
			// so a received value above 3 is refused rather than used to index the three-slot
			// arrays.
			iRet = srcBuf.readInt8(ref chPlayerCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Entries at index chPlayerCnt and above are not touched, so they keep whatever values
			// this instance held before the call.
			for (Int32 i = 0; i < chPlayerCnt; i++)
			{
				iRet = srcBuf.readInt32(ref ExtParaOne[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}


			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (Int32 i = 0; i < chPlayerCnt; i++)
			{
				iRet = srcBuf.readInt32(ref ExtParaTwo[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}


			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (Int32 i = 0; i < chPlayerCnt; i++)
			{
				iRet = srcBuf.readInt32(ref ExtParaThree[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			iRet = srcBuf.readInt32(ref iCueEnergy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		
		/// <summary>
		/// Same checks and delegation as the unpack wrapper, but routed to the load path.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref Byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		
		/// <summary>
		/// A second reader with its own layout: it calls disableEndian on the source buffer, then
		/// reads each ExtPara array as a fixed run of three Int32 values whatever chPlayerCnt
		/// holds. With chPlayerCnt = 1 it consumes nine Int32 values for the arrays where unpack
		/// consumes three, so the two layouts differ whenever the count is below 3.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			// Called before the version check, so the caller's buffer setting is changed even if
			// the method then returns early.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = stGameBaseInfo.load (ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stCurBallInfo.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stLastShotInfo.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stReplayInfo.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stTurnLimitTimeForHappyType.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref iEquipCueID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stEquipCueAttr.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = stDefaultCueAttr.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The count is stored as read; the loops below use the fixed capacity 3 rather than
			// this value.
			iRet = srcBuf.readInt8(ref chPlayerCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			for (Int32 i = 0; i < 3; i++)
			{
				iRet = srcBuf.readInt32(ref ExtParaOne[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			for (Int32 i = 0; i < 3; i++)
			{
				iRet = srcBuf.readInt32(ref ExtParaTwo[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			for (Int32 i = 0; i < 3; i++)
			{
				iRet = srcBuf.readInt32(ref ExtParaThree[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			iRet = srcBuf.readInt32(ref iCueEnergy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Builds the text in a fresh TdrVisualBuf and assigns it to buffer even when rendering
		/// fails, so a caller gets the partial text together with the error code.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref String buffer, Int32 indent, Char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		
		/// <summary>
		/// Prints each field as a labelled line. A nested object gets a header line at the current
		/// indent and its own fields one level deeper.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, Int32 indent, Char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameBaseInfo]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// A negative indent is passed to children unchanged, while 0 or more is increased by
			// one; for example indent 2 renders stGameBaseInfo's fields at 3, and indent -1 keeps
			// them at -1.
			if (0 > indent)
			{
				iRet = stGameBaseInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stGameBaseInfo.visualize(ref destBuf, indent + 1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCurBallInfo]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (0 > indent)
			{
				iRet = stCurBallInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stCurBallInfo.visualize(ref destBuf, indent + 1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stLastShotInfo]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (0 > indent)
			{
				iRet = stLastShotInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stLastShotInfo.visualize(ref destBuf, indent + 1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stReplayInfo]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (0 > indent)
			{
				iRet = stReplayInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stReplayInfo.visualize(ref destBuf, indent + 1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTurnLimitTimeForHappyType]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (0 > indent)
			{
				iRet = stTurnLimitTimeForHappyType.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stTurnLimitTimeForHappyType.visualize(ref destBuf, indent + 1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEquipCueID]", "{0:d}", iEquipCueID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stEquipCueAttr]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (0 > indent)
			{
				iRet = stEquipCueAttr.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stEquipCueAttr.visualize(ref destBuf, indent + 1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDefaultCueAttr]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (0 > indent)
			{
				iRet = stDefaultCueAttr.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stDefaultCueAttr.visualize(ref destBuf, indent + 1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The count is printed in hex with two digits, e.g. 2 as 0x02.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPlayerCnt]", "0x{0:x2}", chPlayerCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The same 0..3 bound as pack applies, so rendering stops with an error for a count
			// outside it rather than reading past the arrays.
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Each array is printed as a header from printArray, then its first chPlayerCnt
			// values, then the separator character.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[ExtParaOne]", chPlayerCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			for (Int32 i = 0; i < chPlayerCnt; i++)
			{
				iRet = destBuf.sprintf("{0:d}", ExtParaOne[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			// Written after the values, closing the array's output even when chPlayerCnt is 0 and
			// no values were printed.
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}


			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[ExtParaTwo]", chPlayerCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			for (Int32 i = 0; i < chPlayerCnt; i++)
			{
				iRet = destBuf.sprintf("{0:d}", ExtParaTwo[i]);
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


			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[ExtParaThree]", chPlayerCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			for (Int32 i = 0; i < chPlayerCnt; i++)
			{
				iRet = destBuf.sprintf("{0:d}", ExtParaThree[i]);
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

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCueEnergy]", "{0:d}", iCueEnergy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Validates the array, then defers to the buffer overload and returns its error code
		/// unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(Byte[] buffer, Int32 size, ref UInt32 sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo,
		/// so callers cannot learn a message size from this type.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		public CPacketViewerGetFirstState stGameBaseInfo;
		public CPacketStartPocketBallPos stCurBallInfo;
		public CPacketShoot stLastShotInfo;
		public CPacketOffLineReplay stReplayInfo;
		public CPacketTurnLimittimeForHappyType stTurnLimitTimeForHappyType;
		public Int32 iEquipCueID;
		public CCueAttrInfo stEquipCueAttr;
		public CCueAttrInfo stDefaultCueAttr;
		/// <summary>
		/// Signed byte giving how many of the three slots in each ExtPara array are in use; pack,
		/// unpack and visualize accept only 0 to 3.
		/// </summary>
		public SByte chPlayerCnt;
		/// <summary>
		/// Per-player values with length 3 from the constructor; pack sends only indices below
		/// chPlayerCnt, while load fills all three.
		/// </summary>
		public Int32[] ExtParaOne;
		public Int32[] ExtParaTwo;
		public Int32[] ExtParaThree;
		public Int32 iCueEnergy;
	}

	/// <summary>
	/// Carries a seat ID as a signed byte and a kick time as an unsigned 32-bit value. It uses the
	/// same version handling and wrapper pattern as the replay type, with no nested objects or
	/// arrays.
	/// </summary>
	public class CPacketNoticeOffline : tsf4g_csharp_interface 
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Nothing to set up since both fields are value types; always reports success.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}

		/// <summary>
		/// On success buffer and usedSize are updated; on any error, including an invalid array,
		/// both keep their incoming values.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref Byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
			    buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Same normalization as the replay type: 0 or anything above 1 becomes 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Wire order is the seat byte then the kick time; unpack and load read in this order,
			// so all three must change together.
			iRet = destBuf.writeInt8(chSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt32(dwKickTime);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		
		/// <summary>
		/// usedSize is assigned from the read buffer whether or not unpacking succeeds.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref Byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt8(ref chSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwKickTime);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref Byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		
		/// <summary>
		/// Differs from unpack only in first calling disableEndian on the source buffer; the field
		/// sequence is the same.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt8(ref chSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwKickTime);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref String buffer, Int32 indent, Char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, Int32 indent, Char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			// The seat ID is shown as two hex digits and the kick time in decimal.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwKickTime]", "{0:d}", dwKickTime);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(Byte[] buffer, Int32 size, ref UInt32 sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		/// <summary>
		/// Always reports that no size information is defined for this type, leaving sizeInfo
		/// unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		public SByte chSeatID;
		public UInt32 dwKickTime;
	}
}
