/*
 * Holds a player notification (user ID, two signed index bytes, a 32-bit amount, a flag byte, a
 * coin total, a round index and up to five prize-pool values) and converts it to and from TDR byte
 * buffers. The byte[] overloads validate the buffer and delegate to the buffer-object overloads.
 * Those clamp cutVer and handle the eight scalars in a fixed 21-byte layout, followed by
 * prize-pool entries of 8 bytes each. pack and unpack handle only bPrizePoolCount entries and
 * reject counts over 5. load always reads all five slots after calling disableEndian, so the two
 * read paths expect different lengths. visualize prints the scalars and then the counted entries
 * on one line.
 */
using System;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace Pocket
{
// 玩家下注通知

    public class CFBPlayerXiaZhuNotify : tsf4g_csharp_interface 
    {
	    // 用户ID
	    public uint	dwUin;
	    // 当前筹码索引
	    public sbyte	chCurXZNumIndex;
	    // 当前学拼筹码
	    public sbyte	chCurXPNumIndex;
	    // 当前下注筹码
	    public int	iXZNum;
	    // 是否是学拼
	    public byte	bIsXuePin;
	    // 当前游戏币
	    public long	llCoinNum;
	    // 当前轮数
	    public byte	bRoundIdx;
	    // 奖池个数
	    public byte	bPrizePoolCount;
	    // 奖池信息
	    public long[]	PrizePoolInfo;

	
	    // 版本信息
	    public static readonly uint	BASEVERSION = 1;
	    // 最大版本信息
	    public static readonly uint	CURRVERSION = 1;
	    
	    /// <summary>
	    /// Allocates exactly five slots, matching the limit of 5 that pack, unpack and visualize
	    /// enforce on bPrizePoolCount and the fixed five reads in load.
	    /// </summary>
	    public CFBPlayerXiaZhuNotify()
	    {
		    PrizePoolInfo = new long[5];
	    }
	    
	    /// <summary>
	    /// Reports success without resetting any field, so values from earlier use remain.
	    /// </summary>
	    public ErrorType construct()
	    {
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		    return iRet;
	    }
		
        /// <summary>
        /// Fails on a null or empty buffer or a size beyond its length. buffer and usedSize are
        /// updated only when pack succeeds; e.g. with bPrizePoolCount 3, usedSize becomes 21 + 3 ×
        /// 8 = 45.
        /// </summary>
        public ErrorType pack(ref byte[] buffer, int size, ref int usedSize,  UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
		
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		
            ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
			
            return iRet;
        }
		
	    public ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
	    {
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		
		    // cutVer 0, or anything above CURRVERSION, is clamped to CURRVERSION; with both limits
		    // at 1, every input becomes 1.
		    if (cutVer == 0 || CURRVERSION < cutVer)
		    {
			    cutVer = CURRVERSION;
		    }
		
		    if (CFBPlayerXiaZhuNotify.BASEVERSION > cutVer)
		    {
			    return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;	
		    }
		
					
			    // The scalars go out in a fixed order totalling 21 bytes: 4 + 1 + 1 + 4 + 1 + 8 +
			    // 1 + 1.
			    iRet = destBuf.writeUInt32(dwUin);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = destBuf.writeInt8(chCurXZNumIndex);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = destBuf.writeInt8(chCurXPNumIndex);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = destBuf.writeInt32(iXZNum);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = destBuf.writeUInt8(bIsXuePin);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = destBuf.writeInt64(llCoinNum);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = destBuf.writeUInt8(bRoundIdx);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = destBuf.writeUInt8(bPrizePoolCount);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

				
			    // The count byte is already in destBuf when this check runs. A count of 6 or more
			    // returns TDR_ERR_REFER_SURPASS_COUNT before any entry is written, and the byte[]
			    // wrapper then leaves usedSize unchanged.
			    if (5 < bPrizePoolCount)
			    {
				    return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;	
			    }
			
			    // Only the first bPrizePoolCount entries are written; a count of 0 writes none, so
			    // the message ends right after the count byte.
			    for (int i = 0; i < bPrizePoolCount; i++)
			    {
					
				    iRet = destBuf.writeInt64(PrizePoolInfo[i]);
				    if (iRet != ErrorType.TDR_NO_ERROR)
				    {
					    return iRet;	
				    }

			    }
	
		    return iRet;
	    }
	
        public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize,  UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
		
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
            ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is set even on failure, showing how many bytes were read before it.
            usedSize = srcBuf.getUsedSize();
			
            return iRet;
        }
		
	    public ErrorType unpack(ref TdrReadBuf srcBuf,  UInt32 cutVer)
	    {
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		
		    if (cutVer == 0 || CURRVERSION < cutVer)
		    {
			    cutVer = CURRVERSION;
		    }
		
		    if (CFBPlayerXiaZhuNotify.BASEVERSION > cutVer)
		    {
			    return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;	
		    }
		
					
			    iRet = srcBuf.readUInt32(ref dwUin);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readInt8(ref chCurXZNumIndex);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readInt8(ref chCurXPNumIndex);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readInt32(ref iXZNum);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readUInt8(ref bIsXuePin);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readInt64(ref llCoinNum);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readUInt8(ref bRoundIdx);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readUInt8(ref bPrizePoolCount);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

				
			    // The count is checked before the array is touched, so a value over 5 returns an
			    // error instead of indexing past the five slots.
			    if (5 < bPrizePoolCount)
			    {
				    return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;	
			    }
			
			    // Only the counted slots are overwritten; slots from index bPrizePoolCount up to 4
			    // keep whatever they held before.
			    for (int i = 0; i < bPrizePoolCount; i++)
			    {
					
				    iRet = srcBuf.readInt64(ref PrizePoolInfo[i]);
				    if (iRet != ErrorType.TDR_NO_ERROR)
				    {
					    return iRet;	
				    }

			    }
	
		    return iRet;
	    }
		
	    public ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	    {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
		
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
            ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
		
	    public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	    {
            // Endian handling is turned off before any field is read, which is what separates load
            // from unpack.
            srcBuf.disableEndian(); 
			
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		
		    if (cutVer == 0 || CURRVERSION < cutVer)
		    {
			    cutVer = CURRVERSION;
		    }
		
		    if (CFBPlayerXiaZhuNotify.BASEVERSION > cutVer)
		    {
			    return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;	
		    }
		
					
			    iRet = srcBuf.readUInt32(ref dwUin);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readInt8(ref chCurXZNumIndex);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readInt8(ref chCurXPNumIndex);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readInt32(ref iXZNum);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readUInt8(ref bIsXuePin);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readInt64(ref llCoinNum);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readUInt8(ref bRoundIdx);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

			    iRet = srcBuf.readUInt8(ref bPrizePoolCount);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

				
			
			    // Always reads five 8-byte entries whatever bPrizePoolCount says, so load consumes
			    // 21 + 40 = 61 bytes and needs no count check.
			    for (int i = 0; i < 5; i++)
			    {
					
				    iRet = srcBuf.readInt64(ref PrizePoolInfo[i]);
				    if (iRet != ErrorType.TDR_NO_ERROR)
				    {
					    return iRet;	
				    }

			    }
	
		    return iRet;
	    }
		
	    public ErrorType visualize(ref string buffer, int indent, char separator)
	    {
		    TdrVisualBuf destBuf = new TdrVisualBuf();
		
		    ErrorType iRet = visualize(ref destBuf, indent, separator);
		    
		    buffer = destBuf.getVisualBuf();
		
		    return iRet;
	    }
		
	    public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	    {
		    ErrorType iRet = ErrorType.TDR_NO_ERROR;
		
		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

		    // Signed and unsigned bytes print as two hex digits with a 0x prefix, while the wider
		    // integers print in decimal.
		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCurXZNumIndex]", "0x{0:x2}", chCurXZNumIndex); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCurXPNumIndex]", "0x{0:x2}", chCurXPNumIndex); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iXZNum]", "{0:d}", iXZNum); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsXuePin]", "0x{0:x2}", bIsXuePin); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llCoinNum]", "{0:d}", llCoinNum); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRoundIdx]", "0x{0:x2}", bRoundIdx); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPrizePoolCount]", "0x{0:x2}", bPrizePoolCount); 
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {
			    return iRet;	
		    }

			
		    // The scalars, including the count, have already been printed when a count over 5
		    // stops output here.
		    if (5 < bPrizePoolCount)
		    {
			    return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;	
		    }
		
            // printArray writes the header with the count. The loop below appends each value after
            // a space, and the separator closes the line.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[PrizePoolInfo]", (uint)bPrizePoolCount);
		    if (iRet != ErrorType.TDR_NO_ERROR)
		    {		
			    return iRet;	
		    }
		
		    for (int i = 0; i < bPrizePoolCount; i++)
		    {
			    iRet = destBuf.sprintf(" {0:d}", PrizePoolInfo[i]);
			    if (iRet != ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;	
			    }

		    }
		
            // Ends the array line with the same separator character that printVariable receives
            // for the scalar lines.
            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
	    }

        public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
		
		
	    /// <summary>
	    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
	    /// </summary>
	    public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	    {
		    return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }
		
    }
}
