/*
 * Defines two fixed-layout messages, a request carrying a platform id, a Uin and a wanted response
 * version, and a response carrying a result code, the Uin, coins, experience and charm value, each
 * coded through the tsf4g_tdr_csharp buffers. For every message the byte[] overloads of pack,
 * unpack, load and getSizeInfo check the array, wrap it in a TdrWriteBuf or TdrReadBuf and hand
 * off to the buffer overload, which does the field work. Writing and reading walk the fields in
 * one fixed order and stop at the first error code, so both sides must keep that order in step.
 * Callers run construct first to get the declared defaults rather than C# zeroes.
 */
namespace Pocket
{
	using System;
	using tsf4g_tdr_csharp;

	/// <summary>
	/// Request message whose wire form is nDstPlatID, ullUin, iRspVersion in that order; the widths
	/// are 2, 8 and 4 bytes, 14 in all.
	/// </summary>
	public class CReqGetPlayerHPGameInfo :  tsf4g_csharp_interface
	{
		public short   nDstPlatID;	/*The platform to get player hp game information	Range: N/A*/
		public ulong   ullUin;	/*Mi-ID	Range: N/A*/
		public int   iRspVersion;	/*The version required in response	Range: N/A*/

		/// <summary>
		/// Both version bounds are 1, so every cutVer passed to pack, unpack or load is normalised
		/// to 1 and all three fields are always coded.
		/// </summary>
		public static  readonly uint   BASEVERSION = ((uint)(1));
		public static  readonly  uint  CURRVERSION = ((uint)(1));

		/// <summary>
		/// Sets the defaults ullUin = 1 and iRspVersion = 1; without this call a new instance keeps
		/// the C# default 0 in both fields. Always returns TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			nDstPlatID = ((short)(0));
			ullUin = ((ulong)(1));
			iRspVersion = ((int)(1));
			return iRet;
		}//end of construct

		/// <summary>
		/// A null or empty array, or a size larger than the array (e.g. size 20 with a 16-byte
		/// array), is rejected before any writing; size equal to the length is accepted.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > (int)buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf =new  TdrWriteBuf(ref buffer,size);
			TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// buffer and usedSize change only on success, so after a failed write the caller's
				// usedSize keeps its old value.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Normalises the requested cut version: 0 means "current", and anything above
			// CURRVERSION is lowered to it, e.g. 0 becomes 1 and 5 becomes 1.
			if( cutVer == 0 || cutVer > CURRVERSION) 
			{ 
				cutVer = CURRVERSION; 
			} 

