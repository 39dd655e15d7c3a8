/*
 * Converts a message body that holds one signed 32-bit value, iReserve, to and from the TDR binary
 * format of tsf4g_tdr_csharp. construct sets the value to -1. pack writes it to a TdrWriteBuf,
 * unpack and load read it back from a TdrReadBuf, and visualize renders it as labelled text. Each
 * byte-array overload checks its arguments, wraps the array in a buffer object and passes it to
 * the buffer overload of the same name, which handles the field. Outcomes come back as
 * TdrError.ErrorType codes, not exceptions.
 */
using System;

namespace Pocket 
{
    public class CReqTOUserEnterRoomMsgPara : tsf4g_csharp_interface {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Resets the instance to its default, iReserve = -1, and always returns TDR_NO_ERROR.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
        tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        	iReserve = -1;
            return error;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            // Rejects a null or empty array, or a size larger than the array, before any buffer
            // object is built.
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
            // buffer and usedSize are written only on success, so after a failed pack the caller's
            // usedSize keeps its earlier value.
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Clamps the version: a cutVer of 0 or above CURRVERSION becomes CURRVERSION. For
            // example, 0 or 5 become 1 and 1 stays 1. With BASEVERSION also 1, the check that
            // follows can only fail if these constants change.
            if(cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
            	
            if(BASEVERSION > cutVer)
            	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            // The whole encoded body is this one Int32, and any write error is passed straight
            // back.
            error = destBuf.writeInt32(iReserve);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            return error;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref destBuf,cutVer);
            // Unlike pack, this sets usedSize whatever the result, so after a failure it shows how
            // far reading got.
            usedSize = destBuf.getUsedSize();
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
            	
            if(BASEVERSION > cutVer)
            	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            error = srcBuf.readInt32(ref iReserve);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            return error;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref destBuf,cutVer);
            usedSize = destBuf.getUsedSize();
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,uint cutVer) {
            // Calling disableEndian on the source buffer is the only step that separates load from
            // unpack; the reading path after it is the same.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
            	
            if(BASEVERSION > cutVer)
            	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            error = srcBuf.readInt32(ref iReserve);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            return error;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
            tsf4g_tdr_csharp.TdrVisualBuf srcBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref srcBuf,indent,separator);
            // The text is copied out even when rendering failed, so the caller can receive partial
            // output together with an error code.
            buffer = srcBuf.getVisualBuf();
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            	// Emits the label [iReserve] and the value in decimal, so a freshly constructed
            	// instance shows -1.
            	error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,  "[iReserve]", "{0:d}",iReserve);         
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            return error;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);
            return iRet;
        }
        /// <summary>
        /// This type defines no size field, so the method always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, whatever the buffer holds.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf,ref uint sizeInfo) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }            public Int32 iReserve;
    }  
    
}
