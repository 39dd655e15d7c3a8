/*
 * Holds one signed byte, chGamer, and converts it to and from the tsf4g TDR byte format and to
 * readable text. Each byte-array method checks the caller's array, wraps it in a TdrWriteBuf or
 * TdrReadBuf, and forwards to the overload that takes the buffer. That overload clamps cutVer and
 * then reads or writes the single field. unpack and load fill chGamer from the input, while pack
 * and visualize only read it.
 */
namespace LorneDor
{
    public class CPacketOffLineNotify : tsf4g_csharp_interface
    {
        	public sbyte	chGamer;
    
    
        
        
        	/// <summary>
        	/// These two constants bound cutVer. With both set to 1 there is a single layout, and
        	/// it holds just chGamer.
        	/// </summary>
        	public static readonly uint BASEVERSION = 1;
        	public static readonly uint CURRVERSION = 1;
    	    /// <summary>
    	    /// Nothing needs setting up here. It returns TDR_NO_ERROR and leaves chGamer as it is.
    	    /// </summary>
    	    public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
    	        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	
    	        return iRet;
    	    }
    
    	    
    		public tsf4g_tdr_csharp.TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer) 
    		{
        		// Rejects a null array, an empty array, or a size larger than the array. A size
        		// smaller than the array is accepted.
        		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        		{
        		    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        		}
    
    			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf( ref buffer, size );
    			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
    			
    			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
    			{
    				// buffer and usedSize are updated only on success. After a failed pack the
    				// caller's values stay as they were.
    				buffer = destBuf.getBeginPtr();
    				usedSize = destBuf.getUsedSize();
    			}
    
    			return iRet;
    		}
    
        	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) 
        	{
        		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        		// A cutVer of 0, or one above CURRVERSION, selects the newest layout. For example,
        		// 0 and 5 both become 1, and 1 stays 1. With these constants the BASEVERSION check
        		// below therefore passes for every input.
        		if ( 0 == cutVer || CURRVERSION< cutVer )
        		{
        		    cutVer = CURRVERSION;
        		}
        		
                if( BASEVERSION > cutVer )
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
                }
    
        		
        		iRet = destBuf.writeInt8(chGamer);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        		
        			return iRet;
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
    			// usedSize is reported even when unpack returns an error.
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
    
        		
        		iRet  = srcBuf.readInt8(ref chGamer);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        		
        			return iRet;
        		}
        			
        		
        		return iRet;
    
        	}
    		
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
    	
        	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        	{
        	    // load differs from unpack only by this call on the read buffer before reading.
        	    // The one field is a single byte, so the value read is the same either way.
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
        
        	    
        	    // A failed read returns its error directly. chGamer has then not been given a new
        	    // value by this call.
        	    iRet  = srcBuf.readInt8(ref chGamer);
        	    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	    {
        	        return iRet;
        	    }
        	    	
        	
        	    return iRet;
        	
        	}
    	
        	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        	{
        		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
    
    			// buffer receives whatever text destBuf holds, even when visualize returned an
    			// error.
    			buffer = destBuf.getVisualBuf();
    			return iRet;
        	}
    
    	    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        	{
        		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
        		// chGamer is printed under the label [chGamer] with the format 0x{0:x2}, at the
        		// given indent.
        		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGamer]", "0x{0:x2}", chGamer);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        		return iRet;
        	}
    		 
  		    /// <summary>
  		    /// A bad buffer is still rejected here with TDR_ERR_INVALID_BUFFER_PARAMETER. Any other
  		    /// call ends in the error from the overload below.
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
  		    /// and does not touch sizeInfo.
  		    /// </summary>
  		    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
  		    {
        		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
  		    }
 
    }
}
