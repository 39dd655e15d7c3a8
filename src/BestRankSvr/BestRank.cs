/*
 * Defines two wire records, a single best-rank entry and a query response that carries a short
 * signed-byte buffer plus up to 1000 such entries, and converts them to and from bytes and text
 * with the tsf4g TDR buffer types. Each record has three binary paths over the same field order:
 * pack writes arrays trimmed to their count fields, unpack reads them back the same way, and load
 * reads the full fixed array capacities after calling disableEndian on the read buffer. The
 * response's pack, unpack, load and visualize hand each entry to the matching TBestRankInfo method
 * on the same buffer, so one position runs through the whole message. Encode and Decode put the
 * response behind a 4-byte header of total length and version. Each step returns a TdrError code
 * and stops at the first failure.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace BestRankSvr
{
/// <summary>
/// One rank entry; every field is public and is read or written in place by the pack, unpack and
/// load methods below, always in declaration order.
/// </summary>
public class TBestRankInfo : tsf4g_csharp_interface
{
    public uint dwUin;
    public int iBestScore;
    public int iRank;
    public short nExtLen;
    /// <summary>
    /// Fixed capacity of 512; pack, unpack and visualize touch only the first nExtLen bytes, while
    /// load fills all 512.
    /// </summary>
    public byte[] szExtInfo = new byte[512];
    // the array's num is : nExtLen
    public long llUpdateTime;
    /// <summary>
    /// Both version constants are 1, so every cutVer clamp below ends with cutVer equal to 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
 
    /// <summary>
    /// Resets the scalar fields and sets iRank to -1; szExtInfo keeps its bytes, but with nExtLen
    /// at 0 pack writes none of them.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        this.dwUin = (uint)0;
        this.iBestScore = 0;
        this.iRank = (int)-1;
        this.nExtLen = 0;
        this.llUpdateTime = (long)0;
        return iRet;
    }



    /// <summary>
    /// Packs into a caller array of at least size bytes; buffer and usedSize change only on
    /// success, so on an error usedSize keeps whatever the caller passed in.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        // The write buffer is limited to size bytes, so a record larger than that makes one of the
        // write calls below return an error.
        TdrWriteBuf trb = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack(ref trb, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            // buffer is reassigned from the write buffer's start, and usedSize reports bytes
            // written; e.g. nExtLen 10 gives 4+4+4+2+10+8 = 32 bytes.
            buffer = trb.getBeginPtr();
            usedSize = trb.getUsedSize();
        }

        return iRet;
    }

    /// <summary>
    /// Writes dwUin, iBestScore, iRank, nExtLen, nExtLen bytes of szExtInfo, then llUpdateTime; the
    /// packed size is 22 + nExtLen bytes, from 22 up to 534.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0 or one above CURRVERSION is taken as CURRVERSION.
        if ((0 == cutVer) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }
        
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            
        }
        
        iRet = destBuf.writeUInt32(dwUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        iRet = destBuf.writeInt32(iBestScore);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        iRet = destBuf.writeInt32(iRank);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        // The length is written before it is range-checked, so when the checks below fail the
        // buffer already holds every field up to and including nExtLen.
        iRet = destBuf.writeInt16(nExtLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // nExtLen must lie in 0..512, the capacity of szExtInfo; outside it the matching error is
        // returned and no array bytes are written.
        if (0 > nExtLen)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (512 < nExtLen)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // Only the first nExtLen bytes go out, so the record length follows the count rather than
        // the array capacity.
        for (int i = 0; i < nExtLen; ++i)
        {
        iRet = destBuf.writeUInt8(szExtInfo[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        }
        
        iRet = destBuf.writeInt64(llUpdateTime);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        return iRet;
    }


    /// <summary>
    /// Unlike pack, usedSize is set even when unpacking fails, so on an error it gives the bytes
    /// consumed before the failing read.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf trb = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = unpack(ref trb, cutVer);
        // Reports how far the read buffer got, which is the packed length of the record on
        // success.
        usedSize = trb.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Reads fields in exactly the order pack writes them; the fields read before a failure keep
    /// their new values and the rest keep their old ones.
    /// </summary>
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

        iRet = srcBuf.readUInt32(ref dwUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iBestScore);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iRank);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // The length is stored into nExtLen before it is checked, so a rejected value stays in the
        // field after the error return.
        iRet = srcBuf.readInt16(ref nExtLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        if (0 > nExtLen)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (512 < nExtLen)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // Reads exactly nExtLen bytes into the front of szExtInfo; bytes past that index keep
        // their earlier contents.
        for (int i = 0; i < nExtLen; ++i)
        {
        iRet = srcBuf.readUInt8(ref szExtInfo[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        }

        iRet = srcBuf.readInt64(ref llUpdateTime);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Same buffer checks and usedSize reporting as unpack, but routes through the fixed-size load
    /// layout.
    /// </summary>
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Fixed-layout read: nExtLen is read but not checked or used as a bound, and all 512 array
    /// slots are read, so each record takes 4+4+4+2+512+8 = 534 bytes whatever nExtLen holds.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Called before any read, so every field of this record, and of any record sharing the
        // buffer afterwards, is read with endian handling disabled on this buffer.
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

        iRet = srcBuf.readUInt32(ref dwUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iBestScore);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iRank);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // No 0..512 check follows here, because the loop below does not depend on nExtLen.
        iRet = srcBuf.readInt16(ref nExtLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        // Always reads the full capacity; with nExtLen 10 the remaining 502 bytes are still
        // consumed from the buffer and stored.
        for (int i = 0; i < 512; ++i)
        {
        iRet = srcBuf.readUInt8(ref szExtInfo[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        }

        iRet = srcBuf.readInt64(ref llUpdateTime);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Renders into a fresh TdrVisualBuf and copies its text to buffer even when an error stops
    /// rendering part way, so the string may be partial.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    /// <summary>
    /// Prints each field with its bracketed name in field order; szExtInfo is printed as nExtLen
    /// decimal byte values followed by one separator.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", this.dwUin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBestScore]", "{0:d}", this.iBestScore);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRank]", "{0:d}", this.iRank);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nExtLen]", "{0:d}", this.nExtLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // The same 0..512 rule as pack applies, and breaking it stops the output after the nExtLen
        // line.
        if (0 > nExtLen)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (512 < nExtLen)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // The array header goes out with the element count before the elements themselves, e.g.
        // nExtLen 3 gives a header for 3 followed by three decimal values.
        iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szExtInfo]", nExtLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        for (int i=0; i<nExtLen; ++i)
        {
        iRet = destBuf.sprintf("{0:d}", (byte)this.szExtInfo[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        }
        
        // Ends the array's value run with the separator character, since the per-element sprintf
        // calls add none.
        iRet = destBuf.sprintf("{0}", (char)separator);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llUpdateTime]", "{0:d}", this.llUpdateTime);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        return iRet;
    }

        /// <summary>
        /// Checks only the length and size of buffer before wrapping it, then defers to the
        /// overload below, whose result it returns unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
        return iRet;
    }


    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo, so callers get no
    /// size from this record.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }



};
/// <summary>
/// Query response holding a rank ID, a game ID, a short signed-byte buffer with its length, and up
/// to 1000 rank entries with their count; it adds framed Encode and Decode on top of pack and
/// unpack.
/// </summary>
public class CRspQueryBestRank : tsf4g_csharp_interface, frame_encode_decode_interface
{
    public short nRankID;
    public short nGameID;
    public sbyte chTransplatomLength;
    /// <summary>
    /// Capacity 32; only chTransplatomLength entries travel in pack and unpack, while load reads
    /// all 32.
    /// </summary>
    public sbyte[] szTransplatomBuffer = new sbyte[32];
    // the array's num is : chTransplatomLength
    public short nFoundCount;
    /// <summary>
    /// Capacity 1000, all preallocated by the constructor; nFoundCount says how many are live for
    /// pack, unpack and visualize.
    /// </summary>
    public TBestRankInfo[] astBestRankInfos;
    // the array's num is : nFoundCount
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
 
    /// <summary>
    /// Fills all 1000 slots with entry objects before construct runs, because construct and the
    /// unpack and load loops call methods on each slot in place and need no allocation.
    /// </summary>
    public CRspQueryBestRank()
    {
        astBestRankInfos = new TBestRankInfo[1000];
        for (int i = 0; i < 1000; ++i)
        {
            astBestRankInfos[i] = new TBestRankInfo();
        }

        this.construct();
    }

    /// <summary>
    /// Resets the counts and IDs and runs construct on all 1000 entries, returning the first entry
    /// error; array contents of szTransplatomBuffer are left as they are.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        this.nRankID = (short)0;
        this.nGameID = (short)0;
        this.chTransplatomLength = 0;
        this.nFoundCount = (short)0;
        for (int i = 0; i < 1000; ++i)
        {
            iRet = astBestRankInfos[i].construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        return iRet;
    }


    /// <summary>
    /// Frames the response: 2 bytes of total length, 2 bytes of CURRVERSION, then the packed body;
    /// the caller's buffer must already hold at least usedSize bytes, since nothing here checks or
    /// grows it.
    /// </summary>
    public TdrError.ErrorType Encode(ref byte[] buffer , ref int usedSize)
    {
        int realUsedSize = 0;
        // Packs into a 32764-byte scratch array first, so the body size is known before the header
        // is written.
        byte[] destBuf = new byte[32764];
        TdrError.ErrorType iRet = pack(ref destBuf, 32764, 
                                     ref realUsedSize, 0);
        if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            // The total counts the 4 header bytes; e.g. a 54-byte body gives usedSize 58.
            usedSize = realUsedSize + 4;
            
            Int16 nTempUsedSize = (Int16)usedSize;
            // HostToNetworkOrder followed by GetBytes puts the high byte first on any host, so 58
            // becomes bytes 0x00, 0x3A and version 1 becomes 0x00, 0x01.
            nTempUsedSize = System.Net.IPAddress.HostToNetworkOrder(nTempUsedSize);
            Byte [] tempBuf = BitConverter.GetBytes(nTempUsedSize);
            buffer[0] = tempBuf[0];
            buffer[1] = tempBuf[1];
            Int16 nVersion = System.Net.IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
            Byte [] tempBuf2 = BitConverter.GetBytes(nVersion);
            buffer[2] = tempBuf2[0];
            buffer[3] = tempBuf2[1];
            // Copies the body behind the header, shifting each scratch byte up by 4 positions.
            for (int i = 4; i<usedSize; i++)
            {
                buffer[i] = destBuf[i - 4];
            }
        }
        else
        {
            usedSize = 0;
        }

        return iRet;
    }

    /// <summary>
    /// Skips the first 4 bytes without reading the length or version they hold, and unpacks the
    /// remaining size - 4 bytes; the consumed count is dropped, so only the error code comes back.
    /// </summary>
    public TdrError.ErrorType Decode(ref byte[] buffer, int size)
    {
        byte[] realBuf = new byte[size];
        // Copies bytes 4..size-1 to the front of realBuf; realBuf has size slots, but only the
        // first size - 4 are passed on to unpack.
        for (int i = 4; i < size; i++)
        {
            realBuf[i - 4] = buffer[i];
        }

        int realUsedSize = 0;
        // cutVer 0 means unpack uses CURRVERSION.
        TdrError.ErrorType iRet = unpack(ref realBuf, size - 4, ref realUsedSize, 0);

        return iRet;
    }

    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf trb = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack(ref trb, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            buffer = trb.getBeginPtr();
            usedSize = trb.getUsedSize();
        }

        return iRet;
    }

    /// <summary>
    /// Writes nRankID, nGameID, chTransplatomLength and that many bytes, nFoundCount, then each of
    /// the first nFoundCount entries through their own pack on the same write buffer; e.g. length 3
    /// and two entries with nExtLen 0 give 2+2+1+3+2+2*22 = 54 bytes.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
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
        
        iRet = destBuf.writeInt16(nRankID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        iRet = destBuf.writeInt16(nGameID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        // The length byte is written before the 0..32 check, as with the counts in TBestRankInfo.
        iRet = destBuf.writeInt8(chTransplatomLength);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        if (0 > chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (32 < chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        for (int i = 0; i < chTransplatomLength; ++i)
        {
        iRet = destBuf.writeInt8(szTransplatomBuffer[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        }
        
        // nFoundCount is likewise written before it is checked against 0..1000, the capacity of
        // astBestRankInfos.
        iRet = destBuf.writeInt16(nFoundCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        if (0 > nFoundCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (1000 < nFoundCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // Each entry packs straight into destBuf at the current position, and the cutVer already
        // clamped here is passed on to it.
        for (int i = 0; i < nFoundCount; ++i)
        {
        iRet = astBestRankInfos[i].pack(ref destBuf, cutVer);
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

        TdrReadBuf trb = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = unpack(ref trb, cutVer);
        usedSize = trb.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Mirror of pack: the counts are stored into their fields, then checked against 0..32 and
    /// 0..1000 before their arrays are read.
    /// </summary>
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

        iRet = srcBuf.readInt16(ref nRankID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nGameID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt8(ref chTransplatomLength);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        if (0 > chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (32 < chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        for (int i = 0; i < chTransplatomLength; ++i)
        {
        iRet = srcBuf.readInt8(ref szTransplatomBuffer[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        }

        iRet = srcBuf.readInt16(ref nFoundCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        if (0 > nFoundCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (1000 < nFoundCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // Entries are unpacked in place into the preallocated slots; entries past nFoundCount keep
        // their earlier contents.
        for (int i = 0; i < nFoundCount; ++i)
        {
        iRet = astBestRankInfos[i].unpack(ref srcBuf, cutVer);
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

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Fixed-layout read of the whole response: 2+2+1+32+2 header bytes, then all 1000 entries at
    /// 534 bytes each through their load, 534039 bytes in all, with neither count checked.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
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

        iRet = srcBuf.readInt16(ref nRankID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nGameID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt8(ref chTransplatomLength);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        // Reads all 32 slots whatever chTransplatomLength says.
        for (int i = 0; i < 32; ++i)
        {
        iRet = srcBuf.readInt8(ref szTransplatomBuffer[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        }

        iRet = srcBuf.readInt16(ref nFoundCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        // Each entry's load calls disableEndian again on this same buffer before reading its own
        // fields.
        for (int i = 0; i < 1000; ++i)
        {
        iRet = astBestRankInfos[i].load(ref srcBuf, cutVer);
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

    /// <summary>
    /// Prints the scalars, the signed-byte buffer in two-digit hex, then each live entry under an
    /// indexed [astBestRankInfos] header with its own fields nested below.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankID]", "{0:d}", this.nRankID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", this.nGameID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        // The length is printed in hex like the buffer bytes; e.g. a length of 10 shows as 0x0a.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", this.chTransplatomLength);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        if (0 > chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (32 < chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", chTransplatomLength);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        for (int i=0; i<chTransplatomLength; ++i)
        {
        iRet = destBuf.sprintf("0x{0:x2}", (sbyte)this.szTransplatomBuffer[i]);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        }
        
        iRet = destBuf.sprintf("{0}", (char)separator);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFoundCount]", "{0:d}", this.nFoundCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        if (0 > nFoundCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (1000 < nFoundCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // Null slots are skipped without output; the constructor fills every slot, so a null only
        // appears if a caller replaces one.
        for (int i=0; i<nFoundCount; ++i)
        {
            if (null == astBestRankInfos[i])
            {
                continue; 
            }
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBestRankInfos]", i, true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

            // A negative indent is passed through unchanged to the entries, while a non-negative
            // one grows by one level so the entry fields print beneath their header.
            if (0 > indent)
            {
                iRet = astBestRankInfos[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = astBestRankInfos[i].visualize(ref destBuf, indent + 1, separator);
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

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
        return iRet;
    }


    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, the same as for
    /// TBestRankInfo.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }



};
}
