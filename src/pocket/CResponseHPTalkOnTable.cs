/*
 * Holds a single result code and carries it through the same TDR pack, unpack, load and visualize
 * cycle as the request record. The byte[] overloads validate the array, wrap it, and delegate to
 * the buffer overloads. Each of those overloads applies the cutVer clamp and then handles
 * dwResultID alone, so the encoded record is that one unsigned 32-bit value. getSizeInfo provides
 * no size information.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using tsf4g_tdr_csharp;
namespace Pocket
{
    public class CResponseHPTalkOnTable : tsf4g_csharp_interface
    {
        public CResponseHPTalkOnTable()
        {
        }
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        /// <summary>
        /// Declared as uint, which is the same type as UInt32, so it goes directly through
        /// writeUInt32 and readUInt32.
        /// </summary>
        public uint dwResultID;

        /// <summary>
        /// Unlike the request and unit records, construct assigns nothing. dwResultID keeps its
        /// current value, which is 0 on a fresh instance, and the call always returns TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            return ret;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer) 
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }
            TdrWriteBuf destBufWrap = new TdrWriteBuf(ref buffer, size); 
            TdrError.ErrorType ret = pack(ref destBufWrap, cutVer); 
            // On failure, buffer and usedSize stay as the caller passed them.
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
            // Any cutVer of 0 or above 1 is treated as 1; for instance, cutVer 3 packs as version
            // 1.
            if (cutVer == 0 || CURRVERSION < cutVer) 
            {
                cutVer = CURRVERSION; 
            }
            if (BASEVERSION > cutVer) 
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            }

            // This is the only field written, so unpack and load must read the same type at the
            // same position.
            ret = destBuf.writeUInt32(dwResultID); 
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
            // usedSize is copied from the reader even on error.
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

            ret = srcBuf.readUInt32(ref dwResultID); 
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
            // disableEndian is the only step that sets load apart from unpack, and it runs before
            // the version check.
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

            ret = srcBuf.readUInt32(ref dwResultID); 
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
            // buffer always receives whatever the TdrVisualBuf holds, whether or not printing
            // succeeded.
            buffer = visualBufWrap.getVisualBuf(); 
            return ret; 
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) 
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwResultID]", "{0:d}", dwResultID); 
            if (ret != TdrError.ErrorType.TDR_NO_ERROR) 
            {
                return ret; 
            }
            return ret; 
        }

        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo) 
        {
            // An empty array, or a size beyond the array's length, is refused before the wrapper
            // is built. Any other input ends in TDR_ERR_HAVE_NOT_SET_SIZEINFO from the other
            // overload.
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
            // Ignores both arguments and reports that size information is not set.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 
        }
    }
}
