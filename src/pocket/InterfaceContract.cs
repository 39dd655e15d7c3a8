/*
 * Defines three message records that convert between their public fields and a byte stream through
 * the tsf4g_tdr_csharp buffer types, and also render those fields as text. Each record follows the
 * same call path: a byte[] overload checks the array, wraps it in a TdrWriteBuf or TdrReadBuf, and
 * hands it to a stream overload that processes the fields one at a time in declaration order. The
 * stream overload stops at the first non-success code and returns it. The stream layout is only
 * the fields' values, so pack on one side and unpack on the other must agree on field order and
 * types. load reads the same fields as unpack, but it first calls disableEndian on the read
 * buffer. CFBNotifyTableTalkPara also carries a message of variable length, and its count field
 * decides how much of the byte array each method touches.
 */
namespace Pocket {
    using tsf4g_tdr_csharp;
    
    /// <summary>
    /// A record holding two table and room identifiers, a source and a destination Uin, a type, a
    /// talk id, and a message of at most 1024 signed bytes. The message is prefixed by its length,
    /// and a second Uin follows it.
    /// </summary>
    public class CFBNotifyTableTalkPara : tsf4g_csharp_interface{
        public short	nTableID;
        public short	nRoomID;
        public int	iSrcUin;
        public short	nType;
        public short	nTalkID;
        /// <summary>
        /// Count of meaningful entries in szMsg. pack, unpack and visualize accept only 0 to 1024
        /// and return an error for any value outside that range.
        /// </summary>
        public short	nMsgLength;
        /// <summary>
        /// Fixed 1024-entry store. Only the first nMsgLength entries are written by pack or filled
        /// by unpack.
        /// </summary>
        public sbyte[]	szMsg;
        public int	iDstUin;
        
        /// <summary>
        /// Both versions are 1, so cut-version handling in this class currently has exactly one
        /// outcome.
        /// </summary>
        public static readonly uint BASEVERSION = (uint)1;
        public static readonly uint CURRVERSION = (uint)1;
        
        public CFBNotifyTableTalkPara()
        {
            // The array must exist before unpack or load runs, because they read straight into
            // szMsg[i] by reference and never allocate it.
            szMsg = new sbyte[ (int)1024 ];
        }
        
        /// <summary>
        /// Resets the scalar fields to the sentinel -1 and sets the message length to 0. The szMsg
        /// contents are left as they were, so the old bytes remain but are ignored by pack and
        /// visualize while the length is 0.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            nTableID = (short)-1;
            nRoomID = (short)-1;
            iSrcUin = (int)-1;
            nType = (short)-1;
            nTalkID = (short)-1;
            nMsgLength = (short)0;
            iDstUin = (int)-1;
            return iRet;
        }
        
