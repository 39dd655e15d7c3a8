/*
 * Holds one table's state as public fields plus two five-slot arrays, and converts it to and from
 * TDR byte buffers and a readable text dump. Each byte[] entry point checks the array, wraps it in
 * a TdrReadBuf or TdrWriteBuf, and hands off to the buffer overload. The buffer overloads walk the
 * fields in one fixed order and return at the first error code. pack and unpack use
 * bPrizePoolCount and bPlayerCount to decide how many array entries travel, while load reads all
 * five slots of each array. Player entries are handled by CFBPlayerInfo with the same cutVer.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
public class CFBTableData : tsf4g_csharp_interface
{
    /// <summary>
    /// Allocates both arrays at length five and fills every player slot with a new CFBPlayerInfo.
    /// This lets construct, pack, unpack and load index astPlayer[0..4] without null checks;
    /// visualize is the only method here that tests slots for null.
    /// </summary>
    public CFBTableData()
	    {
		    PrizePoolInfo = new Int64[5];
		    astPlayer = new CFBPlayerInfo[5];
		    for (int i = 0; i < 5; i++)
		    {
			    astPlayer[i] = new CFBPlayerInfo();
		    }
	    }
	    public static readonly UInt32 BASEVERSION = 1;
	    public static readonly UInt32 CURRVERSION = 1;
	    /// <summary>
	    /// Resets every scalar to zero except chLastXPSeat, which starts at -1. It then constructs
	    /// the five player slots in order and returns the first failure. PrizePoolInfo values are
	    /// not touched, but both counts drop to zero, so a following pack writes no prize or player
	    /// entries.
	    /// </summary>
	    public TdrError.ErrorType construct()
	    {
		    TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
		    // Construct all members
		    iGameModeID = (Int32)0;
		    iRoomID = (Int32)0;
		    iTableID = (Int32)0;
		    bTableStatus = (byte)0;
		    bRoundIdx = (byte)0;
		    dwTime = (UInt32)0;
		    bLeftCardCount = (byte)0;
		    bFirstNeedCardSeat = (byte)0;
		    bCurXZSeat = (byte)0;
		    chLastXPSeat = (sbyte)-1;
		    chCurXZIndex = (sbyte)0;
		    chCurXPIndex = (sbyte)0;
		    bNeedNotXZFlag = (byte)0;
		    bPrizePoolCount = (byte)0;
		    bPlayerCount = (byte)0;
		    for (int i = 0; i < 5; i++)
		    {
				    terror = astPlayer[i].construct();
				    if (terror != TdrError.ErrorType.TDR_NO_ERROR)
				    {
					    return terror;
				    }
		    }
		    return terror;
	    }
	    /// <summary>
	    /// Byte-array entry point for pack. A null or empty array, or a size larger than the array,
	    /// is rejected before anything is written; a size of zero with a non-empty array passes.
	    /// buffer and usedSize change only when packing succeeds, so on failure the caller keeps
	    /// its original reference and usedSize.
	    /// </summary>
	    public TdrError.ErrorType pack(
				    ref byte[] buffer,
				    int size,
				    ref int usedSize,
				    UInt32 cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0) == 0
				    || size > buffer.GetLength(0))
		    {
				    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
		
		    TdrWriteBuf hostWriteBuf = new TdrWriteBuf(ref buffer, size);
		    TdrError.ErrorType terror = pack(ref hostWriteBuf, cutVer);
		
		    if (terror == TdrError.ErrorType.TDR_NO_ERROR)
		    {
				    buffer = hostWriteBuf.getBeginPtr();
				    usedSize = hostWriteBuf.getUsedSize();
		    }
		
		    return terror;
	    }	
	    /// <summary>
	    /// Writes the fields in declaration order, which is the layout unpack reads back. By the
	    /// field type widths, the part before the prize values is 26 bytes: three Int32, one UInt32
	    /// and ten single-byte fields. For example, with bPrizePoolCount 2 the player records start
	    /// after 26 + 2*8 + 1 = 43 bytes.
	    /// </summary>
	    public TdrError.ErrorType pack(
		        ref TdrWriteBuf destBuf, 
		        UInt32 cutVer)
	    {
		    TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
	
		    // A cutVer of zero or above CURRVERSION means the current version; for example, 0 and
		    // 7 both become 1, and that value is what each player record receives.
		    if ((cutVer == 0) || (cutVer > CURRVERSION))
		    {
		        cutVer = CURRVERSION;
		    }
		
		    if (cutVer < BASEVERSION) 
		    {
		        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		    }
		
		    // Host bin2nw
		    // Host-->Network transformation
		
		    // pack iGameModeID
		    terror = destBuf.writeInt32(iGameModeID);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack iRoomID
		    terror = destBuf.writeInt32(iRoomID);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack iTableID
		    terror = destBuf.writeInt32(iTableID);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack bTableStatus
		    terror = destBuf.writeUInt8(bTableStatus);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack bRoundIdx
		    terror = destBuf.writeUInt8(bRoundIdx);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack dwTime
		    terror = destBuf.writeUInt32(dwTime);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack bLeftCardCount
		    terror = destBuf.writeUInt8(bLeftCardCount);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack bFirstNeedCardSeat
		    terror = destBuf.writeUInt8(bFirstNeedCardSeat);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack bCurXZSeat
		    terror = destBuf.writeUInt8(bCurXZSeat);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack chLastXPSeat
		    terror = destBuf.writeInt8(chLastXPSeat);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack chCurXZIndex
		    terror = destBuf.writeInt8(chCurXZIndex);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack chCurXPIndex
		    terror = destBuf.writeInt8(chCurXPIndex);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack bNeedNotXZFlag
		    terror = destBuf.writeUInt8(bNeedNotXZFlag);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // pack bPrizePoolCount
		    terror = destBuf.writeUInt8(bPrizePoolCount);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // The count byte is already written when this check runs. A count above five therefore
		    // returns TDR_ERR_REFER_SURPASS_COUNT with a partial record in destBuf, and the byte[]
		    // overload then leaves buffer and usedSize unchanged.
		    if (bPrizePoolCount > 5)
		    {
		        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		    }
		
		    // pack PrizePoolInfo
		    for (int i = 0; i < bPrizePoolCount && i < 5; i++)
		    {
		        // Only the first bPrizePoolCount values are written, so slots past the count are
		        // not sent; the extra i < 5 bound keeps the index inside the five-element array.
		        terror = destBuf.writeInt64(PrizePoolInfo[i]);
		        if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		        {
		            return terror;
		        }
		    }
		    // pack bPlayerCount
		    terror = destBuf.writeUInt8(bPlayerCount);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // As with the prize count, the player count byte is written before its range check.
		    if (bPlayerCount > 5)
		    {
		        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		    }
		
		    // pack astPlayer
		    for (int i = 0; i < bPlayerCount && i < 5; i++)
		    {
		        // Each player record is packed into the same destBuf right after the previous one;
		        // its length is decided by CFBPlayerInfo, not here.
		        terror= astPlayer[i].pack(ref destBuf, cutVer);
		        if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		        {
		            return terror;
		        }
		    }
		
		    return terror;
	    }
	    /// <summary>
	    /// Byte-array entry point for unpack. Unlike pack, usedSize is assigned from the read
	    /// buffer whether or not decoding succeeds.
	    /// </summary>
	    public TdrError.ErrorType unpack(
		    ref byte[] buffer,
		    int size,
		    ref int usedSize,
		    UInt32 cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0) == 0
				    || size > buffer.GetLength(0))
		    {
				    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
		
		    TdrReadBuf srcReadBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType terror = unpack(ref srcReadBuf, cutVer);
		    usedSize = srcReadBuf.getUsedSize();
		    return terror;
	    }
	    /// <summary>
	    /// Reads fields in the order pack writes them, straight into this object. A failure midway
	    /// leaves earlier fields already overwritten and later ones holding their previous values.
	    /// </summary>
	    public TdrError.ErrorType unpack(
		    ref TdrReadBuf srcBuf,
		    UInt32 cutVer)
	    {
		TdrError.ErrorType terror  = TdrError.ErrorType.TDR_NO_ERROR;
		
		if ((cutVer == 0) || (cutVer > CURRVERSION))
		{
		    cutVer = CURRVERSION;
		}
		
		if (cutVer < BASEVERSION) 
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		// Network bin2host
		// Network-->Host transformation
		
		// unpack iGameModeID
		terror = srcBuf.readInt32(ref iGameModeID);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack iRoomID
		terror = srcBuf.readInt32(ref iRoomID);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack iTableID
		terror = srcBuf.readInt32(ref iTableID);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bTableStatus
		terror = srcBuf.readUInt8(ref bTableStatus);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bRoundIdx
		terror = srcBuf.readUInt8(ref bRoundIdx);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack dwTime
		terror = srcBuf.readUInt32(ref dwTime);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bLeftCardCount
		terror = srcBuf.readUInt8(ref bLeftCardCount);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bFirstNeedCardSeat
		terror = srcBuf.readUInt8(ref bFirstNeedCardSeat);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bCurXZSeat
		terror = srcBuf.readUInt8(ref bCurXZSeat);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack chLastXPSeat
		terror = srcBuf.readInt8(ref chLastXPSeat);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack chCurXZIndex
		terror = srcBuf.readInt8(ref chCurXZIndex);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack chCurXPIndex
		terror = srcBuf.readInt8(ref chCurXPIndex);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bNeedNotXZFlag
		terror = srcBuf.readUInt8(ref bNeedNotXZFlag);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bPrizePoolCount
		terror = srcBuf.readUInt8(ref bPrizePoolCount);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// bPrizePoolCount already holds the received value when this check fails, and
		// PrizePoolInfo keeps its previous contents; for example, a received count of 6 leaves
		// bPrizePoolCount at 6.
		if (bPrizePoolCount > 5)
		{
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		// unpack PrizePoolInfo
		for (int i = 0; i < bPrizePoolCount && i < 5; i++)
		{
		    // Slots from bPrizePoolCount up to index four are not read and keep their previous
		    // values.
		    terror = srcBuf.readInt64(ref PrizePoolInfo[i]);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		}
		// unpack bPlayerCount
		terror = srcBuf.readUInt8(ref bPlayerCount);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		if (bPlayerCount > 5)
		{
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		// unpack astPlayer
		for (int i = 0; i < bPlayerCount && i < 5; i++)
		{
		    // Player records are read back to back from srcBuf; slots past bPlayerCount keep their
		    // previous contents.
		    terror= astPlayer[i].unpack(ref srcBuf, cutVer);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		}
		
		return terror;
	}
	/// <summary>
	/// Byte-array entry point for load, with the same validation and usedSize behaviour as the
	/// unpack overload.
	/// </summary>
	public TdrError.ErrorType load(
		ref byte[] buffer,
		int size,
		ref int usedSize,
		UInt32 cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0
				|| size > buffer.GetLength(0))
		{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcReadBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType terror = load(ref srcReadBuf, cutVer);
		usedSize = srcReadBuf.getUsedSize();
		return terror;
	}
	/// <summary>
	/// Decodes the same scalar fields as unpack, but first calls disableEndian on the read buffer.
	/// It also uses a fixed-length layout for both arrays and applies no range check to either
	/// count.
	/// </summary>
	public  TdrError.ErrorType load(
			ref TdrReadBuf srcBuf,
			UInt32 cutVer)
	{
		srcBuf.disableEndian();
		TdrError.ErrorType terror  = TdrError.ErrorType.TDR_NO_ERROR;
	
		if ((cutVer == 0) || (cutVer > CURRVERSION))
		{
		    cutVer = CURRVERSION;
		}
		
		if (cutVer < BASEVERSION) 
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		// Network bin2host
		
		// unpack iGameModeID
		terror = srcBuf.readInt32(ref iGameModeID);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack iRoomID
		terror = srcBuf.readInt32(ref iRoomID);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack iTableID
		terror = srcBuf.readInt32(ref iTableID);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bTableStatus
		terror = srcBuf.readUInt8(ref bTableStatus);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bRoundIdx
		terror = srcBuf.readUInt8(ref bRoundIdx);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack dwTime
		terror = srcBuf.readUInt32(ref dwTime);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bLeftCardCount
		terror = srcBuf.readUInt8(ref bLeftCardCount);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bFirstNeedCardSeat
		terror = srcBuf.readUInt8(ref bFirstNeedCardSeat);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bCurXZSeat
		terror = srcBuf.readUInt8(ref bCurXZSeat);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack chLastXPSeat
		terror = srcBuf.readInt8(ref chLastXPSeat);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack chCurXZIndex
		terror = srcBuf.readInt8(ref chCurXZIndex);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack chCurXPIndex
		terror = srcBuf.readInt8(ref chCurXPIndex);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bNeedNotXZFlag
		terror = srcBuf.readUInt8(ref bNeedNotXZFlag);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		// unpack bPrizePoolCount
		terror = srcBuf.readUInt8(ref bPrizePoolCount);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		
		// unpack PrizePoolInfo
		for (int i = 0; i < 5; i++)
		{
		    // All five prize values are read whatever bPrizePoolCount says, so the input must
		    // always carry five Int64 slots. For example, with a count of 2, load still consumes
		    // 40 bytes of prize data.
		    terror = srcBuf.readInt64(ref PrizePoolInfo[i]);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		}
		// unpack bPlayerCount
		terror = srcBuf.readUInt8(ref bPlayerCount);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
		
		// unpack astPlayer
		for (int i = 0; i < 5; i++)
		{
		    // All five player records are loaded whatever bPlayerCount says, each through
		    // CFBPlayerInfo.load on the same srcBuf.
		    terror= astPlayer[i].load(ref srcBuf, cutVer);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		}
		
		return terror;
    }
	/// <summary>
	/// Builds the dump in a new TdrVisualBuf and copies its text to buffer even when visualization
	/// failed, so a caller can get partial output together with an error code.
	/// </summary>
	public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType terror = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return terror;
	}
		
	/// <summary>
	/// Prints one entry per field through TdrBufUtil.printVariable, using two-digit hex for
	/// single-byte fields and decimal for the wider integers. A count above five ends the dump with
	/// TDR_ERR_REFER_SURPASS_COUNT after the count itself has been printed.
	/// </summary>
	public TdrError.ErrorType visualize(
	        ref TdrVisualBuf destBuf, 
	        int indent, 
	        char separator)
	{
	    TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
	    
	    // visualize iGameModeID
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[iGameModeID]", "{0:d}", iGameModeID);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	
	    // visualize iRoomID
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[iRoomID]", "{0:d}", iRoomID);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	
	    // visualize iTableID
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[iTableID]", "{0:d}", iTableID);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	
	    // visualize bTableStatus
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[bTableStatus]", "0x{0:x2}", bTableStatus);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    // visualize bRoundIdx
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[bRoundIdx]", "0x{0:x2}", bRoundIdx);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    // visualize dwTime
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[dwTime]", "{0:d}", dwTime);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    // visualize bLeftCardCount
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[bLeftCardCount]", "0x{0:x2}", bLeftCardCount);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    // visualize bFirstNeedCardSeat
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[bFirstNeedCardSeat]", "0x{0:x2}", bFirstNeedCardSeat);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    // visualize bCurXZSeat
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[bCurXZSeat]", "0x{0:x2}", bCurXZSeat);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    // visualize chLastXPSeat
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[chLastXPSeat]", "0x{0:x2}", chLastXPSeat);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    // visualize chCurXZIndex
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[chCurXZIndex]", "0x{0:x2}", chCurXZIndex);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    // visualize chCurXPIndex
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[chCurXPIndex]", "0x{0:x2}", chCurXPIndex);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    // visualize bNeedNotXZFlag
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[bNeedNotXZFlag]", "0x{0:x2}", bNeedNotXZFlag);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    // visualize bPrizePoolCount
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[bPrizePoolCount]", "0x{0:x2}", bPrizePoolCount);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    if (bPrizePoolCount > 5)
	    {
	        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	    }
	
	
		// printArray receives only the label and the count; the values are appended by the loop
		// below, which stops at five like the pack loop.
		terror = TdrBufUtil.printArray(ref destBuf, indent, separator, 
							"[PrizePoolInfo]", bPrizePoolCount);
		if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		{
		    return terror;
		}
	
	        // Each value is preceded by a space, and a single
	        // separator follows the whole list.
	        for (int i = 0; i < bPrizePoolCount && i < 5; i++) 
	        {
	            terror = destBuf.sprintf(" {0:d}", PrizePoolInfo[i]);
	            if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	            {
	                return terror;
	            }
	        }
	        terror = destBuf.sprintf("{0}", separator);
	        if (terror != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return terror;
	        }
	    
	    // visualize bPlayerCount
	    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
						"[bPlayerCount]", "0x{0:x2}", bPlayerCount);
	    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
	    {
	        return terror;
	    }
	    if (bPlayerCount > 5)
	    {
	        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	    }
	
	    for (int i = 0; i < bPlayerCount && i < 5; i++)
	    {
	        // The array is a public field whose slots can be set to null from outside; a null slot
	        // within the count is skipped without output.
	        if (astPlayer[i] != null)
	        {
		        terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
		                  "[astPlayer]", i, true);

		        if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		        {
		            return terror;
		        }
		        // A negative indent is passed to the nested record unchanged. Only a non-negative
		        // indent grows by one per level; for example, indent 2 prints the player fields at
		        // 3.
		        if(indent<0)
		            terror = astPlayer[i].visualize(ref destBuf, indent, separator);
		        else
		            terror = astPlayer[i].visualize(ref destBuf, indent + 1, separator);
		    
		        if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		        {
		            return terror;
		        }
		    }
	    }
	
	    return terror;
	}
	/// <summary>
	/// Checks that the array is non-empty and covers size, then wraps it and returns the buffer
	/// overload's result unchanged.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(byte[] buffer,
						int size, ref UInt32 sizeInfo)
	{
		if (buffer.GetLength(0) == 0 
				|| size > buffer.GetLength(0))
		{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcReadBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType terror = getSizeInfo(srcReadBuf, ref sizeInfo);
		return terror;
	}
	
	/// <summary>
	/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or writing sizeInfo, so
	/// sizeInfo stays as the caller passed it.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(
		    TdrReadBuf srcBuf,
		    ref UInt32 sizeInfo)
	{
	    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
	
    public Int32 iGameModeID;
    public Int32 iRoomID;
    public Int32 iTableID;
    public byte bTableStatus;
    public byte bRoundIdx;
    public UInt32 dwTime;
    public byte bLeftCardCount;
    public byte bFirstNeedCardSeat;
    public byte bCurXZSeat;
    /// <summary>
    /// Signed, and set to -1 by construct while the other single-byte fields start at 0.
    /// </summary>
    public sbyte chLastXPSeat;
    public sbyte chCurXZIndex;
    public sbyte chCurXPIndex;
    public byte bNeedNotXZFlag;
    /// <summary>
    /// Must be 0..5 for pack, unpack and visualize, and sets how many PrizePoolInfo entries each of
    /// them handles.
    /// </summary>
    public byte bPrizePoolCount;
    /// <summary>
    /// Created with length five by the constructor. Only the first bPrizePoolCount values are
    /// packed, unpacked or printed, while load fills all five.
    /// </summary>
    public Int64[] PrizePoolInfo;
    /// <summary>
    /// Plays the same 0..5 role for astPlayer that bPrizePoolCount plays for PrizePoolInfo.
    /// </summary>
    public byte bPlayerCount;
    /// <summary>
    /// Holds five CFBPlayerInfo objects after construction; construct, pack, unpack and load call
    /// into the slots without null checks.
    /// </summary>
    public CFBPlayerInfo[] astPlayer;
    
}
}
