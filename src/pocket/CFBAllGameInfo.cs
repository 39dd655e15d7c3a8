/*
 * Three message types that turn their fields into bytes and back through the tsf4g TDR buffer
 * classes. One holds five scalar counters and up to three nested CFBSubGameInfo entries; the other
 * two are a request and response with fixed fields. For each type, pack writes the fields in
 * declaration order and unpack reads them back in that order. load reads the same sequence after
 * calling disableEndian on the reader, visualize prints the named fields as text, and getSizeInfo
 * reports that no size info is set. The byte-array overloads check the array, wrap it in a
 * TdrReadBuf or TdrWriteBuf and delegate to the buffer overloads, and the request and response add
 * Encode/Decode to put a four-byte header in front of the packed bytes. These methods return a
 * TdrError.ErrorType and stop at the first step that does not return TDR_NO_ERROR.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using tsf4g_tdr_csharp;

namespace Pocket
{
/// <summary>
/// Record of scalar counters plus a fixed array of three CFBSubGameInfo slots, of which iCount are
/// in use; for nested data each method calls the matching method on each entry.
/// </summary>
public class CFBAllGameInfo : tsf4g_csharp_interface
{
    /// <summary>
    /// BASEVERSION and CURRVERSION bound the cutVer argument: pack, unpack and load first clamp a
    /// cutVer of 0 or above CURRVERSION down to CURRVERSION, then reject anything below
    /// BASEVERSION.
    /// </summary>
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;

    public Int64 llLastUpdateTime;
    public Int64 llWeekCoin;
    public Int32 iWeekWinRound;
    public Int64 llDailyCoin;
    /// <summary>
    /// Number of leading astGameInfo slots that pack, unpack and visualize handle; those methods
    /// return an error for values below 0 or above 3.
    /// </summary>
    public Int32 iCount;
    /// <summary>
    /// Always three slots; the literal 3 in the count checks and loops must match this length.
    /// </summary>
    public CFBSubGameInfo[] astGameInfo;

    /// <summary>
    /// Allocates all three sub-entries so later methods can index them directly, but leaves the
    /// scalars at C# defaults (all zero); call construct to apply the declared defaults such as
    /// llLastUpdateTime = -1.
    /// </summary>
    public CFBAllGameInfo()
    {
        astGameInfo = new CFBSubGameInfo[3];
        for (int i = 0; i < 3; ++i)
        {
            astGameInfo[i] = new CFBSubGameInfo();
        }
    } // end constructor

    /// <summary>
    /// Resets the scalars, then constructs each sub-entry in index order; the first failing entry's
    /// error is returned and later entries are left as they were.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

        llLastUpdateTime = -1;
        llWeekCoin = (Int64)(0);
        iWeekWinRound = 0;
        llDailyCoin = (Int64)(0);
        iCount = 0;

        for (int i = 0; i < 3; i++)
        {
            nRet = astGameInfo[i].construct();
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }
        };

        return nRet;
    } // end construct

    /// <summary>
    /// Wrapper for callers holding a raw array. size is the writable limit and may not exceed the
    /// array length, and buffer and usedSize are assigned only on success, so after a failure
    /// usedSize keeps the caller's value.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        // A null or empty array, or a size larger than the array, is refused before any byte is
        // written.
        if (buffer==null || buffer.GetLength(0)==0 ||size>buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType nRet = pack(ref destBuf, cutVer);
        if (nRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            // Hands the writer's begin pointer and used byte count back through the ref
            // parameters.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return nRet;
    }

    /// <summary>
    /// Writes the five scalars in declaration order, then the first iCount entries. unpack and load
    /// read in exactly this order, so a change of field order must be made in all three.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

        // Example: cutVer 0 or 5 becomes 1, and cutVer 1 stays 1.
        if (cutVer ==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // A failed write returns at once; bytes already written stay in destBuf.
        nRet = destBuf.writeInt64(llLastUpdateTime);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = destBuf.writeInt64(llWeekCoin);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = destBuf.writeInt32(iWeekWinRound);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = destBuf.writeInt64(llDailyCoin);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        // iCount is written before it is range checked, so an out-of-range count returns an error
        // after the scalars are already in destBuf.
        nRet = destBuf.writeInt32(iCount);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        if (0>iCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (3<iCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // Only the first iCount entries are encoded: for iCount 2, entries 0 and 1 are packed and
        // entry 2 is skipped, so the packed length depends on iCount.
        for (int i=0; i<iCount; ++ i)
        {
            nRet = astGameInfo[i].pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }
        }

        return nRet;
    }

    /// <summary>
    /// Same validation as the pack wrapper, but reads through a TdrReadBuf.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer==null || buffer.GetLength(0)==0 ||size>buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType nRet = unpack(ref srcBuf, cutVer);
        // usedSize is set whether or not unpacking succeeded and reports how far the reader got.
        usedSize = srcBuf.getUsedSize();

        return nRet;
    }

    /// <summary>
    /// Mirror of pack: reads the scalars in the same order, then iCount entries into the existing
    /// slots. Slots at index iCount and above keep whatever they held before.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer ==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        nRet = srcBuf.readInt64(ref llLastUpdateTime);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = srcBuf.readInt64(ref llWeekCoin);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = srcBuf.readInt32(ref iWeekWinRound);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = srcBuf.readInt64(ref llDailyCoin);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        // The count comes from the input, so it is checked below before it is used as a loop
        // bound.
        nRet = srcBuf.readInt32(ref iCount);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        // Range checks keep a negative or too-large count from indexing astGameInfo, but by this
        // point every scalar, including the bad iCount, has already been overwritten.
        if (0>iCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (3<iCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // For iCount 0 no entries are read and the method succeeds after the scalars.
        for (int i=0; i<iCount; ++ i)
        {
            nRet = astGameInfo[i].unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }
        }


        return nRet;
    }

    /// <summary>
    /// Same checks and usedSize handling as the unpack wrapper, but delegates to load.
    /// </summary>
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer==null || buffer.GetLength(0)==0 ||size>buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType nRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return nRet;
    }

    /// <summary>
    /// Reads the same scalar sequence as unpack, but applies no range check to iCount and always
    /// loads all three entries, so this input holds a fixed number of entries.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        // disableEndian is called on the caller's reader before anything is read; this is the only
        // difference between how load and unpack set up the reader.
        srcBuf.disableEndian();

        TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer ==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        nRet = srcBuf.readInt64(ref llLastUpdateTime);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = srcBuf.readInt64(ref llWeekCoin);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = srcBuf.readInt32(ref iWeekWinRound);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = srcBuf.readInt64(ref llDailyCoin);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        // iCount is stored but neither checked nor used as a bound here.
        nRet = srcBuf.readInt32(ref iCount);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        // The bound is the slot count 3, not iCount: with iCount 1, entries 1 and 2 are still
        // loaded.
        for (int i=0; i<3; ++ i)
        {
            nRet = astGameInfo[i].load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }
        }


        return nRet;
    }

    /// <summary>
    /// Builds the text in a fresh TdrVisualBuf and copies it out even when an error is returned, so
    /// partial output still reaches the caller.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType nRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return nRet;
    }

    /// <summary>
    /// Prints each scalar under its bracketed name with decimal formatting, then a labelled header
    /// and nested fields for each of the first iCount entries.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

        nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llLastUpdateTime]", "{0:d}", llLastUpdateTime);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llWeekCoin]", "{0:d}", llWeekCoin);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeekWinRound]", "{0:d}", iWeekWinRound);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llDailyCoin]", "{0:d}", llDailyCoin);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", iCount);
        if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
        {
            return nRet;
        }

        // Same count limits as pack; an out-of-range count fails after the scalars have already
        // been printed.
        if (0>iCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (3<iCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // Loops over iCount, not the slot count, so unused slots are not shown.
        for (int i=0; i<iCount; ++ i)
        {
            // Null slots are skipped without output; the constructor fills every slot, so this
            // matters only if a caller has put null in one.
            if (null == astGameInfo[i])
            {
                continue;
            }
            // Writes an index header for entry i before its nested fields.
            nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astGameInfo]", i, true);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            // A negative indent is passed to nested entries unchanged; otherwise nesting adds one
            // level, so indent 2 prints entry fields at indent 3.
            if (0>indent)
            {
                nRet = astGameInfo[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                nRet = astGameInfo[i].visualize(ref destBuf, indent+1, separator);
            }

            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }
        }

        return nRet;
    }


    /// <summary>
    /// buffer must be non-null; an empty array or a size past its end gives
    /// TDR_ERR_INVALID_BUFFER_PARAMETER, and any other input still ends with the result of the
    /// overload below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType nRet = getSizeInfo(srcBuf, ref sizeInfo);

        return nRet;
    }

    /// <summary>
    /// Reads nothing from srcBuf, leaves sizeInfo unchanged and returns
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }


}

    /// <summary>
    /// Request message with two fixed fields; besides the TDR methods it provides Encode/Decode for
    /// a length-prefixed frame.
    /// </summary>
    public class CReqTXQueryUserRoomInfoMsgPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public UInt32 dwUin;
        public Int16 nPlatID;

        /// <summary>
        /// Unlike CFBAllGameInfo, the constructor runs construct, so a new instance already holds
        /// dwUin 1 and nPlatID 0.
        /// </summary>
        public CReqTXQueryUserRoomInfoMsgPara()
        {
            construct();
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            dwUin = (UInt32)(1);
            nPlatID = (Int16)(0);

            return nRet;
        } // end construct

        /// <summary>
        /// Packs with cutVer 0, which pack treats as the current version, into a 32764-byte scratch
        /// array, then writes a four-byte header and the payload into buffer by index. buffer must
        /// already hold at least usedSize bytes. On failure usedSize becomes 0 and buffer is not
        /// touched.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int nUse = 0;
            byte[] tmp = new byte[32764];
            TdrError.ErrorType nRet = pack(ref tmp,32764,ref nUse,0);

            if(nRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // The length field counts the four header bytes too: if pack used 6 bytes,
                // usedSize is 10 and the first two bytes become 0x00 0x0A.
                usedSize = (int)(nUse + 4);
                Int16 tmpLen=(Int16)usedSize;
                // HostToNetworkOrder gives big-endian, and BitConverter returns bytes in memory
                // order, so len[0] is the high byte on any host.
                tmpLen = System.Net.IPAddress.HostToNetworkOrder(tmpLen);
                byte[] len = BitConverter.GetBytes(tmpLen);
                buffer[0] = len[0];
                buffer[1] = len[1];
                // The second header field is CURRVERSION, written big-endian the same way; with
                // the current value it is 0x00 0x01.
                Int16 tmpcmd=System.Net.IPAddress.HostToNetworkOrder((Int16)(CURRVERSION));
                byte[] cmd = BitConverter.GetBytes(tmpcmd);
                buffer[2] = cmd[0];
                buffer[3] = cmd[1];
                // Places the payload right after the header: tmp[0] lands in buffer[4].
                for(int i = 4;i < usedSize;i++)
                {
                    buffer[i] = tmp[i-4];
                }
            }
            else
            {
                usedSize=0;
            }
            return nRet;
        }

        /// <summary>
        /// size is the whole frame length including the header. The four header bytes are skipped
        /// without being read or checked, and the rest is unpacked with cutVer 0; for a 10-byte
        /// frame, bytes 4 to 9 are unpacked as a 6-byte buffer.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // tmp has the full frame size, so its last four bytes stay zero, outside the size-4
            // bytes handed to unpack.
            byte[] tmp = new byte[size];
            for(int i = 4;i < size;i++)
            {
                tmp[i-4] = buffer[i];
            }
            int usedSize=0;
            TdrError.ErrorType nRet = unpack(ref tmp,size-4,ref usedSize,0);
            return nRet;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer==null || buffer.GetLength(0)==0 ||size>buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType nRet = pack(ref destBuf, cutVer);
            if (nRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return nRet;
        }

        /// <summary>
        /// Writes dwUin then nPlatID; unpack, load and the peer's Decode depend on this order.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer ==0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            nRet = destBuf.writeUInt32(dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = destBuf.writeInt16(nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            return nRet;
        }

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer==null || buffer.GetLength(0)==0 ||size>buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType nRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return nRet;
        }

        /// <summary>
        /// Reads the two fields in pack's order; if nPlatID fails, dwUin already holds the newly
        /// read value.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer ==0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            nRet = srcBuf.readUInt32(ref dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = srcBuf.readInt16(ref nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }


            return nRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer==null || buffer.GetLength(0)==0 ||size>buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType nRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return nRet;
        }

        /// <summary>
        /// Same field sequence as unpack, after disableEndian on the reader.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            srcBuf.disableEndian();

            TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer ==0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            nRet = srcBuf.readUInt32(ref dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = srcBuf.readInt16(ref nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }


            return nRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType nRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return nRet;
        }

        /// <summary>
        /// Prints the two fields with decimal formatting; there are no nested entries, so indent is
        /// used as given.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlatID]", "{0:d}", nPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }


            return nRet;
        }


        /// <summary>
        /// buffer must be non-null; valid input still ends in TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType nRet = getSizeInfo(srcBuf, ref sizeInfo);

            return nRet;
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Response message with four Int32 fields, framed by the same Encode/Decode scheme as the
    /// request.
    /// </summary>
    public class CRspTXQueryUserRoomInfoMsgPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public Int32 iResult;
        public Int32 iRoomID;
        public Int32 iTableID;
        public Int32 iGameType;

        /// <summary>
        /// Runs construct, so a new response starts with its declared defaults rather than all
        /// zeros.
        /// </summary>
        public CRspTXQueryUserRoomInfoMsgPara()
        {
            construct();
        }

        /// <summary>
        /// iResult and iRoomID default to -1, the other two to 0, so a fresh response can be told
        /// apart from one that decoded zeros into those fields.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            iResult = -1;
            iRoomID = -1;
            iTableID = (Int32)(0);
            iGameType = (Int32)(0);

            return nRet;
        } // end construct

        /// <summary>
        /// Same framing as the request's Encode; if each Int32 packs to 4 bytes, the payload is 16
        /// bytes and the length field is 20.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int nUse = 0;
            byte[] tmp = new byte[32764];
            TdrError.ErrorType nRet = pack(ref tmp,32764,ref nUse,0);

            if(nRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                usedSize = (int)(nUse + 4);
                Int16 tmpLen=(Int16)usedSize;
                tmpLen = System.Net.IPAddress.HostToNetworkOrder(tmpLen);
                byte[] len = BitConverter.GetBytes(tmpLen);
                buffer[0] = len[0];
                buffer[1] = len[1];
                Int16 tmpcmd=System.Net.IPAddress.HostToNetworkOrder((Int16)(CURRVERSION));
                byte[] cmd = BitConverter.GetBytes(tmpcmd);
                buffer[2] = cmd[0];
                buffer[3] = cmd[1];
                for(int i = 4;i < usedSize;i++)
                {
                    buffer[i] = tmp[i-4];
                }
            }
            else
            {
                usedSize=0;
            }
            return nRet;
        }

        /// <summary>
        /// The header is skipped unchecked, as in the request's Decode, and size-4 bytes are
        /// unpacked.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            byte[] tmp = new byte[size];
            for(int i = 4;i < size;i++)
            {
                tmp[i-4] = buffer[i];
            }
            int usedSize=0;
            TdrError.ErrorType nRet = unpack(ref tmp,size-4,ref usedSize,0);
            return nRet;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer==null || buffer.GetLength(0)==0 ||size>buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType nRet = pack(ref destBuf, cutVer);
            if (nRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return nRet;
        }

        /// <summary>
        /// Writes iResult, iRoomID, iTableID and iGameType in that order; every reader must follow
        /// the same sequence.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer ==0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            nRet = destBuf.writeInt32(iResult);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = destBuf.writeInt32(iRoomID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = destBuf.writeInt32(iTableID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = destBuf.writeInt32(iGameType);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            return nRet;
        }

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer==null || buffer.GetLength(0)==0 ||size>buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType nRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return nRet;
        }

        /// <summary>
        /// Reads the four fields in pack's order; on a failed read, earlier fields already hold new
        /// values and later ones keep their old ones.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer ==0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            nRet = srcBuf.readInt32(ref iResult);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = srcBuf.readInt32(ref iRoomID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = srcBuf.readInt32(ref iTableID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = srcBuf.readInt32(ref iGameType);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }


            return nRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer==null || buffer.GetLength(0)==0 ||size>buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType nRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return nRet;
        }

        /// <summary>
        /// Same four-field sequence as unpack, after disableEndian on the reader.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            srcBuf.disableEndian();

            TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer ==0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            nRet = srcBuf.readInt32(ref iResult);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = srcBuf.readInt32(ref iRoomID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = srcBuf.readInt32(ref iTableID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = srcBuf.readInt32(ref iGameType);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }


            return nRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType nRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return nRet;
        }

        /// <summary>
        /// Prints the four fields with decimal formatting, stopping at the first print error.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoomID]", "{0:d}", iRoomID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTableID]", "{0:d}", iTableID);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }

            nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGameType]", "{0:d}", iGameType);
            if (TdrError.ErrorType.TDR_NO_ERROR!=nRet)
            {
                return nRet;
            }


            return nRet;
        }


        public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType nRet = getSizeInfo(srcBuf, ref sizeInfo);

            return nRet;
        }

        /// <summary>
        /// No size info is defined for this type either; the result is always
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
