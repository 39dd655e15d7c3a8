/*
 * Turns one mail record into bytes and back using the tsf4g TDR buffers, in the same style as
 * CWheelSvrHistoryRoundInfo. pack writes the fields in a fixed order, and unpack and load read
 * them back in that order. The nested stContent and stAccessory are handed to their own methods at
 * their place in the sequence. Unlike CWheelSvrHistoryRoundInfo, there is no Encode or Decode
 * framing here, and the constructor does not call construct. Each method returns a TdrError code
 * and stops at the first failing field.
 */
namespace Pocket
{
using System;
using tsf4g_tdr_csharp;

public class DBMailInfo : tsf4g_csharp_interface
{
    public	ulong 	ullUin;
    public	int 	iMailID;
    public	ulong 	ullTimestamp;
    /// <summary>
    /// Created in the constructor; packed after ullTimestamp and before stAccessory.
    /// </summary>
    public	DBMailContent 	stContent;
    public	AccessoryBlob 	stAccessory;
    public	int 	iSource;
    public	int 	iLifeTime;

    /// <summary>
    /// Only the two nested objects are created here. The scalar fields stay at C# zero defaults
    /// until construct is called, so ullUin is 0, not 9999, on a fresh instance.
    /// </summary>
    public DBMailInfo() 
    { 
        stContent = new DBMailContent();
        stAccessory = new AccessoryBlob();

    }
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    /// <summary>
    /// Sets ullUin to 9999 and iMailID to 1, then resets the nested content and accessory; a
    /// failure in either returns early, leaving iSource and iLifeTime as they were.
    /// </summary>
    public TdrError.ErrorType construct() 
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        ullUin = (ulong)9999;
        iMailID = (int)1;
        ullTimestamp = (ulong)0;
        iRet = stContent.construct();
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = stAccessory.construct();
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iSource = (int)0;
        iLifeTime = (int)0;
        return iRet;
    }

    /// <summary>
    /// Validates buffer before packing. On success, buffer is reassigned from the writer and
    /// usedSize receives the written length; on failure, neither is reassigned.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer,int size,ref int usedSize,uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{
    		buffer = destBuf.getBeginPtr();
    		usedSize = destBuf.getUsedSize();
		}

		return iRet;
    }

    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		// A cutVer of 0 or above CURRVERSION becomes CURRVERSION, and that same cutVer is handed
		// to both nested structs.
		if (cutVer == 0 || cutVer > CURRVERSION)
		{
    		cutVer = CURRVERSION;
		}

		if (cutVer < BASEVERSION)
		{
      		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The fixed part is 8 + 4 + 8 bytes before the nested content and accessory, then 4 + 4
		// after; if the two nested structs pack to 100 bytes, usedSize is 128.
		iRet = destBuf.writeUInt64(ullUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = destBuf.writeInt32(iMailID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = destBuf.writeUInt64(ullTimestamp);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet =stContent.pack(ref destBuf, cutVer);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet =stAccessory.pack(ref destBuf, cutVer);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = destBuf.writeInt32(iSource);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = destBuf.writeInt32(iLifeTime);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		return iRet;
	}

    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		// usedSize is assigned whether or not the read succeeded.
		usedSize = srcBuf.getUsedSize();
		return iRet;
    }

    /// <summary>
    /// Fields are overwritten in order as they are read, so a failure in stAccessory, for example,
    /// leaves ullUin, iMailID, ullTimestamp and stContent already replaced.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || cutVer > CURRVERSION)
		{
    		cutVer = CURRVERSION;
		}

		if (cutVer < BASEVERSION)
		{
      		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readUInt64(ref ullUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iMailID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt64(ref ullTimestamp);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet =stContent.unpack(ref srcBuf, cutVer);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet =stAccessory.unpack(ref srcBuf, cutVer);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iSource);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iLifeTime);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		return iRet;
	}

    public TdrError.ErrorType load(ref byte[] buffer,int size,ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf= new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
    }

    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
	    // The difference from unpack: disableEndian is called on the reader first, and the nested
	    // structs are read with load rather than unpack.
	    srcBuf.disableEndian();

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || cutVer > CURRVERSION)
		{
    		cutVer = CURRVERSION;
		}

		if (cutVer < BASEVERSION)
		{
      		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readUInt64(ref ullUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iMailID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt64(ref ullTimestamp);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet =stContent.load(ref srcBuf, cutVer);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet =stAccessory.load(ref srcBuf, cutVer);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iSource);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iLifeTime);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		return iRet;
	}
    /// <summary>
    /// Returns whatever text was gathered, even if a field failed partway.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent,Char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
    	buffer = destBuf.getVisualBuf();
		return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent,Char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMailID]", "{0:d}", iMailID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullTimestamp]", "{0:d}", ullTimestamp);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		// Each nested struct gets a label line first, followed by its own fields.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stContent]", true);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		// A negative indent is kept as is; a non-negative one grows by one for the nested fields,
		// so 0 becomes 1. The same rule applies to stAccessory below.
		if ( 0 > indent )
		{
			iRet = stContent.visualize(ref destBuf, indent ,separator);
		}
		else
		{
			iRet = stContent.visualize(ref destBuf, indent + 1 ,separator);
		}
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stAccessory]", true);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		if ( 0 > indent )
		{
			iRet = stAccessory.visualize(ref destBuf, indent ,separator);
		}
		else
		{
			iRet = stAccessory.visualize(ref destBuf, indent + 1 ,separator);
		}
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSource]", "{0:d}", iSource);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLifeTime]", "{0:d}", iLifeTime);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		return iRet;
	}

    /// <summary>
    /// Wraps the first size bytes in a reader and defers to the overload below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo)
	{	
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf= new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
		return iRet;
	}

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo, so no size is ever
    /// reported.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
    	return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
};
}
