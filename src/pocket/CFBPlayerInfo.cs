/*
 * Holds one player's state record and converts it between this object and TDR byte buffers, and
 * can also dump it as text. Each byte-array entry point checks the buffer, wraps it in a
 * TdrWriteBuf or TdrReadBuf and hands off to the buffer overload. That overload clamps cutVer and
 * then moves the fields one at a time in a fixed order, stopping at the first code that is not
 * success. pack and unpack use a variable layout in which bXZCoinTypeCount decides how many
 * astXZInfoList entries are carried, while load reads a layout that always holds all 20 entries.
 * pack, unpack, load and visualize walk the fields in the same order, so adding, removing or
 * reordering a field means changing all four.
 */
namespace Pocket
{
	using System;
	using tsf4g_tdr_csharp;

	
	public class CFBPlayerInfo : tsf4g_csharp_interface
	{
		/// <summary>
		/// Both versions are 1, so after the clamp in every serializer cutVer always ends as 1: 0
		/// becomes 1, 5 becomes 1, and 1 stays 1. The BASEVERSION check therefore cannot fail while
		/// both stay equal.
		/// </summary>
		public static readonly uint BASEVERSION = (uint)(1);
		public static readonly uint CURRVERSION = (uint)(1);
		/// <summary>
		/// bStatus values, as FB_PLAYER_STATE: 3 all in (waits for the cards), 4 out after a lost compare.
		/// </summary>
		public enum enmStatus
		{
			EPS_WAIT_CARD = 3,
			EPS_COMPARE_LOS = 4,
		}
		public  short nPlatID;
		public  uint dwUin;
		public  byte bStatus;
		public  byte bSeatNum;
		public  int iLastXZNum;
		public  byte bHasSeeCard;
		public  long llAlreadyXZNum;
		public  long llCoinNum;
		/// <summary>
		/// Always 2 bytes on the wire. The serializers index elements 0 and 1 directly, so this
		/// array must keep a length of at least 2.
		/// </summary>
		public  byte[] szCardCharArray;
		public  int iXuePinTicket;
		/// <summary>
		/// Number of astXZInfoList entries in use. pack, unpack and visualize reject any value
		/// above 20 with TDR_ERR_REFER_SURPASS_COUNT.
		/// </summary>
		public  byte bXZCoinTypeCount;
		/// <summary>
		/// Fixed capacity of 20, filled by the constructor. Only the first bXZCoinTypeCount entries
		/// are packed, unpacked or printed.
		/// </summary>
		public  CXZInfo[] astXZInfoList;
		public  byte bOutType;
	
		

		
		public CFBPlayerInfo()
		{
			// Both arrays are allocated up front so that unpack and load can fill the elements in
			// place. A shorter replacement array would send the fixed loops out of range.
			szCardCharArray = new byte[2];

			astXZInfoList = new CXZInfo[20];
			for (int i = 0; i < 20; i++)
			{
				astXZInfoList[i] = new CXZInfo();
			}
		}
	
		
		/// <summary>
		/// Returns success without touching any field, so the defaults are whatever the constructor
		/// set.
		/// </summary>
		public TdrError.ErrorType construct() 
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			
			return ret;
		}
	
	
	
		/// <summary>
		/// Rejects a null or empty buffer, or one shorter than size, before writing anything.
		/// buffer and usedSize are updated only on success, so after a failure usedSize keeps the
		/// caller's value.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( ( buffer == null) || (0 == buffer.GetLength(0)) || (buffer.GetLength(0) < size) )
	        {
	            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
	
	        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
	        TdrError.ErrorType ret = pack(ref destBuf, cutVer);
	        if (TdrError.ErrorType.TDR_NO_ERROR == ret)
	        {
	            buffer = destBuf.getBeginPtr();
	            usedSize = destBuf.getUsedSize();
	        }
	
	        return ret;
		}
	
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
	
			// Clamps the version: 0, or anything above CURRVERSION, means the current version.
			if ((cutVer == 0) || (cutVer > CURRVERSION))
			{
				cutVer = CURRVERSION;
			}
	    
