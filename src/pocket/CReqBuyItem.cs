/*
 * Holds one record of four numbers and eight fixed-capacity, zero-terminated byte strings, and
 * converts it to and from binary form. Encode packs the record into a scratch buffer and puts a
 * 4-byte header in front of it: a 16-bit total length and a 16-bit version, both in network byte
 * order. Decode skips that header and passes the rest to unpack. pack writes the numbers, then
 * each string behind a 4-byte length slot that is filled in after the string and its terminator
 * are written. unpack reads the same order and checks each length against the bytes left, the
 * field's capacity and the string's own terminator. load reads the same numbers followed by
 * fixed-width string blocks with no length prefixes, and visualize renders every field as text.
 */
namespace Pocket
{
using System;
using System.Net;
using tsf4g_tdr_csharp;

/// <summary>
/// Callers use Encode and Decode for framed messages, and pack, unpack, load and visualize for the
/// bare body. Each string field is a byte array whose length is its capacity. One byte is always
/// kept for the terminator, so a field of capacity N carries at most N-1 characters.
/// </summary>
public class CReqBuyItem : tsf4g_csharp_interface, frame_encode_decode_interface
{
	/// <summary>
	/// The four numbers are packed in declaration order as 8 + 4 + 4 + 4 = 20 bytes. The first
	/// string's length slot comes after them.
	/// </summary>
	public ulong ullUin;
	public int iItemType;
	public uint dwItemID;
	public uint dwCount;
	/// <summary>
	/// The array sizes set in the constructor must agree with the literal limits in pack and load.
	/// unpack instead reads each capacity from GetLength, so changing one size means editing both
	/// of those methods as well.
	/// </summary>
	public byte[] szSessionId;
	public byte[] szSessionType;
	public byte[] szOpenId;
	public byte[] szOpenKey;
	public byte[] szPf;
	public byte[] szPfKey;
	public byte[] szZoneId;
	public byte[] szAccountType;
	
	/// <summary>
	/// Both versions are 1. pack, unpack and load turn a cutVer of 0 or above 1 into 1, so the
	/// BASEVERSION test that follows never fails with these values.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	
	/// <summary>
	/// Each new array starts zero-filled, so every string is empty until it is set. construct then
	/// resets only the numbers.
	/// </summary>
	public CReqBuyItem()
	{
		szSessionId = new byte[32];
		szSessionType = new byte[32];
		szOpenId = new byte[64];
		szOpenKey = new byte[256];
		szPf = new byte[256];
		szPfKey = new byte[64];
		szZoneId = new byte[64];
		szAccountType = new byte[32];
		construct();
	}
	
	/// <summary>
	/// Resets the numeric fields, with iItemType set to 1 rather than 0, and always returns no
	/// error. It leaves the string arrays as they are, so calling it on a used object does not
	/// clear them.
	/// </summary>
	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		ullUin = 0;
		iItemType = 1;
		dwItemID = 0;
		dwCount = 0;
		return iRet;
	}
	
