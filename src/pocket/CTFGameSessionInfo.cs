/*
 * Holds two 16-bit fields and one 32-bit field and serializes them to and from the TDR binary
 * format or prints them as text. The byte[] overloads validate the array, wrap it, and call the
 * overloads that take a TdrWriteBuf or TdrReadBuf. Those overloads handle the fields in the fixed
 * order nGameType, nSvrID, iRoomID. pack, unpack, load and visualize all keep that order, which is
 * what lets a packed record read back into the same fields.
 */
namespace Pocket
{
using System;

    public class CTFGameSessionInfo : tsf4g_csharp_interface
    {
        /// <summary>
        /// Leaves all three fields at 0. construct sets nothing either, so a new instance packs as
        /// three zero values.
        /// </summary>
        public CTFGameSessionInfo ()
        {
        }
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            return ret;
        }	/*construct*/

        public tsf4g_tdr_csharp.TdrError.ErrorType pack (
         ref byte[] buffer, 
         int size, 
         ref int usedSize, 
         UInt32 cutVer)
        {
            // Rejects a null or empty array, or a size larger than the array. For example, a
            // 4-byte array with size 8 returns TDR_ERR_INVALID_BUFFER_PARAMETER without writing
            // anything.
            if(buffer == null 
               || (buffer.GetLength(0) == 0 ) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf,cutVer);
            // The caller's buffer and usedSize change only when every field was written. On an
            // error, usedSize keeps its old value.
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

            // A cutVer of 0 or above 1 is clamped to CURRVERSION, so 0 and 7 both become 1. With
            // both version constants at 1, the too-small branch cannot be reached.
            if( cutVer == 0 ||cutVer > CURRVERSION )
            {
                cutVer = CURRVERSION;
            }
            if( cutVer < BASEVERSION )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The two 16-bit fields come first and the 32-bit iRoomID last. Changing this order
            // changes the byte layout that unpack and load expect.
            ret = destBuf.writeInt16(nGameType);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            ret = destBuf.writeInt16(nSvrID);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            ret = destBuf.writeInt32(iRoomID);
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
            // usedSize is reported even when unpacking failed, so it shows how far the read buffer
            // got before the error.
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

            // Fields are assigned as they are read. If reading nSvrID or iRoomID fails, the fields
            // already read hold their new values and the later ones keep their old ones.
            ret = srcBuf.readInt16(ref nGameType);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            ret = srcBuf.readInt16(ref nSvrID);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            ret = srcBuf.readInt32(ref iRoomID);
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
            // do. Otherwise both read the same three fields in the same order.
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

            ret = srcBuf.readInt16(ref nGameType);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            ret = srcBuf.readInt16(ref nSvrID);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            ret = srcBuf.readInt32(ref iRoomID);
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

            // Each field is printed with its bracketed name in decimal format, and the first
            // printVariable error stops the output there.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[nGameType]","{0:d}",nGameType);  
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            }
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[nSvrID]","{0:d}",nSvrID);  
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            }
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iRoomID]","{0:d}",iRoomID);  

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
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and never writes sizeInfo.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        /// <summary>
        /// Written and read as a 16-bit value, ahead of nSvrID.
        /// </summary>
        public Int16 nGameType;
        public Int16 nSvrID;
        /// <summary>
        /// The only 32-bit field, always handled last.
        /// </summary>
        public Int32 iRoomID;
        
    }; /*CTFGameSessionInfo*/


}/**/
