/*
 * Carries a reply of eight fields, three of them nested records that serialize themselves, and
 * converts it to and from bytes through the tsf4g TDR buffer types. pack fixes the wire order:
 * iResult, stPlayerInfo, nLastRoomSessionIdx, dwFunctionSwitchMask, szFreezeReason, stPlatVIPInfo,
 * stGameSession, dwPlayerLockFlag. unpack and load read the fields back in that same order. The
 * byte-array wrappers check their input and create a TdrWriteBuf or TdrReadBuf. The buffer
 * overloads then pass that same buffer and cutVer down into each nested record's own pack, unpack,
 * load or visualize. Encode and Decode add and strip a 4-byte length-and-version header.
 */
using System;
using System.Text;
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CRspLoginPara : tsf4g_csharp_interface, frame_encode_decode_interface
 {
public int iResult;
public CPocketPlayerInfo stPlayerInfo;
public Int16 nLastRoomSessionIdx;
public UInt32 dwFunctionSwitchMask;
/// <summary>
/// szFreezeReason is a fixed 128-byte array holding a zero-terminated ASCII string, so at most 127
/// characters fit.
/// </summary>
public byte[] szFreezeReason;
public CPlatVIPInfo stPlatVIPInfo;
public CTFGameSessionInfo stGameSession;
public UInt32 dwPlayerLockFlag;
public static readonly UInt32 BASEVERSION = 1;
/// <summary>
/// A cutVer from BASEVERSION to CURRVERSION passes unchanged to the nested records, and 0 or
/// anything above 5 becomes 5: cutVer 3 stays 3, while 9 becomes 5.
/// </summary>
public static readonly UInt32 CURRVERSION = 5;

public CRspLoginPara()
{
        // The nested objects and the string array are allocated before construct runs, since
        // construct calls construct on each nested record and writes into szFreezeReason.
        stPlayerInfo = new CPocketPlayerInfo();
szFreezeReason = new byte[128];
        stPlatVIPInfo = new CPlatVIPInfo();
        stGameSession = new CTFGameSessionInfo();
        construct();
}

public TdrError.ErrorType construct()
{

    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    // By default iResult starts at -1 and the other numeric fields start at 0.
    iResult = -1;
    
    // If a nested construct fails, construct returns at once and the later fields keep whatever
    // they held.
    iRet = stPlayerInfo.construct();
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    nLastRoomSessionIdx = 0;

    dwFunctionSwitchMask = 0;

    // The default reason is the four ASCII bytes of "NULL". The length check keeps at least one
    // byte free so the array still ends in zero. Only the first four bytes are written, and the
    // rest keep the zeros they were allocated with.
    string szFreezeReasonTmp = "NULL";
    byte[] szFreezeReasonTmpByte = System.Text.Encoding.ASCII.GetBytes(szFreezeReasonTmp);
    if(szFreezeReasonTmpByte.GetLength(0) > szFreezeReason.GetLength(0) - 1)
    {
         return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
    for(int i = 0; i < szFreezeReasonTmpByte.GetLength(0); i++)
    {
        szFreezeReason[i] = szFreezeReasonTmpByte[i];
    }

    
    iRet = stPlatVIPInfo.construct();
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}
    
    iRet = stGameSession.construct();
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    dwPlayerLockFlag = 0;


    return iRet;
}

/// <summary>
/// The body is packed at the current version into a 32764-byte scratch array, then copied after 4
/// header bytes into the caller's buffer, which must already be large enough.
/// </summary>
public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
{
   int   usedSizeTmp = 0;
   byte[]  bufferTmp = new byte[32764];


   TdrError.ErrorType iRet = pack(ref bufferTmp, 32764, ref usedSizeTmp, 0);

   if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
   {
       // usedSize counts the 4 header bytes. A 200-byte body gives 204, written big-endian as 0x00
       // 0xCC in bytes 0-1, and CURRVERSION 5 follows as 0x00 0x05.
       usedSize = usedSizeTmp + 4;

       Int16 usedSizeNetOrder =(Int16)usedSize;

       usedSizeNetOrder = System.Net.IPAddress.HostToNetworkOrder(usedSizeNetOrder);
       byte[] usedSizebyte = System.BitConverter.GetBytes(usedSizeNetOrder);

       buffer[0] = usedSizebyte[0];
       buffer[1] = usedSizebyte[1];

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
       // When pack fails, the caller's buffer is left untouched and usedSize reports 0.
       usedSize = 0;
   }

    return iRet;
}

/// <summary>
/// Decode skips the first 4 bytes without checking them and unpacks the remaining size-4 bytes at
/// the current version.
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

/// <summary>
/// Checks the array and size, then packs through a TdrWriteBuf bounded by size. Only on success
/// does it replace buffer with the writer's start and set usedSize.
/// </summary>
public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
{
if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
{
    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
    TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

    if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
    {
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

    // Each write stops at the first error, so a failed pack leaves a partly written buffer and
    // sets no usedSize.
    iRet = destBuf.writeInt32(iResult);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = stPlayerInfo.pack(ref destBuf, cutVer);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = destBuf.writeInt16(nLastRoomSessionIdx);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = destBuf.writeUInt32(dwFunctionSwitchMask);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    // szFreezeReason goes out with a length prefix. 4 bytes are reserved at the current offset,
    // then the string and a terminating zero are written. The count of bytes written after the
    // reserved slot is then stored back into that slot. For "NULL" that is 4 characters plus the
    // zero, so the prefix holds 5.
    int szFreezeReasonUsedSizeOff;
    int szFreezeReasonUsedSizeSize = 0;
    szFreezeReasonUsedSizeOff = destBuf.getUsedSize();

    iRet = destBuf.reserve(sizeof(uint));
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    int szFreezeReasonCurUsedSize = destBuf.getUsedSize();

    int szFreezeReasonCstrLen = TdrTypeUtil.cstrlen(szFreezeReason);
    // A length of 128 or more would leave no room for the terminator in the 128-byte array, so it
    // is refused before writing.
    if (szFreezeReasonCstrLen >= 128)
    {
        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }

    iRet = destBuf.writeCString(szFreezeReason, szFreezeReasonCstrLen);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = destBuf.writeUInt8(0);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    szFreezeReasonUsedSizeSize = destBuf.getUsedSize() - szFreezeReasonCurUsedSize;

    // This writeUInt32 overload takes the saved offset, so the prefix lands in the reserved slot
    // instead of being appended after the string.
    iRet = destBuf.writeUInt32((UInt32)szFreezeReasonUsedSizeSize, szFreezeReasonUsedSizeOff);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = stPlatVIPInfo.pack(ref destBuf, cutVer);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = stGameSession.pack(ref destBuf, cutVer);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = destBuf.writeUInt32(dwPlayerLockFlag);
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
	usedSize = srcBuf.getUsedSize();

	return iRet;
}

/// <summary>
/// Reads fields in exactly the order pack wrote them. Changing that order in one method without the
/// other misreads every field after the change.
/// </summary>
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

    iRet = srcBuf.readInt32(ref iResult);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = stPlayerInfo.unpack(ref srcBuf, cutVer);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = srcBuf.readInt16(ref nLastRoomSessionIdx);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = srcBuf.readUInt32(ref dwFunctionSwitchMask);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    // The string's 4-byte length prefix is checked three ways before reading. It must not exceed
    // the bytes left in the reader, it must fit the 128-byte array, and it must be at least 1 so
    // the terminator has a place.
    UInt32 szFreezeReasonUsedSize = 0;
    iRet = srcBuf.readUInt32(ref szFreezeReasonUsedSize);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    if ( (int)szFreezeReasonUsedSize > srcBuf.getLeftSize())
    {
        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
    }

    if ((int)szFreezeReasonUsedSize > szFreezeReason.GetLength(0))
    {
        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }

    if (1 > szFreezeReasonUsedSize)
    {
        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
    }

    iRet = srcBuf.readCString(ref szFreezeReason, (int)szFreezeReasonUsedSize);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    // After reading, the last byte must be zero, and the first zero must also be that last byte. A
    // prefix of 5 with "NULL\0" passes. "NU\0L\0" gives cstrlen 2, so 3 differs from 5 and the
    // string is refused.
    if (szFreezeReason[szFreezeReasonUsedSize - 1] != 0)
    {
        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
    }

    int stringRealSize = TdrTypeUtil.cstrlen(szFreezeReason) + 1;
    if (szFreezeReasonUsedSize != stringRealSize)
    {
        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
    }


    iRet = stPlatVIPInfo.unpack(ref srcBuf, cutVer);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = stGameSession.unpack(ref srcBuf, cutVer);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = srcBuf.readUInt32(ref dwPlayerLockFlag);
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
/// load reads the same fields as unpack after calling disableEndian on the reader, but it takes
/// szFreezeReason as a fixed 128-byte block with no length prefix. Its input layout therefore
/// differs from what pack writes.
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

    iRet = srcBuf.readInt32(ref iResult);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = stPlayerInfo.load(ref srcBuf, cutVer);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = srcBuf.readInt16(ref nLastRoomSessionIdx);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = srcBuf.readUInt32(ref dwFunctionSwitchMask);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    {
        // The count is the array's full size, 128, not a length taken from the input.
        int szFreezeReasonCount = 128;

        iRet = srcBuf.readCString(ref szFreezeReason, szFreezeReasonCount);

        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    }

    iRet = stPlatVIPInfo.load(ref srcBuf, cutVer);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = stGameSession.load(ref srcBuf, cutVer);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = srcBuf.readUInt32(ref dwPlayerLockFlag);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}


    return iRet;
}

/// <summary>
/// Creates a new TdrVisualBuf, renders into it, and returns its text even when rendering stopped on
/// an error.
/// </summary>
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

    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    // Each nested record first gets a header line from printVariable and then renders itself one
    // level deeper. A negative indent is passed on unchanged rather than incremented.
    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerInfo]", true);
    
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {return iRet;}

            if (0 > indent)
            {
                iRet = stPlayerInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stPlayerInfo.visualize(ref destBuf, indent + 1, separator);
            }

    
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLastRoomSessionIdx]", "{0:d}", nLastRoomSessionIdx);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwFunctionSwitchMask]", "{0:d}", dwFunctionSwitchMask);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    // szFreezeReason is the only field rendered with printString instead of printVariable, since
    // it is held as a byte array.
    iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szFreezeReason]", szFreezeReason);

    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlatVIPInfo]", true);
    
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {return iRet;}

            if (0 > indent)
            {
                iRet = stPlatVIPInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stPlatVIPInfo.visualize(ref destBuf, indent + 1, separator);
            }

    
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameSession]", true);
    
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {return iRet;}

            if (0 > indent)
            {
                iRet = stGameSession.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stGameSession.visualize(ref destBuf, indent + 1, separator);
            }

    
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {return iRet;}

    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwPlayerLockFlag]", "{0:d}", dwPlayerLockFlag);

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

/// <summary>
/// No size-info field is defined, so both overloads end in TDR_ERR_HAVE_NOT_SET_SIZEINFO. The array
/// overload returns something else only when it first rejects an empty array or a size larger than
/// the array.
/// </summary>
public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
{
	return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
}


}
}
