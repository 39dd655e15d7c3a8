/*
 * Defines the request and response messages for a relation-reward check, each able to serialize
 * itself to bytes and rebuild itself from them. The request carries an account id, two integer
 * type codes and three fixed-capacity NUL-terminated byte strings; the response carries a single
 * integer result. Encode wraps pack, which writes the fields in declaration order into a
 * TdrWriteBuf, and prefixes a 4-byte header of total length and version. Decode strips that header
 * and hands the rest to unpack, which reads the fields back in the same order. load reads the same
 * fields with endian handling switched off and strings read at full field width, and visualize
 * renders the fields as text.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
	/// <summary>
	/// Request message; every serializer here walks the six fields in the same order, so adding or
	/// reordering a field means changing pack, unpack, load and visualize together.
	/// </summary>
	public class CReqCheckRelationRewardPara : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		public System.UInt64 ullUin;		//<metalib tagname="ullUin" type="uint64" defaultvalue="1" desc="账号uin"/>
		public System.Int32 iAccountType;		//<metalib tagname="iAccountType" type="int" defaultvalue="0" desc="账号类型"/>
		public System.Int32 iClientType;		//<metalib tagname="iClientType" type="int" defaultvalue="0" desc="客户端类型"/>
		/// <summary>
		/// Each string array's length is its capacity including the terminating zero byte, so
		/// szOpenId holds at most 63 characters; pack and unpack both enforce this.
		/// </summary>
		public byte[] szOpenId;		//<metalib tagname="szOpenId" type="string" size="64" desc="用户oppenid"/>
		public byte[] szOpenKey;		//<metalib tagname="szOpenKey" type="string" size="256" desc="Openkey"/>
		public byte[] szSKey;		//<metalib tagname="szSKey" type="string" size="32" desc="sKey"/>
		/// <summary>
		/// The arrays are allocated here rather than in construct, so calling construct again on an
		/// existing instance resets the numeric fields but keeps whatever bytes the strings already
		/// hold.
		/// </summary>
		public CReqCheckRelationRewardPara()
		{
			szOpenId = new byte[64];
			szOpenKey = new byte[256];
			szSKey = new byte[32];
			construct();
		}

		/// <summary>
		/// Both versions are 1, so the cutVer handling in pack, unpack and load turns every
		/// requested cut version into 1 and the too-small branch cannot trigger.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Resets the numeric fields to their metadata defaults (ullUin = 1, both type codes 0) and
		/// always reports success.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			ullUin = 1;
			iAccountType = 0;
			iClientType = 0;

			return iRet;
		}

		/// <summary>
		/// Produces a framed message: bytes 0-1 hold the total length and bytes 2-3 hold
		/// CURRVERSION, both big-endian, followed by the packed payload. The caller's buffer is
		/// written in place and must hold at least usedSize bytes.
		/// </summary>
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int usedsize = 0;
			// The payload is packed into this scratch array first because its size is only known
			// after packing, and the header in front of it needs that size.
			byte[] bu = new byte[32764];
			TdrError.ErrorType iRet = pack(ref bu, 32764, ref usedsize, 0);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The length field counts the 4 header bytes too; a request whose three strings
				// are empty packs to 31 bytes, giving usedSize 35.
				usedSize = usedsize + 4;//Encode包大小字段
				Int16 sizet = (Int16)usedSize;
				// HostToNetworkOrder followed by BitConverter.GetBytes leaves the most significant
				// byte first on any host, so a length of 35 is stored as 0x00 then 0x23.
				sizet = System.Net.IPAddress.HostToNetworkOrder(sizet);
				byte[] lenb = BitConverter.GetBytes(sizet);
				buffer[0] = lenb[0];
				buffer[1] = lenb[1];
				//VERSION
				Int16 verint = System.Net.IPAddress.HostToNetworkOrder((Int16)(CReqCheckRelationRewardPara.CURRVERSION));
				byte[] verb = BitConverter.GetBytes(verint);
				buffer[2] = verb[0];
				buffer[3] = verb[1];
				// Shifts the payload by four bytes to sit behind the header; the loop stops at
				// usedSize, so only the packed bytes are copied, not the whole scratch array.
				for (int i = 4; i < usedSize; ++i)
				{
					buffer[i] = bu[i - 4];
				}
			}
			else
			{
				// On a pack failure the header is not written and usedSize is 0, so the caller
				// must check the returned code before sending anything.
				usedSize = 0;
			}

			return iRet;
		}

		/// <summary>
		/// Inverse of Encode: skips the 4 header bytes without inspecting the length or version and
		/// unpacks the remaining size - 4 bytes at the current version.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] buff = new byte[size];
			for (int i = 4; i < size; ++i)
			{
				buff[i - 4] = buffer[i];
			}
			int usedSize = 0;
			// The consumed byte count reported by unpack is discarded here, so trailing bytes
			// after the last field go unnoticed.
			TdrError.ErrorType iRet = unpack(ref buff, size - 4, ref usedSize, 0);
			return iRet;
		}

		/// <summary>
		/// Validates the array against size, wraps it and delegates; on success buffer is replaced
		/// by the write buffer's start array and usedSize by the number of bytes written.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{

			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		/// <summary>
		/// Writes ullUin (8 bytes), iAccountType and iClientType (4 each), then each string as a
		/// 4-byte length prefix followed by its characters and a zero byte. It returns at the first
		/// failing write, leaving a partly filled buffer.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0 or one above CURRVERSION means write the current version's layout.
			if ((cutVer == 0) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeUInt64(ullUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(iAccountType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(iClientType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The offset of the 4-byte length slot is remembered and the slot reserved, because
			// the length is only known after the string has been written.
			int iSizeInBuf_szOpenId = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			int iOffBegin_szOpenId = destBuf.getUsedSize();
			int valueLen_szOpenId = TdrTypeUtil.cstrlen(szOpenId);
			// cstrlen counts bytes up to the first zero; a length of 64 or more leaves no room for
			// the terminator within the field, so packing stops with a length error.
			if (valueLen_szOpenId >= 64)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(szOpenId, valueLen_szOpenId);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The terminator is written explicitly, so the stored length always includes it.
			iRet = destBuf.writeUInt8(0);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// Back-fills the reserved slot with the bytes written since it; for szOpenId holding
			// "abc" that is 3 characters plus the terminator, so the prefix is 4.
			int iUsedSize_szOpenId = destBuf.getUsedSize() - iOffBegin_szOpenId;
			iRet = destBuf.writeUInt32((UInt32)iUsedSize_szOpenId, iSizeInBuf_szOpenId);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// Same prefix, write and back-fill sequence as szOpenId, with a 256-byte limit.
			int iSizeInBuf_szOpenKey = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			int iOffBegin_szOpenKey = destBuf.getUsedSize();
			int valueLen_szOpenKey = TdrTypeUtil.cstrlen(szOpenKey);
			if (valueLen_szOpenKey >= 256)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(szOpenKey, valueLen_szOpenKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			int iUsedSize_szOpenKey = destBuf.getUsedSize() - iOffBegin_szOpenKey;
			iRet = destBuf.writeUInt32((UInt32)iUsedSize_szOpenKey, iSizeInBuf_szOpenKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// Same sequence again for szSKey, limited to 32 bytes.
			int iSizeInBuf_szSKey = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			int iOffBegin_szSKey = destBuf.getUsedSize();
			int valueLen_szSKey = TdrTypeUtil.cstrlen(szSKey);
			if (valueLen_szSKey >= 32)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(szSKey, valueLen_szSKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			int iUsedSize_szSKey = destBuf.getUsedSize() - iOffBegin_szSKey;
			iRet = destBuf.writeUInt32((UInt32)iUsedSize_szSKey, iSizeInBuf_szSKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Wraps the array for reading and delegates; usedSize receives the bytes consumed even
		/// when decoding fails partway.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Reads straight into this object's fields in pack's order, so on an error the fields read
		/// before the failure already hold new values while later ones keep their old contents.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt64(ref this.ullUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iAccountType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iClientType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			UInt32 iSizeInBuf_szOpenId = 0;
			iRet = srcBuf.readUInt32(ref iSizeInBuf_szOpenId);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// Each string's prefix must fit both in the unread input and in the field's array
			// before any bytes are copied.
			if ((int)iSizeInBuf_szOpenId > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)iSizeInBuf_szOpenId > this.szOpenId.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			// A prefix of 0 is rejected because even an empty string is stored as its terminator,
			// giving a length of 1.
			if (1 > iSizeInBuf_szOpenId)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString(ref this.szOpenId, (int)iSizeInBuf_szOpenId);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The last byte counted by the prefix must be the terminator.
			if (this.szOpenId[(int)(iSizeInBuf_szOpenId - 1)] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// Rejects a zero earlier than the end: a prefix of 4 with bytes 'a', 'b', 0, 0 passes
			// the check above, but cstrlen gives 2, and 2 + 1 differs from 4.
			int iActualSize_szOpenId = TdrTypeUtil.cstrlen(this.szOpenId)+1;
			if ((long)iSizeInBuf_szOpenId != iActualSize_szOpenId)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// szOpenKey is validated the same way against its 256-byte array.
			UInt32 iSizeInBuf_szOpenKey = 0;
			iRet = srcBuf.readUInt32(ref iSizeInBuf_szOpenKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if ((int)iSizeInBuf_szOpenKey > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)iSizeInBuf_szOpenKey > this.szOpenKey.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if (1 > iSizeInBuf_szOpenKey)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString(ref this.szOpenKey, (int)iSizeInBuf_szOpenKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if (this.szOpenKey[(int)(iSizeInBuf_szOpenKey - 1)] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			int iActualSize_szOpenKey = TdrTypeUtil.cstrlen(this.szOpenKey)+1;
			if ((long)iSizeInBuf_szOpenKey != iActualSize_szOpenKey)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// szSKey is validated the same way against its 32-byte array.
			UInt32 iSizeInBuf_szSKey = 0;
			iRet = srcBuf.readUInt32(ref iSizeInBuf_szSKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if ((int)iSizeInBuf_szSKey > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)iSizeInBuf_szSKey > this.szSKey.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if (1 > iSizeInBuf_szSKey)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString(ref this.szSKey, (int)iSizeInBuf_szSKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if (this.szSKey[(int)(iSizeInBuf_szSKey - 1)] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			int iActualSize_szSKey = TdrTypeUtil.cstrlen(this.szSKey)+1;
			if ((long)iSizeInBuf_szSKey != iActualSize_szSKey)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			return iRet;
		}

		/// <summary>
		/// Same wrapper shape as the unpack overload, but routed to load.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Reads the same numeric fields as unpack, but calls disableEndian on the reader first,
		/// and reads each string by its full field width instead of a prefix, so its input layout
		/// differs from what pack writes.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt64(ref this.ullUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iAccountType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iClientType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The widths 64, 256 and 32 equal the array sizes allocated in the constructor and
			// must change with them.
			int iMaxSize_szOpenId = 64;
			iRet = srcBuf.readCString(ref this.szOpenId, iMaxSize_szOpenId);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			int iMaxSize_szOpenKey = 256;
			iRet = srcBuf.readCString(ref this.szOpenKey, iMaxSize_szOpenKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			int iMaxSize_szSKey = 32;
			iRet = srcBuf.readCString(ref this.szSKey, iMaxSize_szSKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Renders into a fresh visual buffer and returns its text; the text is assigned even if
		/// rendering stopped at an error, so it may hold only the leading fields.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}

		/// <summary>
		/// Appends one labelled entry per field in declaration order, numbers in decimal and
		/// strings through printString, stopping at the first failure.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", this.ullUin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAccountType]", "{0:d}", this.iAccountType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iClientType]", "{0:d}", this.iClientType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenId]", this.szOpenId);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenKey]", this.szOpenKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szSKey]", this.szSKey);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}


			return iRet;
		}

		/// <summary>
		/// Checks the buffer and delegates; because the delegate always fails, this never yields a
		/// size and sizeInfo is left unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

			return iRet;
		}

		/// <summary>
		/// The message carries no size field, so this always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}

	/// <summary>
	/// Response message with a single result field, following the same Encode, pack, unpack, load
	/// and visualize pattern as the request.
	/// </summary>
	public class CRspCheckRelationRewardPara : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		/// <summary>
		/// Defaults to -1 through construct, so a response that is never filled in or decoded reads
		/// as -1.
		/// </summary>
		public System.Int32 iResult;		//<metalib tagname="iResult" type="int" defaultvalue="-1" desc="操作结果"/>
		public CRspCheckRelationRewardPara()
		{
			construct();
		}

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iResult = -1;

			return iRet;
		}

		/// <summary>
		/// The payload is always the 4-byte iResult, so a successful Encode always yields usedSize
		/// 8 with bytes 0x00 0x08 0x00 0x01 before the payload.
		/// </summary>
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int usedsize = 0;
			byte[] bu = new byte[32764];
			TdrError.ErrorType iRet = pack(ref bu, 32764, ref usedsize, 0);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				usedSize = usedsize + 4;//Encode包大小字段
				Int16 sizet = (Int16)usedSize;
				sizet = System.Net.IPAddress.HostToNetworkOrder(sizet);
				byte[] lenb = BitConverter.GetBytes(sizet);
				buffer[0] = lenb[0];
				buffer[1] = lenb[1];
				//VERSION
				Int16 verint = System.Net.IPAddress.HostToNetworkOrder((Int16)(CRspCheckRelationRewardPara.CURRVERSION));
				byte[] verb = BitConverter.GetBytes(verint);
				buffer[2] = verb[0];
				buffer[3] = verb[1];
				for (int i = 4; i < usedSize; ++i)
				{
					buffer[i] = bu[i - 4];
				}
			}
			else
			{
				usedSize = 0;
			}

			return iRet;
		}

		/// <summary>
		/// Strips the 4-byte header unchecked and unpacks the rest; at least 8 input bytes are
		/// needed for iResult to be read.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			byte[] buff = new byte[size];
			for (int i = 4; i < size; ++i)
			{
				buff[i - 4] = buffer[i];
			}
			int usedSize = 0;
			TdrError.ErrorType iRet = unpack(ref buff, size - 4, ref usedSize, 0);
			return iRet;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{

			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		/// <summary>
		/// Writes only iResult, as a 4-byte integer, after the same cut version handling as the
		/// request.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeInt32(iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Reads iResult back into this instance; a short buffer leaves the previous value in place
		/// and returns the reader's error.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref this.iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Like unpack but with endian handling disabled on the reader before iResult is read.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref this.iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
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

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", this.iResult);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}


			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

			return iRet;
		}

		/// <summary>
		/// Always fails, as in the request, since no size field is defined.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}

}
