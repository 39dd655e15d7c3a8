/*
 * Serializes two binary records with the TDR buffer library: a rank entry (TBestRankInfo_Int64)
 * and a query response (CRspQueryBestRank_Int64) that holds up to 1000 of those entries. Each
 * class has construct to reset its fields, pack and unpack for a layout where a count field says
 * how many array elements follow, load for a fixed layout that reads every array slot, visualize
 * for a text dump, and getSizeInfo. Each byte-array overload checks the buffer, wraps it in a
 * TdrWriteBuf, TdrReadBuf or TdrVisualBuf, and hands off to the overload that takes the buffer
 * object. The response's pack, unpack, load and visualize call the same method on each entry with
 * the shared buffer, so entries follow one another in the stream. Encode and Decode add and remove
 * a 4-byte header around the packed response.
 */
using System;
using System.Net;
using System.Text;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace BestRankSvr {
/// <summary>
/// A single rank entry, written and read field by field in declaration order: dwUin, llBestScore,
/// iRank, nExtLen, szExtInfo and then llUpdateTime.
/// </summary>
public class TBestRankInfo_Int64 :tsf4g_csharp_interface
{
    public uint dwUin;
    public long llBestScore;
    public int iRank;
    /// <summary>
    /// Number of leading bytes of szExtInfo that hold data. pack, unpack and visualize reject any
    /// value outside 0..512.
    /// </summary>
    public short nExtLen;
    public byte[] szExtInfo;
    public long llUpdateTime;

    /// <summary>
    /// Allocates szExtInfo at 512 bytes, the largest count the range checks accept. The constructor
    /// does not call construct, so iRank is 0 here until construct sets it to -1.
    /// </summary>
    public TBestRankInfo_Int64()
	{
		szExtInfo  = new byte[512];
	}

    public static readonly uint BASEVERSION =  1; 
	public static readonly uint CURRVERSION =  1; 

	/// <summary>
	/// Resets the scalar fields and sets iRank to -1. The bytes in szExtInfo are left as they are,
	/// but because nExtLen becomes 0, pack writes none of them. The do/while(true) runs once; each
	/// break just jumps to the return.
	/// </summary>
	public ErrorType construct()
	{
		ErrorType iRet = ErrorType.TDR_NO_ERROR;

		do
		{
			dwUin = 0;
			llBestScore = 0;
			iRank = -1;
			nExtLen = 0;
			llUpdateTime = 0;

			break;
		}
		while(true);
		return iRet;
	}

	/// <summary>
	/// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for a null or empty buffer, or when size is larger
	/// than the array. buffer and usedSize are updated only when packing succeeds, so after a
	/// failure the caller still holds the old usedSize.
	/// </summary>
	public ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer){
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) {
            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
		
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, (int)size);

        ErrorType iRet = pack(ref destBuf, cutVer);

        if (ErrorType.TDR_NO_ERROR == iRet) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return iRet;
	}

    /// <summary>
    /// Writes each field in turn and stops at the first write that fails, returning that error
    /// code.
    /// </summary>
    public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		ErrorType iRet = ErrorType.TDR_NO_ERROR;

		do
		{
			// cutVer is clamped: 0, or anything above CURRVERSION, becomes CURRVERSION. Since
			// BASEVERSION and CURRVERSION are both 1, every input (0, 1 or 7, say) ends up as 1,
			// so the TDR_ERR_CUTVER_TOO_SMALL branch below is not reached with these values.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				iRet = ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				break;
			}

			//pack member dwUin (class CUIntTdrMetaEntry), normal path
			iRet = destBuf.writeUInt32(dwUin);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//pack member llBestScore (class CInt64TdrMetaEntry), normal path
			iRet = destBuf.writeInt64(llBestScore);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//pack member iRank (class CIntTdrMetaEntry), normal path
			iRet = destBuf.writeInt32(iRank);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//pack member nExtLen (class CShortTdrMetaEntry), normal path
			iRet = destBuf.writeInt16(nExtLen);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			// The range check runs after nExtLen has been written. When it fails, destBuf already
			// holds the count, even though the call returns an error.
			if (0 > nExtLen)
			{
				iRet = ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			if (512 < nExtLen)
			{
				iRet = ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			// Only the first nExtLen bytes are written. For example, nExtLen = 3 writes
			// szExtInfo[0..2], and the remaining 509 bytes are not sent.
			for(int i1=0; i1<nExtLen; ++i1)
			{
				//pack member szExtInfo (class CUCharTdrMetaEntry), normal path
				iRet = destBuf.writeUInt8(szExtInfo[i1]);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			// The break inside the loop only leaves the for loop. This second check carries the
			// error out of the do block, so llUpdateTime is not written after a failure.
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break; ;
			}
			//pack member llUpdateTime (class CInt64TdrMetaEntry), normal path
			iRet = destBuf.writeInt64(llUpdateTime);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}

			break;
		}
		while(true);
		return iRet;
	}

    /// <summary>
    /// Unlike pack, this sets usedSize even when unpacking fails, so it then reports how many bytes
    /// were read before the error.
    /// </summary>
    public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (int)size);

        ErrorType iRet = unpack(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads fields in exactly the order pack writes them. A change to one method's order or field
    /// types must be made in the other too, or the stream will be misread.
    /// </summary>
    public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		ErrorType iRet = ErrorType.TDR_NO_ERROR;

		do
		{
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				iRet = ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				break;
			}

			//unpack member dwUin (class CUIntTdrMetaEntry), normal path
			iRet = srcBuf.readUInt32(ref dwUin );
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member llBestScore (class CInt64TdrMetaEntry), normal path
			iRet = srcBuf.readInt64(ref llBestScore );
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member iRank (class CIntTdrMetaEntry), normal path
			iRet = srcBuf.readInt32(ref iRank );
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member nExtLen (class CShortTdrMetaEntry), normal path
			iRet = srcBuf.readInt16(ref nExtLen );
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			// The count is checked before it is used as a loop bound into szExtInfo. A count above
			// 512 would otherwise index past the array and throw IndexOutOfRangeException.
			if (0 > nExtLen)
			{
				iRet = ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			if (512 < nExtLen)
			{
				iRet = ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			// Bytes beyond nExtLen keep whatever they held before, because unpack never clears
			// them.
			for(int i1=0; i1<nExtLen; ++i1)
			{
				//unpack member szExtInfo (class CUCharTdrMetaEntry), normal path
				iRet = srcBuf.readUInt8(ref szExtInfo[i1] );
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member llUpdateTime (class CInt64TdrMetaEntry), normal path
			iRet = srcBuf.readInt64(ref llUpdateTime );
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}

			break;
		}
		while(true);

		return iRet;
	}

    public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (int)size);

        ErrorType iRet = load(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();
        return iRet ;
	}

    /// <summary>
    /// A fixed-layout read. Unlike unpack, it does not range-check nExtLen and always reads all 512
    /// szExtInfo bytes. Assuming the usual widths (4+8+4+2+512+8), one record takes 538 bytes,
    /// whatever nExtLen holds.
    /// </summary>
    public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();
		
		ErrorType iRet = ErrorType.TDR_NO_ERROR;

		do
		{
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				iRet = ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				break;
			}

			//unpack member dwUin (class CUIntTdrMetaEntry), normal path
			iRet = srcBuf.readUInt32(ref dwUin);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member llBestScore (class CInt64TdrMetaEntry), normal path
			iRet = srcBuf.readInt64(ref llBestScore);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member iRank (class CIntTdrMetaEntry), normal path
			iRet = srcBuf.readInt32(ref iRank);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member nExtLen (class CShortTdrMetaEntry), normal path
			iRet = srcBuf.readInt16(ref nExtLen);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//buffer entry
			for(int i1=0; i1<512; ++i1)
			{
				//unpack member szExtInfo (class CUCharTdrMetaEntry), normal path
				iRet = srcBuf.readUInt8(ref szExtInfo[i1]);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member llUpdateTime (class CInt64TdrMetaEntry), normal path
			iRet = srcBuf.readInt64(ref llUpdateTime);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}

			break;
		}
		while(true);

		return iRet;
	}

    /// <summary>
    /// buffer receives whatever destBuf holds whether or not iRet reports an error.
    /// </summary>
    public ErrorType visualize(ref string buffer, int indent, char separator) {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        ErrorType iRet = visualize(ref destBuf, indent, separator);

        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    /// <summary>
    /// Prints each field as a labelled decimal value through TdrBufUtil.printVariable, using the
    /// same 0..512 check on nExtLen as pack.
    /// </summary>
    public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		ErrorType iRet = ErrorType.TDR_NO_ERROR;

		do
		{
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llBestScore]", "{0:d}", llBestScore);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRank]", "{0:d}", iRank);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nExtLen]", "{0:d}", nExtLen);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			if (0 > nExtLen)
			{
				iRet = ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			if (512 < nExtLen)
			{
				iRet = ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			// The array is printed in three steps: printArray writes the label and count, the loop
			// writes the first nExtLen byte values, and the separator written afterwards ends the
			// array's output.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szExtInfo]", nExtLen);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			for(int i1=0; i1<nExtLen; ++i1)
			{
				iRet = destBuf.sprintf("{0:d}", szExtInfo[i1]);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llUpdateTime]", "{0:d}", llUpdateTime);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}

			break;
		}
		while(true);

		return iRet;
	}

    /// <summary>
    /// Checks the length the same way the other wrappers do, then hands off to the overload below.
    /// That overload never sets sizeInfo.
    /// </summary>
    public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {

        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (int)size);

        ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

        return iRet;
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
    /// </summary>
    public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
        return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
};
/// <summary>
/// The query response: the fields nRankID, nGameID, a length-prefixed sbyte buffer of up to 32
/// entries, then nFoundCount followed by that many TBestRankInfo_Int64 entries. Encode and Decode
/// add a 4-byte frame header around this layout.
/// </summary>
public class CRspQueryBestRank_Int64 :tsf4g_csharp_interface, frame_encode_decode_interface
{
    public short nRankID;
    public short nGameID;
    /// <summary>
    /// Number of szTransplatomBuffer entries in use. pack, unpack and visualize require it to be in
    /// 0..32.
    /// </summary>
    public sbyte chTransplatomLength;
    public sbyte[] szTransplatomBuffer;
    /// <summary>
    /// Number of leading astBestRankInfos entries in use. pack, unpack and visualize require it to
    /// be in 0..1000.
    /// </summary>
    public short nFoundCount;
    public TBestRankInfo_Int64[] astBestRankInfos;



