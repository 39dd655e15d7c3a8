/*
 * Holds a game-start notification (a ticket count, a start countdown and nested table data) and
 * moves it between memory and TDR byte buffers. Each byte[] entry point checks the buffer and
 * wraps it in a TdrWriteBuf or TdrReadBuf. It then calls the matching overload, which clamps
 * cutVer and handles the fields in a fixed order: wTicket (2 bytes), dwStartCountDownTime (4
 * bytes), then stTableData. pack and unpack must keep that order identical so one reads exactly
 * what the other wrote. load follows the same order but calls disableEndian first and uses
 * stTableData.load. visualize prints the same fields as text, with the table one indent level
 * deeper.
 */
using System;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace Pocket
{
// 游戏开始通知消息

    public class CFBGameStartNotify : tsf4g_csharp_interface 
    {
	    // 票数
	    public ushort	wTicket;
	    // 游戏开始倒计时时间
	    public uint	dwStartCountDownTime;
	    /// <summary>
	    /// Nested table data, created in the constructor and encoded right after the two scalar
	    /// fields, so every pack, unpack and load recurses into it at that position.
	    /// </summary>
	    public CFBTableData stTableData;

	
	    // 版本信息
	    public static readonly uint	BASEVERSION = 1;
	    // 最大版本信息
	    public static readonly uint	CURRVERSION = 1;
	    
	    /// <summary>
	    /// Only allocates stTableData; field values are set later by construct or by a read.
	    /// </summary>
	    public CFBGameStartNotify()
	    {
		    stTableData = new CFBTableData();
	    }
	    
	    /// <summary>
	    /// Zeroes both scalars, then lets stTableData reset itself, passing back its error if that
	    /// fails.
	    /// </summary>
	    public ErrorType construct()
	    {
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		    wTicket = 0;
		    dwStartCountDownTime = 0;
		    iRet = stTableData.construct();
		    if (iRet != ErrorType.TDR_NO_ERROR)
			    return iRet;
		     
		    return iRet;
	    }
		
        /// <summary>
        /// Fails with TDR_ERR_INVALID_BUFFER_PARAMETER on a null or empty buffer or when size
        /// exceeds its length. buffer and usedSize are written back only on success, so after a
        /// failed pack usedSize keeps the caller's value.
        /// </summary>
        public ErrorType pack(ref byte[] buffer, int size, ref int usedSize,  UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
		
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		
            ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
			
            return iRet;
        }
		
	    public ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
	    {
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		
		    // cutVer 0, or anything above CURRVERSION, becomes CURRVERSION. With both constants at
		    // 1, inputs 0, 1 and 7 all end as 1, so the too-small check below only fires if
		    // BASEVERSION is raised above the clamped value.
		    if (cutVer == 0 || CURRVERSION < cutVer)
		    {
			    cutVer = CURRVERSION;
		    }
		
		    if (CFBGameStartNotify.BASEVERSION > cutVer)
		    {
			    return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;	
		    }
		
					
			    iRet = destBuf.writeUInt16(wTicket);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = destBuf.writeUInt32(dwStartCountDownTime);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    // The same clamped cutVer is handed down so the nested struct is encoded at the
			    // same version.
			    iRet = stTableData.pack(ref destBuf, cutVer);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			        return iRet;
	
		    return iRet;
	    }
	
        public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize,  UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
		
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
            ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpack fails, showing how many bytes were consumed before
            // the error.
            usedSize = srcBuf.getUsedSize();
			
            return iRet;
        }
		
	    public ErrorType unpack(ref TdrReadBuf srcBuf,  UInt32 cutVer)
	    {
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		
		    if (cutVer == 0 || CURRVERSION < cutVer)
		    {
			    cutVer = CURRVERSION;
		    }
		
		    if (CFBGameStartNotify.BASEVERSION > cutVer)
		    {
			    return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;	
		    }
		
					
			    iRet = srcBuf.readUInt16(ref wTicket);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readUInt32(ref dwStartCountDownTime);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    // Read order must match pack: after the 6 bytes of scalars, the rest comes from
			    // stTableData.
			    iRet = stTableData.unpack(ref srcBuf, cutVer);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			        return iRet;
	
		    return iRet;
	    }
		
	    public ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	    {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
		
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
            ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
		
	    public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	    {
            // load differs from unpack in turning off endian handling on the read buffer before
            // any field is read.
            srcBuf.disableEndian(); 
			
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		
		    if (cutVer == 0 || CURRVERSION < cutVer)
		    {
			    cutVer = CURRVERSION;
		    }
		
		    if (CFBGameStartNotify.BASEVERSION > cutVer)
		    {
			    return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;	
		    }
		
					
			    iRet = srcBuf.readUInt16(ref wTicket);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readUInt32(ref dwStartCountDownTime);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    // The nested data also goes through load rather than unpack, so it is read the
			    // same way as the outer fields.
			    iRet = stTableData.load(ref srcBuf, cutVer);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			        return iRet;
	
		    return iRet;
	    }
		
	    public ErrorType visualize(ref string buffer, int indent, char separator)
	    {
		    TdrVisualBuf destBuf = new TdrVisualBuf();
		
		    ErrorType iRet = visualize(ref destBuf, indent, separator);
		    
		    buffer = destBuf.getVisualBuf();
		
		    return iRet;
	    }
		
	    public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	    {
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		
		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wTicket]", "{0:d}", wTicket); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwStartCountDownTime]", "{0:d}", dwStartCountDownTime); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

            // Prints a header line for the nested struct before its own fields.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTableData]", true);
            if (iRet != ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // A negative indent is passed on unchanged; otherwise the nested fields print one
            // level deeper, e.g. indent 2 gives 3.
            if (0 > indent)
            {
                iRet = stTableData.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stTableData.visualize(ref destBuf, indent + 1, separator);
            }
            if (iRet != ErrorType.TDR_NO_ERROR)
                return iRet;

            return iRet;
	    }

        public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
		
		
	    /// <summary>
	    /// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is never written.
	    /// </summary>
	    public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	    {
		    return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }
		
    }
}
