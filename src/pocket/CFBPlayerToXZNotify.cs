/*
 * Holds a player notification made of a user ID, nested table data and a last-round flag, and
 * converts it to and from TDR byte buffers. The byte[] overloads validate the buffer and delegate
 * to the TdrWriteBuf or TdrReadBuf overloads. Those clamp cutVer and then walk the fields in the
 * order dwUin (4 bytes), stTableData, chIsLastOneXZ (1 byte). Because the nested struct sits
 * between the two scalars, its encoded size decides where the flag byte lands, so pack, unpack and
 * load must all recurse into it at that same position. visualize renders the fields in that order
 * as text.
 */
using System;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace Pocket
{
    public class CFBPlayerToXZNotify : tsf4g_csharp_interface 
    {
	    // 用户ID
	    public uint	dwUin;
	    /// <summary>
	    /// Allocated by the constructor; encoded between dwUin and chIsLastOneXZ.
	    /// </summary>
	    public CFBTableData stTableData; 
	    // 是否是最后一轮下注 1:是 0:否
	    public sbyte	chIsLastOneXZ;

	
	    // 版本信息
	    public static readonly uint	BASEVERSION = 1;
	    // 最大版本信息
	    public static readonly uint	CURRVERSION = 1;
	    
	    /// <summary>
	    /// Only allocates stTableData; construct sets the values.
	    /// </summary>
	    public CFBPlayerToXZNotify()
	    {
		    stTableData = new CFBTableData();
	    }
	    
	    /// <summary>
	    /// Zeroes dwUin, resets stTableData, then zeroes the flag. If the nested reset fails, the
	    /// method returns early and chIsLastOneXZ keeps its old value.
	    /// </summary>
	    public ErrorType construct()
	    {
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		    dwUin = 0;
		    iRet = stTableData.construct();
		    if (iRet != ErrorType.TDR_NO_ERROR)
			    return iRet;
		     
		    chIsLastOneXZ = 0;
		    return iRet;
	    }
		
        /// <summary>
        /// Rejects a null or empty buffer or a size larger than it; buffer and usedSize change only
        /// when pack succeeds.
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
		
		    // cutVer 0, or any value over CURRVERSION, becomes CURRVERSION, so with both limits at
		    // 1 a call with cutVer 3 packs as version 1.
		    if (cutVer == 0 || CURRVERSION < cutVer)
		    {
			    cutVer = CURRVERSION;
		    }
		
		    if (CFBPlayerToXZNotify.BASEVERSION > cutVer)
		    {
			    return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;	
		    }
		
					
			    iRet = destBuf.writeUInt32(dwUin);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    // Uses the clamped cutVer so the nested struct is packed at the same version.
			    iRet = stTableData.pack(ref destBuf, cutVer);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			        return iRet;
			 
			    // The flag is the last byte, written only after stTableData succeeds; a nested
			    // failure leaves it out.
			    iRet = destBuf.writeInt8(chIsLastOneXZ);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

	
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
            // usedSize reports the bytes read even when unpack fails partway.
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
		
		    if (CFBPlayerToXZNotify.BASEVERSION > cutVer)
		    {
			    return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;	
		    }
		
					
			    iRet = srcBuf.readUInt32(ref dwUin);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = stTableData.unpack(ref srcBuf, cutVer);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			        return iRet;
			 
			    // Read after the nested struct, at whatever offset its unpack leaves the buffer
			    // at.
			    iRet = srcBuf.readInt8(ref chIsLastOneXZ);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

	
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
            // Unlike unpack, load first disables endian handling on the buffer and reads the
            // nested struct through load.
            srcBuf.disableEndian(); 
			
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		
		    if (cutVer == 0 || CURRVERSION < cutVer)
		    {
			    cutVer = CURRVERSION;
		    }
		
		    if (CFBPlayerToXZNotify.BASEVERSION > cutVer)
		    {
			    return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;	
		    }
		
					
			    iRet = srcBuf.readUInt32(ref dwUin);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = stTableData.load(ref srcBuf, cutVer);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			        return iRet;
			 
			    iRet = srcBuf.readInt8(ref chIsLastOneXZ);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

	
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
		
		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTableData]", true);
            if (iRet != ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // A negative indent is kept as is; otherwise the nested struct prints one level
            // deeper.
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

		    // The flag prints as two hex digits, so 1 shows as 0x01.
		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsLastOneXZ]", "0x{0:x2}", chIsLastOneXZ); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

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
	    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without writing sizeInfo.
	    /// </summary>
	    public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	    {
		    return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }
		
    }
}