	        if (cutVer < BASEVERSION)
	        {
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
	
			
			// Field order is nPlatID (int16), dwUin (uint32), bStatus, bSeatNum, iLastXZNum
			// (int32), bHasSeeCard, two int64 amounts, 2 card bytes, iXuePinTicket (int32), the
			// count byte, the entries, then bOutType. The fixed part is 2+4+1+1+4+1+8+8+2+4+1+1 =
			// 37 bytes, so a record with no entries packs to 37 bytes.
			ret = destBuf.writeInt16(this.nPlatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = destBuf.writeUInt32(this.dwUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = destBuf.writeUInt8(this.bStatus);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = destBuf.writeUInt8(this.bSeatNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = destBuf.writeInt32(this.iLastXZNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = destBuf.writeUInt8(this.bHasSeeCard);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = destBuf.writeInt64(this.llAlreadyXZNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = destBuf.writeInt64(this.llCoinNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	
			for( int i = 0; i < 2; i++ )
			{
				
				ret = destBuf.writeUInt8(szCardCharArray[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			}
	     
			ret = destBuf.writeInt32(this.iXuePinTicket);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = destBuf.writeUInt8(this.bXZCoinTypeCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
			
			// The count byte has already been written when this check fails, so destBuf holds a
			// partial record. The byte-array wrapper then leaves usedSize unchanged.
			if (this.bXZCoinTypeCount > 20)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Each CXZInfo packs itself with the same clamped cutVer.
			for( int i = 0; i < this.bXZCoinTypeCount; i++ )
			{
				
				ret = astXZInfoList[i].pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != ret )
				{
					return ret;
				}
			}
	     
			ret = destBuf.writeUInt8(this.bOutType);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
	
			return ret;
		}
	
		
		/// <summary>
		/// Unlike the pack wrapper, this sets usedSize even when unpacking fails, reporting how
		/// many bytes were read before the stop.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( ( buffer == null) || (0 == buffer.GetLength(0)) || (buffer.GetLength(0) < size) )
	        {
	            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
	
	        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	        TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
	        usedSize = srcBuf.getUsedSize();
	        
	        return ret;
		}
	
		
		/// <summary>
		/// Reads in exactly the order pack writes, into this object's existing fields and arrays.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
	
			if ((cutVer == 0) || (cutVer > CURRVERSION))
			{
				cutVer = CURRVERSION;
			}
	    
	        if (cutVer < BASEVERSION)
	        {
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
	
			
			ret = srcBuf.readInt16(ref this.nPlatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readUInt32(ref this.dwUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readUInt8(ref this.bStatus);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readUInt8(ref this.bSeatNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readInt32(ref this.iLastXZNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readUInt8(ref this.bHasSeeCard);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readInt64(ref this.llAlreadyXZNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readInt64(ref this.llCoinNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	
			for( int i = 0; i < 2; i++ )
			{
				
				ret = srcBuf.readUInt8(ref szCardCharArray[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			}
	     
			ret = srcBuf.readInt32(ref this.iXuePinTicket);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readUInt8(ref this.bXZCoinTypeCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
			
			// The count is checked before any entry is read, so a count above 20 stops before
			// astXZInfoList is indexed past its capacity. Fields read up to that point stay
			// overwritten.
			if (this.bXZCoinTypeCount > 20)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Entries beyond the count keep whatever they held before.
			for( int i = 0; i < this.bXZCoinTypeCount; i++ )
			{
				
				ret = astXZInfoList[i].unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != ret )
				{
					return ret;
				}
			}
	     
			ret = srcBuf.readUInt8(ref this.bOutType);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
	
			return ret;
			
		}
		
		/// <summary>
		/// Same wrapper shape as the unpack wrapper, including setting usedSize on failure, but it
		/// delegates to load.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( ( buffer == null) || (0 == buffer.GetLength(0)) || (buffer.GetLength(0) < size) )
	        {
	            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
	
	        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	        TdrError.ErrorType ret = load(ref srcBuf, cutVer);
	        usedSize = srcBuf.getUsedSize();
	        
	        return ret;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// load calls disableEndian on the read buffer before reading, which unpack does not.
			// srcBuf is passed by ref, so the call acts on the caller's buffer.
			srcBuf.disableEndian();
	
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
	
			if ((cutVer == 0) || (cutVer > CURRVERSION))
			{
				cutVer = CURRVERSION;
			}
	    
	        if (cutVer < BASEVERSION)
	        {
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
	
			
			ret = srcBuf.readInt16(ref this.nPlatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readUInt32(ref this.dwUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readUInt8(ref this.bStatus);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readUInt8(ref this.bSeatNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readInt32(ref this.iLastXZNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readUInt8(ref this.bHasSeeCard);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readInt64(ref this.llAlreadyXZNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			ret = srcBuf.readInt64(ref this.llCoinNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	
			for( int i = 0; i < 2; i++ )
			{
				
				ret = srcBuf.readUInt8(ref szCardCharArray[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			}
	     
			ret = srcBuf.readInt32(ref this.iXuePinTicket);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			// The count is stored but does not bound the entry loop below.
			ret = srcBuf.readUInt8(ref this.bXZCoinTypeCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
			
			// Reads all 20 entries through CXZInfo.load whatever bXZCoinTypeCount says, so this
			// layout has no count check and a fixed number of entries.
			for( int i = 0; i < 20; i++ )
			{
				
				ret = astXZInfoList[i].load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != ret )
				{
					return ret;
				}
			}
	     
			ret = srcBuf.readUInt8(ref this.bOutType);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
	
			return ret;
			
		}
	
	
		/// <summary>
		/// Builds a fresh TdrVisualBuf, dumps into it and hands back its text, even when an error
		/// stopped the dump part way.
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
			// The do/while(false) lets each failed field step break straight to the shared return.
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
	
	        do
	        {
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlatID]", "{0:d}", nPlatID);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStatus]", "0x{0:x2}", bStatus);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSeatNum]", "0x{0:x2}", bSeatNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLastXZNum]", "{0:d}", iLastXZNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bHasSeeCard]", "0x{0:x2}", bHasSeeCard);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llAlreadyXZNum]", "{0:d}", llAlreadyXZNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llCoinNum]", "{0:d}", llCoinNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				// Prints the header for the 2 card bytes; each byte is then printed as two hex
				// digits, followed by one separator.
				ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szCardCharArray]", 2);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
				for( int i = 0; i < 2; i++ )
				{
					// Errors inside this loop return at once instead of breaking; either way the
					// same ret reaches the caller.
					ret = destBuf.sprintf("0x{0:x2}", szCardCharArray[i]);
					if (TdrError.ErrorType.TDR_NO_ERROR != ret)
					{
						return ret;
					}
				}
	     
				ret = destBuf.sprintf("{0}", separator);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iXuePinTicket]", "{0:d}", iXuePinTicket);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bXZCoinTypeCount]", "0x{0:x2}", bXZCoinTypeCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				// Same bound as pack. A count above 20 ends the dump with
				// TDR_ERR_REFER_SURPASS_COUNT after the count line has been printed.
				if (this.bXZCoinTypeCount > 20)
				{
					return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}
				for( int i = 0; i < this.bXZCoinTypeCount; i++ )
				{
					// A null entry is skipped without printing its indexed header.
					if (null == astXZInfoList[i])
					{
						continue;	
					}
					ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astXZInfoList]", i, true);
					if (TdrError.ErrorType.TDR_NO_ERROR != ret)
					{
						return ret;
					}
					
					// Nested entries are indented one level deeper, but a negative indent is
					// passed on unchanged. For example, indent 2 prints entries at 3, while -1
					// stays -1.
					if (0 > indent)
					{
						ret = astXZInfoList[i].visualize(ref destBuf, indent, separator);
					}
					else
					{
						ret = astXZInfoList[i].visualize(ref destBuf, indent + 1, separator);
					}
	     
					if (TdrError.ErrorType.TDR_NO_ERROR != ret)
					{
						return ret;
					}
				}
	     
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOutType]", "0x{0:x2}", bOutType);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
	
	        } while(false);
	        
	        return ret;
		}

		/// <summary>
		/// Wraps the buffer and passes it on, so the result is always the code from the overload
		/// below.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
		{
			if ((0 == buffer.GetLength(0)) || (buffer.GetLength(0) < size))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
	        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	
	        TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
	
	        return ret;
			
		}
	
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as the caller passed
		/// it.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;		
		}
		
	}

	
}
