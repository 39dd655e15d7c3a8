/*
 * Serializes a message holding a rank id, a game id, up to two integer keys, a user number, a best
 * score and up to 512 extra bytes, through the tsf4g TDR read/write buffers. Encode packs the
 * fields into a scratch array and puts a four-byte big-endian header of total length and version
 * in front; Decode drops those four bytes and unpacks the rest. pack and unpack use a
 * variable-length layout in which nKeyNum and nExtLen decide how many array elements follow. load
 * reads a fixed layout with the full arrays and the reader's endian handling turned off. visualize
 * renders the fields as text.
 */
using System;
namespace BestRankSvr
{
  public class CNotifyBestScoreByKey : tsf4g_csharp_interface, frame_encode_decode_interface
  {
    /// <summary>
    /// pack, unpack and load replace a cutVer of 0, or one above CURRVERSION, with CURRVERSION and
    /// reject one below BASEVERSION. Both are 1, so every accepted cutVer ends up as 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// construct sets this to -1, as it does nGameID, while the counts and values become 0.
    /// </summary>
    public int iRankID;
    public short nGameID;
    /// <summary>
    /// Number of entries of Keys that are in use. pack, unpack and visualize accept only 0 to 2.
    /// </summary>
    public short nKeyNum;
    /// <summary>
    /// The constructor allocates this at its maximum length of 2, so unpack fills it in place
    /// without reallocating.
    /// </summary>
    public int[] Keys;
    public uint dwUin;
    public int iBestScore;
    /// <summary>
    /// Number of bytes of szExtInfo that are in use, checked to lie within 0 to 512 wherever it is
    /// used as a count.
    /// </summary>
    public short nExtLen;
    public byte[] szExtInfo;
    /// <summary>
    /// Arrays are created once at full size, then construct resets the scalar fields.
    /// </summary>
    public CNotifyBestScoreByKey()
    {
      Keys = new int[2];
      szExtInfo = new byte[512];
      construct();
    }

    /// <summary>
    /// Resets only the scalar fields; the contents of Keys and szExtInfo are left as they are.
    /// Returns TDR_NO_ERROR in every case.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      iRankID = -1;
      nGameID = -1;
      nKeyNum = 0;
      dwUin = 0;
      iBestScore = 0;
      nExtLen = 0;
      return iRet;
    }

