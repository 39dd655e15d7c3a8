/*
 * Defines a mail summary record and converts it to and from byte buffers in two layouts, and to
 * indented text. pack and unpack use a compact layout in which the title travels as a 4-byte
 * length followed by only its used bytes and a zero terminator. load instead reads a fixed layout
 * in which the title always fills 48 bytes. Each byte-array overload validates the buffer, wraps
 * it in a TDR read or write buffer and delegates to the buffer overload. The buffer overload
 * writes or reads the fields in declaration order, delegating the nested accessory to
 * MailAccessoryInfo with the same version. Any step that fails returns its error at once.
 */
using System;

namespace Pocket
{

/// <summary>
/// Field order here is the wire order, so pack, unpack and load must all visit fields in this same
/// sequence; reordering one of them breaks round-tripping.
/// </summary>
public class DBMailBrief : tsf4g_csharp_interface
{
    public Int32	iMailID; 	/* 邮件ID */
    public UInt64	ullSenderUin; 	/* 邮件的发送者 */
    /// <summary>
    /// Holds a zero-terminated title in a fixed 48-byte array; pack accepts at most 47 title bytes
    /// so the terminator still fits, and unpack rejects any length over 48.
    /// </summary>
    public byte[]	szMailTitle = new byte[48]; 	/* 邮件标题 */
    public UInt64	ullTimestamp; 	/* 事件戳 */
    public byte	bReadFlag; 	/* 邮件是否已读 */
    public byte	bHasAccessory; 	/* 邮件是否有附件 */
    /// <summary>
    /// Allocated up front so construct, pack, unpack and load can call into it without null checks.
    /// </summary>
    public MailAccessoryInfo	stFirstAccessory = new MailAccessoryInfo(); 	/* 第一个附件 */
    public UInt64	ullEndTime; 	/* 邮件结束时间 */

    /// <summary>
    /// Both are 1, so the version clamp in every method turns any cutVer into 1; for example,
    /// cutVer 0 or 7 both become 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    /// <summary>
    /// Resets fields to their defaults: the ID becomes 1, the numbers and flags become 0, and the
    /// accessory is reset through its own construct. The title bytes are left as they are. If the
    /// accessory fails, that error is returned before ullEndTime is cleared.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        iMailID = (int)1;
        ullSenderUin = 0;
        ullTimestamp = 0;
        bReadFlag = 0;
        bHasAccessory = 0;
        {
             iRet = stFirstAccessory.construct();
             if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
             {
                 return iRet;
             }
        }
        ullEndTime = 0;

        return iRet;
    }


