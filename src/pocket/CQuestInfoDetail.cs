/*
 * Represents one quest record: an ID, a one-byte state, up to four condition entries, and a
 * current/maximum progress pair. It moves this record through the TDR binary and text formats. The
 * constructor pre-allocates four CConditionInfo objects, and every serialiser reuses them in place
 * instead of creating new ones. pack, unpack and visualize first check that iCondCount is 0 to 4
 * and then handle only that many conditions, while load always reads four. The progress pair
 * always follows the condition list.
 */
using System;

namespace Pocket
{
	/// <summary>
	/// 任务信息。
	/// </summary>
	public class CQuestInfoDetail : tsf4g_csharp_interface
	{

		/* 任务ID。 */
		public Int32 iQuestID;
	
		/* 任务状态。 */
		public byte bQuestState;
	
		/* 任务条件的数量。 */
		public Int32 iCondCount;
	
		/* 任务条件信息，大小随任务条件数量变化。(size_is(iCondCount)) */
		public CConditionInfo[] astCondList;
		
		/* 进度：当前值与目标值，相等时任务已完成。 */
		public Int64 llProgressCur;
		/// <summary>
		/// Both progress values are 64-bit and are serialised right after the condition list, Cur
		/// first and then Max.
		/// </summary>
		public Int64 llProgressMax;
		
		/* Constructor */
		public CQuestInfoDetail()
		{
			// The array always starts with four live entries, matching the limit of 4 checked in
			// pack, unpack and visualize, so any accepted count indexes existing objects.
			astCondList = new CConditionInfo[4];
			for(int i = 0;i < 4;i++)
			{
				astCondList[i] = new CConditionInfo();
			}
		}
	
		/// <summary>
		/// Both versions are 1, so cutVer always normalises to 1 and no field here is
		/// version-gated.
		/// </summary>
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;
	
		
		/// <summary>
		/// Neither the condition entries nor the counters are reset; it only reports success.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			return iRet;
		}
	
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, Int32 size, 
				ref Int32 usedSize, UInt32 cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
	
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
		
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
	
			if (cutVer < BASEVERSION)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			iRet = destBuf.writeInt32(iQuestID);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = destBuf.writeUInt8(bQuestState);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			// The count is written before it is validated, so a value outside 0..4 fails after its
			// bytes are already in destBuf.
			iRet = destBuf.writeInt32(iCondCount);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}

			// Negative counts and counts above the capacity of 4 are rejected with separate codes;
			// for example, iCondCount 5 gives TDR_ERR_REFER_SURPASS_COUNT.
			if ( iCondCount < 0 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if ( iCondCount > 4 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			
			// Only the first iCondCount entries are serialised, each through its own pack with the
			// same cutVer. With iCondCount 2, the stream holds conditions 0 and 1 and then the
			// progress values.
			for(int i = 0;i < iCondCount;i++)
			{
				iRet = astCondList[i].pack(ref destBuf, cutVer);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
		
			// Progress comes after the variable-length condition list, so its offset in the stream
			// depends on iCondCount.
			iRet = destBuf.writeInt64(llProgressCur);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
			iRet = destBuf.writeInt64(llProgressMax);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			return iRet;
		}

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
	
			iRet = srcBuf.readInt32(ref iQuestID);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = srcBuf.readUInt8(ref bQuestState);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			// The count is read first and bounds-checked before it is used as a loop limit, so a
			// stream value of 5 or -1 stops decoding before any condition is read.
			iRet = srcBuf.readInt32(ref iCondCount);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}

			if ( iCondCount < 0 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if ( iCondCount > 4 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			
			// Decoding overwrites the existing entries in place. Entries at or beyond the new
			// count keep whatever they held before.
			for(int i = 0;i < iCondCount;i++)
			{
				iRet = astCondList[i].unpack(ref srcBuf, cutVer);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
		
			iRet = srcBuf.readInt64(ref llProgressCur);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
			iRet = srcBuf.readInt64(ref llProgressMax);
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
		/// Unlike unpack, this calls disableEndian and does not range-check iCondCount.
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
	
			iRet = srcBuf.readInt32(ref iQuestID);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = srcBuf.readUInt8(ref bQuestState);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt32(ref iCondCount);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}

			
			
			// Always reads all four condition slots whatever iCondCount says, so this path expects
			// a fixed four-entry layout rather than the count-sized stream pack produces.
			for(int i = 0;i < 4;i++)
			{
				iRet = astCondList[i].load(ref srcBuf, cutVer);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
		
			iRet = srcBuf.readInt64(ref llProgressCur);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
			iRet = srcBuf.readInt64(ref llProgressMax);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			return iRet;
		}
		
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
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iQuestID]", "{0:d}", iQuestID);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bQuestState]", "0x{0:x2}", bQuestState);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCondCount]", "{0:d}", iCondCount);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}

			// A count outside 0..4 stops printing with an error, after the count line has already
			// been emitted.
			if ( iCondCount < 0 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if ( iCondCount > 4 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			
			for(int i = 0;i < iCondCount;i++)
			{
				// Null slots are skipped. The constructor fills all four slots, so this only
				// matters if a caller has replaced an entry with null.
				if (astCondList[i] == null)
				{
					continue;
				}
				
				// Prints a header naming the array and index i before that entry's own fields.
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astCondList]", i, true);
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
				
				// A negative indent is passed through unchanged; otherwise nested entries go one
				// level deeper, so indent 2 prints each condition at indent 3.
				if (indent < 0)
				{
					iRet = astCondList[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astCondList[i].visualize(ref destBuf, indent + 1, separator);
				}
	
				if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llProgressCur]", "{0:d}", llProgressCur);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llProgressMax]", "{0:d}", llProgressMax);
			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
			{
				return iRet;
			}
		
			return iRet;
		}
		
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

		/// <summary>
		/// No size-info field exists for this type, so this always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}


	}
}
