/*
 * Models a change-cue request of one 64-bit id and two 32-bit numbers, with no counts or arrays,
 * so its encoded form is always 8+4+4 = 16 bytes. pack writes ullUin, iCueNo and iEffectNo in that
 * order, and unpack and load read them back in the same order. load differs only in calling
 * disableEndian on the source first. The byte-array overloads check and wrap the array; visualize
 * prints each field in decimal, and getSizeInfo always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
 */
using tsf4g_tdr_csharp;

namespace LorneDor
{
    public class CPacketReqChangeCue : tsf4g_csharp_interface
    {
        /// <summary>
        /// Nothing is allocated; all three fields start at zero until they are assigned or read.
        /// </summary>
        public CPacketReqChangeCue()
        {
        }

        /// <summary>
        /// With both versions at 1, every cutVer passed to pack, unpack or load is treated as 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            return iRet;
        }
        
        /// <summary>
        /// Rejects a null or empty array, or a size beyond its length. buffer and usedSize change
        /// only on success.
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
        /// The field order here fixes the wire order, so unpack and load must read in exactly this
        /// sequence.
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
        /// usedSize is set even on failure, showing how many bytes were consumed before the error.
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
        /// Fields are overwritten as they are read. If a later read fails, the earlier fields keep
        /// their new values and the rest keep their old ones.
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
        /// Uses the same argument checks as unpack, and usedSize is set whatever the result.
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
        /// disableEndian is called before any read and applies to srcBuf for the rest of the read.
        /// The fields and their order match unpack.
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
        /// The string receives whatever text was built, even if visualize returns an error.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf tmpBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref tmpBuf, indent, separator);
            buffer = tmpBuf.getVisualBuf();
            return iRet;
        }
        
        /// <summary>
        /// Each field is printed with its bracketed name and a decimal value. A failure stops the
        /// dump, leaving the fields before it in the output.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]","{0:d}", ullUin);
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
        /// Only an empty array and an oversized size are checked before delegating.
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
        /// No size field is defined, so this returns the fixed error code and leaves sizeInfo
        /// untouched.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

        }
        
        /// <summary>
        /// These three fields are the whole message, in wire order.
        /// </summary>
        public ulong ullUin;
        public int iCueNo;
        public int iEffectNo;
    }
    
}
