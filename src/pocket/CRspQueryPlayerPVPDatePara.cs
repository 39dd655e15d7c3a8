/*
 * Holds a query response: a result code, an entry count, an unsigned id and a fixed array of
 * thirty CPlayerPVPDateUnit entries. It converts this data between TDR buffers, a framed byte
 * message and a text dump. Encode packs the object into a scratch array and puts a four-byte
 * header in front of it. Decode skips those four bytes and unpacks the rest. pack, unpack and
 * visualize handle only the first iCount entries, after checking that iCount lies in 0..30, while
 * load always reads all thirty. Each entry is driven through its own buffer-level method on the
 * same buffer, so entries follow the three header fields directly.
 */
using System;

namespace Pocket
{
    public class CRspQueryPlayerPVPDatePara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public int iResult;
        public int iCount;
        public uint dwUin;
        /// <summary>
        /// Always has thirty slots, all created by the constructor. iCount, not the array length,
        /// tells pack, unpack and visualize how many slots are in use.
        /// </summary>
        public CPlayerPVPDateUnit[] astPVPDateList;
        /// <summary>
        /// The array must be filled before construct runs. construct calls construct on every slot
        /// and would throw a NullReferenceException on an empty one.
        /// </summary>
        public CRspQueryPlayerPVPDatePara()
        {
            astPVPDateList = new CPlayerPVPDateUnit[30];
            for (int i = 0; i < 30; i++)
            {
                astPVPDateList[i] = new CPlayerPVPDateUnit();
            }
            construct();
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // A new object starts with iResult 1, no entries and dwUin 0. If one unit's construct
            // fails, the loop stops and returns that error.
            iResult = 1;
            iCount = 0;
            dwUin = 0;
            for (int i = 0; i < 30; i++)
            {
                ret = astPVPDateList[i].construct();
                if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            return ret;
        }
        /// <summary>
        /// The caller's buffer must already hold at least usedSize bytes, because this method
        /// neither grows nor checks it. The payload is packed into a 32764-byte scratch array with
        /// the newest layout (cutVer 0), so it can be at most that long.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int userSize_ = 0;
            byte[] tempBuffer_ = new byte[32764];

            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref tempBuffer_, 32764, ref userSize_, 0);
            if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                //每次多外补4个byte
                //2个byte长度数据,2个byte协议号
                usedSize = userSize_ + 4;
                // The length field counts the four header bytes too. For example, a 28-byte
                // payload gives usedSize 32, and HostToNetworkOrder followed by GetBytes stores it
                // high byte first as 0x00, 0x20.
                short frame_len_ = (short)usedSize;
                frame_len_ = System.Net.IPAddress.HostToNetworkOrder(frame_len_);
                byte[] temp = BitConverter.GetBytes(frame_len_);
                buffer[0] = temp[0];
                buffer[1] = temp[1];

                // The second header field is CURRVERSION cast to short. With value 1 it is stored
                // high byte first as 0x00, 0x01.
                short cmd_ = (short)CRspQueryPlayerPVPDatePara.CURRVERSION;
                cmd_ = System.Net.IPAddress.HostToNetworkOrder(cmd_);
                byte[] commandByte_ = BitConverter.GetBytes(cmd_);
                buffer[2] = commandByte_[0];
                buffer[3] = commandByte_[1];

                // Copies payload bytes 0 to userSize_-1 into buffer from index 4 onward, directly
                // behind the header.
                for (int i = 4; i < usedSize; i++)
                {
                    buffer[i] = tempBuffer_[i - 4];
                }
            }
            else
            {
                // If pack fails, usedSize is reset to 0 and no byte of buffer is touched.
                usedSize = 0;
            }
            return ret;
        }
        /// <summary>
        /// Skips the four header bytes without reading either field, then unpacks the remaining
        /// size-4 bytes with the newest layout. The copy array is size long, so its last four bytes
        /// stay zero and unused. The usedSize that unpack reports is discarded.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            byte[] newBuffer = new byte[size];
            for (int i = 4; i < size; i++)
            {
                newBuffer[i - 4] = buffer[i];
            }
            int usedSize = 0;
            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref newBuffer, size - 4, ref usedSize, 0);
            return ret;
        }
        /// <summary>
        /// Rejects a null or empty array, or a size beyond its length. On success, buffer and
        /// usedSize are replaced from the write buffer. On failure both are left as passed in.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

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
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0, or one above CURRVERSION, becomes CURRVERSION. The same cutVer is
            // then passed down to every packed entry.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iResult, iCount and dwUin are written before iCount is range-checked. A count
            // outside 0..30 is therefore reported only after those three fields are already in
            // destBuf.
            tRet = destBuf.writeInt32(iResult);
            if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tRet;
            }

            tRet = destBuf.writeInt32(iCount);
            if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tRet;
            }

            tRet = destBuf.writeUInt32(dwUin);
            if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tRet;
            }

            if (0 > iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (30 < iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only entries 0 to iCount-1 are written. For example, an iCount of 3 writes three
            // units and leaves the other twenty-seven off the wire.
            for (int i = 0; i < iCount; i++)
            {
                tRet = astPVPDateList[i].pack(ref destBuf, cutVer);
                if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return tRet;
                }
            }

            return tRet;
        }
        /// <summary>
        /// usedSize is set from the read buffer even when unpack fails, so the caller can see how
        /// far reading got.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();

            return ret;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tRet = srcBuf.readInt32(ref iResult);
            if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tRet;
            }

            tRet = srcBuf.readInt32(ref iCount);
            if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tRet;
            }

            tRet = srcBuf.readUInt32(ref dwUin);
            if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tRet;
            }

            // The count read from the buffer is checked before it drives the loop, so a value such
            // as 31 or -1 stops with an error rather than indexing past the array. Slots beyond
            // iCount keep whatever values they already had.
            if (0 > iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (30 < iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < iCount; i++)
            {
                tRet = astPVPDateList[i].unpack(ref srcBuf, cutVer);
                if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return tRet;
                }
            }

            return tRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();

            return ret;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // Unlike unpack, load turns off the read buffer's endian handling and does not
            // range-check iCount. It reads all thirty units whatever iCount says, so its input
            // must hold every slot.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tRet = srcBuf.readInt32(ref iResult);
            if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tRet;
            }

            tRet = srcBuf.readInt32(ref iCount);
            if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tRet;
            }

            tRet = srcBuf.readUInt32(ref dwUin);
            if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return tRet;
            }

            for (int i = 0; i < 30; i++)
            {
                tRet = astPVPDateList[i].load(ref srcBuf, cutVer);
                if (tRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return tRet;
                }
            }

            return tRet;
        }
        /// <summary>
        /// Returns whatever text was built, even if printing stopped on an error partway through.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();

            return ret;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", iCount);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Uses the same range check as pack, and only the in-use entries are printed.
            if (0 > iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (30 < iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < iCount; i++)
            {
                // A slot that a caller has set to null is skipped rather than printed.
                if (astPVPDateList[i] == null)
                {
                    continue;
                }

                // Passes the list name and index i to printVariable before the entry's own fields
                // are printed.
                ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPVPDateList]", i, true);
                if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }

                // A negative indent is passed to entries unchanged. Otherwise entries are printed
                // one level deeper, so indent 2 becomes 3.
                if (0 > indent)
                {
                    ret = astPVPDateList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret = astPVPDateList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }

            return ret;
        }
        /// <summary>
        /// Checks the array's length but not whether it is null. It then forwards to the overload
        /// below, which never sets sizeInfo.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);
            return ret;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // No size field is defined for this type, so this always returns the not-set error and
            // leaves sizeInfo unchanged.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
