/*
 * One player's result record, serialized through the tsf4g TDR buffer classes, with fields gated
 * by version. Four base fields (dwUin, iCoinNum, bHiddenBall, iExp) are always present. From
 * version 3 on, iQuestID, chHasQuestFinished, nPrizeNum and up to five CPrizeItem entries follow.
 * pack, unpack and load clamp cutVer, then walk the fields in one fixed order and skip or default
 * each gated field by comparing its VERSION_ constant with cutVer. The array length comes from
 * nPrizeNum, which pack and unpack check to lie in 0..5. load instead reads all five entries after
 * calling disableEndian. visualize prints every field whatever the version, and CTFGameEndNotify
 * calls these methods for each record it holds.
 */
using System;

using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Per-player entry in the game-end message. It is packed and read at whatever cutVer the
    /// enclosing CTFGameEndNotify uses.
    /// </summary>
    public class CTFPlayerResInfo:  tsf4g_csharp_interface 
    {
        public static readonly UInt32 BASEVERSION = 1;
        /// <summary>
        /// Highest version understood. A cutVer of 0 or anything above 3 is treated as 3.
        /// </summary>
        public static readonly UInt32 CURRVERSION = 3;
        public UInt32 dwUin;
        public Int32 iCoinNum;
        public Byte bHiddenBall;
        public Int32 iExp;
        public Int32 iQuestID;
        /// <summary>
        /// Each VERSION_ constant is the minimum cutVer at which its field appears on the wire. All
        /// four gated fields share version 3, so below 3 the record is only the four base fields.
        /// </summary>
        public static readonly UInt32 VERSION_iQuestID = 3;
        public SByte chHasQuestFinished;
        public static readonly UInt32 VERSION_chHasQuestFinished = 3;
        /// <summary>
        /// Count of valid astPrizeArray entries. It is an Int16, so it can be negative, which is
        /// why pack, unpack and visualize check both bounds, 0 and 5.
        /// </summary>
        public Int16 nPrizeNum;
        public static readonly UInt32 VERSION_nPrizeNum = 3;
        /// <summary>
        /// Prefills all five prize slots, so unpack, load and construct can call into any slot
        /// without null checks. The array length must stay 5.
        /// </summary>
        public CTFPlayerResInfo() {
            astPrizeArray = new CPrizeItem[5];
            for( int i = 0; i < 5; ++i) {
                astPrizeArray[i] = new CPrizeItem();
            }
        }
        public CPrizeItem[] astPrizeArray;
        public static readonly UInt32 VERSION_astPrizeArray = 3;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return  iRet;
        }
        // interface for CSharp 
        public TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Same argument check as the other wrappers: null, empty, or size beyond the array
            // gives TDR_ERR_INVALID_BUFFER_PARAMETER.
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);

			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The caller's buffer and usedSize are updated only when packing succeeded.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Clamps cutVer. For example, 0 becomes 3 and 2 stays 2. The clamped value is also
            // passed to every CPrizeItem.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The four base fields are written unconditionally and in this order: UInt32, Int32,
            // byte, Int32.
            iRet = destBuf.writeUInt32((UInt32)this.dwUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = destBuf.writeInt32((Int32)this.iCoinNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = destBuf.writeUInt8((Byte)this.bHiddenBall);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = destBuf.writeInt32((Int32)this.iExp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            // At cutVer 2 this and every later gated block are skipped, and the record ends after
            // iExp. At cutVer 3 quest id, finished flag, prize count and prizes follow.
            if (VERSION_iQuestID <= cutVer)
            {
                iRet = destBuf.writeInt32((Int32)this.iQuestID);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            if (VERSION_chHasQuestFinished <= cutVer)
            {
                iRet = destBuf.writeInt8((SByte)this.chHasQuestFinished);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            // The count is written before the items, so a reader knows how many CPrizeItem records
            // follow.
            if (VERSION_nPrizeNum <= cutVer)
            {
                iRet = destBuf.writeInt16((Int16)this.nPrizeNum);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            if (VERSION_astPrizeArray <= cutVer)
            {
                    //for loop pack

                    if ( 0 > this.nPrizeNum)
                    {
                        return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                    }
                    if ( 5 < this.nPrizeNum)
                    {
                        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                    }
                    // Only the first nPrizeNum slots are packed. With nPrizeNum 2, slots 0 and 1
                    // go out and slots 2 to 4 are ignored.
                    for(int i = 0; i < this.nPrizeNum; ++i)
                    {
                        iRet = this.astPrizeArray[i].pack(ref destBuf,cutVer);
                        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                        {
                                return iRet;
                        }
                    }
            }
            return iRet;


        }

        public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			// usedSize reflects how far reading got, even after an error.
			usedSize =srcBuf.getUsedSize();
			return iRet;
        }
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
            // The read order mirrors pack exactly. Any change to one sequence must be made in
            // pack, unpack and load together.
            iRet = srcBuf.readUInt32(ref this.dwUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iCoinNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bHiddenBall);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iExp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            if (VERSION_iQuestID <= cutVer)
            {
                iRet = srcBuf.readInt32(ref this.iQuestID);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            else
            {
                // When the field is absent at this cutVer, it is reset to 0 rather than left
                // holding an earlier value.
                this.iQuestID = 0;
            }
            if (VERSION_chHasQuestFinished <= cutVer)
            {
                iRet = srcBuf.readInt8(ref this.chHasQuestFinished);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            else
            {
                this.chHasQuestFinished = 0;
            }
            if (VERSION_nPrizeNum <= cutVer)
            {
                iRet = srcBuf.readInt16(ref this.nPrizeNum);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            else
            {
                // nPrizeNum is zeroed when cutVer is below 3. The array block below uses the same
                // version, so its construct branch then loops zero times.
                this.nPrizeNum = 0;
            }
            if (VERSION_astPrizeArray <= cutVer)
            {
                    //for loop unpack

                    if ( 0 > this.nPrizeNum)
                    {
                        // A negative count read from the stream is rejected before any prize slot
                        // is touched.
                        return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                    }
                    if ( 5 < this.nPrizeNum)
                    {
                        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                    }
                    // Fills the existing CPrizeItem objects in place. Slots at or beyond nPrizeNum
                    // keep their earlier contents.
                    for(int i = 0; i < this.nPrizeNum; ++i)
                    {
                        iRet = this.astPrizeArray[i].unpack(ref srcBuf,cutVer);
                        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                        {
                                return iRet;
                        }
                    }
            }
            else
            {
                    //for loop construct

                    if ( 0 > this.nPrizeNum)
                    {
                        return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                    }
                    if ( 5 < this.nPrizeNum)
                    {
                        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                    }
                    for(int i = 0; i < this.nPrizeNum; ++i)
                    {
                        // Reached only when cutVer is below 3. Because nPrizeNum was zeroed above,
                        // no slot is actually constructed here.
                        iRet = this.astPrizeArray[i].construct();
                        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                        {
                                return iRet;
                        }
                    }
            }
            return iRet;
        }

        public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			
			TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize =srcBuf.getUsedSize();
			return iRet;
        }
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // load calls disableEndian on the reader before anything else, then reads the same
            // field sequence as unpack.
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
            iRet = srcBuf.readUInt32(ref this.dwUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iCoinNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = srcBuf.readUInt8(ref this.bHiddenBall);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = srcBuf.readInt32(ref this.iExp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            if (VERSION_iQuestID <= cutVer)
            {
                iRet = srcBuf.readInt32(ref this.iQuestID);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            else
            {
                this.iQuestID = 0;
            }
            if (VERSION_chHasQuestFinished <= cutVer)
            {
                iRet = srcBuf.readInt8(ref this.chHasQuestFinished);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            else
            {
                this.chHasQuestFinished = 0;
            }
            if (VERSION_nPrizeNum <= cutVer)
            {
                // The count is read here, but load neither range-checks it nor uses it to size the
                // array.
                iRet = srcBuf.readInt16(ref this.nPrizeNum);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                        return iRet;
                }
            }
            else
            {
                this.nPrizeNum = 0;
            }
            if (VERSION_astPrizeArray <= cutVer)
            {
                    //for loop load

                    for(int i = 0; i < 5; ++i)
                    {
                        // All five prize slots are read regardless of nPrizeNum, so at version 3
                        // the layout is fixed-length.
                        iRet = this.astPrizeArray[i].load(ref srcBuf,cutVer);
                        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                        {
                                return iRet;
                        }
                    }
            }
            else
            {
                    //for loop construct

                    for(int i = 0; i < 5; ++i)
                    {
                        // For cutVer below 3, construct is called on all five slots. It is not
                        // limited to nPrizeNum as in unpack.
                        iRet = this.astPrizeArray[i].construct();
                        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                        {
                                return iRet;
                        }
                    }
            }
            return iRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {      
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType iRet = this.visualize(ref destBuf,indent,separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Integers print in decimal and the byte-sized fields in two hex digits. For example,
            // bHiddenBall 10 prints as 0x0a.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", new object[]{ dwUin });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCoinNum]", "{0:d}", new object[]{ iCoinNum });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bHiddenBall]", "0x{0:x2}", new object[]{ bHiddenBall });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExp]", "{0:d}", new object[]{ iExp });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }

            // The version-gated fields are printed whatever version the record was read at. After
            // a version-2 unpack they show the zeros set there.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iQuestID]", "{0:d}", new object[]{ iQuestID });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chHasQuestFinished]", "0x{0:x2}", new object[]{ chHasQuestFinished });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPrizeNum]", "{0:d}", new object[]{ nPrizeNum });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                    return iRet;
            }
            // The range check runs after nPrizeNum has been printed, so a bad count leaves partial
            // text in destBuf along with the error.
            if ( 0 > this.nPrizeNum)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if ( 5 < this.nPrizeNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nPrizeNum; ++i)
            {
                    // Null slots are skipped without output, while later slots keep their own
                    // index labels.
                    if (this.astPrizeArray[i]==null )
                    {
                            continue;
                    }
                    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPrizeArray]" , i , true);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                            return iRet;
                    }
                    // A negative indent is passed through unchanged. Otherwise each CPrizeItem
                    // prints one level deeper than this record.
                    if ( indent < 0)
                    {
                            iRet = this.astPrizeArray[i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                            iRet = this.astPrizeArray[i].visualize(ref destBuf, indent + 1, separator);
                    }
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                            return iRet;
                    }
            }

            return iRet;
        }

        /// <summary>
        /// Always yields TDR_ERR_HAVE_NOT_SET_SIZEINFO once the array passes the check, because the
        /// buffer overload returns that code unconditionally.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
        {
        	if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf,ref sizeInfo);

            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
