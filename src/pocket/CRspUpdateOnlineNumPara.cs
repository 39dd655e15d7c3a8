/*
 * Carries a single int result code and frames it as a network message. It uses the same
 * Encode/Decode header scheme and the same TDR pack, unpack, load and visualize entry points as
 * the other records here. Encode and Decode wrap pack and unpack, and the byte-array overloads
 * wrap the stream overloads. The packed body is the 4-byte iResult alone.
 */
using System;
using System.Net;
using System.Text;
using tsf4g_tdr_csharp;
using Pocket;
namespace Pocket
{
public class CRspUpdateOnlineNumPara:tsf4g_csharp_interface,frame_encode_decode_interface
{
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public int                iResult;

	/// <summary>
	/// Runs construct so that a new instance starts with iResult -1 rather than 0.
	/// </summary>
	public CRspUpdateOnlineNumPara()
	{
		construct();
	}

	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iResult = -1;

		return iRet;
	}
		/// <summary>
		/// The body packs to 4 bytes, so usedSize is 8 and the header bytes are 00 08 then 00 01:
		/// the big-endian length followed by CURRVERSION. buffer must hold at least 8 bytes.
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
				// The 4 bytes added here are the header, so the length field counts the header as
				// well as the body.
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
				usedSize = 0;
			}						

			return iRet;			
		}
		
		/// <summary>
		/// Treats the first 4 bytes as the header and unpacks iResult from what follows, without
		/// checking the header's length or version.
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
	/// <summary>
	/// Succeeds only if the buffer is non-null, non-empty and at least size long. usedSize is
	/// written only on success.
	/// </summary>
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

		// BASEVERSION and CURRVERSION are both 1, so any cutVer clamps to 1 and the too-small
		// check passes for every input.
		if ((uint)0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet =destBuf.writeInt32( iResult);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		return iRet;
	}

	/// <summary>
	/// usedSize is taken from the read buffer whether or not unpack succeeded.
	/// </summary>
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

		iRet = srcBuf.readInt32(ref iResult);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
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

	/// <summary>
	/// Reads iResult the same way as unpack, but first calls disableEndian on the buffer.
	/// </summary>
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

		iRet = srcBuf.readInt32(ref iResult);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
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

	/// <summary>
	/// Prints iResult in decimal, so the default value shows as -1.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iResult]","{0:d}",iResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}


		return iRet;
	}

	/// <summary>
	/// This checks only the length. The stream overload always returns
	/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and never sets sizeInfo.
	/// </summary>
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

	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
