using System;
using ApolloTdr.NonTlv;

// The 140-byte head of a ResConv binary table: TResHead (96 bytes) then TResHeadExt (44 bytes),
// read with TResHeadAll.load before the records.

namespace ResConv
{
    /// <summary>
    /// iCount records of iUnit bytes each follow the head; iResVersion picks the record layout.
    /// </summary>
    public class TResHead : ApolloTdr.NonTlv.tsf4g_csharp_interface
    {
        /// <summary>
        /// Wire order is iMagic, iVersion, iUnit and iCount (4 bytes each), then szMetalibHash,
        /// iResVersion (4), llCreateTime (8) and szResEncording. The scalar fields total 28 bytes;
        /// the two arrays add their macro lengths.
        /// </summary>
        public int iMagic;
        public int iVersion;
        public int iUnit;
        public int iCount;
        /// <summary>
        /// pack, unpack and load index exactly TRES_TRANSLATE_METALIB_HASH_LEN bytes. A replacement
        /// array shorter than that throws IndexOutOfRangeException, and any bytes past that length
        /// are never written or read.
        /// </summary>
        public byte[] szMetalibHash;
        public int iResVersion;
        /// <summary>
        /// Signed 64-bit, written with writeInt64 and printed as a plain decimal. Nothing here
        /// converts it to a date.
        /// </summary>
        public long llCreateTime;
        public byte[] szResEncording;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TResHead()
        {
            // Both arrays must be allocated before construct runs, because construct clears them
            // with Array.Clear, which throws on a null array.
            this.szMetalibHash = new byte[ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN];
            this.szResEncording = new byte[ResConvMacros.TRES_ENCORDING_LEN];
            this.construct();
        }
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.iMagic = 0;
            this.iVersion = 0;
            this.iUnit = 0;
            this.iCount = 0;
            // Array.Clear zeroes the bytes in place and keeps the length, so the array still has
            // the size pack and load index into.
            Array.Clear(this.szMetalibHash, 0, this.szMetalibHash.Length);
            this.iResVersion = 0;
            this.llCreateTime = 0;
            Array.Clear(this.szResEncording, 0, this.szResEncording.Length);
            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty buffer and a size past the array's end. buffer and usedSize are
        /// assigned only when the whole head packs without error.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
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
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = destBuf.writeInt32(this.iMagic);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iVersion);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iUnit);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(this.iCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Every byte of the fixed-length array is written, trailing zeros included. The hash
            // therefore always takes exactly its macro length on the wire, whatever it holds.
            for (int i = 0; i < ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN; i++)
            {
                iRet = destBuf.writeUInt8(this.szMetalibHash[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt32(this.iResVersion);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt64(this.llCreateTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < ResConvMacros.TRES_ENCORDING_LEN; i++)
            {
                iRet = destBuf.writeUInt8(this.szResEncording[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // usedSize is assigned whether or not unpack succeeds, so after a failure it shows how
            // far reading got.
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // iMagic and iVersion are stored as read. Nothing here compares them to an expected
            // value, so any check belongs to the caller after the read.
            iRet = srcBuf.readInt32(ref this.iMagic);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iVersion);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iUnit);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // A read failing inside this loop leaves the earlier hash bytes overwritten and the
            // rest as they were. It also leaves every field after the hash unchanged.
            for (int i = 0; i < ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szMetalibHash[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt32(ref this.iResVersion);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt64(ref this.llCreateTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < ResConvMacros.TRES_ENCORDING_LEN; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szResEncording[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Same sequence as unpack, preceded by disableEndian. srcBuf is passed by ref, so the
            // caller's buffer keeps that setting for the records read after the head.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref this.iMagic);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iVersion);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iUnit);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szMetalibHash[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt32(ref this.iResVersion);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt64(ref this.llCreateTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < ResConvMacros.TRES_ENCORDING_LEN; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szResEncording[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMagic]", "{0:d}", this.iMagic);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iVersion]", "{0:d}", this.iVersion);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUnit]", "{0:d}", this.iUnit);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", this.iCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // After the printArray header, each byte is printed as " 0x" plus two lowercase hex
            // digits. For example, 10 prints as " 0x0a" and 255 as " 0xff".
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szMetalibHash]", ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN; i++)
            {
                iRet = destBuf.sprintf(" 0x{0:x2}", this.szMetalibHash[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            // The bytes are written with sprintf rather than printVariable, so this separator is
            // what ends the array's line before the next field.
            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResVersion]", "{0:d}", this.iResVersion);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Printed as a raw signed integer with {0:d}, with no time formatting.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llCreateTime]", "{0:d}", this.llCreateTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szResEncording]", ResConvMacros.TRES_ENCORDING_LEN);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < ResConvMacros.TRES_ENCORDING_LEN; i++)
            {
                iRet = destBuf.sprintf(" 0x{0:x2}", this.szResEncording[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            // Ends the szResEncording line; without it the next printed field would run onto the
            // same line.
            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // TResHead has no size-info field, so this always returns
            // TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}

namespace ResConv
{
    /// <summary>
    /// Wire order is iDataOffset (4), szContentHash and iReserved (4), so 8 bytes plus the hash
    /// length. szContentHash uses the same length macro as TResHead.szMetalibHash, so the two
    /// hashes always match in size.
    /// </summary>
    public class TResHeadExt : ApolloTdr.NonTlv.tsf4g_csharp_interface
    {
        public int iDataOffset;
        public byte[] szContentHash;
        public int iReserved;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TResHeadExt()
        {
            // The array must exist before construct, which clears it with Array.Clear and would
            // throw on null.
            this.szContentHash = new byte[ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN];
            this.construct();
        }
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.iDataOffset = 0;
            Array.Clear(this.szContentHash, 0, this.szContentHash.Length);
            this.iReserved = 0;
            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty buffer and a size past its end. usedSize and the buffer
        /// reference change only on success.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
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
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = destBuf.writeInt32(this.iDataOffset);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN; i++)
            {
                iRet = destBuf.writeUInt8(this.szContentHash[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            // iReserved is packed and read like any other field, so it always takes its 4 bytes on
            // the wire whatever its value.
            iRet = destBuf.writeInt32(this.iReserved);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            // usedSize is set even on failure and then counts only the bytes read before the
            // error.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // A failing read returns at once, so iDataOffset may already hold the new value while
            // szContentHash and iReserved keep their old ones.
            iRet = srcBuf.readInt32(ref this.iDataOffset);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szContentHash[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt32(ref this.iReserved);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Same sequence as unpack after disableEndian. The setting stays on the caller's
            // srcBuf because it is passed by ref.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref this.iDataOffset);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szContentHash[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt32(ref this.iReserved);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDataOffset]", "{0:d}", this.iDataOffset);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szContentHash]", ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < ResConvMacros.TRES_TRANSLATE_METALIB_HASH_LEN; i++)
            {
                // Each hash byte prints as " 0x" and two lowercase hex digits, e.g. 7 prints as "
                // 0x07". The separator written after the loop then ends the line.
                iRet = destBuf.sprintf(" 0x{0:x2}", this.szContentHash[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iReserved]", "{0:d}", this.iReserved);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// No size-info field is defined, so the result is always TDR_ERR_HAVE_NOT_SET_SIZEINFO and
        /// sizeInfo is left unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}

