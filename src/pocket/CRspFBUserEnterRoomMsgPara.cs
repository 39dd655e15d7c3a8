/*
 * Wraps one CFBTableData and one CFBGameConfig as a single message body and forwards each
 * operation to them in a fixed order: table data first, then game config. The byte[] overloads
 * validate the array and wrap it in a read or write buffer. The buffer overloads normalise cutVer,
 * pass it to both parts and return the first error either reports. Because both parts share one
 * buffer, the config bytes start wherever the table data ends.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
public class CRspFBUserEnterRoomMsgPara : tsf4g_csharp_interface
{
    /// <summary>
    /// Both parts are created here and not null-checked later, so the methods below assume these
    /// fields stay non-null.
    /// </summary>
    public CRspFBUserEnterRoomMsgPara()
	    {
		    stTableData = new CFBTableData();
		    stGameConfig = new CFBGameConfig();
	    }
	    public static readonly UInt32 BASEVERSION = 1;
	    public static readonly UInt32 CURRVERSION = 1;
	    /// <summary>
	    /// Resets the table data first and the config second; if the table data reset fails, the
	    /// config is not reset at all.
	    /// </summary>
	    public TdrError.ErrorType construct()
	    {
		    TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
		    // Construct all members
		    terror = stTableData.construct();
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR)
		    {
			    return terror;
		    }
		    terror = stGameConfig.construct();
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR)
		    {
			    return terror;
		    }
		    return terror;
	    }
	    /// <summary>
	    /// Rejects a null or empty array or a size beyond its length; buffer and usedSize are
	    /// updated only when packing succeeds.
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
	    /// The call order here is the message layout. unpack and load read stTableData first, so
	    /// swapping these two calls would make the readers misparse the message. A cutVer of 0 or
	    /// above CURRVERSION is passed on as 1.
	    /// </summary>
	    public TdrError.ErrorType pack(
		        ref TdrWriteBuf destBuf, 
		        UInt32 cutVer)
	    {
		    TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
	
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
		    terror = stTableData.pack(ref destBuf, cutVer);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR)
		    {
			    return terror;
		    }
		
		    terror = stGameConfig.pack(ref destBuf, cutVer);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR)
		    {
			    return terror;
		    }
		
		    return terror;
	    }
	    /// <summary>
	    /// usedSize is assigned from the read buffer even when decoding fails.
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
	    /// Reads in the order pack writes. The config starts right after the last byte the table
	    /// data consumed, and a table data failure leaves the config untouched.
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
		    terror = stTableData.unpack(ref srcBuf, cutVer);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR)
		    {
			    return terror;
		    }
		
		    terror = stGameConfig.unpack(ref srcBuf, cutVer);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR)
		    {
			    return terror;
		    }
		
		    return terror;
    }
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
	    /// Like unpack, but calls disableEndian on the shared read buffer and uses the load path of
	    /// both parts. In CFBTableData that path always reads five-slot arrays, so load and unpack
	    /// can consume different byte counts for the same message.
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
		    terror = stTableData.load(ref srcBuf, cutVer);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR)
		    {
			    return terror;
		    }
		
		    terror = stGameConfig.load(ref srcBuf, cutVer);
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR)
		    {
			    return terror;
		    }
		
		    return terror;
	    }
	    /// <summary>
	    /// Copies the text out of the visual buffer even when visualization fails partway.
	    /// </summary>
	    public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
	    {
		    TdrVisualBuf destBuf = new TdrVisualBuf();
		    TdrError.ErrorType terror = visualize(ref destBuf, indent, separator);
		    buffer = destBuf.getVisualBuf();
		    return terror;
	    }
		
	    public TdrError.ErrorType visualize(
		        ref TdrVisualBuf destBuf, 
		        int indent, 
		        char separator)
	    {
		    TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
	
		    // visualize stTableData
		    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
		            "[stTableData]", true);

		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    // Nested parts print one level deeper unless indent is negative, in which case it is
		    // passed down as is.
		    if(indent<0)
		        terror = stTableData.visualize(ref destBuf, indent, separator);
		    else
		        terror = stTableData.visualize(ref destBuf, indent + 1, separator);
		
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		
		    // visualize stGameConfig
		    terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
		            "[stGameConfig]", true);

		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		    if(indent<0)
		        terror = stGameConfig.visualize(ref destBuf, indent, separator);
		    else
		        terror = stGameConfig.visualize(ref destBuf, indent + 1, separator);
		
		    if (terror != TdrError.ErrorType.TDR_NO_ERROR) 
		    {
		        return terror;
		    }
		
		    return terror;
	    }
	    /// <summary>
	    /// Checks that the array is non-empty and covers size, then returns whatever the buffer
	    /// overload returns.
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
	    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching srcBuf or sizeInfo.
	    /// </summary>
	    public TdrError.ErrorType getSizeInfo(
		        TdrReadBuf srcBuf,
		        ref UInt32 sizeInfo)
	    {
	        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }
	
    public CFBTableData stTableData;
    public CFBGameConfig stGameConfig;
    
}
}
