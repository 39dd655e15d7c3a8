/*
 * Carries three 32-bit integers (a server ID, a room ID and an online count) and moves them
 * between objects and byte buffers. The byte-array overloads of pack, unpack and load check the
 * array, wrap it in a TdrWriteBuf or TdrReadBuf, and delegate to the buffer-object overloads.
 * Those overloads write or read the fields in the fixed order iServerID, iRoomID, iOnlineNum. load
 * differs from unpack only in first calling disableEndian on the reader. visualize renders the
 * same fields as text, and getSizeInfo never yields a size.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
  public class COnlineNum : tsf4g_csharp_interface
	 
	 {
	 	public COnlineNum()
	 	{
	 	}
	 	
	 	/// <summary>
	 	/// BASEVERSION and CURRVERSION are both 1, so every accepted cutVer ends up as 1 and no
	 	/// field is gated by version.
	 	/// </summary>
	 	public static readonly uint BASEVERSION  = 1;
		public static readonly uint CURRVERSION  = 1;


		public int iServerID;
		public int iRoomID;
		public int iOnlineNum;
	
		/// <summary>
		/// Sets no fields, so they keep whatever they held; on a fresh instance that is 0, because
		/// the empty constructor does not call this.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		 }

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or zero-length array, or a size larger than the array; a size of 0 or
			// below is not rejected by this check.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf bufObj = new TdrWriteBuf(ref buffer, size);
					
			TdrError.ErrorType iRet = pack(ref bufObj, cutVer);

			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// buffer is reassigned to the writer's begin array and usedSize is set only on
				// success; on failure the caller's usedSize is left unchanged.
				buffer = bufObj.getBeginPtr();
				usedSize = bufObj.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// A cutVer of 0 or above CURRVERSION is clamped to CURRVERSION. For example, 0 and 7
			// both become 1, so with both constants at 1 the lower-bound check below cannot fail.
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}

			if (cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// The write order must match unpack and load exactly, because the three 32-bit fields
			// are positional. The first write error is returned, with the earlier fields already
			// in the buffer.
			iRet = destBuf.writeInt32(iServerID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}		
			iRet = destBuf.writeInt32(iRoomID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}		
			iRet = destBuf.writeInt32(iOnlineNum );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}		
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
			 	return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf bufObj = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType	iRet = unpack(ref bufObj, cutVer);
			
			// usedSize is set even when unpacking fails, so it reports how far reading got before
			// the error.
			usedSize = bufObj.getUsedSize();

			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	    	
			if (cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	   		
			// On a mid-record error, fields read before it keep their new values and the later
			// ones keep their old values.
			iRet = srcBuf.readInt32(ref iServerID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iRoomID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iOnlineNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
			 	return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf bufObj = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType	iRet = this.load(ref bufObj, cutVer);
			
			usedSize = bufObj.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Turns off the reader's endian handling before any read; this is the only step that
			// separates load from unpack, and nothing here turns it back on.
			srcBuf.disableEndian();
	   		
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	    	
			if (cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	   		
			iRet = srcBuf.readInt32(ref iServerID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iRoomID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iOnlineNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf textEncode = new TdrVisualBuf();
				
			// buffer receives the text built so far even when a field fails to print.
			TdrError.ErrorType ret = visualize(ref textEncode, indent, separator);

			buffer = textEncode.getVisualBuf();
					
			return ret;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Each field is printed with its bracketed name and a decimal format, in the same
			// order as the binary layout.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iServerID]", "{0:d}", iServerID);
					
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoomID]", "{0:d}", iRoomID);
					
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iOnlineNum]", "{0:d}", iOnlineNum);
					
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// A non-empty array within size still ends at the not-set result below, so this check
			// only decides which error is returned.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
			 	return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf bufObj = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = getSizeInfo(	bufObj, ref sizeInfo);

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Ignores srcBuf and returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, so a record's size cannot
			// be learned from a buffer through this type.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}// end of class
	 
}// end of namespace
