/*
 * Serializes a count-prefixed list of up to four prize items into tsf4g TDR binary buffers, reads
 * it back, and renders it as text. Each byte-array overload of pack, unpack and load checks the
 * array, wraps it in a TdrWriteBuf or TdrReadBuf, and delegates to the buffer overload. The buffer
 * overload writes or reads the signed 8-bit count first, then calls the same operation on each
 * CPocketPrizeItem in astPrize over the shared buffer. The four-slot array is created once in the
 * constructor and is never resized, so chPrizeCnt alone decides how many entries pack, unpack and
 * visualize touch.
 */
namespace LorneDor
{
public class CPocketPrize : tsf4g_csharp_interface
{
public CPocketPrize()
{
// Four items are allocated up front because unpack and load fill existing items in place rather
// than creating them, and load reads into all four slots.
astPrize = new CPocketPrizeItem[4];
for(int i=0; i < 4; ++i)
{
astPrize[i] = new CPocketPrizeItem();
}

}
/// <summary>
/// BASEVERSION and CURRVERSION are both 1, so after clamping every cutVer becomes 1 and the
/// too-small check below does not trigger.
/// </summary>
public static readonly uint BASEVERSION = 1;

public static readonly uint CURRVERSION = 1;

/// <summary>
/// Number of valid entries at the front of astPrize; pack, unpack and visualize accept only 0 to 4.
/// </summary>
public sbyte chPrizeCnt;
public CPocketPrizeItem[] astPrize;/* size_is(chPrizeCnt)*/
/// <summary>
/// Returns success without changing any field.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType construct()
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
// A size smaller than the array is accepted and limits the region used; a null or empty array, or
// a size past its end, is rejected before any buffer is built.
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
// The caller's array reference and usedSize change only on success; on failure both keep their
// passed-in values.
buffer = destBuf.getBeginPtr();
usedSize = destBuf.getUsedSize();
}
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
// A cutVer of 0 means the current version, and anything higher is lowered to it; for example, 5
// becomes 1.
if ((0 == cutVer) || (CURRVERSION < cutVer))
{
cutVer = CURRVERSION;
}
if(BASEVERSION > cutVer)
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
}

// The count is written before its range is checked, so with chPrizeCnt = 5 the byte is already in
// destBuf when TDR_ERR_REFER_SURPASS_COUNT is returned.
iRet = destBuf.writeInt8(chPrizeCnt);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
if (0 > chPrizeCnt)
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
}
if (4 < chPrizeCnt)
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
}
// Only the first chPrizeCnt items are written; a count of 2 emits astPrize[0] and astPrize[1] and
// leaves the other slots out of the stream.
for(int i=0; i<chPrizeCnt; ++i)
{
iRet = astPrize[i].pack(ref destBuf, cutVer);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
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
// usedSize is reported even when unpacking fails, showing how far the read got.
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

// The count is read straight into the field, so a rejected value such as 6 stays in chPrizeCnt
// after the error return.
iRet = srcBuf.readInt8(ref chPrizeCnt);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
if (0 > chPrizeCnt)
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
}
if (4 < chPrizeCnt)
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
}
for(int i=0; i<chPrizeCnt; ++i)
{
// Slots past the count are not read and keep whatever they held before.
iRet = astPrize[i].unpack(ref srcBuf, cutVer);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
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
// The endian setting is changed on the shared buffer before any read, and the nested item loads
// change it again.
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

// Unlike unpack, load does not range-check the count it reads.
iRet = srcBuf.readInt8(ref chPrizeCnt);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
// All four items are read regardless of chPrizeCnt, so the input must contain four item records
// even when the count is smaller.
for(int i=0; i<4; ++i)
{
iRet = astPrize[i].load(ref srcBuf, cutVer);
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
buffer = destBuf.getVisualBuf();
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPrizeCnt]", "0x{0:x2}", chPrizeCnt);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
if (0 > chPrizeCnt)
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
}
if (4 < chPrizeCnt)
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
}
for(int i=0; i<chPrizeCnt; ++i)
{
// A null slot inside the count is skipped silently, with no header printed for it.
if (null == astPrize[i])
{
continue;
}
iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPrize]", i, true);
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
// A negative indent is passed to the item unchanged; otherwise the item's fields are indented one
// level deeper than its "[astPrize]" header.
if (0 > indent)
{
iRet = astPrize[i].visualize(ref destBuf, indent, separator);
}
else
{
iRet = astPrize[i].visualize(ref destBuf, indent + 1, separator);
}
if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
return iRet;
}
}
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
{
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
// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so the byte-array
// overload only adds the length checks.
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
}
} /* CPocketPrize_end */

}
