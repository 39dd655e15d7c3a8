/*
 * Models a response that carries up to 32 opaque transparent bytes, a result ID, a count and two
 * fixed 200-entry arrays of user records, and serializes it with the TDR library. Encode puts
 * pack's output behind a 4-byte header holding a big-endian length and version, and Decode drops
 * those 4 bytes and passes the rest to unpack. The byte-array overloads of pack, unpack and load
 * wrap the buffer in a TdrWriteBuf or TdrReadBuf and defer to the stream overloads. Those
 * overloads walk the fields in one fixed order and stop at the first non-success code. Every
 * element of both arrays is processed whatever iUserBaseInfoNum holds, so the constructor must
 * fill every slot.
 */
using System;
using System.Xml.Serialization;
using System.Net;
using tsf4g_tdr_csharp;

namespace BestRankSvr
{
public class CRspUserBaseInfoPara : tsf4g_csharp_interface, frame_encode_decode_interface
{
    /// <summary>
    /// Number of meaningful bytes at the front of szTransparent; pack, unpack and visualize reject
    /// any value above MAX_BASE_INFO_TRANS_LEN (32).
    /// </summary>
    public byte bTransparentLen;
    public byte[] szTransparent;
    public Int32 iResultID;
    /// <summary>
    /// Written and read as a plain Int32. No serialization loop uses it as a bound, so all 200
    /// slots of each array travel whatever it holds.
    /// </summary>
    public Int32 iUserBaseInfoNum;
    public TUserBaseInfo[] astUserBaseInfo;
    public TAttachUserBaseInfo[] astAttachUserBaseInfo;
    /// <summary>
    /// Allocates the 32-byte transparent buffer and creates an object in each of the 200 slots of
    /// both arrays, because the pack, unpack and load loops call members on every slot without null
    /// checks.
    /// </summary>
    public CRspUserBaseInfoPara ()
    {
      szTransparent = new byte[(int)BestRankSvrMacros.MAX_BASE_INFO_TRANS_LEN];
      astUserBaseInfo = new TUserBaseInfo[(int)BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM];
      for (int i=0; i<(int)BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM; i++)
      {
        astUserBaseInfo[i] = new TUserBaseInfo();
      }
      astAttachUserBaseInfo = new TAttachUserBaseInfo[(int)BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM];
      for (int i=0; i<(int)BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM; i++)
      {
        astAttachUserBaseInfo[i] = new TAttachUserBaseInfo();
      }

      construct();
    }

    /// <summary>
    /// Both versions are 1, so the cutVer normalization in every method resolves to 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    /// <summary>
    /// Sets nothing and always reports TDR_NO_ERROR; the constructor calls it as its last step.
    /// </summary>
    public TdrError.ErrorType construct()
    {
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

      return iRet;
    }

    /* network encode interface */
    public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
    {
      int tmpUsedSize = 0;
      byte[] tmpBuf = new byte[32764];
      TdrError.ErrorType iRet = pack(ref tmpBuf, 32764, ref tmpUsedSize, 0);
      if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
      {
        // The length counts the 4 header bytes: a 100-byte payload gives usedSize 104, which goes
        // out as the bytes 0x00 0x68.
        usedSize = tmpUsedSize+4; /* the first 2 bytes is length with network byte order */
         
        /* handle the network byte order */
        Int16 netUsedSize = (Int16) usedSize;
        netUsedSize = IPAddress.HostToNetworkOrder(netUsedSize);
        byte[] vBytes = BitConverter.GetBytes(netUsedSize);
        buffer[0] = vBytes[0];
        buffer[1] = vBytes[1];
        // Bytes 2 and 3 carry CURRVERSION, also in network order, so version 1 goes out as 0x00
        // 0x01.
        Int16 netVersion = IPAddress.HostToNetworkOrder((Int16) CURRVERSION);
        byte[] pBytes = BitConverter.GetBytes(netVersion);
        buffer[2] = pBytes[0];
        buffer[3] = pBytes[1];

        /* copy pack data */
        for (int i=4; i<usedSize; i++)
        {
          // Payload byte i-4 lands at index i, directly after the header.
          buffer[i] = tmpBuf[i-4];
        }
      }
      else
      {
        usedSize = 0;
      }
      return iRet;
    }
    /* network decode interface */
    public TdrError.ErrorType Decode(ref byte[] buffer, int size)
    {
      /* drop the length and version */
      byte[] tmpBuf = new byte[size];
      // Skips the length and version fields without reading them and shifts the remaining size-4
      // bytes to the front of tmpBuf for unpack.
      for (int i=4; i<size; i++)
      {
        tmpBuf[i-4] =  buffer[i];
      }

      int usedSize = 0;
      // The byte count that unpack reports is discarded, so only the status reaches the caller.
      TdrError.ErrorType iRet = unpack(ref tmpBuf, size-4, ref usedSize, 0);
      return iRet;
    }
    /// <summary>
    /// Checks the array arguments and packs through a TdrWriteBuf limited to size bytes. Only on
    /// success does it replace buffer with the write buffer's start and report the bytes written;
    /// on failure usedSize keeps its old value.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

      // A cutVer of 0, or any value above CURRVERSION, becomes CURRVERSION, so a request for
      // version 5 packs as version 1. BASEVERSION then guards the lower bound.
      if (cutVer == 0 || CURRVERSION < cutVer)
      {
        cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer)
      {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      // The length byte is written before the bound check, so when bTransparentLen exceeds 32 the
      // error returns with that byte already in destBuf.
      iRet = destBuf.writeUInt8((byte)bTransparentLen);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }

