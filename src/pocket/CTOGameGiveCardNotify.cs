/*
 * Converts one notice record between its public fields and a byte buffer, and renders it as text.
 * Each byte[]-based method checks the array, wraps it in a TDR read or write buffer and hands off
 * to the overload of the same name, which does the work field by field. Reading and writing use
 * one fixed order: dwUin as an unsigned 32-bit value, then bIsGiveCard, bNewCardChar, bIsExplosion
 * and bIsSystemOper as single bytes, 8 bytes in all. Every step returns a TdrError code and stops
 * at the first one that is not TDR_NO_ERROR, so fields before the failure may already be filled or
 * written.
 */
namespace Pocket
{
    using tsf4g_tdr_csharp;

    /// <summary>
    /// The fields are public and are read or written in place, and the class keeps no other
    /// per-instance state.
    /// </summary>
    public class CTOGameGiveCardNotify : tsf4g_csharp_interface
    {
        /// <summary>
        /// First on the wire and first in the text dump, where it prints in decimal.
        /// </summary>
        public uint dwUin;
        /// <summary>
        /// These four single-byte fields follow dwUin; the wire order is set by the read and write
        /// calls below, not by this declaration order, so reordering here alone changes nothing on
        /// the wire.
        /// </summary>
        public byte bIsGiveCard;
        public byte bNewCardChar;
        public byte bIsExplosion;
        public byte bIsSystemOper;
        /// <summary>
        /// Both constants are 1, so the version clamp in load, pack and unpack turns every cutVer
        /// into 1: 0 becomes 1 and 7 becomes 1, and the too-small branch is not reached with these
        /// values.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public CTOGameGiveCardNotify()
        {
        }

        /// <summary>
        /// Returns success without touching any field, so an instance reused after a load keeps its
        /// old values.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            return tErrorType;
        }

        /// <summary>
        /// Validates the array against size, builds a read buffer over it and returns whatever the
        /// other overload returns.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (((((int) buffer.GetLength(0)) == 0) || ((buffer.GetLength(0) < size) || (buffer.GetLength(0) < size))) || ((buffer.GetLength(0) < size) || (((int) buffer.GetLength(0)) == 0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Reads nothing from srcBuf and leaves sizeInfo as the caller passed it; the result is
        /// always TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
            return tErrorType;
        }

        /// <summary>
        /// Rejects a null or empty array or one shorter than size; otherwise usedSize is set from
        /// the read buffer whether or not the load succeeded, so it is updated after an error too.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (buffer.GetLength(0) < size))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType tErrorType = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return tErrorType;
        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // This call is the only step that sets load apart from unpack; the field order and
            // widths read afterwards are the same.
            srcBuf.disableEndian();
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            // Zero means the current version, and a value above the current one is capped to it,
            // so a newer cutVer never asks for fields this class does not have.
            if (((uint) 0) == cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Fields are read in wire order; each error returns at once, leaving the later fields
            // with their previous values.
            tErrorType = srcBuf.readUInt32(ref this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readUInt8(ref this.bIsGiveCard);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readUInt8(ref this.bNewCardChar);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readUInt8(ref this.bIsExplosion);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readUInt8(ref this.bIsSystemOper);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        /// <summary>
        /// On success the caller's buffer is replaced by the write buffer's start and usedSize gets
        /// the bytes written, 8 here for one 32-bit value plus four bytes; on failure both are left
        /// as they were.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (buffer.GetLength(0) < size))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType tErrorType = this.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == tErrorType)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return tErrorType;
        }

        /// <summary>
        /// Writes the same five fields in the same order the read methods expect; pack and the
        /// readers must stay in step or the other side reads shifted values.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            if (((uint) 0) == cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            tErrorType = destBuf.writeUInt32(this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = destBuf.writeUInt8(this.bIsGiveCard);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = destBuf.writeUInt8(this.bNewCardChar);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = destBuf.writeUInt8(this.bIsExplosion);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = destBuf.writeUInt8(this.bIsSystemOper);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        /// <summary>
        /// Same checks and usedSize handling as the byte[] load, but routed through unpack, which
        /// does not call disableEndian.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (buffer.GetLength(0) < size))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType tErrorType = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return tErrorType;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            if (((uint) 0) == cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            tErrorType = srcBuf.readUInt32(ref this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readUInt8(ref this.bIsGiveCard);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readUInt8(ref this.bNewCardChar);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readUInt8(ref this.bIsExplosion);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readUInt8(ref this.bIsSystemOper);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        /// <summary>
        /// Builds a fresh text buffer and always copies its contents into buffer, so on error the
        /// string holds the lines printed before the failing field.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType tErrorType = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return tErrorType;
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            // dwUin prints in decimal; the byte fields below print as two hex digits, e.g.
            // bIsGiveCard 1 as 0x01 and 255 as 0xff.
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsGiveCard]", "0x{0:x2}", this.bIsGiveCard);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNewCardChar]", "0x{0:x2}", this.bNewCardChar);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsExplosion]", "0x{0:x2}", this.bIsExplosion);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsSystemOper]", "0x{0:x2}", this.bIsSystemOper);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }
    }
}
