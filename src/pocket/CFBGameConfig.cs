/*
 * Holds one game configuration record and converts it to and from a binary buffer, plus a debug
 * text dump. The byte-array overloads of pack, unpack, load and getSizeInfo check the buffer, wrap
 * it in a TdrWriteBuf or TdrReadBuf, and hand off to the buffer overloads. The field order is
 * fixed and shared by pack, unpack and load: three int32 values, three uint32 values, a one-byte
 * list count, that many CMultiList records, then a final int32. The bound of five list slots links
 * the constructor, the count checks and the loops.
 */
namespace Pocket
{
	using TdrError = tsf4g_tdr_csharp.TdrError.ErrorType;  
	
	public class CFBGameConfig : tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;//初始版本号
		public static readonly uint CURRVERSION = 1;//当前版本号
		/// <summary>
		/// Fills every one of the five slots with its own CMultiList. pack, unpack and load index
		/// the array directly without null checks, so they depend on these instances.
		/// </summary>
		public CFBGameConfig()
		{
			astBetListArray = new CMultiList[5];
			for( int i=0; i<5; ++i )
			{
				astBetListArray[i] = new CMultiList();
			}
		}
		
		/**
		*\brief 构造函数
		*/
		public TdrError construct()
		{
			TdrError iRet = TdrError.TDR_NO_ERROR;
			return iRet;
		}

