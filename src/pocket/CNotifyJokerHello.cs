/*
 * Carries one 64-bit value, ullUin, as a versioned TDR message and converts it to and from bytes.
 * Encode packs the field into a scratch array and puts a 4-byte header of total length and
 * CURRVERSION in front of it. Decode skips those 4 bytes and unpacks the rest, and load reads the
 * same field after calling disableEndian on the read buffer. Each byte-array overload checks the
 * array, wraps it in a TdrReadBuf or TdrWriteBuf and hands it to the matching buffer overload.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CNotifyJokerHello : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cut version that pack, unpack and load accept;
        /// both are 1, so every cutVer here ends up as 1 after clamping.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public UInt64 ullUin;										/* 玩家uin  */
    	public CNotifyJokerHello()
        {
        	construct();
        }
        
    	public TdrError.ErrorType construct()
    	{
    		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    		
    		// construct sets ullUin to 1, not 0; the constructor calls it, so a new object packs 1
    		// until the field is assigned.
    		ullUin = 1;
    		return iRet;
    	}

        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int iSize = 0;
            // The payload goes into a 32764-byte scratch array first so that the 4-byte header can
            // be written ahead of it in the caller's buffer.
            byte[] sendData = new byte[32764];
            TdrError.ErrorType iRet = this.pack(ref sendData, 32764, ref iSize, 0);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // usedSize counts the header as well: if pack used 8 bytes, usedSize is 12, and
                // after HostToNetworkOrder bytes 0 and 1 hold 0x00 0x0C in big-endian order.
                usedSize = iSize + 4;
                Int16 usOutLen = (Int16)usedSize;
                usOutLen = IPAddress.HostToNetworkOrder(usOutLen);
                Byte[] vb = System.BitConverter.GetBytes(usOutLen);
                buffer[0] = vb[0];
                buffer[1] = vb[1];
                // Bytes 2 and 3 carry CURRVERSION in big-endian order, here 0x00 0x01.
                Int16 usVersion = (Int16)CURRVERSION;
                usVersion = IPAddress.HostToNetworkOrder(usVersion);
                vb = System.BitConverter.GetBytes(usVersion);
                buffer[2] = vb[0];
                buffer[3] = vb[1];
                // The caller's buffer must already be at least usedSize bytes long; the copy
                // writes into it and never resizes it.
                for (int i = 4; i < usedSize; ++i)
                {
                    buffer[i] = sendData[i - 4];
                }
            }
            else
            {
                // When pack fails, usedSize is zeroed and the caller's buffer is not written.
                usedSize = 0;
            }
            return iRet;
        }
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // Bytes 0 to 3 are skipped without being read, and the body is shifted to index 0. It
            // is unpacked as size - 4 bytes with cutVer 0, which unpack treats as CURRVERSION.
            byte[] sendData = new byte[size];
            for (int i = 4; i < size; ++i)
            {
                sendData[i - 4] = buffer[i];
            }
            int iUnpackedSize = 0;
            TdrError.ErrorType iRet = this.unpack(ref sendData, size - 4, ref iUnpackedSize, 0);
            return iRet;
        }
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if(null == buffer || 0== buffer.GetLength(0) || size > buffer.GetLength(0))
            {
        		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        	}
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // On success, buffer is replaced by what getBeginPtr returns and usedSize by the
                // bytes written; on failure both ref arguments keep their old values.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
        	TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        	
            // A cutVer of 0, or one above CURRVERSION, is replaced by CURRVERSION. A value still
            // below BASEVERSION then fails with TDR_ERR_CUTVER_TOO_SMALL before anything is
            // written.
            if ((0 == cutVer )||(CURRVERSION < cutVer))
            {
            	cutVer = CURRVERSION;
            }
            
            //检查是否降到最低版本
            if(BASEVERSION > cutVer)
            {
            	return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
        	iRet = destBuf.writeUInt64(ullUin);
        	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	{
        		return iRet;
        	}

            return iRet;
        }

    	public TdrError.ErrorType unpack(ref byte[] buffer,int size, ref int  usedSize, UInt32 cutVer)
    	{
			if(null == buffer || 0== buffer.GetLength(0) || size > buffer.GetLength(0))
            {
        		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        	}
        	
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpack fails, so it shows how far the read buffer got.
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
   		{
   			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
   			
            if ((0 == cutVer )||(CURRVERSION < cutVer))
            {
            	cutVer = CURRVERSION;
            }
            
            //检查是否降到最低版本
            if(BASEVERSION > cutVer)
            {
            	return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
   			
            iRet = srcBuf.readUInt64(ref ullUin );
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}

       		return iRet;
   		}

    	public TdrError.ErrorType load(ref byte[] buffer,int size, ref int  usedSize, UInt32 cutVer)
    	{
			if(null == buffer || 0== buffer.GetLength(0) || size > buffer.GetLength(0))
            {
        		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        	}
        	
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();	
				
			return iRet;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
   		{
   			// load differs from unpack only in calling disableEndian on srcBuf before it reads the
   			// same field.
   			srcBuf.disableEndian();
   			
   			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
   			
            if ((0 == cutVer )||(CURRVERSION < cutVer))
            {
            	cutVer = CURRVERSION;
            }
            
            //检查是否降到最低版本
            if(BASEVERSION > cutVer)
            {
            	return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet = srcBuf.readUInt64(ref ullUin );
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}
       		
       		return iRet;
   		}

		public TdrError.ErrorType visualize(ref string buffer,int  indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
				
			return iRet;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int  indent, char separator)
   		{
   			TdrError.ErrorType	iRet = TdrError.ErrorType.TDR_NO_ERROR;
       		
            // Prints the field as a labelled line in decimal format.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            return iRet;
   		}
		
    	/// <summary>
    	/// Checks the length arguments, then returns the result of the overload below, which is
    	/// always TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is left unchanged.
    	/// </summary>
    	public TdrError.ErrorType getSizeInfo(byte[] buffer,int size, ref UInt32 sizeInfo)
		{
			if(0== buffer.GetLength(0) || size > buffer.GetLength(0))
            {
        		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        	}
        	
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			
			return iRet;
		}
		
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
   		{
   			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
   		}		
    }
}
