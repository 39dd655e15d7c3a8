/*
 * Moves a length-prefixed signed-byte sequence between bUrlLen/szUrlInfo and TDR buffers. pack and
 * unpack use a variable layout: one length byte followed by exactly bUrlLen bytes. load reads the
 * length byte and then all 128 slots. The byte-array overloads check and wrap the caller's buffer
 * and delegate to the buffer overloads, visualize renders both fields as hex text, and the
 * size-info query always reports that none is set.
 */
using System;
using tsf4g_tdr_csharp;

namespace LorneDor
{
    public class GameMessageUrl : tsf4g_csharp_interface
    {
        /// <summary>
        /// Number of meaningful entries in szUrlInfo; pack, unpack and visualize accept 0 to 128
        /// and return TDR_ERR_REFER_SURPASS_COUNT above that, although the byte can hold up to 255.
        /// </summary>
        public  byte bUrlLen;
        public  sbyte[] szUrlInfo;
        /// <summary>
        /// Allocates all 128 slots so that any accepted length, and load's fixed read, index inside
        /// the array.
        /// </summary>
        public GameMessageUrl()
        {
            szUrlInfo = new sbyte[(int)(128)];
        }
        public  static readonly uint BASEVERSION = 1;
        public  static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
	        return iRet;
        }
        /// <summary>
        /// Replaces buffer with the write buffer's begin pointer and sets usedSize only when
        /// packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
	        {
		        buffer = destBuf.getBeginPtr();
		        usedSize = destBuf.getUsedSize();
	        }
	        
	        return iRet;
        }
        /// <summary>
        /// Writes 1 + bUrlLen bytes: a length of 10 gives 11 bytes, and a length of 0 writes just
        /// the length byte. cutVer 0 or anything above 1 is normalized to 1 before writing.
        /// </summary>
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
	
            iRet = destBuf.writeUInt8( bUrlLen );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			// The length byte is already in the buffer when this check fails, so a length of 129
			// leaves one written byte behind the error.
			if (128 < bUrlLen)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            for (int i = 0;i<bUrlLen; i++)
            {
	            iRet = destBuf.writeInt8( szUrlInfo[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
	        return iRet;
        }
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

		    TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		    usedSize = srcBuf.getUsedSize();

		    return iRet;
        }
        /// <summary>
        /// Reads the length, then that many bytes; slots past bUrlLen keep their previous contents,
        /// so bytes left over from an earlier, longer value remain in the array.
        /// </summary>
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
 	
            iRet = srcBuf.readUInt8( ref bUrlLen );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			// Stops before the loop would index past the 128-slot array.
			if (128 < bUrlLen)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            for (int i = 0;i<bUrlLen; i++)
            {
	            iRet = srcBuf.readInt8( ref szUrlInfo[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
	        return iRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size,ref int usedSize, UInt32 cutVer)
        {
		    if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		    usedSize = srcBuf.getUsedSize();
		
		    return iRet;
        }
        /// <summary>
        /// Always reads 1 + 128 = 129 bytes, with endian handling turned off on the shared buffer,
        /// and stores bUrlLen as read without the 128 limit.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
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
 	
            iRet = srcBuf.readUInt8( ref bUrlLen );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            for (int i = 0;i<128; i++)
            {
	            iRet = srcBuf.readInt8( ref szUrlInfo[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
	        return iRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
	        TdrVisualBuf visualBuf = new TdrVisualBuf();
	        TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();
	        return iRet;
        }

        /// <summary>
        /// Prints the length, then the first bUrlLen entries as two-digit hex, and closes the array
        /// with the separator; a length over the limit stops output after the length line.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
	        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bUrlLen]", "0x{0:x2}", bUrlLen);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			if (128 < bUrlLen)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szUrlInfo]",bUrlLen);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            for (int i = 0;i < bUrlLen; i++)
            {
 	            iRet = destBuf.sprintf("0x{0:x2}", szUrlInfo[i]);
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
                     return iRet;
	            }
            }
 	        iRet = destBuf.sprintf("{0}", separator);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
	        return iRet;
        }
        /// <summary>
        /// Checks size against the buffer and delegates; the result is always
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
		    if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
		
		    return iRet;

        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

        }
    }
}
