/*
 * Holds one game-mode configuration and converts it to and from the TDR binary form using the
 * tsf4g_tdr_csharp buffer types. Each byte[] overload of pack, unpack and load checks the array,
 * wraps it in a TdrWriteBuf or TdrReadBuf and calls the overload that takes that buffer. That
 * overload handles the fields in one fixed order and stops at the first code other than
 * TDR_NO_ERROR. The two arrays go on the wire as a count byte followed by that many elements, and
 * the special-card entries are handled by CSpecialCardChance's own methods with the same cutVer.
 */
using System;
using tsf4g_tdr_csharp;
namespace Pocket
{
	public class CHPGameConfig:tsf4g_csharp_interface {
		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cutVer argument of pack, unpack and load: a
		/// requested version is first clamped down to CURRVERSION and then rejected if it is below
		/// BASEVERSION.
		/// </summary>
		public  static readonly uint BASEVERSION = 1u;
		public  static readonly uint CURRVERSION = 1u;
		public  Int32 iGameModeID;
		public  Int32 iTipRate;
		public  UInt32 dwWaitCountTime;
		public  UInt32 dwGameStartCountTime;
		public  UInt32 dwXiaZhuCountDownTime;
		public  UInt32 dwGiveCardCountDownTime;
		/// <summary>
		/// pack, unpack and visualize process only the first bXiaZhuCount entries of XiaZhuArray,
		/// and they reject values above 20, the capacity the constructor allocates.
		/// </summary>
		public  byte 	 bXiaZhuCount;
		public  Int32[] XiaZhuArray;
		public  byte 	 bDeskShowPlayerNum;
		/// <summary>
		/// Plays the same role for astSpecialCardArray, with a cap of 4.
		/// </summary>
		public  byte 	 bSpecialCardCount;
		public  CSpecialCardChance[] astSpecialCardArray;
		public  Int32 iCostMagicCoin;
		public  Int64 llXZUpLimit;
		/// <summary>
		/// Both arrays are preallocated at their maximum sizes, and all four card slots are filled.
		/// This lets unpack and load read into XiaZhuArray[i] by ref and call methods on each card
		/// entry without allocating anything.
		/// </summary>
		public 	CHPGameConfig()	{
			XiaZhuArray = new Int32[20];
			astSpecialCardArray = new CSpecialCardChance[4];
			for ( int i=0;i<4;++i )
			{
				astSpecialCardArray[i] = new CSpecialCardChance();
			}
		}
		//construct
		public	TdrError.ErrorType construct() {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			return iRet;
		}
		///  pack all field
		/// <returns> 0 sucess;not 0 error code</returns>
		public 	TdrError.ErrorType pack(ref byte[] buffer, int   size, ref int usedSize, uint cutVer) {
			if(null 				== buffer 
			   || 0 				== buffer.GetLength(0)
			   || size 				> buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf hostWriteBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref hostWriteBuf, cutVer);

			if(iRet == TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = hostWriteBuf.getBeginPtr();
				usedSize = hostWriteBuf.getUsedSize();
			}

			return  iRet;
		}
		public 	TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Example: cutVer 0 becomes 1, cutVer 9 becomes 1, and cutVer 1 stays 1.
			if(0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// The record starts with six 32-bit fields, 24 bytes. Example: with bXiaZhuCount 3 and
			// bSpecialCardCount 0, the output is 24 + 1 + 12 + 1 + 1 + 4 + 8 = 51 bytes.
			iRet = destBuf.writeInt32(iGameModeID); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = destBuf.writeInt32(iTipRate); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = destBuf.writeUInt32(dwWaitCountTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = destBuf.writeUInt32(dwGameStartCountTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = destBuf.writeUInt32(dwXiaZhuCountDownTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = destBuf.writeUInt32(dwGiveCardCountDownTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = destBuf.writeUInt8(bXiaZhuCount); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			//check the border
			if(20 < bXiaZhuCount) {
				// The count byte is already in the writer when this error returns, so the buffer
				// holds a partial record and the byte[] wrapper leaves usedSize unchanged.
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Slots past bXiaZhuCount are not sent, so a reader learns the element count only from
			// the preceding count byte.
			for(int i = 0; i < bXiaZhuCount; ++i) {
				iRet = destBuf.writeInt32(XiaZhuArray[i]); 
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			iRet = destBuf.writeUInt8(bDeskShowPlayerNum); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = destBuf.writeUInt8(bSpecialCardCount); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			//check the border
			if(4 < bSpecialCardCount) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for(int i = 0; i < bSpecialCardCount; ++i) {
				// Each entry writes into the same buffer with the clamped cutVer, so its bytes sit
				// between the card count byte and iCostMagicCoin.
				iRet = astSpecialCardArray[i].pack(ref destBuf, cutVer);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			iRet = destBuf.writeInt32(iCostMagicCoin); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = destBuf.writeInt64(llXZUpLimit); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			return iRet;
		}

		///  unpack all field
		/// <returns> 0 sucess;not 0 error code</returns>
		public 	TdrError.ErrorType unpack(ref byte[] buffer, int   size, ref int usedSize, uint cutVer) {
			if(null 				== buffer 
			   || 0 				== buffer.GetLength(0)
			   ||size 				> buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref hostReadBuf, cutVer);
			usedSize = hostReadBuf.getUsedSize();

			return  iRet;
		}
		/// <summary>
		/// Reads in exactly the order pack writes. Any change to the field order must be made in
		/// pack, unpack and load together.
		/// </summary>
		public 	TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if(0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref iGameModeID); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readInt32(ref iTipRate); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwWaitCountTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwGameStartCountTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwXiaZhuCountDownTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwGiveCardCountDownTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt8(ref bXiaZhuCount); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			//check the border
			if(20 < bXiaZhuCount) {
				// Rejecting an oversized count before the loop keeps reads inside the 20 slots.
				// Fields read before this point keep their new values, so a failed unpack leaves
				// the object partly overwritten.
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Slots at or past bXiaZhuCount keep whatever values they held before, because unpack
			// does not clear them.
			for(int i = 0; i < bXiaZhuCount; ++i) {
				iRet = srcBuf.readInt32(ref XiaZhuArray[i]); 
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			iRet = srcBuf.readUInt8(ref bDeskShowPlayerNum); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt8(ref bSpecialCardCount); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			//check the border
			if(4 < bSpecialCardCount) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for(int i = 0; i < bSpecialCardCount; ++i) {
				iRet = astSpecialCardArray[i].unpack(ref srcBuf, cutVer);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			iRet = srcBuf.readInt32(ref iCostMagicCoin); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readInt64(ref llXZUpLimit); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			return iRet;
		}
		///  load all field
		///  <returns> 0 sucess;not 0 error code</returns>
		public 	TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if(null 				== buffer 
			   || 0 				== buffer.GetLength(0)
			   || size 				> buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref hostReadBuf, cutVer);
			usedSize = hostReadBuf.getUsedSize();

			return  iRet;
		}
		///  load all field
		///  <returns> 0 sucess;not 0 error code</returns>
		public 	TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer) {
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if(0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref iGameModeID); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readInt32(ref iTipRate); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwWaitCountTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwGameStartCountTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwXiaZhuCountDownTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwGiveCardCountDownTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt8(ref bXiaZhuCount); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}


			// Always reads 20 ints, so the layout load expects has a fixed-size array section of
			// 80 bytes.
			for(int i = 0; i < 20; ++i) {
				iRet = srcBuf.readInt32(ref XiaZhuArray[i]); 
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			iRet = srcBuf.readUInt8(ref bDeskShowPlayerNum); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readUInt8(ref bSpecialCardCount); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}


			// All four card entries are read through their own load method, whatever
			// bSpecialCardCount holds.
			for(int i = 0; i < 4; ++i) {
				iRet = astSpecialCardArray[i].load(ref srcBuf, cutVer);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			iRet = srcBuf.readInt32(ref iCostMagicCoin); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readInt64(ref llXZUpLimit); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Builds the text in a fresh TdrVisualBuf and assigns it to buffer even when iRet reports
		/// a failure, so the caller may receive partial text.
		/// </summary>
		public 	TdrError.ErrorType visualize(ref string buffer,int indent, char separator) {
			TdrVisualBuf visualBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref visualBuf,indent,separator);

			buffer = visualBuf.getVisualBuf();

			return iRet;
		}
		/// <summary>
		/// Prints each field with its bracketed label. Signed and 32-bit fields appear in decimal,
		/// and byte fields appear as two hex digits, for example 10 prints as 0x0a.
		/// </summary>
		public 	TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGameModeID]","{0:d}", iGameModeID); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTipRate]","{0:d}", iTipRate); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwWaitCountTime]","{0:d}", dwWaitCountTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwGameStartCountTime]","{0:d}", dwGameStartCountTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwXiaZhuCountDownTime]","{0:d}", dwXiaZhuCountDownTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwGiveCardCountDownTime]","{0:d}", dwGiveCardCountDownTime); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bXiaZhuCount]","0x{0:x2}", bXiaZhuCount); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			//check the border
			if(20 < bXiaZhuCount) {
				// Uses the same cap as pack: a count above 20 ends the output right after the
				// bXiaZhuCount line.
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// printArray writes the array header with the count, each element is then appended in
			// decimal, and the separator written after the loop closes the line.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[XiaZhuArray]", bXiaZhuCount); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			for(int i = 0; i < bXiaZhuCount; ++i) {
				iRet = destBuf.sprintf("{0:d}", XiaZhuArray[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			iRet = destBuf.sprintf("{0}", separator);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bDeskShowPlayerNum]","0x{0:x2}", bDeskShowPlayerNum); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSpecialCardCount]","0x{0:x2}", bSpecialCardCount); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			//check the border
			if(4 < bSpecialCardCount) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for(int i = 0; i < bSpecialCardCount; ++i) {
				// A null card entry is skipped and produces no header line.
				if(null == astSpecialCardArray[i]) {
					continue;
				}

				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astSpecialCardArray]",i,true); 
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}

				// A negative indent passes to the nested entries unchanged, while a non-negative
				// one grows by one, so an indent of 2 prints each card at 3.
				if(0 > indent) {
					iRet = astSpecialCardArray[i].visualize(ref destBuf,indent,separator);
				} else {
					iRet = astSpecialCardArray[i].visualize(ref destBuf,indent+1,separator);
				}
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}

			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCostMagicCoin]","{0:d}", iCostMagicCoin); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llXZUpLimit]","{0:d}", llXZUpLimit); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Checks the array and delegates. Because the TdrReadBuf overload always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO, sizeInfo is never assigned.
		/// </summary>
		public 	TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if( 0 			== buffer.GetLength(0)
			   || size 		> buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(hostReadBuf, ref sizeInfo);

			return  iRet;
		}
		public 	TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	};
}
