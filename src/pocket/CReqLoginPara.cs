/*
 * Models a login request with a 64-bit id, a response version, two nested records for client
 * system and payment info, and three int settings, and fills in defaults at creation. pack and
 * unpack move the fields through TDR buffers in one fixed order. Each nested record is handed to
 * its own pack, unpack, load or visualize with the same clamped cut version, so the read and write
 * lists must match field for field. Encode and Decode add framing on top: Encode packs into a
 * scratch array and puts a 4-byte header of total length and version in front, and Decode strips
 * those 4 bytes and unpacks the rest.
 */
namespace Pocket {
    using System;
    using System.Runtime.InteropServices;
    using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;
    using System.Net;

    public class CReqLoginPara : tsf4g_csharp_interface, frame_encode_decode_interface {
        /// <summary>
        /// Both bounds are 1, so every clamped cut version passed down to the nested records is 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        
        /// <summary>
        /// Declaration order matches the wire order: an 8-byte id, a 4-byte int, the two nested
        /// records, then three 4-byte ints.
        /// </summary>
        public ulong ullUin;
        public int iRspVersion;
        public CClientSystemInfo stCClientSystemInfo;
        public ClientPayInfo stPayInfo;
        public int iAccountType;
        public int iClientType;
        public int iClientProtoVer;
        /// <summary>
        /// The nested records are created before construct runs, because construct calls their
        /// construct methods and would otherwise dereference null.
        /// </summary>
        public CReqLoginPara() {
            this.stCClientSystemInfo = new CClientSystemInfo();
            this.stPayInfo = new ClientPayInfo();
            this.construct();
        }
        
        /// <summary>
        /// Defaults are id 1, response version 1, account and client type 0, protocol version 16,
        /// plus each nested record's own defaults. If a nested construct fails, the method returns
        /// at once and leaves the later int fields as they were.
        /// </summary>
        public ErrorType construct() {
            ErrorType _ret = ErrorType.TDR_NO_ERROR;
            this.ullUin = ((ulong)(1));
            this.iRspVersion = 1;
            _ret = this.stCClientSystemInfo.construct();
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = this.stPayInfo.construct();
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            this.iAccountType = 0;
            this.iClientType = 0;
            this.iClientProtoVer = 16;
            return _ret;
        }

        /// <summary>
        /// Writes a framed message into the caller's buffer. No length check is made here, so the
        /// buffer must already hold the 4-byte header plus the packed body.
        /// </summary>
        public ErrorType Encode(ref byte[] buffer, ref int usedSize) {

            int bodySize = 0;
            // The body is packed into a fresh 32764-byte scratch array first, so it can be copied
            // in after the header.
            byte[] destBuf = new byte[32764];
            tsf4g_tdr_csharp.TdrError.ErrorType lRet = pack(ref destBuf, 32764, ref bodySize, CURRVERSION);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == lRet) {
                // usedSize = head(4 byte) + bodySize
                usedSize = bodySize + Marshal.SizeOf(typeof(ushort)) + Marshal.SizeOf(typeof(ushort));
                // net byte order
                short tmpUsedSize = IPAddress.HostToNetworkOrder((short)usedSize);
                // Two 2-byte ushort sizes make the 4-byte header. HostToNetworkOrder gives
                // big-endian order on any host, so GetBytes puts the high byte first: bodySize 40
                // gives usedSize 44 and header bytes 0x00 0x2C.
                byte[] usedSizeByte = System.BitConverter.GetBytes(tmpUsedSize);
                buffer[0] = usedSizeByte[0];
                buffer[1] = usedSizeByte[1];
                // The second header field is CURRVERSION in the same byte order, giving bytes 0x00
                // 0x01.
                short tmpVersion = IPAddress.HostToNetworkOrder((short)CURRVERSION);
                byte[] versionByte = System.BitConverter.GetBytes(tmpVersion);
                buffer[2] = versionByte[0];
                buffer[3] = versionByte[1];

                // Copies the body behind the header, so buffer[4] gets destBuf[0] and so on up to
                // buffer[usedSize-1], which gets destBuf[bodySize-1].
                for (int i = 4; i < usedSize; ++i) {
                    buffer[i] = destBuf[i - 4];
                }
            }
            else {
                // When pack fails, usedSize is 0 and the caller's buffer is not written.
                usedSize = 0;
            }
            
            return lRet;
        }
        
        /// <summary>
        /// The reverse of Encode: size is the whole frame length including the header, and the
        /// header's length and version fields are skipped without being read.
        /// </summary>
        public ErrorType Decode(ref byte[] buffer, int size) {
            // Moving the body to offset 0 lets unpack start at the first field; unpack is given
            // size - 4 bytes, so the zeroed last 4 bytes of this array are outside its range. A
            // size of 44 gives a 40-byte body.
            byte[] destBuf = new byte[size];
            for (int i = 4; i < size; ++i) {
                destBuf[i - 4] = buffer[(i)];
            }
            
            int usedSize = 0;
            // Only the error code comes back; the byte count unpack reports is dropped.
            tsf4g_tdr_csharp.TdrError.ErrorType lRet = unpack(ref destBuf, size - 4, ref usedSize, CURRVERSION);
            return lRet;
        }

