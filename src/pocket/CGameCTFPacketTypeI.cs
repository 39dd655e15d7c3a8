/*
 * Two message records are serialized to and from byte streams through the tsf4g TDR buffer
 * classes: a game-end notice holding up to three CTFPlayerResInfo records, and a notice holding a
 * dwUin and a bHiddenBall byte. Each class has the same members: pack writes, unpack reads, load
 * reads after calling disableEndian, visualize builds a text dump, and getSizeInfo wraps a buffer.
 * Each byte-array overload checks the array, wraps it in a TdrWriteBuf, TdrReadBuf or
 * TdrVisualBuf, and hands it to the overload that takes a buffer. CTFGameEndNotify passes its
 * cutVer and buffer down to the matching CTFPlayerResInfo method, so the version choice reaches
 * the nested records. A reader has to use the same cutVer as the writer, or the version-gated
 * fields will not line up.
 */
using System;

using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Game-end message: a count byte followed by up to three per-player result records. The
    /// records are versioned through CTFPlayerResInfo, which is why CURRVERSION here is 3 even
    /// though this class adds no fields of its own per version.
    /// </summary>
    public class CTFGameEndNotify:  tsf4g_csharp_interface 
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 3;
        /// <summary>
        /// Number of meaningful astGameRes entries. It is a Byte, so it is never negative. pack,
        /// unpack and visualize reject any value above 3.
        /// </summary>
        public Byte bCount;
        /// <summary>
        /// Allocates all three records up front, so unpack and load can fill elements in place
        /// without null checks. The loops below assume the array length stays 3.
        /// </summary>
        public CTFGameEndNotify() {
            astGameRes = new CTFPlayerResInfo[3];
            for( int i = 0; i < 3; ++i) {
                astGameRes[i] = new CTFPlayerResInfo();
            }
        }
        public CTFPlayerResInfo[] astGameRes;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return  iRet;
        }
        // interface for CSharp 
        public TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Rejects a null or empty array, or a size larger than the array. A size smaller than
            // the array is allowed.
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);

			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer and usedSize change only on success. After a failure the caller's
				// usedSize keeps whatever value it had.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Normalizes the requested version: 0 or anything above 3 becomes 3, and 1 or 2 stay
            // as given. For example, cutVer 7 packs at version 3.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Wire layout is one count byte followed by bCount records, each packed at the same
            // cutVer.
            iRet = destBuf.writeUInt8((Byte)this.bCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            // The range check comes after the count byte is written. If bCount is 4, the call
            // returns an error with that byte already in destBuf.
            if ( 3 < this.bCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the first bCount entries go out. With bCount 2, entries 0 and 1 are packed and
            // entry 2 is ignored.
            for(int i = 0; i < this.bCount; ++i)
            {
                iRet = this.astGameRes[i].pack(ref destBuf,cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            return iRet;


        }

        public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			// usedSize is reported whether or not unpack succeeded, so on failure it shows how far
			// reading got.
			usedSize =srcBuf.getUsedSize();
			return iRet;
        }
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // bCount is overwritten before it is range-checked. After a
            // TDR_ERR_REFER_SURPASS_COUNT return, the field holds the out-of-range value.
            iRet = srcBuf.readUInt8(ref this.bCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            if ( 3 < this.bCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for(int i = 0; i < this.bCount; ++i)
            {
                // Existing CTFPlayerResInfo objects are refilled in place. Entries at or beyond
                // bCount keep whatever they held before.
                iRet = this.astGameRes[i].unpack(ref srcBuf,cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            return iRet;
        }

        public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			
			TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize =srcBuf.getUsedSize();
			return iRet;
        }
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // Unlike unpack, load calls disableEndian on the reader before reading anything.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readUInt8(ref this.bCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            // load always reads all three records, whatever bCount says, and does not range-check
            // bCount. Its layout is therefore fixed-length: count byte plus three records.
            for(int i = 0; i < 3; ++i)
            {
                iRet = this.astGameRes[i].load(ref srcBuf,cutVer);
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

            TdrError.ErrorType iRet = this.visualize(ref destBuf,indent,separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // bCount is printed as two hex digits, so a count of 2 appears as 0x02.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCount]", "0x{0:x2}", new object[]{ bCount });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            if ( 3 < this.bCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.bCount; ++i)
            {
                    // Null entries are skipped without output. The next entry is still printed
                    // under its own index.
                    if (this.astGameRes[i]==null )
                    {
                            continue;
                    }
                    // Writes an indexed header for entry i before the record's own fields.
                    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astGameRes]" , i , true);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                            return iRet;
                    }
                    // A negative indent is passed to the nested record unchanged. Otherwise the
                    // nested record is indented one level deeper, so indent 0 prints its fields at
                    // level 1.
                    if ( indent < 0)
                    {
                            iRet = this.astGameRes[i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                            iRet = this.astGameRes[i].visualize(ref destBuf, indent + 1, separator);
                    }
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                            return iRet;
                    }
            }

            return iRet;
        }

        /// <summary>
        /// Checks and wraps the array, but the result always comes from the overload below, which
        /// returns TDR_ERR_HAVE_NOT_SET_SIZEINFO unconditionally.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
        {
        	if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);

            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
    /// <summary>
    /// Single-player notice with two fixed fields and no version-gated ones: the wire layout is
    /// dwUin then bHiddenBall.
    /// </summary>
    public class CTFGameShowBallsNotify:  tsf4g_csharp_interface 
    {
        public static readonly UInt32 BASEVERSION = 1;
        /// <summary>
        /// With BASEVERSION and CURRVERSION both 1, every cutVer normalizes to 1. The value only
        /// matters for the range check.
        /// </summary>
        public static readonly UInt32 CURRVERSION = 1;
        public UInt32 dwUin;
        public Byte bHiddenBall;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return  iRet;
        }
        // interface for CSharp 
        public TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);

			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Field order here must match unpack and load: the UInt32 first, then the byte.
            iRet = destBuf.writeUInt32((UInt32)this.dwUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = destBuf.writeUInt8((Byte)this.bHiddenBall);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            return iRet;


        }

        public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			// As in the other read wrappers, usedSize is set even when unpack returned an error.
			usedSize =srcBuf.getUsedSize();
			return iRet;
        }
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readUInt32(ref this.dwUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bHiddenBall);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            return iRet;
        }

        public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			
			TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize =srcBuf.getUsedSize();
			return iRet;
        }
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // Same field sequence as unpack, but disableEndian is called on the reader first.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readUInt32(ref this.dwUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bHiddenBall);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            return iRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {      
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType iRet = this.visualize(ref destBuf,indent,separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // dwUin prints in decimal, and bHiddenBall prints as two hex digits on the next call.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", new object[]{ dwUin });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bHiddenBall]", "0x{0:x2}", new object[]{ bHiddenBall });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            return iRet;
        }

        public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
        {
        	if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);

            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
