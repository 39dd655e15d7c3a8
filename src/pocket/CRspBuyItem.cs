/*
 * Holds a purchase result (a result code, jewel and gold costs, an item ID, an item count and two
 * buy counters) and serializes it with per-field version gating. Each field after the first three
 * has a VERSION_ constant. pack writes, and unpack and load read, a gated field only when the
 * effective cutVer is at least that version, so a shorter record from an older version can still
 * be read. Encode frames the packed body with a 4-byte big-endian length-and-version header, and
 * Decode strips that header before unpacking. load matches unpack except that it first disables
 * endian handling on the reader.
 */
using System;
using System.Text;
using System.Net;
using tsf4g_tdr_csharp;

namespace Pocket
{
public class CRspBuyItem : tsf4g_csharp_interface, frame_encode_decode_interface
{
	public CRspBuyItem()
	{
		construct();
	}

	/// <summary>
	/// pack, unpack and load clamp cutVer into the range 1 to 4; a version-1 record holds only
	/// iResult, dwJewelCost and dwGoldCost.
	/// </summary>
	public static readonly uint BASEVERSION  = 1;
	public static readonly uint CURRVERSION  = 4;
	/// <summary>
	/// iItemID and iItemCnt both enter at version 2, iEverBuyCnt at version 3 and iTodayBuyCnt at
	/// version 4, so the record bodies are 12, 20, 24 and 28 bytes for versions 1 to 4.
	/// </summary>
	public static readonly uint VERSION_iItemID  = 2;
	public static readonly uint VERSION_iItemCnt  = 2;
	public static readonly uint VERSION_iEverBuyCnt  = 3;
	public static readonly uint VERSION_iTodayBuyCnt  = 4;


	public int iResult;
	public uint dwJewelCost;
	public uint dwGoldCost;
	public int iItemID;
	public int iItemCnt;
	public int iEverBuyCnt;
	public int iTodayBuyCnt;
	
	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		// iResult starts at 1 while every other field starts at 0; the constructor applies these
		// defaults.
		iResult = 1;
		dwJewelCost = 0;
		dwGoldCost = 0;
	 	iItemID = 0;
	 	iItemCnt = 0;
	 	iEverBuyCnt = 0;
	 	iTodayBuyCnt = 0;
		return iRet;
	 }

 	public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
	{
		int cursor = 0;
		// Encode packs with cutVer 0, which means version 4, so every encoded body has all seven
		// fields in 28 bytes and usedSize becomes 32.
		byte[] myBuffer = new byte[32764];
		TdrError.ErrorType ret = pack(ref myBuffer, 32764, ref cursor, 0) ;

		if (ret == TdrError.ErrorType.TDR_NO_ERROR)
		{
			usedSize  = cursor + 4;

			short tmpUse = (short)usedSize;

			//主机字节顺序转换成网络字节顺序
			tmpUse = IPAddress.HostToNetworkOrder(tmpUse) ;
			byte[] header = BitConverter.GetBytes(tmpUse);

			buffer[0] = header[0];
			buffer[1] = header[1];
			// Bytes 2 and 3 carry CURRVERSION in big-endian form as 0x00, 0x04.
			tmpUse = (short)CURRVERSION;
			tmpUse = IPAddress.HostToNetworkOrder(tmpUse);
			byte[] ver = BitConverter.GetBytes(tmpUse);
			buffer[2] = ver[0];
			buffer[3] = ver[1];
			for( int i =4 ;i < usedSize ; i++)
			{
				buffer[i] = myBuffer[i-4];
			}
					
		}else
		{
			usedSize =0;
		}
		
		return ret;
	}

	public TdrError.ErrorType Decode(ref byte[] buffer, int size)
	{
		// Decode unpacks at cutVer 0, which means version 4, and ignores the header's version, so
		// it expects the full 28-byte body.
		byte[] myBuffer = new byte[size];
		int usedSize = 0;
		for( int i =4 ;i < size ; i++)
		{
			myBuffer[i-4] = buffer[i];
		}
		
		TdrError.ErrorType ret = unpack(ref myBuffer, size -4, ref usedSize, 0)  ;
					
		return ret;
	}

	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf bufObj = new TdrWriteBuf(ref buffer, size);
				
		TdrError.ErrorType iRet = pack(ref bufObj, cutVer);

