/*
 * Defines four fixed-layout message records that each read themselves from and write themselves to
 * byte buffers through the tsf4g TDR buffer types, and can also print themselves as readable text.
 * Every record follows the same pattern: a byte-array overload checks the buffer arguments, wraps
 * the array in a TdrReadBuf or TdrWriteBuf, and calls the buffer overload that does the
 * field-by-field work in declaration order. pack and unpack write or read only the entries that
 * the length byte counts. load reads every slot of a fixed-size array whatever the length byte
 * says. Each step returns at the first error code that is not TDR_NO_ERROR.
 */
namespace LorneDor
{
	using tsf4g_tdr_csharp;
		
	/// <summary>
	/// Wire record holding a one-byte count followed by that many 32-bit scores, with room for at
	/// most two.
	/// </summary>
	public class CPacketNotifyViewSNKScore : tsf4g_csharp_interface
	{
		/// <summary>
		/// Both bounds are 1, so any cutVer passed to the methods below is normalised to 1 before
		/// use.
		/// </summary>
		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;
		
		/// <summary>
		/// The array always has two slots. The count field, not the array length, decides how many
		/// of them are written, read or printed.
		/// </summary>
		public CPacketNotifyViewSNKScore()
		{
			SNKScoreList = new int[2];
		}
		
		/// <summary>
		/// Returns success without touching any field, so an instance keeps whatever the
		/// constructor or earlier calls left in it.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


