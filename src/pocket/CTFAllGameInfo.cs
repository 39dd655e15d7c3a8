/*
 * Holds a record with two 64-bit and five 32-bit scalar fields plus an array of three
 * CTFSubGameInfo entries, and converts it to and from byte buffers and readable text. The byte[]
 * overloads of pack, unpack and load check the buffer, wrap it in a TDR buffer object and delegate
 * to the buffer overloads. Those overloads clamp the version, handle the scalars in one fixed
 * order, then pass the same buffer object and version to the entries in turn. pack, unpack and
 * visualize cover only the first iCount entries, while load and construct cover all three; each
 * step stops at the first non-success code and returns it.
 */
using tsf4g_tdr_csharp;
 
namespace Pocket {
public class CTFAllGameInfo:tsf4g_csharp_interface
{
	 /// <summary>
	 /// construct sets this to -1, while every other scalar is reset to 0.
	 /// </summary>
	 public long llLastUpdateTime;	
	 /*[readonly]*/public static readonly uint BASEVERSION = 1;
	 /*[readonly]*/public static readonly uint CURRVERSION = 1;
	 public long llWeekCoin;	
	 public int iWeekWinRound;	
	 public int iFinishRandomQuestCountToday;	
	 public int iLastFinishRandomQuestTime;	
	 public int iCurrentRandomQuestID;	
	 /// <summary>
	 /// Number of leading astGameInfo entries that pack, unpack and visualize process; they reject
	 /// values below 0 or above 3, but load reads it without that check.
	 /// </summary>
	 public int iCount;	
	 /// <summary>
	 /// The constructor allocates exactly three slots; the bound 3 in every loop and range check
	 /// here must change together with it.
	 /// </summary>
	 public CTFSubGameInfo[] astGameInfo;	

	public CTFAllGameInfo()
	{
		astGameInfo = new CTFSubGameInfo[3];
		for(int i = 0;i < 3;i++)
		{
			astGameInfo[i] = new CTFSubGameInfo();
		}
	}

	/// <summary>
	/// Resets the scalars, then resets the three entries in order and returns the first failing
	/// entry's code; entries after a failure are not reset.
	/// </summary>
	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		llLastUpdateTime = (long)-1;
		llWeekCoin = 0;
		iWeekWinRound = 0;
		iFinishRandomQuestCountToday = 0;
		iLastFinishRandomQuestTime = 0;
		iCurrentRandomQuestID = 0;
		iCount = 0;
		for(int i = 0;i < 3;i++)
		{
			iRet = astGameInfo[i].construct();
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		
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
		// buffer and usedSize are replaced only on success, so after a failure the caller keeps
		// its own values.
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
		// constants at 1 a cutVer of 0 or 5 becomes 1 and the too-small check below cannot fire.
		if( 0 == cutVer || CURRVERSION < cutVer )
		{
			cutVer = CURRVERSION;
		}
 
		if( BASEVERSION > cutVer )
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// This field order must match unpack and load exactly, because the output carries values
		// only, not field names.
		iRet = destBuf.writeInt64(llLastUpdateTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt64(llWeekCoin);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iWeekWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iFinishRandomQuestCountToday);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iLastFinishRandomQuestTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iCurrentRandomQuestID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = destBuf.writeInt32(iCount);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// iCount is written before it is range-checked, so a value of -1 or 4 fails only after all
		// seven scalars have been written to destBuf.
		if( 0 > iCount ) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if( 3 < iCount ) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// With iCount 2, entries 0 and 1 are packed and entry 2 is left out of the output.
		for(int i=0; i<iCount; i++)
		{
			iRet = astGameInfo[i].pack(ref destBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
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

		iRet = srcBuf.readInt64(ref llLastUpdateTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt64(ref llWeekCoin);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iWeekWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iFinishRandomQuestCountToday);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iLastFinishRandomQuestTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iCurrentRandomQuestID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		// iCount comes from the input, and the two checks below keep it from indexing past the
		// three-slot array; a value of 4 would otherwise go out of range at astGameInfo[3].
		iRet = srcBuf.readInt32(ref iCount);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if( 0 > iCount ) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if( 3 < iCount ) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		for(int i=0; i<iCount; i++)
		{
			iRet = astGameInfo[i].unpack(ref srcBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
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
		// Unlike unpack, load calls disableEndian on the source buffer before reading anything,
		// and then hands that same buffer object to the entries.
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

		iRet = srcBuf.readInt64(ref llLastUpdateTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt64(ref llWeekCoin);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iWeekWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iFinishRandomQuestCountToday);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iLastFinishRandomQuestTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iCurrentRandomQuestID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		iRet = srcBuf.readInt32(ref iCount);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// load reads all three entries whatever iCount holds, so the input it expects always has a
		// slot for each entry.
		for(int i=0; i<3; i++)
		{
			iRet = astGameInfo[i].load(ref srcBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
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

	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
 
		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[llLastUpdateTime]","{0:d}",llLastUpdateTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[llWeekCoin]","{0:d}",llWeekCoin);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iWeekWinRound]","{0:d}",iWeekWinRound);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iFinishRandomQuestCountToday]","{0:d}",iFinishRandomQuestCountToday);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iLastFinishRandomQuestTime]","{0:d}",iLastFinishRandomQuestTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iCurrentRandomQuestID]","{0:d}",iCurrentRandomQuestID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iCount]","{0:d}",iCount);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if( 0 > iCount ) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if( 3 < iCount ) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		for(int i=0; i<iCount; i++)
		{
			// A null slot is skipped without printing its index header.
			if (astGameInfo[i] != null)
			{
				iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator, "[astGameInfo]", i, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}				

				// A negative indent is passed to entries unchanged; otherwise entries are indented
				// one level deeper, so indent 0 prints them at 1.
				if (0 > indent)
				{
					iRet = astGameInfo[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astGameInfo[i].visualize(ref destBuf, indent+1, separator);
				}
				
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
		}
	
		return iRet;
	}

	/// <summary>
	/// Checks the length, then delegates to the overload below, so the result is always that
	/// overload's code or the buffer error.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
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
