/*
 * Holds one room's online status record (room, player count, scene, game and clearing flag) and
 * converts it to and from the TDR binary form and a readable text dump. Each byte-array entry
 * point checks the buffer, wraps it in a TdrWriteBuf or TdrReadBuf and hands off to the buffer
 * overload, so nested records can share one stream cursor. pack, unpack and load must keep the
 * same field order, which takes 2+2+4+2+1 = 11 bytes per record.
 */
using tsf4g_tdr_csharp;
using Pocket;
namespace Pocket
{
public class CMainSvrRoomOnlineInfo:tsf4g_csharp_interface
{
	/// <summary>
	/// These are the oldest and newest layout versions. Both are 1, so every cutVer passed to pack,
	/// unpack or load ends up as 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public short              nRoomID;	

	public short              nPlayerCount;	

	public int                iSceneID;	

	public short              nGameID;	

	public sbyte              chIsClearing;	


	/// <summary>
	/// Resets every field to its default: nPlayerCount starts at -1 and the other fields start at
	/// 0. Nothing in this class calls it on creation, so an owner such as a containing record must
	/// call it.
	/// </summary>
	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		nRoomID = 0;

		nPlayerCount = -1;

		iSceneID = 0;

		nGameID = 0;

		chIsClearing = 0;

		return iRet;
	}


	/// <summary>
	/// This is the byte-array front end for pack. It rejects a null or empty buffer or a size
	/// larger than the array. Only on success does it write back the buffer and the count of bytes
	/// written into usedSize; on failure usedSize keeps its old value.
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

		// A cutVer of 0 or above CURRVERSION means the current version, so both 0 and 7 become 1.
		if ((uint)0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Each write returns at the first error, so a failure leaves the earlier fields already in
		// the buffer.
		iRet =destBuf.writeInt16( nRoomID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet =destBuf.writeInt16( nPlayerCount);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet =destBuf.writeInt32( iSceneID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet =destBuf.writeInt16( nGameID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet =destBuf.writeInt8( chIsClearing);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		return iRet;
	}

	/// <summary>
	/// Unlike pack, this sets usedSize even when unpacking fails, which shows how far the read got
	/// before the error.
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

		// The read order mirrors pack exactly. Reordering either one misaligns every field that
		// follows.
		iRet = srcBuf.readInt16(ref nRoomID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet = srcBuf.readInt16(ref nPlayerCount);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet = srcBuf.readInt32(ref iSceneID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet = srcBuf.readInt16(ref nGameID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet = srcBuf.readInt8(ref chIsClearing);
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
	/// This reads the same field sequence as unpack, but it first calls disableEndian on the read
	/// buffer, before the version check and before any read.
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

		iRet = srcBuf.readInt16(ref nRoomID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet = srcBuf.readInt16(ref nPlayerCount);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet = srcBuf.readInt32(ref iSceneID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet = srcBuf.readInt16(ref nGameID);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		iRet = srcBuf.readInt8(ref chIsClearing);
		if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		return iRet;
	}

	/// <summary>
	/// Builds the text in a fresh TdrVisualBuf and returns it through buffer even when a field
	/// fails to print, so the output can be partial.
	/// </summary>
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

		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nRoomID]","{0:d}",nRoomID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					
		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nPlayerCount]","{0:d}",nPlayerCount);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					
		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iSceneID]","{0:d}",iSceneID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					
		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nGameID]","{0:d}",nGameID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					
		// The flag is printed as two-digit hex, unlike the decimal fields above; a value of 1
		// shows as 0x01.
		iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chIsClearing]","0x{0:x2}",chIsClearing);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}					

		return iRet;
	}

	/// <summary>
	/// This checks only the length, not null, and then defers to the stream overload. That overload
	/// always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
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