        public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            // Rejects a null or empty array, and a size larger than the array, before a write
            // buffer is built.
            if ((((buffer == null) || (buffer.GetLength(0) == 0)) || (size > buffer.GetLength(0)))) {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            ErrorType _ret = this.pack(ref destBuf, cutVer);
            // buffer and usedSize change only on success.
            if ((_ret == ErrorType.TDR_NO_ERROR)) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return _ret;
        }
        
        public ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
            ErrorType _ret = ErrorType.TDR_NO_ERROR;
            // A cut version of 0 or one above CURRVERSION is treated as current, so 0 or 3 becomes
            // 1.
            if ((((cutVer == 0) || (CURRVERSION < cutVer)) && (true))) {
                cutVer = CURRVERSION;
            }
            if (((BASEVERSION > cutVer) && (true))) {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Fields are written in declaration order, and each step returns on the first error,
            // leaving whatever was already written in destBuf.
            _ret = destBuf.writeUInt64(this.ullUin);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = destBuf.writeInt32(this.iRspVersion);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            // Each nested record writes into the same buffer, continuing where the response
            // version ended.
            _ret = this.stCClientSystemInfo.pack(ref destBuf, cutVer);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = this.stPayInfo.pack(ref destBuf, cutVer);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = destBuf.writeInt32(this.iAccountType);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = destBuf.writeInt32(this.iClientType);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = destBuf.writeInt32(this.iClientProtoVer);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            return _ret;
        }
        
        public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((((buffer == null) || (buffer.GetLength(0) == 0)) || (size > buffer.GetLength(0)))) {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            ErrorType _ret = this.unpack(ref srcBuf, cutVer);
            // usedSize is set even on failure, reporting how far the read got.
            usedSize = srcBuf.getUsedSize();
            return _ret;
        }
        
        public ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            ErrorType _ret = ErrorType.TDR_NO_ERROR;
            if ((((cutVer == 0) || (CURRVERSION < cutVer)) && (true))) {
                cutVer = CURRVERSION;
            }
            if (((BASEVERSION > cutVer) && (true))) {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Must read in exactly the order pack writes; reordering only one side shifts every
            // later field.
            _ret = srcBuf.readUInt64(ref this.ullUin);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = srcBuf.readInt32(ref this.iRspVersion);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = this.stCClientSystemInfo.unpack(ref srcBuf, cutVer);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = this.stPayInfo.unpack(ref srcBuf, cutVer);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = srcBuf.readInt32(ref this.iAccountType);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = srcBuf.readInt32(ref this.iClientType);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = srcBuf.readInt32(ref this.iClientProtoVer);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            return _ret;
        }
        
        public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((((buffer == null) || (buffer.GetLength(0) == 0)) || (size > buffer.GetLength(0)))) {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            ErrorType _ret = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return _ret;
        }
        
        public ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            // disableEndian is called on the shared buffer before any read, and the nested records
            // are read through their own load, not unpack.
            srcBuf.disableEndian();
            ErrorType _ret = ErrorType.TDR_NO_ERROR;
            if ((((cutVer == 0) || (CURRVERSION < cutVer)) && (true))) {
                cutVer = CURRVERSION;
            }
            if (((BASEVERSION > cutVer) && (true))) {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            _ret = srcBuf.readUInt64(ref this.ullUin);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = srcBuf.readInt32(ref this.iRspVersion);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = this.stCClientSystemInfo.load(ref srcBuf, cutVer);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = this.stPayInfo.load(ref srcBuf, cutVer);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = srcBuf.readInt32(ref this.iAccountType);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = srcBuf.readInt32(ref this.iClientType);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = srcBuf.readInt32(ref this.iClientProtoVer);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            return _ret;
        }
        
        public ErrorType visualize(ref string buffer, int indent, char separator) {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            ErrorType _ret = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return _ret;
        }
        
        public ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
            ErrorType _ret = ErrorType.TDR_NO_ERROR;
            // The integers are printed in decimal.
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", this.ullUin);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRspVersion]", "{0:d}", this.iRspVersion);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            // A nested record gets a header line first, then its fields one level deeper: indent 2
            // puts the header at 2 and the nested fields at 3. A negative indent is passed down
            // unchanged instead of being increased.
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCClientSystemInfo]", true);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            if ((0 > indent)) {
                _ret = this.stCClientSystemInfo.visualize(ref destBuf, indent, separator);
            }
            else {
                _ret = this.stCClientSystemInfo.visualize(ref destBuf, (indent + 1), separator);
            }
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPayInfo]", true);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            if ((0 > indent)) {
                _ret = this.stPayInfo.visualize(ref destBuf, indent, separator);
            }
            else {
                _ret = this.stPayInfo.visualize(ref destBuf, (indent + 1), separator);
            }
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAccountType]", "{0:d}", this.iAccountType);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iClientType]", "{0:d}", this.iClientType);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iClientProtoVer]", "{0:d}", this.iClientProtoVer);
            if ((_ret != ErrorType.TDR_NO_ERROR)) {
                return _ret;
            }
            return _ret;
        }
        
        public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            if (((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))) {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            ErrorType _ret = this.getSizeInfo(srcBuf, ref sizeInfo);
            return _ret;
        }
        
        public ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
            // This type has no size field, so every call returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
            // sizeInfo is not set.
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
