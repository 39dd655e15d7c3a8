/*
 * Holds a counted list of up to 10 int32 values and moves it to and from TDR buffers in the same
 * way as CFBPlayerInfo. Byte-array wrappers check the buffer and hand off to buffer overloads,
 * which clamp cutVer and then handle the count and the values in order. pack and unpack carry
 * bMultiCount followed by that many values. load instead reads the count and then all 10 slots.
 * visualize prints the count and the values in use.
 */
namespace Pocket
{
	using System;
	using tsf4g_tdr_csharp;

	
	public class CMultiList : tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = (uint)(1);
		public static readonly uint CURRVERSION = (uint)(1);
		/// <summary>
		/// Number of MultiArray slots in use. pack, unpack and visualize reject any value above 10.
		/// </summary>
		public  byte bMultiCount;
		public  int[] MultiArray;
	
		

		
		public CMultiList()
		{
			// Fixed capacity of 10 slots. The count selects how many of them are carried or
			// printed.
			MultiArray = new int[10];
		}
	
		
		public TdrError.ErrorType construct() 
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			
			return ret;
		}
	
	
	
		/// <summary>
		/// Checks the buffer, then sets buffer and usedSize only when packing succeeds.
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
	
			// As in CFBPlayerInfo, both versions are 1, so every cutVer ends as 1.
			if ((cutVer == 0) || (cutVer > CURRVERSION))
			{
				cutVer = CURRVERSION;
			}
	    
	        if (cutVer < BASEVERSION)
	        {
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
	
			
			// Wire size is 1 + 4 × bMultiCount bytes. A count of 3 packs to 13 bytes, and the
			// maximum of 10 packs to 41.
			ret = destBuf.writeUInt8(this.bMultiCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			// This is checked after the count byte is written, so a failure leaves that one byte
			// in destBuf.
			if (this.bMultiCount > 10)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for( int i = 0; i < this.bMultiCount; i++ )
			{
				
				ret = destBuf.writeInt32(MultiArray[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			}
	     
	
			return ret;
		}
	
		
		/// <summary>
		/// usedSize is set even on failure, showing how far reading got.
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
	
			
			// Reads the count first. The bound check below keeps the loop inside MultiArray's 10
			// slots.
			ret = srcBuf.readUInt8(ref this.bMultiCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			if (this.bMultiCount > 10)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Slots from index bMultiCount upward keep their previous values.
			for( int i = 0; i < this.bMultiCount; i++ )
			{
				
				ret = srcBuf.readInt32(ref MultiArray[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			}
	     
	
			return ret;
			
		}
		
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
			// Calls disableEndian on the caller's srcBuf, as CFBPlayerInfo.load does, before any
			// read.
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
	
			
			ret = srcBuf.readUInt8(ref this.bMultiCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
			{
				return ret;
			}
	     
			// Always reads 10 values, which is 40 bytes after the count byte and 41 in total,
			// whatever bMultiCount holds. Slots past the count are therefore overwritten too.
			for( int i = 0; i < 10; i++ )
			{
				
				ret = srcBuf.readInt32(ref MultiArray[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			}
	     
	
			return ret;
			
		}
	
	
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
	        TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
	
	        buffer = destBuf.getVisualBuf();
	
	        return ret;
		}
		
		/// <summary>
		/// Uses the same do/while(false) pattern, in which break skips to the shared return.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
	
	        do
	        {
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMultiCount]", "0x{0:x2}", bMultiCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
	     
				if (this.bMultiCount > 10)
				{
					return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}
				// The array header reports bMultiCount, and only that many values are printed in
				// decimal, followed by a single separator.
				ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[MultiArray]", bMultiCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					break;
				}
				for( int i = 0; i < this.bMultiCount; i++ )
				{
					ret = destBuf.sprintf("{0:d}", MultiArray[i]);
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
	     
	
	        } while(false);
	        
	        return ret;
		}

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
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;		
		}
		
	}

	
}