    /// <summary>
    /// All 1000 entries are created here, so the methods that index astBestRankInfos find an object
    /// in every slot. construct then sets every entry's iRank to -1.
    /// </summary>
    public CRspQueryBestRank_Int64()
	{
		szTransplatomBuffer  = new sbyte[32];;
		astBestRankInfos  = new TBestRankInfo_Int64[1000];
		for (int i = 0; i < 1000; ++i) {
		    astBestRankInfos[i] = new TBestRankInfo_Int64();
		}

		construct();
	}

    public static readonly uint BASEVERSION =  1; 
	public static readonly uint CURRVERSION =  1; 

	/// <summary>
	/// Resets the counts and calls construct on each of the 1000 entries, stopping at the first one
	/// that fails. szTransplatomBuffer is not cleared; with its length at 0 it simply isn't
	/// written.
	/// </summary>
	public ErrorType construct()
	{
		ErrorType iRet = ErrorType.TDR_NO_ERROR;

		do
		{
			nRankID = 0;
			nGameID = 0;
			chTransplatomLength = 0;
			nFoundCount = 0;

			for (int i = 0; i < 1000; ++i)
			{
				iRet = this.astBestRankInfos[i].construct();
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}

			break;
		}
		while(true);
		return iRet;
	}

    //frame_encode_decode_interface
    public ErrorType Encode(ref byte[] buffer, ref int usedSize) {
        int packUsedSize = 0;
        byte[] origBuff = new byte[32764 ];

        ErrorType iRet = pack(ref origBuff, (int)32764, ref packUsedSize, 0);

        if (iRet == ErrorType.TDR_NO_ERROR) {
            // The header's first field is the total frame length, big-endian. For a 100-byte
            // payload, usedSize is 104 and bytes 0..1 are 0x00 0x68. The largest possible payload,
            // 32764 bytes, gives 32768, which the short cast wraps to -32768; that value has the
            // same two bytes, 0x80 0x00.
            usedSize = packUsedSize + 4;
            short sUsedSize = (short)usedSize;
            sUsedSize = System.Net.IPAddress.HostToNetworkOrder(sUsedSize);
            byte[] pUsedSize = System.BitConverter.GetBytes(sUsedSize);
            buffer[0] = pUsedSize[0];
            buffer[1] = pUsedSize[1];

            // Bytes 2..3 hold CURRVERSION as big-endian: with version 1 they are 0x00 0x01.
            // HostToNetworkOrder followed by GetBytes gives network byte order on any host.
            short sProtocolVersion = System.Net.IPAddress.HostToNetworkOrder((short)CURRVERSION);
            byte[] pProtocolVersion = System.BitConverter.GetBytes(sProtocolVersion);
            buffer[2] = pProtocolVersion[0];
            buffer[3] = pProtocolVersion[1];

            // Copies the payload after the header: origBuff[0] goes to buffer[4], and the last
            // copied byte lands at buffer[usedSize - 1].
            for (int i = 4; i < (int)usedSize; ++i) {
                buffer[i] = origBuff[i - 4];
            }
        } else {
            usedSize = 0;
        }
        return iRet;
    }

