/*
 * Two message classes that turn a fixed set of fields into bytes and back through the
 * tsf4g_tdr_csharp buffer types, and that also render those fields as text. Encode packs the
 * fields into a scratch buffer and then writes them behind a 4-byte header that holds the total
 * length and CURRVERSION, both big-endian. Decode drops those 4 bytes and unpacks the rest. pack,
 * unpack and load all walk the same field order and hand nested values to the child objects' own
 * methods. The constructors create the child objects before calling construct, because construct
 * resets each child in place.
 */
using System;

namespace Pocket
{
	public class CNotifyPlayerRoundBalance: tsf4g_csharp_interface, frame_encode_decode_interface
{
	public ulong ullRoundID;	//回合ID
	public int iLuckySeq;	//请求ID
	public sbyte chIsWinner;	//是否是胜者 1-是 0-不是
	public sbyte chPrizeCount;	//奖品队列个数
	/// <summary>
	/// Always two slots, both filled by the constructor. pack and unpack touch only the first
	/// chPrizeCount of them, and load reads both.
	/// </summary>
	public CWheelPrizeItem[] astPrizeList;
	/// <summary>
	/// Both array slots must exist before construct runs, since construct calls construct on each
	/// element and would hit a null slot otherwise.
	/// </summary>
	public CNotifyPlayerRoundBalance ()
	{
		astPrizeList = new CWheelPrizeItem[2];
		for ( int i = 0; i < 2; i++ ) {
			astPrizeList[i] = new CWheelPrizeItem();
		}
		construct();
	}
	/// <summary>
	/// Both are 1. pack, unpack and load use them to clamp the cutVer they are given.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	/// <summary>
	/// Resets the fields to their defaults, with a round ID of 1 and the rest 0, then resets each
	/// prize slot. It returns the first child error and stops there.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		ullRoundID = 1;
		iLuckySeq = 0;
		chIsWinner = 0;
		chPrizeCount = 0;
		for ( int i = 0; i<2; i++) {
			ret = astPrizeList[i].construct();
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) return ret;
		}
		return ret;
	}
	/// <summary>
	/// For example, an empty prize list packs to 8+4+1+1 = 14 bytes, so usedSize is 18. Bytes 0–1
	/// then hold 0x00 0x12, bytes 2–3 hold 0x00 0x01, and the 14 payload bytes follow. The caller's
	/// buffer must already hold usedSize bytes, because it is written by index.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
	{
		int used = 0;

		// The payload is packed here first because its length has to be known before the header in
		// front of it can be written.
		byte[] buffer_without_prefix = new byte[32764];

		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref buffer_without_prefix, 32764, ref used, 0);
		if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			// The stored length counts the two 16-bit header fields as well as the payload.
			usedSize = used + sizeof(Int16) * 2;
			Int16 used_val = (Int16)usedSize;
			// HostToNetworkOrder followed by GetBytes yields the most significant byte first on
			// any host, so the byte order on the wire does not depend on the machine.
			used_val = System.Net.IPAddress.HostToNetworkOrder(used_val);
			byte[] used_buffer = System.BitConverter.GetBytes(used_val);

			buffer[0] = used_buffer[0];
			buffer[1] = used_buffer[1];

			Int16 version_val = System.Net.IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
			byte[] versionbuffer = System.BitConverter.GetBytes(version_val);
			buffer[2] = versionbuffer[0];
			buffer[3] = versionbuffer[1];

			// This copy shifts the payload by 4 so that it sits behind the header.
			for (int i = sizeof(Int16) * 2; i < usedSize; i++)
			{
				buffer[i] = buffer_without_prefix[i - sizeof(Int16) * 2];
			}
		}
		else
		{
			// On failure nothing is copied and the reported size is 0.
			usedSize = 0;
		}

		return ret;
	}
	/// <summary>
	/// The length and version in the 4-byte header are never read. Only the caller's size decides
	/// how many bytes are unpacked, and cutVer 0 means the current version.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size )
	{
		byte[] buffer_without_prefix = new byte[size];
		for (int i = sizeof(Int16) * 2; i < size; i++) {
			buffer_without_prefix[i - sizeof(Int16) * 2] = buffer[i];
		}

		int used = 0;

		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref buffer_without_prefix, size - sizeof(Int16) * 2, ref used, 0);
		return ret;
	}
	/// <summary>
	/// Wraps the array in a TdrWriteBuf limited to size bytes. buffer and usedSize change only on
	/// success, so a failed pack leaves usedSize at whatever value the caller passed in.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
		if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return ret;

	}
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType  ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		// A cutVer of 0 or above CURRVERSION becomes CURRVERSION. With both constants at 1, every
		// input ends up as 1, so the too-small check below cannot trigger with these values.
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		// Field order on the wire: 8-byte round ID, 4-byte sequence, 1-byte winner flag, 1-byte
		// count, then chPrizeCount prize entries. unpack and load read in this same order.
		ret = destBuf.writeUInt64(ullRoundID);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = destBuf.writeInt32(iLuckySeq);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = destBuf.writeInt8(chIsWinner);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = destBuf.writeInt8(chPrizeCount);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		// The count is written before these range checks, so a count outside 0..2 fails after the
		// first four fields are already in destBuf.
		if( 0 > chPrizeCount )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if( 2 < chPrizeCount )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for(int i=0;i<chPrizeCount;++i) {
			ret = astPrizeList[i].pack(ref destBuf, cutVer);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) return ret;
		}
		return ret;
	}
	/// <summary>
	/// usedSize is set even when unpacking fails. It then reports how far reading got before the
	/// error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size,ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType  ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		ret = srcBuf.readUInt64(ref ullRoundID);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = srcBuf.readInt32(ref iLuckySeq);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = srcBuf.readInt8(ref chIsWinner);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		// The count comes from the incoming bytes. It is checked against the two array slots
		// before it is used as a loop bound.
		ret = srcBuf.readInt8(ref chPrizeCount);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		if( 0 > chPrizeCount )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if( 2 < chPrizeCount )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Only the first chPrizeCount slots are overwritten. A slot beyond the count keeps
		// whatever it held before this call.
		for(int i=0;i<chPrizeCount;++i) {
			ret = astPrizeList[i].unpack(ref srcBuf, cutVer);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) return ret;
		}
		return ret;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	/// <summary>
	/// Unlike unpack, this first calls disableEndian on the source buffer. It does not range-check
	/// chPrizeCount, and it always reads both prize slots whatever the count says.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();
		tsf4g_tdr_csharp.TdrError.ErrorType  ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		ret = srcBuf.readUInt64(ref ullRoundID);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = srcBuf.readInt32(ref iLuckySeq);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = srcBuf.readInt8(ref chIsWinner);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = srcBuf.readInt8(ref chPrizeCount);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		for(int i=0; i<2; ++i) {
			ret = astPrizeList[i].load(ref srcBuf, cutVer);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) return ret;
		}
		return ret;
	}
	/// <summary>
	/// Renders the fields into a fresh TdrVisualBuf and hands its text back through buffer, even
	/// when an error stops the rendering partway.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize( ref destBuf, indent, separator );
		buffer = destBuf.getVisualBuf();
		return ret;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType  ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullRoundID]", "{0:d}", ullRoundID);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLuckySeq]", "{0:d}", iLuckySeq);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		// The two sbyte fields are printed as two-digit hex, for example 0x01. The wider integers
		// are printed in decimal.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsWinner]", "0x{0:x2}", chIsWinner);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPrizeCount]", "0x{0:x2}", chPrizeCount);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		// The same 0..2 count check as in pack, so an out-of-range count stops the output after
		// the four scalar fields.
		if( 0 > chPrizeCount )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if( 2 < chPrizeCount )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
	for (int i = 0; i < chPrizeCount; ++i)
	{
		if ( astPrizeList[i] == null )
			continue;
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPrizeList]", i, true);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		// A negative indent is passed down unchanged. Otherwise nested entries are indented one
		// level deeper than their header line.
		if (0 > indent) {
			ret = astPrizeList[i].visualize(ref destBuf, indent, separator);
		} else {
			ret = astPrizeList[i].visualize(ref destBuf, indent + 1, separator);
		}
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) return ret;
	}
		return ret;
	}
	/// <summary>
	/// After the length check this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo
	/// unchanged.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
		return ret;
	}
	/// <summary>
	/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and never reads srcBuf.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}

	/// <summary>
	/// A second message with the same round ID and sequence fields, plus a 32-bit dwUin and one
	/// nested stProfile in place of the prize list.
	/// </summary>
	public class CNotifyGameSvrRoundBalance: tsf4g_csharp_interface, frame_encode_decode_interface
{
	public ulong ullRoundID;	//回合ID
	public int iLuckySeq;	//请求ID
	public uint dwUin;	//玩家Uin
	public CWheelSvrPlayerProfile stProfile;	//玩家的回合的简单信息
	/// <summary>
	/// stProfile is allocated before construct, because construct calls stProfile.construct.
	/// </summary>
	public CNotifyGameSvrRoundBalance ()
	{
		stProfile = new CWheelSvrPlayerProfile();
		construct();
	}
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	/// <summary>
	/// Sets the round ID to 1, the other scalars to 0, then resets the nested profile and returns
	/// its result.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		ullRoundID = 1;
		iLuckySeq = 0;
		dwUin = 0;
		ret = stProfile.construct();
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) return ret;
		return ret;
	}
	/// <summary>
	/// Same framing as the first class: a 16-bit big-endian total length, a 16-bit version, then
	/// the payload. A header-only payload is 8+4+4 = 16 bytes before the profile's own bytes are
	/// added.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
	{
		int used = 0;

		byte[] buffer_without_prefix = new byte[32764];

		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref buffer_without_prefix, 32764, ref used, 0);
		if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			usedSize = used + sizeof(Int16) * 2;
			Int16 used_val = (Int16)usedSize;
			used_val = System.Net.IPAddress.HostToNetworkOrder(used_val);
			byte[] used_buffer = System.BitConverter.GetBytes(used_val);

			buffer[0] = used_buffer[0];
			buffer[1] = used_buffer[1];

			Int16 version_val = System.Net.IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
			byte[] versionbuffer = System.BitConverter.GetBytes(version_val);
			buffer[2] = versionbuffer[0];
			buffer[3] = versionbuffer[1];

			for (int i = sizeof(Int16) * 2; i < usedSize; i++)
			{
				buffer[i] = buffer_without_prefix[i - sizeof(Int16) * 2];
			}
		}
		else
		{
			usedSize = 0;
		}

		return ret;
	}
	/// <summary>
	/// Skips the 4 header bytes without checking them and unpacks size − 4 bytes. For example, size
	/// 40 gives a 36-byte payload.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size )
	{
		byte[] buffer_without_prefix = new byte[size];
		for (int i = sizeof(Int16) * 2; i < size; i++) {
			buffer_without_prefix[i - sizeof(Int16) * 2] = buffer[i];
		}

		int used = 0;

		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref buffer_without_prefix, size - sizeof(Int16) * 2, ref used, 0);
		return ret;
	}
	/// <summary>
	/// Same wrapper as in the first class: buffer and usedSize are replaced only when packing
	/// succeeds.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
		if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return ret;

	}
	/// <summary>
	/// Writes the round ID, sequence and dwUin, then lets stProfile write its own fields with the
	/// same clamped cutVer.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType  ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		ret = destBuf.writeUInt64(ullRoundID);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = destBuf.writeInt32(iLuckySeq);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = destBuf.writeUInt32(dwUin);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = stProfile.pack(ref destBuf, cutVer);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) return ret;
		return ret;
	}
	/// <summary>
	/// usedSize is reported even on failure, matching the first class.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size,ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	/// <summary>
	/// Reads in the same order pack writes. A failure inside stProfile leaves the three scalar
	/// fields already overwritten.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType  ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		ret = srcBuf.readUInt64(ref ullRoundID);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = srcBuf.readInt32(ref iLuckySeq);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = srcBuf.readUInt32(ref dwUin);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = stProfile.unpack(ref srcBuf, cutVer);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) return ret;
		return ret;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	/// <summary>
	/// Calls disableEndian on the source buffer before reading, then reads the same layout as
	/// unpack, passing cutVer down to stProfile.load.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();
		tsf4g_tdr_csharp.TdrError.ErrorType  ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		ret = srcBuf.readUInt64(ref ullRoundID);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = srcBuf.readInt32(ref iLuckySeq);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = srcBuf.readUInt32(ref dwUin);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = stProfile.load(ref srcBuf, cutVer);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) return ret;
		return ret;
	}
	/// <summary>
	/// Builds the text in a fresh TdrVisualBuf and returns it through buffer whether or not
	/// rendering succeeded.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize( ref destBuf, indent, separator );
		buffer = destBuf.getVisualBuf();
		return ret;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType  ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullRoundID]", "{0:d}", ullRoundID);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLuckySeq]", "{0:d}", iLuckySeq);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		// dwUin is unsigned and printed in decimal.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		// Prints the header line for the nested profile before its own fields follow.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stProfile]", true);
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			return ret;
		// A negative indent is passed down as is. Otherwise the profile's fields are indented one
		// level deeper than its header line.
		if (0 > indent) {
			ret = stProfile.visualize(ref destBuf, indent, separator);
		} else {
			ret = stProfile.visualize(ref destBuf, indent + 1, separator);
		}
		if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) return ret;
		return ret;
	}
	/// <summary>
	/// Checks the buffer length, then defers to the overload below, which always reports that size
	/// info is not set.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
		return ret;
	}
	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}

}
