/*
 * Serializes a game-end notice through the tsf4g TDR buffers; it holds up to five per-player
 * result records and up to five 64-bit prize-pool values. Each byte-array method either wraps the
 * caller's array in a TdrWriteBuf or TdrReadBuf, or builds a TdrVisualBuf, and hands it to a
 * buffer overload, which does the field work and returns the first nonzero error. pack and unpack
 * handle a count byte followed by only that many entries. load reads a count byte and then all
 * five slots of each array. Player records are delegated to CFBPlayerResInfo, which follows the
 * same overload pattern, and the arrays are created once in the constructor.
 */
namespace Pocket
{
    ///实现了接口：“tsf4g_csharp_interface”
    ///用到了自定义结构："Pocket.CFBPlayerResInfo"
    public class CFBGameEndNotify:tsf4g_csharp_interface
    {
        /// <summary>
        /// Allocates all five player slots and five prize-pool values up front, so pack, unpack and
        /// load can index any slot from 0 to 4 without creating objects first.
        /// </summary>
        public CFBGameEndNotify ()
        {
            astGameRes = new CFBPlayerResInfo[5];
            for (int i = 0; i < 5; ++i)
            {
                astGameRes[i] = new CFBPlayerResInfo();
            }
            PrizePoolInfo = new long[5];
        }

        public static readonly uint BASEVERSION = ((uint)(1));
        public static readonly uint CURRVERSION = ((uint)(1));
        /// <summary>
        /// Does no work and always returns TDR_NO_ERROR; fields keep the values the constructor
        /// gave them.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }


        /// <summary>
        /// A null or empty array, or a size larger than the array, returns
        /// TDR_ERR_INVALID_BUFFER_PARAMETER before anything is written.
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

            // Only on success are buffer and usedSize overwritten, so after any error the caller's
            // usedSize is left as it was.
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }


