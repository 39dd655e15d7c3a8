/*
 * Turns two fixed-layout records into bytes, back into fields, and into readable text, using the
 * tsf4g TDR buffer types. The first record is thirteen Int32 values. The second is one byte
 * followed by one Int32. For each record, the byte-array overloads check the array, wrap it in a
 * TdrWriteBuf or TdrReadBuf and hand it to the buffer overload. That overload normalises cutVer
 * and then moves the fields in declaration order, stopping at the first non-success code.
 * visualize renders the same fields as labelled entries, and construct sets the first record's
 * starting values.
 */
namespace  Pocket
{

/// <summary>
/// Holds thirteen Int32 values that travel as one flat 52-byte block in field declaration order.
/// That order is the wire layout, so adding, removing or reordering fields must be mirrored in
/// pack, unpack, load and visualize together.
/// </summary>
public class CLeagueBaseInfo : tsf4g_csharp_interface
{
	/// <summary>
	/// Leaves every field at the C# default of 0, including iLeagueType, which only becomes -1 once
	/// construct runs.
	/// </summary>
	public CLeagueBaseInfo()
	{
	}
	/// <summary>
	/// Lowest accepted version; after normalisation, a cutVer below this fails before any field is
	/// touched.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	/// <summary>
	/// Version used when cutVer is 0 or larger than this, so with both constants at 1, every cutVer
	/// ends up as 1.
	/// </summary>
	public static readonly uint CURRVERSION = 1;
	public int iLeagueType ;	
	public int iLeagueID ;	
	public int iTotLeaguePoint ;	
	public int iTotRound ;	
	public int iContWinRound ;	
	public int iRankedCnt ;	
	public int iPromotionCnt ;	
	public int iChampionCnt ;	
	public int iBestRank ;	
	public int iEnrollTime ;	
	public int iCurRankedWinCnt ;	
	public int iCurRankedLostCnt ;	
	public int iIsSendRankedPrize ;
	/// <summary>
	/// Sets iLeagueType to -1 and every other field to 0, and always returns TDR_NO_ERROR. Use it
	/// to reset a reused instance, because unpack and load overwrite only the fields they reach
	/// before a failure.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		iLeagueType = -1;
		iLeagueID = 0;
		iTotLeaguePoint = 0;
		iTotRound = 0;
		iContWinRound = 0;
		iRankedCnt = 0;
		iPromotionCnt = 0;
		iChampionCnt = 0;
		iBestRank = 0;
		iEnrollTime = 0;
		iCurRankedWinCnt = 0;
		iCurRankedLostCnt = 0;
		iIsSendRankedPrize = 0;

