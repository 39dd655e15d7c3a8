
/*
 * Serializes and deserializes the spectator-view game state: the current player, the game section,
 * up to three CUserState records, up to three per-player single-byte values, and the turn. The
 * pack and unpack paths write or read fields in one fixed order, and use the two count bytes to
 * decide how many list entries follow. The load path reads the same fields but always reads all
 * three entries of each list. The visualize methods render the same fields as text. Every method
 * returns a TdrError code and stops at the first failing step.
 */
namespace LorneDor
{
public class CPacketViewerGetFirstState : tsf4g_csharp_interface
{
    public sbyte	chCurGamer;	//	1BYTE 当前玩球玩家 
    public sbyte	chGameSection;	//	1BYTE 游戏阶段 0:非斯诺克 1:股份断 2:决胜局 参考枚举 EN_GameSection 
    /// <summary>
    /// Number of leading astUserStateList entries that pack, unpack and visualize handle; they
    /// reject values below 0 or above 3, while load reads it without checking.
    /// </summary>
    public sbyte	chUserStateCount;	//	1BYTE 
    public CUserState[]	astUserStateList;	//	观战界面玩家信息 
    /// <summary>
    /// Number of leading szState8BallList bytes used, checked against the same 0..3 range as
    /// chUserStateCount.
    /// </summary>
    public sbyte	chState8BallCount;	//	1BYTE 
    public sbyte[]	szState8BallList;	//	观战界面玩家信息 
    public sbyte	chTurn;	//	1BYTE 玩家轮次 0-先手 1-玩家1 2-玩家2 3-玩家3 参考枚举 EN_PlayerTurn 
    /// <summary>
    /// Preallocates three CUserState objects and three bytes so unpack and load can fill them in
    /// place; the count fields never resize these arrays.
    /// </summary>
    public CPacketViewerGetFirstState()
    {
        astUserStateList = new CUserState[3];
        for (int i=0; i<3; ++i)
        {
            astUserStateList[i] = new CUserState();
        }

        szState8BallList = new sbyte[3];
    }
	/// <summary>
	/// Both versions are 1; the serialization methods clamp the caller's cutVer against these
	/// values.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	
	/// <summary>
	/// Returns success without touching any field.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		return ret;
	}
	
