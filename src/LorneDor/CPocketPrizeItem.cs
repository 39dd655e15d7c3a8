/*
 * Holds one prize item (an id, a signed byte count and an int expiry value) and converts it to and
 * from TDR buffers in a fixed field order: iItemID, then chItemCnt, then iExpiredTime. Each
 * byte-array overload of pack, unpack and load validates the array, wraps it, and delegates to the
 * buffer overload. That overload clamps cutVer and handles the three fields in turn, stopping at
 * the first error. CPocketPrize calls the buffer overloads for each of its entries on one shared
 * buffer, so item records sit back to back after the parent's count byte. visualize prints each
 * field as a labelled line.
 */
namespace LorneDor
{
public class CPocketPrizeItem : tsf4g_csharp_interface
{
/// <summary>
/// Fields start at zero; unpack and load overwrite them in place.
/// </summary>
public CPocketPrizeItem()
{
}
/// <summary>
/// Both versions are 1, so the clamped cutVer is always 1 and the too-small branch does not
/// trigger.
/// </summary>
public static readonly uint BASEVERSION = 1;

public static readonly uint CURRVERSION = 1;

/// <summary>
/// Declaration order matches the order in which pack, unpack and load process the fields.
/// </summary>
public int iItemID;
public sbyte chItemCnt;
public int iExpiredTime;
public tsf4g_tdr_csharp.TdrError.ErrorType construct()
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
// A null or empty array, or a size larger than the array, is rejected before a buffer is created.
if ((null == buffer) || 
    (0 == buffer.GetLength(0)) || 
    (size > buffer.GetLength(0)))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
{
// buffer and usedSize are updated only when all three writes succeed.
buffer = destBuf.getBeginPtr();
usedSize = destBuf.getUsedSize();
}
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
// A cutVer of 0 or any value above 1 is treated as 1.
if ((0 == cutVer) || (CURRVERSION < cutVer))
{
cutVer = CURRVERSION;
}
if(BASEVERSION > cutVer)
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
}

// This write order must match the read order in unpack and load; swapping any two fields would
// misread data that is already stored.
iRet = destBuf.writeInt32(iItemID);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
iRet = destBuf.writeInt8(chItemCnt);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
iRet = destBuf.writeInt32(iExpiredTime);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
if ((null == buffer) || 
    (0 == buffer.GetLength(0)) || 
    (size > buffer.GetLength(0)))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
// usedSize is set even on failure, so the caller can see how many bytes were consumed before the
// error.
usedSize = srcBuf.getUsedSize();
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
if ((0 == cutVer) || (CURRVERSION < cutVer))
{
cutVer = CURRVERSION;
}
if(BASEVERSION > cutVer)
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
}

// Fields are assigned as they are read, so a failure on iExpiredTime leaves iItemID and chItemCnt
// already replaced while iExpiredTime keeps its old value.
iRet = srcBuf.readInt32(ref iItemID);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
iRet = srcBuf.readInt8(ref chItemCnt);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
iRet = srcBuf.readInt32(ref iExpiredTime);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
return iRet;
}
public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
if ((null == buffer) ||
    (0 == buffer.GetLength(0)) ||
    (size > buffer.GetLength(0)))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
usedSize = srcBuf.getUsedSize();
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
{
// The endian setting is changed before reading; when CPocketPrize.load calls this, the same buffer
// has already had the call made.
srcBuf.disableEndian();
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
if ((0 == cutVer) || (CURRVERSION < cutVer))
{
cutVer = CURRVERSION;
}
if(BASEVERSION > cutVer)
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
}

// Apart from the endian call, the reads match unpack field for field.
iRet = srcBuf.readInt32(ref iItemID);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
iRet = srcBuf.readInt8(ref chItemCnt);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
iRet = srcBuf.readInt32(ref iExpiredTime);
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
buffer = destBuf.getVisualBuf();
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
// iItemID and iExpiredTime print in decimal; chItemCnt prints as two hex digits, so 3 shows as
// 0x03 and -1 as 0xff.
iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", iItemID);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chItemCnt]", "0x{0:x2}", chItemCnt);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExpiredTime]", "{0:d}", iExpiredTime);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
{
// Only the length and size are checked before delegating, and the result always comes from the
// overload below.
if (0 == buffer.GetLength(0)
    || size > buffer.GetLength(0))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet =  getSizeInfo(srcBuf, ref sizeInfo);
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
{
// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input without reading srcBuf or setting sizeInfo.
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
}
} /* CPocketPrizeItem_end */

}
