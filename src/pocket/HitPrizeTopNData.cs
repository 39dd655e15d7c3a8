/*
 * Holds the top entries for one prize region: the region, a count, up to three TopNDataUnit
 * records and the current pool total. It converts this data to and from TDR byte buffers. The
 * byte[] overloads of pack, unpack and load check the array, then hand off to the overloads taking
 * a TdrWriteBuf or TdrReadBuf. Those handle the fields in the order nHitPrizeRegion, iTopNCount,
 * the entries, llTotalPrizeNum, and call into TopNDataUnit for each entry. iTopNCount decides how
 * many of the three slots pack, unpack and visualize handle, whereas load always reads three.
 */
using System;
using tsf4g_tdr_csharp;
 
 
 
namespace Pocket
{
    ///<summary>
    /// TopN数据
    ///</summary> 
    public class HitPrizeTopNData : tsf4g_csharp_interface 
    { 
        /// <summary>
        /// All three slots get a fresh TopNDataUnit, so every method can index slots 0 to 2 without
        /// creating objects. unpack and load fill these existing instances.
        /// </summary>
        public HitPrizeTopNData(){
            astTopNData = new TopNDataUnit[3];
            for(Int32 index=0;index<3;index++)
            {
                astTopNData[index] = new TopNDataUnit();
            }
        }
        //BASEVERSION
        public static readonly uint BASEVERSION = 1;
        //CURRVERSION
        public static readonly uint CURRVERSION = 1;
        //data member
        ///<summary>
        /// 中奖区域
        ///</summary>
        public short nHitPrizeRegion;
        ///<summary>
        /// 有效个数
        ///</summary>
        public int iTopNCount;
        ///<summary>
        ///TopN数据
        ///</summary>
        public TopNDataUnit[] astTopNData; /* [3] */
        ///<summary>
        /// 当前彩池金额
        ///</summary>
        public long llTotalPrizeNum;
        ///<summary> 
        /// construct/init
        ///</summary>
        public TdrError.ErrorType construct() 
        { 
            // construct changes no field and always returns TDR_NO_ERROR.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR; 
 
            return iRet; 
        }
 