	/// <summary>
	/// Wraps the first size bytes of buffer in a TdrWriteBuf and delegates to the buffer-based
	/// pack; a null or empty array, or a size larger than the array, fails before anything is
	/// written.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null ||buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
		if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			// On success, buffer is reassigned from the write buffer and usedSize receives the
			// byte count; on failure both keep their previous values.
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return ret;
	}

	/// <summary>
	/// Writes chCurGamer, chGameSection, chUserStateCount, that many CUserState records,
	/// chState8BallCount, that many bytes, then chTurn; for counts 2 and 1 that is three bytes, two
	/// user-state records, the second count byte, one list byte and the turn byte.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		// A cutVer of 0 or one above CURRVERSION falls back to CURRVERSION, so a request for
		// version 5 is packed as version 1.
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		
		// With both constants at 1, the clamp above always leaves cutVer at 1, so this test only
		// takes effect if those constants change.
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = destBuf.writeInt8(chCurGamer);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}


		ret = destBuf.writeInt8(chGameSection);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}


		ret = destBuf.writeInt8(chUserStateCount);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// The count byte is already in destBuf when this range check runs, so a bad count returns
		// an error after three bytes have been written.
		if (0 > chUserStateCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (3 < chUserStateCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		// Only the first chUserStateCount entries are packed, each with the same cutVer; entries
		// beyond the count are ignored.
		for (int i = 0; i < chUserStateCount; i++)
		{
			ret = astUserStateList[i].pack(ref destBuf, cutVer);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		


		ret = destBuf.writeInt8(chState8BallCount);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		if (0 > chState8BallCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (3 < chState8BallCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		for (int i = 0; i < chState8BallCount; i++)
		{
			ret = destBuf.writeInt8(szState8BallList[i]);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		


		ret = destBuf.writeInt8(chTurn);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}



		return ret;
				
	}

	/// <summary>
	/// Unlike pack, usedSize is set whatever the result, so on failure it shows how many bytes were
	/// consumed before the error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null ||buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
		
	/// <summary>
	/// Reads the fields in the same order pack writes them, validating each count right after
	/// reading it; on an error, fields read earlier keep their new values and later fields keep
	/// their old ones.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readInt8(ref chCurGamer);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt8(ref chGameSection);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt8(ref chUserStateCount);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// The out-of-range count has already been stored in chUserStateCount when this check
		// fails.
		if (0 > chUserStateCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (3 < chUserStateCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		// Fills the preallocated CUserState objects in place; entries past the count keep whatever
		// they held before.
		for (int i = 0; i < chUserStateCount; i++)
		{
			ret = astUserStateList[i].unpack(ref srcBuf, cutVer);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		ret = srcBuf.readInt8(ref chState8BallCount);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		if (0 > chState8BallCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (3 < chState8BallCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		// Reads into the fixed three-byte array; the range check above keeps i below 3.
		for (int i = 0; i < chState8BallCount; i++)
		{
			ret = srcBuf.readInt8(ref szState8BallList[i]);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		ret = srcBuf.readInt8(ref chTurn);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}



		return ret;
				
	}

	/// <summary>
	/// Same wrapper as unpack, but delegates to the fixed-layout load.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null ||buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}

	/// <summary>
	/// Reads a fixed-size layout instead of a count-driven one: both lists are always read in full,
	/// and the count bytes are stored without range checks.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		
		// disableEndian is called before any read, so it applies to every field here; each nested
		// CUserState.load calls it again on the same buffer.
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
		
		ret = srcBuf.readInt8(ref chCurGamer);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt8(ref chGameSection);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt8(ref chUserStateCount);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// Reads all three records no matter what chUserStateCount holds; with a count of 1, three
		// CUserState records are still consumed.
		for (int i = 0; i < 3; i++)
		{
			ret = astUserStateList[i].load(ref srcBuf, cutVer);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		
		ret = srcBuf.readInt8(ref chState8BallCount);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// Likewise always reads three bytes, regardless of chState8BallCount.
		for (int i = 0; i < 3; i++)
		{
			ret = srcBuf.readInt8(ref szState8BallList[i]);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		
		ret = srcBuf.readInt8(ref chTurn);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

				
		return ret;
				
	}

    /// <summary>
    /// Builds a fresh TdrVisualBuf, fills it, and returns its text through buffer even when
    /// visualization stopped early with an error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
        buffer = visualBuf.getVisualBuf();
        return ret;
    }
    
    /// <summary>
    /// Prints each byte field in two-digit hex form, then the valid list entries, in the same order
    /// as pack; out-of-range counts end the output with an error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
                        
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCurGamer]", "0x{0:x2}", chCurGamer);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGameSection]", "0x{0:x2}", chGameSection);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chUserStateCount]", "0x{0:x2}", chUserStateCount);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        
        if (0 > chUserStateCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        
        if (3 < chUserStateCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        for (int i = 0; i < chUserStateCount; i++)
        {
            // A null entry inside the counted range is skipped without output.
            if (astUserStateList[i] == null)
            {
              continue;
            }
            
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astUserStateList]", i, true);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            // Nested records are indented one level deeper; a negative indent is passed through
            // unchanged, so indent 0 gives nested fields at 1, and indent -1 keeps them at -1.
            if (0 > indent)
            {
                ret = astUserStateList[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                ret = astUserStateList[i].visualize(ref destBuf, indent + 1, separator);
            }
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

        }
        

        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chState8BallCount]", "0x{0:x2}", chState8BallCount);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        
        if (0 > chState8BallCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        
        if (3 < chState8BallCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // printArray writes the list header, the loop appends each value in hex, and a final
        // separator closes the line.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szState8BallList]", chState8BallCount);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        
        for (int i = 0; i < chState8BallCount; i++)
        {
            ret = destBuf.sprintf("0x{0:x2}", szState8BallList[i]);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        ret = destBuf.sprintf("{0}", separator);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        

        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTurn]", "0x{0:x2}", chTurn);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        

        return ret;
    }
    
    /// <summary>
    /// Wraps the array in a TdrReadBuf and delegates; this overload does not check buffer for null
    /// before calling GetLength.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
        return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // Reads nothing and always reports that no size information is defined; sizeInfo is left
        // unchanged.
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
