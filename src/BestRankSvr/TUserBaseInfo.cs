/*
 * Describes a user's basic profile: an unsigned id, a nickname of up to 64 signed bytes whose
 * length is in bNickLen, gender, age, a face value and a birthday value. pack and unpack serialise
 * these fields in that order. unpack and visualize use bNickLen only after checking that it is at
 * most 64, while load reads all 64 nickname bytes. Unlike the response class, it exposes only the
 * tdr pack, unpack, load and visualize calls and has no Encode or Decode framing.
 */
namespace BestRankSvr
{
    using System;
    using tsf4g_tdr_csharp;
    
    
    /// <summary>
    /// Does not implement frame_encode_decode_interface, so callers get the packed bytes without a
    /// length-and-version header.
    /// </summary>
    public class TUserBaseInfo : tsf4g_csharp_interface
    {
        
        public static readonly System.UInt32 BASEVERSION = 1;
        
        public static readonly System.UInt32 CURRVERSION = 1;
        
        public uint dwUin;
        
        /// <summary>
        /// Being a byte it can never be negative, so the only range rule is at most 64, which
        /// matches the size of szNickName.
        /// </summary>
        public byte bNickLen;
        
        public sbyte[] szNickName;
        
        public sbyte chGender;
        
        public sbyte chAge;
        
        public System.Int16 nFace;
        
        public uint dwBirthday;
        
        public TUserBaseInfo()
        {
            // Only the nickname array is allocated; the scalar fields start at the C# default of
            // zero.
            this.szNickName = new sbyte[64];
        }
        
        public TdrError.ErrorType construct()
        {
            // Resets nothing: every field keeps its current value, so a reused instance must have
            // its fields set explicitly before pack.
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            return ret;
        }
        
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty buffer, or a size larger than the array, before writing.
            if ((((buffer == null) 
                        || (buffer.GetLength(0) == 0)) 
                        || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
            if ((ret == TdrError.ErrorType.TDR_NO_ERROR))
            {
                // buffer and usedSize change only when packing succeeded.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }
        
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (((cutVer == 0) 
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION > cutVer))
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The wire order is dwUin, bNickLen, the live nickname bytes, chGender, chAge, nFace,
            // dwBirthday, and unpack reads in exactly this order.
            ret = destBuf.writeUInt32(this.dwUin);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            // bNickLen is written before it is checked, so a length of 65 leaves the id and the 65
            // in destBuf and returns TDR_ERR_REFER_SURPASS_COUNT.
            ret = destBuf.writeUInt8(this.bNickLen);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            if ((64 < this.bNickLen))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            int i;
            // Only bNickLen bytes are sent: a 5-byte name puts 5 bytes on the wire, not 64.
            for (i = 0; (i < this.bNickLen); i = (i + 1))
            {
                ret = destBuf.writeInt8(this.szNickName[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = destBuf.writeInt8(this.chGender);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = destBuf.writeInt8(this.chAge);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = destBuf.writeInt16(this.nFace);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = destBuf.writeUInt32(this.dwBirthday);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            return ret;
        }
        
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((((buffer == null) 
                        || (buffer.GetLength(0) == 0)) 
                        || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
            // usedSize is set even on failure, showing how many bytes were consumed before the
            // error.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (((cutVer == 0) 
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION > cutVer))
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readUInt32(ref this.dwUin);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readUInt8(ref this.bNickLen);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            // The length read from the wire is bounded before the loop, so a value such as 200
            // cannot index past the 64-slot array.
            if ((64 < this.bNickLen))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            int i;
            // Slots from bNickLen up to index 63 keep their earlier contents; unpack does not
            // clear the rest of the array.
            for (i = 0; (i < this.bNickLen); i = (i + 1))
            {
                ret = srcBuf.readInt8(ref this.szNickName[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = srcBuf.readInt8(ref this.chGender);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref this.chAge);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readInt16(ref this.nFace);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readUInt32(ref this.dwBirthday);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            return ret;
        }
        
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((((buffer == null) 
                        || (buffer.GetLength(0) == 0)) 
                        || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // load uses the fixed-size layout: it calls disableEndian on the reader, does not
            // range-check bNickLen, and reads all 64 nickname bytes regardless of bNickLen.
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (((cutVer == 0) 
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION > cutVer))
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readUInt32(ref this.dwUin);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readUInt8(ref this.bNickLen);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            int i;
            for (i = 0; (i < 64); i = (i + 1))
            {
                ret = srcBuf.readInt8(ref this.szNickName[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = srcBuf.readInt8(ref this.chGender);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref this.chAge);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readInt16(ref this.nFace);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = srcBuf.readUInt32(ref this.dwBirthday);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            return ret;
        }
        
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            // buffer receives the text even when an error stopped the output early.
            TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }
        
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", this.dwUin);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNickLen]", "{0:d}", this.bNickLen);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            // Checked here too, because a caller may have set bNickLen above 64 directly on the
            // public field.
            if ((64 < this.bNickLen))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szNickName]", this.bNickLen);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            int i;
            for (i = 0; (i < this.bNickLen); i = (i + 1))
            {
                // Each nickname byte prints as two-digit hex, and the separator written after the
                // loop closes the array line.
                ret = destBuf.sprintf("0x{0:x2}", this.szNickName[i]);
                if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
                {
                    return ret;
                }
            }
            ret = destBuf.sprintf("{0}", separator);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGender]", "0x{0:x2}", this.chGender);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chAge]", "0x{0:x2}", this.chAge);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFace]", "{0:d}", this.nFace);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBirthday]", "{0:d}", this.dwBirthday);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                return ret;
            }
            return ret;
        }
        
        /// <summary>
        /// Only the argument check does any work; the overload it calls always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref System.UInt32 sizeInfo)
        {
            if ((((buffer == null)) 
                        || (((buffer.GetLength(0) == 0) 
                        || (size > buffer.GetLength(0))))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);
            return ret;
        }
        
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref System.UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
