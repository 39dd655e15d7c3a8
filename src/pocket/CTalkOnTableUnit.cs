/*
 * Holds one six-field record and moves it between memory, TDR binary buffers and readable text.
 * The record has two UInt32 fields, dwSrcUin and dwDstUin, alongside four Int16 fields. The
 * request record carries the same fields minus dwSrcUin, which is encoded here right after
 * nPlatID, so the two binary layouts are not interchangeable. The byte[] overloads check and wrap
 * the array and then delegate. The buffer overloads clamp cutVer, process the fields in
 * declaration order, and return at the first failing call.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using tsf4g_tdr_csharp;
namespace Pocket
{
    public class CTalkOnTableUnit : tsf4g_csharp_interface
    {
        public CTalkOnTableUnit()
        {
        }
        /// <summary>
        /// With BASEVERSION and CURRVERSION both 1 there is only one layout, and cutVer never
        /// changes which fields are written or read.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public Int16 nPlatID;
        /// <summary>
        /// dwSrcUin sits between nPlatID and dwDstUin in the binary form and in the printed form,
        /// matching its declaration position.
        /// </summary>
        public UInt32 dwSrcUin;
        public UInt32 dwDstUin;
        public Int16 nTableID;
        public Int16 nType;
        public Int16 nTalkID;

        /// <summary>
        /// Resets all six fields: the two UInt32 ids and nPlatID to 0, and nTableID, nType and
        /// nTalkID to -1. It returns TDR_NO_ERROR unconditionally. Call it after new if these
        /// defaults matter, because the constructor sets nothing.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            nPlatID = (Int16)(0); 
            dwSrcUin = 0; 
            dwDstUin = 0; 
            nTableID = (Int16)(-1); 
            nType = (Int16)(-1); 
            nTalkID = (Int16)(-1); 
            return ret;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer) 
        {
            // The null, empty and oversized checks run before any wrapper exists.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }
            TdrWriteBuf destBufWrap = new TdrWriteBuf(ref buffer, size); 
            TdrError.ErrorType ret = pack(ref destBufWrap, cutVer); 
            // Only a complete pack updates buffer and usedSize; a failure partway through leaves
            // both unchanged.
            if (ret == TdrError.ErrorType.TDR_NO_ERROR) 
            {
                buffer = destBufWrap.getBeginPtr(); 
                usedSize = destBufWrap.getUsedSize(); 
            }
            return ret; 
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer) 
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // Example: cutVer 0 or 2 becomes 1, and cutVer 1 is kept. The following check fires
            // only if BASEVERSION exceeds the clamped value.
            if (cutVer == 0 || CURRVERSION < cutVer) 
            {
                cutVer = CURRVERSION; 
            }
            if (BASEVERSION > cutVer) 
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            }

            // The field order here defines the wire order: nPlatID, dwSrcUin, dwDstUin, nTableID,
            // nType, nTalkID. Any change must be mirrored in unpack and load.
            ret = destBuf.writeInt16(nPlatID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = destBuf.writeUInt32(dwSrcUin); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = destBuf.writeUInt32(dwDstUin); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = destBuf.writeInt16(nTableID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = destBuf.writeInt16(nType); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = destBuf.writeInt16(nTalkID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }
            return ret; 
        }

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer) 
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }
            TdrReadBuf srcBufWrap = new TdrReadBuf(ref buffer, size); 
            TdrError.ErrorType ret = unpack(ref srcBufWrap, cutVer); 
            // usedSize is filled from the reader on success and on failure alike.
            usedSize = srcBufWrap.getUsedSize(); 
            return ret; 
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer) 
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer) 
            {
                cutVer = CURRVERSION; 
            }
            if (BASEVERSION > cutVer) 
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            }

            // Reads in the pack order. An error stops the sequence, leaving earlier fields updated
            // and later ones as they were.
            ret = srcBuf.readInt16(ref nPlatID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = srcBuf.readUInt32(ref dwSrcUin); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = srcBuf.readUInt32(ref dwDstUin); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = srcBuf.readInt16(ref nTableID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = srcBuf.readInt16(ref nType); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = srcBuf.readInt16(ref nTalkID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }
            return ret; 
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer) 
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }
            TdrReadBuf srcBufWrap = new TdrReadBuf(ref buffer, size); 
            TdrError.ErrorType ret = load(ref srcBufWrap, cutVer); 
            usedSize = srcBufWrap.getUsedSize(); 
            return ret; 
        }


        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer) 
        {
            // Called before the version check and before any read, so disableEndian has run on the
            // reader even if load then returns TDR_ERR_CUTVER_TOO_SMALL. Apart from this call,
            // load reads exactly as unpack does.
            srcBuf.disableEndian(); 
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer) 
            {
                cutVer = CURRVERSION; 
            }
            if (BASEVERSION > cutVer) 
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            }

            ret = srcBuf.readInt16(ref nPlatID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = srcBuf.readUInt32(ref dwSrcUin); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = srcBuf.readUInt32(ref dwDstUin); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = srcBuf.readInt16(ref nTableID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = srcBuf.readInt16(ref nType); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = srcBuf.readInt16(ref nTalkID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }
            return ret; 
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) 
        {
            TdrVisualBuf visualBufWrap = new TdrVisualBuf(); 
            TdrError.ErrorType ret = visualize(ref visualBufWrap, indent, separator); 
            // buffer receives the collected text whatever ret is.
            buffer = visualBufWrap.getVisualBuf(); 
            return ret; 
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) 
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            // All six fields are printed as decimals with {0:d}, each labelled with its field name
            // in brackets, in wire order.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlatID]", "{0:d}", nPlatID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwSrcUin]", "{0:d}", dwSrcUin); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwDstUin]", "{0:d}", dwDstUin); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTableID]", "{0:d}", nTableID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nType]", "{0:d}", nType); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTalkID]", "{0:d}", nTalkID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }
            return ret; 
        }

        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo) 
        {
            // Checks only for an empty array and an oversized size; an array that passes still
            // yields TDR_ERR_HAVE_NOT_SET_SIZEINFO.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }
            TdrReadBuf srcBufWrap = new TdrReadBuf(ref buffer, size); 
            TdrError.ErrorType ret = getSizeInfo(srcBufWrap, ref sizeInfo); 
            return ret; 
        }

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo) 
        {
            // Returns this fixed code without reading srcBuf or writing sizeInfo, so callers
            // cannot learn the record size from either overload.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 
        }
    }
}
