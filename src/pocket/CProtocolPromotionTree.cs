/*
 * Serializes a count plus up to seven child nodes to and from the TDR binary format and renders
 * them as text. Each byte[] overload checks the array and size, wraps it in a TdrWriteBuf or
 * TdrReadBuf, and calls the overload that takes that wrapper. That overload handles the 32-bit
 * iNodeNum first, then passes the same buffer to each child node in index order. The child array
 * is built once in the constructor with seven entries and is shared by every path. pack, unpack
 * and visualize touch only the first iNodeNum entries, while load reads all seven.
 */
namespace Pocket
{
using System;

    public class CProtocolPromotionTree : tsf4g_csharp_interface
    {
        /// <summary>
        /// Fills all seven slots up front so that pack, unpack and load can call
        /// astPromoteTreeNodeArr[i] for any index from 0 to 6 without a null check. The length 7
        /// matches the upper bound that the other methods test on iNodeNum.
        /// </summary>
        public CProtocolPromotionTree ()
        {
            astPromoteTreeNodeArr = new CProtocolPromotionTreeNode[7];
            for( int i = 0; i < 7; i++ )
            {
                astPromoteTreeNodeArr[i] = new CProtocolPromotionTreeNode();
            }
        }
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        /// <summary>
        /// Only returns TDR_NO_ERROR and sets no defaults, so iNodeNum stays at the 0 it gets from
        /// field initialization.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            return ret;
        }	/*construct*/

        public tsf4g_tdr_csharp.TdrError.ErrorType pack (
         ref byte[] buffer, 
         int size, 
         ref int usedSize, 
         UInt32 cutVer)
        {
            // A null or empty array, or a size larger than the array, is rejected before any
            // buffer is built. For example, a 16-byte array with size 20 returns
            // TDR_ERR_INVALID_BUFFER_PARAMETER.
            if(buffer == null 
               || (buffer.GetLength(0) == 0 ) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf,cutVer);
            // buffer and usedSize are updated only on success, so after a failed pack the caller's
            // usedSize keeps its previous value.
            if(ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack (
         ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, 
         UInt32 cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 or above CURRVERSION is clamped to CURRVERSION, so 0 and 5 both become
            // 1. With BASEVERSION and CURRVERSION both 1, every value that reaches the next check
            // is 1, and the too-small error cannot be returned.
            if( cutVer == 0 ||cutVer > CURRVERSION )
            {
                cutVer = CURRVERSION;
            }
            if( cutVer < BASEVERSION )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count goes ahead of the nodes so a reader knows how many node records follow. It
            // is written before the range check below, so a rejected count has already been
            // written into destBuf when the error returns.
            ret = destBuf.writeInt32(iNodeNum);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            // Counts outside 0 to 7 stop packing with an error because the array holds only seven
            // nodes. A count of 0 writes no node records at all.
            if( iNodeNum < 0 ) 
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if( iNodeNum > 7 )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for( int i=0; i<iNodeNum; ++i )
            {
                // Each node writes into the same destBuf right after the previous one, so array
                // order is the order in the output. The first node that fails ends the pack with
                // its error.
                ret = astPromoteTreeNodeArr[i].pack(ref destBuf, cutVer);
                if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return ret;
                }
            }
            return ret;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (
         ref byte[] buffer, 
         int size, 
         ref int usedSize, 
         UInt32 cutVer)
        {

            if(buffer == null 
               || (buffer.GetLength(0) == 0 ) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref srcBuf,cutVer);
            // usedSize is set whether or not unpacking succeeded, so on failure it reports how far
            // the read buffer had advanced.
            usedSize = srcBuf.getUsedSize();

            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (
         ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
         UInt32 cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if( cutVer == 0 ||cutVer > CURRVERSION )
            {
                cutVer = CURRVERSION;
            }
            if( cutVer < BASEVERSION )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iNodeNum is overwritten from the stream before it is checked, so after an
            // out-of-range error the object holds the rejected count.
            ret = srcBuf.readInt32(ref iNodeNum);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 
            if( iNodeNum < 0 ) 
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if( iNodeNum > 7 )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the first iNodeNum nodes are read. Slots at higher indexes keep whatever they
            // held before this call.
            for( int i=0; i<iNodeNum; ++i )
            {
                ret = astPromoteTreeNodeArr[i].unpack(ref srcBuf, cutVer);
                if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return ret;
                }
            }
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load (
         ref byte[] buffer, 
         int size, 
         ref int usedSize, 
         UInt32 cutVer)
        {
            if(buffer == null 
               || (buffer.GetLength(0) == 0 ) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf,cutVer);
            usedSize = srcBuf.getUsedSize();

            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load (
         ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
         UInt32 cutVer)
        {
            // load calls disableEndian on the read buffer before reading, which unpack does not
            // do.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if( cutVer == 0 ||cutVer > CURRVERSION )
            {
                cutVer = CURRVERSION;
            }
            if( cutVer < BASEVERSION )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt32(ref iNodeNum);
            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            } 

            // Unlike unpack, load reads all seven node slots regardless of iNodeNum and never
            // range-checks the count, so its input must carry seven node records after the count.
            for( int i=0; i<7; ++i )
            {
                ret = astPromoteTreeNodeArr[i].load(ref srcBuf, cutVer);
                if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return ret;
                }
            }
            return ret;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (
         ref string buffer,
         int indent,
         char separator)
        {
             tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
             tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize(ref destBuf,indent,separator);
             buffer = destBuf.getVisualBuf();
             return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (
         ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, 
         int indent,
         char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // The count is printed before it is validated, so an out-of-range count still appears
            // in the text before the error is returned.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iNodeNum]","{0:d}",iNodeNum);  

            if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
            {
                return ret;
            }
            if( iNodeNum < 0 ) 
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if( iNodeNum > 7 )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for( int i=0; i<iNodeNum; ++i )
            {
                // The field is public, so a slot can hold null if the array contents were
                // replaced. Such slots are skipped and produce no output.
                if( astPromoteTreeNodeArr[i] == null )
                    continue;
                ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[astPromoteTreeNodeArr]",i,true);
                 if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return ret;
                }
                // A negative indent is passed to the children unchanged. A non-negative indent
                // grows by one per nesting level, so indent 2 gives the children 3.
                if( indent < 0 )
                {
                    ret = astPromoteTreeNodeArr[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret = astPromoteTreeNodeArr[i].visualize(ref destBuf, indent+1, separator);
                }
                if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return ret;
                }
            }
            return ret;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,
            int size,
            ref UInt32 sizeInfo)
        {
            // Only emptiness and size are checked here before the array is wrapped in a
            // TdrReadBuf.
            if(
               (buffer.GetLength(0) == 0 ) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = this.getSizeInfo(srcBuf,ref sizeInfo);

            return ret;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            ref UInt32 sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and never writes sizeInfo.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        /// <summary>
        /// Number of meaningful entries in astPromoteTreeNodeArr. pack, unpack and visualize accept
        /// values from 0 to 7.
        /// </summary>
        public int iNodeNum;
        public CProtocolPromotionTreeNode[] astPromoteTreeNodeArr;
        
    }; /*CProtocolPromotionTree*/


}/**/