		/**
		* \brief Pack
		*/
		public TdrError pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{	
			// The buffer is rejected if it is null or empty, or if the caller's size is larger
			// than the array. A size smaller than the array is accepted, and only that many bytes
			// are offered to the writer.
			if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
			{
				return TdrError.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
			TdrError iRet = this.pack( ref destBuf, cutVer);
			// The buffer and usedSize are written back only on success. After any error the
			// caller's usedSize keeps its old value.
			if (iRet == TdrError.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		/**
		* \brief 内部Pack方法
		*/											
		public TdrError pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError iRet = TdrError.TDR_NO_ERROR;

			// Normalises the requested cut version. Zero or anything above CURRVERSION becomes
			// CURRVERSION. With BASEVERSION and CURRVERSION both 1, cutVer 0 becomes 1, 7 becomes
			// 1 and 1 stays 1. Every input therefore ends at 1 and the too-small check below
			// cannot fire with these constants.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
			    return TdrError.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Pack iGameModeID
			iRet = destBuf.writeInt32( iGameModeID );
			// Each write is checked at once, and the first failure ends packing with that error
			// code. Bytes already written stay in the buffer.
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Pack iMaxGameRound
			iRet = destBuf.writeInt32( iMaxGameRound );
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Pack iTicket
			iRet = destBuf.writeInt32( iTicket );
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Pack dwWaitCountTime
			iRet = destBuf.writeUInt32( dwWaitCountTime );
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Pack dwGameStartCountTime
			iRet = destBuf.writeUInt32( dwGameStartCountTime );
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Pack dwXiaZhuCountDownTime
			iRet = destBuf.writeUInt32( dwXiaZhuCountDownTime );
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Pack bBetListTypeNum
			iRet = destBuf.writeUInt8( bBetListTypeNum );
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			// The count byte has already been written when this check runs, so on
			// TDR_ERR_REFER_SURPASS_COUNT the buffer already holds it. For example, a count of 6
			// is written and then rejected, while 0 through 5 pass.
			if ((5) < bBetListTypeNum)
			{
				return TdrError.TDR_ERR_REFER_SURPASS_COUNT;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Pack astBetListArray
			
			for (int i = 0; i < bBetListTypeNum; i++)
			{
				// Only the first bBetListTypeNum slots are serialised, in index order. With a
				// count of 3, slots 0, 1 and 2 are packed and slots 3 and 4 contribute nothing.
				// Each nested record receives the normalised cutVer.
				iRet = astBetListArray[i].pack(ref destBuf, cutVer);
				if (iRet != TdrError.TDR_NO_ERROR)
				{
					return iRet;
				}
										
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Pack iMinCanCompareRound
			iRet = destBuf.writeInt32( iMinCanCompareRound );
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
		    
			// Reaching this line means every step returned TDR_NO_ERROR, so the value returned is
			// TDR_NO_ERROR.
			return iRet;
		}
				
		/**
		* \brief Unpack
		*/
		public TdrError unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
			{
				return TdrError.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			TdrError iRet = this.unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpack fails. It then reports how far reading got before
			// the error, unlike pack, which leaves usedSize untouched on failure.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
	
		/**
		* \brief 内部Unpack方法
		*/											
		public TdrError unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError iRet = TdrError.TDR_NO_ERROR;
			// Uses the same cut-version normalisation as pack, so pack and unpack agree on the
			// version applied to the nested records.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			//////////////////////////////////////////////////////////////////////////
			//Unpack iGameModeID
			iRet = srcBuf.readInt32( ref iGameModeID);
			// Reads go straight into the public fields. If a read fails partway, the fields read
			// before the failure keep their new values and the later ones keep their old values.
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Unpack iMaxGameRound
			iRet = srcBuf.readInt32(ref iMaxGameRound);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Unpack iTicket
			iRet = srcBuf.readInt32(ref iTicket);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Unpack dwWaitCountTime
			iRet = srcBuf.readUInt32(ref dwWaitCountTime);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Unpack dwGameStartCountTime
			iRet = srcBuf.readUInt32(ref dwGameStartCountTime);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Unpack dwXiaZhuCountDownTime
			iRet = srcBuf.readUInt32(ref dwXiaZhuCountDownTime);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Unpack bBetListTypeNum
			iRet = srcBuf.readUInt8(ref bBetListTypeNum);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			// The count byte is stored in bBetListTypeNum before the bound check, so on this error
			// the field can hold a value above 5.
			if ((5) < bBetListTypeNum)
			{
				return TdrError.TDR_ERR_REFER_SURPASS_COUNT;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Unpack astBetListArray
			for (int i = 0; i < bBetListTypeNum; i++)
			{
				// Unpacks only as many slots as the count says. Slots beyond the count keep
				// whatever they held before the call.
				iRet = astBetListArray[i].unpack(ref srcBuf, cutVer);
				if (iRet != TdrError.TDR_NO_ERROR)
				{
					return iRet;
				}
										
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Unpack iMinCanCompareRound
			iRet = srcBuf.readInt32(ref iMinCanCompareRound);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
		    
			return iRet;
		}

		//////////////////////////////////////////////////////////////////////////
		//内部函数Load方法
		public TdrError load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{	  	
			if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
			{
			    return TdrError.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			// As in unpack, usedSize is updated whether or not load succeeds.
			TdrError iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;	
		}											

		public TdrError load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{			 
			// Calls disableEndian on the read buffer before any field is read. This is one of the
			// two ways load differs from unpack.
			srcBuf.disableEndian();
			
			TdrError iRet = TdrError.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
			    return TdrError.TDR_ERR_CUTVER_TOO_SMALL;
			}
			//////////////////////////////////////////////////////////////////////////
			//Unpack iGameModeID
			iRet = srcBuf.readInt32( ref iGameModeID);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
			    return iRet;
			}
		    
			//////////////////////////////////////////////////////////////////////////
			//Unpack iMaxGameRound
			iRet = srcBuf.readInt32( ref iMaxGameRound);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
			    return iRet;
			}
		    
			//////////////////////////////////////////////////////////////////////////
			//Unpack iTicket
			iRet = srcBuf.readInt32( ref iTicket);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
			    return iRet;
			}
		    
			//////////////////////////////////////////////////////////////////////////
			//Unpack dwWaitCountTime
			iRet = srcBuf.readUInt32( ref dwWaitCountTime);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
			    return iRet;
			}
		    
			//////////////////////////////////////////////////////////////////////////
			//Unpack dwGameStartCountTime
			iRet = srcBuf.readUInt32( ref dwGameStartCountTime);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
			    return iRet;
			}
		    
			//////////////////////////////////////////////////////////////////////////
			//Unpack dwXiaZhuCountDownTime
			iRet = srcBuf.readUInt32( ref dwXiaZhuCountDownTime);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
			    return iRet;
			}
		    
			//////////////////////////////////////////////////////////////////////////
			//Unpack bBetListTypeNum
			iRet = srcBuf.readUInt8( ref bBetListTypeNum);
			// Unlike unpack, load does not compare the count read here against 5.
			if (iRet != TdrError.TDR_NO_ERROR)
			{
			    return iRet;
			}
		    
			//////////////////////////////////////////////////////////////////////////
			//Unpack astBetListArray
			for (int i = 0; i < 5; i++)
			{
		        iRet = astBetListArray[i].load(ref srcBuf, cutVer);
			    if (iRet != TdrError.TDR_NO_ERROR)
			    {
			        return iRet;
			    }
											
			}
		    
			//////////////////////////////////////////////////////////////////////////
			//Unpack iMinCanCompareRound
			iRet = srcBuf.readInt32( ref iMinCanCompareRound);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
			    return iRet;
			}
		    
