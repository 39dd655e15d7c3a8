/*
 * Serializes a top-ranking response through the tsf4g TDR buffers. It holds short rank and game
 * ids, up to 32 signed bytes counted by chTransplatomLength, the player's own TBestRankInfo, a
 * total count, and up to 1000 TBestRankInfo entries counted by nFoundCount. Encode and Decode add
 * and strip a four-byte big-endian length-and-version header around the packed body. pack, unpack,
 * load and visualize handle nested records by calling the same method on each TBestRankInfo with
 * the same buffer object, so nested bytes sit inline in this message's stream.
 */
using System;
namespace BestRankSvr
{
  public class CRspQueryTopRank : tsf4g_csharp_interface, frame_encode_decode_interface
  {
    /// <summary>
    /// A cutVer of 0 or above CURRVERSION becomes CURRVERSION, and one below BASEVERSION is
    /// rejected. The clamped value is passed down to nested records.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public short nRankID;
    public short nGameID;
    /// <summary>
    /// Number of used bytes in szTransplatomBuffer. Because it is an sbyte it can be negative, and
    /// negatives are rejected when it is used as a count.
    /// </summary>
    public sbyte chTransplatomLength;
    public sbyte[] szTransplatomBuffer;
    public TBestRankInfo stPlayerBestRankInfo;
    /// <summary>
    /// Written and read like any field, but never used as a count. Only nFoundCount bounds
    /// astBestRankInfos.
    /// </summary>
    public short nTotalCount;
    /// <summary>
    /// Number of used entries in astBestRankInfos, accepted only from 0 to 1000.
    /// </summary>
    public short nFoundCount;
    public TBestRankInfo[] astBestRankInfos;
    /// <summary>
    /// All 1000 entries are created up front, so unpack and load fill existing objects and never
    /// allocate.
    /// </summary>
    public CRspQueryTopRank()
    {
      szTransplatomBuffer = new sbyte[32];
      stPlayerBestRankInfo = new TBestRankInfo();
      astBestRankInfos = new TBestRankInfo[1000];
      for (int i=0; i<1000; i++)
      {
        astBestRankInfos[i] = new TBestRankInfo();
      }
      construct();
    }

    /// <summary>
    /// Resets scalars and every nested record through its own construct, returning the first error
    /// it meets. szTransplatomBuffer bytes are not cleared.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      nRankID = 0;
      nGameID = 0;
      chTransplatomLength = 0;
      iRet = stPlayerBestRankInfo.construct();
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return (iRet);
      nTotalCount = 0;
      nFoundCount = 0;
      for (int i=0; i<1000; i++)
      {
        iRet = astBestRankInfos[i].construct();
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return (iRet);
      }
      return iRet;
    }

