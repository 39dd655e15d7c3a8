/*
 * Holds one prize entry, a region number and a pool amount, and converts it to and from TDR
 * buffers. CHPPlayerResInfo keeps four of these and calls their buffer-wrapper overloads while
 * packing, unpacking, loading or printing itself. Each byte[] overload validates the array and
 * hands off to the overload taking a TdrWriteBuf or TdrReadBuf, which handles nHitPrizeRegion and
 * then llPrizeNum. There is no count or array here, so every method handles both fields.
 */
using tsf4g_tdr_csharp;
 
 
 
namespace Pocket
{
    ///<summary>
    /// 中奖信息
    ///</summary> 
    public class MyPrizeDataUnit : tsf4g_csharp_interface 
    { 
        /// <summary>
        /// The constructor sets nothing, so both fields start at 0 until unpack or load fills them.
        /// </summary>
        public MyPrizeDataUnit(){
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
        /// 中奖彩池金额
        ///</summary>
        public long llPrizeNum;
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
            // Rejects a null or empty array, or a size larger than the array, e.g. size 20 on a
            // 10-byte array.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            { 
                 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            } 
 
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer); 
             
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {  
                // buffer and usedSize change only when packing succeeded.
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
            // 0 or a value above CURRVERSION becomes CURRVERSION. When called from
            // CHPPlayerResInfo, cutVer arrives already normalised and passes through unchanged.
            if (0 == cutVer || CURRVERSION < cutVer) 
            { 
                cutVer = CURRVERSION; 
            } 
 
            // A version below BASEVERSION is refused before either field is written.
            if (BASEVERSION > cutVer) 
            { 
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            } 
            
            //nHitPrizeRegion
            iRet = destBuf.writeInt16(nHitPrizeRegion);
            // Writing stops at the first failing field and returns its error; the order
            // nHitPrizeRegion, llPrizeNum must match unpack and load.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//llPrizeNum
            iRet = destBuf.writeInt64(llPrizeNum);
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
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) 
            { 
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            } 
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);          

            // usedSize is set even when the read failed.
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
            // If reading llPrizeNum fails, nHitPrizeRegion has already been overwritten with the
            // newly read value.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//llPrizeNum
            iRet = srcBuf.readInt64(ref llPrizeNum);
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
            // When reached from CHPPlayerResInfo.load, the reader has already had disableEndian
            // called. Calling it here as well covers direct use of this type.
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
			//llPrizeNum
            iRet = srcBuf.readInt64(ref llPrizeNum);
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
 
            TdrVisualBuf printBuf = new TdrVisualBuf(); 
            
            TdrError.ErrorType iRet = visualize(ref printBuf, indent, separator); 
            // The text is assigned to buffer whether or not the overload below succeeded.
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
            // Both fields print in decimal at the indent given. This type adds no indent of its
            // own, so the parent's indent+1 decides how deep the entry appears.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			//llPrizeNum
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llPrizeNum]", "{0:d}", llPrizeNum);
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
            // Same range check as the other byte[] overloads; the result always comes from the
            // overload below.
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
            // Every call returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 
        }
    }
 
}
