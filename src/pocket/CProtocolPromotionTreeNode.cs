/*
 * Holds one node of a promotion tree: four integer header fields, up to two players with a status
 * each, and up to three CProtocolPromotionRound records. The node converts to and from byte
 * buffers and to text. pack and unpack use a count-prefixed layout: iCurPlayerNum says how many
 * Players and PlayerStatus entries follow, and iRoundNum says how many rounds follow. Each round
 * is handled by that round's own pack or unpack. load instead reads the full capacity of every
 * array, whatever the counts say. The byte[] overloads check the array and delegate, as in the
 * round record.
 */
using System;


namespace Pocket {
public class CProtocolPromotionTreeNode : tsf4g_csharp_interface {

	public int iNodeID;	// 新增NodeID
	public int iNodeStatus;	// 本Node的状态
	public int iWinPlayerIndx;	// 本Node晋级的人
	public int iCurPlayerNum;	// 最新的
	/// <summary>
	/// Fixed capacity of two. Only the first iCurPlayerNum entries are written by pack or read by
	/// unpack, so entries past the count keep whatever they held before.
	/// </summary>
	public ulong[] Players = new ulong[2];		/* pf, cid 标记唯一玩家身份 */
	/// <summary>
	/// Sized like Players and bounded by the same iCurPlayerNum in pack, unpack and visualize.
	/// </summary>
	public int[] PlayerStatus = new int[2];
	public int iRoundNum;	// 很多轮的具体信息
	/// <summary>
	/// Capacity of three, with iRoundNum as the count used by pack, unpack and visualize. The
	/// constructor fills every slot, so pack, unpack and load call into each round without a null
	/// check.
	/// </summary>
	public CProtocolPromotionRound[] astPromotionRound = new CProtocolPromotionRound[3];
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// Filling all three slots here is what lets load call load on every round. A slot later set to
	/// null would make those calls throw a NullReferenceException.
	/// </summary>
	public CProtocolPromotionTreeNode() {
		for (int Index = 0; Index < 3; ++Index) {
			astPromotionRound[Index] = new CProtocolPromotionRound();
		}
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		return ret;
	}

	/// <summary>
	/// Same argument checks as the round record's byte[] pack, and buffer and usedSize are likewise
	/// updated only on success.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
		if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return ret;
	}

