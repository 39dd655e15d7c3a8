/*
 * Holds a flat record of one 64-bit and nine 32-bit counters and converts it to and from byte
 * buffers and readable text. The byte[] overloads of pack, unpack and load validate the buffer,
 * wrap it in a TDR buffer object and delegate to the buffer overloads. Those clamp the version and
 * then write or read each field in one fixed order, stopping at the first non-success code. There
 * are no nested records or counts, so pack, unpack, load and visualize each cover all ten fields
 * unless an earlier one fails.
 */
using tsf4g_tdr_csharp;
 
namespace Pocket {
public class CTOSubGameInfo:tsf4g_csharp_interface
{
	 /// <summary>
	 /// The only 64-bit field; it uses the Int64 calls and comes first in every field order below.
	 /// </summary>
	 public long llTotWinGold;	
	 public int iTotRound;	
	 public int iTotWinRound;	
	 public int iTotLostRound;	
	 public int iMaxWinGold;	
	 public int i21PRound;	
	 public int iConWinNum;	
	 public int iDailyRound;	
	 public int iDailyWinRound;	
	 public int iDailyLostRoun;	
	 /*[readonly]*/public static readonly uint BASEVERSION = 1;
	 /*[readonly]*/public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// Sets nothing, so a new instance starts with every field at the C# default of 0.
	/// </summary>
	public CTOSubGameInfo()
	{
	}

	/// <summary>
	/// Changes no field and always returns TDR_NO_ERROR, so a reused instance keeps its previous
	/// values after construct.
	/// </summary>
	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		return iRet;
	}

	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Rejects a null or empty array, or a size larger than the array, before anything is
		// written.
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);

		TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
		// buffer and usedSize are replaced only on success; after a failure the caller's values
		// stay as they were.
		if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}	
		return iRet;
	}
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		// Version clamp: 0 or anything above CURRVERSION becomes CURRVERSION, so with both
		// constants at 1 a cutVer of 0 or 7 becomes 1 and the too-small check below cannot fire.
		if( 0 == cutVer || CURRVERSION < cutVer )
		{
			cutVer = CURRVERSION;
		}
 
		if( BASEVERSION > cutVer )
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// This field order must match unpack and load exactly, because the output holds values
		// only, with no names to match them by.
		iRet = destBuf.writeInt64(llTotWinGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iTotRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iTotWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iTotLostRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iMaxWinGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(i21PRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iConWinNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iDailyRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iDailyWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		// A failure on this last field returns after the other nine have already been written to
		// destBuf.
		iRet = destBuf.writeInt32(iDailyLostRoun);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
		
		TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
		// usedSize is set whether or not unpack succeeded, so after a failure it reports how far
		// reading got.
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if( 0 == cutVer || CURRVERSION < cutVer )
		{
			cutVer = CURRVERSION;
		}
 
		if( BASEVERSION > cutVer )
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Each field is overwritten as it is read, so after a failed read the fields before it
		// hold new values and the later ones keep their old values.
		iRet = srcBuf.readInt64(ref llTotWinGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iTotRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iTotWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iTotLostRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iMaxWinGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref i21PRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iConWinNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iDailyRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iDailyWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iDailyLostRoun);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
		
		TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}
	
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// Calls disableEndian on the source buffer before reading; after that, the steps and field
		// order are the same as in unpack.
		srcBuf.disableEndian();
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if( 0 == cutVer || CURRVERSION < cutVer )
		{
			cutVer = CURRVERSION;
		}
 
		if( BASEVERSION > cutVer )
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt64(ref llTotWinGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iTotRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iTotWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iTotLostRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iMaxWinGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref i21PRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iConWinNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iDailyRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iDailyWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iDailyLostRoun);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	
	/// <summary>
	/// Builds the text in a fresh TdrVisualBuf and copies it to buffer even when an error stopped
	/// the output partway.
	/// </summary>
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref destBuf,indent,separator);
		
		buffer = destBuf.getVisualBuf();
		return iRet;
	}

	/// <summary>
	/// Prints the fields in the same order as pack, all at the given indent, since this record has
	/// no nested entries that would need a deeper level.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
 
		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[llTotWinGold]","{0:d}",llTotWinGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iTotRound]","{0:d}",iTotRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iTotWinRound]","{0:d}",iTotWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iTotLostRound]","{0:d}",iTotLostRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iMaxWinGold]","{0:d}",iMaxWinGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[i21PRound]","{0:d}",i21PRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iConWinNum]","{0:d}",iConWinNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iDailyRound]","{0:d}",iDailyRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iDailyWinRound]","{0:d}",iDailyWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iDailyLostRoun]","{0:d}",iDailyLostRoun);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		// Checks the length, then delegates to the overload below, so the result is always that
		// overload's code or the buffer error.
		if(0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;	
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
		
		TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
		return iRet;
	}

	/* dynactic reference infomation asignation api */
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		// Returns this code without reading srcBuf or setting sizeInfo, so callers never receive a
		// size from either overload.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
