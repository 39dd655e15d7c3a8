/*
 * Serializes a two-field notice, a 32-bit Uin and a fixed pair of card bytes, through the tsf4g
 * TDR buffers. The byte-array overloads of pack, unpack and load check the caller's array and wrap
 * it in a TdrWriteBuf or TdrReadBuf; visualize builds a fresh TdrVisualBuf. Each passes its buffer
 * to an overload that does the field work and stops at the first nonzero error. With no count
 * fields, the packed form is always 4 + 2 = 6 bytes, and pack, unpack and load all use the same
 * field order.
 */
namespace Pocket
{
    ///实现了接口：“tsf4g_csharp_interface”
    public class CFBGameShowCardsNotify:tsf4g_csharp_interface
    {
        /// <summary>
        /// Every method indexes both card positions without a length check, so the array must keep
        /// at least two elements.
        /// </summary>
        public CFBGameShowCardsNotify ()
        {
            szCardCharArray = new byte[2];
        }

        public static readonly uint BASEVERSION = ((uint)(1));
        public static readonly uint CURRVERSION = ((uint)(1));
        /// <summary>
        /// Leaves the fields as they are and always returns TDR_NO_ERROR.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }


        /// <summary>
        /// Rejects a null or empty array, or a size beyond its length, with
        /// TDR_ERR_INVALID_BUFFER_PARAMETER; buffer and usedSize change only when packing succeeds.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) //无效指针
               || (buffer.GetLength(0) == 0) //无效长度
               || (size > buffer.GetLength(0))) //外部长度超过实际长度
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf=new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }


        /// <summary>
        /// For dwUin 7 and cards 0x1a and 0x02, the output is the four bytes of 7 followed by 0x1a
        /// and 0x02, six bytes in all.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // cutVer 0 or any value above CURRVERSION becomes CURRVERSION; with both constants at
            // 1, every input ends up as 1 before a field is written.
            if ((cutVer == 0)
               || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet=destBuf.writeUInt32(dwUin);
            if (0 != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < 2; ++i)
            {
                iRet=destBuf.writeUInt8(szCardCharArray[i]);
                if (0 != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }


        /// <summary>
        /// usedSize is assigned after the inner unpack even if it failed, giving the bytes read up
        /// to the error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) //无效指针
               || (buffer.GetLength(0) == 0) //无效长度
               || (size > buffer.GetLength(0))) //外部长度超过实际长度
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }


        /// <summary>
        /// Reads the fields in the order pack writes them; a short buffer stops at the first
        /// failing read, and fields after that one are not read.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            //cutver
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0)
               || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet=srcBuf.readUInt32(ref dwUin);
            if (0 != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < 2; ++i)
            {
                iRet=srcBuf.readUInt8(ref szCardCharArray[i]);
                if (0 != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Same argument checks as unpack; usedSize is set whatever the inner load returns.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
          if ((buffer == null) //无效指针
             || (buffer.GetLength(0) == 0) //无效长度
             || (size > buffer.GetLength(0))) //外部长度超过实际长度
          {
              return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
          }

          tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
          tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
          usedSize = srcBuf.getUsedSize();
          return iRet;
        }


        /// <summary>
        /// Differs from unpack only by the disableEndian call before reading the same six bytes.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();//关闭主机序转换网络序

            //cutver
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0)
               || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet=srcBuf.readUInt32(ref dwUin);
            if (0 != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < 2; ++i)
            {
                iRet=srcBuf.readUInt8(ref szCardCharArray[i]);
                if (0 != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// The text is taken from the TdrVisualBuf even when formatting stopped early, so a partial
        /// dump can come back together with an error code.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return  iRet;
        }


        /// <summary>
        /// dwUin prints in decimal. The cards print under an "[szCardCharArray]" header of length 2
        /// as hex with nothing between them, so 0x1a and 0x02 come out as 0x1a0x02, followed by
        /// separator.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
            if (0 != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szCardCharArray]", 2);//C#的数据长度且在 visualize() 不能等于sizeof(),但是globalSize()可以等于sizeof()
            if (0 != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < 2; ++i)
            {
                iRet = destBuf.sprintf(@"0x{0:x2}", szCardCharArray[i]);
                if (0 != iRet)
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf(@"{0}", separator);
            if (0 != iRet)
            {
                return iRet;
            }

            return iRet;
        }


        /// <summary>
        /// Checks the length only, then forwards to the overload below, so any valid array still
        /// yields TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) //无效长度
               || (size > buffer.GetLength(0))) //外部长度超过实际长度
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);

            return iRet;
        }

        /// <summary>
        /// Reads nothing and never sets sizeInfo.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        //成员变量声明
        public uint dwUin;
        public byte[] szCardCharArray;//发牌阶段等价于可见牌; 开局阶段为私牌
    }
}
