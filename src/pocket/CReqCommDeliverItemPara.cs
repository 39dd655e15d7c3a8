/*
 * Holds a request that carries ullUin, up to 30 CDeliverItem records, two nested structures, three
 * Int32 codes and two fixed-size null-terminated byte strings, and converts it to and from TDR
 * byte buffers. construct resets the fields. pack writes them in declaration order through a
 * TdrWriteBuf, and unpack reads them back in that same order, checking the item count and each
 * string's length prefix. Encode puts a 4-byte header of total length and version in front of the
 * pack output, and Decode skips those four bytes before calling unpack. load reads a fixed-width
 * layout instead, and visualize renders the fields as labelled text.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
/// <summary>
/// Each method here returns a TdrError.ErrorType, and callers are expected to compare it with
/// TDR_NO_ERROR. The nested pack, unpack, load and visualize calls follow the same convention.
/// </summary>
public class CReqCommDeliverItemPara : tsf4g_csharp_interface, frame_encode_decode_interface
{


 /// <summary>
 /// pack, unpack and load clamp cutVer against these two values. A cutVer of 0, or one above
 /// CURRVERSION, becomes CURRVERSION, and one below BASEVERSION fails. With both set to 1, every
 /// accepted call works at version 1.
 /// </summary>
 public static readonly uint BASEVERSION = 1;
 public static readonly uint CURRVERSION = 1;

 public UInt64 ullUin;
 /// <summary>
 /// Number of astArray slots that are in use. pack, unpack and visualize reject values above 30,
 /// which is the array's length.
 /// </summary>
 public UInt16 wCount;
 public CDeliverItem[] astArray;
 public CTransInfo stTransInfo;
 public IDIPBaseInfo stIDIPBaseInfo;
 public Int32 iIDIPCmdID;
 public Int32 iSource;
 /// <summary>
 /// Fixed 64-byte buffer for a null-terminated string. pack refuses a string of 64 or more bytes so
 /// that the terminator still fits.
 /// </summary>
 public byte[] szSerial;
 /// <summary>
 /// Fixed 256-byte buffer for a null-terminated string. pack refuses a string of 256 or more bytes.
 /// </summary>
 public byte[] szReason;
 public Int32 iPlatID;

 public CReqCommDeliverItemPara()
 {
  // All 30 slots are allocated here so that unpack and load can fill them in place. Only the first
  // wCount slots carry data.
  astArray = new CDeliverItem[30];
  for (int i = 0; i < 30; i++)
  {
  astArray[i] = new CDeliverItem();
  }
  stTransInfo = new CTransInfo();
  stIDIPBaseInfo = new IDIPBaseInfo();
  szSerial = new byte[64];
  szReason = new byte[256];
  // Runs after every nested object exists, because construct calls construct on each of them.
  construct();
 }

    /// <summary>
    /// Sets ullUin to 1 and wCount and the Int32 codes to 0, and calls construct on all 30 items
    /// and both nested structures, returning the first error. The contents of szSerial and szReason
    /// are left as they are.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        ullUin = 1;
        wCount = 0;
        for (int i = 0; i < 30; i++)
        {
            iRet = astArray[i].construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }
        iRet = stTransInfo.construct();
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = stIDIPBaseInfo.construct();
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iIDIPCmdID = 0;
        iSource = 0;
        iPlatID = 0;
        return iRet;
    }
    /// <summary>
    /// Packs into a 32764-byte scratch array, then writes the header into buffer. Bytes 0-1 hold
    /// the total length (payload + 4) in big-endian order, and bytes 2-3 hold CURRVERSION in
    /// big-endian order. For example, a 100-byte payload gives usedSize 104 and header bytes 0x00
    /// 0x68 0x00 0x01. The caller's buffer must already hold usedSize bytes. On failure usedSize is
    /// 0 and buffer is not written.
    /// </summary>
    public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
    {
        int iPackSize = 0;
        byte[] arPackBuff = new byte[32764];
        TdrError.ErrorType iRet = this.pack(ref arPackBuff, 32764, ref iPackSize, 0);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            usedSize = iPackSize + 4;
            short pkgSize = (short)usedSize;
            // HostToNetworkOrder puts the value in big-endian order, and BitConverter returns the
            // bytes in memory order, so pkgLen[0] is the high byte.
            pkgSize = IPAddress.HostToNetworkOrder(pkgSize);
            byte[] pkgLen = BitConverter.GetBytes(pkgSize);
            buffer[0] = pkgLen[0];
            buffer[1] = pkgLen[1];
            short ver = IPAddress.HostToNetworkOrder((short)CURRVERSION);
            byte[] vers = BitConverter.GetBytes(ver);
            buffer[2] = vers[0];
            buffer[3] = vers[1];

            for (int i = 4; i < usedSize; ++i)
            {
                buffer[i] = arPackBuff[i - 4];
            }
        }
        else
        {
            usedSize = 0;
        }
        return iRet;
    }
    /// <summary>
    /// Ignores the 4-byte header, copies the remaining bytes to the start of a new array, and
    /// unpacks size - 4 bytes at the current version. The count of bytes consumed is discarded.
    /// </summary>
    public TdrError.ErrorType Decode(ref byte[] buffer, int size)
    {
        byte[] arPackBuff = new byte[size];

        for (int i = 4; i < size; ++i)
        {
            arPackBuff[i - 4] = buffer[i];
        }

        int usedSize = 0;
        TdrError.ErrorType iRet = this.unpack(ref arPackBuff, size - 4, ref usedSize, 0);
        return iRet;
    }

    /// <summary>
    /// Rejects a null or empty buffer, or a size larger than the array. It then packs through a
    /// TdrWriteBuf limited to size bytes, and on success reports the byte count in usedSize and
    /// reassigns buffer from getBeginPtr.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return iRet;
    }

    /// <summary>
    /// Writes the fields in this order: ullUin, wCount, wCount items, stTransInfo, stIDIPBaseInfo,
    /// iIDIPCmdID, iSource, szSerial, szReason, iPlatID. unpack depends on exactly this order. On
    /// the first error it returns, leaving destBuf partly written.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = destBuf.writeUInt64(ullUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt16(wCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // wCount is written before this check, so a count above 30 fails with ullUin and wCount
        // already in destBuf.
        if (30 < wCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for (int i = 0; i < wCount; i++)
        {
        iRet = astArray[i].pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        }
        iRet = stTransInfo.pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = stIDIPBaseInfo.pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeInt32(iIDIPCmdID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeInt32(iSource);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
// Each string goes out as a 4-byte length slot, then its bytes, then a 0 terminator, and the slot
// is filled in afterwards. For example, "AB" becomes length 3 followed by 'A', 'B', 0.
int szSerial_begin;
uint szSerial_len;

szSerial_begin = destBuf.getUsedSize();
iRet = destBuf.reserve(4);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
  return iRet;
}
// Holds the offset just past the length slot, so the later subtraction yields the number of string
// bytes plus the terminator.
szSerial_len = (uint)destBuf.getUsedSize();
// cstrlen counts the bytes before the first zero. A result of 64 or more means the string plus its
// terminator would not fit the 64-byte field.
int szSerial_strlen = TdrTypeUtil.cstrlen(szSerial);
if (szSerial_strlen >= 64)
{
  return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
}
iRet = destBuf.writeCString(szSerial, szSerial_strlen);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
   return iRet;
}

iRet = destBuf.writeUInt8(0);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
   return iRet;
}
szSerial_len = (uint)destBuf.getUsedSize() - szSerial_len;
// Writes the measured length into the 4 bytes reserved at szSerial_begin.
iRet = destBuf.writeUInt32(szSerial_len, szSerial_begin);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
  return iRet;
}
int szReason_begin;
uint szReason_len;

// Same slot, bytes, terminator and back-filled length as szSerial, with a 256-byte limit.
szReason_begin = destBuf.getUsedSize();
iRet = destBuf.reserve(4);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
  return iRet;
}
szReason_len = (uint)destBuf.getUsedSize();
int szReason_strlen = TdrTypeUtil.cstrlen(szReason);
if (szReason_strlen >= 256)
{
  return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
}
iRet = destBuf.writeCString(szReason, szReason_strlen);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
   return iRet;
}

iRet = destBuf.writeUInt8(0);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
   return iRet;
}
szReason_len = (uint)destBuf.getUsedSize() - szReason_len;
iRet = destBuf.writeUInt32(szReason_len, szReason_begin);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
  return iRet;
}
        iRet = destBuf.writeInt32(iPlatID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
    /// <summary>
    /// Rejects a null or empty buffer, or a size larger than the array. usedSize is set even on
    /// failure, to the bytes consumed up to that point.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads the fields in the same order that pack writes them, storing each one into this object
    /// as it goes. A failure part-way leaves the earlier fields already overwritten.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readUInt64(ref ullUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt16(ref wCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // Checked before any item is read, so no index past 29 is used.
        if (30 < wCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for (int i = 0; i < wCount; i++)
        {
        iRet = astArray[i].unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        }
        iRet = stTransInfo.unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = stIDIPBaseInfo.unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iIDIPCmdID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iSource);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
// The prefix counts the string bytes plus the terminator, as pack writes it.
UInt32 refer_szSerial = 0;
iRet = srcBuf.readUInt32(ref refer_szSerial);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
  return iRet;
}
// The prefix comes from the wire. It is checked against the remaining input and against the
// 64-byte field before any bytes are copied. The comparison is unsigned, so huge values fail this
// check.
if (refer_szSerial > (uint)srcBuf.getLeftSize())
{
  return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
}
if ((int)refer_szSerial > szSerial.GetLength(0))
{
  return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
}
// A prefix of 0 is rejected because at least the terminator must be present.
if (1 > refer_szSerial)
return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
iRet = srcBuf.readCString(ref szSerial, (int)refer_szSerial);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
  return iRet;
}
// The last byte must be 0, and the first zero must fall at that last byte. For example, prefix 3
// with bytes 'A', 0, 0 gives cstrlen + 1 = 2, which does not equal 3, so it fails.
if (0x00 != szSerial[refer_szSerial - 1])
{
  return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
}
int szSerial_strlen_1 = TdrTypeUtil.cstrlen(szSerial) + 1;
if (refer_szSerial != szSerial_strlen_1)
{
  return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
}
// Same prefix checks as szSerial, against the 256-byte szReason buffer.
UInt32 refer_szReason = 0;
iRet = srcBuf.readUInt32(ref refer_szReason);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
  return iRet;
}
if (refer_szReason > (uint)srcBuf.getLeftSize())
{
  return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
}
if ((int)refer_szReason > szReason.GetLength(0))
{
  return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
}
if (1 > refer_szReason)
return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
iRet = srcBuf.readCString(ref szReason, (int)refer_szReason);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
  return iRet;
}
if (0x00 != szReason[refer_szReason - 1])
{
  return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
}
int szReason_strlen_1 = TdrTypeUtil.cstrlen(szReason) + 1;
if (refer_szReason != szReason_strlen_1)
{
  return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
}
        iRet = srcBuf.readInt32(ref iPlatID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
    /// <summary>
    /// Same buffer checks as unpack. usedSize reports the bytes consumed, even on failure.
    /// </summary>
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads a fixed-width layout that does not depend on the data. All 30 items are read whatever
    /// wCount is, with no count check, and the two strings take exactly 64 and 256 bytes with no
    /// length prefix.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Called on srcBuf before any read. The nested load calls receive the same srcBuf.
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readUInt64(ref ullUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt16(ref wCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        for (int i = 0; i < 30; i++)
        {
        iRet = astArray[i].load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        }
        iRet = stTransInfo.load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = stIDIPBaseInfo.load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iIDIPCmdID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iSource);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
int szSerial_len;
szSerial_len = 64;
iRet = srcBuf.readCString(ref szSerial, szSerial_len);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
  return iRet;
}
int szReason_len;
szReason_len = 256;
iRet = srcBuf.readCString(ref szReason, szReason_len);
if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
{
  return iRet;
}
        iRet = srcBuf.readInt32(ref iPlatID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
    /// <summary>
    /// Renders into a new TdrVisualBuf and returns its text, even when an error stopped the output
    /// part-way.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    /// <summary>
    /// Prints each field with a bracketed label. Nested structures and items are printed at indent
    /// + 1, but a negative indent is passed down unchanged. Only the first wCount items appear,
    /// null slots are skipped, and a count above 30 ends the output with an error.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wCount]", "{0:d}", wCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (30 < wCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for (int i = 0; i < wCount; i++)
        {
            if (astArray[i] == null)
            {
                continue;
            }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astArray]", i, true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (0 > indent)
        {
            iRet = astArray[i].visualize(ref destBuf, indent, separator);
        }
        else
        {
            iRet = astArray[i].visualize(ref destBuf, indent + 1, separator);
        }
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTransInfo]", true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (0 > indent)
        {
            iRet = stTransInfo.visualize(ref destBuf, indent, separator);
        }
        else
        {
            iRet = stTransInfo.visualize(ref destBuf, indent + 1, separator);
        }
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stIDIPBaseInfo]", true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (0 > indent)
        {
            iRet = stIDIPBaseInfo.visualize(ref destBuf, indent, separator);
        }
        else
        {
            iRet = stIDIPBaseInfo.visualize(ref destBuf, indent + 1, separator);
        }
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iIDIPCmdID]", "{0:d}", iIDIPCmdID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSource]", "{0:d}", iSource);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szSerial]", szSerial);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szReason]", szReason);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlatID]", "{0:d}", iPlatID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
    /// <summary>
    /// Checks the buffer and then delegates to the overload below. That overload returns
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is never set.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);

        return iRet;
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
