/*
 * Carries a request made of a signed 16-bit id, an unsigned 64-bit id and a signed 32-bit version
 * number, and moves it between these fields and TDR buffers. pack writes the three fields in that
 * fixed order, unpack and load read them back in the same order, and visualize prints each one in
 * decimal under its bracketed name. The byte-array overloads only check the array and wrap it
 * before handing off to the buffer overloads. Those overloads do the field work and stop at the
 * first error code.
 */
using tsf4g_tdr_csharp;
namespace Pocket
{
	public class CReqGetPlayerFBGameInfo : tsf4g_csharp_interface
	{
		/// <summary>
		/// Leaves every field at its type's zero value; call construct to get the defaults.
		/// </summary>
		public CReqGetPlayerFBGameInfo()
		{
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Defaults: the platform id is 0, while ullUin and iRspVersion are both 1.
			nDstPlatID = (short) 0;
			ullUin = (ulong) 1;
			iRspVersion = (int) 1;
			return iRet;
		}
		public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// The array is refused when it is null or empty, or when size exceeds its length; a
			// size of 3 on a 10-byte array is accepted.
			if (null == buffer || 0 == buffer.GetLength(0) ||
				(size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref  destBuf, cutVer);
			// The caller's buffer and usedSize change only when packing succeeds.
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
						
			// The clamp makes 0 or any value above 1 act as 1; with both bounds at 1 the too-small
			// branch is not reached.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// This write order must match unpack and load; swapping two writes would shift every
			// later field for the reader.
			iRet = destBuf.writeInt16(nDstPlatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = destBuf.writeUInt64(ullUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = destBuf.writeInt32(iRspVersion);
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
			// usedSize is set even when unpack fails partway.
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
			// If a read fails, the fields after it keep whatever values they held before the call.
			iRet = srcBuf.readInt16(ref nDstPlatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = srcBuf.readUInt64(ref ullUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = srcBuf.readInt32(ref iRspVersion);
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
			// Unlike unpack, load disables endian handling on the buffer before reading; the field
			// order is otherwise the same.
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
			iRet = srcBuf.readInt16(ref nDstPlatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = srcBuf.readUInt64(ref ullUin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;		
			}
			iRet = srcBuf.readInt32(ref iRspVersion);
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
			
			// Each field prints in decimal under its bracketed name, in the same order as on the
			// wire.
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[nDstPlatID]", "{0:d}", this.nDstPlatID) ;
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[ullUin]", "{0:d}", this.ullUin) ;
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[iRspVersion]", "{0:d}", this.iRspVersion) ;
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
			// Always returns the not-set code, so callers cannot get a size from this type.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		public short nDstPlatID;
		public ulong ullUin;
		public int iRspVersion;
		}
	
}