        ///<summary> 
        /// pack
        ///<para> 将数据元包打包至一个字节流缓存中</para>
        ///</summary>
        public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty array, or a size larger than the array, before anything is
            // written.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            { 
                 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            } 
 
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer); 
             
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {  
                // buffer and usedSize are assigned only on success; on any error the caller's
                // values stay as passed.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize(); 
            }

            return iRet; 
        }
 
        ///<summary> 
        /// pack 
        ///<para> 将数据元包打包至一个字节流缓存中</para>
        ///</summary> 
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR; 
            // cutVer 0 or above CURRVERSION becomes CURRVERSION, so a request for 3 is packed as
            // version 1. This value is then passed to each entry.
            if (0 == cutVer || CURRVERSION < cutVer) 
            { 
                cutVer = CURRVERSION; 
            } 
 
            if (BASEVERSION > cutVer) 
            { 
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            } 
            
			//nHitPrizeRegion
            iRet = destBuf.writeInt16(nHitPrizeRegion);
            // Field order matters because llTotalPrizeNum follows the variable-length entry list.
            // With iTopNCount 2, the total comes right after the second entry, so a reader must
            // use the same count to find it.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//iTopNCount
            iRet = destBuf.writeInt32(iTopNCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count is checked only after it has been written, so a count of 4 or -1 returns
            // an error with the count already in the output. The valid range is 0 to 3, the length
            // of astTopNData.
            if (0 > iTopNCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (3 < iTopNCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			//astTopNData
            for (int iTopNDataIndex = 0; iTopNDataIndex < iTopNCount; iTopNDataIndex++)
            {
                // Only the first iTopNCount entries are packed. For example, a count of 1 emits
                // slot 0 and skips slots 1 and 2.
                iRet = astTopNData[iTopNDataIndex].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
			//llTotalPrizeNum
            iRet = destBuf.writeInt64(llTotalPrizeNum);
            // The total is written last whatever the count. When the count is 0, it directly
            // follows iTopNCount.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet; 
        }
 
        ///<summary> 
        /// unpack
        ///<para> 从一个输入流中解析出数据元</para>
        ///</summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Same array and size check as pack.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            { 
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            } 
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);          

            // usedSize is set even when unpacking failed, giving the reader's used size where it
            // stopped.
            usedSize = srcBuf.getUsedSize();                    

            return iRet;
        }

        ///<summary> 
        /// unpack 
        ///<para> 从一个输入流中解析出数据元</para>
        ///</summary> 
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR; 
            
            // Same version normalisation as pack.
            if (0 == cutVer || CURRVERSION < cutVer) 
            { 
                cutVer = CURRVERSION; 
            } 
 
            if (BASEVERSION > cutVer) 
            { 
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            } 

			//nHitPrizeRegion
            iRet = srcBuf.readInt16(ref nHitPrizeRegion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//iTopNCount
            iRet = srcBuf.readInt32(ref iTopNCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count is checked before any entry is read, so a value above 3 or below 0 cannot
            // index past astTopNData. Fields read so far stay overwritten on this error.
            if (0 > iTopNCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (3 < iTopNCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			//astTopNData
            for (int iTopNDataIndex = 0; iTopNDataIndex < iTopNCount; iTopNDataIndex++)
            {
                // Entries are read into the existing objects. Slots beyond the count keep their
                // previous contents.
                iRet = astTopNData[iTopNDataIndex].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
			//llTotalPrizeNum
            iRet = srcBuf.readInt64(ref llTotalPrizeNum);
            // The total is read only after the entries, so a count that differs from the writer's
            // shifts where the total is taken from.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet; 
        }
 
        ///<summary> 
        /// load
        ///<para> 加载网络序列化格式的源数据,将它解析成本地序列化格式并保存在缓冲区里</para>
        ///</summary> 
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Same array and size check as the other byte[] overloads.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            { 
                 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            } 
 
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            
            usedSize = srcBuf.getUsedSize(); 
            
            return iRet; 
        }
 
        ///<summary> 
        /// load
        ///<para> 加载网络序列化格式的源数据,将它解析成本地序列化格式并保存在缓冲区里</para>
        ///</summary> 
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // load calls disableEndian on the shared reader before reading, and each
            // TopNDataUnit.load it calls receives that same reader.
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
            //nHitPrizeRegion
            iRet = srcBuf.readInt16(ref nHitPrizeRegion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//iTopNCount
            iRet = srcBuf.readInt32(ref iTopNCount);
            // load neither range-checks iTopNCount nor uses it to bound the loop below.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//astTopNData
            for (int iTopNDataIndex = 0; iTopNDataIndex < 3; iTopNDataIndex++)
            {
                // Three entries are always consumed before the total. With iTopNCount 1, load
                // expects llTotalPrizeNum after three entries, whereas unpack expects it after
                // one.
                iRet = astTopNData[iTopNDataIndex].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
			//llTotalPrizeNum
            iRet = srcBuf.readInt64(ref llTotalPrizeNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet; 
        }
 
        ///<summary> 
        /// visualize
        ///<para> 将数据生成字符串输出</para>
        ///</summary> 
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {             
 
            // The text built by the overload below is assigned to buffer even when that overload
            // returns an error.
            TdrVisualBuf printBuf = new TdrVisualBuf(); 
            
            TdrError.ErrorType iRet = visualize(ref printBuf, indent, separator); 
            buffer = printBuf.getVisualBuf(); 
            
            return iRet; 
        }

        ///<summary> 
        /// visualize 
        ///<para> 将数据元内容输出至到一个字节流缓存</para>
        ///</summary> 
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR; 
            
			//nHitPrizeRegion
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nHitPrizeRegion]", "{0:d}", nHitPrizeRegion);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//iTopNCount
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTopNCount]", "{0:d}", iTopNCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Same 0 to 3 range as pack. An invalid count is printed, then the method returns the
            // error without printing entries or the total.
            if (0 > iTopNCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (3 < iTopNCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			//astTopNData
            for (int iTopNDataIndex = 0; iTopNDataIndex < iTopNCount; iTopNDataIndex++)
            {
                // Null slots are skipped. The constructor fills all three, so only a caller's
                // replacement can make one null.
                if (null == astTopNData[iTopNDataIndex])
                {
                    continue;
                }
                // Each entry starts with a header naming the field and its slot index.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astTopNData]", iTopNDataIndex, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // A negative indent is kept as is for the child, and a non-negative one is raised
                // by one, so indent 0 prints entry fields at indent 1.
                if (0 > indent)
                {
                    iRet = astTopNData[iTopNDataIndex].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astTopNData[iTopNDataIndex].visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
			//llTotalPrizeNum
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llTotalPrizeNum]", "{0:d}", llTotalPrizeNum);
            // The pool total is printed after the entries, even when the count is 0.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet; 
        }
 
        ///<summary> 
        /// getSizeInfo
        ///<para> 获取变长数据</para>
        ///</summary> 
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // Passing this check only leads to the overload below, which never yields a size.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            { 
                 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            } 
 
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            
            return iRet; 
        }

        ///<summary> 
        /// getSizeInfo
        ///<para> 获取变长数据</para>
        ///</summary> 
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unwritten.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 
        }
    }
 
}
