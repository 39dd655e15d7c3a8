/*
 * Models the reply to a change-cue request: a 64-bit id followed by three 32-bit numbers, iResult,
 * iCueNo and iEffectNo, with no counts or arrays. The encoded form is therefore always 8+4+4+4 =
 * 20 bytes. pack writes the fields in that order, unpack reads them back the same way, and load
 * does the same after calling disableEndian on the source. The byte-array overloads validate and
 * wrap the array; visualize prints every field in decimal, and getSizeInfo always returns
 * TDR_ERR_HAVE_NOT_SET_SIZEINFO.
 */
using tsf4g_tdr_csharp;

namespace LorneDor
{
    public class CPacketRspChangeCue : tsf4g_csharp_interface
    {
        /// <summary>
        /// There is nothing to allocate; every field starts at zero.
        /// </summary>
        public CPacketRspChangeCue()
        {
        }

        /// <summary>
        /// Both versions are 1, so a cutVer of 0 or anything above 1 is clamped to 1 and the base
        /// check then passes.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            return iRet;
        }
        
        /// <summary>
        /// Rejects a null or empty array, or a size beyond its length. buffer and usedSize are only
        /// updated when packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null==buffer)||(0==buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        
        
        /// <summary>
        /// The write order of ullUin, iResult, iCueNo and iEffectNo sets the byte layout. For
        /// example, iResult always sits at bytes 8 to 11 of the packed data.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
       
            iRet = destBuf.writeUInt64(ullUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // iResult is placed between the id and the cue number, which is the only layout
            // difference from the request message.
            iRet = destBuf.writeInt32(iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(iCueNo);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(iEffectNo);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

          
            return iRet;
        }
        
        /// <summary>
        /// usedSize is assigned even when unpacking fails, so the caller learns how far reading
        /// got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null==buffer)||(0==buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
        
        /// <summary>
        /// Reads each field in pack's order straight into this object. A failure partway leaves the
        /// fields read so far updated and the rest unchanged.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
       
            iRet = srcBuf.readUInt64(ref ullUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // iResult must be read second, so that the cue and effect numbers land in their own
            // fields.
            iRet = srcBuf.readInt32(ref iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iCueNo);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iEffectNo);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

          
            return iRet;
        }
        
        /// <summary>
        /// Applies the same buffer checks as unpack and always sets usedSize.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null==buffer)||(0==buffer.GetLength(0))||(size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;

        }
        
        /// <summary>
        /// disableEndian is called before any field is read and applies to srcBuf for the rest of
        /// the read. The fields and their order match unpack.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
          
            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
       
            iRet = srcBuf.readUInt64(ref ullUin);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iCueNo);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iEffectNo);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

          
            return iRet;
        }
        
        /// <summary>
        /// buffer receives the text built so far, even when an error code is returned.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf tmpBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref tmpBuf, indent, separator);
            buffer = tmpBuf.getVisualBuf();
            return iRet;
        }
        
        /// <summary>
        /// Prints all four fields in decimal under their bracketed names, returning at the first
        /// failure with the earlier lines already in destBuf.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]","{0:d}", ullUin);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]","{0:d}", iResult);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCueNo]","{0:d}", iCueNo);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEffectNo]","{0:d}", iEffectNo);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {        
                return iRet;
            }

           
            return iRet;
        }


        /// <summary>
        /// Only an empty array or an oversized size is rejected before delegating.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if((0==buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }

        /// <summary>
        /// No size field is defined for this reply, so this always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

        }
        
        /// <summary>
        /// These four fields are the whole reply, in wire order.
        /// </summary>
        public ulong ullUin;
        public int iResult;
        public int iCueNo;
        public int iEffectNo;
    }
    
}
