/*
 * Holds one signed byte, chVIPStat, and moves it between that field and TDR buffers: pack writes
 * it, unpack and load read it back, visualize renders it as text, and getSizeInfo reports that no
 * size info is set. Each byte-array overload checks the array, wraps it in a TdrWriteBuf or
 * TdrReadBuf, and passes it to the buffer overload of the same name, which does the work. A larger
 * record can also call the buffer overload directly to serialize this type as one step. pack,
 * unpack and load each clamp the requested cut version before they touch the buffer.
 */
namespace Pocket {
    using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

    
    public class CPlatVIPInfo : tsf4g_csharp_interface {
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the accepted cut version; with both at 1, every
        /// request is served at version 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        
        public sbyte chVIPStat;
        public CPlatVIPInfo() {
        }
        
        public ErrorType construct() {
            ErrorType _ret = ErrorType.TDR_NO_ERROR;
            return _ret;
        }
        
        public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            // Rejects a null or empty array, and a size larger than the array, before any buffer
            // object is built.
            if ((((buffer == null) || (buffer.GetLength(0) == 0)) || (size > buffer.GetLength(0)))) {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            ErrorType _ret = this.pack(ref destBuf, cutVer);
            // buffer and usedSize are written back only on success; on failure the caller's values
            // stay as they were.
            if ((_ret == ErrorType.TDR_NO_ERROR)) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return _ret;
        }
        
        public ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
            ErrorType _ret = ErrorType.TDR_NO_ERROR;
            // A cut version of 0 or one above CURRVERSION means current: cutVer 0 or 5 becomes 1,
            // and 1 stays 1.
            if ((((cutVer == 0) || (CURRVERSION < cutVer)) && (true))) {
                cutVer = CURRVERSION;
            }
            // The error is returned before anything is written, so the buffer is unchanged on this
            // path.
            if (((BASEVERSION > cutVer) && (true))) {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            _ret = destBuf.writeInt8(this.chVIPStat);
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
            // usedSize is set from the read buffer even when unpack fails, so it reports how far
            // reading got.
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
            _ret = srcBuf.readInt8(ref this.chVIPStat);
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
            // load differs from unpack only by calling disableEndian on the read buffer first; a
            // single byte has no byte order, so the value read is the same either way.
            srcBuf.disableEndian();
            ErrorType _ret = ErrorType.TDR_NO_ERROR;
            if ((((cutVer == 0) || (CURRVERSION < cutVer)) && (true))) {
                cutVer = CURRVERSION;
            }
            if (((BASEVERSION > cutVer) && (true))) {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            _ret = srcBuf.readInt8(ref this.chVIPStat);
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
            // Prints the field in hex with at least two digits, so 5 becomes 0x05.
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chVIPStat]", "0x{0:x2}", this.chVIPStat);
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
            // This type defines no size field, so every call returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
            // and leaves sizeInfo untouched; the byte-array overload only adds the empty-array and
            // size checks.
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
