/*
 * Holds a response made of a signed 32-bit result code and a nested game-info block, followed by
 * an unsigned 32-bit id, a 64-bit coin count and two 32-bit values, and converts it to and from
 * TDR buffers. pack writes these in that order and delegates the nested block to that block's own
 * pack, using the same buffer and the clamped cutVer. unpack and load read in the same order and
 * delegate likewise, so the nested block's encoded length decides where the trailing fields start.
 * visualize prints each field under its bracketed name and indents the block's output one level
 * deeper. Every step returns at the first non-success code, leaving the later fields unwritten or
 * unread.
 */
using tsf4g_tdr_csharp;
namespace Pocket
{
	public class CRspGetPlayerFBGameInfo : tsf4g_csharp_interface
	{
		/// <summary>
		/// Creates the nested block here because construct only resets it through its own construct
		/// and never allocates it.
		/// </summary>
		public CRspGetPlayerFBGameInfo()
		{
			stFBGameInfo = new CFBAllGameInfo ();
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iResult = (int) 0;
			// A failure in the nested construct returns at once, so dwUin, llCoin, iExp and
			// iCharmValue keep their previous values.
			iRet = stFBGameInfo.construct ();
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Defaults: dwUin is 1, and the result, coin, exp and charm are 0.
			dwUin = (uint) 1;
			llCoin = (long) 0;
			iExp = (int) 0;
			iCharmValue = (int) 0;
			return iRet;
		}
		public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// A size larger than the array is refused, as is a null or empty array.
			if (null == buffer || 0 == buffer.GetLength(0) ||
				(size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref  destBuf, cutVer);
			// buffer and usedSize are updated only on success; a failed pack leaves the caller's
			// usedSize as it was.
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) 
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
						
			// Any cutVer that is 0 or above 1 becomes 1, which is the only version both bounds
			// allow.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = destBuf.writeInt32(iResult);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			// The nested block is written between iResult and dwUin, and the same cutVer flows
			// into it, so its own version rules apply inside.
			iRet = stFBGameInfo.pack (ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The trailing fields follow directly after the nested block, so their position shifts
			// with that block's encoded size.
			iRet = destBuf.writeUInt32(dwUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = destBuf.writeInt64(llCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = destBuf.writeInt32(iExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = destBuf.writeInt32(iCharmValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			return iRet;
		}


		public TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) ||
				(size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			        
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref  srcBuf, cutVer);
			// usedSize is reported whether or not unpack succeeded.
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}

		public TdrError.ErrorType  unpack(ref TdrReadBuf srcBuf, uint cutVer) 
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
			iRet = srcBuf.readInt32(ref iResult);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			// The nested block must be read at exactly this point, because the reader has no other
			// way to find where dwUin begins.
			iRet = stFBGameInfo.unpack (ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt32(ref dwUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = srcBuf.readInt64(ref llCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = srcBuf.readInt32(ref iExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = srcBuf.readInt32(ref iCharmValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			return iRet;
		}

		public TdrError.ErrorType  load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) ||
				(size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			        
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref  srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}

		public TdrError.ErrorType  load(ref TdrReadBuf srcBuf, uint cutVer) 
		{
			// Endian handling is disabled on the buffer before any read; otherwise this mirrors
			// unpack, including the nested block's load.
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
			iRet = srcBuf.readInt32(ref iResult);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			// The nested block is read with its own load, so it follows the same rules as the
			// outer load.
			iRet = stFBGameInfo.load (ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt32(ref dwUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = srcBuf.readInt64(ref llCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = srcBuf.readInt32(ref iExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = srcBuf.readInt32(ref iCharmValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			return iRet;
		}


		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref  destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Scalars print in decimal; a result code of 0 prints as 0.
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[iResult]", "{0:d}", this.iResult) ;
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Prints the nested block's name before its contents, which follow indented.
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[stFBGameInfo]", true) ;
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// A negative indent passes through as is; otherwise the nested block goes one level
			// deeper, so 0 becomes 1.
			if (0 > indent)
			{
				iRet = stFBGameInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stFBGameInfo.visualize(ref destBuf, indent+1, separator);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The remaining fields print at the outer indent, after the nested block's lines.
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[dwUin]", "{0:d}", this.dwUin) ;
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[llCoin]", "{0:d}", this.llCoin) ;
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[iExp]", "{0:d}", this.iExp) ;
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[iCharmValue]", "{0:d}", this.iCharmValue) ;
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}
	public TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo)
		{
			if (0 == buffer.GetLength(0) ||
			    size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			
			return iRet;
		}
		
		public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo)
		{	
			// No size info is defined for this type, so sizeInfo is never written.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		public int iResult;
		/// <summary>
		/// Holds the nested game-info block; it is packed, read and printed between iResult and
		/// dwUin.
		/// </summary>
		public CFBAllGameInfo stFBGameInfo;
		public uint dwUin;
		public long llCoin;
		public int iExp;
		public int iCharmValue;
		}
	
}
