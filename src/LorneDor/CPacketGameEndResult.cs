/*
 * Defines one end-of-game result message that moves between in-memory fields and a TDR binary
 * buffer, and can also be dumped as text. Most data comes in pairs: a count byte and an array with
 * room for three entries. The astItemsList entries hold nested CPocketPrize records, and one
 * count, bExtParaCnt, governs all three ExtPara arrays. pack writes each count followed by that
 * many elements into a TdrWriteBuf, and unpack reads them back in the same order with the same
 * range checks. load instead reads every array at its full capacity of three, whatever the counts
 * say. Each byte-array overload wraps the array in a reader, writer or visual buffer and delegates
 * to the overload that takes that buffer object.
 */
namespace LorneDor
{
	/// <summary>
	/// Holds the result fields and the code that serializes them. Each array is allocated once by
	/// the constructor and never resized, so every count must stay between 0 and 3 for pack, unpack
	/// and visualize to accept it.
	/// </summary>
	public class CPacketGameEndResult : tsf4g_csharp_interface
	{
		/// <summary>
		/// Signed count for szMaxComboList. Because it is an sbyte, pack, unpack and visualize
		/// reject a negative value with TDR_ERR_MINUS_REFER_VALUE as well as any value above 3.
		/// </summary>
		public sbyte chMaxComboCount;
		/// <summary>
		/// 下标,0-chMaxComboCount
		/// </summary>
		public sbyte[] szMaxComboList;
		/// <summary>
		/// Unsigned count for szWinList. Only the upper bound of 3 is checked, since a byte cannot
		/// be negative. The same holds for every other b-prefixed count below.
		/// </summary>
		public byte bWinCount;
		public sbyte[] szWinList;
		public byte bAddScoreCount;
		public sbyte[] szAddScoreList;
		public byte bScoreCount;
		/// <summary>
		/// Written and read as 32-bit integers, so each element used takes four bytes on the wire.
		/// bScoreCount says how many are used.
		/// </summary>
		public int[] ScoreList;
		public byte bExpCount;
		public int[] ExpList;
		public byte bGemCount;
		public int[] GemList;
		public byte bGamePointNum;
		public byte[] szGamePointList;
		/// <summary>
		/// Count for szOneSpotMaxSnookerScoreList. It is declared next to bItemsCnt, but on the
		/// wire it comes right after the szGamePointList entries and before bItemsCnt.
		/// </summary>
		public byte bOneSpotMaxSnookerScoreCount;
		/// <summary>
		/// Count for astItemsList, the nested CPocketPrize records, limited to 3 like the other
		/// counts.
		/// </summary>
		public byte bItemsCnt;
		
		public byte[] szOneSpotMaxSnookerScoreList;
		public CPocketPrize[] astItemsList;
		/// <summary>
		/// A single count shared by ExtParaOne, ExtParaTwo and ExtParaThree. All three arrays carry
		/// the same number of entries on the wire, one array after another.
		/// </summary>
		public byte bExtParaCnt;
		public int[] ExtParaOne;
		
		public int[] ExtParaTwo;
		
		public int[] ExtParaThree;
		
		
		
		
		/// <summary>
		/// Allocates every array at length 3 and fills astItemsList with fresh CPocketPrize
		/// objects. pack, unpack and load then index and call into the entries without allocating
		/// anything. Counts start at zero, so a freshly built object packs as ten zero count bytes
		/// and no elements.
		/// </summary>
		public CPacketGameEndResult ()
		{
			szMaxComboList = new sbyte[3];
			szWinList = new sbyte[3];
			szAddScoreList = new sbyte[3];
			ScoreList = new int[3];
			ExpList = new int[3];
			GemList = new int[3];
			szGamePointList = new byte[3];
			szOneSpotMaxSnookerScoreList = new byte[3];
			astItemsList = new CPocketPrize[3];
			for (int i = 0; i < 3; i++) {
				astItemsList [i] = new CPocketPrize ();
			}
			ExtParaOne = new int[3];
			ExtParaTwo = new int[3];
			ExtParaThree = new int[3];
		}
		
