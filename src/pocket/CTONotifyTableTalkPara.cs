/*
 * Converts a record of scalar fields and a length-prefixed byte text to and from the TDR binary
 * format. The record holds two Int16 values, a source Int32, two more Int16 values, an Int16
 * count, up to 1024 SByte entries of szMsg, and a destination Int32. construct sets the defaults.
 * pack writes a variable-length form that carries only nMsgLength text bytes, and unpack reads
 * that form back. load instead reads a fixed-width form whose text area is always 1024 bytes,
 * after calling disableEndian. visualize prints every field, with the text as hex bytes. The
 * byte-array overloads validate, wrap the array, and call the buffer overloads.
 */
using System;

namespace Pocket 
{
    public class CTONotifyTableTalkPara : tsf4g_csharp_interface {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public CTONotifyTableTalkPara() {
            // szMsg gets 1024 entries, the same bound the length checks use. pack, unpack, load
            // and visualize index it directly, so a shorter replacement array would not hold what
            // they address.
            szMsg = new SByte[1024];
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
        tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        	// Every scalar becomes -1 except nMsgLength, which becomes 0 so a fresh record carries
        	// no text. The contents of szMsg are not cleared.
        	nTableID = -1;
        	nRoomID = -1;
        	iSrcUin = -1;
        	nType = -1;
        	nTalkID = -1;
        	nMsgLength = 0;
        	iDstUin = -1;
            return error;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
            // On failure neither buffer nor usedSize is updated, even if some fields were already
            // written into the write buffer.
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 or above 1 becomes 1, and since BASEVERSION is 1 the check below never
            // fires with these constants.
            if(cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
            	
            if(BASEVERSION > cutVer)
            	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            // Fields go out in declaration order. With 2-byte Int16s and 4-byte Int32s the six
            // leading fields take 14 bytes, so a 5-byte text packs to 14 + 5 + 4 = 23 bytes.
            error = destBuf.writeInt16(nTableID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = destBuf.writeInt16(nRoomID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = destBuf.writeInt32(iSrcUin);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = destBuf.writeInt16(nType);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = destBuf.writeInt16(nTalkID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = destBuf.writeInt16(nMsgLength);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            // The count is checked only after it has been written. A bad value therefore returns
            // an error with the first six fields already in the buffer.
            if (0 > nMsgLength) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            	
            // Only counts from 0 to 1024 pass. 1024 is the full length of szMsg, so the loop index
            // stays inside the array.
            if (1024 < nMsgLength) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            	// Only the first nMsgLength entries of szMsg are sent; later entries are ignored,
            	// and a count of 0 writes no text.
            	for(int i = 0; i < nMsgLength; i++) {
                	error = destBuf.writeInt8(szMsg[i]);
                if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            	}
            // iDstUin follows the text, so its offset moves with nMsgLength. With a 5-byte text it
            // starts at offset 19.
            error = destBuf.writeInt32(iDstUin);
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
            // Wraps the array for reading. usedSize is set below whether or not decoding
            // succeeded.
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref destBuf,cutVer);
            usedSize = destBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Mirrors pack step for step, so bytes written by pack decode back to the same field
        /// values.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
            	
            if(BASEVERSION > cutVer)
            	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            error = srcBuf.readInt16(ref nTableID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = srcBuf.readInt16(ref nRoomID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = srcBuf.readInt32(ref iSrcUin);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = srcBuf.readInt16(ref nType);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = srcBuf.readInt16(ref nTalkID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = srcBuf.readInt16(ref nMsgLength);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            // The count read from the stream is checked before it drives the loop. A negative
            // value or one above 1024 stops decoding with the earlier fields already assigned.
            if (0 > nMsgLength) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            	
            if (1024 < nMsgLength) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            	// Fills only szMsg[0] to szMsg[nMsgLength-1]. Later entries keep what they held,
            	// so bytes from an earlier, longer text can remain in the array.
            	for(int i = 0; i < nMsgLength; i++) {
                	error = srcBuf.readInt8(ref szMsg[i]);
                if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            	}
            error = srcBuf.readInt32(ref iDstUin);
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
            // Same wrapping as unpack, but the buffer overload below expects the fixed-width
            // layout.
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref destBuf,cutVer);
            usedSize = destBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// load reads a fixed-width layout: the same six leading fields, then always 1024 text
        /// bytes, then iDstUin, for 14 + 1024 + 4 = 1042 bytes whatever nMsgLength holds.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,uint cutVer) {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
            	
            if(BASEVERSION > cutVer)
            	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            error = srcBuf.readInt16(ref nTableID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = srcBuf.readInt16(ref nRoomID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = srcBuf.readInt32(ref iSrcUin);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = srcBuf.readInt16(ref nType);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            error = srcBuf.readInt16(ref nTalkID);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            // Here nMsgLength is stored as read. It is not range-checked and does not bound the
            // loop that follows.
            error = srcBuf.readInt16(ref nMsgLength);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            	// Reads all 1024 entries, so the source must contain the full text area even for a
            	// short text, and szMsg must have at least 1024 entries.
            	for(int i = 0; i < 1024; i++) {
                	error = srcBuf.readInt8(ref szMsg[i]);
                if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            	}
            error = srcBuf.readInt32(ref iDstUin);
            if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
               return error;
            }
            return error;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
            tsf4g_tdr_csharp.TdrVisualBuf srcBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref srcBuf,indent,separator);
            // The text is returned even when rendering stopped early, so the caller can get
            // partial output with an error code.
            buffer = srcBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Renders the fields in wire order, each scalar through printVariable as a labelled
        /// decimal value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
            tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            	error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,  "[nTableID]", "{0:d}",nTableID);         
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            	error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,  "[nRoomID]", "{0:d}",nRoomID);         
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            	error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,  "[iSrcUin]", "{0:d}",iSrcUin);         
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            	error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,  "[nType]", "{0:d}",nType);         
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            	error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,  "[nTalkID]", "{0:d}",nTalkID);         
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            	error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,  "[nMsgLength]", "{0:d}",nMsgLength);         
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            	// The same 0 to 1024 range check as pack runs before the text is printed. On
            	// failure, the six scalars already rendered stay in destBuf.
            	if (0 > nMsgLength) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            	
            	if (1024 < nMsgLength) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            	// printArray writes the [szMsg] heading with the entry count, and the loop below
            	// supplies the bytes.
            	error = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,  "[szMsg]", nMsgLength);
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            	// Each byte is printed as 0x and two lowercase hex digits, with nothing in
            	// between. Negative SByte values format as their two's-complement byte, so 72
            	// gives 0x48 and -1 gives 0xff. One separator then closes the array.
            	for(int i = 0; i < nMsgLength; i++) {
                	error = destBuf.sprintf("0x{0:x2}", szMsg[i]);
                	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
                	return error;
                	}
            	}error = destBuf.sprintf("{0}", separator);
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            	// iDstUin is printed last, matching its position on the wire.
            	error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,  "[iDstUin]", "{0:d}",iDstUin);         
            	if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
            	return error;
            	}
            return error;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            // Checks only the array length against size, then defers to the buffer overload, which
            // does not read the buffer.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);
            return iRet;
        }
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo. The encoded
        /// length is available only through usedSize from pack, unpack or load.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf,ref uint sizeInfo) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }            public Int16 nTableID;
        public Int16 nRoomID;
        /// <summary>
        /// iSrcUin and iDstUin are the only Int32 fields. construct sets both to -1, and they sit
        /// on either side of the text in the encoding.
        /// </summary>
        public Int32 iSrcUin;
        public Int16 nType;
        public Int16 nTalkID;
        /// <summary>
        /// Number of leading szMsg entries that pack, unpack and visualize use. The valid range is
        /// 0 to 1024, and load reads it without applying that limit.
        /// </summary>
        public Int16 nMsgLength;
        /// <summary>
        /// A fixed 1024-entry array from the constructor. load fills every entry, while unpack
        /// fills only the first nMsgLength.
        /// </summary>
        public SByte[] szMsg;
        public Int32 iDstUin;
    }  
    
}