    /// <summary>
    /// Example: with no transplatom bytes and no entries the body is 2+2+1+2+2 = 9 bytes plus the
    /// packed player record. The header length is that plus 4. The body must fit in the 32764-byte
    /// scratch array, and any pack error leaves usedSize at 0.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
    {
      int coderBufUsedSize = 0;
      byte[] coderBuff = new byte[32764];
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref coderBuff, 32764, ref coderBufUsedSize, 0);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
      {
        usedSize = coderBufUsedSize + 4;
        // The header length includes its own four bytes; it is written high byte first.
        short netLenShort = (short)(usedSize);
        netLenShort = System.Net.IPAddress.HostToNetworkOrder(netLenShort);
        byte[] netLenByte = System.BitConverter.GetBytes(netLenShort);
        buffer[0] = netLenByte[0];
        buffer[1] = netLenByte[1];
        short netVerShort = System.Net.IPAddress.HostToNetworkOrder((short)CURRVERSION);
        byte[] netVerByte = System.BitConverter.GetBytes(netVerShort);
        buffer[2] = netVerByte[0];
        buffer[3] = netVerByte[1];
        for (int i = 4; i < usedSize; i++)
        {
          buffer[i] = coderBuff[i-4];
        }
      }
      else
      {
        usedSize = 0;
      }
      return iRet;
    }

    /// <summary>
    /// The header is not checked; bytes from index 4 on are unpacked with cutVer 0, and the used
    /// size is discarded.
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
    /// buffer and usedSize are updated only when pack succeeds.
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

    /// <summary>
    /// Wire order: nRankID, nGameID, chTransplatomLength, its bytes, player record, nTotalCount,
    /// nFoundCount, entries. unpack reads in the same order.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) cutVer = CURRVERSION;
      if (BASEVERSION > cutVer) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      iRet = destBuf.writeInt16(nRankID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = destBuf.writeInt16(nGameID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = destBuf.writeInt8(chTransplatomLength);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      // The check comes after the count is written, so a rejected count is already in the buffer.
      if(0 > chTransplatomLength) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(32 < chTransplatomLength) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      for (int i = 0; i < chTransplatomLength; i++)
      {
        iRet = destBuf.writeInt8(szTransplatomBuffer[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      // The nested record writes into the same destBuf, right after the transplatom bytes.
      iRet = stPlayerBestRankInfo.pack(ref destBuf, cutVer);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = destBuf.writeInt16(nTotalCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = destBuf.writeInt16(nFoundCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      if(0 > nFoundCount) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(1000 < nFoundCount) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      // Only the first nFoundCount entries are packed. With nFoundCount 3, entries 3 to 999 add
      // nothing to the output.
      for (int i = 0; i < nFoundCount; i++)
      {
        iRet = astBestRankInfos[i].pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      return iRet;
    }

    /// <summary>
    /// usedSize is set even on failure, giving the reader's position at the point it stopped.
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
    /// Fields and nested records are overwritten as they are read, so an error partway leaves a mix
    /// of old and new values.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) cutVer = CURRVERSION;
      if (BASEVERSION > cutVer) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      iRet = srcBuf.readInt16(ref nRankID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nGameID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt8(ref chTransplatomLength);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      // Checked before the byte loop, so indexes stay within the 32-element array.
      if(0 > chTransplatomLength) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(32 < chTransplatomLength) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      for (int i = 0; i < chTransplatomLength; i++)
      {
        iRet = srcBuf.readInt8(ref szTransplatomBuffer[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      iRet = stPlayerBestRankInfo.unpack(ref srcBuf, cutVer);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nTotalCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nFoundCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      // Validated before the entry loop, which keeps i below 1000.
      if(0 > nFoundCount) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(1000 < nFoundCount) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      // Entries at and past nFoundCount keep whatever an earlier unpack or construct left in them.
      for (int i = 0; i < nFoundCount; i++)
      {
        iRet = astBestRankInfos[i].unpack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();
      return iRet;
    }

    /// <summary>
    /// Fixed layout with the reader's endian handling turned off. All 32 transplatom bytes and all
    /// 1000 entries are read through their load methods whatever the counts say, and neither count
    /// is range-checked.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      srcBuf.disableEndian();
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) cutVer = CURRVERSION;
      if (BASEVERSION > cutVer) return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      iRet = srcBuf.readInt16(ref nRankID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nGameID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt8(ref chTransplatomLength);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      for (int i = 0; i < 32; i++)
      {
        iRet = srcBuf.readInt8(ref szTransplatomBuffer[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      iRet = stPlayerBestRankInfo.load(ref srcBuf, cutVer);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nTotalCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = srcBuf.readInt16(ref nFoundCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      // Each nested load gets the same reader, so the entries are read one after another.
      for (int i = 0; i < 1000; i++)
      {
        iRet = astBestRankInfos[i].load(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      return iRet;
    }

    /// <summary>
    /// The text is assigned to buffer even if visualize returns an error part way.
    /// </summary>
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
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankID]", "{0:d}", nRankID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      // Unlike the other scalars, this count and its bytes are shown as two-digit hex.
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", chTransplatomLength);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      if(0 > chTransplatomLength) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(32 < chTransplatomLength) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", chTransplatomLength);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      for (int i = 0; i < chTransplatomLength; i++)
      {
        iRet = destBuf.sprintf("0x{0:x2}", szTransplatomBuffer[i]);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      iRet = destBuf.sprintf("{0}", separator);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      // Prints the label line for the nested record. Its fields follow one level deeper, except
      // that a negative indent is passed through unchanged.
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerBestRankInfo]", true);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      if(0 > indent)
        iRet = stPlayerBestRankInfo.visualize(ref destBuf, indent, separator);
      else
        iRet = stPlayerBestRankInfo.visualize(ref destBuf, indent + 1, separator);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalCount]", "{0:d}", nTotalCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFoundCount]", "{0:d}", nFoundCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      if(0 > nFoundCount) {return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
      if(1000 < nFoundCount) 
      {   
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
      }
      for (int i = 0; i < nFoundCount; i++)
      {
      // Null entries are skipped without output; the constructor fills every slot, so this matters
      // only if a slot is set to null later.
      if (null == astBestRankInfos[i]) continue;
        // The label carries the index i, so each entry can be told apart.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBestRankInfos]", i, true);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
        if(0 > indent)
          iRet = astBestRankInfos[i].visualize(ref destBuf, indent, separator);
        else
          iRet = astBestRankInfos[i].visualize(ref destBuf, indent + 1, separator);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
      }
      return iRet;
    }
    /// <summary>
    /// Wraps the bytes in a reader and delegates. The delegate returns
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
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
