/*
 * Holds a response made of a result code followed by seven nested player and game-info records,
 * and serializes them with TDR in one fixed order. pack, unpack and load pass a single shared
 * buffer through each nested record in turn, so the read or write position moves across all of
 * them. The last two records appear in the byte layout only when the cut version reaches 4 and 5;
 * when an older version is read, construct resets them instead. Encode and Decode add and remove a
 * 4-byte length-and-version header. visualize prints each record under a heading with its name.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CRspGetPlayerInfoPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// CURRVERSION 5 is the newest layout, and each VERSION_ constant below is the first cut
        /// version whose layout includes that record.
        /// </summary>
        public static readonly uint CURRVERSION = 5;
        /// <summary>
        /// With cutVer 3, neither stHPGameInfo nor stFBGameInfo is in the bytes; with 4, only
        /// stHPGameInfo is; with 5, both are.
        /// </summary>
        public static readonly uint VERSION_stHPGameInfo = 4;
        public static readonly uint VERSION_stFBGameInfo = 5;
        public int iResult;											/* 请求结果  */
        public CPocketPlayerInfo stPlayerInfo;
        public CPocketPlayerProfileInfo stProfileInfo;
        public CPlayerExtraIdentInfo stExtraIdentInfo;
        public CTFAllGameInfo stTFGameInfo;
        public CTOAllGameInfo stTOGameInfo;
        public CHPAllGameInfo stHPGameInfo;
        public CFBAllGameInfo stFBGameInfo;
    	public CRspGetPlayerInfoPara()
        {
            // The nested records are created before construct runs, because construct calls
            // construct on each of them and a null field would throw there.
            stPlayerInfo = new CPocketPlayerInfo();
            stProfileInfo = new CPocketPlayerProfileInfo();
            stExtraIdentInfo = new CPlayerExtraIdentInfo();
            stTFGameInfo = new CTFAllGameInfo();
            stTOGameInfo = new CTOAllGameInfo();
            stHPGameInfo = new CHPAllGameInfo();
            stFBGameInfo = new CFBAllGameInfo();
        	construct();
        }
        
    	public TdrError.ErrorType construct()
    	{
    		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    		
    		// iResult starts at -1, which is the value packed if the field is never set.
    		iResult = -1;
    		// The nested records are constructed in field order, and the first error stops the
    		// chain, so later records keep only what their own constructors set.
    		iRet = stPlayerInfo.construct();
    		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
    		{
    			return iRet;
    		}
    		iRet = stProfileInfo.construct();
    		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
    		{
    			return iRet;
    		}
    		iRet = stExtraIdentInfo.construct();
    		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
    		{
    			return iRet;
    		}
    		iRet = stTFGameInfo.construct();
    		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
    		{
    			return iRet;
    		}
    		iRet = stTOGameInfo.construct();
    		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
    		{
    			return iRet;
    		}
    		iRet = stHPGameInfo.construct();
    		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
    		{
    			return iRet;
    		}
    		iRet = stFBGameInfo.construct();
    		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
    		{
    			return iRet;
    		}
    		
    		return iRet;
    	}

        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int iSize = 0;
            // The body is packed into a 32764-byte scratch array first so that the 4-byte header
            // can be placed ahead of it in the caller's buffer.
            byte[] sendData = new byte[32764];
            TdrError.ErrorType iRet = this.pack(ref sendData, 32764, ref iSize, 0);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // Worked example: if pack wrote 100 bytes, usedSize is 104, bytes 0 and 1 become
                // 0x00 0x68, and bytes 2 and 3 hold CURRVERSION as 0x00 0x05, both in big-endian
                // order from HostToNetworkOrder.
                usedSize = iSize + 4;
                Int16 usOutLen = (Int16)usedSize;
                usOutLen = IPAddress.HostToNetworkOrder(usOutLen);
                Byte[] vb = System.BitConverter.GetBytes(usOutLen);
                buffer[0] = vb[0];
                buffer[1] = vb[1];
                Int16 usVersion = (Int16)CURRVERSION;
                usVersion = IPAddress.HostToNetworkOrder(usVersion);
                vb = System.BitConverter.GetBytes(usVersion);
                buffer[2] = vb[0];
                buffer[3] = vb[1];
                // The caller's buffer must already be at least usedSize bytes long; it is written
                // in place and never resized.
                for (int i = 4; i < usedSize; ++i)
                {
                    buffer[i] = sendData[i - 4];
                }
            }
            else
            {
                // When pack fails, usedSize is zeroed and nothing is copied into the caller's
                // buffer.
                usedSize = 0;
            }
            return iRet;
        }
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // The header is skipped without being read, and the body is unpacked with cutVer 0,
            // meaning CURRVERSION 5. It must therefore contain every record, including
            // stHPGameInfo and stFBGameInfo, whatever version the header states.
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
                // bytes written; on failure both ref arguments are left as they were.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
        	TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        	
            // A cutVer of 0, or one above 5, becomes 5, so callers can pass 0 for the newest
            // layout. A value below BASEVERSION after that is rejected before anything is written.
            if ((0 == cutVer )||(CURRVERSION < cutVer))
            {
            	cutVer = CURRVERSION;
            }
            
            //检查是否降到最低版本
            if(BASEVERSION > cutVer)
            {
            	return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
        	// The order of writes here is the byte layout; unpack and load read in exactly this
        	// order, and changing the order in one of them without the others shifts every later
        	// field.
        	iRet = destBuf.writeInt32(iResult);
        	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	{
        		return iRet;
        	}

        	// Each nested record gets the same destBuf and cutVer, so the records append one after
        	// another and all follow the same version cut.
        	iRet = stPlayerInfo.pack(ref destBuf, cutVer);
        	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	{
        		return iRet;
        	}

        	iRet = stProfileInfo.pack(ref destBuf, cutVer);
        	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	{
        		return iRet;
        	}

        	iRet = stExtraIdentInfo.pack(ref destBuf, cutVer);
        	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	{
        		return iRet;
        	}

        	iRet = stTFGameInfo.pack(ref destBuf, cutVer);
        	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	{
        		return iRet;
        	}

        	iRet = stTOGameInfo.pack(ref destBuf, cutVer);
        	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
        	{
        		return iRet;
        	}
        	
        	// Worked example: with cutVer 4, stHPGameInfo is written, and because 5 > 4,
        	// stFBGameInfo is skipped, so the body ends after stHPGameInfo.
        	if(VERSION_stHPGameInfo <= cutVer)
        	{
        		iRet = stHPGameInfo.pack(ref destBuf, cutVer);
        		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
        	}
        	
        	if(VERSION_stFBGameInfo <= cutVer)
        	{
        		iRet = stFBGameInfo.pack(ref destBuf, cutVer);
        		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
        			return iRet;
        		}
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
			// usedSize is set even when unpack fails, so it shows how far reading got before the
			// error.
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		
		/// <summary>
		/// The body does not record which version it was packed with, so the reader must pass the
		/// same cutVer the writer used; a mismatch makes the optional records be read from the
		/// wrong bytes or ignored.
		/// </summary>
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
   			
            // Fields are read in the same order pack wrote them; the first failing read returns at
            // once, leaving later fields with their previous values.
            iRet = srcBuf.readInt32(ref iResult );
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}

            iRet = stPlayerInfo.unpack(ref srcBuf, cutVer);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}

            iRet = stProfileInfo.unpack(ref srcBuf, cutVer);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}

            iRet = stExtraIdentInfo.unpack(ref srcBuf, cutVer);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}

            iRet = stTFGameInfo.unpack(ref srcBuf, cutVer);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}

            iRet = stTOGameInfo.unpack(ref srcBuf, cutVer);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}
            
            // For cutVer below 4, the bytes hold no stHPGameInfo, so the record is reset with
            // construct and does not keep values from an earlier unpack into this object.
            if(VERSION_stHPGameInfo <= cutVer)
            {
            	iRet = stHPGameInfo.unpack(ref srcBuf, cutVer);
            	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            	{
            		return iRet;
            	}
            }
            else
            {
            	iRet = stHPGameInfo.construct();
            	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            	{
            		return iRet;
            	}
            }
            
            // Likewise, for cutVer 4 or lower the stFBGameInfo record is reset to its defaults,
            // because no bytes for it follow.
            if(VERSION_stFBGameInfo <= cutVer)
            {
            	iRet = stFBGameInfo.unpack(ref srcBuf, cutVer);
            	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            	{
            		return iRet;
            	}
            }
            else
            {
            	iRet = stFBGameInfo.construct();
            	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            	{
            		return iRet;
            	}
            }
            
       		return iRet;
   		}

    	public TdrError.ErrorType load(ref byte[] buffer,int size, ref int  usedSize, UInt32 cutVer)
    	{
			// Same checks as unpack: a null or empty array, or a size larger than the array, is
			// rejected before any read.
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
   			// disableEndian is called once on srcBuf, and that same buffer is then passed to every
   			// nested load below.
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
            
            iRet = srcBuf.readInt32(ref iResult );
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}
       		
            iRet = stPlayerInfo.load(ref srcBuf, cutVer);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}
       		
            iRet = stProfileInfo.load(ref srcBuf, cutVer);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}
       		
            iRet = stExtraIdentInfo.load(ref srcBuf, cutVer);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}
       		
            iRet = stTFGameInfo.load(ref srcBuf, cutVer);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}
       		
            iRet = stTOGameInfo.load(ref srcBuf, cutVer);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
       			return iRet;
       		}
       		
            // Version gating matches unpack, so a cutVer below 4 or 5 resets the missing records
            // with construct instead of reading them.
            if(VERSION_stHPGameInfo <= cutVer)
            {
            	iRet = stHPGameInfo.load(ref srcBuf, cutVer);
            	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            	{
            		return iRet;
            	}
            }
            else
            {
            	iRet = stHPGameInfo.construct();
            	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            	{
            		return iRet;
            	}
            }
            
            if(VERSION_stFBGameInfo <= cutVer)
            {
            	iRet = stFBGameInfo.load(ref srcBuf, cutVer);
            	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            	{
            		return iRet;
            	}
            }
            else
            {
            	iRet = stFBGameInfo.construct();
            	if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            	{
            		return iRet;
            	}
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
       		
            // The result code comes first, as a labelled decimal line.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            // Each record gets a heading line from printVariable with its name, then prints its
            // own fields. A non-negative indent is raised by one, so indent 0 prints the record's
            // fields at indent 1; a negative indent is passed unchanged.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerInfo]", true);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            if (0 > indent) //不缩进  
            {
                iRet = stPlayerInfo.visualize(ref destBuf, indent, separator);
            }
            else //缩减  
            {
                iRet = stPlayerInfo.visualize(ref destBuf, indent + 1, separator);
            }
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stProfileInfo]", true);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            if (0 > indent) //不缩进  
            {
                iRet = stProfileInfo.visualize(ref destBuf, indent, separator);
            }
            else //缩减  
            {
                iRet = stProfileInfo.visualize(ref destBuf, indent + 1, separator);
            }
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stExtraIdentInfo]", true);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            if (0 > indent) //不缩进  
            {
                iRet = stExtraIdentInfo.visualize(ref destBuf, indent, separator);
            }
            else //缩减  
            {
                iRet = stExtraIdentInfo.visualize(ref destBuf, indent + 1, separator);
            }
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTFGameInfo]", true);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            if (0 > indent) //不缩进  
            {
                iRet = stTFGameInfo.visualize(ref destBuf, indent, separator);
            }
            else //缩减  
            {
                iRet = stTFGameInfo.visualize(ref destBuf, indent + 1, separator);
            }
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTOGameInfo]", true);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            if (0 > indent) //不缩进  
            {
                iRet = stTOGameInfo.visualize(ref destBuf, indent, separator);
            }
            else //缩减  
            {
                iRet = stTOGameInfo.visualize(ref destBuf, indent + 1, separator);
            }
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            
            // Unlike pack, visualize prints stHPGameInfo and stFBGameInfo without checking any
            // version, showing whatever the records currently hold.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stHPGameInfo]", true);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            if (0 > indent) //不缩进  
            {
                iRet = stHPGameInfo.visualize(ref destBuf, indent, separator);
            }
            else //缩减  
            {
                iRet = stHPGameInfo.visualize(ref destBuf, indent + 1, separator);
            }
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stFBGameInfo]", true);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
            if (0 > indent) //不缩进  
            {
                iRet = stFBGameInfo.visualize(ref destBuf, indent, separator);
            }
            else //缩减  
            {
                iRet = stFBGameInfo.visualize(ref destBuf, indent + 1, separator);
            }
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }
       		return iRet;
   		}
		
    	public TdrError.ErrorType getSizeInfo(byte[] buffer,int size, ref UInt32 sizeInfo)
		{
			// Checks the length arguments, then returns the result of the overload below, which is
			// always TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is never written.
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
