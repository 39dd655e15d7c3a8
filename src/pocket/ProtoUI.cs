/*
 * Holds two small records, CTOPlayerOutNotify with dwUin and the byte bOutType, and
 * CTOPlayerCoinInfo with dwUin and the signed iCoinNum, each able to write its fields to bytes,
 * read them back and print them as text. In both, the byte[] overloads check the array, wrap it in
 * a TDR buffer and call the buffer overloads, which clamp the version and then handle the fields
 * in declaration order, dwUin first. Each step returns a TdrError code and the first non-success
 * code ends the call. The two classes share no state and do not call each other.
 */
namespace Pocket
{
    using tsf4g_tdr_csharp;

    /// <summary>
    /// Wire layout is dwUin as an unsigned 32-bit value followed by bOutType as one byte, 5 bytes
    /// in all.
    /// </summary>
    public class CTOPlayerOutNotify : tsf4g_csharp_interface
    {
        public uint dwUin;
        public byte bOutType;
        /// <summary>
        /// Both are 1, so after clamping every cutVer is 1: 0 becomes 1 and 3 becomes 1, and
        /// TDR_ERR_CUTVER_TOO_SMALL is not reached with these values.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public CTOPlayerOutNotify()
        {
        }

        /// <summary>
        /// Returns success and leaves dwUin and bOutType unchanged.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            return tErrorType;
        }

        /// <summary>
        /// Checks the array against size and wraps it only to forward to the overload below, whose
        /// answer is returned.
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
        /// Never reads srcBuf or sets sizeInfo; the result is always TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
            return tErrorType;
        }

        /// <summary>
        /// Rejects null, empty or short arrays before wrapping; after the read, usedSize is copied
        /// from the buffer even if load failed.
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
            // Unlike unpack, this path calls disableEndian before reading; the field order is
            // otherwise the same.
            srcBuf.disableEndian();
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            // Zero is read as the current version and anything newer is capped to it before the
            // base-version check.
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
            // A failure on dwUin returns before bOutType is read, so bOutType keeps its old value.
            tErrorType = srcBuf.readUInt32(ref this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readUInt8(ref this.bOutType);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        /// <summary>
        /// Only a successful pack replaces buffer with the write buffer's start and sets usedSize,
        /// 5 for this record; a failed pack leaves both as passed in.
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
            // Must match the read order in load and unpack: the 32-bit dwUin, then the single
            // byte.
            tErrorType = destBuf.writeUInt32(this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = destBuf.writeUInt8(this.bOutType);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        /// <summary>
        /// Same guard and usedSize handling as load, but without the disableEndian step.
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
            tErrorType = srcBuf.readUInt8(ref this.bOutType);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        /// <summary>
        /// Text is copied out even on error, so a failure on bOutType still leaves the dwUin line
        /// in buffer.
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
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            // Prints as two hex digits, e.g. bOutType 2 shows as 0x02.
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOutType]", "0x{0:x2}", this.bOutType);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }
    }

    /// <summary>
    /// Wire layout is dwUin then iCoinNum, both 32-bit, 8 bytes in all; the class mirrors
    /// CTOPlayerOutNotify except for the second field's type.
    /// </summary>
    public class CTOPlayerCoinInfo : tsf4g_csharp_interface
    {
        public uint dwUin;
        /// <summary>
        /// Read and written with the signed Int32 calls, unlike dwUin, so a value such as -50 keeps
        /// its sign through pack and unpack.
        /// </summary>
        public int iCoinNum;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public CTOPlayerCoinInfo()
        {
        }

        /// <summary>
        /// Returns success without clearing dwUin or iCoinNum.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_NO_ERROR;
            return tErrorType;
        }

        /// <summary>
        /// Validates the array, wraps it and forwards to the overload below, returning its result
        /// unchanged.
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
        /// Reads nothing and sets nothing; the answer is always TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            TdrError.ErrorType tErrorType = TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
            return tErrorType;
        }

        /// <summary>
        /// usedSize is taken from the read buffer after the load, on failure as well as on success.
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
            // The disableEndian call is what separates this path from unpack; both then read the
            // same two fields.
            srcBuf.disableEndian();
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
            // dwUin is read first; an error there returns before iCoinNum is read, leaving it
            // untouched.
            tErrorType = srcBuf.readUInt32(ref this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readInt32(ref this.iCoinNum);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        /// <summary>
        /// A successful pack sets usedSize to 8 and points buffer at the write buffer's start; an
        /// error leaves both unchanged.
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
        /// Clamps cutVer the same way as the readers and writes the two fields in the order they
        /// read them.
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
            // Written with the signed call so the reader's readInt32 gets back the same value,
            // negative amounts included.
            tErrorType = destBuf.writeInt32(this.iCoinNum);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        /// <summary>
        /// Same guard and usedSize handling as load, but through unpack, with no disableEndian
        /// call.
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
            // Same order as load: dwUin, then iCoinNum, stopping at the first error.
            tErrorType = srcBuf.readUInt32(ref this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            tErrorType = srcBuf.readInt32(ref this.iCoinNum);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }

        /// <summary>
        /// Collects the text in a new buffer and copies it out even after an error, so partial
        /// output is returned.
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
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", this.dwUin);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            // iCoinNum prints in decimal with its sign, e.g. -50 as -50, while bOutType in the
            // other record prints in hex.
            tErrorType = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCoinNum]", "{0:d}", this.iCoinNum);
            if (tErrorType != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tErrorType;
            }
            return tErrorType;
        }
    }
}