		/// <summary>
		/// Both version bounds are 1. Any cutVer passed to pack, unpack or load is pulled into this
		/// range before fields are handled.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Does no work and returns TDR_NO_ERROR. The fields keep whatever the constructor or
		/// earlier calls left in them.
		/// </summary>
		public  tsf4g_tdr_csharp.TdrError.ErrorType construct ()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = (tsf4g_tdr_csharp.TdrError.ErrorType)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		
		/// <summary>
		/// Rejects a null or empty buffer, or a size larger than the array, before anything is
		/// written. On success it hands back the writer's begin pointer as buffer and the bytes
		/// written as usedSize. On any error usedSize is left as the caller passed it.
		/// </summary>
		public  tsf4g_tdr_csharp.TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null) || (buffer.GetLength (0) == 0) || (size > buffer.GetLength (0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf (ref buffer, size);
			iRet = pack (ref destBuf, cutVer);
			if ((int)iRet == (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = destBuf.getBeginPtr ();
				usedSize = destBuf.getUsedSize ();
			}
			return iRet;
		}
		
		public  tsf4g_tdr_csharp.TdrError.ErrorType pack (ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Normalizes the version. Zero or anything above CURRVERSION becomes CURRVERSION: for
			// example, cutVer 0 or 5 both become 1. The next check returns
			// TDR_ERR_CUTVER_TOO_SMALL only when the result is still below BASEVERSION.
			if ((cutVer == 0) || (CURRVERSION < cutVer)) {
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The count is written before it is range-checked. If the count is out of range,
			// destBuf already holds that count byte when the error is returned.
			iRet = destBuf.writeInt8 (chMaxComboCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			// Needed only for this sbyte count. A value like -1 would otherwise make the loop
			// below write nothing while still announcing a negative count.
			if (0 > chMaxComboCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (3 < chMaxComboCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Writes only the used prefix of the array. With chMaxComboCount = 2, entries 0 and 1
			// go out, and this section takes 1 + 2 = 3 bytes; entry 2 is not written.
			for (int i = 0; i < chMaxComboCount; i++) {
				iRet = destBuf.writeInt8 (szMaxComboList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			// Same pattern as above: write the count, check it against the capacity of 3, then
			// write that many one-byte entries.
			iRet = destBuf.writeUInt8 (bWinCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bWinCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bWinCount; i++) {
				iRet = destBuf.writeInt8 (szWinList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8 (bAddScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bAddScoreCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bAddScoreCount; i++) {
				iRet = destBuf.writeInt8 (szAddScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8 (bScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bScoreCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bScoreCount; i++) {
				// Each score is an Int32. With bScoreCount = 3 this section is 1 + 3 × 4 = 13
				// bytes.
				iRet = destBuf.writeInt32 (ScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8 (bExpCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bExpCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bExpCount; i++) {
				iRet = destBuf.writeInt32 (ExpList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8 (bGemCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bGemCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bGemCount; i++) {
				iRet = destBuf.writeInt32 (GemList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8 (bGamePointNum);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bGamePointNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bGamePointNum; i++) {
				// Unsigned bytes here, unlike the signed bytes written for the combo, win and
				// add-score lists.
				iRet = destBuf.writeUInt8 (szGamePointList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8 (bOneSpotMaxSnookerScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bOneSpotMaxSnookerScoreCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bOneSpotMaxSnookerScoreCount; i++) {
				iRet = destBuf.writeUInt8 (szOneSpotMaxSnookerScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8 (bItemsCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bItemsCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bItemsCnt; i++) {
				// Each used prize packs itself into the same destBuf, in order, with the
				// already-normalized cutVer. Any error from a nested record stops the whole pack.
				iRet = astItemsList [i].pack (ref destBuf, cutVer);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			// One count byte, then ExtParaOne, ExtParaTwo and ExtParaThree, each with bExtParaCnt
			// Int32 values. With a count of 2, this tail is 1 + 3 × 2 × 4 = 25 bytes.
			iRet = destBuf.writeUInt8 (bExtParaCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bExtParaCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bExtParaCnt; i++) {
				iRet = destBuf.writeInt32 (ExtParaOne [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			// Tests the same unchanged bExtParaCnt that was already checked before ExtParaOne was
			// written.
			if (3 < bExtParaCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bExtParaCnt; i++) {
				iRet = destBuf.writeInt32 (ExtParaTwo [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			if (3 < bExtParaCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bExtParaCnt; i++) {
				iRet = destBuf.writeInt32 (ExtParaThree [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			// Reached only when every write succeeded, so iRet is TDR_NO_ERROR here.
			return iRet;
		}
		
		/// <summary>
		/// Uses the same buffer checks as pack. usedSize is set from the reader even when unpack
		/// fails, so it reports how far reading got before the error.
		/// </summary>
		public  tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null) || (buffer.GetLength (0) == 0) || (size > buffer.GetLength (0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
			iRet = unpack (ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize ();
			return iRet;
		}
		
		/// <summary>
		/// Reads fields in exactly the order pack writes them; changing either method alone breaks
		/// the format. Values go straight into the existing arrays, and entries past a count keep
		/// their previous contents.
		/// </summary>
		public  tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Same version normalization as pack: 0 or a value above CURRVERSION becomes 1.
			if ((cutVer == 0) || (CURRVERSION < cutVer)) {
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The count is stored in the field before it is validated. When an error is returned,
			// the field keeps the rejected value, such as 5 or -2.
			iRet = srcBuf.readInt8 (ref chMaxComboCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (0 > chMaxComboCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (3 < chMaxComboCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Fills only the first chMaxComboCount entries, reading each byte directly into the
			// array element by reference.
			for (int i = 0; i < chMaxComboCount; i++) {
				iRet = srcBuf.readInt8 (ref szMaxComboList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			// Each following section repeats the pattern: read the count, reject it if above 3,
			// then read that many elements.
			iRet = srcBuf.readUInt8 (ref bWinCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bWinCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bWinCount; i++) {
				iRet = srcBuf.readInt8 (ref szWinList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bAddScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bAddScoreCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bAddScoreCount; i++) {
				iRet = srcBuf.readInt8 (ref szAddScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bScoreCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bScoreCount; i++) {
				// Reads four bytes per score into ScoreList, matching the writeInt32 in pack.
				iRet = srcBuf.readInt32 (ref ScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bExpCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bExpCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bExpCount; i++) {
				iRet = srcBuf.readInt32 (ref ExpList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bGemCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bGemCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bGemCount; i++) {
				iRet = srcBuf.readInt32 (ref GemList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bGamePointNum);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bGamePointNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bGamePointNum; i++) {
				iRet = srcBuf.readUInt8 (ref szGamePointList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bOneSpotMaxSnookerScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bOneSpotMaxSnookerScoreCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bOneSpotMaxSnookerScoreCount; i++) {
				iRet = srcBuf.readUInt8 (ref szOneSpotMaxSnookerScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bItemsCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bItemsCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bItemsCnt; i++) {
				// Each used prize unpacks itself from the shared srcBuf, so the reader's position
				// moves past every nested record in turn.
				iRet = astItemsList [i].unpack (ref srcBuf, cutVer);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			// The shared count is read once. The three extra-parameter arrays then each take
			// bExtParaCnt Int32 values in the order One, Two, Three.
			iRet = srcBuf.readUInt8 (ref bExtParaCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bExtParaCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bExtParaCnt; i++) {
				iRet = srcBuf.readInt32 (ref ExtParaOne [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			// Checks the same bExtParaCnt already validated before ExtParaOne.
			if (3 < bExtParaCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bExtParaCnt; i++) {
				iRet = srcBuf.readInt32 (ref ExtParaTwo [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			if (3 < bExtParaCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < bExtParaCnt; i++) {
				iRet = srcBuf.readInt32 (ref ExtParaThree [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			return iRet;
		}
		
		/// <summary>
		/// Same wrapper shape as unpack, but it delegates to the fixed-layout load. usedSize
		/// reflects the bytes consumed even on failure.
		/// </summary>
		public  tsf4g_tdr_csharp.TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null) || (buffer.GetLength (0) == 0) || (size > buffer.GetLength (0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
			iRet = load (ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize ();
			return iRet;
		}
		
		/// <summary>
		/// Reads a fixed-size layout instead of the count-driven one used by unpack. The first
		/// call, disableEndian, changes the state of the caller's srcBuf, which is passed by
		/// reference, before anything is read.
		/// </summary>
		public  tsf4g_tdr_csharp.TdrError.ErrorType load (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian ();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Same version normalization as pack and unpack.
			if ((cutVer == 0) || (CURRVERSION < cutVer)) {
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Counts are read but never range-checked in load. A stored count of, say, 7 stays in
			// the field, and a later pack or visualize will reject it with
			// TDR_ERR_REFER_SURPASS_COUNT.
			iRet = srcBuf.readInt8 (ref chMaxComboCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			// Always reads all three entries, whatever chMaxComboCount says. Each count-plus-array
			// section therefore has a fixed size: here, 1 + 3 = 4 bytes.
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readInt8 (ref szMaxComboList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bWinCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readInt8 (ref szWinList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bAddScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readInt8 (ref szAddScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			// Three Int32 scores are always read, so this section is 1 + 12 = 13 bytes, even when
			// bScoreCount is 0.
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readInt32 (ref ScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bExpCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readInt32 (ref ExpList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bGemCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readInt32 (ref GemList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bGamePointNum);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readUInt8 (ref szGamePointList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bOneSpotMaxSnookerScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readUInt8 (ref szOneSpotMaxSnookerScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bItemsCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			// All three prize records are loaded, including ones beyond bItemsCnt. Adding up the
			// fixed sections, load consumes 101 bytes plus three CPocketPrize records.
			for (int i = 0; i < 3; i++) {
				iRet = astItemsList [i].load (ref srcBuf, cutVer);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8 (ref bExtParaCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			// After the single count byte come three full arrays of three Int32 values, 36 bytes
			// in all, read in the order One, Two, Three.
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readInt32 (ref ExtParaOne [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readInt32 (ref ExtParaTwo [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			for (int i = 0; i < 3; i++) {
				iRet = srcBuf.readInt32 (ref ExtParaThree [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			return iRet;
		}
		
		/// <summary>
		/// Builds a fresh visual buffer and copies its text into buffer even when an error stops
		/// output part-way. The caller may then get partial text along with the error code.
		/// </summary>
		public  tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf ();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize (ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf ();
			return iRet;
		}
		
		/// <summary>
		/// Prints each count in hex, then an array header from printArray, each used element, and
		/// the separator. Byte lists print as two-digit hex and Int32 lists as decimal. Range
		/// checks match pack, so a bad count stops the output right after that count is printed.
		/// </summary>
		public  tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// The "0x{0:x2}" format prints the count as two hex digits, for example 0x02.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[chMaxComboCount]", "0x{0:x2}", chMaxComboCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (0 > chMaxComboCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (3 < chMaxComboCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// printArray receives the count, not the capacity, so the header describes only the
			// used entries.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[szMaxComboList]", chMaxComboCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < chMaxComboCount; i++) {
				iRet = destBuf.sprintf ("0x{0:x2}", szMaxComboList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			// Ends the array line with the caller's separator character. Each list section below
			// does the same.
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bWinCount]", "0x{0:x2}", bWinCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bWinCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[szWinList]", bWinCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < bWinCount; i++) {
				iRet = destBuf.sprintf ("0x{0:x2}", szWinList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bAddScoreCount]", "0x{0:x2}", bAddScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bAddScoreCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[szAddScoreList]", bAddScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < bAddScoreCount; i++) {
				iRet = destBuf.sprintf ("0x{0:x2}", szAddScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bScoreCount]", "0x{0:x2}", bScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bScoreCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[ScoreList]", bScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < bScoreCount; i++) {
				// Int32 values are printed in decimal with "{0:d}", unlike the hex used for byte
				// fields.
				iRet = destBuf.sprintf ("{0:d}", ScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bExpCount]", "0x{0:x2}", bExpCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bExpCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[ExpList]", bExpCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < bExpCount; i++) {
				iRet = destBuf.sprintf ("{0:d}", ExpList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bGemCount]", "0x{0:x2}", bGemCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bGemCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[GemList]", bGemCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < bGemCount; i++) {
				iRet = destBuf.sprintf ("{0:d}", GemList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bGamePointNum]", "0x{0:x2}", bGamePointNum);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bGamePointNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[szGamePointList]", bGamePointNum);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < bGamePointNum; i++) {
				iRet = destBuf.sprintf ("0x{0:x2}", szGamePointList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bOneSpotMaxSnookerScoreCount]", "0x{0:x2}", bOneSpotMaxSnookerScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bOneSpotMaxSnookerScoreCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[szOneSpotMaxSnookerScoreList]", bOneSpotMaxSnookerScoreCount);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < bOneSpotMaxSnookerScoreCount; i++) {
				iRet = destBuf.sprintf ("0x{0:x2}", szOneSpotMaxSnookerScoreList [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bItemsCnt]", "0x{0:x2}", bItemsCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bItemsCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Prize entries print differently: each non-null entry gets a header with its index,
			// then its own nested dump. No separator is written after the items section.
			for (int i = 0; i < bItemsCnt; i++) {
				if (astItemsList [i] == null) {
					continue;
				}
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[astItemsList]", i, true);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
				// A negative indent is passed down unchanged, while a non-negative one grows by
				// one per nesting level: indent 2 becomes 3 for the prize records.
				if (0 > indent) {
					iRet = astItemsList [i].visualize (ref destBuf, indent, separator);
				} else {
					iRet = astItemsList [i].visualize (ref destBuf, indent + 1, separator);
				}
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			// The shared extra-parameter count is printed once, then checked before each of the
			// three arrays is dumped with it.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bExtParaCnt]", "0x{0:x2}", bExtParaCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bExtParaCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[ExtParaOne]", bExtParaCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < bExtParaCnt; i++) {
				iRet = destBuf.sprintf ("{0:d}", ExtParaOne [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			// Checks the same bExtParaCnt validated before ExtParaOne was printed.
			if (3 < bExtParaCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[ExtParaTwo]", bExtParaCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < bExtParaCnt; i++) {
				iRet = destBuf.sprintf ("{0:d}", ExtParaTwo [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			if (3 < bExtParaCnt) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[ExtParaThree]", bExtParaCnt);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			for (int i = 0; i < bExtParaCnt; i++) {
				iRet = destBuf.sprintf ("{0:d}", ExtParaThree [i]);
				if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			iRet = destBuf.sprintf ("{0}", separator);
			if ((int)iRet != (int)tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			// Reached only when every print step succeeded.
			return iRet;
		}
		
		/// <summary>
		/// Checks that the array is non-empty and that size fits inside it, then wraps it in a
		/// reader and delegates. Its result is therefore whatever the buffer-based overload
		/// returns.
		/// </summary>
		public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength (0) == 0 || size > buffer.GetLength (0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo (destBuf, ref sizeInfo);
			return iRet;
		}
		
		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, so sizeInfo is never
		/// changed by either overload.
		/// </summary>
		public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
	}

	
}
