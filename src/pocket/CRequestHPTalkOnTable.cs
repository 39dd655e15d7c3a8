/*
 * Holds one request record of five integer fields and converts it to and from the TDR binary
 * format through the tsf4g_tdr_csharp buffers. The byte[] overloads of pack, unpack and load check
 * the array, wrap it in a TdrWriteBuf or TdrReadBuf and delegate to the buffer overloads. Those
 * overloads handle the fields one at a time in declaration order and return at the first error
 * code. pack and unpack or load must visit the fields in the same order for a round trip to work.
 * visualize turns the same fields into text, and construct resets them to defaults.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using tsf4g_tdr_csharp;
namespace Pocket
{
    public class CRequestHPTalkOnTable : tsf4g_csharp_interface
    {
        public CRequestHPTalkOnTable()
        {
        }
        /// <summary>
        /// Both version constants are 1, so every cutVer passed in ends up as 1 after the clamp in
        /// pack, unpack and load.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public Int16 nPlatID;
        public UInt32 dwDstUin;
        public Int16 nTableID;
        public Int16 nType;
        public Int16 nTalkID;

        /// <summary>
        /// Resets every field and always returns TDR_NO_ERROR: the three Int16 ids get -1, and
        /// nPlatID and dwDstUin get 0. The constructor is empty, so a new instance keeps the
        /// language default of 0 in every field until construct runs.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            nPlatID = (Int16)(0); 
            dwDstUin = 0; 
            nTableID = (Int16)(-1); 
            nType = (Int16)(-1); 
            nTalkID = (Int16)(-1); 
            return ret;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer) 
        {
            // A null or zero-length array, or a size larger than the array, is rejected before any
            // wrapper is built.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }
            TdrWriteBuf destBufWrap = new TdrWriteBuf(ref buffer, size); 
            TdrError.ErrorType ret = pack(ref destBufWrap, cutVer); 
            // buffer and usedSize are written back only on success; on failure the caller's
            // usedSize keeps the value it had before the call.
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
            // Normalises cutVer: 0 or anything above CURRVERSION becomes CURRVERSION, so 0 becomes
            // 1 and 7 becomes 1, while 1 stays 1.
            if (cutVer == 0 || CURRVERSION < cutVer) 
            {
                cutVer = CURRVERSION; 
            }
            // After the clamp cutVer is at most CURRVERSION, so this check rejects it only when it
            // is below BASEVERSION.
            if (BASEVERSION > cutVer) 
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            }

            // Writes nPlatID, dwDstUin, nTableID, nType and nTalkID in that order. unpack and load
            // read them back in the same order, so a change to the order here must be made there
            // too.
            ret = destBuf.writeInt16(nPlatID); 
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
            // usedSize is taken from the reader even when unpack fails, unlike pack, which leaves
            // it untouched on error.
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

            // On an early error the fields read so far already hold their new values, and the
            // remaining fields keep their old ones.
            ret = srcBuf.readInt16(ref nPlatID); 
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
            // load matches unpack field for field and differs only in calling disableEndian on the
            // reader first. The call comes before the version check, so it has run on the reader
            // even when load then returns TDR_ERR_CUTVER_TOO_SMALL.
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
            // Fills a fresh TdrVisualBuf and copies its text into buffer even when a field fails
            // to print, so buffer can hold a partial listing.
            TdrVisualBuf visualBufWrap = new TdrVisualBuf(); 
            TdrError.ErrorType ret = visualize(ref visualBufWrap, indent, separator); 
            buffer = visualBufWrap.getVisualBuf(); 
            return ret; 
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) 
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            // Each field is printed under its bracketed name with the {0:d} decimal format, in the
            // same order that pack writes them.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlatID]", "{0:d}", nPlatID); 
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
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }
            TdrReadBuf srcBufWrap = new TdrReadBuf(ref buffer, size); 
            // The result is either TDR_ERR_INVALID_BUFFER_PARAMETER or the fixed code returned by
            // the other overload; no size is ever placed in sizeInfo.
            TdrError.ErrorType ret = getSizeInfo(srcBufWrap, ref sizeInfo); 
            return ret; 
        }

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo) 
        {
            // Returns this code without reading srcBuf or changing sizeInfo.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 
        }
    }
}