	/// <summary>
	/// Layout: iNodeID, iNodeStatus, iWinPlayerIndx and iCurPlayerNum, then iCurPlayerNum player
	/// IDs, iCurPlayerNum statuses, iRoundNum, and iRoundNum packed rounds. Example: 1 player and 2
	/// rounds gives four ints, one 64-bit ID, one status int, the round count, then two rounds of
	/// nine values each.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		ret = destBuf.writeInt32(iNodeID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(iNodeStatus);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(iWinPlayerIndx);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(iCurPlayerNum);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// The count is range-checked only after it has been written. So with iCurPlayerNum = 3,
		// the four header ints are already in the buffer when TDR_ERR_REFER_SURPASS_COUNT is
		// returned. The 0..2 range keeps Index inside the two-slot arrays.
		if (0 > iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (2 < iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int Index = 0; Index < iCurPlayerNum; Index++) {
			ret = destBuf.writeUInt64(Players[Index]);		/* pf, cid 标记唯一玩家身份 */
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		if (0 > iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (2 < iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// All statuses follow all player IDs rather than being interleaved with them, and unpack
		// reads them back in that same grouped order.
		for (int Index = 0; Index < iCurPlayerNum; Index++) {
			ret = destBuf.writeInt32(PlayerStatus[Index]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		ret = destBuf.writeInt32(iRoundNum);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// iRoundNum is bounded by 3, the length of astPromotionRound. Like the player count, it is
		// already in the buffer when an out-of-range value is rejected.
		if (0 > iRoundNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (3 < iRoundNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int Index = 0; Index < iRoundNum; ++Index) {
			// Each round packs into the same write buffer directly after the previous one, using
			// this node's already-clamped cutVer.
			ret = astPromotionRound[Index].pack(ref destBuf, cutVer);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}

	/// <summary>
	/// Same checks as pack. usedSize is taken from the read buffer even when unpacking failed.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();

		return ret;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		ret = srcBuf.readInt32(ref iNodeID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iNodeStatus);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iWinPlayerIndx);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iCurPlayerNum);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// The count read from the data is range-checked before it becomes a loop bound, so a value
		// such as 5 or -1 gives an error code instead of an index outside the arrays.
		if (0 > iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (2 < iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Only the first iCurPlayerNum slots are overwritten. With a count of 1, Players[1] and
		// PlayerStatus[1] keep their values from before the call.
		for (int Index = 0; Index < iCurPlayerNum; Index++) {
			ret = srcBuf.readUInt64(ref Players[Index]);		/* pf, cid 标记唯一玩家身份 */
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		if (0 > iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (2 < iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int Index = 0; Index < iCurPlayerNum; Index++) {
			ret = srcBuf.readInt32(ref PlayerStatus[Index]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		ret = srcBuf.readInt32(ref iRoundNum);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if (0 > iRoundNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (3 < iRoundNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Rounds are read into the objects the constructor created, so any round past iRoundNum
		// keeps its earlier contents.
		for (int Index = 0; Index < iRoundNum; ++Index) {
			ret = astPromotionRound[Index].unpack(ref srcBuf, cutVer);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}

	/// <summary>
	/// Same checks and usedSize handling as unpack, but routes to the load overload.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return ret;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
		// As in the round record, this acts on the caller's buffer. Each round's load below calls
		// disableEndian again on that same buffer.
		srcBuf.disableEndian();

		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		ret = srcBuf.readInt32(ref iNodeID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iNodeStatus);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iWinPlayerIndx);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iCurPlayerNum);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// Unlike unpack, the counts are not used here: both player slots, both status slots and
		// all three rounds are read every time. A node packed with 1 player and 0 rounds is
		// therefore shorter than what this method reads.
		for (int Index = 0; Index < 2; Index++) {
			ret = srcBuf.readUInt64(ref Players[Index]);		/* pf, cid 标记唯一玩家身份 */
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		for (int Index = 0; Index < 2; Index++) {
			ret = srcBuf.readInt32(ref PlayerStatus[Index]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		// iRoundNum is stored exactly as read, with no range check, and does not limit the round
		// loop below.
		ret = srcBuf.readInt32(ref iRoundNum);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		for (int Index = 0; Index < 3; ++Index) {
			ret = astPromotionRound[Index].load(ref srcBuf, cutVer);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}

	/// <summary>
	/// Returns the text built so far, even if printing stopped with an error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

		tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);

		buffer = destBuf.getVisualBuf();

		return ret;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNodeID]", "{0:d}",iNodeID);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNodeStatus]", "{0:d}",iNodeStatus);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWinPlayerIndx]", "{0:d}",iWinPlayerIndx);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCurPlayerNum]", "{0:d}",iCurPlayerNum);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// The counts are checked again here because they bound the print loops over the two-slot
		// arrays. An out-of-range count ends output right after its own value has been printed.
		if (0 > iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (2 < iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// printArray writes the [Players] header with the element count. Each ID is then appended
		// with sprintf, and one separator character closes the run.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[Players]", iCurPlayerNum);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		for (int Index = 0; Index < iCurPlayerNum; Index++) {
			ret = destBuf.sprintf("{0:d}", Players[Index]);		/* pf, cid 标记唯一玩家身份 */
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		ret = destBuf.sprintf("{0}", separator);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if (0 > iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (2 < iCurPlayerNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[PlayerStatus]", iCurPlayerNum);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		for (int Index = 0; Index < iCurPlayerNum; Index++) {
			ret = destBuf.sprintf("{0:d}", PlayerStatus[Index]);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		ret = destBuf.sprintf("{0}", separator);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoundNum]", "{0:d}",iRoundNum);
		if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if (0 > iRoundNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (3 < iRoundNum) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int Index = 0; Index < iRoundNum; ++Index) {
			// Null slots are skipped without output. Because the constructor fills every slot,
			// this only matters if a caller has replaced one.
			if( null == astPromotionRound[Index] ){continue;}
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPromotionRound]", Index,true);
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// A negative indent is passed to the round unchanged; otherwise the round is printed
			// one level deeper than the node's own fields.
			if (indent < 0) {
				ret = astPromotionRound[Index].visualize(ref destBuf, indent, separator);
			} else {
				ret = astPromotionRound[Index].visualize(ref destBuf, indent+1, separator);
			}
			if(ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}

	/// <summary>
	/// As in the round record, a buffer that passes the length checks always gets the fixed error
	/// code from the overload below.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
	
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf,ref sizeInfo);

		return ret;
	}

	/// <summary>
	/// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so a node cannot
	/// report its size from a buffer.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
}
