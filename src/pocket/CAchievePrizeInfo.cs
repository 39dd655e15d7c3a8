/*
 * Holds four numeric fields of one record and converts them to and from a byte stream through the
 * TDR buffer types. Each operation has a byte-array wrapper that builds a TdrWriteBuf or
 * TdrReadBuf and then delegates to the overload taking that buffer. Because of this, pack, unpack
 * and load all handle the fields in the same order: iExp, iLv, llPrizeFlag, iNexLvExp. Before any
 * field is touched, the version argument is normalised to 1. visualize prints the same four fields
 * as text, and size-info lookup only returns an error code.
 */
using System;

namespace Pocket
{
	/// <summary>
	/// 成就
	/// </summary>
	public class CAchievePrizeInfo: tsf4g_csharp_interface
	{

		/* 当前等级所采集的经验 */
		public Int32 iExp;
	
		/* 等级 */
		public Int32 iLv;
	
		/* 是否领取奖励 */
		public Int64 llPrizeFlag;
	
		/* 下一级所需经验 */
		public Int32 iNexLvExp;
	
	
		/* Constructor */
		public CAchievePrizeInfo()
		{
		}
	
	
		/// <summary>
		/// The lowest and highest supported versions are both 1, so every cutVer passed in ends up
		/// as 1 and no field depends on the version.
		/// </summary>
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;
	
		
		/// <summary>
		/// Nothing is reset here; it only returns the no-error code, so the fields keep whatever
		/// values they already hold.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			return iRet;
		}
	
		/// <summary>
		/// Serialises into a caller-supplied array. size is the writable limit and may not exceed
		/// the array length. On success, usedSize receives the bytes written, 20 for these field
		/// types (4 + 4 + 8 + 4).
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, Int32 size, 
				ref Int32 usedSize, UInt32 cutVer)
		{
			// A null or empty array, or a size larger than the array, is rejected before any
			// buffer object is created.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
	
			// buffer and usedSize are changed only on success; on any error they keep the caller's
			// values.
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
	
			return iRet;
		}
	
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			// A cutVer of 0, or one above CURRVERSION, means "use the current version"; for
			// example, cutVer 0 or 7 becomes 1.
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	
			// Any version still below BASEVERSION is refused with its own error code instead of
			// being clamped upward.
			if (cutVer < BASEVERSION)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			// Fields are written in declaration order and the method stops at the first error, so
			// this order must match unpack and load exactly.
			iRet = destBuf.writeInt32(iExp);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt32(iLv);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt64(llPrizeFlag);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt32(iNexLvExp);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
		
			return iRet;
		}

		/// <summary>
		/// Reads from a caller array. usedSize is set to the bytes consumed even when decoding
		/// fails partway through.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, 
			Int32 size, ref Int32 usedSize, UInt32 cutVer) 
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer) 
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	
			if (cutVer < BASEVERSION)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			// Reads back in the order pack wrote. A short buffer shows up as this call's error,
			// and the fields after it are left unchanged.
			iRet = srcBuf.readInt32(ref iExp);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt32(ref iLv);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt64(ref llPrizeFlag);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt32(ref iNexLvExp);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
		
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, 
			Int32 size, ref Int32 usedSize, UInt32 cutVer) 
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Same field sequence as unpack, but disableEndian is called on the read buffer first,
		/// which unpack never does.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer) 
		{
			srcBuf.disableEndian();

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	
			if (cutVer < BASEVERSION)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			iRet = srcBuf.readInt32(ref iExp);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt32(ref iLv);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt64(ref llPrizeFlag);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt32(ref iNexLvExp);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
		
			return iRet;
		}
		
		/// <summary>
		/// Builds a fresh text buffer and hands its contents back through buffer, even when
		/// printing stops on an error partway.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref String buffer, Int32 indent, 
			char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, 
			Int32 indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			// Each field is printed with its bracketed name in decimal format, in the same order
			// used for serialisation.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExp]", "{0:d}", iExp);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLv]", "{0:d}", iLv);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llPrizeFlag]", "{0:d}", llPrizeFlag);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNexLvExp]", "{0:d}", iNexLvExp);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
		
			return iRet;
		}
		
		/// <summary>
		/// Checks the array bounds and then defers to the overload below, whose result is returned
		/// as-is.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, Int32 size, ref UInt32 sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			// This type defines no size-info field, so this always reports
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
}
