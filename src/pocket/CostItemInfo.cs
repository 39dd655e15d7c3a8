/*
 * Stores an item ID and an item count as two 32-bit integers and serializes them to and from the
 * TDR binary format or prints them as text. construct resets both fields to -1, while the
 * constructor leaves them at 0. Callers that want the -1 values must call construct after new. The
 * byte[] overloads validate and wrap the array, then call the buffer overloads, which process
 * iItemID before iItemCnt on every path.
 */
namespace Pocket
{
using System;

    public class CostItemInfo : tsf4g_csharp_interface
    {
        public CostItemInfo ()
        {
        }
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Sets -1 as the reset value for both fields, distinct from the 0 a fresh object
            // holds. Calling construct after an unpack discards the values that were read.
            iItemID = -1;
            iItemCnt = -1;

            return ret;
        }	/*construct*/

        public tsf4g_tdr_csharp.TdrError.ErrorType pack (
         ref byte[] buffer, 
         int size, 
         ref int usedSize, 
         UInt32 cutVer)
        {
            // A null or empty array, or a size larger than the array, returns
            // TDR_ERR_INVALID_BUFFER_PARAMETER. For example, a 4-byte array with size 8 is
            // rejected before any write.
            if(buffer == null 
               || (buffer.GetLength(0) == 0 ) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf,cutVer);
            // buffer and usedSize are updated only when both fields were written. After a failure
            // the caller's usedSize is left as it was.
            if(ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack (
         ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, 
         UInt32 cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 or above 1 is clamped to CURRVERSION, so 0 and 3 both become 1. Since
            // BASEVERSION is also 1, the check that follows never fails with these constants.
            if( cutVer == 0 ||cutVer > CURRVERSION )
            {
                cutVer = CURRVERSION;
            }
            if( cutVer < BASEVERSION )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iItemID is written before iItemCnt. unpack and load read in the same order, so
            // swapping these writes would swap the two values on read.
            ret = destBuf.writeInt32(iItemID);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            ret = destBuf.writeInt32(iItemCnt);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            return ret;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (
         ref byte[] buffer, 
         int size, 
         ref int usedSize, 
         UInt32 cutVer)
        {

            if(buffer == null 
               || (buffer.GetLength(0) == 0 ) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref srcBuf,cutVer);
            // usedSize is set even when unpack returned an error, so it reports how far reading
            // got.
            usedSize = srcBuf.getUsedSize();

            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (
         ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
         UInt32 cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if( cutVer == 0 ||cutVer > CURRVERSION )
            {
                cutVer = CURRVERSION;
            }
            if( cutVer < BASEVERSION )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iItemID is overwritten as soon as it is read. If reading iItemCnt then fails, the
            // object holds a new ID alongside its old count.
            ret = srcBuf.readInt32(ref iItemID);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            ret = srcBuf.readInt32(ref iItemCnt);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load (
         ref byte[] buffer, 
         int size, 
         ref int usedSize, 
         UInt32 cutVer)
        {
            if(buffer == null 
               || (buffer.GetLength(0) == 0 ) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf,cutVer);
            usedSize = srcBuf.getUsedSize();

            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load (
         ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
         UInt32 cutVer)
        {
            // load calls disableEndian on the read buffer before reading, which unpack does not
            // do. Otherwise both paths read the same two fields in the same order.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if( cutVer == 0 ||cutVer > CURRVERSION )
            {
                cutVer = CURRVERSION;
            }
            if( cutVer < BASEVERSION )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt32(ref iItemID);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            ret = srcBuf.readInt32(ref iItemCnt);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            return ret;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (
         ref string buffer,
         int indent,
         char separator)
        {
             tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
             tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize(ref destBuf,indent,separator);
             buffer = destBuf.getVisualBuf();
             return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (
         ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, 
         int indent,
         char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Both fields are printed in decimal under their bracketed names. An error on the
            // first print skips the second.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iItemID]","{0:d}",iItemID);  
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            }
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iItemCnt]","{0:d}",iItemCnt);  

            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            }
            return ret;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,
            int size,
            ref UInt32 sizeInfo)
        {
            // Only emptiness and size are checked before the array is wrapped in a TdrReadBuf.
            if(
               (buffer.GetLength(0) == 0 ) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.getSizeInfo(srcBuf,ref sizeInfo);

            return ret;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            ref UInt32 sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and leaves sizeInfo untouched.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        /// <summary>
        /// Set to -1 by construct and left at 0 by the constructor, so its starting value depends
        /// on whether construct was called.
        /// </summary>
        public Int32 iItemID;
        public Int32 iItemCnt;
        
    }; /*CostItemInfo*/


}/**/
