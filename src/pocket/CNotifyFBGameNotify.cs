/*
 * Serializes a one-byte notify type followed by a detail object whose layout that type selects.
 * pack writes it, unpack and load read it, and visualize renders it as text. Each byte-array entry
 * point checks the array, wraps it in a TDR buffer and hands off to the buffer overload, so both
 * paths share one field order. The type byte acts as the selector, so it must be set or read
 * before stDetail is touched: stDetail's construct, pack, unpack, load and visualize all take it
 * to choose their branch.
 */
using tsf4g_tdr_csharp;
namespace Pocket
{
	public class CNotifyFBGameNotify : tsf4g_csharp_interface
	{
		/// <summary>
		/// Allocates stDetail here because construct only resets it and never creates it, so the
		/// other methods find it non-null unless the public field is reassigned.
		/// </summary>
		public CNotifyFBGameNotify()
		{
			stDetail = new CNotifyFBGameNotifyDetail ();
		}
		/// <summary>
		/// Both bounds are 1, so the clamp in pack, unpack and load turns any cutVer, whether 0 or
		/// 7, into 1, and the too-small check then passes.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// The default type 1 is also handed to stDetail.construct, so the detail is reset for
			// the matching branch.
			bNotifyType = (byte) 1;
			{
				long selector = bNotifyType;
				iRet = stDetail.construct (selector);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}
		public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// size may be smaller than the array but not larger, and a null or empty array is
			// refused before any buffer is built.
			if (null == buffer || 0 == buffer.GetLength(0) ||
				(size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref  destBuf, cutVer);
			// buffer and usedSize are written back only on success; after a failure usedSize keeps
			// the caller's value.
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
						
			// A cutVer of 0 means the current version, and so does any value above it.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The type byte goes out first, so a reader learns the selector before it meets the
			// detail bytes.
			iRet = destBuf.writeUInt8(bNotifyType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			{
				long selector = bNotifyType;
				iRet = stDetail.pack (selector, ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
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
			// usedSize is reported whatever iRet is, unlike pack, which updates it only on
			// success.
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
			// The type is read into the field before stDetail.unpack, so the detail picks its
			// branch from the received byte and not from the value held before.
			iRet = srcBuf.readUInt8(ref bNotifyType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			{
				long selector = bNotifyType;
				iRet = stDetail.unpack (selector, ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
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
			// load does the same steps as unpack, except that it first disables endian handling on
			// the read buffer.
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
			iRet = srcBuf.readUInt8(ref bNotifyType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			{
				long selector = bNotifyType;
				iRet = stDetail.load (selector, ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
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
			
			// The type prints as two hex digits; for example, 1 gives 0x01.
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[bNotifyType]", "0x{0:x2}", this.bNotifyType) ;
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[stDetail]", true) ;
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			{
				long selector = bNotifyType;
				// A negative indent is passed on unchanged; otherwise the nested detail is
				// indented one level deeper, so 2 becomes 3.
				if (0 > indent)
				{
					iRet = stDetail.visualize(selector, ref destBuf, indent, separator);
				}
				else
				{
					iRet = stDetail.visualize(selector, ref destBuf, indent+1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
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
			// Always reports that this type has no size info, and leaves sizeInfo untouched.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		public byte bNotifyType;
		/// <summary>
		/// Its encoded form depends on bNotifyType, so the type must be set before packing for
		/// writer and reader to agree.
		/// </summary>
		public CNotifyFBGameNotifyDetail stDetail;
		}
	
}
