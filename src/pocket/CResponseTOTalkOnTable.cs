/*
 * Converts a reply body made of one unsigned 32-bit value, dwResultID, to and from the TDR binary
 * format. pack encodes it into a TdrWriteBuf, and unpack and load decode it from a TdrReadBuf.
 * load first calls disableEndian on its buffer. visualize prints the value as labelled decimal
 * text. The byte-array overloads validate the array and size, wrap the array, and defer to the
 * matching buffer overload. Results are reported as TdrError.ErrorType codes.
 */
using System;

namespace Pocket 
{
    public class CResponseTOTalkOnTable : tsf4g_csharp_interface {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Assigns nothing, so dwResultID keeps its current value: 0 on a new instance, or whatever
        /// was last set or read on a reused one.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
        tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            return error;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            // Accepts any size from 1 up to the array length; a null or empty array, or an
            // oversized size, fails before any encoding.
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
            // Only a successful pack hands back the buffer and the used byte count; on failure
            // both ref arguments are left alone.
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 or above CURRVERSION becomes 1. Because BASEVERSION is also 1, every
            // input ends at 1 and the too-small error below cannot be returned with these values.
            if(cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
            	
            if(BASEVERSION > cutVer)
            	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            // The encoded body is exactly this one UInt32. A write failure is returned as is.
            error = destBuf.writeUInt32(dwResultID);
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
            // usedSize is updated even when decoding fails, giving the number of bytes consumed
            // before the error.
            usedSize = destBuf.getUsedSize();
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
            	
            if(BASEVERSION > cutVer)
            	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            // Reads the same single UInt32 that pack writes, so pack and unpack round-trip the
            // value.
            error = srcBuf.readUInt32(ref dwResultID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            return error;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null ||(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref destBuf,cutVer);
            usedSize = destBuf.getUsedSize();
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,uint cutVer) {
            // The only difference from unpack: disableEndian is called on the buffer before
            // dwResultID is read.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
            	
            if(BASEVERSION > cutVer)
            	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            error = srcBuf.readUInt32(ref dwResultID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            return error;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
            tsf4g_tdr_csharp.TdrVisualBuf srcBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref srcBuf,indent,separator);
            // Copies out whatever text was produced, including partial text when the inner call
            // returned an error.
            buffer = srcBuf.getVisualBuf();
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            	// Prints [dwResultID] with the value in decimal. As an unsigned value it never
            	// shows a minus sign.
            	error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,  "[dwResultID]", "{0:d}",dwResultID);         
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            return error;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            // Checks the array length and size the way the other wrappers do, then defers to the
            // buffer overload, which ignores the contents.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf,ref uint sizeInfo) {
            // The result is always TDR_ERR_HAVE_NOT_SET_SIZEINFO and sizeInfo is never written, so
            // the encoded length has to come from the usedSize output of the other methods.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }            public UInt32 dwResultID;
    }  
    
}