        /// <summary>
        /// Serialises into a caller array and uses only its first size bytes. A null or empty
        /// array, or a size larger than the array, is rejected before anything is written.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                // buffer and usedSize are updated only on success, so after any error the caller's
                // usedSize still holds its old value.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        
        /// <summary>
        /// Writes the fields in a fixed order: the first five fields, then the length, then the
        /// message bytes, then iDstUin. For nMsgLength 5 that is 2+2+4+2+2+2+5+4 = 23 bytes.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)	
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or any value above CURRVERSION, means "current". With the constants
            // at 1, an input of 0, 1 or 7 always becomes 1.
            if ((0 == cutVer) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            
            // Because normalisation always leaves cutVer at 1 while BASEVERSION is 1, this return
            // cannot occur until BASEVERSION is raised above 1.
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
            iRet = destBuf.writeInt16(nTableID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = destBuf.writeInt16(nRoomID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = destBuf.writeInt32(iSrcUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = destBuf.writeInt16(nType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = destBuf.writeInt16(nTalkID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = destBuf.writeInt16(nMsgLength);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            // The length has already been written at this point, so a length of -3 or 2000 returns
            // an error after destBuf holds a partial record ending in that length.
            if ( ((int)nMsgLength) < 0 ) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 1024 < ((int)nMsgLength) ) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            // Writes only nMsgLength bytes rather than the whole 1024-entry array, which makes the
            // record's size on the wire vary with the message.
            for (int i=0; i < ((int)nMsgLength); ++i) {
                iRet = destBuf.writeInt8(szMsg[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                
            }
            
            // This field's position in the stream depends on nMsgLength, so a reader must decode
            // the length correctly before it can find iDstUin.
            iRet = destBuf.writeInt32(iDstUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            return iRet;
        }
        
        /// <summary>
        /// Deserialises from a caller array, applying the same buffer checks as pack.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is set whether or not the read succeeded, so after a failure it shows how
            // far decoding got before it stopped.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        /// <summary>
        /// Reads the fields back in the same order pack writes them. Fields are assigned as they
        /// are read, so an error part-way through leaves the earlier fields overwritten and the
        /// later ones unchanged.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
            iRet = srcBuf.readInt16(ref nTableID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt16(ref nRoomID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt32(ref iSrcUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt16(ref nType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt16(ref nTalkID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt16(ref nMsgLength);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            // These checks come after the length is stored in nMsgLength, so a rejected record
            // still leaves that out-of-range value in the object.
            if ( ((int)nMsgLength) < 0 ) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 1024 < ((int)nMsgLength) ) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            // Fills szMsg[0] to szMsg[nMsgLength-1]. Entries past that point keep whatever an
            // earlier call left in them.
            for (int i=0; i < ((int)nMsgLength); ++i) {
                iRet = srcBuf.readInt8(ref szMsg[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                
            }
            
            iRet = srcBuf.readInt32(ref iDstUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            return iRet;
        }
        /// <summary>
        /// Same wrapper as unpack's byte[] overload, but it goes through load. usedSize is again
        /// reported even on failure.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        /// <summary>
        /// Reads the same fields as unpack but with a fixed-size message block. For any nMsgLength
        /// it consumes 2+2+4+2+2+2+1024+4 = 1042 bytes, so it only matches a source that stores all
        /// 1024 message bytes.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called on the passed-in buffer itself, before any field is read, so
            // it applies to every field read below.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
            iRet = srcBuf.readInt16(ref nTableID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt16(ref nRoomID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt32(ref iSrcUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt16(ref nType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt16(ref nTalkID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt16(ref nMsgLength);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            

	        // Always reads all 1024 entries no matter what nMsgLength holds, and this method does
	        // not range-check nMsgLength. A stored length of 5 still consumes the full block.
	        for (int i=0; i < 1024; ++i) {
                    iRet = srcBuf.readInt8(ref szMsg[i]);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                    
                }
                
            
            iRet = srcBuf.readInt32(ref iDstUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            return iRet;
        }
        
        /// <summary>
        /// Renders into a fresh TdrVisualBuf and copies its text to buffer even when an error
        /// occurs, so partial output is returned together with the failing code.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        
        /// <summary>
        /// Prints each scalar field as its bracketed name and a decimal value, in the same order
        /// used for the stream. The message is printed between nMsgLength and iDstUin.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTableID]", "{0:d}", nTableID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRoomID]", "{0:d}", nRoomID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSrcUin]", "{0:d}", iSrcUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nType]", "{0:d}", nType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTalkID]", "{0:d}", nTalkID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMsgLength]", "{0:d}", nMsgLength);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            // The length is printed first and checked afterwards, so an out-of-range value still
            // appears in the text before the error is returned.
            if ( ((int)nMsgLength) < 0 ) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if ( 1024 < ((int)nMsgLength) ) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // printArray is given the element count. Its header is followed by the bytes
            // themselves, written one by one below.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szMsg]", nMsgLength);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            for (int i=0; i < ((int)nMsgLength); ++i) {
                // Each entry is formatted as 0x plus two hex digits, and the format string adds no
                // delimiter between entries. For the bytes 0x48 and 0x69 the text is "0x480x69".
                iRet = destBuf.sprintf("0x{0:x2}", szMsg[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            
            // Closes the byte list with the separator so that the iDstUin line starts cleanly
            // after it.
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDstUin]", "{0:d}", iDstUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            return iRet;
        }
        
        /// <summary>
        /// Checks the array and then defers to the stream overload, so the result is either the
        /// buffer error or the not-set code below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // No size information is defined for this record, so every call returns this code and
            // sizeInfo is never written.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        
    }
    /// <summary>
    /// A record with one 32-bit field, iReserve, that follows the same pack, unpack, load and
    /// visualize pattern as the class above.
    /// </summary>
    public class CReqFBUserEnterRoomMsgPara : tsf4g_csharp_interface{
        public int	iReserve;
        
        public static readonly uint BASEVERSION = (uint)1;
        public static readonly uint CURRVERSION = (uint)1;
        
        public CReqFBUserEnterRoomMsgPara()
        {
        }
        
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Sets the single field to the sentinel -1, matching the defaults the other records
            // use.
            iReserve = (int)-1;
            return iRet;
        }
        
        /// <summary>
        /// The same array validation and copy-back-on-success rules as the other pack overloads. On
        /// success usedSize becomes 4.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        
        /// <summary>
        /// The stream holds just iReserve as one Int32. The cut-version steps are the same as above
        /// and always settle on 1.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)	
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
            iRet = destBuf.writeInt32(iReserve);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            return iRet;
        }
        
        /// <summary>
        /// Array wrapper for unpack. It sets usedSize even on failure, which is 0 to 4 here
        /// depending on how far the read got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        /// <summary>
        /// Reads back the single Int32. On error iReserve keeps its previous value or is partly
        /// updated, as determined by readInt32.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
            iRet = srcBuf.readInt32(ref iReserve);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        /// <summary>
        /// Identical in layout to unpack for this record, since there is no array field. The
        /// difference is the disableEndian call made first on the buffer.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
            iRet = srcBuf.readInt32(ref iReserve);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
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
        /// Produces one line for iReserve, in decimal.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iReserve]", "{0:d}", iReserve);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            return iRet;
        }
        
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        
        /// <summary>
        /// Always reports that no size information is set, so the array overload can return only
        /// this code or the buffer-parameter error.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        
    }
    /// <summary>
    /// A record with two 32-bit counters, iXZCoin then iXZCount, packed in that order into 8 bytes.
    /// </summary>
    public class CXZInfo : tsf4g_csharp_interface{
        public int	iXZCoin;
        public int	iXZCount;
        
        public static readonly uint BASEVERSION = (uint)1;
        public static readonly uint CURRVERSION = (uint)1;
        
        public CXZInfo()
        {
        }
        
        /// <summary>
        /// Sets nothing, so a new instance keeps the language default of 0 for both fields, unlike
        /// the -1 sentinels used by the other two records.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }
        
        /// <summary>
        /// Same validation as the other pack overloads. On success usedSize becomes 8.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        
        /// <summary>
        /// Writes iXZCoin before iXZCount, and readers depend on that order. Swapping the two
        /// writes would swap the values on the receiving side.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)	
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
            iRet = destBuf.writeInt32(iXZCoin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = destBuf.writeInt32(iXZCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            return iRet;
        }
        
        /// <summary>
        /// Array wrapper for unpack. usedSize is taken from the read buffer whatever the outcome.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        /// <summary>
        /// Reads the two counters in pack's order. If the second read fails, iXZCoin has already
        /// been replaced.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
            iRet = srcBuf.readInt32(ref iXZCoin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt32(ref iXZCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        /// <summary>
        /// The same two reads as unpack, preceded by disableEndian on the buffer.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
            iRet = srcBuf.readInt32(ref iXZCoin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt32(ref iXZCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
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
        /// Prints both counters in decimal, each under its bracketed field name, in stream order.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iXZCoin]", "{0:d}", iXZCoin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iXZCount]", "{0:d}", iXZCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            return iRet;
        }
        
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size  > buffer.GetLength(0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        
        /// <summary>
        /// Size information is never set for this record, so this code is the only result.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        
    }
    
}
