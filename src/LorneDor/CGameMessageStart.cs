/*
 * Moves a fixed-layout record between its public fields and TDR buffers in three ways: pack writes
 * it, unpack reads the same variable-length layout back, and load reads a fixed-length layout in
 * which every array slot is present. Each byte-array overload checks the caller's buffer, wraps it
 * in a TdrWriteBuf or TdrReadBuf and delegates to the buffer overload, which is also the form used
 * when this record sits inside a larger one. The nested stDefaultCueAttr is handled by calling its
 * same-named method mid-stream, so it shares the outer buffer's position. visualize renders the
 * fields as text, and the size-info query always reports that none is set.
 */
using System;
using tsf4g_tdr_csharp;

namespace LorneDor
{
    public class CGameMessageStart : tsf4g_csharp_interface
    {
        public  uint dwStartTime;
        public  byte bGamePointNum;
        /// <summary>
        /// Holds at most two entries; pack, unpack and visualize touch only the first bGamePointNum
        /// of them.
        /// </summary>
        public  byte[] szGamePointList;
        public  CCueAttrInfo stDefaultCueAttr;
        /// <summary>
        /// Signed count shared by all three ExtPara arrays: pack, unpack and visualize accept 0 to
        /// 3, reject negatives with TDR_ERR_MINUS_REFER_VALUE and values above 3 with
        /// TDR_ERR_REFER_SURPASS_COUNT.
        /// </summary>
        public  sbyte chPlayerCnt;
        public  int[] ExtParaOne;
        public  int[] ExtParaTwo;
        public  int[] ExtParaThree;
        /// <summary>
        /// Allocates every array at full capacity, plus the nested record, so indexing up to the
        /// count limits and load's fill of every slot never need a resize.
        /// </summary>
        public CGameMessageStart()
        {
            szGamePointList = new byte[(int)(2)];
            stDefaultCueAttr = new CCueAttrInfo();
            ExtParaOne = new int[(int)(3)];
            ExtParaTwo = new int[(int)(3)];
            ExtParaThree = new int[(int)(3)];
        }
        /// <summary>
        /// With both versions at 1, any cutVer passed in is clamped to 1, so the too-small version
        /// check cannot fire while these values are equal.
        /// </summary>
        public  static readonly uint BASEVERSION = 1;
        public  static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
	        return iRet;
        }
        /// <summary>
        /// On success, buffer is replaced by the write buffer's begin pointer and usedSize gets the
        /// bytes written; on any error, usedSize keeps whatever the caller passed in.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
	        {
		        buffer = destBuf.getBeginPtr();
		        usedSize = destBuf.getUsedSize();
	        }
	        
