/*
 * Holds the fields of an accept-quest request and converts them to and from bytes through the TDR
 * buffer classes. Encode packs the fields into a scratch buffer and then puts a four-byte header
 * of big-endian length and version in front of the body; Decode drops those four bytes and unpacks
 * the rest. The pack and unpack overloads share one field order and one version rule. A cutVer of
 * 0, or one above CURRVERSION, means the current version, and a field tagged with a VERSION_
 * constant is written or read only when cutVer reaches it. load reads a fixed-size layout instead,
 * and visualize renders the fields as text.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace Pocket
{
	public class CReqAcceptQuestPara : tsf4g_csharp_interface, frame_encode_decode_interface
	{
	    /// <summary>
	    /// The arrays are allocated before construct runs, so construct only sets scalars, and
	    /// QuestID and szOpenId start as all zeros.
	    /// </summary>
	    public CReqAcceptQuestPara()
	    {
	         QuestID = new int[50]; 
	        szOpenId = new byte[64]; 
	        construct();
	    }
	
	    /// <summary>
	    /// This is the lowest cutVer that pack, unpack and load accept once cutVer has been
	    /// normalised.
	    /// </summary>
	    public static readonly uint BASEVERSION = 1;
	    public static readonly uint CURRVERSION = 5;
	    /// <summary>
	    /// szOpenId and iPlatID are on the wire only when the effective version is 5 or more; at
	    /// cutVer 3, for example, both are skipped.
	    /// </summary>
	    public static readonly uint VERSION_szOpenId = 5;
	    public static readonly uint VERSION_iPlatID = 5;
	
	    /// <summary>
	    /// Always returns TDR_NO_ERROR and leaves the contents of both arrays untouched.
	    /// </summary>
	    public ErrorType construct()
	    {
	        ErrorType iRet = ErrorType.TDR_NO_ERROR;
	        ullUin = 1;
	        iCount = 0;
	        iPlatID = 0;
	        return iRet;
	    }
	
	    public ErrorType Encode( ref byte[] buffer, ref int usedSize )
	    {
	        int iSize = 0;
	        // The body may take at most 32*1024 - 4 = 32764 bytes, which leaves room for the four
	        // header bytes.
	        byte[] cBuff = new byte[(1024*32 - 4)];
	        ErrorType iRet = this.pack(ref cBuff, 1024*32 - 4, ref iSize, 0);
	        if (ErrorType.TDR_NO_ERROR == iRet)
	        {
	            // Example: a 32-byte body gives usedSize 36, which is stored in buffer[0..1] as
	            // 0x00 0x24 after the big-endian conversion.
	            usedSize  = iSize + 4;
	
	            short uinLen = (short) usedSize;
	            uinLen = IPAddress.HostToNetworkOrder(uinLen);
	            byte[] aux1_bytes = BitConverter.GetBytes(uinLen);
	            
	            buffer[0] = aux1_bytes[0];
	            buffer[1] = aux1_bytes[1];
	
	            // Version 5 is stored in buffer[2..3] as the bytes 0x00 0x05.
	            short version = IPAddress.HostToNetworkOrder((short) CURRVERSION );
	            byte[] aux2_bytes = BitConverter.GetBytes(version);
	
	            buffer[2] = aux2_bytes[0];
	            buffer[3] = aux2_bytes[1];
	
	            // buffer must already hold at least usedSize bytes, because the body is copied in
	            // right after the header.
	            for (int i = 4; i < usedSize; i++)
	            {
	                buffer[i] = cBuff[i - 4];
	            }
	        }
	        else
	            usedSize = 0;
	
	        return iRet;
	    }
	
	    public ErrorType Decode( ref byte[] buffer, int size )
	    {
	//send 时,两字节的长度 + 两字节的版本号 
	        byte[] cBuff = new byte[size];
	        
	        // The header bytes are skipped without being read, and unpack gets cutVer 0, so the
	        // body is always parsed as CURRVERSION; size counts the header, so it must be at least
	        // 4.
	        for (int i = 4; i < size; i++) // read BigEndian format message
	        {
	            cBuff[i - 4] = buffer[i];
	        }
	        int iSize = 0;
	        ErrorType iRet = this.unpack(ref cBuff, size - 4, ref iSize, 0);
	        return iRet;
	    }
	
	    public ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer )
	    {
	        // A null or empty array, or a size larger than the array, is rejected before anything
	        // is written.
	        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
	            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
	
	        TdrWriteBuf  destBuf  = new TdrWriteBuf(ref buffer, size );
	        ErrorType iRet = pack( ref destBuf, cutVer );
	        if (iRet == ErrorType.TDR_NO_ERROR)
	        {
	            // On success the caller's reference is replaced by the writer's buffer and
	            // usedSize gets the bytes written; on failure usedSize keeps its old value.
	            buffer = destBuf.getBeginPtr();
	            usedSize = destBuf.getUsedSize();
	        }
	
	        return iRet;
	    }
	
	    public  ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer )
	    {
	        ErrorType iRet = ErrorType.TDR_NO_ERROR;
	        // Normalises cutVer: 0, or anything above 5, becomes 5.
	        if (cutVer == 0 || CURRVERSION < cutVer)
	        {
	            cutVer = CURRVERSION;
	        }
	
	        if (cutVer < BASEVERSION)
	        {
	            return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
	
	        iRet = destBuf.writeUInt64( ullUin );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	        // iCount is written before its range is checked, so a bad count fails after its bytes
	        // are already in destBuf.
	        iRet = destBuf.writeInt32( iCount );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	        if (iCount < 0)
	        {
	            return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }
	        
	        // Only the first iCount entries of QuestID are written, so the count must lie in
	        // 0..50.
	        if (iCount > 50)
	        {
	            return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	        }
	        for(int i0=0;i0<iCount; ++i0)
	        {
	        
	            iRet = destBuf.writeInt32( QuestID[i0] );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	        }
	
	        if (VERSION_szOpenId <= cutVer)
	        {
	            // Reserves four bytes for a length, writes the string and a terminating zero byte,
	            // then goes back and fills in the number of bytes written. For example, three
	            // characters give a length of 3 + 1 = 4.
	            int sizePos0 = destBuf.getUsedSize();
	            iRet = destBuf.reserve(sizeof(UInt32));
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	
	            int posBegin0 = destBuf.getUsedSize();
	            int len = TdrTypeUtil.cstrlen(szOpenId);
	            // At most 63 characters are allowed, so with its zero byte the string still fits
	            // the 64-byte field.
	            if (len >= 64)
	            {
	                return ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
	            }
	            iRet = destBuf.writeCString(szOpenId,len);
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	            iRet = destBuf.writeUInt8( 0 );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	
	            int written_size0 = destBuf.getUsedSize() - posBegin0;
	            iRet = destBuf.writeUInt32( (UInt32)(written_size0), sizePos0);
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	
	        }
	        
	        if (VERSION_iPlatID <= cutVer)
	        {
	            iRet = destBuf.writeInt32( iPlatID );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	
	        }
	        return iRet;
	    }
	
	    public ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer )
	    {
	        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
	            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
	
	        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
	        ErrorType iRet = unpack( ref srcBuf, cutVer );
	        // usedSize is set even on failure, to how far the reader got.
	        usedSize = srcBuf.getUsedSize();
	        return iRet;
	    }
	
	    public ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer )
	    {
	        ErrorType iRet = ErrorType.TDR_NO_ERROR;
	        if (cutVer == 0 || CURRVERSION < cutVer)
	        {
	            cutVer = CURRVERSION;
	        }
	
	        if (cutVer < BASEVERSION)
	        {
	            return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
	
	
	        // Fields are read in the same order pack writes them: ullUin, iCount, the QuestID
	        // entries, then the versioned fields.
	        iRet = srcBuf.readUInt64( ref ullUin );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	        iRet = srcBuf.readInt32( ref iCount );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	        // The count is range-checked before the loop so that QuestID[i0] cannot run past its
	        // 50 slots.
	        if (iCount < 0)
	        {
	            return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }
	        
	        if (iCount > 50)
	        {
	            return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	        }
	        for(int i0=0;i0<iCount; ++i0)
	        {
	        
	            iRet = srcBuf.readInt32(ref QuestID[i0] );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	        }
	        if (VERSION_szOpenId <= cutVer)
	        {
	            UInt32 size0 = 0;
	            iRet = srcBuf.readUInt32(ref size0);
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	
	            // The length prefix must fit in the bytes left, fit in the 64-byte array, and be
	            // at least 1 to hold the terminator.
	            if ((int)size0 > srcBuf.getLeftSize())
	            {
	                return ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
	            }
	
	            if ((int)size0 > szOpenId.GetLength(0))
	            {
	                return ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
	            }
	            if (1 > size0)
	            {
	                return ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	            }
	            iRet = srcBuf.readCString(ref szOpenId, (int)size0 );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	            // The string must end in a zero byte exactly at size0 - 1, with no zero before it.
	            // For size0 4, three characters plus a zero pass, while 'a', zero, 'c', zero gives
	            // cstrlen 1, so 2 != 4 and the read fails.
	            if (szOpenId[size0 - 1] != 0) {
	                return ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	            }
	            int str_len0 = (int) TdrTypeUtil.cstrlen(szOpenId) + 1;
	            if (size0 != str_len0) {
	                return ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	            }
	        }
	        else
	        {
	        }
	        
	        if (VERSION_iPlatID <= cutVer)
	        {
	            iRet = srcBuf.readInt32( ref iPlatID );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	
	        }
	        else
	        {
	            // Below version 5 the field is absent, so iPlatID falls back to 0, while szOpenId
	            // keeps whatever it held before.
	            iPlatID = 0;
	        }
	        return iRet;
	    }
	
	    public  ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer )
	    {
	        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
	            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
	
	        TdrReadBuf srcBuf = new TdrReadBuf( ref buffer , size );
	        ErrorType iRet = load( ref srcBuf, cutVer );
	        usedSize = srcBuf.getUsedSize();
	        return iRet;
	    }
	    
	    // 故意增加,以和具体的pack结果保持兼容(windows下按1对齐,实际无需此接口)
	    public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer ) 
	    {
	        // load reads a fixed layout: endian handling is switched off, all 50 QuestID slots and
	        // all 64 szOpenId bytes are read whatever iCount says, and iCount is not
	        // range-checked. At version 5 that is 8 + 4 + 200 + 64 + 4 = 280 bytes.
	        srcBuf.disableEndian();
	        ErrorType iRet = ErrorType.TDR_NO_ERROR;
	        if (cutVer == 0 || CURRVERSION < cutVer)
	        {
	            cutVer = CURRVERSION;
	        }
	
	        if (cutVer < BASEVERSION)
	        {
	            return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
	
	
	        iRet = srcBuf.readUInt64( ref ullUin );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	        iRet = srcBuf.readInt32( ref iCount );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	
	        for(int i0=0;i0<50; ++i0)
	        {
	        
	            iRet = srcBuf.readInt32(ref QuestID[i0] );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	        }
	        if (VERSION_szOpenId <= cutVer)
	        {
	            int size0 = 64;
	            iRet = srcBuf.readCString(ref szOpenId, size0 );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	        }
	        else
	        {
	        }
	        
	        if (VERSION_iPlatID <= cutVer)
	        {
	            iRet = srcBuf.readInt32( ref iPlatID );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	
	        }
	        else
	        {
	            iPlatID = 0;
	        }
	        return iRet;
	    }
	
	    public  ErrorType visualize( ref string buffer, int indent, char separator )
	    {
	        TdrVisualBuf destBuf = new TdrVisualBuf();
	        ErrorType iRet = visualize( ref destBuf, indent, separator );
	        // The text is returned even when rendering stopped on an error.
	        buffer = destBuf.getVisualBuf();
	        return iRet;
	    }
	
	    public ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator )
	    {
	        ErrorType iRet = ErrorType.TDR_NO_ERROR;
	        
	        iRet = TdrBufUtil.printVariable( ref destBuf,  indent, separator, "[ullUin]", "{0:d}", ullUin );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	        iRet = TdrBufUtil.printVariable( ref destBuf,  indent, separator, "[iCount]", "{0:d}", iCount );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	        // iCount is printed before it is checked, so an out-of-range count still appears in
	        // the output, and rendering stops before the array.
	        if (iCount < 0)
	        {
	            return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }
	        
	        if (iCount > 50)
	        {
	            return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	        }
	        // Prints the array label, then each of the first iCount values, then one separator to
	        // close the array.
	        iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[QuestID]", iCount);
	        if(iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	        for (int j0 = 0; j0 < iCount; ++j0)
	        {
	            iRet = destBuf.sprintf("{0:d}", QuestID[j0]);
	        	if(iRet != ErrorType.TDR_NO_ERROR)
	        	{
	            	return iRet;
	        	}
	        }
	        iRet = destBuf.sprintf("{0}", separator);
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	        // szOpenId and iPlatID are printed whatever version the data came from.
	        iRet = TdrBufUtil.printString( ref destBuf,  indent, separator, "[szOpenId]",  szOpenId );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	        iRet = TdrBufUtil.printVariable( ref destBuf,  indent, separator, "[iPlatID]", "{0:d}", iPlatID );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	        return iRet;
	    }
	
	    /// <summary>
	    /// Checks the buffer bounds and then delegates; the inner overload always returns
	    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is never set.
	    /// </summary>
	    public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	    {
	        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
	            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
	        TdrReadBuf srcBuf  = new TdrReadBuf( ref buffer, size );
	        ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo );
	        return iRet;
	    }
	
	    public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	    {
	        return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }
	
	        /// <summary>
	        /// Written first, as 64 bits, and set to 1 by construct.
	        /// </summary>
	        public UInt64 ullUin;
	        /// <summary>
	        /// Number of QuestID entries in use; pack, unpack and visualize require it to lie in
	        /// 0..50.
	        /// </summary>
	        public int iCount;
	        public int[] QuestID;
	        /// <summary>
	        /// A fixed 64-byte, zero-terminated buffer: pack sends only up to the first zero, while
	        /// load always reads all 64 bytes.
	        /// </summary>
	        public byte[] szOpenId;
	        public int iPlatID;
	};
}