    /// <summary>
    /// Rejects a null or empty array, or a size larger than the array. Only on success are buffer
    /// and usedSize replaced with the write buffer's start and byte count, so on error the caller's
    /// values are untouched.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }


    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0 means the current version, and anything newer than this type knows is
        // capped to it; the clamped value is also passed down to the accessory.
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = destBuf.writeInt32(this.iMailID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = destBuf.writeUInt64(this.ullSenderUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }
        // Remembers where the 4-byte title length goes and reserves that slot now, because the
        // length is known only after the string and terminator are written; it is back-filled at
        // szMailTitleUsedLen below.
        int szMailTitleUsedLen = destBuf.getUsedSize();
        iRet = destBuf.reserve(4);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        int szMailTitleCountLen = destBuf.getUsedSize();;
        int szMailTitleCount = 0;
        szMailTitleCount = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(this.szMailTitle);
        // cstrlen counts bytes up to the first zero; a count of 48 or more leaves no room for the
        // terminator in the 48-byte field, so packing stops here.
        if (szMailTitleCount >= 48)
        {
             return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        iRet = destBuf.writeCString(this.szMailTitle, szMailTitleCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }
        // 写结尾为0的一个字节
        iRet = destBuf.writeUInt8((byte)0);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        // The stored length covers the string plus its terminator, measured from just after the
        // reserved slot. For example, the title "Hi" writes 2 bytes and a zero, so 3 is written
        // into the slot, and the record's title section takes 4 + 3 = 7 bytes.
        int szMailTitleActualCount = destBuf.getUsedSize() - szMailTitleCountLen;
        iRet = destBuf.writeUInt32((UInt32)szMailTitleActualCount, szMailTitleUsedLen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = destBuf.writeUInt64(this.ullTimestamp);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = destBuf.writeUInt8(this.bReadFlag);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = destBuf.writeUInt8(this.bHasAccessory);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        // Written inline in the middle of this record, so its size shifts the offsets of
        // ullEndTime.
        iRet = this.stFirstAccessory.pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = destBuf.writeUInt64(this.ullEndTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// Same buffer checks as pack. usedSize is set from the read buffer whether or not unpacking
    /// succeeded.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return iRet;
    }


    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref this.iMailID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = srcBuf.readUInt64(ref this.ullSenderUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        UInt32 szMailTitleActualCount = 0;
        iRet = srcBuf.readUInt32(ref szMailTitleActualCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }
        // The declared title length must fit in the unread bytes, so a corrupt length cannot run
        // past the end of the input.
        if (szMailTitleActualCount > srcBuf.getLeftSize())
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }

        // The length must be between 1 and 48. Zero is refused because even an empty title carries
        // its terminator byte.
        if (szMailTitleActualCount > this.szMailTitle.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        if (1 > szMailTitleActualCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        iRet = srcBuf.readCString(ref this.szMailTitle, (int)szMailTitleActualCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // Two checks keep the length and content consistent. The last byte read must be zero.
        // cstrlen + 1 must also equal the declared length, so no earlier zero may appear. For a
        // length of 3, the bytes 'H','i',0 pass (2 + 1 = 3), but 'H',0,0 fail (1 + 1 = 2).
        if (0 != this.szMailTitle[szMailTitleActualCount - 1])
        {
             return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int szMailTitleCount = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(this.szMailTitle) + 1;
        if (szMailTitleActualCount != szMailTitleCount)
        {
             return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        iRet = srcBuf.readUInt64(ref this.ullTimestamp);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = srcBuf.readUInt8(ref this.bReadFlag);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = srcBuf.readUInt8(ref this.bHasAccessory);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = this.stFirstAccessory.unpack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = srcBuf.readUInt64(ref this.ullEndTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        return iRet;
    }


    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return iRet;
    }


    /// <summary>
    /// Turns the read buffer's endian handling off before any field is read. Nothing here turns it
    /// back on, so the caller's srcBuf stays in that mode after return.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref this.iMailID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = srcBuf.readUInt64(ref this.ullSenderUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        // The fixed layout has no length prefix: exactly 48 title bytes are read every time,
        // whatever the string length, and no terminator check is made.
        int szMailTitleActualCount = 48;
        iRet = srcBuf.readCString(ref this.szMailTitle, szMailTitleActualCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = srcBuf.readUInt64(ref this.ullTimestamp);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = srcBuf.readUInt8(ref this.bReadFlag);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = srcBuf.readUInt8(ref this.bHasAccessory);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        // The accessory is read with its own load, keeping the whole record in the fixed layout.
        iRet = this.stFirstAccessory.load(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = srcBuf.readUInt64(ref this.ullEndTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// Renders into a fresh text buffer and assigns the text to buffer even when rendering fails,
    /// so the caller may receive partial output.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }


    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMailID]", "{0:d}", this.iMailID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullSenderUin]", "{0:d}", this.ullSenderUin);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szMailTitle]", this.szMailTitle);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullTimestamp]", "{0:d}", this.ullTimestamp);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bReadFlag]", "{0:d}", this.bReadFlag);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        // Only this flag is printed as two hex digits; the other numeric fields use decimal.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bHasAccessory]", "0x{0:x2}", this.bHasAccessory);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stFirstAccessory]", true);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }
        // A negative indent is passed through unchanged; otherwise the nested accessory is printed
        // one level deeper than its header line.
        if (0 > indent)
        {
            iRet = this.stFirstAccessory.visualize(ref destBuf, indent, separator);
        }
        else
        {
            iRet = this.stFirstAccessory.visualize(ref destBuf, indent + 1, separator);
        }
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullEndTime]", "{0:d}", this.ullEndTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
             return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// Validates the length and size only, then delegates to the buffer overload, so the result is
    /// the same not-set error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);

        return iRet;
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, whatever the
    /// buffer holds.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

}

}
