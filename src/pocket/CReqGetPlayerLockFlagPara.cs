/*
 * Holds a single UInt64 field, ullUin, and converts it to and from bytes through the tsf4g TDR
 * buffer types. Encode and Decode frame the record for transport: Encode packs into a scratch
 * buffer and puts a 4-byte header in front, and Decode skips that header and unpacks the rest.
 * pack, unpack and load each come as a byte-array wrapper and a buffer overload. The wrapper
 * checks the array and builds a TdrWriteBuf or TdrReadBuf, and the buffer overload does the field
 * work. visualize renders the field as text, and getSizeInfo reports no size information.
 */
using System;
using System.Text;
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CReqGetPlayerLockFlagPara : tsf4g_csharp_interface, frame_encode_decode_interface
 {
public UInt64 ullUin;
/// <summary>
/// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load. Both are 1 here,
/// so every cutVer, including 0 and any value above 1, ends up as 1 before the BASEVERSION check.
/// </summary>
public static readonly UInt32 BASEVERSION = 1;
public static readonly UInt32 CURRVERSION = 1;

public CReqGetPlayerLockFlagPara()
{
        // construct sets the default, so a newly built object already has ullUin equal to 1 before
        // any unpack or load overwrites it.
        construct();
}

public TdrError.ErrorType construct()
{

    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    ullUin = 1;


    return iRet;
}

/// <summary>
/// Encode writes into the caller's buffer, which must already hold 4 header bytes plus the packed
/// body. The body is first packed into a 32764-byte scratch array with cutVer 0, which means the
/// current version.
/// </summary>
public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
{
   int   usedSizeTmp = 0;
   byte[]  bufferTmp = new byte[32764];


   TdrError.ErrorType iRet = pack(ref bufferTmp, 32764, ref usedSizeTmp, 0);

   if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
   {
       // The length in bytes 0-1 counts the header too: if the body packs to 8 bytes, usedSize is
       // 12 and the first two bytes are 0x00 0x0C after the conversion to network (big-endian)
       // order.
       usedSize = usedSizeTmp + 4;

       Int16 usedSizeNetOrder =(Int16)usedSize;

       usedSizeNetOrder = System.Net.IPAddress.HostToNetworkOrder(usedSizeNetOrder);
       byte[] usedSizebyte = System.BitConverter.GetBytes(usedSizeNetOrder);

       buffer[0] = usedSizebyte[0];
       buffer[1] = usedSizebyte[1];

       // Bytes 2-3 carry CURRVERSION in network order, here 0x00 0x01; Decode does not read them
       // back.
       Int16 currentVersioniNetOrder = System.Net.IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
       byte[] currentVersionbyte = System.BitConverter.GetBytes(currentVersioniNetOrder);

       buffer[2] = currentVersionbyte[0];
       buffer[3] = currentVersionbyte[1];

       for(int i = 4; i < usedSize; i++)
       {
           buffer[i] = bufferTmp[(i-4)];
       }

   }else
   {
       // When pack fails, nothing is copied into buffer and usedSize reports 0.
       usedSize = 0;
   }

    return iRet;
}

/// <summary>
/// Decode copies everything after the 4-byte header into a new array and unpacks size-4 bytes at
/// the current version. The header's length and version are not compared with size or CURRVERSION.
/// </summary>
public TdrError.ErrorType Decode(ref byte[] buffer, int size)
{

   byte[] bufferTmp = new byte[size];

   for(int i = 4; i < size;i++)
   {
       bufferTmp[(i-4)] = buffer[i];
   }

   int usedSizeTmp = 0;

   TdrError.ErrorType iRet = unpack(ref bufferTmp, size-4, ref usedSizeTmp, 0);

   return iRet;
}

public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
{
// A null or empty array, or a size larger than the array, is turned away before any writer is
// built.
if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
{
    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
    TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

    if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
    {
        // buffer and usedSize are updated from the writer only on success; on failure usedSize
        // keeps its previous value.
        buffer = destBuf.getBeginPtr();
        usedSize = destBuf.getUsedSize();
    }

    return iRet;
}

public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
{
    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

    if (0 == cutVer || CURRVERSION < cutVer)
    {
        cutVer = CURRVERSION;
    }

    if (BASEVERSION > cutVer)
    {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }

    iRet = destBuf.writeUInt64(ullUin);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}


    return iRet;
}

public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
{
	if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	{
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
	// usedSize comes from the reader even when unpack failed, so it shows how far reading got.
	usedSize = srcBuf.getUsedSize();

	return iRet;
}

public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
{
    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

    if (0 == cutVer || CURRVERSION < cutVer)
    {
        cutVer = CURRVERSION;
    }

    if (BASEVERSION > cutVer)
    {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }

    iRet = srcBuf.readUInt64(ref ullUin);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}


    return iRet;
}

public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
{
	if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	{
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
	usedSize = srcBuf.getUsedSize();

	return iRet;
}

/// <summary>
/// load differs from unpack only in calling disableEndian on the reader before reading ullUin.
/// </summary>
public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
{
    srcBuf.disableEndian();

    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

    if (0 == cutVer || CURRVERSION < cutVer)
    {
        cutVer = CURRVERSION;
    }

    if (BASEVERSION > cutVer)
    {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }

    iRet = srcBuf.readUInt64(ref ullUin);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}


    return iRet;
}

public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
{
	TdrVisualBuf dstBuf = new TdrVisualBuf();
    TdrError.ErrorType iRet = visualize(ref dstBuf, indent, separator);
    buffer = dstBuf.getVisualBuf();
    return iRet;
}

public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
{
    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}


    return iRet;
}

public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
{
	if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	{
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

	return iRet;
}

public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
{
	// No size-info field is defined for this record, so both getSizeInfo overloads end with
	// TDR_ERR_HAVE_NOT_SET_SIZEINFO. The array overload returns something else only for an empty
	// array or a size larger than the array.
	return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
}


}
}
