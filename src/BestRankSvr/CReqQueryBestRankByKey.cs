/*
 * Holds one request message made of route bytes, two 32-bit ids, up to two int keys, up to 32
 * extra bytes and up to 1000 player records, and converts it between objects and bytes. Encode
 * calls pack and puts a 4-byte header in front of the result: total length, then version, both
 * big-endian. Decode strips that header and calls unpack. pack and unpack carry only the counted
 * prefix of each array, and they check each count against its array capacity. load reads a fixed
 * full-capacity layout instead. visualize writes a text dump of the same fields, and the
 * constructor must fill astPlayers before construct runs.
 */
using tsf4g_tdr_csharp;
using System;

namespace BestRankSvr
{
    /// <summary>
    /// Every public operation returns a TdrError.ErrorType code instead of throwing, and stops at
    /// the first code that is not TDR_NO_ERROR.
    /// </summary>
    public class CReqQueryBestRankByKey : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        /// <summary>
        /// All 1000 player slots are allocated here before construct is called, because construct
        /// calls construct on every element and would fail on a null slot.
        /// </summary>
        public CReqQueryBestRankByKey()
        {
            {
                int i;
                for (i = 0; (i < 1000); i = (i + 1))
                {
                    this.astPlayers[(int)i] = new TPlayerInfoX();
                }
            }
            this.construct();
        }
        /// <summary>
        /// Number of bytes of szRouteBuffer that are in use; pack, unpack and visualize reject
        /// values outside 0..64.
        /// </summary>
        public short nRouteLength;
        public sbyte[] szRouteBuffer = new sbyte[(int)64];
        public int iRankID;
        public short nGameID;
        /// <summary>
        /// Number of entries of Keys that are in use; accepted range is 0..2.
        /// </summary>
        public short nKeyNum;
        public int[] Keys = new int[(int)2];
        /// <summary>
        /// Number of bytes of szTransplatomBuffer that are in use; it is a signed byte, and values
        /// outside 0..32 are rejected.
        /// </summary>
        public sbyte chTransplatomLength;
        public sbyte[] szTransplatomBuffer = new sbyte[(int)32];
        /// <summary>
        /// Number of astPlayers entries that are in use; accepted range is 0..1000.
        /// </summary>
        public short nQueryPlayerCount;
        public TPlayerInfoX[] astPlayers = new TPlayerInfoX[(int)1000];
        /// <summary>
        /// A cutVer of 0, or one above CURRVERSION, is replaced by CURRVERSION, and one below
        /// BASEVERSION is rejected; since both are 1, every accepted call works at version 1.
        /// </summary>
        public readonly static uint BASEVERSION = 1;
        public readonly static uint CURRVERSION = 1;
        /// <summary>
        /// Resets the counts to 0 and sets iRankID and nGameID to -1, then resets each player. The
        /// byte buffers and Keys keep their contents, and pack ignores them once the counts are 0.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.nRouteLength = (short)0;
            this.iRankID = (int)-1;
            this.nGameID = (short)-1;
            this.nKeyNum = (short)0;
            this.chTransplatomLength = (sbyte)0;
            this.nQueryPlayerCount = (short)0;
            {
                int i = 0;
                for (i = 0; (i < 1000); i = (i + 1))
                {
                    iRet = this.astPlayers[(int)i].construct();
                    if ((iRet != TdrError.ErrorType.TDR_NO_ERROR))
                    {
                        return iRet;
                    }
                }
            }
            return iRet;
        }
        /// <summary>
        /// Packs into a private 32764-byte scratch array, then builds the frame in the caller's
        /// buffer, which must hold at least usedSize bytes. Example: a 100-byte payload gives
        /// usedSize 104, bytes 0-1 hold 104 big-endian, bytes 2-3 hold 1, and the payload fills
        /// bytes 4..103.
        /// </summary>
        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int buffStartPos = 0;
            byte[] CSBuffer = new byte[(int)32764];
            TdrError.ErrorType iRet = this.pack(ref CSBuffer, 32764, ref buffStartPos, 0);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                usedSize = (int)(buffStartPos + 4);
                // HostToNetworkOrder swaps the value to big-endian, so the first byte from
                // GetBytes is the high byte, and it goes to buffer[0].
                short netSize = System.Net.IPAddress.HostToNetworkOrder((short)usedSize);
                byte[] sizeBytes = System.BitConverter.GetBytes(netSize);
                buffer[0] = sizeBytes[0];
                buffer[1] = sizeBytes[1];
                short netVersion = System.Net.IPAddress.HostToNetworkOrder((short)CURRVERSION);
                byte[] versionBytes = System.BitConverter.GetBytes(netVersion);
                buffer[2] = versionBytes[0];
                buffer[3] = versionBytes[1];
                {
                    int i;
                    for (i = 4; (i < usedSize); i = (i + 1))
                    {
                        buffer[(int)i] = CSBuffer[(int)(i - 4)];
                    }
                }
            }
            else
            {
                // On failure the caller's buffer is left untouched, and a usedSize of 0 signals
                // that there is nothing to send.
                usedSize = (int)0;
            }
            return iRet;
        }
        /// <summary>
        /// The length and version in bytes 0-3 are not read; size alone decides how much is parsed.
        /// Example: size 104 copies bytes 4..103 into a scratch array and unpacks 100 bytes.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            byte[] CSBuffer = new byte[(int)size];
            {
                int i;
                for (i = 4; (i < size); i = (i + 1))
                {
                    CSBuffer[(int)(i - 4)] = buffer[(int)i];
                }
            }
            int buffStartPos = 0;
            TdrError.ErrorType iRet = this.unpack(ref CSBuffer, (size - 4), ref buffStartPos, 0);
            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty buffer, or a size larger than the array, before wrapping it. On
        /// success, buffer is reassigned to the writer's array and usedSize is set. On failure,
        /// usedSize keeps its old value.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (((((buffer == null)
                || (buffer.GetLength(0) == 0))
                || (size > buffer.GetLength(0)))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf cs_destBuf_ = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref cs_destBuf_, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = cs_destBuf_.getBeginPtr();
                usedSize = cs_destBuf_.getUsedSize();
            }
            return iRet;
        }
        /// <summary>
        /// The field order below is the wire format, and unpack must read the fields in the same
        /// order. Each variable-length array follows its count.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Normalises cutVer in the same way as unpack and load. The result is passed to each
            // nested player.
            if (((cutVer == 0)
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The count is written before it is range-checked. A bad count therefore leaves its
            // bytes in destBuf even though an error is returned.
            iRet = destBuf.writeInt16(this.nRouteLength);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nRouteLength))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((64 < this.nRouteLength))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            {
                int i;
                // Only the used prefix is written. Example: nRouteLength 3 puts 2 count bytes and
                // then 3 data bytes on the wire.
                for (i = 0; (i < this.nRouteLength); i = (i + 1))
                {
                    iRet = destBuf.writeInt8(this.szRouteBuffer[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = destBuf.writeInt32(this.iRankID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nGameID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nKeyNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((2 < this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            {
                int i;
                // Each key takes 4 bytes, so nKeyNum 2 adds 8 bytes after its 2-byte count.
                for (i = 0; (i < this.nKeyNum); i = (i + 1))
                {
                    iRet = destBuf.writeInt32(this.Keys[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            // This count takes a single byte on the wire, unlike the other counts, which take two.
            iRet = destBuf.writeInt8(this.chTransplatomLength);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((32 < this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            {
                int i;
                for (i = 0; (i < this.chTransplatomLength); i = (i + 1))
                {
                    iRet = destBuf.writeInt8(this.szTransplatomBuffer[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = destBuf.writeInt16(this.nQueryPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nQueryPlayerCount))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((1000 < this.nQueryPlayerCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            {
                int i;
                // Each player writes itself into the same destBuf. An error part-way through
                // leaves the earlier players' bytes already written.
                for (i = 0; (i < this.nQueryPlayerCount); i = (i + 1))
                {
                    iRet = this.astPlayers[(int)i].pack(ref destBuf, cutVer);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            return iRet;
        }
        /// <summary>
        /// usedSize is set even when unpacking fails, so the caller can see how far reading got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (((((buffer == null)
                || (buffer.GetLength(0) == 0))
                || (size > buffer.GetLength(0)))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf cs_destBuf_ = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref cs_destBuf_, cutVer);
            usedSize = cs_destBuf_.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Fields are assigned as they are read, so an error leaves this object partly overwritten
        /// with new values and partly holding old ones.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (((cutVer == 0)
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt16(ref this.nRouteLength);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The count has already been stored in the field when this check fails. After an error
            // the field may therefore hold an out-of-range value.
            if ((0 > this.nRouteLength))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((64 < this.nRouteLength))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            {
                int i;
                // Only the first nRouteLength bytes are replaced. Bytes past the count keep
                // whatever they held before.
                for (i = 0; (i < this.nRouteLength); i = (i + 1))
                {
                    iRet = srcBuf.readInt8(ref this.szRouteBuffer[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = srcBuf.readInt32(ref this.iRankID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nGameID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nKeyNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((2 < this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            {
                int i;
                for (i = 0; (i < this.nKeyNum); i = (i + 1))
                {
                    iRet = srcBuf.readInt32(ref this.Keys[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = srcBuf.readInt8(ref this.chTransplatomLength);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((32 < this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            {
                int i;
                for (i = 0; (i < this.chTransplatomLength); i = (i + 1))
                {
                    iRet = srcBuf.readInt8(ref this.szTransplatomBuffer[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = srcBuf.readInt16(ref this.nQueryPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nQueryPlayerCount))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((1000 < this.nQueryPlayerCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            {
                int i;
                for (i = 0; (i < this.nQueryPlayerCount); i = (i + 1))
                {
                    // Each player is unpacked into the object already allocated in its slot. Slots
                    // past nQueryPlayerCount are not touched.
                    iRet = this.astPlayers[(int)i].unpack(ref srcBuf, cutVer);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            return iRet;
        }
        /// <summary>
        /// Same buffer checks as unpack. The work is done by the TdrReadBuf overload of load.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (((((buffer == null)
                || (buffer.GetLength(0) == 0))
                || (size > buffer.GetLength(0)))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf cs_destBuf_ = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref cs_destBuf_, cutVer);
            usedSize = cs_destBuf_.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads a fixed layout in which every array is read at full capacity whatever its count,
        /// and no count is range-checked. disableEndian is called on srcBuf before any read, so it
        /// is in effect for every field, including the nested players reading from the same srcBuf.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (((cutVer == 0)
                        || (CURRVERSION < cutVer)))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt16(ref this.nRouteLength);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                int i;
                // Always 64 bytes, so the route section has a fixed width whatever nRouteLength
                // says.
                for (i = 0; (i < 64); i = (i + 1))
                {
                    iRet = srcBuf.readInt8(ref this.szRouteBuffer[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = srcBuf.readInt32(ref this.iRankID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nGameID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nKeyNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                int i;
                // Both key slots are always read, 8 bytes in all, even when nKeyNum is 0.
                for (i = 0; (i < 2); i = (i + 1))
                {
                    iRet = srcBuf.readInt32(ref this.Keys[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = srcBuf.readInt8(ref this.chTransplatomLength);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                int i;
                for (i = 0; (i < 32); i = (i + 1))
                {
                    iRet = srcBuf.readInt8(ref this.szTransplatomBuffer[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = srcBuf.readInt16(ref this.nQueryPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                int i;
                // All 1000 player records are read in full. The input must therefore contain 1000
                // player layouts, whatever nQueryPlayerCount holds.
                for (i = 0; (i < 1000); i = (i + 1))
                {
                    iRet = this.astPlayers[(int)i].load(ref srcBuf, cutVer);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            return iRet;
        }
        /// <summary>
        /// The text built so far is copied into buffer even when visualize fails, so a partial dump
        /// is returned along with the error.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf cs_destBuf_ = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref cs_destBuf_, indent, separator);
            buffer = cs_destBuf_.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Each count is printed before it is checked, so an out-of-range count shows up in the
        /// text just before the error stops the dump.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRouteLength]", "{0:d}", this.nRouteLength);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nRouteLength))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((64 < this.nRouteLength))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // printArray writes the array label with its length. The loop then appends each used
            // byte as two hex digits, and a separator ends the array.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szRouteBuffer]", this.nRouteLength);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                int i;
                for (i = 0; (i < this.nRouteLength); i = (i + 1))
                {
                    iRet = destBuf.sprintf("0x{0:x2}", this.szRouteBuffer[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", this.iRankID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", this.nGameID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nKeyNum]", "{0:d}", this.nKeyNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((2 < this.nKeyNum))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[Keys]", this.nKeyNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                int i;
                for (i = 0; (i < this.nKeyNum); i = (i + 1))
                {
                    iRet = destBuf.sprintf("{0:d}", this.Keys[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // This count is printed in hex, while the other counts use decimal.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", this.chTransplatomLength);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((32 < this.chTransplatomLength))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", this.chTransplatomLength);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            {
                int i;
                for (i = 0; (i < this.chTransplatomLength); i = (i + 1))
                {
                    iRet = destBuf.sprintf("0x{0:x2}", this.szTransplatomBuffer[(int)i]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nQueryPlayerCount]", "{0:d}", this.nQueryPlayerCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nQueryPlayerCount))
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ((1000 < this.nQueryPlayerCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            {
                int i;
                for (i = 0; (i < this.nQueryPlayerCount); i = (i + 1))
                {
                    // A null slot is skipped and produces no output.
                    if ((null == this.astPlayers[(int)i]))
                    {
                        continue;
                    }
                    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlayers]", i, true);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                    // A negative indent is passed to each player unchanged. Otherwise the nested
                    // dump is indented one level deeper than this one.
                    if ((0 > indent))
                    {
                        iRet = this.astPlayers[(int)i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                        iRet = this.astPlayers[(int)i].visualize(ref destBuf, (indent + 1), separator);
                    }
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            return iRet;
        }
        /// <summary>
        /// Checks the buffer the same way as the other byte-array entry points, then calls the
        /// TdrReadBuf overload, whose result is the only value returned.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (((buffer.GetLength(0) == 0)
                        || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf cs_srcBuf_ = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.getSizeInfo(cs_srcBuf_, ref sizeInfo);
            return iRet;
        }
        /// <summary>
        /// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, and sizeInfo is
        /// left unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

}