        /// <summary>
        /// The wire layout is one count byte, that many 22-byte player records, one prize-count
        /// byte and that many 8-byte values; for bCount 2 and bPrizePoolCount 1 that is 1 + 44 + 1
        /// + 8 = 54 bytes.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 or above CURRVERSION is taken as CURRVERSION, so with both version
            // constants at 1, a cutVer of 0 or 7 becomes 1 before any field is written.
            if ((cutVer == 0)
               || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet=destBuf.writeUInt8(bCount);
            if (0 != iRet)
            {
                return iRet;
            }
            // The count byte is already in the buffer when this check runs; a count above 5 stops
            // packing because astGameRes has only five slots.
            if (5 < bCount)
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < bCount; ++i)
            {
                iRet = astGameRes[i].pack(ref destBuf, cutVer);
                if (0 != iRet)
                {
                    return iRet;
                }
            }
            iRet=destBuf.writeUInt8(bPrizePoolCount);
            if (0 != iRet)
            {
                return iRet;
            }
            // Same limit as for bCount, matching the five-element PrizePoolInfo array.
            if (5 < bPrizePoolCount)
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < bPrizePoolCount; ++i)
            {
                iRet=destBuf.writeInt64(PrizePoolInfo[i]);
                if (0 != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }


        /// <summary>
        /// Unlike pack, usedSize is set whether or not unpacking succeeds, so after an error it
        /// tells how many bytes were consumed before the failure.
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
        /// Reads the layout pack writes; only the first bCount player slots and the first
        /// bPrizePoolCount values are overwritten, and later slots keep whatever they held before.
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

            iRet=srcBuf.readUInt8(ref bCount);
            if (0 != iRet)
            {
                return iRet;
            }
            // Checked right after the count is read and before any slot is indexed, so a count
            // byte above 5 ends unpacking with TDR_ERR_REFER_SURPASS_COUNT instead of an index
            // exception.
            if (5 < bCount)
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < bCount; ++i)
            {
                iRet = astGameRes[i].unpack(ref srcBuf, cutVer);
                if (0 != iRet)
                {
                    return iRet;
                }
            }
            iRet=srcBuf.readUInt8(ref bPrizePoolCount);
            if (0 != iRet)
            {
                return iRet;
            }
            if (5 < bPrizePoolCount)
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < bPrizePoolCount; ++i)
            {
                iRet=srcBuf.readInt64(ref PrizePoolInfo[i]);
                if (0 != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }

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
        /// Reads a fixed-size image rather than a counted one: after each count byte it reads all
        /// five entries, so the input is 1 + 5 × 22 + 1 + 5 × 8 = 152 bytes whatever the counts
        /// say, and the counts are stored without a range check.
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

            iRet=srcBuf.readUInt8(ref bCount);
            if (0 != iRet)
            {
                return iRet;
            }
            // Each CFBPlayerResInfo.load call also calls disableEndian on this same srcBuf before
            // reading its record.
            for (int i = 0; i < 5; ++i)
            {
                iRet = astGameRes[i].load(ref srcBuf, cutVer);
                if (0 != iRet)
                {
                    return iRet;
                }
            }
            iRet=srcBuf.readUInt8(ref bPrizePoolCount);
            if (0 != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < 5; ++i)
            {
                iRet=srcBuf.readInt64(ref PrizePoolInfo[i]);
                if (0 != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Builds the text in a fresh TdrVisualBuf and copies it into buffer even when an error
        /// stopped the output part way.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return  iRet;
        }


        /// <summary>
        /// Prints each count in hex, then the entries it covers; for bCount 3 only astGameRes[0] to
        /// astGameRes[2] are shown, each after an "[astGameRes]" line carrying its index.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCount]", "0x{0:x2}", bCount);
            if (0 != iRet)
            {
                return iRet;
            }
            if (5 < bCount)
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < bCount; ++i)
            {
                // A null slot is passed over with no output and no error.
                if (null == astGameRes[i])
                {
                    continue;
                }

                iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astGameRes]", i, true);
                if (0 != iRet)
                {
                    return iRet;
                }
                // A negative indent is passed to the nested record unchanged; otherwise nested
                // fields go one level deeper.
                if (0 > indent)
                {
                    iRet = astGameRes[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astGameRes[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (0 != iRet)
                {
                    return iRet;
                }
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPrizePoolCount]", "0x{0:x2}", bPrizePoolCount);
            if (0 != iRet)
            {
                return iRet;
            }
            if (5 < bPrizePoolCount)
            {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // The array header carries bPrizePoolCount as its length, and each value follows with
            // a leading space; values 100 and 250 print as " 100 250" and then the separator.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[PrizePoolInfo]", bPrizePoolCount);//C#的数据长度且在 visualize() 不能等于sizeof(),但是globalSize()可以等于sizeof()
            if (0 != iRet)
            {
                return iRet;
            }
            for (int i = 0; i < bPrizePoolCount; ++i)
            {
                iRet = destBuf.sprintf(@" {0:d}", PrizePoolInfo[i]);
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
        /// Wraps the array like the other entry points, but the result is always an error:
        /// TDR_ERR_INVALID_BUFFER_PARAMETER for a bad length, otherwise the code returned by the
        /// overload below.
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
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, and sizeInfo is left
        /// unchanged.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        //成员变量声明
        public byte bCount;//玩家个数1-5个
        /// <summary>
        /// Five slots from the constructor; pack and unpack use the first bCount of them, while
        /// load reads into all five.
        /// </summary>
        public CFBPlayerResInfo[] astGameRes;//玩家资源。如果是重连，其中"玩家Uin"填写为发起重连的玩家。如果是正常开局，注意本数组和开局时的"玩家信息数组"
        public byte bPrizePoolCount;//奖池数量,各种奖池的数量
        public long[] PrizePoolInfo;//奖池信息,当前不分豪华和普通奖池，1-3个
    }
}
