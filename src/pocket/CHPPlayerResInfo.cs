/*
 * Holds one player's round result (uin, coins won, coin balance, experience, a result byte and up
 * to four prize entries) and moves it between the object and TDR byte buffers. Each byte[]
 * overload of pack, unpack and load checks the array, wraps it in a TdrWriteBuf or TdrReadBuf, and
 * hands off to the overload that takes that wrapper. That overload writes or reads the fields in
 * declaration order, then calls the same method on each MyPrizeDataUnit in astMyPrizeDataArray.
 * nHitPrizeRegionCount decides how many of the four prize slots pack, unpack and visualize touch,
 * while load always reads all four. visualize renders the same fields as indented text through
 * TdrBufUtil.printVariable.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
    ///<summary>
    /// 游戏结果中增加竞猜冠军信息
    ///</summary> 
    public class CHPPlayerResInfo : tsf4g_csharp_interface 
    { 
        /// <summary>
        /// Fills all four prize slots with fresh MyPrizeDataUnit objects, so pack, unpack, load and
        /// visualize can index any slot from 0 to 3 without creating objects. unpack and load
        /// overwrite these same instances rather than allocating new ones.
        /// </summary>
        public CHPPlayerResInfo(){
            astMyPrizeDataArray = new MyPrizeDataUnit[4];
            for(Int32 index=0;index<4;index++)
            {
                astMyPrizeDataArray[index] = new MyPrizeDataUnit();
            }
        }
        //BASEVERSION
        public static readonly uint BASEVERSION = 1;
        //CURRVERSION
        public static readonly uint CURRVERSION = 1;
        //data member
        ///<summary>
        /// Uin
        ///</summary>
        public uint dwUin;
        ///<summary>
        /// 赢的金币数量
        ///</summary>
        public long llWinCoinNum;
        ///<summary>
        /// 当前金币数量
        ///</summary>
        public long llCoinNum;
        ///<summary>
        /// 本局获得的经验
        ///</summary>
        public int iExp;
        ///<summary>
        /// 本局结果
        ///</summary>
        public sbyte chGameResult;
        ///<summary>
        /// 中奖区域数
        ///</summary>
        public short nHitPrizeRegionCount;
        ///<summary>
        /// 我的中奖信息
        ///</summary>
        public MyPrizeDataUnit[] astMyPrizeDataArray; /* [4] */
        ///<summary> 
        /// construct/init
        ///</summary>
        public TdrError.ErrorType construct() 
        { 
            // construct leaves every field as it is and always returns TDR_NO_ERROR.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR; 
 
            return iRet; 
        }
 
        ///<summary> 
        /// pack
        ///<para> 将数据元包打包至一个字节流缓存中</para>
        ///</summary>
        public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty array and any size larger than the array. For example, size
            // 64 on a 32-byte array fails here before anything is written.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            { 
                 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            } 
 
            // The writer wraps the caller's array, and the overload below does the actual field
            // writing into it.
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer); 
             
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {  
                // buffer and usedSize are assigned only when packing succeeded. On any error, the
                // caller's usedSize keeps the value it was passed in with.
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
            // Normalises the requested version: 0 or anything above CURRVERSION means the current
            // version, so with both versions at 1 a cutVer of 0 or 7 becomes 1. This normalised
            // value is what gets passed down to every prize unit.
            if (0 == cutVer || CURRVERSION < cutVer) 
            { 
                cutVer = CURRVERSION; 
            } 
 
            // A version older than BASEVERSION is refused before any field is written.
            if (BASEVERSION > cutVer) 
            { 
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            } 
            
			//dwUin
            iRet = destBuf.writeUInt32(dwUin);
            // Fields go out in the fixed order dwUin, llWinCoinNum, llCoinNum, iExp, chGameResult,
            // nHitPrizeRegionCount, then the prize entries. unpack and load read in this same
            // order, so reordering here breaks both. The first failing write ends packing with
            // that write's error.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//llWinCoinNum
            iRet = destBuf.writeInt64(llWinCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//llCoinNum
            iRet = destBuf.writeInt64(llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//iExp
            iRet = destBuf.writeInt32(iExp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//chGameResult
            iRet = destBuf.writeInt8(chGameResult);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//nHitPrizeRegionCount
            iRet = destBuf.writeInt16(nHitPrizeRegionCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count is range-checked only after it has been written, so a count of -1 or 5
            // returns an error with the count already in the output. Valid counts run from 0 to 4,
            // the length of astMyPrizeDataArray.
            if (0 > nHitPrizeRegionCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (4 < nHitPrizeRegionCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			//astMyPrizeDataArray
            for (int iMyPrizeDataArrayIndex = 0; iMyPrizeDataArrayIndex < nHitPrizeRegionCount; iMyPrizeDataArrayIndex++)
            {
                // Only the first nHitPrizeRegionCount slots are packed. A count of 2 emits slots 0
                // and 1 and ignores slots 2 and 3; a count of 0 ends the output right after the
                // count field.
                iRet = astMyPrizeDataArray[iMyPrizeDataArrayIndex].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet; 
        }
 
        ///<summary> 
        /// unpack
        ///<para> 从一个输入流中解析出数据元</para>
        ///</summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Same array and size check as pack; nothing is read if it fails.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            { 
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            } 
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);          

            // usedSize is assigned even when unpacking failed, reporting the reader's used size at
            // the point where it stopped.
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
            
            // Same version normalisation as pack: 0 or a value above CURRVERSION becomes
            // CURRVERSION.
            if (0 == cutVer || CURRVERSION < cutVer) 
            { 
                cutVer = CURRVERSION; 
            } 
 
            if (BASEVERSION > cutVer) 
            { 
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            } 

		 	//dwUin
            iRet = srcBuf.readUInt32(ref dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		 	//llWinCoinNum
            iRet = srcBuf.readInt64(ref llWinCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		 	//llCoinNum
            iRet = srcBuf.readInt64(ref llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		 	//iExp
            iRet = srcBuf.readInt32(ref iExp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		 	//chGameResult
            iRet = srcBuf.readInt8(ref chGameResult);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		 	//nHitPrizeRegionCount
            iRet = srcBuf.readInt16(ref nHitPrizeRegionCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The count read from the input is checked before any prize entry is read, because a
            // negative value or one above 4 would index outside astMyPrizeDataArray. The fields
            // read before this point stay overwritten when the error is returned.
            if (0 > nHitPrizeRegionCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (4 < nHitPrizeRegionCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
		 	//astMyPrizeDataArray
            for (int iMyPrizeDataArrayIndex = 0; iMyPrizeDataArrayIndex < nHitPrizeRegionCount; iMyPrizeDataArrayIndex++)
            {
                // Only count entries are read into the existing objects. Slots beyond the count
                // keep whatever values they held before.
                iRet = astMyPrizeDataArray[iMyPrizeDataArrayIndex].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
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
            // load calls disableEndian on the shared reader before reading anything; this call and
            // the fixed-size loop below are what set it apart from unpack. The nested load of each
            // prize unit calls disableEndian again on the same reader.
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
            //dwUin
            iRet = srcBuf.readUInt32(ref dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//llWinCoinNum
            iRet = srcBuf.readInt64(ref llWinCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//llCoinNum
            iRet = srcBuf.readInt64(ref llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//iExp
            iRet = srcBuf.readInt32(ref iExp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//chGameResult
            iRet = srcBuf.readInt8(ref chGameResult);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//nHitPrizeRegionCount
            iRet = srcBuf.readInt16(ref nHitPrizeRegionCount);
            // load takes whatever count it reads and does not use it to bound the loop below.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//astMyPrizeDataArray
            for (int iMyPrizeDataArrayIndex = 0; iMyPrizeDataArrayIndex < 4; iMyPrizeDataArrayIndex++)
            {
                // All four slots are read regardless of nHitPrizeRegionCount. For example, a count
                // of 1 still consumes four prize entries, so load's input must hold four.
                iRet = astMyPrizeDataArray[iMyPrizeDataArrayIndex].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet; 
        }
 
        ///<summary> 
        /// visualize
        ///<para> 将数据生成字符串输出</para>
        ///</summary> 
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {             
 
            // A fresh text buffer is filled by the overload below. Its text is assigned to buffer
            // even if visualizing stopped with an error, in which case buffer holds the lines
            // produced so far.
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
            
            //dwUin
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//llWinCoinNum
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llWinCoinNum]", "{0:d}", llWinCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//llCoinNum
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llCoinNum]", "{0:d}", llCoinNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//iExp
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExp]", "{0:d}", iExp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//chGameResult
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGameResult]", "0x{0:x2}", chGameResult);
            // The result byte just printed uses the hex format 0x{0:x2}, while every other field
            // here is printed in decimal.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//nHitPrizeRegionCount
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nHitPrizeRegionCount]", "{0:d}", nHitPrizeRegionCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // visualize enforces the same 0 to 4 range as pack. An out-of-range count is printed
            // first, then reported as an error with no prize entries printed.
            if (0 > nHitPrizeRegionCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (4 < nHitPrizeRegionCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			//astMyPrizeDataArray
            for (int iMyPrizeDataArrayIndex = 0; iMyPrizeDataArrayIndex < nHitPrizeRegionCount; iMyPrizeDataArrayIndex++)
            {
                // Null slots are skipped without output. The constructor fills every slot, so this
                // case only arises if a caller replaced an element with null.
                if (null == astMyPrizeDataArray[iMyPrizeDataArrayIndex])
                {
                    continue;
                }
                // Each entry is introduced by a header carrying the field name and the slot index,
                // and the entry's own fields follow.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astMyPrizeDataArray]", iMyPrizeDataArrayIndex, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // A negative indent is passed to the child unchanged, while a non-negative one is
                // increased by one so the nested fields sit a level deeper. For example, indent 2
                // prints the entry's fields at indent 3.
                if (0 > indent)
                {
                    iRet = astMyPrizeDataArray[iMyPrizeDataArrayIndex].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astMyPrizeDataArray[iMyPrizeDataArrayIndex].visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet; 
        }
 
        ///<summary> 
        /// getSizeInfo
        ///<para> 获取变长数据</para>
        ///</summary> 
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // The range check matches the other overloads, but whatever passes it gets its result
            // from the overload below.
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
            // Every call returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, and sizeInfo is never written.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 
        }
    }
 
}