    /// <summary>
    /// Example: with two keys and no extra bytes the body is 4+2+2+8+4+4+2 = 26 bytes, so usedSize
    /// is 30 and the header bytes are 0x00 0x1E 0x00 0x01. The caller's buffer must have at least
    /// usedSize bytes, or the copy throws IndexOutOfRangeException.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
    {
      int coderBufUsedSize = 0;
      byte[] coderBuff = new byte[32764];
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref coderBuff, 32764, ref coderBufUsedSize, 0);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
      {
        // The length written in the header counts the four header bytes as well as the body.
        usedSize = coderBufUsedSize + 4;
        short netLenShort = (short)(usedSize);
        // The swap produces big-endian order, so after GetBytes the high byte sits at index 0.
        netLenShort = System.Net.IPAddress.HostToNetworkOrder(netLenShort);
        byte[] netLenByte = System.BitConverter.GetBytes(netLenShort);
        buffer[0] = netLenByte[0];
        buffer[1] = netLenByte[1];
        short netVerShort = System.Net.IPAddress.HostToNetworkOrder((short)CURRVERSION);
        byte[] netVerByte = System.BitConverter.GetBytes(netVerShort);
        buffer[2] = netVerByte[0];
        buffer[3] = netVerByte[1];
        // The packed body is shifted to start after the header.
        for (int i = 4; i < usedSize; i++)
        {
          buffer[i] = coderBuff[i-4];
        }
      }
      else
      {
        // On failure buffer is not written and the reported size is 0.
        usedSize = 0;
      }
      return iRet;
    }

    /// <summary>
    /// Expects the four header bytes at the start and size to include them; the header bytes are
    /// not checked. The body is moved to index 0 and unpacked with cutVer 0, which means the
    /// current version, and the used size is discarded.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
    {
      byte[] coderBuff = new byte[size];
      for (int i = 4; i < size; i++)
      {
        coderBuff[i-4] = buffer[i];
      }
      int codeBufUsedSize = 0;
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref coderBuff, size - 4, ref codeBufUsedSize, 0);
      return iRet;
    }

    /// <summary>
    /// On success buffer is replaced by the writer's start pointer and usedSize gets the written
    /// byte count; on any error usedSize is left unchanged.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
      { buffer = destBuf.getBeginPtr(); usedSize = destBuf.getUsedSize();}
      return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) cutVer = CURRVERSION;
      if (BASEVERSION > cutVer) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      // Wire order: iRankID, nGameID, nKeyNum, keys, dwUin, iBestScore, nExtLen, extra bytes.
      // unpack must read in exactly this order.
      iRet = destBuf.writeInt32(iRankID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = destBuf.writeInt16(nGameID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = destBuf.writeInt16(nKeyNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      // The count is validated only after it has been written, so an out-of-range count such as 3
      // returns TDR_ERR_REFER_SURPASS_COUNT with the count bytes already in the buffer.
      if(0 > nKeyNum) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(2 < nKeyNum) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      // Only the first nKeyNum keys go out. With nKeyNum 1 the loop writes four bytes and Keys[1]
      // is omitted.
      for (int i = 0; i < nKeyNum; i++)
      {
        iRet = destBuf.writeInt32(Keys[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      iRet = destBuf.writeUInt32(dwUin);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = destBuf.writeInt32(iBestScore);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = destBuf.writeInt16(nExtLen);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      if(0 > nExtLen) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(512 < nExtLen) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      // Writes exactly nExtLen bytes, one byte per call.
      for (int i = 0; i < nExtLen; i++)
      {
        iRet = destBuf.writeUInt8(szExtInfo[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      return iRet;
    }

    /// <summary>
    /// usedSize is set even when unpacking fails, and shows how far reading got.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();
      return iRet;
    }

    /// <summary>
    /// Reads straight into the fields, so a failure partway leaves earlier fields overwritten.
    /// Array entries past the count keep their old values.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) cutVer = CURRVERSION;
      if (BASEVERSION > cutVer) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      iRet = srcBuf.readInt32(ref iRankID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nGameID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nKeyNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      // Both counts are checked before their arrays are filled, which keeps the indexes within the
      // 2- and 512-element arrays.
      if(0 > nKeyNum) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(2 < nKeyNum) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      for (int i = 0; i < nKeyNum; i++)
      {
        iRet = srcBuf.readInt32(ref Keys[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      iRet = srcBuf.readUInt32(ref dwUin);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt32(ref iBestScore);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nExtLen);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      if(0 > nExtLen) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(512 < nExtLen) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      for (int i = 0; i < nExtLen; i++)
      {
        iRet = srcBuf.readUInt8(ref szExtInfo[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      return iRet;
    }

    /// <summary>
    /// Same wrapper as the buffer form of unpack, but it runs the fixed-layout load.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();
      return iRet;
    }

    /// <summary>
    /// Fixed layout: 4+2+2+8+4+4+2+512 = 538 bytes. Both keys and all 512 bytes are read whatever
    /// nKeyNum and nExtLen hold, and neither count is range-checked here.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      srcBuf.disableEndian();
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) cutVer = CURRVERSION;
      if (BASEVERSION > cutVer) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      iRet = srcBuf.readInt32(ref iRankID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nGameID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nKeyNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      for (int i = 0; i < 2; i++)
      {
        iRet = srcBuf.readInt32(ref Keys[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      iRet = srcBuf.readUInt32(ref dwUin);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt32(ref iBestScore);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nExtLen);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      for (int i = 0; i < 512; i++)
      {
        iRet = srcBuf.readUInt8(ref szExtInfo[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      return iRet;
    }

    /// <summary>
    /// The text is stored in buffer even when visualize stops on an error, so it may be partial.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
      tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
      buffer = destBuf.getVisualBuf();
      return iRet;
    }

    /// <summary>
    /// Each scalar is printed with its bracketed label. Each array is printed as a printArray
    /// header, then its used elements, then one separator. The count checks match those in pack.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", iRankID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nKeyNum]", "{0:d}", nKeyNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      if(0 > nKeyNum) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(2 < nKeyNum) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[Keys]", nKeyNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      for (int i = 0; i < nKeyNum; i++)
      {
        iRet = destBuf.sprintf("{0:d}", Keys[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      iRet = destBuf.sprintf("{0}", separator);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBestScore]", "{0:d}", iBestScore);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nExtLen]", "{0:d}", nExtLen);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      if(0 > nExtLen) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(512 < nExtLen) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szExtInfo]", nExtLen);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      for (int i = 0; i < nExtLen; i++)
      {
        iRet = destBuf.sprintf("{0:d}", szExtInfo[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      iRet = destBuf.sprintf("{0}", separator);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      return iRet;
    }
    /// <summary>
    /// Wraps the bytes in a reader and delegates. The delegate returns
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is never changed.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
      if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
      return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
      return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
  }
}
