/*
 * Holds a player-leave message made of dwUin, a reason byte, a desk player count and up to eight
 * desk uint values, and converts it to and from a TDR byte stream. The byte-array overloads check
 * and wrap the buffer, then hand it to the buffer overloads, which handle the fields in a fixed
 * order and return the first error. pack and unpack handle only the first bDeskPlayerNum ids,
 * while load reads all eight. visualize prints the scalars and then the counted ids on a single
 * array line.
 */
using tsf4g_tdr_csharp;
namespace Pocket {
public class CHPPlayerLeave : tsf4g_csharp_interface
{
    public uint dwUin;
    public byte bReason;
    /// <summary>
    /// Number of leading DeskUinArray entries that are written, read and printed. Because it is a
    /// byte it can never be negative, so only the upper bound of 8 is checked.
    /// </summary>
    public byte bDeskPlayerNum;
    public uint[] DeskUinArray;

    public CHPPlayerLeave ()
    {
        // Capacity is fixed at 8. Entries start at 0, and entries past the count keep whatever
        // value was last stored in them.
        DeskUinArray = new uint[(int)(8)];
    }
    public static readonly uint BASEVERSION =  1;
    public static readonly uint CURRVERSION =  1;
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }

    /// <summary>
    /// Same buffer checks as the other wrappers. buffer and usedSize are updated only when packing
    /// succeeds.
    /// </summary>
    public TdrError.ErrorType pack(ref byte []buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf (ref buffer, size);
        TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

        if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

    return iRet;
    }

    /// <summary>
    /// Layout is a 4-byte dwUin, a 1-byte bReason, a 1-byte bDeskPlayerNum, then 4 bytes per
    /// counted id. Example: a count of 3 gives 4 + 1 + 1 + 3 × 4 = 18 bytes.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || cutVer > CURRVERSION) {
            cutVer = CURRVERSION;
        }

        if (cutVer < BASEVERSION) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = destBuf.writeUInt32(dwUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = destBuf.writeUInt8(bReason);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = destBuf.writeUInt8(bDeskPlayerNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
			
          // The count byte is already in the stream when this check fails, so a count of 9 returns
          // an error after 6 bytes have been written.
          if ((int)(8) < bDeskPlayerNum) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < bDeskPlayerNum; ++i) {
				iRet = destBuf.writeUInt32(DeskUinArray[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
			}
        return iRet;
    }

    /// <summary>
    /// usedSize is set from the read buffer whether or not unpacking succeeded.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte []buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);

        TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Reads the same layout as pack into this object's fields. Ids past the count are left
    /// untouched.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || cutVer > CURRVERSION) {
            cutVer = CURRVERSION;
        }

        if (cutVer < BASEVERSION) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt32(ref dwUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bReason);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bDeskPlayerNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
			
          // A count above 8 from the stream is refused before any id is read, which keeps the loop
          // inside DeskUinArray.
          if ((int)(8) < bDeskPlayerNum) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < bDeskPlayerNum; ++i) {
				iRet = srcBuf.readUInt32(ref DeskUinArray[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
			}
        return iRet;
    }

    public TdrError.ErrorType load(ref byte []buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);

        TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Calls disableEndian, then reads all 8 ids whatever bDeskPlayerNum says, so the input must
    /// hold at least 4 + 1 + 1 + 8 × 4 = 38 bytes.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || cutVer > CURRVERSION) {
            cutVer = CURRVERSION;
        }

        if (cutVer < BASEVERSION) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt32(ref dwUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bReason);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bDeskPlayerNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
			
            for (int i = 0; i < (int)(8); ++i) {
		            iRet = srcBuf.readUInt32(ref DeskUinArray[i]);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
		        }
        return iRet;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf ();
        TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    /// <summary>
    /// dwUin is printed in decimal and the two bytes as two-digit hex; for example, a count of 10
    /// shows as 0x0a.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bReason]", "0x{0:x2}", bReason);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bDeskPlayerNum]", "0x{0:x2}", bDeskPlayerNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
            if ((int)(8) < bDeskPlayerNum) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // After printArray's output, the counted ids are appended in decimal, each preceded by
            // a space, and the separator is written after the last one.
            iRet = TdrBufUtil.printArray (ref destBuf, indent, separator, "[DeskUinArray]", bDeskPlayerNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            for (int i = 0; i < bDeskPlayerNum; ++i) {
                iRet = destBuf.sprintf (" {0:d}",DeskUinArray[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
			}

            iRet = destBuf.sprintf ("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
               return iRet;
            }

        return iRet;
    }

    /// <summary>
    /// The result comes entirely from the overload below; this wrapper only checks the size and
    /// wraps the array.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte []buffer, int size, ref uint sizeInfo)
    {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);
        TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);

        return iRet;
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

}
} // namespace Pocket