	/// <summary>
	/// Produces [2-byte length][2-byte version][body]. Example: with all eight strings empty, each
	/// string takes a 4-byte slot plus a 1-byte terminator, so the body is 20 + 8 × 5 = 60 bytes
	/// and usedSize is 64. The caller's buffer must hold at least usedSize bytes.
	/// </summary>
	public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
	{
		int iRetUsedSize = 0;
		// pack is told this scratch array is 32764 bytes long, so a body larger than that cannot
		// be produced here.
		byte[] buf = new byte[32764];
		
		TdrError.ErrorType iRet = pack(ref buf, 32764, ref iRetUsedSize, 0);
		if( iRet == TdrError.ErrorType.TDR_NO_ERROR )
		{
			// The length in the header counts the 4 header bytes as well as the body.
			usedSize = iRetUsedSize + 4;
			short iLengthOrder = (short)(usedSize);
			// After HostToNetworkOrder, GetBytes yields the bytes high byte first on any host. For
			// a usedSize of 64 (0x0040), buffer[0] is 0x00 and buffer[1] is 0x40.
			iLengthOrder = IPAddress.HostToNetworkOrder(iLengthOrder);
			byte[] bLengthBytes = BitConverter.GetBytes(iLengthOrder);
			buffer[0] = bLengthBytes[0];
			buffer[1] = bLengthBytes[1];
	
			// The version goes through the same conversion. A CURRVERSION of 1 becomes the bytes
			// 0x00, 0x01.
			short iFirstVersion = IPAddress.HostToNetworkOrder((short)(CURRVERSION));
			byte[] bFirstVersion = BitConverter.GetBytes(iFirstVersion);
			buffer[2] = bFirstVersion[0];
			buffer[3] = bFirstVersion[1];
			int i;
			// Copies the body so it starts right after the 4 header bytes.
			for( i = 4; i < usedSize; i++ )
			{
				buffer[i] = buf[i-4];
			}
		}
		else
		{
			// On failure no header or body is written, and usedSize 0 tells the caller nothing is
			// ready to send.
			usedSize = 0;
		}
		
		return iRet;
	}
	
	/// <summary>
	/// size is the full framed length. The first 4 bytes are skipped without their length or
	/// version being read, and the body is handed to unpack as size-4 bytes.
	/// </summary>
	public TdrError.ErrorType Decode(ref byte[] buffer, int size)
	{	
		byte[] buf = new byte[size];
		int iLength = 4;
		for( iLength = 4; iLength < size; iLength++)
		{
			buf[iLength-4] = buffer[iLength];
		}

		int iRetUsedSize = 0;

		// unpack overwrites the fields as it goes, so on an error the fields read before the
		// failing one already hold new values. The consumed size in iRetUsedSize is not passed
		// back to the caller.
		TdrError.ErrorType iRet = unpack(ref buf, (int)(size-4), ref iRetUsedSize, 0);
		return iRet;
	}
	
	/// <summary>
	/// Wraps the array in a TdrWriteBuf limited to size bytes and runs the field writer. Only on
	/// success are buffer and usedSize reassigned from the write buffer; on failure usedSize keeps
	/// its old value.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
				
