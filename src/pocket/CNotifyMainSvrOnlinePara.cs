/*
 * Carries a server ID plus up to 200 room status records, and frames them as a network message
 * prefixed with a length and a version. Encode packs into a scratch array and then prepends a
 * 4-byte header; Decode strips that header and unpacks the rest. pack, unpack and visualize touch
 * only the first nRoomNum entries of astRoomInfo and bound that count to 0..200, while load walks
 * all 200. CMainSvrRoomOnlineInfo serializes each room through the same shared buffer cursor.
 */
using System;
using System.Net;
using System.Text;
using tsf4g_tdr_csharp;
using Pocket;
namespace Pocket
{
public class CNotifyMainSvrOnlinePara:tsf4g_csharp_interface,frame_encode_decode_interface
{
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public int                iSvrID;	

	public short              nRoomNum;	

	/// <summary>
	/// The capacity is fixed at 200. The constructor fills every slot so later calls meet no null
	/// entry, and nRoomNum says how many slots are in use.
	/// </summary>
	public CMainSvrRoomOnlineInfo[]  astRoomInfo = new CMainSvrRoomOnlineInfo[200];

	public CNotifyMainSvrOnlinePara()
	{
		for (int i = 0;i < 200;i++)
		{
			astRoomInfo[i] = new CMainSvrRoomOnlineInfo();
		}

		// construct must run after the array is filled, because it calls construct on each of the
		// 200 entries.
		construct();
	}

	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iSvrID = -1;

		nRoomNum = 0;

		for (int i = 0;i < 200;i++)
		{
			iRet = astRoomInfo[i].construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		return iRet;
	}
		/// <summary>
		/// Packs with cutVer 0 (the current version) into a 32764-byte scratch array. It then
		/// writes a header to buffer, holding the total length and CURRVERSION as big-endian Int16
		/// values, followed by the packed bytes. buffer must already hold usedSize bytes. For
		/// example, 3 rooms pack to 4+2+3*11 = 39 bytes, so usedSize is 43 and the header is 00 2B
		/// 00 01.
		/// </summary>
		public TdrError.ErrorType Encode(ref byte[] buffer,ref int usedSize)
		{

			Int32 startPos = 0;
			Int16 iNetLen = 0;
			Int16 iNetType = 0;
			byte[] t_stream = new byte[32764];
			byte[] pos2;
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = pack(ref t_stream,32764, ref startPos, 0); 
			
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// The 4 added bytes are the header, so the length field counts the header as well
				// as the body.
				usedSize = startPos + 4;
				iNetLen = (Int16)usedSize;
				iNetLen = IPAddress.HostToNetworkOrder(iNetLen);
				pos2 = BitConverter.GetBytes(iNetLen);
				buffer[0] = pos2[0];
				buffer[1] = pos2[1];
					
				iNetType = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
				pos2 = BitConverter.GetBytes(iNetType);
				buffer[2] = pos2[0];
				buffer[3] = pos2[1];

				for (int i = 4; i < usedSize; i++)
				{
					buffer[i] = t_stream[i-4];
				}
			}else{
				// On a pack error nothing is copied into buffer and usedSize reports 0.
				usedSize = 0;
			}						

			return iRet;			
		}
		
		/// <summary>
		/// Skips the first 4 header bytes without reading them and unpacks the remaining size-4
		/// bytes from a copy. The header's length and version are never checked.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] pos = new byte[size];
			for (int i = 4; i < size; i++)
			{
				pos[i-4] = buffer[i];
			}
			Int32 startPos = 0;
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = unpack(ref pos,(Int32)(size-4), ref startPos, 0); 

			return iRet;
		}
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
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

		if ((uint)0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet =destBuf.writeInt32( iSvrID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet =destBuf.writeInt16( nRoomNum);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		// The count is range-checked only after it has been written, so an out-of-range nRoomNum
		// returns an error with the count already in the stream.
		if (0 > nRoomNum)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (nRoomNum > 200)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Only the first nRoomNum rooms are written; nRoomNum 200, for example, gives 4+2+200*11 =
		// 2206 bytes.
		for (int i = 0; i < nRoomNum; i++)
		{
			iRet = astRoomInfo[i].pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		return iRet;
	}

	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return iRet;		
	}

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if ((uint)0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref iSvrID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet = srcBuf.readInt16(ref nRoomNum);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		// Rejects a negative or over-200 count from the input before it is used as the loop bound
		// over the 200-slot array.
		if (0 > nRoomNum)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (nRoomNum > (short)(200))
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Entries past nRoomNum keep whatever values they held before.
		for (int i = 0; i < nRoomNum; i++)
		{
			iRet = astRoomInfo[i].unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		return iRet;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return iRet;		
	}

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();
		
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if ((uint)0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref iSvrID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet = srcBuf.readInt16(ref nRoomNum);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		// Unlike unpack, this reads all 200 room records whatever nRoomNum is, and it does no
		// range check on the count, so the input must hold every slot.
		for (int i = 0; i < 200; i++)
		{
			iRet = astRoomInfo[i].load(ref srcBuf, cutVer);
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
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return iRet;
	}

	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iSvrID]","{0:d}",iSvrID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					
		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nRoomNum]","{0:d}",nRoomNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					
		// This uses the same 0..200 bound as pack. A bad count stops the output after iSvrID and
		// nRoomNum have been printed.
		if (0 > nRoomNum)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (nRoomNum > (short)(200))
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int i = 0; i < nRoomNum; i++)
		{
			if (null == astRoomInfo[i])
			{
				continue;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[astRoomInfo]", i, true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// A negative indent is passed down unchanged; otherwise each room is indented one
			// level deeper than this record.
			if (0 > indent)
			{
				iRet = astRoomInfo[i].visualize(ref destBuf,indent, separator);
			}
			else
			{
				iRet = astRoomInfo[i].visualize(ref destBuf,indent + 1, separator);
			}

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		return iRet;
	}

	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
		TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

		return iRet;
	}

	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never sets sizeInfo.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
