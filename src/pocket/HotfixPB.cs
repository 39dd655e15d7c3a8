/*
 * Three message types that are turned into bytes and back through the tsf4g_tdr_csharp buffers
 * TdrWriteBuf and TdrReadBuf. Each one offers the same set of methods: pack, unpack, load,
 * visualize and getSizeInfo. The byte[] overloads check the buffer and size, wrap them in a buffer
 * object and pass it to the overload that takes that object. That overload handles the fields in
 * the order they are declared and returns at the first result that is not TDR_NO_ERROR. pack and
 * unpack handle only the counted front part of each array, while load reads every array slot after
 * calling disableEndian on the read buffer. cutVer is changed to CURRVERSION when it is 0 or
 * larger, so with both version constants at 1 every accepted call runs at version 1.
 */
namespace Pocket
{
  /// <summary>
  /// Carries a uint, two counted arrays of CXZPara and two flag bytes. The counts live in their own
  /// fields and are kept apart from the fixed array capacities of 10 and 6.
  /// </summary>
  public class CHPPlayerXiaZhuNotify : tsf4g_csharp_interface
  {
    /// <summary>
    /// Comes first in every layout as a 32-bit unsigned value and is printed in decimal by
    /// visualize.
    /// </summary>
    public uint dwUin;
    /// <summary>
    /// Number of leading astXZDataArray entries that pack, unpack and visualize handle. Those
    /// methods accept it only from 0 to 10 and return an error outside that range, while load reads
    /// it without checking it.
    /// </summary>
    public short nXZCount;
    /// <summary>
    /// Its capacity of 10 is fixed by the constructor. pack writes only nXZCount entries, but load
    /// always reads all 10 slots.
    /// </summary>
    public CXZPara[] astXZDataArray;
    public short nAllXZCount;
    /// <summary>
    /// Capacity is 6, tied to nAllXZCount in the same way that astXZDataArray is tied to nXZCount.
    /// </summary>
    public CXZPara[] astAllXZArray;
    /// <summary>
    /// Written after both arrays as one unsigned byte, with bIsAutoXZ after it. visualize prints
    /// both as two hex digits.
    /// </summary>
    public byte bIsThisTimeAutoXZ;
    public byte bIsAutoXZ;

    /// <summary>
    /// Fills every slot with a new CXZPara so that pack, unpack and load can call methods on any
    /// index. A null slot would throw in those methods, while visualize skips null slots.
    /// </summary>
    public CHPPlayerXiaZhuNotify()
    {
      astXZDataArray = new CXZPara[10];
      for (int i0 = 0; i0 < 10; i0++)
      {
          astXZDataArray[i0] = new CXZPara();
      }
      astAllXZArray = new CXZPara[6];
      for (int i1 = 0; i1 < 6; i1++)
      {
          astAllXZArray[i1] = new CXZPara();
      }
    }

    /// <summary>
    /// Bounds for cutVer. Values of 0 or above CURRVERSION are raised or lowered to CURRVERSION,
    /// and anything below BASEVERSION is rejected.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Does no work and returns TDR_NO_ERROR, so the fields keep their defaults and the arrays set
    /// up by the constructor.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      return ret;
    }

    /// <summary>
    /// Rejects a null or empty buffer, or a size larger than the buffer; for example, a 4-byte
    /// array with size 8 gives TDR_ERR_INVALID_BUFFER_PARAMETER. Only on success does it reassign
    /// buffer from getBeginPtr and set usedSize, so after a failure usedSize keeps the caller's
    /// value.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
      {
          buffer = destBuf.getBeginPtr();
          usedSize = destBuf.getUsedSize();
      }