			// With both bounds at 1 the normalised value is always 1, so this return is reached
			// only if the constants are changed so that BASEVERSION is larger than the value left
			// after normalising.
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Field order here must match unpack and load exactly, because the reader takes the
			// bytes positionally with no tags.
			iRet = destBuf.writeInt16(this.nDstPlatID);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt64(this.ullUin);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iRspVersion);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}//end of pack

		/// <summary>
		/// Same array checks as pack, but usedSize is set even when reading fails, showing how many
		/// bytes were taken before the error.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size,ref int usedSize,uint cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > ((int)buffer.GetLength(0)) ){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);

			TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer == 0 || cutVer > CURRVERSION )
			{
				cutVer = CURRVERSION;
			}
		
			if(cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// A failed read returns at once; fields already read keep their new values and the
			// rest keep their old ones.
			iRet = srcBuf.readInt16(ref this.nDstPlatID);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt64(ref this.ullUin);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iRspVersion);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}//end of unpack

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > ((int)buffer.GetLength(0)) ){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);

			TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Same field walk as unpack; the only difference is that disableEndian is called on the
		/// buffer before any read.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
		{
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer == 0 || cutVer > CURRVERSION )
			{
				cutVer = CURRVERSION;
			}

			if(cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt16(ref this.nDstPlatID);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt64(ref this.ullUin);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iRspVersion);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}//end of load

		/// <summary>
		/// The text is copied to buffer even when an error stops the output, so a failure can leave
		/// part of the dump.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = visualize(ref destBuf,indent,separator);
			
			buffer = destBuf.getVisualBuf();
			return iRet;
			
		}
		
		/// <summary>
		/// Prints one line per field with the "{0:d}" format, in the same order as the wire layout,
		/// stopping at the first error.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent, separator, "[nDstPlatID]", "{0:d}", 
				new object[] {this.nDstPlatID}); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{ 
				return iRet; 
			} 
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent, separator, "[ullUin]", "{0:d}", 
				new object[] {this.ullUin}); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{ 
				return iRet; 
			} 
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent, separator, "[iRspVersion]", "{0:d}", 
				new object[] {this.iRspVersion}); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{ 
				return iRet; 
			} 

			return iRet;
		}//end of visualize

		/// <summary>
		/// Builds a read buffer only to forward to the overload below, so the result is the same
		/// error code for any valid array.
		/// </summary>
		public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref uint sizeInfo)
		{
			if( buffer.GetLength(0) == 0 || size > (int)buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);

			TdrError.ErrorType iRet = getSizeInfo(srcBuf,ref sizeInfo);
			return iRet;
			
		}
		
		/// <summary>
		/// No size field is set up for this message: returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
		/// leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}//end of getSizeInfo
		
	}// end of class

	/// <summary>
	/// Response message laid out as iResult, ullUin, llCoin64, iExp, iCharmValue, with the same
	/// version rules and method pattern as the request.
	/// </summary>
	public class CRspGetPlayerHPGameInfo :  tsf4g_csharp_interface
	{
		public int   iResult;	/*The result of transaction	Range: N/A*/
		public ulong   ullUin;	/*Mi-ID	Range: N/A*/
		public long   llCoin64;	/*lcoins	Range: N/A*/
		public int   iExp;	/*experience	Range: N/A*/
		public int   iCharmValue;	/*charm value of activity watching	Range: N/A*/

		public static  readonly uint   BASEVERSION = ((uint)(1));
		public static  readonly  uint  CURRVERSION = ((uint)(1));

		/// <summary>
		/// Only ullUin gets a non-zero default, 1, matching the request's default; all other fields
		/// start at 0.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iResult = ((int)(0));
			ullUin = ((ulong)(1));
			llCoin64 = ((long)(0));
			iExp = ((int)(0));
			iCharmValue = ((int)(0));
			return iRet;
		}//end of construct

		/// <summary>
		/// Array checks and result handling match the request's pack: buffer and usedSize change
		/// only when every field is written.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > (int)buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf =new  TdrWriteBuf(ref buffer,size);
			TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		/// <summary>
		/// Writes 4 + 8 + 8 + 4 + 4 = 28 bytes; a destination with less room fails at the first
		/// field that does not fit, returning that write's error.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if( cutVer == 0 || cutVer > CURRVERSION) 
			{ 
				cutVer = CURRVERSION; 
			} 

			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// iResult goes first, so a reader can see the result code even when a later field
			// fails to read.
			iRet = destBuf.writeInt32(this.iResult);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt64(this.ullUin);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt64(this.llCoin64);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iExp);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iCharmValue);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}//end of pack

		/// <summary>
		/// usedSize is updated whatever the outcome, as in the request's unpack.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size,ref int usedSize,uint cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > ((int)buffer.GetLength(0)) ){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);

			TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Reads the five fields in the order pack wrote them; changing widths or order on one side
		/// only shifts every later field.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer == 0 || cutVer > CURRVERSION )
			{
				cutVer = CURRVERSION;
			}
		
			if(cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref this.iResult);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt64(ref this.ullUin);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt64(ref this.llCoin64);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iExp);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iCharmValue);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}//end of unpack

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > ((int)buffer.GetLength(0)) ){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);

			TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Calls disableEndian before reading, then takes the same five fields as unpack.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
		{
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer == 0 || cutVer > CURRVERSION )
			{
				cutVer = CURRVERSION;
			}

			if(cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref this.iResult);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt64(ref this.ullUin);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt64(ref this.llCoin64);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iExp);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iCharmValue);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}//end of load

		/// <summary>
		/// Returns the text built so far along with the error code from the field dump.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = visualize(ref destBuf,indent,separator);
			
			buffer = destBuf.getVisualBuf();
			return iRet;
			
		}
		
		/// <summary>
		/// Prints the five fields in wire order; llCoin64 and ullUin are 64-bit values and are
		/// printed in full by "{0:d}".
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent, separator, "[iResult]", "{0:d}", 
				new object[] {this.iResult}); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{ 
				return iRet; 
			} 
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent, separator, "[ullUin]", "{0:d}", 
				new object[] {this.ullUin}); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{ 
				return iRet; 
			} 
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent, separator, "[llCoin64]", "{0:d}", 
				new object[] {this.llCoin64}); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{ 
				return iRet; 
			} 
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent, separator, "[iExp]", "{0:d}", 
				new object[] {this.iExp}); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{ 
				return iRet; 
			} 
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent, separator, "[iCharmValue]", "{0:d}", 
				new object[] {this.iCharmValue}); 
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{ 
				return iRet; 
			} 

			return iRet;
		}//end of visualize

		/// <summary>
		/// Like the request's version, forwards to an overload that always reports that no size
		/// information is set.
		/// </summary>
		public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref uint sizeInfo)
		{
			if( buffer.GetLength(0) == 0 || size > (int)buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);

			TdrError.ErrorType iRet = getSizeInfo(srcBuf,ref sizeInfo);
			return iRet;
			
		}
		
		/// <summary>
		/// Fixed result: TDR_ERR_HAVE_NOT_SET_SIZEINFO, with sizeInfo not written.
		/// </summary>
		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}//end of getSizeInfo
		
	}// end of class

}// end of namespace
