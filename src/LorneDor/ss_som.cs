/*
 * Serializes three packet types by moving their public fields through the tsf4g_tdr_csharp buffer
 * classes. In each type, pack writes the fields in declaration order and unpack reads them back in
 * that same order. load reads a fixed-width layout after calling disableEndian on the reader, and
 * visualize renders the fields as labeled text. The byte-array overloads only validate the array,
 * wrap it in a TdrWriteBuf, TdrReadBuf or TdrVisualBuf, and delegate. Every step returns the first
 * non-zero TdrError code it gets and stops there. CPacketOffLineReplay holds three count-prefixed
 * arrays, while CPacketLoose and CPacketGiveUp each hold one signed byte.
 */
using tsf4g_tdr_csharp;
namespace LorneDor
{
	/// <summary>
	/// Pack and unpack move only the used array entries, so the encoded size runs from 10 bytes
	/// (all three counts 0) to 23 bytes (counts 2, 2 and 3), while load always reads 23. Example:
	/// counts 1, 2 and 0 give 4 + 1 + 3 + 8 + 3 + 0 = 19 bytes from pack.
	/// </summary>
	public class CPacketOffLineReplay : tsf4g_csharp_interface
	{
		#region ctor
		/// <summary>
		/// Allocates each array at its fixed capacity (2, 2, 3). The count checks in pack, unpack
		/// and visualize and the fixed loops in load index into these arrays, so resizing one means
		/// changing those limits too.
		/// </summary>
		public CPacketOffLineReplay()
		{
			szGamePointList = new byte[2];
			TotalTimeOutTimeCount = new int[2];
			szOfflineFlagList = new sbyte[3];
		}
		#endregion
		#region tsf4g_csharp_interface
		/// <summary>
		/// Does nothing and reports success; the arrays are already allocated by the constructor.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array, before writing anything;
		/// size is the writable limit handed to TdrWriteBuf.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			// buffer and usedSize are updated only on success. On failure the caller keeps its old
			// usedSize, even though the nested pack may have written leading fields before it
			// failed.
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// 更新传出参数
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			// 0 or anything above CURRVERSION becomes CURRVERSION. With both constants at 1,
			// cutVer always ends as 1, so the BASEVERSION check below can't fail and no field
			// depends on the version.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The field order here defines the wire format and must match unpack exactly; each
			// write's error code is returned at once.
			iRet = destBuf.writeUInt8(bGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(bBallType);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(bNeedSimulation);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(bGamePointNum);
			if (iRet != 0)
			{
				return iRet;
			}
			// The count byte has already been written when this check runs, so a count over 2
			// fails after partial output; the check keeps the loop inside szGamePointList.
			if (2 < bGamePointNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i1 = 0; i1 < bGamePointNum; i1++)
			{
				iRet = destBuf.writeUInt8(szGamePointList[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8(bLimitTime);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(bTimeOut);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(bTotalTimeOutNum);
			if (iRet != 0)
			{
				return iRet;
			}
			// Same pattern for the two-slot int32 array, where each entry takes four bytes.
			if (2 < bTotalTimeOutNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i1 = 0; i1 < bTotalTimeOutNum; i1++)
			{
				iRet = destBuf.writeInt32(TotalTimeOutTimeCount[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8(bMatchSystemTableLeft);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(bNeedStartTimeout);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(bOfflineFlagNum);
			if (iRet != 0)
			{
				return iRet;
			}
			// The three-slot limit matches szOfflineFlagList; its entries are written as signed
			// bytes.
			if (3 < bOfflineFlagNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i1 = 0; i1 < bOfflineFlagNum; i1++)
			{
				iRet = destBuf.writeInt8(szOfflineFlagList[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			return iRet;
		}
		
		/// <summary>
		/// Uses the same buffer validation as pack. usedSize is copied from the reader whether or
		/// not unpack succeeded.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer,int size, ref int usedSize,uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Fields are overwritten in place as they are read, so an error partway through leaves
			// this object holding a mix of new and old values.
			iRet = srcBuf.readUInt8(ref bGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bBallType);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bNeedSimulation);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bGamePointNum);
			if (iRet != 0)
			{
				return iRet;
			}
			// A count above 2 is rejected before the loop, but bGamePointNum has already been
			// stored, so the object is left holding the out-of-range count.
			if (2 < bGamePointNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i1 = 0; i1 < bGamePointNum; i1++)
			{
				iRet = srcBuf.readUInt8(ref szGamePointList[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8(ref bLimitTime);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bTimeOut);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bTotalTimeOutNum);
			if (iRet != 0)
			{
				return iRet;
			}
			if (2 < bTotalTimeOutNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i1 = 0; i1 < bTotalTimeOutNum; i1++)
			{
				iRet = srcBuf.readInt32(ref TotalTimeOutTimeCount[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8(ref bMatchSystemTableLeft);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bNeedStartTimeout);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bOfflineFlagNum);
			if (iRet != 0)
			{
				return iRet;
			}
			if (3 < bOfflineFlagNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i1 = 0; i1 < bOfflineFlagNum; i1++)
			{
				iRet = srcBuf.readInt8(ref szOfflineFlagList[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			return iRet;
		}
		
		/// <summary>
		/// Validates like unpack and likewise sets usedSize regardless of the result.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		/// <summary>
		/// Unlike unpack, load calls disableEndian on the reader first and reads every array slot
		/// up to capacity (2, 2, 3) whatever the count bytes say, so its input is always 23 bytes.
		/// Counts are not range-checked here, so a count above capacity survives load and is
		/// rejected later by pack or visualize.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
		{
			srcBuf.disableEndian();
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt8(ref bGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bBallType);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bNeedSimulation);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bGamePointNum);
			if (iRet != 0)
			{
				return iRet;
			}
			// Reads both slots even when bGamePointNum is 0 or 1. An unused slot's value is
			// stored, but pack and visualize ignore it.
			for (int i1 = 0; i1 < 2; i1++)
			{
				iRet = srcBuf.readUInt8(ref szGamePointList[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8(ref bLimitTime);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bTimeOut);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bTotalTimeOutNum);
			if (iRet != 0)
			{
				return iRet;
			}
			// These int32 entries are the only multi-byte values in this layout.
			for (int i1 = 0; i1 < 2; i1++)
			{
				iRet = srcBuf.readInt32(ref TotalTimeOutTimeCount[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8(ref bMatchSystemTableLeft);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bNeedStartTimeout);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bOfflineFlagNum);
			if (iRet != 0)
			{
				return iRet;
			}
			for (int i1 = 0; i1 < 3; i1++)
			{
				iRet = srcBuf.readInt8(ref szOfflineFlagList[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			return iRet;
		}
		
		/// <summary>
		/// Renders into a fresh TdrVisualBuf and copies destBuf's text into buffer whether or not
		/// rendering succeeded.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		/// <summary>
		/// Scalars print as two-digit hex. Each array prints a printArray header carrying its
		/// count, then its first count entries, then one separator.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bGamer]","0x{0:x2}", bGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bBallType]","0x{0:x2}", bBallType);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNeedSimulation]","0x{0:x2}", bNeedSimulation);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bGamePointNum]","0x{0:x2}", bGamePointNum);
			if (iRet != 0)
			{
				return iRet;
			}
			// The count is printed before this check, so an out-of-range count (possible after
			// load) stops output partway with TDR_ERR_REFER_SURPASS_COUNT.
			if (2 < bGamePointNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szGamePointList]", bGamePointNum);
			if (iRet != 0)
			{
				return iRet;
			}
			for (int i1 = 0; i1 < bGamePointNum; i1++)
			{
				iRet = destBuf.sprintf("0x{0:x2}", szGamePointList[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLimitTime]","0x{0:x2}", bLimitTime);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTimeOut]","0x{0:x2}", bTimeOut);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTotalTimeOutNum]","0x{0:x2}", bTotalTimeOutNum);
			if (iRet != 0)
			{
				return iRet;
			}
			if (2 < bTotalTimeOutNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[TotalTimeOutTimeCount]", bTotalTimeOutNum);
			if (iRet != 0)
			{
				return iRet;
			}
			for (int i1 = 0; i1 < bTotalTimeOutNum; i1++)
			{
				// Timeout counts print in decimal, unlike the hex used for every other value.
				iRet = destBuf.sprintf("{0:d}", TotalTimeOutTimeCount[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMatchSystemTableLeft]","0x{0:x2}", bMatchSystemTableLeft);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNeedStartTimeout]","0x{0:x2}", bNeedStartTimeout);
			if (iRet != 0)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOfflineFlagNum]","0x{0:x2}", bOfflineFlagNum);
			if (iRet != 0)
			{
				return iRet;
			}
			if (3 < bOfflineFlagNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szOfflineFlagList]", bOfflineFlagNum);
			if (iRet != 0)
			{
				return iRet;
			}
			for (int i1 = 0; i1 < bOfflineFlagNum; i1++)
			{
				// sbyte entries use the same hex format; a negative value such as -1 prints as
				// 0xff, because .NET hex formatting of a negative sbyte uses its two's-complement
				// byte.
				iRet = destBuf.sprintf("0x{0:x2}", szOfflineFlagList[i1]);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}
		
		/// <summary>
		/// Requires a non-null buffer, since only emptiness and size are checked here before
		/// delegating.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);
			return iRet;
		}
		
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, and sizeInfo keeps
		/// whatever value the caller passed in.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
		    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
		#endregion
		/// <summary>
		/// Both versions are 1; the clamp in pack and unpack resolves any cutVer against them.
		/// </summary>
		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;
		public byte bGamer;
		public byte bBallType;
		public byte bNeedSimulation;
		/// <summary>
		/// Number of used entries in szGamePointList, valid from 0 to 2.
		/// </summary>
		public byte bGamePointNum;
		public byte[] szGamePointList;
		public byte bLimitTime;
		public byte bTimeOut;
		/// <summary>
		/// Number of used entries in TotalTimeOutTimeCount, valid from 0 to 2.
		/// </summary>
		public byte bTotalTimeOutNum;
		public int[] TotalTimeOutTimeCount;
		public byte bMatchSystemTableLeft;
		public byte bNeedStartTimeout;
		/// <summary>
		/// Number of used entries in szOfflineFlagList, valid from 0 to 3.
		/// </summary>
		public byte bOfflineFlagNum;
		public sbyte[] szOfflineFlagList;
	}
	
	/// <summary>
	/// Carries one signed byte, with the same version clamp and error flow as CPacketOffLineReplay.
	/// Its packed form is a single byte laid out exactly like CPacketGiveUp's, so the bytes alone
	/// don't tell the two apart.
	/// </summary>
	public class CPacketLoose : tsf4g_csharp_interface
	{
		#region ctor
		public CPacketLoose()
		{
		}
		#endregion
		#region tsf4g_csharp_interface
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// 更新传出参数
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// writeInt8's result is the only error this pack can return, because the version check
			// above can't fail while both constants are 1.
			iRet = destBuf.writeInt8(chGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref byte[] buffer,int size, ref int usedSize,uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Reads the single byte back into chGamer; usedSize in the wrapper then reflects this
			// one read.
			iRet = srcBuf.readInt8(ref chGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
		{
			// load reads the same single byte as unpack. It also calls disableEndian, which has no
			// bearing on the order of a one-byte value.
			srcBuf.disableEndian();
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt8(ref chGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}
		
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Prints chGamer as two-digit hex, so a negative value shows as its two's-complement
			// byte, for example -2 as 0xfe.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGamer]","0x{0:x2}", chGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}
		
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// Like the other getSizeInfo wrappers, this checks emptiness and size but not null,
			// and ends in the fixed TDR_ERR_HAVE_NOT_SET_SIZEINFO.
			if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);
			return iRet;
		}
		
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
		    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
		#endregion
		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;
		/// <summary>
		/// The packet's only field, written and read as one signed byte.
		/// </summary>
		public sbyte chGamer;
	}
	
	/// <summary>
	/// Same single-signed-byte packet as CPacketLoose, with identical pack, unpack, load and
	/// visualize behavior; only the type name differs.
	/// </summary>
	public class CPacketGiveUp : tsf4g_csharp_interface
	{
		#region ctor
		public CPacketGiveUp()
		{
		}
		#endregion
		#region tsf4g_csharp_interface
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// 更新传出参数
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Writes chGamer as the entire payload, so a matching unpack must read exactly one
			// signed byte.
			iRet = destBuf.writeInt8(chGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref byte[] buffer,int size, ref int usedSize,uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt8(ref chGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
		{
			// Sets disableEndian on the reader before the one-byte read, as every load method here
			// does.
			srcBuf.disableEndian();
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt8(ref chGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}
		
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Output is a single labeled line, [chGamer], in two-digit hex.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGamer]","0x{0:x2}", chGamer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}
		
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);
			return iRet;
		}
		
		/// <summary>
		/// Fixed result: no size information is available for this type, and sizeInfo is not
		/// written.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
		    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
		#endregion
		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;
		/// <summary>
		/// The packet's only field; visualize labels it [chGamer].
		/// </summary>
		public sbyte chGamer;
	}
	
}