      return iRet;
    }

    /// <summary>
    /// Layout: dwUin as 4 bytes, nXZCount as 2 bytes, then that many entries, nAllXZCount as 2
    /// bytes, then that many entries, then the two flag bytes. With both counts at 0 the message
    /// takes 4+2+2+1+1 = 10 bytes.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      // For example, a cutVer of 0 or 5 becomes 1, and that value is also passed on to each
      // CXZPara.pack.
      if (0 == cutVer || cutVer > CURRVERSION)
      {
          cutVer = CURRVERSION;
      }
      if (cutVer < BASEVERSION)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      ret = destBuf.writeUInt32(dwUin);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      // The count is written before its range check, so when the check fails the count bytes are
      // already in destBuf. The byte[] overload then leaves buffer and usedSize unassigned.
      ret = destBuf.writeInt16(nXZCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      if (0 > nXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }
      // A count of 11 gives TDR_ERR_REFER_SURPASS_COUNT and a count of -1 gives
      // TDR_ERR_MINUS_REFER_VALUE. Both checks run before any array entry is written.
      if (10 < nXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }
      // Only indexes below the count are written. With nXZCount at 3, entries 0 to 2 are packed
      // and slots 3 to 9 are left out of the bytes.
      for (int i0 = 0; i0 < nXZCount; i0++)
      {
          ret = astXZDataArray[i0].pack(ref destBuf,cutVer);
          if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
          {
              return ret;
          }
      }

      // The second counted section follows the same steps, but its upper bound is 6 to match the
      // capacity of astAllXZArray.
      ret = destBuf.writeInt16(nAllXZCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      if (0 > nAllXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }
      if (6 < nAllXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }
      for (int i1 = 0; i1 < nAllXZCount; i1++)
      {
          ret = astAllXZArray[i1].pack(ref destBuf,cutVer);
          if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
          {
              return ret;
          }
      }

      ret = destBuf.writeUInt8(bIsThisTimeAutoXZ);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      ret = destBuf.writeUInt8(bIsAutoXZ);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      return ret;
    }

    /// <summary>
    /// Unlike pack, it sets usedSize even when unpack fails, so after an error the caller can see
    /// how many bytes were read before it.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();

      return iRet;
    }

    /// <summary>
    /// Reads the fields in the same order pack writes them. If it fails partway, the fields read so
    /// far hold the new values and the later ones keep the values they had before.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || cutVer > CURRVERSION)
      {
          cutVer = CURRVERSION;
      }
      if (cutVer < BASEVERSION)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      ret = srcBuf.readUInt32(ref dwUin);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      ret = srcBuf.readInt16(ref nXZCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      // nXZCount is stored before it is checked, so after this error the field holds the
      // out-of-range value that was read.
      if (0 > nXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }
      if (10 < nXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }
      // Slots from nXZCount onward are not touched and keep their previous contents. A reused
      // object can therefore still hold entries from an earlier message past the new count.
      for (int i0 = 0; i0 < nXZCount; i0++)
      {
          ret = astXZDataArray[i0].unpack(ref srcBuf,cutVer);
          if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
          {
              return ret;
          }
      }

      ret = srcBuf.readInt16(ref nAllXZCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      if (0 > nAllXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }
      // The same check as for nXZCount, with an upper bound of 6 to match the capacity of
      // astAllXZArray.
      if (6 < nAllXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }
      for (int i1 = 0; i1 < nAllXZCount; i1++)
      {
          ret = astAllXZArray[i1].unpack(ref srcBuf,cutVer);
          if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
          {
              return ret;
          }
      }

      ret = srcBuf.readUInt8(ref bIsThisTimeAutoXZ);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      ret = srcBuf.readUInt8(ref bIsAutoXZ);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      return ret;
    }

    /// <summary>
    /// Same buffer check and usedSize handling as the unpack byte[] overload, but it calls load.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();

      return iRet;
    }

    /// <summary>
    /// Calls disableEndian on srcBuf before reading anything. It reads a fixed layout in which each
    /// array takes its full capacity, whatever the count field says, and it does not check the
    /// counts against any range.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      srcBuf.disableEndian();
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || cutVer > CURRVERSION)
      {
          cutVer = CURRVERSION;
      }
      if (cutVer < BASEVERSION)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      ret = srcBuf.readUInt32(ref dwUin);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      ret = srcBuf.readInt16(ref nXZCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      // For example, with nXZCount at 2 this still loads all 10 entries. The bytes must therefore
      // hold 10 entries here, not nXZCount entries as unpack expects.
      for (int i0 = 0; i0 < (int)(10); i0++)
      {
          ret = astXZDataArray[i0].load(ref srcBuf,cutVer);
          if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
          {
              return ret;
          }
      }

      ret = srcBuf.readInt16(ref nAllXZCount);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      // Likewise reads all 6 astAllXZArray slots whatever value nAllXZCount has.
      for (int i1 = 0; i1 < (int)(6); i1++)
      {
          ret = astAllXZArray[i1].load(ref srcBuf,cutVer);
          if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
          {
              return ret;
          }
      }

      ret = srcBuf.readUInt8(ref bIsThisTimeAutoXZ);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      ret = srcBuf.readUInt8(ref bIsAutoXZ);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      return ret;
    }


    /// <summary>
    /// Renders into a new TdrVisualBuf and assigns its text to buffer even when an error is
    /// returned, so a failure leaves the text printed up to that point.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string  buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf visualbuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualbuf, indent, separator);
        buffer = visualbuf.getVisualBuf();
        return ret;
    }

    /// <summary>
    /// Prints each field in layout order. Each count is printed before its range check, so a count
    /// outside the range appears in the text and then ends the call with the matching error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[dwUin]", "{0:d}", dwUin); 
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nXZCount]", "{0:d}", nXZCount); 
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      if (0 > nXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }
      if (10 < nXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }
      for (int i0 = 0; i0 < nXZCount; i0++)
      {
        // Null slots are skipped with no line of output, so the printed indexes can have gaps.
        if (astXZDataArray[i0] == null)
        {
            continue;
        }
        // Prints the field name with index i0 before the nested entry's own fields.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astXZDataArray]", i0, true);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // A negative indent is passed on unchanged; otherwise entries go one level deeper. For
        // example, indent 2 prints entries at 3, while -1 stays -1.
        if (0 > indent)
        {
            ret = astXZDataArray[i0].visualize(ref destBuf, indent, separator);
        }
        else
            ret = astXZDataArray[i0].visualize(ref destBuf, indent + 1, separator);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
          return ret;
        }
      }

      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nAllXZCount]", "{0:d}", nAllXZCount); 
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      if (0 > nAllXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }
      if (6 < nAllXZCount)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }
      for (int i1 = 0; i1 < nAllXZCount; i1++)
      {
        if (astAllXZArray[i1] == null)
        {
            continue;
        }
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAllXZArray]", i1, true);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        if (0 > indent)
        {
            ret = astAllXZArray[i1].visualize(ref destBuf, indent, separator);
        }
        else
            ret = astAllXZArray[i1].visualize(ref destBuf, indent + 1, separator);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
          return ret;
        }
      }

      // Prints as two lowercase hex digits; for example, a value of 10 shows as 0x0a.
      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator, "[bIsThisTimeAutoXZ]", "0x{0:x2}", bIsThisTimeAutoXZ); 
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator, "[bIsAutoXZ]", "0x{0:x2}", bIsAutoXZ); 
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      return ret;
    } // visualize

    /// <summary>
    /// Checks the buffer and size like the other overloads, apart from the null test, and then
    /// delegates. The result is always TDR_ERR_HAVE_NOT_SET_SIZEINFO and sizeInfo is never
    /// assigned.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
        return iRet;
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
  }
  /// <summary>
  /// Holds a single byte, bIsAutoXZ, so each format is exactly one byte and the methods follow the
  /// same pattern as CHPPlayerXiaZhuNotify.
  /// </summary>
  public class CHPXiaZhuEndNotify : tsf4g_csharp_interface
  {
    public byte bIsAutoXZ;

    public CHPXiaZhuEndNotify()
    {
    }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      return ret;
    }

    /// <summary>
    /// Same buffer check as the other pack overloads; usedSize becomes 1 after a successful pack.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
      {
          buffer = destBuf.getBeginPtr();
          usedSize = destBuf.getUsedSize();
      }

      return iRet;
    }

    /// <summary>
    /// The cutVer handling only checks the version, since the single byte is written the same way
    /// at any accepted version.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || cutVer > CURRVERSION)
      {
          cutVer = CURRVERSION;
      }
      if (cutVer < BASEVERSION)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      ret = destBuf.writeUInt8(bIsAutoXZ);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();

      return iRet;
    }

    /// <summary>
    /// Reads the one byte. With no counts or arrays, the only result other than TDR_NO_ERROR is one
    /// returned by the buffer.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || cutVer > CURRVERSION)
      {
          cutVer = CURRVERSION;
      }
      if (cutVer < BASEVERSION)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      ret = srcBuf.readUInt8(ref bIsAutoXZ);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();

      return iRet;
    }

    /// <summary>
    /// Same as unpack except that disableEndian is called first, which makes no difference to the
    /// value of a single byte.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      srcBuf.disableEndian();
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || cutVer > CURRVERSION)
      {
          cutVer = CURRVERSION;
      }
      if (cutVer < BASEVERSION)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      ret = srcBuf.readUInt8(ref bIsAutoXZ);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      return ret;
    }


    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string  buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf visualbuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualbuf, indent, separator);
        buffer = visualbuf.getVisualBuf();
        return ret;
    }

    /// <summary>
    /// Prints bIsAutoXZ as two hex digits, for example 1 as 0x01.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator, "[bIsAutoXZ]", "0x{0:x2}", bIsAutoXZ); 
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      return ret;
    } // visualize

    /// <summary>
    /// Always ends with TDR_ERR_HAVE_NOT_SET_SIZEINFO once the buffer passes the check, and leaves
    /// sizeInfo unassigned.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
  }
  /// <summary>
  /// Holds a 32-bit dwUin followed by the byte bOutType, so pack and unpack use 5 bytes. It has no
  /// arrays or counts to check.
  /// </summary>
  public class CHPPlayerOutNotify : tsf4g_csharp_interface
  {
    public uint dwUin;
    public byte bOutType;

    public CHPPlayerOutNotify()
    {
    }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      return ret;
    }

    /// <summary>
    /// On success usedSize becomes 5, one 4-byte field plus one byte.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
      {
          buffer = destBuf.getBeginPtr();
          usedSize = destBuf.getUsedSize();
      }

      return iRet;
    }

    /// <summary>
    /// dwUin is written before bOutType, and unpack and load must read them in that same order.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || cutVer > CURRVERSION)
      {
          cutVer = CURRVERSION;
      }
      if (cutVer < BASEVERSION)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      ret = destBuf.writeUInt32(dwUin);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      ret = destBuf.writeUInt8(bOutType);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      return ret;
    }

    /// <summary>
    /// Sets usedSize whatever the result, so if reading stops after dwUin it reports 4.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();

      return iRet;
    }

    /// <summary>
    /// If reading bOutType fails, dwUin already holds the newly read value.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || cutVer > CURRVERSION)
      {
          cutVer = CURRVERSION;
      }
      if (cutVer < BASEVERSION)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      ret = srcBuf.readUInt32(ref dwUin);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      ret = srcBuf.readUInt8(ref bOutType);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
      usedSize = srcBuf.getUsedSize();

      return iRet;
    }

    /// <summary>
    /// Reads the same two fields as unpack. With no arrays, the only difference is the
    /// disableEndian call before reading.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      srcBuf.disableEndian();
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || cutVer > CURRVERSION)
      {
          cutVer = CURRVERSION;
      }
      if (cutVer < BASEVERSION)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      ret = srcBuf.readUInt32(ref dwUin);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      ret = srcBuf.readUInt8(ref bOutType);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      return ret;
    }


    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string  buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf visualbuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualbuf, indent, separator);
        buffer = visualbuf.getVisualBuf();
        return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[dwUin]", "{0:d}", dwUin); 
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      // Prints as hex, for example 2 as 0x02, while dwUin above is printed in decimal.
      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator, "[bOutType]", "0x{0:x2}", bOutType); 
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      return ret;
    } // visualize

    /// <summary>
    /// Checks the buffer and size, then delegates to the overload below, which returns
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO without assigning sizeInfo.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (0 ==buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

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
