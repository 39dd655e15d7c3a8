/*
 * Converts a record of an int total and up to five one-byte flags to and from tsf4g_tdr_csharp
 * buffers, and renders it as text. The byte-array overloads check the array and size, wrap them in
 * a read or write buffer, and call the buffer overloads, which handle the fields. pack and unpack
 * process the int, the count byte, then bCount flags, so a packed record takes 5 + bCount bytes.
 * load reads the int, the count and all five flag bytes. construct sets the defaults; without it
 * bCount stays 0 and pack writes no flags.
 */
namespace Pocket
{
	using tsf4g_tdr_csharp;
	
	public class CTotalChargeData : tsf4g_csharp_interface
	{
		public CTotalChargeData ()
		{
		// The array is sized to the five-slot limit that pack, unpack and visualize enforce on
		// bCount. construct does not allocate it, so this is its only source.
		szGetPrizeFlag = new byte[5];
		
		}
		
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public int iTotalChargeNum;
		/// <summary>
		/// Number of leading szGetPrizeFlag entries that pack, unpack and visualize use. Values
		/// above 5 make them return TDR_ERR_REFER_SURPASS_COUNT.
		/// </summary>
		public byte bCount;
		public byte[] szGetPrizeFlag;
		
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iTotalChargeNum= 0;
			
			// bCount defaults to all five slots, so a freshly constructed record packs five flags,
			// which stay zero from the array allocation.
			bCount= 5;
			
			return iRet;
		}
		
		public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer )
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			// buffer and usedSize are written back only on success. On failure the caller's values
			// stay as they were.
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer )
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 or above CURRVERSION becomes CURRVERSION. With both versions at 1,
			// every call resolves to 1 and the check below does not fire.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet= destBuf.writeInt32(this.iTotalChargeNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			
			iRet= destBuf.writeUInt8(this.bCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			
			// The bound protects the array index: with bCount 6 the loop would reach
			// szGetPrizeFlag[5], past the five-byte array.
			if (5 < this.bCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Example: bCount 2 writes flags 0 and 1, making 4 + 1 + 2 = 7 bytes in all.
			for (int i = 0; i < this.bCount; ++i )
			{
				iRet= destBuf.writeUInt8(this.szGetPrizeFlag[((0 + i) * 1)]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			return iRet;
		}
		public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer )
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref destBuf, cutVer);
			// usedSize is set even when unpack fails, so it then reports how far reading got.
			usedSize = destBuf.getUsedSize();
			return iRet; 
		}
		public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer )
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt32(ref this.iTotalChargeNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref this.bCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (5 < this.bCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < this.bCount; ++i )
			{
				iRet = srcBuf.readUInt8(ref this.szGetPrizeFlag[((0 + i) * 1)]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}
		public TdrError.ErrorType load( ref byte[] buffer, int size , ref int usedSize , uint cutVer)
		{	
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer)
		{
			// load calls disableEndian on the read buffer before reading anything, which unpack
			// does not do.
			srcBuf.disableEndian();
			
			TdrError.ErrorType iRet= TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt32(ref this.iTotalChargeNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			
			iRet = srcBuf.readUInt8(ref this.bCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			
			// Unlike unpack, this loop reads all five flag bytes whatever bCount holds, so load
			// always consumes 10 bytes and never checks bCount.
			for (int i = 0; i < 5; i++)
			{
				iRet = srcBuf.readUInt8(ref this.szGetPrizeFlag[((0 + i) * 1)]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			
			return iRet;
		}
		
		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator )
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator )
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotalChargeNum]", "{0:d}", this.iTotalChargeNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCount]", "0x{0:x2}", this.bCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			if (5 < this.bCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			// The array header is given bCount. The loop then appends that many flags as two-digit
			// hex, followed by one separator.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szGetPrizeFlag]", this.bCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			for (int i = 0; i < this.bCount; ++i )
			{
				iRet= destBuf.sprintf("0x{0:x2}", this.szGetPrizeFlag[((0 + i) * 1)]);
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
		
		public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref uint sizeInfo )
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf , ref uint sizeInfo )
		{
			// This record has no size field, so the call always returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO. The array overload still returns the
			// invalid-parameter error first for a bad array.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