      if (BestRankSvrMacros.MAX_BASE_INFO_TRANS_LEN < bTransparentLen)
      {
        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }

      // Only the first bTransparentLen bytes are written; a length of 0 writes nothing here.
      for (int i=0; i<bTransparentLen; i++)
      {
        iRet = destBuf.writeUInt8((byte)szTransparent[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }

      // The field order here (length, bytes, result, count, user array, attach array) must match
      // unpack and load, which read the fields back in this same sequence.
      iRet = destBuf.writeInt32(iResultID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }
      iRet = destBuf.writeInt32(iUserBaseInfoNum);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }


      // All 200 user entries are packed, followed by all 200 attach entries, so the output does
      // not shrink when iUserBaseInfoNum is small.
      for (int i=0; i<BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM; i++)
      {
        iRet = astUserBaseInfo[i].pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }
      for (int i=0; i<BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM; i++)
      {
        iRet = astAttachUserBaseInfo[i].pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }
      return iRet;
    }
    /// <summary>
    /// Unlike pack, sets usedSize even on failure, giving the number of bytes consumed before the
    /// error.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
      {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

      TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();
      return iRet;
    }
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

      // A length byte above 32 is rejected before any szTransparent index is touched, which keeps
      // the read loop inside the 32-byte array.
      iRet = srcBuf.readUInt8(ref bTransparentLen);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }

      if (BestRankSvrMacros.MAX_BASE_INFO_TRANS_LEN < bTransparentLen)
      {
        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }

      // Slots at or beyond bTransparentLen keep whatever they held before this call.
      for (int i=0; i<bTransparentLen; i++)
      {
        iRet = srcBuf.readUInt8(ref szTransparent[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }

      iRet = srcBuf.readInt32(ref iResultID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }
      iRet = srcBuf.readInt32(ref iUserBaseInfoNum);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }


      // Reads into the existing 200 objects in place. A failure partway through leaves the earlier
      // entries updated and the later ones unchanged.
      for (int i=0; i<BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM; i++)
      {
        iRet = astUserBaseInfo[i].unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }
      for (int i=0; i<BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM; i++)
      {
        iRet = astAttachUserBaseInfo[i].unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }
      return iRet;
    }

    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
      {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

      TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();
      return iRet;
    }
    /// <summary>
    /// Differs from unpack in these ways: it calls disableEndian on srcBuf before reading, it reads
    /// all 32 szTransparent bytes whatever bTransparentLen says, it does not check bTransparentLen
    /// against the limit, and it reads each element with that element's own load.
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

      iRet = srcBuf.readUInt8(ref bTransparentLen);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }

      for (int i=0; i<(int)BestRankSvrMacros.MAX_BASE_INFO_TRANS_LEN; i++)
      {
        iRet = srcBuf.readUInt8(ref szTransparent[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }

      iRet = srcBuf.readInt32(ref iResultID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }
      iRet = srcBuf.readInt32(ref iUserBaseInfoNum);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }


      for (int i=0; i<(int)BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM; i++)
      {
        iRet = astUserBaseInfo[i].load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }
      for (int i=0; i<(int)BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM; i++)
      {
        iRet = astAttachUserBaseInfo[i].load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }
      return iRet;
    }

    /// <summary>
    /// Always assigns the collected text to buffer, so after an error buffer holds the output
    /// produced up to that point.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
      TdrVisualBuf destBuf = new TdrVisualBuf();

      TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

      buffer = destBuf.getVisualBuf();

      return iRet;
    }
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
      iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTransparentLen]", "{0:d}", new object[]{(byte)bTransparentLen});
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }

      if (BestRankSvrMacros.MAX_BASE_INFO_TRANS_LEN < bTransparentLen)
      {
        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }

      // Prints the array header with bTransparentLen as its count, then each byte in decimal, then
      // one separator to end the array.
      iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransparent]", bTransparentLen);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }

      for (int i=0; i<bTransparentLen; i++)
      {
        iRet = destBuf.sprintf("{0:d}", new object[]{(byte)szTransparent[i]});
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }

      iRet = destBuf.sprintf("{0}", new object[]{separator});
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }

      iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResultID]", "{0:d}", new object[]{iResultID});
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }

      iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserBaseInfoNum]", "{0:d}", new object[]{iUserBaseInfoNum});
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }

      for (int i=0; i<BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM; i++)
      {
        // The constructor fills every slot, but the arrays are public, so a slot set to null is
        // skipped instead of printed.
        if (null == astUserBaseInfo[i])
        {
          continue;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astUserBaseInfo]", i, true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }

        // A negative indent is passed to the element unchanged; otherwise each element prints one
        // level deeper than this object.
        if (0 > indent)
        {
          iRet = astUserBaseInfo[i].visualize(ref destBuf, indent, separator);
        }
        else
        {
          iRet = astUserBaseInfo[i].visualize(ref destBuf, indent+1, separator);
        }

        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }
      for (int i=0; i<BestRankSvrMacros.MAX_BASE_INFO_UIN_NUM; i++)
      {
        if (null == astAttachUserBaseInfo[i])
        {
          continue;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAttachUserBaseInfo]", i, true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }

        if (0 > indent)
        {
          iRet = astAttachUserBaseInfo[i].visualize(ref destBuf, indent, separator);
        }
        else
        {
          iRet = astAttachUserBaseInfo[i].visualize(ref destBuf, indent+1, separator);
        }

        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
          return iRet;
        }
      }
      return iRet;
    }

    /// <summary>
    /// Rejects an empty array or a size larger than the array, then defers to the stream overload.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
      if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
      {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
      TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
      return iRet;
    }
    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo, so callers cannot
    /// get a size prefix from this type.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
      return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
