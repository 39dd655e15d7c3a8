/*
 * Serialises two message structures to and from byte buffers and renders them as text.
 * CPacketSimulationTick carries a signed count followed by up to three signed byte flags, and
 * CBallInfo carries two floats and one signed byte. In each class the byte[] overloads of pack,
 * unpack, load and getSizeInfo check the buffer, wrap it in a TdrWriteBuf or TdrReadBuf and pass
 * it to the overload of the same name that does the field-by-field work. Fields are written and
 * read in declaration order, so pack, unpack and load must keep the same sequence for data to
 * round-trip.
 */
using System;
using tsf4g_tdr_csharp;

namespace LorneDor
{
    using tdr_ver_indicator = System.UInt32;

    /// <summary>
    /// The members are declared with new, so they hide the base members of the same name: a call
    /// made through a tsf4g_csharp_interface-typed reference does not reach them.
    /// </summary>
    public class CPacketSimulationTick : tsf4g_csharp_interface
    {
        /// <summary>
        /// Number of meaningful entries in szRecvFlagList; pack, unpack and visualize reject values
        /// below 0 or above 3.
        /// </summary>
        public sbyte chRecvFlagCount;
        public sbyte[] szRecvFlagList;
        public CPacketSimulationTick()
        {
            // The array length of 3 matches the upper bound enforced on chRecvFlagCount, so
            // indexing by any count that passes the checks stays in range.
            szRecvFlagList = new sbyte[3];
        }
        new public static readonly tdr_ver_indicator BASEVERSION = 1;
        new public static readonly tdr_ver_indicator CURRVERSION = 1;

        /// <summary>
        /// Does no work here and always reports success.
        /// </summary>
        new public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }

