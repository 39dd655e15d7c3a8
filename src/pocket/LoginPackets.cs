/*
 * Two wire messages, a register request and its response, each lay out their fields in a fixed
 * order and convert them to and from bytes through the TDR read and write buffers. Encode packs
 * the fields into a scratch array, then puts a four-byte header in front: the big-endian total
 * length, then the big-endian CURRVERSION. After the header it copies the payload, and Decode
 * skips those four bytes and unpacks the rest. pack, unpack and load walk the fields in the same
 * sequence and hand the shared buffer to each nested structure, so offsets carry on across them.
 * visualize renders that same sequence as labelled text, and every method stops at the first
 * non-zero error code.
 */
namespace Pocket
{
    using System;
    using System.Text;
    using tsf4g_tdr_csharp;
    /// <summary>
    /// Request message whose wire layout is the order pack writes: a 64-bit ullUin, a 32-bit
    /// iResponseVersion, the two nested structures, then the 32-bit iAccountType, iClientType and
    /// iClientProtoVer.
    /// </summary>
    public class CReqPlayerRegisterPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public ulong ullUin;
        public int iResponseVersion;
        public CClientSystemInfo stCClientSystemInfo;
        public ClientPayInfo stPayInfo;
        public int iAccountType;
        public int iClientType;
        public int iClientProtoVer;
        /// <summary>
        /// Both nested objects are allocated before construct runs, because construct calls
        /// construct on each of them.
        /// </summary>
        public CReqPlayerRegisterPara()
        {
            this.stCClientSystemInfo = new CClientSystemInfo();
            this.stPayInfo = new ClientPayInfo();
            construct();
        }
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load, and
        /// CURRVERSION is also the value written into bytes 2 and 3 of the Encode header.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Sets defaults in field order. If a nested construct fails, its code is returned at once,
        /// so the fields after it keep whatever they held before.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;
            this.ullUin = 1;
            this.iResponseVersion = 1;
            terr = this.stCClientSystemInfo.construct();
            if ((int)terr != 0)
            {
                return terr;
            }
            terr = this.stPayInfo.construct();
            if ((int)terr != 0)
            {
                return terr;
            }
            this.iAccountType = 0;
            this.iClientType = 0;
            this.iClientProtoVer = 16;
            return terr;
        }
        /// <summary>
        /// Builds the framed packet in the caller's buffer, which must already hold at least
        /// usedSize bytes because this method only writes by index and allocates nothing. The
        /// payload is packed with cutVer 0, which pack turns into CURRVERSION.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int len = 0;

            // The scratch array caps the payload at 32764 bytes, so with the 4-byte header a frame
            // is at most 32768 bytes.
            byte[] tmpBuffer = new byte[32764];
            TdrError.ErrorType terr = pack(ref tmpBuffer, 32764, ref len, 0);
            if (TdrError.ErrorType.TDR_NO_ERROR == terr)
            {
                //加上协议头 4 个字节
                usedSize = len + 4;

                //2个字节的协议长度
                Int16 iPacketHeaderSize = (Int16)usedSize;
                //转成大端模式
                iPacketHeaderSize = System.Net.IPAddress.HostToNetworkOrder(iPacketHeaderSize);
                // HostToNetworkOrder puts the high byte first in memory on any host, so GetBytes
                // yields big-endian order. For a 20-byte payload, usedSize is 24 and bytes 0 and 1
                // become 0x00, 0x18.
                byte[] pTmpByte = BitConverter.GetBytes(iPacketHeaderSize);
                buffer[0] = pTmpByte[0];
                buffer[1] = pTmpByte[1];

                //2个字节的版本信息
                Int16 iPacketVersion = System.Net.IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                // The version field is this class's CURRVERSION of 1, giving bytes 0x00, 0x01.
                byte[] pTmpByte2 = BitConverter.GetBytes(iPacketVersion);
                buffer[2] = pTmpByte2[0];
                buffer[3] = pTmpByte2[1];

                uint uiloop = 0;
                // Payload bytes 0 to len-1 land at positions 4 to usedSize-1, right after the
                // header.
                for (uiloop = 4; uiloop < usedSize; ++uiloop)
                {
                    buffer[uiloop] = tmpBuffer[uiloop - 4];
                }
            }
            else
            {
                // A zero usedSize tells the caller nothing was framed, and the caller's buffer is
                // left unchanged.
                usedSize = 0;
            }

            return terr;
        }

        /// <summary>
        /// Expects the whole frame, header included, with size as its full length. The four header
        /// bytes are skipped without being read, and the payload is unpacked with cutVer 0. Only
        /// the error code is returned, not the byte count consumed.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            //由于buffer的前 4 个字节是 协议头，所以
            byte[] tmpBuffer = new byte[size];
            uint uiloop = 4;
            for (uiloop = 4; uiloop < size; ++uiloop)
            {
                tmpBuffer[uiloop - 4] = buffer[uiloop];
            }
            int usedSize = 0;
            // size - 4 is the payload length; a 24-byte frame hands 20 bytes to unpack.
            TdrError.ErrorType terr = unpack(ref tmpBuffer, size - 4, ref usedSize, 0);
            return terr;
        }

        /// <summary>
        /// Wraps the first size bytes of the array in a TdrWriteBuf and packs into it. On success,
        /// buffer is reassigned to the write buffer's start array and usedSize to the bytes
        /// written. On failure, both keep the values the caller passed.
        /// </summary>
        public TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0x0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType terr = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == terr)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return terr;
        }

        /// <summary>
        /// cutVer is normalised before anything is written: 0, or any value above CURRVERSION,
        /// becomes CURRVERSION, and a value below BASEVERSION is rejected. The normalised value is
        /// forwarded to both nested structures.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0x0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // From here on the write order is the wire layout, and unpack and load must read in
            // exactly this sequence.
            terr = destBuf.writeUInt64(this.ullUin);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = destBuf.writeInt32(this.iResponseVersion);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stCClientSystemInfo.pack(ref destBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stPayInfo.pack(ref destBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = destBuf.writeInt32(this.iAccountType);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = destBuf.writeInt32(this.iClientType);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = destBuf.writeInt32(this.iClientProtoVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            return terr;
        }

        /// <summary>
        /// Uses the same argument checks as pack. usedSize is taken from the read buffer even when
        /// unpack fails, so it shows how far reading got.
        /// </summary>
        public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0x0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType terr = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return terr;
        }

        /// <summary>
        /// Reads fields in the order pack wrote them, overwriting this object one field at a time.
        /// On an error, fields already read hold new values and later fields keep their old ones.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0x0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            terr = srcBuf.readUInt64(ref this.ullUin);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref this.iResponseVersion);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stCClientSystemInfo.unpack(ref srcBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stPayInfo.unpack(ref srcBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref this.iAccountType);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref this.iClientType);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref this.iClientProtoVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            return terr;
        }


        /// <summary>
        /// Same wrapper shape as unpack but routed to load, and usedSize is filled whether or not
        /// loading succeeds.
        /// </summary>
        public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0x0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType terr = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return terr;
        }

        /// <summary>
        /// Follows the same field sequence and cutVer rules as unpack. The difference is that
        /// disableEndian is called on the read buffer before the first read, and nested structures
        /// use load on that same buffer.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();

            TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0x0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            terr = srcBuf.readUInt64(ref this.ullUin);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref this.iResponseVersion);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stCClientSystemInfo.load(ref srcBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stPayInfo.load(ref srcBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref this.iAccountType);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref this.iClientType);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref this.iClientProtoVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            return terr;
        }


        /// <summary>
        /// Runs the buffer-based visualize on a fresh TdrVisualBuf and returns its text. The text
        /// is assigned even if an error stops output part way.
        /// </summary>
        public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType terr = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return terr;
        }

        /// <summary>
        /// Prints each scalar as a bracketed label with its decimal value. Each nested structure
        /// gets a label line of its own and is then printed one level deeper.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent,  char separator)
        {
            TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;
            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", this.ullUin);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResponseVersion]", "{0:d}", this.iResponseVersion);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCClientSystemInfo]", true);
            if ((int)terr != 0)
            {
                return terr;
            }

            // A negative indent is passed to the nested structure unchanged rather than
            // incremented, so it stays negative at every depth.
            if (0 > indent)
            {
                terr = this.stCClientSystemInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
                terr = this.stCClientSystemInfo.visualize(ref destBuf, indent + 1, separator);
            }

            if ((int)terr != 0)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPayInfo]", true);
            if ((int)terr != 0)
            {
                return terr;
            }

            if (0 > indent)
            {
                terr = this.stPayInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
                terr = this.stPayInfo.visualize(ref destBuf, indent + 1, separator);
            }

            if ((int)terr != 0)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAccountType]", "{0:d}", this.iAccountType);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iClientType]", "{0:d}", this.iClientType);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iClientProtoVer]", "{0:d}", this.iClientProtoVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            return terr;
        }

        /// <summary>
        /// Returns the invalid-buffer code for an empty array or a size larger than the array;
        /// otherwise it returns whatever the TdrReadBuf overload returns.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0x0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType terr = getSizeInfo(srcBuf, ref sizeInfo);
            return terr;
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }

    /// <summary>
    /// Response message whose wire layout is iResult, stPlayerInfo, iFlag, then stPlatVIPInfo. Its
    /// CURRVERSION of 5 is both the default cutVer and the version in the Encode header.
    /// </summary>
    public class CRspPlayerRegisterPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public int iResult;
        public CPocketPlayerInfo stPlayerInfo;
        public int iFlag;
        public CPlatVIPInfo stPlatVIPInfo;
        /// <summary>
        /// Allocates both nested objects before construct, which calls into them.
        /// </summary>
        public CRspPlayerRegisterPara()
        {
            this.stPlayerInfo = new CPocketPlayerInfo();
            this.stPlatVIPInfo = new CPlatVIPInfo();
            construct();
        }
        /// <summary>
        /// With these bounds, cutVer values 1 to 5 pass through unchanged, and 0 or anything above
        /// 5 becomes 5.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 5;
        /// <summary>
        /// iResult starts at -1. A failing nested construct returns immediately, so iFlag is reset
        /// and stPlatVIPInfo constructed only if stPlayerInfo constructs without error.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;
            this.iResult = -1;
            terr = this.stPlayerInfo.construct();
            if ((int)terr != 0)
            {
                return terr;
            }
            this.iFlag = 0;
            terr = this.stPlatVIPInfo.construct();
            if ((int)terr != 0)
            {
                return terr;
            }

            return terr;
        }
        /// <summary>
        /// Same framing as the request's Encode, but the version bytes carry 5. For a 100-byte
        /// payload, usedSize is 104 and the header reads 0x00 0x68 0x00 0x05.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int len = 0;

            // 32764 payload bytes plus the 4-byte header give a maximum frame of 32768 bytes.
            byte[] tmpBuffer = new byte[32764];
            TdrError.ErrorType terr = pack(ref tmpBuffer, 32764, ref len, 0);
            if (TdrError.ErrorType.TDR_NO_ERROR == terr)
            {
                //加上协议头 4 个字节
                usedSize = len + 4;

                //2个字节的协议长度
                Int16 iPacketHeaderSize = (Int16)usedSize;
                //转成大端模式
                iPacketHeaderSize = System.Net.IPAddress.HostToNetworkOrder(iPacketHeaderSize);
                byte[] pTmpByte = BitConverter.GetBytes(iPacketHeaderSize);
                buffer[0] = pTmpByte[0];
                buffer[1] = pTmpByte[1];

                //2个字节的版本信息
                Int16 iPacketVersion = System.Net.IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] pTmpByte2 = BitConverter.GetBytes(iPacketVersion);
                buffer[2] = pTmpByte2[0];
                buffer[3] = pTmpByte2[1];

                uint uiloop = 0;
                // The payload is shifted right by four so the header keeps indexes 0 to 3.
                for (uiloop = 4; uiloop < usedSize; ++uiloop)
                {
                    buffer[uiloop] = tmpBuffer[uiloop - 4];
                }
            }
            else
            {
                usedSize = 0;
            }

            return terr;
        }

        /// <summary>
        /// The header's length and version are not read. The payload from index 4 is unpacked with
        /// cutVer 0, which means CURRVERSION 5.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            //由于buffer的前 4 个字节是 协议头，所以
            byte[] tmpBuffer = new byte[size];
            uint uiloop = 4;
            for (uiloop = 4; uiloop < size; ++uiloop)
            {
                tmpBuffer[uiloop - 4] = buffer[uiloop];
            }
            int usedSize = 0;
            // The usedSize filled by unpack stays local, so only the error code reaches the
            // caller.
            TdrError.ErrorType terr = unpack(ref tmpBuffer, size - 4, ref usedSize, 0);
            return terr;
        }

        /// <summary>
        /// On success, buffer and usedSize come from the write buffer. On any error, both are left
        /// as the caller passed them.
        /// </summary>
        public TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0x0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType terr = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == terr)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return terr;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;

            // Worked example: cutVer 3 stays 3, while cutVer 9 becomes 5.
            if ((0x0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iResult goes first, and unpack and load read in this same order.
            terr = destBuf.writeInt32(this.iResult);
            if ((int)terr != 0)
            {
                return terr;
            }

            // The nested player info receives the normalised cutVer, not the raw argument.
            terr = this.stPlayerInfo.pack(ref destBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = destBuf.writeInt32(this.iFlag);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stPlatVIPInfo.pack(ref destBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            return terr;
        }

        /// <summary>
        /// usedSize reflects the read position after unpack, including when unpack fails.
        /// </summary>
        public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0x0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType terr = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return terr;
        }

        /// <summary>
        /// Reads fields in pack order. On an error, the fields read before it have already been
        /// overwritten.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0x0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            terr = srcBuf.readInt32(ref this.iResult);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stPlayerInfo.unpack(ref srcBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref this.iFlag);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stPlatVIPInfo.unpack(ref srcBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            return terr;
        }


        /// <summary>
        /// Wrapper around the TdrReadBuf load, with the same argument checks and usedSize reporting
        /// as unpack.
        /// </summary>
        public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0x0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType terr = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return terr;
        }

        /// <summary>
        /// Like unpack, except that disableEndian is applied to the read buffer before the first
        /// read, and nested structures load from that same buffer.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();

            TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0x0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            terr = srcBuf.readInt32(ref this.iResult);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stPlayerInfo.load(ref srcBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref this.iFlag);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = this.stPlatVIPInfo.load(ref srcBuf, cutVer);
            if ((int)terr != 0)
            {
                return terr;
            }

            return terr;
        }


        /// <summary>
        /// Returns the accumulated text even when the inner visualize stops with an error.
        /// </summary>
        public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType terr = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return terr;
        }

        /// <summary>
        /// Output follows pack order, and each nested structure is preceded by its bracketed label
        /// line.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent,  char separator)
        {
            TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;
            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", this.iResult);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerInfo]", true);
            if ((int)terr != 0)
            {
                return terr;
            }

            // A negative indent passes through unchanged; zero or above is raised by one for the
            // nested output.
            if (0 > indent)
            {
                terr = this.stPlayerInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
                terr = this.stPlayerInfo.visualize(ref destBuf, indent + 1, separator);
            }

            if ((int)terr != 0)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFlag]", "{0:d}", this.iFlag);
            if ((int)terr != 0)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlatVIPInfo]", true);
            if ((int)terr != 0)
            {
                return terr;
            }

            if (0 > indent)
            {
                terr = this.stPlatVIPInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
                terr = this.stPlatVIPInfo.visualize(ref destBuf, indent + 1, separator);
            }

            if ((int)terr != 0)
            {
                return terr;
            }

            return terr;
        }

        /// <summary>
        /// An empty array, or a size beyond its length, yields the invalid-buffer code. Otherwise
        /// the result is the TdrReadBuf overload's.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0x0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType terr = getSizeInfo(srcBuf, ref sizeInfo);
            return terr;
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }

}
