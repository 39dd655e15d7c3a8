/*
 * Serializes an activity entry record to and from byte buffers in three forms. pack and unpack use
 * a length-prefixed layout, where each string is a 4-byte byte count followed by its bytes and a
 * terminating zero. load reads a fixed-width layout, where each string takes its whole array, and
 * visualize renders every field as labelled text. The byte-array wrappers check the caller's
 * array, build a TdrWriteBuf or TdrReadBuf over it and delegate to the buffer overloads. Those
 * overloads walk the fields in one fixed order and stop at the first non-success code, so pack and
 * unpack must keep identical order for records to round-trip.
 */
using tsf4g_tdr_csharp;
namespace Pocket
{
	public class ActivityEntryData : tsf4g_csharp_interface
	{
		public int iID;
		public byte[] szName;
		public byte[] szDesc;
		public sbyte chTag;
		public long llBeginTime;
		public long llEndTime;
		public short nEntry;
		public byte[] szBackgroundPic;
		public byte[] szIcon;
		public short nPriority;
		public sbyte chClientType;
		public sbyte chActivityType;
		public short nSort;
		/// <summary>
		/// Sizes the four zero-terminated byte strings at 40, 650, 40 and 40 bytes. pack, unpack
		/// and load repeat these capacities as limits, so changing a size here means changing the
		/// matching constants in those methods.
		/// </summary>
		public ActivityEntryData()
		{
			szName = new byte[40];
			szDesc = new byte[650];
			szBackgroundPic = new byte[40];
			szIcon = new byte[40];
		}
		/// <summary>
		/// Both versions are 1, so after the clamping in pack, unpack and load every cutVer ends up
		/// as 1 and the too-small check never returns an error.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Does no work and returns success. The constructor does not call it, so field values come
		/// only from the constructor and the field defaults.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		/// <summary>
		/// Wraps the caller's array in a TdrWriteBuf limited to size bytes. buffer and usedSize are
		/// updated only on success, so after a failure usedSize keeps whatever value the caller
		/// passed in.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or empty array, or a size larger than the array, before any byte is
			// written.
			if ((null == buffer) || (0 >= buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new  TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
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
			// A cutVer of 0 or above CURRVERSION is treated as the current version.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Fields are written in a fixed order that unpack reads back in the same order. Moving
			// a write here without moving the matching read breaks decoding.
			iRet = destBuf.writeInt32(iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int iBoundPos_0;
			int iStrLen_0;
			int iMoveBackLen_0;
			int iStrLen_1;
			int iBoundPos_1;
			int iStrLen_2;
			int iMoveBackLen_1;
			int iStrLen_3;
			int iBoundPos_2;
			int iStrLen_4;
			int iMoveBackLen_2;
			int iStrLen_5;
			int iBoundPos_3;
			int iStrLen_6;
			int iMoveBackLen_3;
			int iStrLen_7;
			// Records where szName's 4-byte length prefix belongs and reserves it, so the real
			// length can be written back once the string bytes are in place.
			iBoundPos_0 = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iStrLen_0 = destBuf.getUsedSize();
			// cstrlen counts the bytes before the first zero. A length of 40 or more would leave
			// no room for the terminator in the 40-byte field, so it is refused.
			iStrLen_1 = TdrTypeUtil.cstrlen(szName);
			if (40 <= iStrLen_1)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(szName, iStrLen_1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Writes the terminating zero separately, because writeCString is given only the
			// counted length.
			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Back-patches the reserved slot with the number of bytes written after it, terminator
			// included. For szName "abc" the value is 3 + 1 = 4.
			iMoveBackLen_0 = destBuf.getUsedSize() - iStrLen_0;
			iRet = destBuf.writeUInt32((uint) iMoveBackLen_0, iBoundPos_0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iBoundPos_1 = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iStrLen_2 = destBuf.getUsedSize();
			// Repeats the prefix, string and terminator sequence used for szName, this time with
			// the 650-byte limit of szDesc.
			iStrLen_3 = TdrTypeUtil.cstrlen(szDesc);
			if (650 <= iStrLen_3)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(szDesc, iStrLen_3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iMoveBackLen_1 = destBuf.getUsedSize() - iStrLen_2;
			iRet = destBuf.writeUInt32((uint) iMoveBackLen_1, iBoundPos_1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Scalars between the strings are written at their natural widths: 1 byte for sbyte, 8
			// for long and 2 for short.
			iRet = destBuf.writeInt8(chTag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt64(llBeginTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt64(llEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt16(nEntry);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// szBackgroundPic and then szIcon use the same length-prefixed layout, each with a
			// 40-byte limit.
			iBoundPos_2 = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iStrLen_4 = destBuf.getUsedSize();
			iStrLen_5 = TdrTypeUtil.cstrlen(szBackgroundPic);
			if (40 <= iStrLen_5)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(szBackgroundPic, iStrLen_5);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iMoveBackLen_2 = destBuf.getUsedSize() - iStrLen_4;
			iRet = destBuf.writeUInt32((uint) iMoveBackLen_2, iBoundPos_2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iBoundPos_3 = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iStrLen_6 = destBuf.getUsedSize();
			iStrLen_7 = TdrTypeUtil.cstrlen(szIcon);
			if (40 <= iStrLen_7)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(szIcon, iStrLen_7);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iMoveBackLen_3 = destBuf.getUsedSize() - iStrLen_6;
			iRet = destBuf.writeUInt32((uint) iMoveBackLen_3, iBoundPos_3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The trailing scalars take 2 + 1 + 1 + 2 bytes, in the same order that unpack and
			// load read them.
			iRet = destBuf.writeInt16(nPriority);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chClientType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chActivityType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt16(nSort);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Reads from the first size bytes. usedSize is set even when decoding fails, so it reports
		/// how far the reader got.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 >= buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new  TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			int iErrnoNum_0;
			uint iStrByteLen_0 = 0;
			iRet = srcBuf.readInt32(ref iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Each string starts with the 4-byte byte count written by pack, and that count
			// includes the terminating zero.
			iRet = srcBuf.readUInt32(ref iStrByteLen_0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Before any bytes are copied, the count is checked against the remaining input, then
			// against the field's array capacity, then for being at least 1. A count of 0 is
			// rejected because it would leave no terminator.
			if (iStrByteLen_0 > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if (iStrByteLen_0 > szName.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			if (1 > iStrByteLen_0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString(ref szName, (int) iStrByteLen_0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The last byte read must be the terminator, and cstrlen plus one must equal the
			// count. A count of 5 for the bytes a, b, 0, c, 0 gives cstrlen 2, and 2 + 1 is not 5,
			// so the string is refused as a length conflict.
			if (szName[iStrByteLen_0 - 1] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			iErrnoNum_0 = TdrTypeUtil.cstrlen(szName) + 1;
			if (((uint) (iStrByteLen_0)) != iErrnoNum_0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int iErrnoNum_1;
			uint iStrByteLen_1 = 0;
			// szDesc goes through the same checks against its 650-byte capacity.
			iRet = srcBuf.readUInt32(ref iStrByteLen_1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (iStrByteLen_1 > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if (iStrByteLen_1 > szDesc.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			if (1 > iStrByteLen_1)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString(ref szDesc, (int) iStrByteLen_1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (szDesc[iStrByteLen_1 - 1] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			iErrnoNum_1 = TdrTypeUtil.cstrlen(szDesc) + 1;
			if (((uint) (iStrByteLen_1)) != iErrnoNum_1)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			iRet = srcBuf.readInt8(ref chTag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt64(ref llBeginTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt64(ref llEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nEntry);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int iErrnoNum_2;
			uint iStrByteLen_2 = 0;
			// szBackgroundPic and szIcon repeat the same checks against their 40-byte arrays.
			iRet = srcBuf.readUInt32(ref iStrByteLen_2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (iStrByteLen_2 > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if (iStrByteLen_2 > szBackgroundPic.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			if (1 > iStrByteLen_2)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString(ref szBackgroundPic, (int) iStrByteLen_2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (szBackgroundPic[iStrByteLen_2 - 1] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			iErrnoNum_2 = TdrTypeUtil.cstrlen(szBackgroundPic) + 1;
			if (((uint) (iStrByteLen_2)) != iErrnoNum_2)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int iErrnoNum_3;
			uint iStrByteLen_3 = 0;
			iRet = srcBuf.readUInt32(ref iStrByteLen_3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (iStrByteLen_3 > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if (iStrByteLen_3 > szIcon.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			if (1 > iStrByteLen_3)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString(ref szIcon, (int) iStrByteLen_3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (szIcon[iStrByteLen_3 - 1] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			iErrnoNum_3 = TdrTypeUtil.cstrlen(szIcon) + 1;
			if (((uint) (iStrByteLen_3)) != iErrnoNum_3)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			iRet = srcBuf.readInt16(ref nPriority);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chClientType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chActivityType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nSort);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Has the same wrapper shape as unpack but delegates to the fixed-width reader below.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 >= buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new  TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Switches off the read buffer's endian handling before any field is read, so this
			// path decodes a different layout from unpack.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt32(ref iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Unlike unpack, no length prefix is read. Each string takes exactly its array
			// capacity in bytes, so a whole record is 4+40+650+1+8+8+2+40+40+2+1+1+2 = 799 bytes.
			int iBuffLen_0;
			iBuffLen_0 = 40;
			iRet = srcBuf.readCString(ref szName, iBuffLen_0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int iBuffLen_1;
			iBuffLen_1 = 650;
			iRet = srcBuf.readCString(ref szDesc, iBuffLen_1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chTag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt64(ref llBeginTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt64(ref llEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nEntry);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int iBuffLen_2;
			iBuffLen_2 = 40;
			iRet = srcBuf.readCString(ref szBackgroundPic, iBuffLen_2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int iBuffLen_3;
			iBuffLen_3 = 40;
			iRet = srcBuf.readCString(ref szIcon, iBuffLen_3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nPriority);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chClientType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chActivityType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt16(ref nSort);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Builds the text in a fresh TdrVisualBuf and returns its contents even if printing failed
		/// partway. In that case the string holds only the fields printed before the error.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new  TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Fields are printed in wire order. sbyte fields use two-digit hex, the other numbers
			// use decimal, and the byte-array strings go through printString.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", szName);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szDesc]", szDesc);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTag]", "0x{0:x2}", chTag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llBeginTime]", "{0:d}", llBeginTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llEndTime]", "{0:d}", llEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEntry]", "{0:d}", nEntry);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szBackgroundPic]", szBackgroundPic);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szIcon]", szIcon);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPriority]", "{0:d}", nPriority);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chClientType]", "0x{0:x2}", chClientType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chActivityType]", "0x{0:x2}", chActivityType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nSort]", "{0:d}", nSort);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Checks the array like the other wrappers, then defers to the overload below.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ((0 >= buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new  TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		/// <summary>
		/// Returns the not-set code for every input, so this record provides no size information.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