    //frame_encode_decode_interface
    public ErrorType Decode(ref byte[] buffer, int size) {
        byte[] origBuff = new byte[size];
        for (int i = 4; i < size; ++i) {
            origBuff[i - 4] = buffer[i];
        }

        int usedSize = 0;

        // size - 4 is the payload length. If size is 0, origBuff is empty and the unpack wrapper
        // returns TDR_ERR_INVALID_BUFFER_PARAMETER.
        ErrorType iRet = unpack(ref origBuff, size - 4, ref usedSize, 0);

        return iRet;
    }


    /// <summary>
    /// Works the same way as the entry's pack wrapper: buffer and usedSize change only when packing
    /// succeeds.
    /// </summary>
    public ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer){
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) {
            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
		
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, (int)size);

        ErrorType iRet = pack(ref destBuf, cutVer);

        if (ErrorType.TDR_NO_ERROR == iRet) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return iRet;
	}
	
    /// <summary>
    /// Writes nRankID, nGameID, the length-prefixed szTransplatomBuffer, then nFoundCount followed
    /// by that many entries. As in the entry class, each count is written before its range check.
    /// </summary>
    public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		ErrorType iRet = ErrorType.TDR_NO_ERROR;

		do
		{
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				iRet = ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				break;
			}

			//pack member nRankID (class CShortTdrMetaEntry), normal path
			iRet = destBuf.writeInt16(nRankID);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//pack member nGameID (class CShortTdrMetaEntry), normal path
			iRet = destBuf.writeInt16(nGameID);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//pack member chTransplatomLength (class CCharTdrMetaEntry), normal path
			iRet = destBuf.writeInt8(chTransplatomLength);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			if (0 > chTransplatomLength)
			{
				iRet = ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			if (32 < chTransplatomLength)
			{
				iRet = ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			for(int i0=0; i0<chTransplatomLength; ++i0)
			{
				//pack member szTransplatomBuffer (class CCharTdrMetaEntry), normal path
				iRet = destBuf.writeInt8(szTransplatomBuffer[i0]);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break; ;
			}
			//pack member nFoundCount (class CShortTdrMetaEntry), normal path
			iRet = destBuf.writeInt16(nFoundCount);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			if (0 > nFoundCount)
			{
				iRet = ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			if (1000 < nFoundCount)
			{
				iRet = ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			// Each entry is packed into the same destBuf with the already clamped cutVer, so the
			// entries sit one after another straight after nFoundCount.
			for(int i0=0; i0<nFoundCount; ++i0)
			{
				//pack member astBestRankInfos (class CStructTdrMetaEntry), normal path
				iRet = this.astBestRankInfos[i0].pack(ref destBuf, cutVer);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break; ;
			}

			break;
		}
		while(true);
		return iRet;
	}

    public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (int)size);

        ErrorType iRet = unpack(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads the fields in the same order as pack, checking each count before it is used as a loop
    /// bound into its fixed-size array.
    /// </summary>
    public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		ErrorType iRet = ErrorType.TDR_NO_ERROR;

		do
		{
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				iRet = ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				break;
			}

			//unpack member nRankID (class CShortTdrMetaEntry), normal path
			iRet = srcBuf.readInt16(ref nRankID);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member nGameID (class CShortTdrMetaEntry), normal path
			iRet = srcBuf.readInt16(ref nGameID);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member chTransplatomLength (class CCharTdrMetaEntry), normal path
			iRet = srcBuf.readInt8(ref chTransplatomLength);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			if (0 > chTransplatomLength)
			{
				iRet = ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			if (32 < chTransplatomLength)
			{
				iRet = ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			for(int i0=0; i0<chTransplatomLength; ++i0)
			{
				//unpack member szTransplatomBuffer (class CCharTdrMetaEntry), normal path
				iRet = srcBuf.readInt8(ref szTransplatomBuffer[i0]);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break; ;
			}
			//unpack member nFoundCount (class CShortTdrMetaEntry), normal path
			iRet = srcBuf.readInt16(ref nFoundCount);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			if (0 > nFoundCount)
			{
				iRet = ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			if (1000 < nFoundCount)
			{
				iRet = ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			// Entries at index nFoundCount and above, and szTransplatomBuffer bytes past
			// chTransplatomLength, keep their earlier values.
			for(int i0=0; i0<nFoundCount; ++i0)
			{
				//unpack member astBestRankInfos (class CStructTdrMetaEntry), normal path
				iRet = this.astBestRankInfos[i0].unpack(ref srcBuf, cutVer);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}

			break;
		}
		while(true);

		return iRet;
	}

    public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (int)size);

        ErrorType iRet = load(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();
        return iRet ;
	}

    /// <summary>
    /// A fixed-layout read: no count is range-checked, and every array slot is read. With the
    /// entry's 538-byte load, one response takes 2+2+1+32+2+1000×538 = 538039 bytes.
    /// </summary>
    public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();
		
		ErrorType iRet = ErrorType.TDR_NO_ERROR;

		do
		{
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				iRet = ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				break;
			}

			//unpack member nRankID (class CShortTdrMetaEntry), normal path
			iRet = srcBuf.readInt16(ref nRankID);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member nGameID (class CShortTdrMetaEntry), normal path
			iRet = srcBuf.readInt16(ref nGameID);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member chTransplatomLength (class CCharTdrMetaEntry), normal path
			iRet = srcBuf.readInt8(ref chTransplatomLength);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//buffer entry
			for(int i0=0; i0<32; ++i0)
			{
				//unpack member szTransplatomBuffer (class CCharTdrMetaEntry), normal path
				iRet = srcBuf.readInt8(ref szTransplatomBuffer[i0]);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//unpack member nFoundCount (class CShortTdrMetaEntry), normal path
			iRet = srcBuf.readInt16(ref nFoundCount);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			//buffer entry
			for(int i0=0; i0<1000; ++i0)
			{
				//unpack member astBestRankInfos (class CStructTdrMetaEntry), normal path
				iRet = this.astBestRankInfos[i0].load(ref srcBuf, cutVer);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}

			break;
		}
		while(true);

		return iRet;
	}

    public ErrorType visualize(ref string buffer, int indent, char separator) {
        TdrVisualBuf destBuf = new TdrVisualBuf();

        ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    /// <summary>
    /// Prints the scalars, then the szTransplatomBuffer array, then each entry in use under an
    /// indexed label. It applies the same count checks as pack.
    /// </summary>
    public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		ErrorType iRet = ErrorType.TDR_NO_ERROR;

		do
		{
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankID]", "{0:d}", nRankID);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			// The signed byte fields are printed as two-digit hex with a 0x prefix; the other
			// fields are printed in decimal.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", chTransplatomLength);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			if (0 > chTransplatomLength)
			{
				iRet = ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			if (32 < chTransplatomLength)
			{
				iRet = ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", chTransplatomLength);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			for(int i0=0; i0<chTransplatomLength; ++i0)
			{
				iRet = destBuf.sprintf("0x{0:x2}", szTransplatomBuffer[i0]);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFoundCount]", "{0:d}", nFoundCount);
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break;
			}
			if (0 > nFoundCount)
			{
				iRet = ErrorType.TDR_ERR_MINUS_REFER_VALUE;
				break;
			}
			if (1000 < nFoundCount)
			{
				iRet = ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				break;
			}
			for(int i0=0; i0<nFoundCount; ++i0)
			{
				// Null slots are skipped rather than printed. The constructor fills every slot, so
				// only a slot set to null later is skipped here.
				if (this.astBestRankInfos[i0] == null)
				{
					continue;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBestRankInfos]", i0, true);
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
				// A negative indent is passed to entries unchanged. A zero or positive indent is
				// increased by one, so each entry is printed one level deeper than the response.
				if (0 > indent)
				{
					iRet = this.astBestRankInfos[i0].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = this.astBestRankInfos[i0].visualize(ref destBuf, indent + 1, separator);
				}
				if (iRet != ErrorType.TDR_NO_ERROR)
				{
					break;
				}
			}
			if (iRet != ErrorType.TDR_NO_ERROR)
			{
				break ;
			}

			break;
		}
		while(true);

		return iRet;
	}

    public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {

        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (int)size);

        ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

        return iRet;
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, matching the entry class, and leaves sizeInfo
    /// unchanged.
    /// </summary>
    public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
        return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

};
}
