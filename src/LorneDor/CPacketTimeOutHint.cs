/*
 * Holds four signed bytes in a fixed order: the old turn and gamer, then the new turn and gamer.
 * Each byte-array overload validates the array, wraps it in a TdrWriteBuf or TdrReadBuf and calls
 * the buffer overload, which clamps cutVer and then moves the four fields one at a time. A failure
 * stops at the field that failed, so the fields before it may already be written or read. pack,
 * unpack, load and visualize all list the fields in the same order, and any reorder must touch all
 * four. getSizeInfo fills nothing and returns an error code.
 */
using tsf4g_tdr_csharp;

namespace LorneDor
{
	public class CPacketTimeOutHint : tsf4g_csharp_interface
	{
	    /// <summary>
	    /// Signed bytes hold values from -128 to 127; the wire carries each as one byte through
	    /// writeInt8 and readInt8.
	    /// </summary>
	    public sbyte chOldTurn;
	    public sbyte chOldGamer;
	    public sbyte chNewTurn;
	    public sbyte chNewGamer;

		public static readonly uint BASEVERSION = 1;

		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Returns success without setting anything, so all four fields keep their default of 0.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Refuses a null or empty array, or a size larger than the array, before any write
			// starts.
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// Only a fully packed record updates buffer and usedSize; any earlier error leaves
				// them as the caller passed them.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Turns 0, or any version above CURRVERSION, into CURRVERSION; for example 0 and 4
			// both become 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			// After clamping, cutVer can be no lower than 1; a version below BASEVERSION stops
			// packing before the first byte.
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// Old turn comes first on the wire, then old gamer; unpack and load read in exactly
			// this order.
			iRet = destBuf.writeInt8(chOldTurn);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt8(chOldGamer);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// If this write fails, chOldTurn and chOldGamer are already in the buffer but the new
			// pair is not.
			iRet = destBuf.writeInt8(chNewTurn);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt8(chNewGamer);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			return iRet;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) ||  size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			// Set from the reader regardless of the result, so after an error it does not mark a
			// complete record.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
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
			
			// Each read goes straight into its field through ref, so a failure partway leaves
			// earlier fields updated and later ones unchanged.
			iRet = srcBuf.readInt8(ref chOldTurn);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref chOldGamer);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref chNewTurn);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref chNewGamer);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) ||  size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Applied to the reader before anything else, even when the version check then fails.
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
			
			// Same field order and types as unpack; only the disableEndian call above differs.
			iRet = srcBuf.readInt8(ref chOldTurn);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref chOldGamer);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref chNewTurn);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref chNewGamer);
			if ( TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}


		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{			
			TdrVisualBuf tmp = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref tmp,indent,separator);
			buffer = tmp.getVisualBuf();
			return iRet;

		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent,char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// The hex format prints a negative signed byte as its two's-complement digits, so a
			// chOldTurn of -1 appears as 0xff and 5 as 0x05.
			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[chOldTurn]", "0x{0:x2}", chOldTurn);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[chOldGamer]", "0x{0:x2}", chOldGamer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[chNewTurn]", "0x{0:x2}", chNewTurn);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[chNewGamer]", "0x{0:x2}", chNewGamer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}
		
		public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref uint sizeInfo)
		{
			if (0 == buffer.GetLength(0) ||  size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			// Ends in TDR_ERR_HAVE_NOT_SET_SIZEINFO once the array checks pass, since the inner
			// overload returns that code without reading.
			TdrError.ErrorType iRet = getSizeInfo(srcBuf,ref sizeInfo);
			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	};
}