        /// <summary>
        /// buffer and usedSize are assigned only on success; on any error they keep the values the
        /// caller passed in.
        /// </summary>
        new public TdrError.ErrorType pack(ref byte[] buffer,int size, ref int usedSize, uint cutVer)
        {
            // size may not exceed the array length, so the wrapping buffer never reaches past the
            // end of the array.
            if (buffer == null || buffer.GetLength (0) == 0 || size > buffer.GetLength (0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack (ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR) 
            {
                buffer = destBuf.getBeginPtr ();

                usedSize = destBuf.getUsedSize ();
            }
            return iRet;
        }
        new public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0, or one newer than CURRVERSION, is clamped to CURRVERSION, so cutVer
            // is always 1 after this step.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            // With BASEVERSION and CURRVERSION both 1, the clamp above leaves cutVer at 1, so this
            // branch cannot be taken with the current constants.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count byte is written before its range is checked, so when the checks below fail
            // that byte is already in destBuf.
            if ((iRet = destBuf.writeInt8(chRecvFlagCount)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            if (0 > chRecvFlagCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if (3 < chRecvFlagCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Only the counted entries are written, so the encoding is variable length: a count of
            // 2 produces 3 bytes (the count plus two flags).
            for (int i = 0; i < chRecvFlagCount; i++ )
            {
                if ((iRet = destBuf.writeInt8(szRecvFlagList[i])) != TdrError.ErrorType.TDR_NO_ERROR)
                    return iRet;

            }
           
            return iRet;
        }

        /// <summary>
        /// Unlike pack, usedSize is set even when unpacking fails, reporting how far reading got.
        /// </summary>
        new public TdrError.ErrorType unpack(ref byte[] buffer,int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength (0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);
            TdrError.ErrorType iRet = unpack (ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize ();

            return iRet;
        }

        new public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
  
            // The count is stored into the field before validation, so after a range error
            // chRecvFlagCount holds the rejected value.
            if ((iRet = srcBuf.readInt8(ref chRecvFlagCount)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            if (0 > chRecvFlagCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if (3 < chRecvFlagCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Only the first chRecvFlagCount entries are overwritten; with a count of 1, entries 1
            // and 2 keep whatever they held before.
            for(int i=0; i<chRecvFlagCount; i++)
            { 
                if ((iRet = srcBuf.readInt8(ref szRecvFlagList[i])) != TdrError.ErrorType.TDR_NO_ERROR)
                    return iRet;
            }
           
           return iRet;
        }
        
        new public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength (0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);
            TdrError.ErrorType iRet = load (ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize ();
            return iRet;
        }

        /// <summary>
        /// Reads the fixed-width layout rather than the counted one that pack writes.
        /// </summary>
        new public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called on the buffer itself, so the change persists on srcBuf after load returns.
            srcBuf.disableEndian ();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            // The count read here is not range-checked.
            if ((iRet = srcBuf.readInt8(ref chRecvFlagCount)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            // Always reads three flag bytes, whatever the count. With count 1 this consumes 4
            // bytes, whereas pack for the same object writes 2.
            for (int i = 0; i < 3; i++)
            {
                if ((iRet = srcBuf.readInt8(ref szRecvFlagList[i])) != TdrError.ErrorType.TDR_NO_ERROR)
                    return iRet;
            }
            
            return iRet;
        }
        

     

        new public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        /// <summary>
        /// Emits the count in two-digit hex, then an array header and each flag in hex, then a
        /// separator. A negative sbyte such as -1 prints as 0xff because hex formatting uses the
        /// value's two's-complement bits.
        /// </summary>
        new public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRecvFlagCount]", "0x{0:x2}", chRecvFlagCount))
                != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;


            // These checks run after the count has been printed, so on a range error the buffer
            // still holds that line.
            if (0 > chRecvFlagCount)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if (3 < chRecvFlagCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            if ((iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szRecvFlagList]", chRecvFlagCount))
                != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;


            for (int i = 0; i < chRecvFlagCount; i++)
            {
                // The format string has no delimiter, so consecutive flags print back to back; for
                // example 1 and 2 give 0x010x02.
                if ((iRet = destBuf.sprintf("0x{0:x2}", szRecvFlagList[i])) != TdrError.ErrorType.TDR_NO_ERROR)
                    return iRet;
            }

            if ((iRet = destBuf.sprintf("{0}", separator)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;
          
            return iRet;
        }

        /// <summary>
        /// buffer must be non-null here, since GetLength is called on it without the null test the
        /// other wrappers make.
        /// </summary>
        new public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength (0) == 0 || size > buffer.GetLength (0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        /// <summary>
        /// Computes nothing and always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, so the wrapper above
        /// can only return that code or an invalid-buffer error.
        /// </summary>
        new public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Fixed-layout structure: every field is always written and read, with no count or range
    /// checks.
    /// </summary>
    public class CBallInfo : tsf4g_csharp_interface
    {
        public float fXPos;

        public float fYPos;

        /// <summary>
        /// Written and read as one signed byte and printed in hex; the code assigns no meaning to
        /// particular values.
        /// </summary>
        public sbyte chIsVisibled;

        public CBallInfo()
        {
        }

        /// <summary>
        /// Both versions are 1, so the same clamp as in CPacketSimulationTick always leaves cutVer
        /// at 1.
        /// </summary>
        new public static readonly tdr_ver_indicator BASEVERSION = 1;
        new public static readonly tdr_ver_indicator CURRVERSION = 1;

        new public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }

        /// <summary>
        /// As in the other class, buffer and usedSize are updated only when packing succeeds.
        /// </summary>
        new public TdrError.ErrorType pack(ref byte[] buffer,int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength (0) == 0 || size > buffer.GetLength (0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack (ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR) 
            {
                buffer = destBuf.getBeginPtr ();
                usedSize = destBuf.getUsedSize ();
            }
            return iRet;
        }
        /// <summary>
        /// Writes fXPos, fYPos and then chIsVisibled; unpack and load read them back in the same
        /// order.
        /// </summary>
        new public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            if ((iRet = destBuf.writeFloat(fXPos)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            if ((iRet = destBuf.writeFloat(fYPos)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            if ((iRet = destBuf.writeInt8(chIsVisibled)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            return iRet;
        }

        /// <summary>
        /// usedSize is assigned even on failure, showing how many bytes were consumed before the
        /// error.
        /// </summary>
        new public TdrError.ErrorType unpack(ref byte[] buffer,int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength (0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);
            TdrError.ErrorType iRet = unpack (ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize ();
            return iRet;
        }

        /// <summary>
        /// A failed read leaves the fields read before it updated and the later ones unchanged.
        /// </summary>
        new public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
  
            if ((iRet = srcBuf.readFloat(ref fXPos)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            if ((iRet = srcBuf.readFloat(ref fYPos)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            if ((iRet = srcBuf.readInt8(ref chIsVisibled)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            return iRet;
        }
        
        new public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength (0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);
            TdrError.ErrorType iRet = load (ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize ();
            return iRet;
        }

        /// <summary>
        /// Reads the same field sequence as unpack; the only difference is the endian call made on
        /// srcBuf first.
        /// </summary>
        new public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian ();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            if ((iRet = srcBuf.readFloat(ref fXPos)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            if ((iRet = srcBuf.readFloat(ref fYPos)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            if ((iRet = srcBuf.readInt8(ref chIsVisibled)) != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;
            
            return iRet;
        }
        

     

        new public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        /// <summary>
        /// Floats use the general format "g" and the flag byte uses two-digit hex; each line goes
        /// through printVariable with the given indent and separator.
        /// </summary>
        new public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fXPos]", "{0:g}", fXPos)) 
                != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            if ((iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fYPos]", "{0:g}", fYPos)) 
                != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            if ((iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsVisibled]", "0x{0:x2}", chIsVisibled)) 
                != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            return iRet;
        }

        /// <summary>
        /// As in CPacketSimulationTick, a null buffer reaches GetLength directly, and the result
        /// can only be an invalid-buffer error or the code returned below.
        /// </summary>
        new public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength (0) == 0 || size > buffer.GetLength (0)) 
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        new public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