		return ret;
	}
	#region pack/unpack/load/vivsualize/getsizeinfo
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// size is the number of bytes the write buffer may use and may be smaller than the array
		// but not larger. For example, a 64-byte array with size 52 passes, while size 70 fails
		// here before anything is written.
		if (null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrWriteBuf destbuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destbuf, cutVer);
		// buffer and usedSize are replaced only on success; on any error the caller's usedSize
		// keeps whatever value it had.
		if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			// The ref array is reassigned from getBeginPtr, so read the packed bytes through the
			// ref argument after the call.
			buffer = destbuf.getBeginPtr();
			usedSize = destbuf.getUsedSize();
		}
		
		return ret;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		// A cutVer of 0 means the current version, and anything above CURRVERSION is clamped down:
		// 0 becomes 1, 7 becomes 1, and 1 stays 1.
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		// A cutVer below BASEVERSION returns before any write, leaving destBuf untouched.
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		// Each write's error is returned at once, so a buffer that runs out of room can leave a
		// partly written prefix of this record in destBuf.
		ret = destBuf.writeInt32(this.iLeagueType);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iLeagueID);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iTotLeaguePoint);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iTotRound);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iContWinRound);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iRankedCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iPromotionCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iChampionCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iBestRank);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iEnrollTime);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iCurRankedWinCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iCurRankedLostCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// Last of the thirteen values, which ends the record 52 bytes after its first byte.
		ret = destBuf.writeInt32(this.iIsSendRankedPrize);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		return ret;
	}
	
	/// <summary>
	/// usedSize is set from the read buffer even when unpack fails, so after an error it shows how
	/// far decoding got.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	/// <summary>
	/// Mirrors pack(ref TdrWriteBuf) field for field. The read order must stay identical to the
	/// write order, or every later value is read from the wrong offset.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		// A failed read returns immediately: fields already read hold new values and the rest keep
		// their prior ones.
		ret = srcBuf.readInt32(ref this.iLeagueType);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iLeagueID);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iTotLeaguePoint);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iTotRound);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iContWinRound);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iRankedCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iPromotionCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iChampionCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iBestRank);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iEnrollTime);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iCurRankedWinCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iCurRankedLostCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iIsSendRankedPrize);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		return ret;
	}
	
	/// <summary>
	/// Same validation and usedSize reporting as unpack(byte[]), but decoding goes through load,
	/// which changes the buffer's byte-order setting before reading.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	/// <summary>
	/// Reads the same field sequence as unpack(ref TdrReadBuf); the only difference is the
	/// disableEndian call on the shared srcBuf.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		// This runs before the version check, so srcBuf stays in this mode even when load returns
		// TDR_ERR_CUTVER_TOO_SMALL.
		srcBuf.disableEndian(); //支持小头模式
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		ret = srcBuf.readInt32(ref this.iLeagueType);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iLeagueID);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iTotLeaguePoint);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iTotRound);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iContWinRound);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iRankedCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iPromotionCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iChampionCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iBestRank);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iEnrollTime);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iCurRankedWinCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iCurRankedLostCnt);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iIsSendRankedPrize);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		return ret;
	}
	
	/// <summary>
	/// Builds a fresh TdrVisualBuf and copies its text into buffer whatever the result, so on error
	/// buffer holds the entries produced before the failing field.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf dstbuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref dstbuf, indent, separator);
		buffer = dstbuf.getVisualBuf();
		return ret;
	}
	/// <summary>
	/// Appends one entry per field through printVariable, labelled with the bracketed field name
	/// and formatted as decimal, so an iLeagueType of -1 appears as -1. It stops at the first
	/// error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;	
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLeagueType]", "{0:d}", this.iLeagueType);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLeagueID]", "{0:d}", this.iLeagueID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotLeaguePoint]", "{0:d}", this.iTotLeaguePoint);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotRound]", "{0:d}", this.iTotRound);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iContWinRound]", "{0:d}", this.iContWinRound);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankedCnt]", "{0:d}", this.iRankedCnt);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPromotionCnt]", "{0:d}", this.iPromotionCnt);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iChampionCnt]", "{0:d}", this.iChampionCnt);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBestRank]", "{0:d}", this.iBestRank);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnrollTime]", "{0:d}", this.iEnrollTime);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCurRankedWinCnt]", "{0:d}", this.iCurRankedWinCnt);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCurRankedLostCnt]", "{0:d}", this.iCurRankedLostCnt);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iIsSendRankedPrize]", "{0:d}", this.iIsSendRankedPrize);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		
		return ret;
	}
	
	/// <summary>
	/// Checks length like the other byte-array overloads and wraps the array, but the result comes
	/// entirely from the buffer overload below.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
		return ret;
	}
	
	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo or srcBuf, so the
	/// record length cannot be learned this way. The packed size follows from the fixed layout: 52
	/// bytes.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

	#endregion
}

/// <summary>
/// Pairs a one-byte bOperType with an Int32 iOperValue, packed as five bytes with the byte first.
/// </summary>
public class OperIntFieldDesc : tsf4g_csharp_interface
{
	public OperIntFieldDesc()
	{
	}
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public byte bOperType ;	
	public int iOperValue ;
	/// <summary>
	/// Returns TDR_NO_ERROR without changing either field, so a new instance keeps 0 and 0 and a
	/// reused one keeps its old values.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		return ret;
	}
	#region pack/unpack/load/vivsualize/getsizeinfo
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// A null or empty array, or a size beyond the array length, fails before anything is
		// written. A size of 5 is enough for this record.
		if (null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrWriteBuf destbuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destbuf, cutVer);
		if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destbuf.getBeginPtr();
			usedSize = destbuf.getUsedSize();
		}
		
		return ret;
	}
	/// <summary>
	/// Uses the same cutVer clamp as the league record, so with both versions at 1, any cutVer
	/// packs the full two-field layout.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		// Writes a single byte, so iOperValue follows immediately at offset 1 and fills offsets 1
		// to 4.
		ret = destBuf.writeUInt8(this.bOperType);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(this.iOperValue);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		return ret;
	}
	
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// usedSize is reported even on failure. With size 3, for example, the byte read can
		// succeed while the Int32 read fails, because only two bytes remain.
		if (null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	/// <summary>
	/// Reads bOperType then iOperValue, matching the write order of pack; on failure, earlier
	/// fields keep their new values.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		ret = srcBuf.readUInt8(ref this.bOperType);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iOperValue);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		return ret;
	}
	
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	/// <summary>
	/// As in the league record's load, disableEndian applies before the version check. Byte order
	/// can only matter for iOperValue, since bOperType is a single byte.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian(); //支持小头模式
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		ret = srcBuf.readUInt8(ref this.bOperType);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref this.iOperValue);
		if ( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		return ret;
	}
	
	/// <summary>
	/// Copies the visual text into buffer even when visualize fails partway.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf dstbuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref dstbuf, indent, separator);
		buffer = dstbuf.getVisualBuf();
		return ret;
	}
	/// <summary>
	/// bOperType prints as two hex digits, so 10 shows as 0x0a, while iOperValue prints in decimal.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;	
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOperType]", "0x{0:x2}", this.bOperType);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iOperValue]", "{0:d}", this.iOperValue);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		
		return ret;
	}
	
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		// Checks length only and defers to the overload below, which never reports a size.
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
		return ret;
	}
	
	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as passed in.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

	#endregion
}
}
