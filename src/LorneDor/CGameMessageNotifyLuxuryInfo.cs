/*
 * Holds an unsigned 32-bit dwEnterTime, a count bUrlCount and a fixed array of 8 GameMessageUrl
 * entries, and converts them to and from a byte stream. pack and unpack handle dwEnterTime, then
 * the count byte, then exactly bUrlCount entries, each delegated to the entry's own pack or unpack
 * with the same buffer and cutVer, so the stream length depends on the count. load reads the two
 * scalars with endian conversion off and then all 8 entries whatever the count. visualize prints
 * the scalars, then each counted entry one level deeper.
 */
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace LorneDor
{
    public class CGameMessageNotifyLuxuryInfo : tsf4g_csharp_interface
    {
        public uint dwEnterTime;
        public byte bUrlCount;	// n=0..8
        /// <summary>
        /// The constructor fills all 8 slots; pack, unpack and visualize touch only the first
        /// bUrlCount of them.
        /// </summary>
        public GameMessageUrl[] astUrlList;	/*奢华表情包URL列表*/

        public CGameMessageNotifyLuxuryInfo()
        {
            // Allocating every slot up front lets unpack and load call into astUrlList[i]
            // directly; a count read from the stream then only selects how many slots get filled.
            astUrlList = new GameMessageUrl[8];
            for (int i = 0; i < 8; i++)
            {
                astUrlList[i] = new GameMessageUrl();
            }
        }

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Leaves every field untouched, including the 8 preallocated entries, and returns
        /// TDR_NO_ERROR.
        /// </summary>
        public ErrorType construct()
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;
            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array; buffer and usedSize are
        /// updated from the writer only when packing succeeds.
        /// </summary>
        public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            ErrorType iRet = pack(ref destBuf, cutVer);
            if (ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 or above CURRVERSION becomes CURRVERSION, and the resulting value is
            // also what each entry's pack receives.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            //Pack the Host Order Data into Net Stream(Big-Endian)

            iRet = destBuf.writeUInt32(dwEnterTime);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The count is written before it is checked, so a count above 8 returns
            // TDR_ERR_REFER_SURPASS_COUNT with 5 bytes, dwEnterTime plus the count, already in
            // destBuf.
            iRet = destBuf.writeUInt8(bUrlCount);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (8 < bUrlCount)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Example: bUrlCount 3 packs entries 0, 1 and 2 after the 5 header bytes and skips
            // entries 3 to 7; a count of 0 writes only the header.
            for (int i = 0; i < bUrlCount; ++i)
            {
                iRet = astUrlList[i].pack(ref destBuf, cutVer);
                if (ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }
        public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // usedSize is taken from the reader even when unpack fails, so it reflects how far
            // reading went rather than a complete message.
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            //Unpack the Net Stream(Big-Endian) into Host Order Data

            iRet = srcBuf.readUInt32(ref dwEnterTime);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref bUrlCount);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Rejects a count above 8 before indexing, which keeps the loop inside the 8-slot
            // array; bUrlCount keeps the rejected value after the error.
            if (8 < bUrlCount)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Entries past the count are not cleared, so slots beyond bUrlCount may still hold
            // data from an earlier message decoded into this object.
            for (int i = 0; i < bUrlCount; ++i)
            {
                iRet = astUrlList[i].unpack(ref srcBuf, cutVer);
                if (ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }
        public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Turns off the reader's byte-order conversion before the first read, so dwEnterTime
            // and the count are taken as stored; the change is made on the caller's reader.
            srcBuf.disableEndian();
            ErrorType iRet = ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt32(ref dwEnterTime);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref bUrlCount);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Unlike unpack, reads all 8 entries in order whatever bUrlCount holds and without
            // checking it against 8, so the input is expected to contain all 8 entries and the
            // first failing entry's error is returned.
            for (int i = 0; i < 8; ++i)
            {
                iRet = astUrlList[i].load(ref srcBuf, cutVer);
                if (ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }
        public ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType iRet = ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwEnterTime]", "{0:d}", dwEnterTime);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The count is shown in two-digit hex, so 3 prints as 0x03, while dwEnterTime above is
            // shown in decimal.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bUrlCount]", "0x{0:x2}", bUrlCount);
            if (ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (8 < bUrlCount)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < bUrlCount; ++i)
            {
                // A slot that a caller has set to null is skipped, including its index header,
                // instead of being dereferenced.
                if (null == astUrlList[i])
                {
                    continue;
                }
                // Prints an index header for entry i before the entry's own fields.
                iRet =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astUrlList]", i, true);
                if (ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // A negative indent is passed on unchanged, while 0 or more grows by one for
                // nesting: indent 2 prints entries at 3, indent -1 keeps them at -1.
                if (0 > indent)
                {
                    iRet = astUrlList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astUrlList[i].visualize(ref destBuf, indent+1, separator);
                }
                if (ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }
        /// <summary>
        /// Checks only the length before delegating; the overload below always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is never filled.
        /// </summary>
        public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);            
            return iRet;
        }
        public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            /* Unsupport Macro */
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