			return iRet;
		}	
		
		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array, before any byte is
		/// written.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer )
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer,size );
			TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
			if( iRet == TdrError.ErrorType.TDR_NO_ERROR )
			{
        		// buffer and usedSize are reassigned only when the pack succeeds. On any error the
        		// caller's array reference and usedSize keep their previous values.
        		buffer = destBuf.getBeginPtr();
				usedSize = (int)(destBuf.getUsedSize());
			}
			return iRet;
		}
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			
			// A cutVer of 0 or above CURRVERSION becomes CURRVERSION. For example, 0 becomes 1 and
			// 5 becomes 1.
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// The count byte goes out before it is range-checked. A failing pack therefore has
			// already written this one byte into destBuf.
			iRet = destBuf.writeUInt8(bSNKScoreCount);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// SNKScoreList has only two slots, while a byte count can reach 255. Any count of 3 or
			// more returns here instead of indexing past the array.
			if(bSNKScoreCount > 2)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT ;
			}
			
			
			// With a count of 2 the record takes 1 + 2×4 = 9 bytes. With a count of 0 it takes
			// only the single count byte.
			for(int i1=0; i1<bSNKScoreCount; ++i1)
			{
				iRet = destBuf.writeInt32(SNKScoreList[i1]);
				if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			
			return iRet;
		}
		
		/// <summary>
		/// Uses the same argument checks as pack. After them, usedSize is always set from the read
		/// buffer, even when unpack fails partway.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf( ref buffer,size);
			TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
			// On failure this still reports how many bytes were consumed before the error, so
			// callers must check iRet rather than usedSize.
			usedSize = (int)(srcBuf.getUsedSize());
			return iRet;
		}
		
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// The count is stored straight into the field. If the next check rejects it,
			// bSNKScoreCount keeps the out-of-range value.
			iRet = srcBuf.readUInt8(ref bSNKScoreCount);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// This is the same bound as in pack and keeps readInt32 below from writing past the
			// two-element array.
			if(bSNKScoreCount > 2)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT ;
			}
			
			
			for(int i1=0; i1<bSNKScoreCount; ++i1)
			{
				// The scores fill slots 0..count-1. Slots beyond the count keep their earlier
				// contents rather than being cleared.
				iRet = srcBuf.readInt32(ref SNKScoreList[i1]);
				if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			
			return iRet;
		}	
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf( ref buffer,size );
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = (int)(srcBuf.getUsedSize());
			return iRet;
		}
		
		/// <summary>
		/// Unlike unpack, this reads a fixed layout: the count byte and then both array slots,
		/// always 1 + 2×4 = 9 bytes.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Endian handling on the read buffer is turned off before any field is read, so load
			// and unpack can decode the same bytes differently.
			srcBuf.disableEndian();
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readUInt8(ref bSNKScoreCount);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// The loop runs over all two slots regardless of bSNKScoreCount. The count byte is
			// read but not range-checked here.
			for(int i1=0; i1<2; ++i1)
			{
				iRet = srcBuf.readInt32(ref SNKScoreList[i1]);
				if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			
			return iRet;
		}	
		/// <summary>
		/// Builds the text in a fresh TdrVisualBuf and copies it out into buffer, whatever the
		/// returned error code.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// The count prints as two hex digits, so a count of 2 appears as 0x02.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSNKScoreCount]", "0x{0:x2}", bSNKScoreCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// The count line has already been written when this check fails, so the text ends
			// early without the score list.
			if(bSNKScoreCount > 2)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT ;
			}
			
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[SNKScoreList]", bSNKScoreCount );
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			for(int i1=0; i1<bSNKScoreCount; ++i1)
			{
				// Each counted score prints in decimal, and the whole list is followed by one
				// separator character.
				iRet = destBuf.sprintf("{0:d}", SNKScoreList[i1]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}", separator); 
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}	
		/// <summary>
		/// The array is not checked for null here, unlike the other wrappers. Whenever the
		/// arguments pass the length checks, the result comes from the overload below.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0)==0 || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so this
		/// record cannot report its size from a buffer.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}	

		/// <summary>
		/// Must stay within 0..2 for pack, unpack and visualize to succeed.
		/// </summary>
		public byte bSNKScoreCount; /* version [1, 1]   refer to SNKScoreList */
		public int[] SNKScoreList; /* version [1, 1]    */
	}

	/// <summary>
	/// Wire record of a scene ID, a win limit and a length-prefixed string of signed bytes held in
	/// a 256-byte array.
	/// </summary>
	public class CPacketRecommendJumpInfo : tsf4g_csharp_interface
	{
		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;
		
		public CPacketRecommendJumpInfo()
		{
			// 256 slots cover every value a byte length can hold (0..255). For this reason pack
			// and unpack need no bound check on bStringLen.
			szStringInfo = new sbyte[256];
		}
		
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


			return iRet;
		}	
		
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer )
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer,size );
			TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
			if( iRet == TdrError.ErrorType.TDR_NO_ERROR )
			{
        		buffer = destBuf.getBeginPtr();
				usedSize = (int)(destBuf.getUsedSize());
			}
			return iRet;
		}
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// Layout is the 4-byte scene ID, the 4-byte win limit, the length byte, then exactly
			// bStringLen bytes. A length of 3 gives 4 + 4 + 1 + 3 = 12 bytes.
			iRet = destBuf.writeUInt32(dwSceneID);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iWinLimit);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = destBuf.writeUInt8(bStringLen);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			// Bytes past bStringLen are not written, and no terminator is added.
			for(int i1=0; i1<bStringLen; ++i1)
			{
				iRet = destBuf.writeInt8(szStringInfo[i1]);
				if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf( ref buffer,size);
			TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
			usedSize = (int)(srcBuf.getUsedSize());
			return iRet;
		}
		
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// Fields are read in the same order pack writes them, and each failed read stops the
			// method at once.
			iRet = srcBuf.readUInt32(ref dwSceneID);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iWinLimit);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readUInt8(ref bStringLen);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			// Only the first bStringLen slots are overwritten. Later slots keep their old bytes,
			// so readers must rely on the length and not on the array contents.
			for(int i1=0; i1<bStringLen; ++i1)
			{
				iRet = srcBuf.readInt8(ref szStringInfo[i1]);
				if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			
			return iRet;
		}	
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf( ref buffer,size );
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = (int)(srcBuf.getUsedSize());
			return iRet;
		}
		
		/// <summary>
		/// This fixed layout always consumes 4 + 4 + 1 + 256 = 265 bytes, unlike unpack's
		/// length-driven layout.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readUInt32(ref dwSceneID);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iWinLimit);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readUInt8(ref bStringLen);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// All 256 string slots are read, so the source must hold the full array even when
			// bStringLen is small.
			for(int i1=0; i1<256; ++i1)
			{
				iRet = srcBuf.readInt8(ref szStringInfo[i1]);
				if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			
			return iRet;
		}	
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// The scene ID and win limit print in decimal, while the length prints as two hex
			// digits.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwSceneID]", "{0:d}", dwSceneID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWinLimit]", "{0:d}", iWinLimit);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStringLen]", "0x{0:x2}", bStringLen);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// Prints the array header with bStringLen as its count, then each counted byte in hex.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szStringInfo]", bStringLen );
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			for(int i1=0; i1<bStringLen; ++i1)
			{
				// Each byte prints as 0x followed by two hex digits, with no character decoding of
				// the BASE64 text.
				iRet = destBuf.sprintf("0x{0:x2}", szStringInfo[i1]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}", separator); 
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}	
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0)==0 || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, as in the other records.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}	

		public uint dwSceneID; /* version [1, 1]   */ /* 场景ID */
		public int iWinLimit; /* version [1, 1]    */ /* 胜利场次，0=所有场次都推荐 */
		public byte bStringLen; /* version [1, 1]   refer to szStringInfo */ /* 角度字符串长度 */
		public sbyte[] szStringInfo; /* version [1, 1]   charset[BASE64]    */ /* 玩家在该场景中的玩法推荐角度信息，没有摇杆动作则传空字符串 */
	}

	/// <summary>
	/// Wire record consisting of a single signed byte. It has no constructor because it holds no
	/// array.
	/// </summary>
	public class CPacketStart : tsf4g_csharp_interface
	{
		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;
		
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


			return iRet;
		}	
		
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer )
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer,size );
			TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
			if( iRet == TdrError.ErrorType.TDR_NO_ERROR )
			{
        		buffer = destBuf.getBeginPtr();
				usedSize = (int)(destBuf.getUsedSize());
			}
			return iRet;
		}
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// pack, unpack and load all move exactly this one byte, so each of them uses one byte
			// of buffer on success.
			iRet = destBuf.writeInt8(chStartGamer);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf( ref buffer,size);
			TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
			usedSize = (int)(srcBuf.getUsedSize());
			return iRet;
		}
		
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt8(ref chStartGamer);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}	
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf( ref buffer,size );
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = (int)(srcBuf.getUsedSize());
			return iRet;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// This record is a single byte, so turning off endian handling does not change what
			// load reads from it.
			srcBuf.disableEndian();
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt8(ref chStartGamer);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}	
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Prints the signed byte as two hex digits under its field name.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chStartGamer]", "0x{0:x2}", chStartGamer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}	
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0)==0 || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}	

		public sbyte chStartGamer; /* version [1, 1]   */ /* 开始游戏请求  */
	}

	/// <summary>
	/// Reply record with the same one-signed-byte layout as CPacketStart, carrying only chReserve.
	/// </summary>
	public class CPacketStartAnswer : tsf4g_csharp_interface
	{
		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;
		
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


			return iRet;
		}	
		
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer )
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer,size );
			TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
			if( iRet == TdrError.ErrorType.TDR_NO_ERROR )
			{
        		buffer = destBuf.getBeginPtr();
				usedSize = (int)(destBuf.getUsedSize());
			}
			return iRet;
		}
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// This is the only field, so a successful pack writes one byte and leaves usedSize at
			// 1.
			iRet = destBuf.writeInt8(chReserve);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf( ref buffer,size);
			TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
			usedSize = (int)(srcBuf.getUsedSize());
			return iRet;
		}
		
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt8(ref chReserve);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}	
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || (buffer.GetLength(0)==0) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf( ref buffer,size );
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = (int)(srcBuf.getUsedSize());
			return iRet;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Kept for symmetry with the other load methods. It reads the same single byte that
			// unpack reads.
			srcBuf.disableEndian();
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( cutVer == 0 || cutVer > CURRVERSION )
				cutVer = CURRVERSION;
			
			if( cutVer < BASEVERSION  )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt8(ref chReserve);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}	
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Output matches CPacketStart apart from the field label.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chReserve]", "0x{0:x2}", chReserve);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}	
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0)==0 || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, so the byte-array overload above can
			// only return this code or a buffer-parameter error.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}	

		/// <summary>
		/// A single signed byte. Its value is carried through pack, unpack and load unchanged.
		/// </summary>
		public sbyte chReserve; /* version [1, 1]    */
	}
}