	        return iRet;
        }
        /// <summary>
        /// Writes, in order: 4-byte dwStartTime, 1-byte bGamePointNum, that many bytes of
        /// szGamePointList, the nested record, 1-byte chPlayerCnt, then chPlayerCnt 4-byte values
        /// from each ExtPara array in turn. For example, bGamePointNum 2 and chPlayerCnt 3 give
        /// 4+1+2+1+36 = 44 bytes plus whatever the nested record writes. Each step returns the
        /// first non-success result it gets.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
	        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	        // A cutVer of 0 means current, and anything newer than CURRVERSION is capped to it, so
	        // the nested record receives the same normalized version.
	        if (0 == cutVer || CURRVERSION < cutVer)
	        {
		        cutVer = CURRVERSION;
	        }
	        if (BASEVERSION > cutVer)
	        {
		        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
	
            iRet = destBuf.writeUInt32( dwStartTime );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            iRet = destBuf.writeUInt8( bGamePointNum );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			// The count byte has already been written when this bound is checked, so an
			// out-of-range count leaves a partial record in the buffer behind the error.
			if (2 < bGamePointNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            for (int i = 0;i<bGamePointNum; i++)
            {
	            iRet = destBuf.writeUInt8( szGamePointList[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
            iRet = stDefaultCueAttr.pack(ref destBuf, cutVer);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            iRet = destBuf.writeInt8( chPlayerCnt );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			// Checked after the count byte is written; a count of -1 or 4 stops packing here
			// before any ExtPara value goes out.
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            for (int i = 0;i<chPlayerCnt; i++)
            {
	            iRet = destBuf.writeInt32( ExtParaOne[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
			// The same bound test runs before each array because all three arrays are sized by the
			// one count.
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            for (int i = 0;i<chPlayerCnt; i++)
            {
	            iRet = destBuf.writeInt32( ExtParaTwo[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            for (int i = 0;i<chPlayerCnt; i++)
            {
	            iRet = destBuf.writeInt32( ExtParaThree[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
	        return iRet;
        }
        /// <summary>
        /// Wraps the first size bytes of buffer for reading and reports the bytes consumed in
        /// usedSize even when unpacking fails, so a caller can see where a read stopped.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

		    TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		    usedSize = srcBuf.getUsedSize();

		    return iRet;
        }
        /// <summary>
        /// Reads the exact layout pack writes; array slots beyond the counts keep whatever values
        /// they held before the call.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
	        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	        if (0 == cutVer || CURRVERSION < cutVer)
	        {
		        cutVer = CURRVERSION;
	        }
	        if (BASEVERSION > cutVer)
	        {
		        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
 	
            iRet = srcBuf.readUInt32( ref dwStartTime );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            iRet = srcBuf.readUInt8( ref bGamePointNum );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			// Rejects a count above 2 before the loop indexes szGamePointList, whose length is 2.
			if (2 < bGamePointNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            for (int i = 0;i<bGamePointNum; i++)
            {
	            iRet = srcBuf.readUInt8( ref szGamePointList[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
            // The nested record continues from the current read position, so its bytes must sit
            // between the point list and chPlayerCnt.
            iRet = stDefaultCueAttr.unpack(ref srcBuf, cutVer);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            iRet = srcBuf.readInt8( ref chPlayerCnt );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			// A negative signed byte, such as 0xFF read as -1, is rejected here, as is any count
			// above the 3-slot arrays.
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            for (int i = 0;i<chPlayerCnt; i++)
            {
	            iRet = srcBuf.readInt32( ref ExtParaOne[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            for (int i = 0;i<chPlayerCnt; i++)
            {
	            iRet = srcBuf.readInt32( ref ExtParaTwo[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            for (int i = 0;i<chPlayerCnt; i++)
            {
	            iRet = srcBuf.readInt32( ref ExtParaThree[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
	        return iRet;
        }

        /// <summary>
        /// Same buffer checks and usedSize reporting as unpack, but reads with the fixed-length
        /// layout of load.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size,ref int usedSize, UInt32 cutVer)
        {
		    if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		    usedSize = srcBuf.getUsedSize();
		
		    return iRet;
        }
        /// <summary>
        /// Reads the fixed layout: 4-byte dwStartTime, count byte, both point bytes, the nested
        /// record via its load, count byte, then all 3 values of each ExtPara array. That is
        /// 4+1+2+1+36 = 44 bytes plus the nested record, whatever the counts are, and the counts
        /// are stored as read without range checks.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // Turns off the read buffer's endian handling before any read; the nested record's
            // load receives this same buffer, and the setting stays on it after return.
            srcBuf.disableEndian();
	        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	        if (0 == cutVer || CURRVERSION < cutVer)
	        {
		        cutVer = CURRVERSION;
	        }
	        if (BASEVERSION > cutVer)
	        {
		        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
 	
            iRet = srcBuf.readUInt32( ref dwStartTime );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            iRet = srcBuf.readUInt8( ref bGamePointNum );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            for (int i = 0;i<2; i++)
            {
	            iRet = srcBuf.readUInt8( ref szGamePointList[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
            iRet = stDefaultCueAttr.load(ref srcBuf, cutVer);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            iRet = srcBuf.readInt8( ref chPlayerCnt );
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            for (int i = 0;i<3; i++)
            {
	            iRet = srcBuf.readInt32( ref ExtParaOne[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
            for (int i = 0;i<3; i++)
            {
	            iRet = srcBuf.readInt32( ref ExtParaTwo[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
            for (int i = 0;i<3; i++)
            {
	            iRet = srcBuf.readInt32( ref ExtParaThree[i] );
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
		            return iRet;
	            }
            }
	        return iRet;
        }
        /// <summary>
        /// Builds text in a fresh TdrVisualBuf and hands back its contents even when rendering
        /// stopped early on an error, so buffer may hold partial output.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
	        TdrVisualBuf visualBuf = new TdrVisualBuf();
	        TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();
	        return iRet;
        }

        /// <summary>
        /// Prints each field in declaration order under its bracketed name: dwStartTime and ExtPara
        /// values in decimal, counts and point bytes as two-digit hex. Each array's elements follow
        /// a printArray header via sprintf and are closed by the separator.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
	        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwStartTime]", "{0:d}", dwStartTime);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bGamePointNum]", "0x{0:x2}", bGamePointNum);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			// The same count limits as pack apply, so a record holding an out-of-range count
			// prints only up to that field and then returns the error.
			if (2 < bGamePointNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szGamePointList]",bGamePointNum);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            for (int i = 0;i < bGamePointNum; i++)
            {
 	            iRet = destBuf.sprintf("0x{0:x2}", szGamePointList[i]);
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
                     return iRet;
	            }
            }
 	        iRet = destBuf.sprintf("{0}", separator);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDefaultCueAttr]", true);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
	        // A negative indent is passed down unchanged, while a non-negative one grows by one so
	        // the nested record's lines sit a level deeper; an indent of 2 becomes 3.
	        if (0 > indent)
	        {
                iRet = stDefaultCueAttr.visualize(ref destBuf, indent, separator);
	        }
	        else
	        {
		        iRet = stDefaultCueAttr.visualize(ref destBuf, indent+1, separator);
	        }
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPlayerCnt]", "0x{0:x2}", chPlayerCnt);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[ExtParaOne]",chPlayerCnt);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            for (int i = 0;i < chPlayerCnt; i++)
            {
 	            iRet = destBuf.sprintf("{0:d}", ExtParaOne[i]);
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
                     return iRet;
	            }
            }
 	        iRet = destBuf.sprintf("{0}", separator);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[ExtParaTwo]",chPlayerCnt);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            for (int i = 0;i < chPlayerCnt; i++)
            {
 	            iRet = destBuf.sprintf("{0:d}", ExtParaTwo[i]);
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
                     return iRet;
	            }
            }
 	        iRet = destBuf.sprintf("{0}", separator);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
			if (0 > chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (3 < chPlayerCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[ExtParaThree]",chPlayerCnt);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
            for (int i = 0;i < chPlayerCnt; i++)
            {
 	            iRet = destBuf.sprintf("{0:d}", ExtParaThree[i]);
	            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	            {
                     return iRet;
	            }
            }
 	        iRet = destBuf.sprintf("{0}", separator);
	        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
		        return iRet;
	        }
	        return iRet;
        }
        /// <summary>
        /// Checks size against the buffer and delegates, but the delegate never reads the buffer or
        /// sets sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
		    if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
		
		    return iRet;

        }
        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO unconditionally and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

        }
    }
}
