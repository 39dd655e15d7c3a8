/*
 * Holds up to 22 X positions, 22 Y positions, 22 signed visibility bytes and 3 sequence bytes,
 * each with its own count byte. It converts them to and from the tsf4g TDR byte format and to
 * text. The constructor allocates every array at full length, and unpack and load fill those
 * arrays in place. pack, unpack and visualize treat each list as a count followed by that many
 * entries, in the order X, Y, visibility, sequence. load instead reads every array's full length.
 * The byte-array overloads check the caller's array and forward to the buffer overloads.
 */
namespace LorneDor
{
    public class CPacketStartPocketBallPos : tsf4g_csharp_interface
    {
        	/// <summary>
        	/// Number of leading XposList entries that are sent and printed. pack, unpack and
        	/// visualize reject values above 22. This count is checked on its own: nothing here
        	/// requires it to match bYposCount or bIsVisibleCount.
        	/// </summary>
        	public byte	bXposCount;
        	public float[] 	XposList;	// 最大可填22个数组
        	public byte	bYposCount;
        	public float[] 	YposList;	// 最大可填22个数组
        	public byte	bIsVisibleCount;
        	public sbyte[] 	szIsVisibleList;	// 最大可填22个数组
        	/// <summary>
        	/// Number of leading szSeqList entries in use. Its limit is 3, not 22.
        	/// </summary>
        	public byte	bSeqCount;
        	public byte[] 	szSeqList;	// 最大可填3个数组
    
        	/// <summary>
        	/// The arrays are created once here at their maximum lengths. unpack and load index
        	/// into them without reallocating, so an array replaced by a shorter one would make
        	/// those reads throw an index-out-of-range exception.
        	/// </summary>
        	public CPacketStartPocketBallPos()
        	{
        		XposList = new float[22];
        		YposList = new float[22];
        		szIsVisibleList = new sbyte[22];
        		szSeqList = new byte[3];
        	}
        
        
        	public static readonly uint BASEVERSION = 1;
        	public static readonly uint CURRVERSION = 1;
        	
