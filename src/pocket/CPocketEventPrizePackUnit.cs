/*
 * Serializes one prize-pack unit: two Int32 values, iParam then iConditon, followed by a nested
 * CPocketMassivePrizePack. pack, unpack and load all walk the fields in that same order, so
 * statement order fixes the byte layout. A new field has to go at the same point in all three. The
 * byte[] overloads validate the array, wrap it in a TDR buffer and delegate; the buffer overloads
 * clamp cutVer and pass it on to stPrizeArray. visualize prints both integers and then the nested
 * pack one indent level deeper.
 */
using System;

using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CPocketEventPrizePackUnit : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        // public member variables
        public Int32 iParam;          /*指定参数， 如下载量等*/
        public Int32 iConditon;       /*满足条件，如活动配置中的*/
        /// <summary>
        /// Created by the constructor and never replaced in this class, so every method calls into
        /// it without a null check; unpack and load fill this same object.
        /// </summary>
        public CPocketMassivePrizePack stPrizeArray;

        // constructor
        public CPocketEventPrizePackUnit()
        {
            stPrizeArray = new CPocketMassivePrizePack();
        }


        //construct, pack, unpack, load, visualize, getsizeinfo
        public TdrError.ErrorType construct()
        {
            // Leaves iParam, iConditon and stPrizeArray as they are and reports success; it does
            // not call construct on the nested pack.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        #region "API of pack"
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Rejects a null or empty array and a size beyond the array length before a write
            // buffer is built.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,  size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // buffer and usedSize change only when pack succeeds.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // BASEVERSION and CURRVERSION are both 1, so cutVer 0 or 7 is clamped to 1 and 1 stays
            // 1; the version error below is not reached with these values.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

		    iRet = destBuf.writeInt32(iParam);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		    iRet = destBuf.writeInt32(iConditon);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
		    // The nested pack is written after the two integers; the first error from any of the
		    // three writes is returned as is.
		    iRet = stPrizeArray.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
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
            // usedSize is filled from srcBuf whether or not unpack succeeded.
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

            // Fields are read straight into this object, so a failure at iConditon leaves iParam
            // already overwritten.
            iRet = srcBuf.readInt32(ref iParam);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iConditon);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = stPrizeArray.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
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
            // Applied before the first read; the nested load of stPrizeArray then works on the
            // same srcBuf.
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

            iRet = srcBuf.readInt32(ref iParam);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iConditon);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Same field order as pack and unpack: iParam, iConditon, then the nested pack.
            iRet = stPrizeArray.load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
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
            // Each printVariable result is checked, and output stops at the first failure with
            // whatever was already written left in destBuf.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iParam]", "{0:d}", iParam);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iConditon]", "{0:d}", iConditon);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Writes the [stPrizeArray] label line first; the nested fields are printed under it
            // by the call below.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPrizeArray]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // A negative indent is passed through unchanged; otherwise the nested pack is printed
            // at indent+1, so indent 0 gives 1.
            if (0 > indent)
            {
                iRet = stPrizeArray.visualize(ref destBuf, indent, separator);
            } else {
                iRet = stPrizeArray.visualize(ref destBuf, indent+1, separator);
            }
            
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        #endregion

        #region "API of getSizeInfo"
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            // Rejects an empty array or a size beyond its length before the read buffer is built.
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
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any buffer and leaves sizeInfo unchanged.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        #endregion

    }
} //end of namespace