		// buffer and usedSize are updated only when packing succeeds.
		if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = bufObj.getBeginPtr();
			usedSize = bufObj.getUsedSize();
		}

		return iRet;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		// For example, a cutVer of 3 stays 3 and writes six fields, omitting iTodayBuyCnt, while a
		// cutVer of 0 or 9 becomes 4 and writes all seven.
		if (cutVer == 0 || cutVer > CURRVERSION)
		{
			cutVer = CURRVERSION;
		}

		// After clamping, cutVer is at least 1, so this check cannot fire while BASEVERSION is 1.
		if (cutVer < BASEVERSION )
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		iRet = destBuf.writeInt32(iResult );
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}		
		iRet = destBuf.writeUInt32(dwJewelCost );
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}		
		iRet = destBuf.writeUInt32(dwGoldCost );
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}		

		// The gated fields must be handled in this order, matching unpack and load, because the
		// layout is positional and has no field tags.
		if (cutVer >= VERSION_iItemID)
		{
			iRet = destBuf.writeInt32(iItemID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}		
		}

		if (cutVer >= VERSION_iItemCnt)
		{
			iRet = destBuf.writeInt32(iItemCnt );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}		
		}

		if (cutVer >= VERSION_iEverBuyCnt)
		{
			iRet = destBuf.writeInt32(iEverBuyCnt );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}		
		}

		if (cutVer >= VERSION_iTodayBuyCnt)
		{
			iRet = destBuf.writeInt32(iTodayBuyCnt );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}		
		}

		
		return iRet;
	}
	
	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		 	return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf bufObj = new TdrReadBuf(ref buffer, size);
		
		TdrError.ErrorType	iRet = unpack(ref bufObj, cutVer);
		
		// usedSize reports the bytes consumed even when reading fails.
		usedSize = bufObj.getUsedSize();

		return iRet;
	}
	
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || cutVer > CURRVERSION)
		{
			cutVer = CURRVERSION;
		}
    	
		if (cutVer < BASEVERSION )
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
   		
		iRet = srcBuf.readInt32(ref iResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwJewelCost);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwGoldCost);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// A field absent at this cutVer is set to 0 rather than left unchanged, so a version-1
		// read clears iItemID, iItemCnt, iEverBuyCnt and iTodayBuyCnt.
		if (cutVer >= VERSION_iItemID)
		{
			iRet = srcBuf.readInt32(ref iItemID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			iItemID = 0;
		}


		if (cutVer >= VERSION_iItemCnt)
		{
			iRet = srcBuf.readInt32(ref iItemCnt);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			iItemCnt = 0;
		}


		if (cutVer >= VERSION_iEverBuyCnt)
		{
			iRet = srcBuf.readInt32(ref iEverBuyCnt);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			iEverBuyCnt = 0;
		}


		// An error here returns with the earlier fields already overwritten.
		if (cutVer >= VERSION_iTodayBuyCnt)
		{
			iRet = srcBuf.readInt32(ref iTodayBuyCnt);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			iTodayBuyCnt = 0;
		}

		return iRet;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		 	return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf bufObj = new TdrReadBuf(ref buffer, size);
		
		TdrError.ErrorType	iRet = this.load(ref bufObj, cutVer);
		
		usedSize = bufObj.getUsedSize();

		return iRet;
	}

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// Disables endian handling on the reader, then performs the same version-gated reads as
		// unpack.
		srcBuf.disableEndian();
   		
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || cutVer > CURRVERSION)
		{
			cutVer = CURRVERSION;
		}
    	
		if (cutVer < BASEVERSION )
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
   		
		iRet = srcBuf.readInt32(ref iResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwJewelCost);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwGoldCost);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Uses the same gating and zero-filling as unpack, so both must change together whenever a
		// field is added.
		if (cutVer >= VERSION_iItemID)
		{
			iRet = srcBuf.readInt32(ref iItemID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			iItemID = 0;
		}


		if (cutVer >= VERSION_iItemCnt)
		{
			iRet = srcBuf.readInt32(ref iItemCnt);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			iItemCnt = 0;
		}


		if (cutVer >= VERSION_iEverBuyCnt)
		{
			iRet = srcBuf.readInt32(ref iEverBuyCnt);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			iEverBuyCnt = 0;
		}


		if (cutVer >= VERSION_iTodayBuyCnt)
		{
			iRet = srcBuf.readInt32(ref iTodayBuyCnt);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			iTodayBuyCnt = 0;
		}

		return iRet;
	}

	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf textEncode = new TdrVisualBuf();
			
		TdrError.ErrorType ret = visualize(ref textEncode, indent, separator);

		buffer = textEncode.getVisualBuf();
				
		return ret;
	}
	
	/// <summary>
	/// Prints all seven fields regardless of version, in binary-layout order; fields zeroed by an
	/// older-version read show as 0.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
				
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// dwJewelCost and dwGoldCost are unsigned but use the same decimal format pattern as the
		// signed fields.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwJewelCost]", "{0:d}", dwJewelCost);
				
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwGoldCost]", "{0:d}", dwGoldCost);
				
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", iItemID);
				
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemCnt]", "{0:d}", iItemCnt);
				
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEverBuyCnt]", "{0:d}", iEverBuyCnt);
				
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTodayBuyCnt]", "{0:d}", iTodayBuyCnt);
				
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		 	return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf bufObj = new TdrReadBuf(ref buffer, size);
		
		TdrError.ErrorType iRet = getSizeInfo(	bufObj, ref sizeInfo);

		return iRet;
	}

	/// <summary>
	/// Never computes a size and returns the not-set error for any reader.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}// end of class
} // end of namespace
