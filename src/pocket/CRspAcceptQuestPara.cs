/*
 * Holds an accept-quest response, made of a result code and up to 50 CQuestInfoDetail entries, and
 * converts it to and from bytes with the TDR buffer classes. Encode and Decode add and drop the
 * same four-byte length-and-version header as the request type, around pack and unpack. pack and
 * unpack handle iResult and iCount themselves, then hand each of the first iCount entries to that
 * entry's own pack or unpack with the same buffer and cutVer, so the entries' bytes follow one
 * after another. load reads all 50 entries through their own load, and visualize nests each
 * entry's text one indent deeper.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace Pocket
{
	public class CRspAcceptQuestPara : tsf4g_csharp_interface, frame_encode_decode_interface
	{
	    public CRspAcceptQuestPara()
	    {
	         // All 50 entries are created up front, so construct, unpack and load can call into
	         // any slot without checking it first.
	         astQuestInfoList = new CQuestInfoDetail[50]; for (int i = 0; i<50; i++){ astQuestInfoList[i] = new CQuestInfoDetail();}
	        construct();
	    }
	
	    public static readonly uint BASEVERSION = 1;
	    /// <summary>
	    /// With CURRVERSION 1, every accepted cutVer normalises to 1; that value is passed to each
	    /// entry and written by Encode in the header.
	    /// </summary>
	    public static readonly uint CURRVERSION = 1;
	
	    public ErrorType construct()
	    {
	        ErrorType iRet = ErrorType.TDR_NO_ERROR;
	        iResult = -1;
	        iCount = 0;
	        // Each entry's construct runs in turn; the first error stops the loop and is returned,
	        // leaving the later entries unreset.
	        for (int i = 0; i<50; i++){
	            iRet = astQuestInfoList[i].construct();
	            if (iRet != ErrorType.TDR_NO_ERROR){
	                return iRet;}
	         }
	        return iRet;
	    }
	
	    public ErrorType Encode( ref byte[] buffer, ref int usedSize )
	    {
	        int iSize = 0;
	        byte[] cBuff = new byte[(1024*32 - 4)];
	        ErrorType iRet = this.pack(ref cBuff, 1024*32 - 4, ref iSize, 0);
	        if (ErrorType.TDR_NO_ERROR == iRet)
	        {
	            // Uses the same header as the request: a 20-byte body gives usedSize 24, written
	            // as 0x00 0x18, and version 1 is written as 0x00 0x01.
	            usedSize  = iSize + 4;
	
	            short uinLen = (short) usedSize;
	            uinLen = IPAddress.HostToNetworkOrder(uinLen);
	            byte[] aux1_bytes = BitConverter.GetBytes(uinLen);
	            
	            buffer[0] = aux1_bytes[0];
	            buffer[1] = aux1_bytes[1];
	
	            short version = IPAddress.HostToNetworkOrder((short) CURRVERSION );
	            byte[] aux2_bytes = BitConverter.GetBytes(version);
	
	            buffer[2] = aux2_bytes[0];
	            buffer[3] = aux2_bytes[1];
	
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
	        
	        // size includes the four header bytes, and unpack sees size - 4 bytes with cutVer 0,
	        // which means version 1.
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
	        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
	            return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
	
	        TdrWriteBuf  destBuf  = new TdrWriteBuf(ref buffer, size );
	        ErrorType iRet = pack( ref destBuf, cutVer );
	        if (iRet == ErrorType.TDR_NO_ERROR)
	        {
	            // On success buffer and usedSize are taken from the writer; on failure usedSize
	            // keeps its old value.
	            buffer = destBuf.getBeginPtr();
	            usedSize = destBuf.getUsedSize();
	        }
	
	        return iRet;
	    }
	
	    public  ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer )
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
	
	        iRet = destBuf.writeInt32( iResult );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	        // iCount is written before its range check, so a count outside 0..50 fails with its
	        // bytes already in destBuf.
	        iRet = destBuf.writeInt32( iCount );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	        if (iCount < 0)
	        {
	            return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }
	        
	        if (iCount > 50)
	        {
	            return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	        }
	        // The entries share destBuf, so each one writes right after the previous one; entries
	        // past iCount are not sent.
	        for(int i0=0;i0<iCount; ++i0)
	        {
	            iRet = astQuestInfoList[i0].pack( ref destBuf, cutVer );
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
	        // usedSize reports the bytes consumed even when unpack failed.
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
	
	
	        iRet = srcBuf.readInt32( ref iResult );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	        iRet = srcBuf.readInt32( ref iCount );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	
	        // The count is checked before the loop so that astQuestInfoList[i0] stays within its
	        // 50 slots; entries past iCount keep their old values.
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
	            iRet = astQuestInfoList[i0].unpack( ref srcBuf, cutVer );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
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
	        // This is a fixed-layout read: endian handling is switched off, and all 50 entries are
	        // loaded whatever iCount holds, with no range check on iCount.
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
	
	
	        iRet = srcBuf.readInt32( ref iResult );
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
	            iRet = astQuestInfoList[i0].load(ref srcBuf, cutVer );
	            if (iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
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
	        
	        iRet = TdrBufUtil.printVariable( ref destBuf,  indent, separator, "[iResult]", "{0:d}", iResult );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	        iRet = TdrBufUtil.printVariable( ref destBuf,  indent, separator, "[iCount]", "{0:d}", iCount );
	        if (iRet != ErrorType.TDR_NO_ERROR)
	        {
	            return iRet;
	        }
	        // iCount is printed before it is checked, so an out-of-range count appears in the
	        // output just before the error is returned.
	        if (iCount < 0)
	        {
	            return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }
	        
	        if (iCount > 50)
	        {
	            return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	        }
	        for(int i0 = 0; i0 < iCount; ++i0)
	        {
	                // A null slot is skipped without any output, so its index is missing from the
	                // text.
	                if (astQuestInfoList[i0] == null){
	                    continue;}
	            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astQuestInfoList]", i0, true);
	            if(iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	            // A negative indent is passed through unchanged; otherwise each entry is indented
	            // one level deeper than this object.
	            if(0 > indent)
	            {
	                iRet = astQuestInfoList[i0].visualize(ref destBuf, indent, separator);
	            }
	            else
	            {
	                iRet = astQuestInfoList[i0].visualize(ref destBuf, indent+1, separator);
	            }
	            if(iRet != ErrorType.TDR_NO_ERROR)
	            {
	                return iRet;
	            }
	        }
	        return iRet;
	    }
	
	    /// <summary>
	    /// After the bounds check the call always ends in TDR_ERR_HAVE_NOT_SET_SIZEINFO, and
	    /// sizeInfo is left as it was passed in.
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
	        /// Written first, and set to -1 by construct.
	        /// </summary>
	        public int iResult;
	        /// <summary>
	        /// Number of entries in use; pack, unpack and visualize require it to lie in 0..50.
	        /// </summary>
	        public int iCount;
	        public CQuestInfoDetail[] astQuestInfoList;
	};
}
