/*
 * Holds a response made of an Int32 result code, a CTransInfo and up to 32 CDeliverItem records,
 * and converts it to and from TDR byte buffers. It uses the same machinery as the request type:
 * pack and unpack share one field order (iResult, stTransInfo, wCount, then the items), and Encode
 * and Decode add and strip a 4-byte length-and-version header. load reads all 32 item slots with
 * endian conversion disabled, and visualize prints the fields as labelled text.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
public class CRspCommDeliverItemPara : tsf4g_csharp_interface, frame_encode_decode_interface
{


 /// <summary>
 /// pack, unpack and load clamp cutVer to these values. A cutVer of 0, or one above 1, becomes 1.
 /// </summary>
 public static readonly uint BASEVERSION = 1;
 public static readonly uint CURRVERSION = 1;

 /// <summary>
 /// construct sets this to -1, so an object that has not been filled in carries -1.
 /// </summary>
 public Int32 iResult;
 public CTransInfo stTransInfo;
 /// <summary>
 /// Number of astArray slots in use. pack, unpack and visualize reject values above 32, the array's
 /// length.
 /// </summary>
 public UInt16 wCount;
 public CDeliverItem[] astArray;

 public CRspCommDeliverItemPara()
 {
  stTransInfo = new CTransInfo();
  // All 32 slots are created up front and filled in place by unpack and load.
  astArray = new CDeliverItem[32];
  for (int i = 0; i < 32; i++)
  {
  astArray[i] = new CDeliverItem();
  }
  construct();
 }

    /// <summary>
    /// Sets iResult to -1 and wCount to 0, and calls construct on stTransInfo and on all 32 items,
    /// returning the first error.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        iResult = -1;
        iRet = stTransInfo.construct();
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        wCount = 0;
        for (int i = 0; i < 32; i++)
        {
            iRet = astArray[i].construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }
        return iRet;
    }
    /// <summary>
    /// Packs into a 32764-byte scratch array. On success it writes the big-endian total length
    /// (payload + 4) into bytes 0-1, CURRVERSION into bytes 2-3, and the payload after them. A
    /// 50-byte payload gives usedSize 54. On failure usedSize is 0.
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
    /// Skips the 4-byte header unchecked and unpacks the remaining size - 4 bytes at the current
    /// version.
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
    /// Rejects a null or empty buffer, or a size larger than the array. On success it returns the
    /// written byte count in usedSize.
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
    /// Writes iResult, stTransInfo, wCount, then wCount items, stopping at the first error. The
    /// count is written before it is checked against 32.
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
        iRet = destBuf.writeInt32(iResult);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = stTransInfo.pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt16(wCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (32 < wCount)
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
        return iRet;
    }
    /// <summary>
    /// usedSize reports the bytes consumed, whether or not unpacking succeeded.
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
    /// Reads in pack's order, overwriting fields as it goes. The count check comes before the item
    /// loop, so indexes stay within 0-31.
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
        iRet = srcBuf.readInt32(ref iResult);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = stTransInfo.unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt16(ref wCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (32 < wCount)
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
        return iRet;
    }
    /// <summary>
    /// Same buffer checks as unpack, then delegates to the load overload below.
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
    /// Reads iResult and stTransInfo, then wCount, then all 32 item slots whatever wCount holds,
    /// without checking the count.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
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
        iRet = srcBuf.readInt32(ref iResult);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = stTransInfo.load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt16(ref wCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        for (int i = 0; i < 32; i++)
        {
        iRet = astArray[i].load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        }
        return iRet;
    }
    /// <summary>
    /// Returns the rendered text, including any partial output produced before an error.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    /// <summary>
    /// Prints iResult, then stTransInfo one indent deeper unless indent is negative, then wCount
    /// and the first wCount non-null items, each under an "[astArray]" label with its index.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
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
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wCount]", "{0:d}", wCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (32 < wCount)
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
        return iRet;
    }
    /// <summary>
    /// Checks the buffer and then delegates. The overload below returns
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO without setting sizeInfo.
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