			return iRet;
		}
	    
		//////////////////////////////////////////////////////////////////////////
		//Deug打印函数

		public TdrError visualize(ref string buffer, int indent, char separator)
		{
	    	// A fresh visual buffer is created on each call. Its text is copied into the caller's
	    	// string even when the dump stops on an error, so a partial dump can come back
	    	// together with an error code.
	    	tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		    TdrError iRet = this.visualize(ref destBuf, indent, separator);
		    buffer = destBuf.getVisualBuf();
		    return iRet;
		}

		public TdrError visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError iRet = TdrError.TDR_NO_ERROR;
	
			//////////////////////////////////////////////////////////////////////////
			//Visual iGameModeID		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iGameModeID]", "{0:d}", iGameModeID);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Visual iMaxGameRound		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iMaxGameRound]", "{0:d}", iMaxGameRound);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Visual iTicket		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iTicket]", "{0:d}", iTicket);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Visual dwWaitCountTime		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwWaitCountTime]", "{0:d}", dwWaitCountTime);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Visual dwGameStartCountTime		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwGameStartCountTime]", "{0:d}", dwGameStartCountTime);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Visual dwXiaZhuCountDownTime		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwXiaZhuCountDownTime]", "{0:d}", dwXiaZhuCountDownTime);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Visual bBetListTypeNum
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bBetListTypeNum]", "0x{0:x2}", bBetListTypeNum);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			// The count is printed before the bound check. An out-of-range count therefore appears
			// in the output just before the dump fails with TDR_ERR_REFER_SURPASS_COUNT.
			if ((5) < bBetListTypeNum)
			{
				return TdrError.TDR_ERR_REFER_SURPASS_COUNT;
			}

			//////////////////////////////////////////////////////////////////////////
			//Visual astBetListArray	
			for (int i = 0; i < bBetListTypeNum; i++)
			{
				// Null slots are skipped without a header line, so the indices shown can have
				// gaps.
				if (astBetListArray[i] == null)
				{
					continue;
				}

				// Writes an index header for the element before its nested fields.
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf, indent, separator, "[astBetListArray]",i, true);
				if (iRet != TdrError.TDR_NO_ERROR)
				{
					return iRet;
				}
						
				// A negative indent is passed through unchanged. Otherwise nested records are
				// indented one level deeper, so an indent of 2 gives 3 for each list.
				if (0 > indent)
				{
					iRet = astBetListArray[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astBetListArray[i].visualize(ref destBuf, indent+1, separator);
				}
				if (iRet != TdrError.TDR_NO_ERROR)
				{
					return iRet;
				}
																
			}
	
			//////////////////////////////////////////////////////////////////////////
			//Visual iMinCanCompareRound		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iMinCanCompareRound]", "{0:d}", iMinCanCompareRound);
			if (iRet != TdrError.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			return iRet;
		}
				
		public TdrError getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{	  	
			// The buffer is validated first, so a bad buffer yields
			// TDR_ERR_INVALID_BUFFER_PARAMETER. A good buffer reaches the overload below.
			if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			TdrError iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;	
		}											

		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading the buffer or changing sizeInfo,
		/// so callers cannot get a size prefix from this record.
		/// </summary>
		public TdrError getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
		    return TdrError.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		public int				iGameModeID;
		public int				iMaxGameRound;
		public int				iTicket;
		public uint				dwWaitCountTime;
		public uint				dwGameStartCountTime;
		public uint				dwXiaZhuCountDownTime;
		/// <summary>
		/// Number of astBetListArray slots in use. pack, unpack and visualize accept only values
		/// from 0 to 5.
		/// </summary>
		public byte				bBetListTypeNum;
		/// <summary>
		/// Always five slots, allocated by the constructor. Only the first bBetListTypeNum slots
		/// are packed, unpacked and visualised, while load reads all five.
		/// </summary>
		public CMultiList[]				astBetListArray;
		/// <summary>
		/// The last field in the binary layout. It is read or written only after every list record
		/// has been handled.
		/// </summary>
		public int				iMinCanCompareRound;
	}
}
