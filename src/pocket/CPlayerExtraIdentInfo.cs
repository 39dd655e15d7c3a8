/*
 * Converts a single 32-bit flag to and from TDR binary buffers, reads it from a delimited text
 * buffer, and renders it as readable text. Each byte-array entry point checks the array, wraps it
 * in a TdrWriteBuf or TdrReadBuf, and passes it to the overload of the same name that takes that
 * buffer object. Those buffer overloads do the real work, so an enclosing record can call them
 * with a buffer it already holds. Every buffer overload except visualize first normalizes the cut
 * version in the same way before touching the field.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CPlayerExtraIdentInfo : tsf4g_csharp_interface
    {
        /// <summary>
        /// This is the record's only field: pack, unpack, load and visualize each read or write
        /// just this one value, so the binary form is a single unsigned 32-bit write.
        /// </summary>
        public uint dwExtraIdentFlag;    //对应枚举类型 TEXTRAIDENTTYPE
        /// <summary>
        /// The constructor does not call construct, which here would change nothing anyway, so
        /// dwExtraIdentFlag starts at the C# default of 0.
        /// </summary>
        public CPlayerExtraIdentInfo()
        {
        }
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the accepted cut version; with both at 1 there is only
        /// one layout to produce or read.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        //
        // * -- the initalization function
        // 
        // * @return  0 -- success, >0 -- failure
        // 
        public TdrError.ErrorType construct()
        {
            // There are no defaults to set, so construct reports success and leaves
            // dwExtraIdentFlag as it is.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }

        //
        // * 打包 --- 将CPlayerExtraIdentInfo的变量按照其二进制网络传输的方式打包到buffer中
        // * @param[in] buffer 给定的输出缓冲区
        // * @param[in] size 给定的缓冲区空间大小
        // * @param[in,out] usedSize 传入已经使用了的缓冲区的大小，传出存储本结构后的缓冲区大小
        // * @param[in] cutVer 版本剪裁选项，满足 BASEVERSION <= cutVer <= CURRVERSION ,
        // *                  cutver == 0, CURRVERSION == 0表示不剪裁, 
        // *                  而其他情况将按照[BASEVERSION, cutver]闭区间来剪裁
        // * @return 成功返回TdrError::ErrorType::TDR_NO_ERROR, 出错返回其他相应的TdrError::ErrorType的值
        // 
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // A null or empty array, or a size larger than the array, is rejected before any
            // writing; for example, size 8 with a 4-byte array returns
            // TDR_ERR_INVALID_BUFFER_PARAMETER.
            if( null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            
            // The buffer reference and usedSize are updated only on success, so after a failure
            // the caller's usedSize keeps the value it came in with.
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;

        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // The cut version is normalized so that 0 becomes 1, 7 becomes 1 and 1 stays 1; while
            // both versions are 1 the check below cannot fail.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if(BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // A failed write returns the buffer's error code unchanged to the caller.
            iRet = destBuf.writeUInt32(dwExtraIdentFlag);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;

        }

        //
        // * 解包 --- 将CPlayerExtraIdentInfo的变量按照其二进制网络传输的方式从缓冲区解析出来
        // * @param[in] buffer 给定的输入缓冲区
        // * @param[in] size 给定的缓冲区的数据大小
        // * @param[in,out] usedSize 传入已经解析了的缓冲区的大小，传出包括了本结构后的缓冲区已经解析的大小
        // * @param[in] cutVer 版本剪裁选项，满足 BASEVERSION <= cutVer <= CURRVERSION ,
        // *                  cutver == 0, CURRVERSION == 0表示不剪裁, 
        // *                  而其他情况将按照[BASEVERSION, cutver]闭区间来剪裁
        // * @return 成功返回TdrError::ErrorType::TDR_NO_ERROR, 出错返回其他相应的TdrError::ErrorType的值
        // 
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            // Unlike pack, unpack sets usedSize even when reading fails, reporting how far the
            // reader got.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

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
            iRet = srcBuf.readUInt32(ref dwExtraIdentFlag);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;

        }

        //
        // * 加载 --- 将CPlayerExtraIdentInfo的变量从One-Line的定界符文本格式的缓冲区中加载出来
        // * @param[out] buffer 传出的存储加载变量的结果的缓冲区
        // * @param[in] size 缓冲区的空间大小
        // * @param[in] cutVer 版本剪裁选项，满足 BASEVERSION <= cutVer <= CURRVERSION ,
        // *                  cutver == 0, CURRVERSION == 0表示不剪裁, 
        // *                  而其他情况将按照[BASEVERSION, cutver]闭区间来剪裁
        // * @return 成功返回TdrError::ErrorType::TDR_NO_ERROR, 出错返回其他相应的TdrError::ErrorType的值
        // 
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Endian handling is switched off on the caller's buffer before the read, and nothing
            // here switches it back on, so later reads through the same buffer keep that setting.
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
            iRet = srcBuf.readUInt32(ref dwExtraIdentFlag);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;

        }
        
        
        //
        // * 可视化 --- 将CPlayerExtraIdentInfo的变量以自描述的格式可视化到缓冲区
        // * @param[out] buffer 存储可视化结果的输出缓冲区
        // * @param[in] indent 每行前导的空格的个数
        // * @param[in] separator 分割标示符，隔离域名和域值的分隔符，一般使用'='。
        // * @return 成功返回TdrError::ErrorType::TDR_NO_ERROR, 出错返回其他相应的TdrError::ErrorType的值
        // 
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // The flag is printed under the label [dwExtraIdentFlag] in decimal through the {0:d}
            // format, using the given indent and separator.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwExtraIdentFlag]", "{0:d}", dwExtraIdentFlag);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;

        }

        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // Even a valid buffer leads only to the TDR_ERR_HAVE_NOT_SET_SIZEINFO result of the
            // overload below.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }

        
        /// <summary>
        /// This overload returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and never writes
        /// sizeInfo, because this record has no size field.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            /* have not set size info, do nothing */
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        
    }// class CPlayerExtraIdentInfo

}// namespace Pocket