		// Rejects a null or empty array, or a size larger than the array.
		if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
			
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if( iRet ==  TdrError.ErrorType.TDR_NO_ERROR )
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}		
		
		return iRet;		
	}
	
	/// <summary>
	/// Writes the fields in the one order that unpack expects, and stops at the first write that
	/// reports an error.
	/// </summary>
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		// A cutVer of 0 means "current version". Any cutVer above CURRVERSION is lowered to it.
		if( cutVer == 0 || CURRVERSION < cutVer )
		{
			cutVer = CURRVERSION;
		}
        
		// 当前版本需要支持的最小版本大于cutVer，最小版本支持不够
		if( BASEVERSION > cutVer )
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The numbers are written first because unpack and load read them first.
		iRet = destBuf.writeUInt64(ullUin);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iItemType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = destBuf.writeUInt32(dwItemID);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = destBuf.writeUInt32(dwCount);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
				
		// iLengthOffSet is where the current string's 4-byte length goes. iStrLengthOffSet is
		// where its bytes start, and their difference after writing gives the stored length.
		int iLengthOffSet = 0;
		int iStrLengthOffSet = 0;
		int iLength = 0;
		// The slot position is taken before reserve, so the length can be written back there once
		// the string size is known.
		iLengthOffSet = destBuf.getUsedSize();

		// 保留一个长度的字节
		iRet = destBuf.reserve(4);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		       
		// 打包变长字符串
		iStrLengthOffSet = destBuf.getUsedSize();

		// A length of 32 or more is rejected because the terminator needs the last byte. Example:
		// 31 characters pass, giving 31 + 1 = 32 bytes and a stored length of 32, which is exactly
		// the capacity unpack accepts.
		int  iStrActruallyMaxLen = TdrTypeUtil.cstrlen(szSessionId);
		if( iStrActruallyMaxLen >= 32 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		// Writes only the counted characters. The terminator comes from the separate writeUInt8(0)
		// that follows.
		iRet = destBuf.writeCString(szSessionId, iStrActruallyMaxLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		// The terminator is counted in the stored length. unpack relies on this: it requires the
		// last byte read to be zero and the length to equal cstrlen + 1.
		iRet = destBuf.writeUInt8(0);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 回溯计算长度
		iLength = destBuf.getUsedSize() - iStrLengthOffSet;

		// 回退长度存放的位置
		iRet = destBuf.writeUInt32((uint)iLength, iLengthOffSet);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		// The next slot starts right after this terminator, so the strings lie back to back, each
		// preceded by its length. Example: "abc" occupies 4 + 4 = 8 bytes.
		iLengthOffSet = destBuf.getUsedSize();

		// 保留一个长度的字节
		iRet = destBuf.reserve(4);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		       
		// 打包变长字符串
		iStrLengthOffSet = destBuf.getUsedSize();

		// Same slot, write and back-fill steps for szSessionType, with a limit of 32.
		iStrActruallyMaxLen = TdrTypeUtil.cstrlen(szSessionType);
		if( iStrActruallyMaxLen >= 32 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		iRet = destBuf.writeCString(szSessionType, iStrActruallyMaxLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = destBuf.writeUInt8(0);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 回溯计算长度
		iLength = destBuf.getUsedSize() - iStrLengthOffSet;

		// 回退长度存放的位置
		iRet = destBuf.writeUInt32((uint)iLength, iLengthOffSet);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iLengthOffSet = destBuf.getUsedSize();

		// 保留一个长度的字节
		iRet = destBuf.reserve(4);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		       
		// 打包变长字符串
		iStrLengthOffSet = destBuf.getUsedSize();

		// szOpenId is limited to 64, matching its array size.
		iStrActruallyMaxLen = TdrTypeUtil.cstrlen(szOpenId);
		if( iStrActruallyMaxLen >= 64 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		iRet = destBuf.writeCString(szOpenId, iStrActruallyMaxLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = destBuf.writeUInt8(0);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 回溯计算长度
		iLength = destBuf.getUsedSize() - iStrLengthOffSet;

		// 回退长度存放的位置
		iRet = destBuf.writeUInt32((uint)iLength, iLengthOffSet);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iLengthOffSet = destBuf.getUsedSize();

		// 保留一个长度的字节
		iRet = destBuf.reserve(4);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		       
		// 打包变长字符串
		iStrLengthOffSet = destBuf.getUsedSize();

		// szOpenKey is limited to 256.
		iStrActruallyMaxLen = TdrTypeUtil.cstrlen(szOpenKey);
		if( iStrActruallyMaxLen >= 256 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		iRet = destBuf.writeCString(szOpenKey, iStrActruallyMaxLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = destBuf.writeUInt8(0);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 回溯计算长度
		iLength = destBuf.getUsedSize() - iStrLengthOffSet;

		// 回退长度存放的位置
		iRet = destBuf.writeUInt32((uint)iLength, iLengthOffSet);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iLengthOffSet = destBuf.getUsedSize();

		// 保留一个长度的字节
		iRet = destBuf.reserve(4);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		       
		// 打包变长字符串
		iStrLengthOffSet = destBuf.getUsedSize();

		// szPf is limited to 256.
		iStrActruallyMaxLen = TdrTypeUtil.cstrlen(szPf);
		if( iStrActruallyMaxLen >= 256 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		iRet = destBuf.writeCString(szPf, iStrActruallyMaxLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = destBuf.writeUInt8(0);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 回溯计算长度
		iLength = destBuf.getUsedSize() - iStrLengthOffSet;

		// 回退长度存放的位置
		iRet = destBuf.writeUInt32((uint)iLength, iLengthOffSet);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iLengthOffSet = destBuf.getUsedSize();

		// 保留一个长度的字节
		iRet = destBuf.reserve(4);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		       
		// 打包变长字符串
		iStrLengthOffSet = destBuf.getUsedSize();

		// szPfKey is limited to 64.
		iStrActruallyMaxLen = TdrTypeUtil.cstrlen(szPfKey);
		if( iStrActruallyMaxLen >= 64 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		iRet = destBuf.writeCString(szPfKey, iStrActruallyMaxLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = destBuf.writeUInt8(0);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 回溯计算长度
		iLength = destBuf.getUsedSize() - iStrLengthOffSet;

		// 回退长度存放的位置
		iRet = destBuf.writeUInt32((uint)iLength, iLengthOffSet);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iLengthOffSet = destBuf.getUsedSize();

		// 保留一个长度的字节
		iRet = destBuf.reserve(4);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		       
		// 打包变长字符串
		iStrLengthOffSet = destBuf.getUsedSize();

		// szZoneId is limited to 64.
		iStrActruallyMaxLen = TdrTypeUtil.cstrlen(szZoneId);
		if( iStrActruallyMaxLen >= 64 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		iRet = destBuf.writeCString(szZoneId, iStrActruallyMaxLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = destBuf.writeUInt8(0);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 回溯计算长度
		iLength = destBuf.getUsedSize() - iStrLengthOffSet;

		// 回退长度存放的位置
		iRet = destBuf.writeUInt32((uint)iLength, iLengthOffSet);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iLengthOffSet = destBuf.getUsedSize();

		// 保留一个长度的字节
		iRet = destBuf.reserve(4);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		       
		// 打包变长字符串
		iStrLengthOffSet = destBuf.getUsedSize();

		// szAccountType, the last string, is limited to 32.
		iStrActruallyMaxLen = TdrTypeUtil.cstrlen(szAccountType);
		if( iStrActruallyMaxLen >= 32 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		iRet = destBuf.writeCString(szAccountType, iStrActruallyMaxLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = destBuf.writeUInt8(0);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 回溯计算长度
		iLength = destBuf.getUsedSize() - iStrLengthOffSet;

		// 回退长度存放的位置
		iRet = destBuf.writeUInt32((uint)iLength, iLengthOffSet);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// Reaching this line means every write succeeded, so the result is no error.
		return iRet;	
	}
	
	/// <summary>
	/// usedSize is set whether or not unpack succeeds. On an error it shows how far reading got.
	/// </summary>
	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		
		if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
				
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
		TdrError.ErrorType  iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;		
	}
	
	/// <summary>
	/// Reads the fields in the order pack writes them. Each string goes through the same five
	/// checks before the next one is read.
	/// </summary>
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if( cutVer == 0 || CURRVERSION < cutVer )
		{
			cutVer = CURRVERSION;
		}
        
		// 当前版本需要支持的最小版本大于cutVer，最小版本支持不够
		if( BASEVERSION > cutVer )
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		// Numbers are read straight into the fields, so an early failure leaves later fields with
		// their previous values.
		iRet = srcBuf.readUInt64(ref ullUin);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iItemType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = srcBuf.readUInt32(ref dwItemID);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = srcBuf.readUInt32(ref dwCount);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 先读取字符串长度
		uint iStrLen = 0;
		// Reads the 4-byte length slot that pack back-filled for szSessionId.
		iRet = srcBuf.readUInt32(ref iStrLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 判断该字符串长度是否超过了内存剩余长度
		if( iStrLen > srcBuf.getLeftSize() )
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// 判断该字符串长度是否超过了成员能容纳的长度
		if( iStrLen > szSessionId.GetLength(0))
		{
			// The largest accepted length equals the array size, which is what pack emits for a
			// string of capacity-1 characters.
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		// TSF4G约定字符串大于1
		if( 1 > iStrLen )
		{
			// This test must stay before the iStrLen-1 index below. For an unsigned zero that
			// index would wrap around instead of becoming -1.
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		// Reads exactly iStrLen bytes, terminator included. Example: a length of 4 with bytes
		// 'a','b','c',0 passes both checks below, since cstrlen gives 3 and 3 + 1 = 4.
		iRet = srcBuf.readCString(ref szSessionId, (int)iStrLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 检查刚才读取的字符串是否初始化了,因为字符串传过来的时候都带结束符的，如果没有结束符，当前内存就出问题了
		if( szSessionId[iStrLen-1] != 0 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// 检查读进来的字符串长度和用strlen长度是否相符，如不相符，称为“长度有冲突”
		int iActruallyMaxLen = TdrTypeUtil.cstrlen(szSessionId)+1;
		// Example: a length of 4 with bytes 'a',0,'c',0 passes the last-byte check, but cstrlen
		// gives 1 and 1 + 1 = 2 ≠ 4, so it is a conflict.
		if( iStrLen != iActruallyMaxLen )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}		
		// 先读取字符串长度
		uint iStrLenszSessionType = 0;
		// Same five checks for szSessionType, whose capacity is 32.
		iRet = srcBuf.readUInt32(ref iStrLenszSessionType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 判断该字符串长度是否超过了内存剩余长度
		if( iStrLenszSessionType > srcBuf.getLeftSize() )
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// 判断该字符串长度是否超过了成员能容纳的长度
		if( iStrLenszSessionType > szSessionType.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		// TSF4G约定字符串大于1
		if( 1 > iStrLenszSessionType )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szSessionType, (int)iStrLenszSessionType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 检查刚才读取的字符串是否初始化了,因为字符串传过来的时候都带结束符的，如果没有结束符，当前内存就出问题了
		if( szSessionType[iStrLenszSessionType-1] != 0 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// 检查读进来的字符串长度和用strlen长度是否相符，如不相符，称为“长度有冲突”
		int iActruallyMaxLenszSessionType = TdrTypeUtil.cstrlen(szSessionType)+1;
		if( iStrLenszSessionType != iActruallyMaxLenszSessionType )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}		
		// 先读取字符串长度
		uint iStrLenszOpenId = 0;
		// szOpenId goes through the same checks against its 64-byte capacity.
		iRet = srcBuf.readUInt32(ref iStrLenszOpenId);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 判断该字符串长度是否超过了内存剩余长度
		if( iStrLenszOpenId > srcBuf.getLeftSize() )
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// 判断该字符串长度是否超过了成员能容纳的长度
		if( iStrLenszOpenId > szOpenId.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		// TSF4G约定字符串大于1
		if( 1 > iStrLenszOpenId )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szOpenId, (int)iStrLenszOpenId);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 检查刚才读取的字符串是否初始化了,因为字符串传过来的时候都带结束符的，如果没有结束符，当前内存就出问题了
		if( szOpenId[iStrLenszOpenId-1] != 0 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// 检查读进来的字符串长度和用strlen长度是否相符，如不相符，称为“长度有冲突”
		int iActruallyMaxLenszOpenId = TdrTypeUtil.cstrlen(szOpenId)+1;
		if( iStrLenszOpenId != iActruallyMaxLenszOpenId )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}		
		// 先读取字符串长度
		uint iStrLenszOpenKey = 0;
		// szOpenKey is checked against its 256-byte capacity.
		iRet = srcBuf.readUInt32(ref iStrLenszOpenKey);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 判断该字符串长度是否超过了内存剩余长度
		if( iStrLenszOpenKey > srcBuf.getLeftSize() )
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// 判断该字符串长度是否超过了成员能容纳的长度
		if( iStrLenszOpenKey > szOpenKey.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		// TSF4G约定字符串大于1
		if( 1 > iStrLenszOpenKey )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szOpenKey, (int)iStrLenszOpenKey);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 检查刚才读取的字符串是否初始化了,因为字符串传过来的时候都带结束符的，如果没有结束符，当前内存就出问题了
		if( szOpenKey[iStrLenszOpenKey-1] != 0 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// 检查读进来的字符串长度和用strlen长度是否相符，如不相符，称为“长度有冲突”
		int iActruallyMaxLenszOpenKey = TdrTypeUtil.cstrlen(szOpenKey)+1;
		if( iStrLenszOpenKey != iActruallyMaxLenszOpenKey )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}		
		// 先读取字符串长度
		uint iStrLenszPf = 0;
		// szPf is checked against its 256-byte capacity.
		iRet = srcBuf.readUInt32(ref iStrLenszPf);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 判断该字符串长度是否超过了内存剩余长度
		if( iStrLenszPf > srcBuf.getLeftSize() )
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// 判断该字符串长度是否超过了成员能容纳的长度
		if( iStrLenszPf > szPf.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		// TSF4G约定字符串大于1
		if( 1 > iStrLenszPf )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szPf, (int)iStrLenszPf);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 检查刚才读取的字符串是否初始化了,因为字符串传过来的时候都带结束符的，如果没有结束符，当前内存就出问题了
		if( szPf[iStrLenszPf-1] != 0 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// 检查读进来的字符串长度和用strlen长度是否相符，如不相符，称为“长度有冲突”
		int iActruallyMaxLenszPf = TdrTypeUtil.cstrlen(szPf)+1;
		if( iStrLenszPf != iActruallyMaxLenszPf )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}		
		// 先读取字符串长度
		uint iStrLenszPfKey = 0;
		// szPfKey is checked against its 64-byte capacity.
		iRet = srcBuf.readUInt32(ref iStrLenszPfKey);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 判断该字符串长度是否超过了内存剩余长度
		if( iStrLenszPfKey > srcBuf.getLeftSize() )
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// 判断该字符串长度是否超过了成员能容纳的长度
		if( iStrLenszPfKey > szPfKey.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		// TSF4G约定字符串大于1
		if( 1 > iStrLenszPfKey )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szPfKey, (int)iStrLenszPfKey);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 检查刚才读取的字符串是否初始化了,因为字符串传过来的时候都带结束符的，如果没有结束符，当前内存就出问题了
		if( szPfKey[iStrLenszPfKey-1] != 0 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// 检查读进来的字符串长度和用strlen长度是否相符，如不相符，称为“长度有冲突”
		int iActruallyMaxLenszPfKey = TdrTypeUtil.cstrlen(szPfKey)+1;
		if( iStrLenszPfKey != iActruallyMaxLenszPfKey )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}		
		// 先读取字符串长度
		uint iStrLenszZoneId = 0;
		// szZoneId is checked against its 64-byte capacity.
		iRet = srcBuf.readUInt32(ref iStrLenszZoneId);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 判断该字符串长度是否超过了内存剩余长度
		if( iStrLenszZoneId > srcBuf.getLeftSize() )
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// 判断该字符串长度是否超过了成员能容纳的长度
		if( iStrLenszZoneId > szZoneId.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		// TSF4G约定字符串大于1
		if( 1 > iStrLenszZoneId )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szZoneId, (int)iStrLenszZoneId);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 检查刚才读取的字符串是否初始化了,因为字符串传过来的时候都带结束符的，如果没有结束符，当前内存就出问题了
		if( szZoneId[iStrLenszZoneId-1] != 0 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// 检查读进来的字符串长度和用strlen长度是否相符，如不相符，称为“长度有冲突”
		int iActruallyMaxLenszZoneId = TdrTypeUtil.cstrlen(szZoneId)+1;
		if( iStrLenszZoneId != iActruallyMaxLenszZoneId )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}		
		// 先读取字符串长度
		uint iStrLenszAccountType = 0;
		// szAccountType, the last field, is checked against its 32-byte capacity.
		iRet = srcBuf.readUInt32(ref iStrLenszAccountType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 判断该字符串长度是否超过了内存剩余长度
		if( iStrLenszAccountType > srcBuf.getLeftSize() )
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// 判断该字符串长度是否超过了成员能容纳的长度
		if( iStrLenszAccountType > szAccountType.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		// TSF4G约定字符串大于1
		if( 1 > iStrLenszAccountType )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szAccountType, (int)iStrLenszAccountType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// 检查刚才读取的字符串是否初始化了,因为字符串传过来的时候都带结束符的，如果没有结束符，当前内存就出问题了
		if( szAccountType[iStrLenszAccountType-1] != 0 )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// 检查读进来的字符串长度和用strlen长度是否相符，如不相符，称为“长度有冲突”
		int iActruallyMaxLenszAccountType = TdrTypeUtil.cstrlen(szAccountType)+1;
		if( iStrLenszAccountType != iActruallyMaxLenszAccountType )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}		
		// Reached only when all eight strings passed their checks.
		return iRet;
	}
	
	/// <summary>
	/// Same validation and wrapping as the byte-array unpack, but runs load. usedSize is again set
	/// even on failure.
	/// </summary>
	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
			
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
		TdrError.ErrorType  iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;		
	}
	
	/// <summary>
	/// Reads a different layout from unpack: the same 20 bytes of numbers, then each string as a
	/// block of fixed width equal to its capacity, with no length prefix and no terminator checks.
	/// If readCString consumes the count it is given, as unpack relies on, the record takes 20 +
	/// 800 = 820 bytes.
	/// </summary>
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// Turns off the read buffer's byte-order handling before any field is read. unpack never
		// makes this call.
		srcBuf.disableEndian();

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if( cutVer == 0 || CURRVERSION < cutVer )
		{
			cutVer = CURRVERSION;
		}
        
		// 当前版本需要支持的最小版本大于cutVer，最小版本支持不够
		if( BASEVERSION > cutVer )
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		iRet = srcBuf.readUInt64(ref ullUin);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iItemType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = srcBuf.readUInt32(ref dwItemID);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = srcBuf.readUInt32(ref dwCount);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		// Widths must match the array sizes. A larger width would make readCString take more bytes
		// than the field holds.
		int  iStrMaxLen = 32;
		iRet = srcBuf.readCString(ref szSessionId, iStrMaxLen);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		int  iStrMaxLenszSessionType = 32;
		iRet = srcBuf.readCString(ref szSessionType, iStrMaxLenszSessionType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		int  iStrMaxLenszOpenId = 64;
		iRet = srcBuf.readCString(ref szOpenId, iStrMaxLenszOpenId);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		int  iStrMaxLenszOpenKey = 256;
		iRet = srcBuf.readCString(ref szOpenKey, iStrMaxLenszOpenKey);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		int  iStrMaxLenszPf = 256;
		iRet = srcBuf.readCString(ref szPf, iStrMaxLenszPf);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		int  iStrMaxLenszPfKey = 64;
		iRet = srcBuf.readCString(ref szPfKey, iStrMaxLenszPfKey);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		int  iStrMaxLenszZoneId = 64;
		iRet = srcBuf.readCString(ref szZoneId, iStrMaxLenszZoneId);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		int  iStrMaxLenszAccountType = 32;
		iRet = srcBuf.readCString(ref szAccountType, iStrMaxLenszAccountType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
				
		return iRet;	
	}
	
	/// <summary>
	/// Renders into a fresh TdrVisualBuf. The text produced so far is returned even when a field
	/// fails to print.
	/// </summary>
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();

		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		
		return iRet;
	}
	
	/// <summary>
	/// Prints the fields in pack order. Numbers use the "{0:d}" format, strings go through
	/// printString, and printing stops at the first error.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemType]", "{0:d}", iItemType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwItemID]", "{0:d}", dwItemID);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwCount]", "{0:d}", dwCount);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szSessionId]", szSessionId);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szSessionType]", szSessionType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenId]", szOpenId);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenKey]", szOpenKey);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPf]", szPf);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPfKey]", szPfKey);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szZoneId]", szZoneId);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szAccountType]", szAccountType);
		if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return iRet;
		}

		return iRet;
	}

	/// <summary>
	/// Rejects an empty array or a size larger than the array, then wraps the array and delegates.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
			
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); // 这里不用copy，串包处理用的
		
		TdrError.ErrorType  iRet = getSizeInfo(srcBuf, ref sizeInfo);
				
		return iRet;		
	}
	
	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo. Callers therefore
	/// cannot get a size from this type and must treat that error as "no size available".
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
	
}
}
