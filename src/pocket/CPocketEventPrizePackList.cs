/*
 * Holds up to 50 prize-pack units plus a count of how many are in use, and moves them to and from
 * TDR buffers. pack and unpack first write or read the Int32 count, then only that many units, and
 * reject counts below 0 or above 50. load reads the count and then all 50 slots in order. Each
 * byte[] overload checks the array, wraps it in a TdrWriteBuf or TdrReadBuf and hands off to the
 * buffer overload. That overload passes one clamped cutVer down to every unit. visualize prints
 * the count and then each used unit one level deeper.
 */
using System;

using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CPocketEventPrizePackList : tsf4g_csharp_interface
    {
        /// <summary>
        /// Oldest and newest cutVer this type accepts; every pack, unpack and load clamps cutVer
        /// against these two before touching the buffer.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        // public member variables
        public Int32 iListCount;
        /// <summary>
        /// Always 50 entries, all created by the constructor, so pack, unpack and load index any
        /// slot without a null check; slots past iListCount keep whatever they held before.
        /// </summary>
        public CPocketEventPrizePackUnit[] astPackList;

        // constructor
        public CPocketEventPrizePackList()
        {
            astPackList = new  CPocketEventPrizePackUnit[50];
            for (int i=0; i < 50; ++i)
            {
                astPackList[i] = new CPocketEventPrizePackUnit();
            }
        }


        //construct, pack, unpack, load, visualize, getsizeinfo
        public TdrError.ErrorType construct()
        {
            // Reports success without touching iListCount or the slots; the constructor has
            // already allocated every slot.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        #region "API of pack"
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Rejects a null or empty array and a size larger than the array length before any
            // write buffer is built.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,  size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // buffer and usedSize are updated only on success; on any error they keep the
                // caller's values.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // With BASEVERSION and CURRVERSION both 1, cutVer 0 becomes 1, 5 becomes 1 and 1 stays
            // 1, so the TDR_ERR_CUTVER_TOO_SMALL branch is not reached with these values.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

		    iRet = destBuf.writeInt32(iListCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > iListCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (50 < iListCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            Int32 i;
            // Each unit appends its fields after the count in index order, and the first failing
            // unit stops the loop and returns its error.
            for (i = 0; i < iListCount; i++)
            {
		        iRet = astPackList[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        #endregion

        #region "API of unpack"

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,  size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is taken from srcBuf whether or not unpack succeeded, so it shows how far
            // reading got.
            usedSize = srcBuf.getUsedSize();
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

            // The count is read into the field before it is checked, so a rejected count such as
            // 51 stays in iListCount after the error.
            iRet = srcBuf.readInt32(ref iListCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > iListCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (50 < iListCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            Int32 i;
            for (i = 0; i < iListCount; i++)
            {
		        // Units are read into the existing slot objects in order, so a failure at slot 3
		        // leaves slots 0 to 2 filled from this buffer.
		        iRet = astPackList[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        #endregion

        #region "API of load"
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,  size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // Called before the first read, so the count and every slot in this load see the
            // buffer with disableEndian applied; unpack never calls it.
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

            // The count is stored without the 0 to 50 check that unpack applies.
            iRet = srcBuf.readInt32(ref iListCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            Int32 i;
            // Loops over all 50 slots, not iListCount, so this layout always holds 50 units; a
            // count of 3 still reads 50 units.
            for (i = 0; i < 50; i++)
            {
		        iRet = astPackList[i].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        #endregion

        #region "API of visualize"
        public TdrError.ErrorType visualize(ref string buffer, int indent, Char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, Char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // The count is printed before it is checked, so an out-of-range value appears in the
            // output just before the error is returned.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iListCount]", "{0:d}", iListCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > iListCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (50 < iListCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            Int32 i;
            for (i = 0; i < iListCount; i++)
            {
                // Slots are never null after the constructor, but a null one is skipped here
                // rather than printed.
                if (null == astPackList[i])
                {
                    continue;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPackList]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // A negative indent is passed down unchanged; otherwise each unit is printed one
                // level deeper, so indent 2 gives units at 3.
                if (0 > indent)
                {
                    iRet = astPackList[i].visualize(ref destBuf, indent, separator);
                } else {
                    iRet = astPackList[i].visualize(ref destBuf, indent+1, separator);
                }
            
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        #endregion

        #region "API of getSizeInfo"
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,  size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged,
            // so the byte[] overload adds only its buffer checks.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        #endregion

    }
} //end of namespace
