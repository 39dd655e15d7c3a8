/*
 * Builds the binary messages for a room request/response exchange and for talking on a table,
 * writing and reading every field in a fixed order through TDR write and read buffers. The request
 * and response objects each hold one leading scalar, a message ID and a union body. The message ID
 * is always handled before the body, then passed on as the selector to the body's construct, pack,
 * unpack, load and visualize. Encode packs into a scratch array and puts a 4-byte header in front:
 * total length, then version, both in network byte order. Decode skips that header and unpacks the
 * rest.
 */
using System;
using System.Net;

namespace Pocket
{
	#region PROTOCOL

	#region CReqHPRoomProtocol 请求协议
	/// <summary>
	/// Request envelope: nPlatID and nMsgID as two 16-bit values, followed by whatever
	/// stHPRoomReqMsg writes for the branch that nMsgID selects.
	/// </summary>
	public class CReqHPRoomProtocol :
	tsf4g_csharp_interface,
	frame_encode_decode_interface
	{
		public short nPlatID;
		public short nMsgID;
		/// <summary>
		/// Union body; its content on the wire depends on nMsgID, so nMsgID must be set before
		/// packing and is read before this is unpacked.
		/// </summary>
		public CHPRoomReqMsg stHPRoomReqMsg;
		public enum REQHPROOMMSG
		{
			MSGID_100=100,
			MSGID_101=101,
			MSGID_102=102,
			MSGID_103=103,
			MSGID_104=104,
			MSGID_105=105,
			MSGID_106=106,
			MSGID_107=107,
			MSGID_108=108,
			MSGID_109=109,
			MSGID_110=110,
			MSGID_111=111,
		}
		/// <summary>
		/// The body is allocated before construct runs, because construct passes nMsgID into the
		/// body's own construct; in the other order that call would hit a null field.
		/// </summary>
		public CReqHPRoomProtocol()
		{
			this.stHPRoomReqMsg=new CHPRoomReqMsg();
			this.construct();
		}
		/// <summary>
		/// With BASEVERSION and CURRVERSION both 1, every cutVer passed to pack, unpack or load
		/// becomes 1 after the clamp below.
		/// </summary>
		public static readonly uint BASEVERSION=1;
		public static readonly uint CURRVERSION=1;
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			this.nPlatID=0;
			// A fresh request carries message ID -1, so the body is constructed with selector -1
			// until a real ID is assigned.
			this.nMsgID=-1;
			{
				// The selector is widened to long because the body's methods take a long selector.
				long cur_union_entry=this.nMsgID;
				iRet=this.stHPRoomReqMsg.construct(cur_union_entry);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// The caller's buffer must hold at least pkg_len + 4 bytes, since the header and payload
		/// are written straight into it. Example: a 20-byte payload gives usedSize 24, header bytes
		/// 00 18 00 01, then the 20 payload bytes.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int pkg_len=0;
			// The scratch array holds up to 32764 payload bytes; pack fails if the body does not
			// fit.
			byte[] arrayBuf = new byte[32764];
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref arrayBuf,32764, 
				ref pkg_len,0U);
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				// usedSize includes the 4 header bytes, so the length field counts the whole
				// frame, not just the payload.
				usedSize = pkg_len+4;
				short length=(short)usedSize;
				// HostToNetworkOrder makes the value big-endian, and GetBytes returns it in memory
				// order, so byteLength[0] is the high byte (24 becomes 00 18).
				length = IPAddress.HostToNetworkOrder(length);
				byte[] byteLength = BitConverter.GetBytes(length);
				buffer[0] = byteLength[0];
				buffer[1] = byteLength[1];

				// The version field is CURRVERSION in network order, so version 1 is written as 00
				// 01.
				short version = IPAddress.HostToNetworkOrder((short)(CURRVERSION));
				byte[] byteVersion = BitConverter.GetBytes(version);
				buffer[2] = byteVersion[0];
				buffer[3] = byteVersion[1];
				// The payload is copied after the header, from arrayBuf[0] to buffer[4] onward.
				for (int i = 4; i < usedSize; ++i)
				{
					buffer[i] = arrayBuf[i - 4];
				}
			}
			else
			{
				// On a pack failure nothing is written to buffer and the caller sees a used size
				// of 0.
				usedSize = 0;
			}
			return iRet;
		}
		/// <summary>
		/// Decode expects a frame laid out as Encode writes it: the header is skipped rather than
		/// read, and only size - 4 bytes are unpacked with cutVer 0, which means the current
		/// version.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			// The array is sized to the whole frame, but only the first size - 4 entries receive
			// payload bytes.
			byte[] arrayBuf = new byte[size];
			for (int i = 4; i < size; ++i)
			{
				arrayBuf[i - 4] = buffer[i];
			}
			int len = 0;
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref arrayBuf, size-4, ref len, 0U);
			return iRet;
		}
		/// <summary>
		/// Checks that the buffer is non-empty and at least size long, wraps it in a write buffer
		/// bounded by size, and reports the buffer and byte count only on success; on failure
		/// usedSize is left unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(
			ref byte[] buffer, 
			int size, 
			ref int usedSize,
			uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0)==0||size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, (int)size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		/// <summary>
		/// Field order here is the wire layout: nPlatID, nMsgID, then the selected body branch.
		/// unpack and load read in the same order, so any change must be made in all three.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,
		uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0, or one above CURRVERSION, is treated as CURRVERSION. For example, 0
			// becomes 1 and 7 becomes 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			// Rejects a requested version older than the oldest layout this class can write.
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet=destBuf.writeInt16(nPlatID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=destBuf.writeInt16(nMsgID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			{
				// The ID just written decides which branch the body packs, so the reader can pick
				// the same branch after reading the ID.
				long cur_union_entry=this.nMsgID;
				iRet=this.stHPRoomReqMsg.pack(cur_union_entry, ref destBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// usedSize is set whether or not unpacking succeeds, so after a failure it shows how many
		/// bytes were consumed before the error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer,int size,
			ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0)==0||size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// The fields fill this object in place. If a read fails partway, the fields read before
		/// the failure keep their new values and the later fields keep their old ones.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
			uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet=srcBuf.readInt16(ref this.nPlatID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// nMsgID must be read before the body, because it chooses which branch of
			// stHPRoomReqMsg is read next.
			iRet=srcBuf.readInt16(ref this.nMsgID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			{
				long cur_union_entry=this.nMsgID;
				iRet=this.stHPRoomReqMsg.unpack(cur_union_entry, ref srcBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// Same buffer checks and usedSize reporting as the byte-array unpack, but it goes through
		/// load.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer,int size,
			ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0)==0||size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// Reads the same field sequence as unpack, after calling disableEndian on the read buffer;
		/// the body's load is used in place of its unpack.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
			uint cutVer)
		{
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet=srcBuf.readInt16(ref this.nPlatID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nMsgID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			{
				long cur_union_entry=this.nMsgID;
				iRet=this.stHPRoomReqMsg.load(cur_union_entry, ref srcBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// Starts from a new visual buffer and returns its text even when an error stops it
		/// partway, so buffer may then hold partial output.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
			ref string buffer,
			int indent,
			char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		/// <summary>
		/// Prints each scalar with its bracketed name, then a header line for the body, then the
		/// body selected by nMsgID.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
			ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,
			int indent,
			char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nPlatID]","{0:d}",this.nPlatID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nMsgID]","{0:d}",this.nMsgID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stHPRoomReqMsg]",true);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			{
				long cur_union_entry=this.nMsgID;
				// A negative indent is passed on unchanged, while a non-negative indent goes one
				// level deeper for the nested body. For example, indent 0 prints the body at 1.
				if (0 > indent)
				{
					iRet=this.stHPRoomReqMsg.visualize(cur_union_entry, ref destBuf,indent, separator);
				}
				else
				{
					iRet=this.stHPRoomReqMsg.visualize(cur_union_entry, ref destBuf, (indent+1), separator);
				}
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}

		/// <summary>
		/// Checks the length, wraps the bytes in a read buffer and hands off to the overload below,
		/// so the outcome is whatever that overload returns.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0)==0 || size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	#endregion
	#region CRspHPRoomProtocol 响应协议
	/// <summary>
	/// Response envelope: a 32-bit iResult, then a 16-bit nMsgID, then the body branch that nMsgID
	/// selects. The frame is 6 bytes plus the body, before Encode's 4-byte header.
	/// </summary>
	public class CRspHPRoomProtocol :
	tsf4g_csharp_interface,
	frame_encode_decode_interface
	{
		public int iResult;
		public short nMsgID;
		/// <summary>
		/// Union body of the response; it is packed and read using nMsgID as the selector, just
		/// like the request body.
		/// </summary>
		public CHPRoomRspMsg stHPRoomRspMsg;
		/// <summary>
		/// As in the request, the body must exist before construct dispatches into it.
		/// </summary>
		public CRspHPRoomProtocol()
		{
			this.stHPRoomRspMsg=new CHPRoomRspMsg();
			this.construct();
		}
		public static readonly uint BASEVERSION=1;
		public static readonly uint CURRVERSION=1;
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// A fresh response defaults to iResult -1 and nMsgID 0, so its body is constructed
			// with selector 0.
			this.iResult=-1;
			this.nMsgID=0;
			{
				long cur_union_entry=this.nMsgID;
				iRet=this.stHPRoomRspMsg.construct(cur_union_entry);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// Framing is the same as the request's Encode. Example: a 10-byte packed response gives
		/// usedSize 14, with header bytes 00 0E 00 01.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int pkg_len=0;
			byte[] arrayBuf = new byte[32764];
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref arrayBuf,32764, 
				ref pkg_len,0U);
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				usedSize = pkg_len+4;
				short length=(short)usedSize;
				length = IPAddress.HostToNetworkOrder(length);
				byte[] byteLength = BitConverter.GetBytes(length);
				buffer[0] = byteLength[0];
				buffer[1] = byteLength[1];

				short version = IPAddress.HostToNetworkOrder((short)(CURRVERSION));
				byte[] byteVersion = BitConverter.GetBytes(version);
				buffer[2] = byteVersion[0];
				buffer[3] = byteVersion[1];
				for (int i = 4; i < usedSize; ++i)
				{
					buffer[i] = arrayBuf[i - 4];
				}
			}
			else
			{
				usedSize = 0;
			}
			return iRet;
		}
		/// <summary>
		/// Skips the 4-byte header and unpacks the remaining size - 4 bytes at the current version.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] arrayBuf = new byte[size];
			for (int i = 4; i < size; ++i)
			{
				arrayBuf[i - 4] = buffer[i];
			}
			int len = 0;
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref arrayBuf, size-4, ref len, 0U);
			return iRet;
		}
		/// <summary>
		/// Validates the buffer and delegates to the write-buffer overload; buffer and usedSize are
		/// updated only on success.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(
			ref byte[] buffer, 
			int size, 
			ref int usedSize,
			uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0)==0||size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, (int)size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		/// <summary>
		/// Wire layout: iResult (4 bytes), nMsgID (2 bytes), then the body; unpack and load must
		/// read the same sequence.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,
		uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// iResult is written as a full 32-bit value, unlike the 16-bit first field of the
			// request.
			iRet=destBuf.writeInt32(this.iResult);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=destBuf.writeInt16(this.nMsgID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			{
				// The ID just written decides which body branch follows it.
				long cur_union_entry=this.nMsgID;
				iRet=this.stHPRoomRspMsg.pack(cur_union_entry, ref destBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// usedSize reports the bytes consumed even when unpack fails.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer,int size,
			ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0)==0||size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// Reads iResult, then nMsgID, then the body branch that ID chooses; a failure stops there
		/// and leaves later fields as they were.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
			uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet=srcBuf.readInt32(ref this.iResult);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nMsgID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			{
				long cur_union_entry=this.nMsgID;
				iRet=this.stHPRoomRspMsg.unpack(cur_union_entry, ref srcBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// Validates the buffer, runs load through a read buffer, and reports how much was
		/// consumed.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer,int size,
			ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0)==0||size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// Same sequence as unpack, but disableEndian is called on the buffer first and the body's
		/// load is used.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
			uint cutVer)
		{
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet=srcBuf.readInt32(ref this.iResult);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nMsgID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			{
				long cur_union_entry=this.nMsgID;
				iRet=this.stHPRoomRspMsg.load(cur_union_entry, ref srcBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// Returns the visual text even if formatting stopped early with an error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
			ref string buffer,
			int indent,
			char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		/// <summary>
		/// Prints iResult and nMsgID, a header for the body, and then the body one indent deeper
		/// unless indent is negative.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
			ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,
			int indent,
			char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iResult]","{0:d}",this.iResult);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nMsgID]","{0:d}",this.nMsgID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stHPRoomRspMsg]",true);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			{
				long cur_union_entry=this.nMsgID;
				if (0 > indent)
				{
					iRet=this.stHPRoomRspMsg.visualize(cur_union_entry, ref destBuf,indent, separator);
				}
				else
				{
					iRet=this.stHPRoomRspMsg.visualize(cur_union_entry, ref destBuf, (indent+1), separator);
				}
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// Delegates to the overload below, which never fills sizeInfo.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0)==0 || size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	#endregion
	#endregion

	#region STRUCT

	#region CRequestTOTalkOnTable 对桌子说话协议
	/// <summary>
	/// Table-talk record with no union. Five scalar fields (14 bytes) are followed by nMsgLength,
	/// and nMsgLength then decides how many bytes of szMsg go on the wire in pack and unpack.
	/// </summary>
	public class CRequestTOTalkOnTable :
	tsf4g_csharp_interface
	{
		public short nPlatID;
		public uint dwDstUin; // 对方账号
		public short nTableID; // 桌子号
		public short nType;
		public short nTalkID;
		/// <summary>
		/// Count of szMsg entries in use; pack, unpack and visualize accept only 0 to 1024.
		/// </summary>
		public short nMsgLength;
		/// <summary>
		/// Fixed 1024-entry store; only the first nMsgLength entries count as message content.
		/// </summary>
		public sbyte[] szMsg;
		/// <summary>
		/// Unlike the envelope classes, this constructor does not call construct, so a new object
		/// has nTableID, nType and nTalkID at 0 rather than construct's -1 until construct is
		/// called.
		/// </summary>
		public CRequestTOTalkOnTable()
		{
			this.szMsg=new sbyte[1024];
		}
		public static readonly uint BASEVERSION=1;
		public static readonly uint CURRVERSION=1;
		/// <summary>
		/// Resets the scalars to defaults, with nMsgLength 0 meaning an empty message; the contents
		/// of szMsg are not cleared.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			this.nPlatID=0;
			this.dwDstUin=0;
			this.nTableID=-1;
			this.nType=-1;
			this.nTalkID=-1;
			this.nMsgLength=0;
			return iRet;
		}
		/// <summary>
		/// Validates the buffer, packs through a bounded write buffer, and returns the result size
		/// only on success.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(
			ref byte[] buffer, 
			int size, 
			ref int usedSize,
			uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0)==0||size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, (int)size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		/// <summary>
		/// Writes nPlatID, dwDstUin, nTableID, nType, nTalkID and nMsgLength, then nMsgLength
		/// message bytes. Example: nMsgLength 5 gives 14 + 5 = 19 bytes.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,
		uint cutVer)
		{
			int i;
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet=destBuf.writeInt16(this.nPlatID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=destBuf.writeUInt32(this.dwDstUin);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=destBuf.writeInt16(this.nTableID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=destBuf.writeInt16(this.nType);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=destBuf.writeInt16(this.nTalkID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=destBuf.writeInt16(this.nMsgLength);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// The length has already been written when this range check runs, so a failure here
			// returns after that field is in the buffer but before any message bytes are.
			if (0 > this.nMsgLength)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (1024 < this.nMsgLength)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Only the used part of szMsg is sent, one signed byte at a time.
			for( i=0; i<this.nMsgLength; i++)
			{
				iRet=destBuf.writeInt8(this.szMsg[i]);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// usedSize is set from the read buffer even when unpacking fails.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer,int size,
			ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0)==0||size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// Reads the fields in the same order as pack. After a valid length, only that many bytes
		/// are read into szMsg; entries past nMsgLength keep their earlier contents.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
			uint cutVer)
		{
			int i;
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet=srcBuf.readInt16(ref this.nPlatID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readUInt32(ref this.dwDstUin);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nTableID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nType);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nTalkID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nMsgLength);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// A negative or over-1024 length is rejected before any message byte is read, so szMsg
			// is never indexed past its 1024 entries here.
			if (0 > this.nMsgLength)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (1024 < this.nMsgLength)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for( i=0; i<this.nMsgLength; i++)
			{
				iRet=srcBuf.readInt8(ref this.szMsg[i]);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// Validates the buffer, loads through a read buffer, and reports the bytes consumed.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer,int size,
			ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0)==0||size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// Calls disableEndian on the buffer, then reads the same six scalars as unpack.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
			uint cutVer)
		{
			srcBuf.disableEndian();
			int i;
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet=srcBuf.readInt16(ref this.nPlatID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readUInt32(ref this.dwDstUin);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nTableID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nType);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nTalkID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=srcBuf.readInt16(ref this.nMsgLength);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// load always reads all 1024 entries of szMsg, whatever nMsgLength holds, so its input
			// must carry 14 + 1024 = 1038 bytes. nMsgLength is not range-checked on this path.
			for( i=0; i<1024; i++)
			{
				iRet=srcBuf.readInt8(ref this.szMsg[i]);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// Returns the text built in a new visual buffer, including partial output after an error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
			ref string buffer,
			int indent,
			char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		/// <summary>
		/// Prints the six scalars, checks that nMsgLength is within 0 to 1024, then prints an array
		/// header and the used bytes in hex.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
			ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,
			int indent,
			char separator)
		{
			int i;
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nPlatID]","{0:d}",this.nPlatID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[dwDstUin]","{0:d}",this.dwDstUin);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nTableID]","{0:d}",this.nTableID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nType]","{0:d}",this.nType);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nTalkID]","{0:d}",this.nTalkID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nMsgLength]","{0:d}",this.nMsgLength);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (0 > this.nMsgLength)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (1024 < this.nMsgLength)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// The array header is given nMsgLength as the element count, so only the used entries
			// are listed.
			iRet=tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[szMsg]", this.nMsgLength);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			for( i=0; i<this.nMsgLength; i++)
			{
				// Each byte is printed as 0x plus two hex digits; a signed byte of -1 is printed
				// as 0xff.
				iRet=destBuf.sprintf("0x{0:x2}",this.szMsg[i]);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			// A single separator closes the byte list.
			iRet=destBuf.sprintf("{0}",separator);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Checks the length and delegates; the overload below never produces size information.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0)==0 || size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	#endregion
	#endregion

}