    	    /// <summary>
    	    /// Returns TDR_NO_ERROR without touching any field. The arrays already exist from the
    	    /// constructor.
    	    /// </summary>
    	    public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
    	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	
    	        return iRet;
    	    }
    
    	    
    		public tsf4g_tdr_csharp.TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer) 
    		{
        		// Rejects a null array, an empty array, or a size larger than the array.
        		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        		{
        		    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        		}
    
    			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf( ref buffer, size );
    			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
    			
    			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
    			{
    				// buffer and usedSize change only when the whole pack succeeded.
    				buffer = destBuf.getBeginPtr();
    				usedSize = destBuf.getUsedSize();
    			}
    
    			return iRet;
    		}
    
        	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) 
        	{
        		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        		// A cutVer of 0, or anything above 1, is treated as 1. With these constants the
        		// BASEVERSION check below passes for every input.
        		if ( 0 == cutVer || CURRVERSION< cutVer )
        		{
        		    cutVer = CURRVERSION;
        		}
        		
                if( BASEVERSION > cutVer )
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
                }
    
        		
        		// Each list is written in the same order: its count byte, then the limit check,
        		// then that many entries. Example: bXposCount 2 writes the count, XposList[0] and
        		// XposList[1]; slots 2 to 21 are not sent.
        		iRet = destBuf.writeUInt8(bXposCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        		
        			return iRet;
        		}
        		
        		// The count byte is already in destBuf when this check fails, so the error leaves
        		// a partial write in destBuf.
        		if (22 < bXposCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		     	
        		// The loop reads the array only up to the count, which the check above has kept
        		// within 22.
        		for (int i0 = 0; i0 < bXposCount; i0++)
        		{
        			iRet = destBuf.writeFloat(XposList[i0]);
        			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        			{
        				return iRet;
        			}
        		}
        		
        		iRet = destBuf.writeUInt8(bYposCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        		
        			return iRet;
        		}
        		
        		if (22 < bYposCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		     	
        		for (int i0 = 0; i0 < bYposCount; i0++)
        		{
        			iRet = destBuf.writeFloat(YposList[i0]);
        			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        			{
        				return iRet;
        			}
        		}
        		
        		iRet = destBuf.writeUInt8(bIsVisibleCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        		
        			return iRet;
        		}
        		
        		if (22 < bIsVisibleCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		     	
        		for (int i0 = 0; i0 < bIsVisibleCount; i0++)
        		{
        			iRet = destBuf.writeInt8(szIsVisibleList[i0]);
        			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        			{
        				return iRet;
        			}
        		}
        		
        		iRet = destBuf.writeUInt8(bSeqCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        		
        			return iRet;
        		}
        		
        		// szSeqList has only 3 slots, so the limit here is 3. Example: bSeqCount 4 fails
        		// after its count byte but before any sequence byte is written.
        		if (3 < bSeqCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		     	
        		for (int i0 = 0; i0 < bSeqCount; i0++)
        		{
        			iRet = destBuf.writeUInt8(szSeqList[i0]);
        			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        			{
        				return iRet;
        			}
        		}
        		
        		return iRet;
    
        	}
    
    		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) 
    		{
        		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        		{
        		    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        		}
    
    			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf( ref buffer, size );
    			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
    			// usedSize is set even when unpacking fails partway.
    			usedSize = srcBuf.getUsedSize();
    
    			return iRet;
    		}
    
        	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) 
        	{
        		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        		if ( 0 == cutVer || CURRVERSION< cutVer )
        		{
        		    cutVer = CURRVERSION;
        		}
        		
                if( BASEVERSION > cutVer )
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
                }
    
        		
        		// Fields are filled as they are read. A failure partway therefore leaves earlier
        		// lists already replaced and later ones as they were.
        		iRet  = srcBuf.readUInt8(ref bXposCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        		
        			return iRet;
        		}
        			
        		// When this check fails, the out-of-range count is already stored in bXposCount.
        		// The object then holds a count larger than its array.
        		if (22 < bXposCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		     	
        		// Only the first bXposCount slots are overwritten. Slots beyond keep earlier
        		// values: unpacking a count of 5 after a count of 10 leaves XposList[5] to
        		// XposList[9] unchanged.
        		for (int i0 = 0; i0 < bXposCount; i0++)
        		{
        			iRet = srcBuf.readFloat(ref (XposList[i0]));
        			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        			{
        				return iRet;
        			}
        		}
        		
        		iRet  = srcBuf.readUInt8(ref bYposCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        		
        			return iRet;
        		}
        			
        		if (22 < bYposCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		     	
        		for (int i0 = 0; i0 < bYposCount; i0++)
        		{
        			iRet = srcBuf.readFloat(ref (YposList[i0]));
        			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        			{
        				return iRet;
        			}
        		}
        		
        		iRet  = srcBuf.readUInt8(ref bIsVisibleCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        		
        			return iRet;
        		}
        			
        		if (22 < bIsVisibleCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		     	
        		for (int i0 = 0; i0 < bIsVisibleCount; i0++)
        		{
        			iRet = srcBuf.readInt8(ref (szIsVisibleList[i0]));
        			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        			{
        				return iRet;
        			}
        		}
        		
        		iRet  = srcBuf.readUInt8(ref bSeqCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        		
        			return iRet;
        		}
        			
        		// Same rule as the other lists, but with the 3-slot limit of szSeqList.
        		if (3 < bSeqCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		     	
        		for (int i0 = 0; i0 < bSeqCount; i0++)
        		{
        			iRet = srcBuf.readUInt8(ref (szSeqList[i0]));
        			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        			{
        				return iRet;
        			}
        		}
        		
        		return iRet;
    
        	}
    		
    	    /// <summary>
    	    /// The buffer is checked the same way as in unpack. usedSize is also set whatever load
    	    /// returns.
    	    /// </summary>
    	    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    	    {
        		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        		{
        		    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        		}
    
    	        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf( ref buffer, size );
    	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
    	        usedSize = srcBuf.getUsedSize();
    	
    	        return iRet;
    	    }
    	
        	/// <summary>
        	/// Reads a fixed layout: each count byte is followed by every slot of its array,
        	/// whatever the count says, and the endian handling of the buffer is disabled first.
        	/// </summary>
        	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        	{
        	    srcBuf.disableEndian();
        	
        	    tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        	    if ( 0 == cutVer || CURRVERSION< cutVer )
        	    {
        	        cutVer = CURRVERSION;
        	    }
        
        	    if( BASEVERSION > cutVer )
        	    {
        	        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        	    }
        
        	    
        	    // Unlike unpack, no limit check follows. A count above 22 is stored as read, and a
        	    // later pack or visualize would then return TDR_ERR_REFER_SURPASS_COUNT.
        	    iRet  = srcBuf.readUInt8(ref bXposCount);
        	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	    {
        	        return iRet;
        	    }
        	    // All 22 floats are read even when bXposCount is smaller. The input for load is
        	    // therefore longer than unpack's whenever a count is below its maximum.
        	    for (int i0 = 0; i0 < 22; i0++)
        	    {
        	    	iRet = srcBuf.readFloat(ref (XposList[i0]));
        	    	if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	    	{
        	    		return iRet;
        	    	}
        	    }
        	    	
        	    
        	    iRet  = srcBuf.readUInt8(ref bYposCount);
        	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	    {
        	        return iRet;
        	    }
        	    for (int i0 = 0; i0 < 22; i0++)
        	    {
        	    	iRet = srcBuf.readFloat(ref (YposList[i0]));
        	    	if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	    	{
        	    		return iRet;
        	    	}
        	    }
        	    	
        	    
        	    iRet  = srcBuf.readUInt8(ref bIsVisibleCount);
        	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	    {
        	        return iRet;
        	    }
        	    for (int i0 = 0; i0 < 22; i0++)
        	    {
        	    	iRet = srcBuf.readInt8(ref (szIsVisibleList[i0]));
        	    	if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	    	{
        	    		return iRet;
        	    	}
        	    }
        	    	
        	    
        	    iRet  = srcBuf.readUInt8(ref bSeqCount);
        	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	    {
        	        return iRet;
        	    }
        	    // Sequence slots are read up to 3, the length of szSeqList.
        	    for (int i0 = 0; i0 < 3; i0++)
        	    {
        	    	iRet = srcBuf.readUInt8(ref (szSeqList[i0]));
        	    	if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	    	{
        	    		return iRet;
        	    	}
        	    }
        	    	
        	
        	    return iRet;
        	
        	}
    	
        	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        	{
        		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
    
    			// buffer receives the text produced so far, even when visualize stopped on an
    			// error.
    			buffer = destBuf.getVisualBuf();
    			return iRet;
        	}
    
    	    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        	{
        		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
        		// Each list prints the same way: its count in hex, then the limit check, then an
        		// array header with the count, then each entry, then one separator.
        		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bXposCount]", "0x{0:x2}", bXposCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        		
        		// The count line has already been printed when this check fails, so the caller
        		// gets partial output with the error.
        		if (22 < bXposCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		
        		iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[XposList]", bXposCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        		     	
        		for (int i0 = 0; i0 < bXposCount; i0++)
        		{
        			// Floats use the general {0:g} format. The byte lists further down use 0x
        			// followed by two hex digits.
        			iRet = destBuf.sprintf("{0:g}", XposList[i0]);
        			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        			{
        				return iRet;
        			}
        		}
        		
        		// The separator closes the list of entries. For a count of 0 it follows the header
        		// directly.
        		iRet = destBuf.sprintf("{0}", separator);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bYposCount]", "0x{0:x2}", bYposCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        		
        		if (22 < bYposCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		
        		iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[YposList]", bYposCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        		     	
        		for (int i0 = 0; i0 < bYposCount; i0++)
        		{
        			iRet = destBuf.sprintf("{0:g}", YposList[i0]);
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
        		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsVisibleCount]", "0x{0:x2}", bIsVisibleCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        		
        		if (22 < bIsVisibleCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		
        		iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szIsVisibleList]", bIsVisibleCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        		     	
        		for (int i0 = 0; i0 < bIsVisibleCount; i0++)
        		{
        			iRet = destBuf.sprintf("0x{0:x2}", szIsVisibleList[i0]);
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
        		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSeqCount]", "0x{0:x2}", bSeqCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        		
        		// The sequence count uses its own limit of 3, matching pack and unpack.
        		if (3 < bSeqCount)
        		{
        			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        		}
        		
        		iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szSeqList]", bSeqCount);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        		     	
        		for (int i0 = 0; i0 < bSeqCount; i0++)
        		{
        			iRet = destBuf.sprintf("0x{0:x2}", szSeqList[i0]);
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
        		return iRet;
        	}
    		 
  		    /// <summary>
  		    /// A bad buffer is rejected here. Every other call ends in the error from the overload
  		    /// below.
  		    /// </summary>
  		    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
  		    {
        		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        		{
        		    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        		}
        		
        		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf( ref buffer, size );
        		tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
    	
    	        return iRet;
  		    }
  		    
  		    /// <summary>
  		    /// No size-info field is set for this type. This returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
  		    /// and leaves sizeInfo unchanged.
  		    /// </summary>
  		    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
  		    {
        		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
  		    }
 
 
    }
}
