/*
 * Holds the response fields for a request about another player's quest info, and converts them to
 * and from bytes with the tsf4g TDR buffers. Encode and Decode add or strip a 4-byte header around
 * the variable-length pack/unpack form. In that form the two counts decide how many list items are
 * written or read, and each count is checked against its array's capacity. The load method instead
 * reads a fixed layout that always covers every array slot, with the read buffer's endian handling
 * turned off. A cut version limits which fields are encoded; the prize info exists only from
 * version 8, and unpack/load reset it with construct when it is absent.
 */
using tsf4g_tdr_csharp;
using System;
using System.Net;


namespace Pocket {
  public class CRspGetOtherPlayerQuestInfoPara : tsf4g_csharp_interface,frame_encode_decode_interface
  {
     /// <summary>
     /// Allocates both arrays at full capacity and fills every detail slot before construct runs,
     /// because construct and the unpack and load paths index into those slots without allocating.
     /// </summary>
     public CRspGetOtherPlayerQuestInfoPara()  
     { 
          // Capacity 1000 matches the upper bound that pack, unpack and visualize enforce on
          // nFinishAchieveCnt, and the 1000 slots that load reads.
          FinishAchieveList=new int[1000];
          // Capacity 200 matches the bound on nAchieveCnt and the 200 entries that load reads.
          astAchieveList=new CQuestInfoDetail[200];
          for (int i = 0; i < 200; i++)
              astAchieveList[i] = new CQuestInfoDetail();
          stAchievePrizeInfo = new CAchievePrizeInfo();
          construct();
     }
      /// <summary>
      /// Lowest cut version accepted; pack, unpack and load return TDR_ERR_CUTVER_TOO_SMALL below
      /// it.
      /// </summary>
      public static readonly uint BASEVERSION = 1;
      /// <summary>
      /// A cut version of 0, or one above this value, is treated as this value. Encode also writes
      /// this value into the header.
      /// </summary>
      public static readonly uint CURRVERSION = 8;
      /// <summary>
      /// stAchievePrizeInfo is encoded and decoded only when the effective cut version is at least
      /// this value.
      /// </summary>
      public static readonly uint VERSION_stAchievePrizeInfo = 8;
        
        /// <summary>
        /// Set to -1 by construct.
        /// </summary>
        public Int32 iResult ;
        /// <summary>
        /// Number of leading FinishAchieveList entries that pack, unpack and visualize use; valid
        /// range 0 to 1000.
        /// </summary>
        public Int16 nFinishAchieveCnt ;
        public Int32[] FinishAchieveList ;
        /// <summary>
        /// Number of leading astAchieveList entries that pack, unpack and visualize use; valid
        /// range 0 to 200.
        /// </summary>
        public Int16 nAchieveCnt ;
        public CQuestInfoDetail[] astAchieveList ;
        public CAchievePrizeInfo stAchievePrizeInfo ;
        
        /// <summary>
        /// Resets iResult to -1 and both counts to 0, then resets all 200 detail slots and the
        /// prize info, returning the first non-success code. FinishAchieveList values are left as
        /// they are, which is harmless in the counted forms because only the first
        /// nFinishAchieveCnt entries are used.
        /// </summary>
        public TdrError.ErrorType construct()
        {
              TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
              iResult =-1;
              nFinishAchieveCnt = 0;
              nAchieveCnt = 0;
              for (int i = 0; i < 200; i++)
              {
                  ret = astAchieveList[i].construct();
                  if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                  {
                      return ret;
                  }
              }
              ret = stAchievePrizeInfo.construct();
              if (ret != TdrError.ErrorType.TDR_NO_ERROR)
              {
                  return ret;
              }
              return ret;
        }
        
/// <summary>
/// Packs into a 32764-byte scratch buffer at the current version, then writes
/// [length][version][payload] into the caller's buffer. For example, a 10-byte payload gives
/// usedSize 14; the length bytes are 0x00 0x0E and the version bytes are 0x00 0x08. The caller's
/// buffer must hold usedSize bytes.
/// </summary>
public TdrError.ErrorType Encode(ref byte[] buffer,ref int usedSize)
        {
           int iUsedSize = 0;
           byte[] netBuffer = new byte[32764];

           TdrError.ErrorType ret = this.pack(ref netBuffer, 32764, ref iUsedSize, 0);
            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                // The length in the header counts the 4 header bytes as well as the payload. It is
                // cast to Int16 and stored in network (big-endian) order.
                usedSize = iUsedSize+4;
                Int16 len= (Int16)usedSize;
                len = IPAddress.HostToNetworkOrder(len);
                byte[] lenNBO = BitConverter.GetBytes(len);
                buffer[0] = lenNBO[0];
                buffer[1] = lenNBO[1];
                Int16 cVer = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
                byte[] verNBO =BitConverter.GetBytes(cVer);
                buffer[2] = verNBO[0];
                buffer[3] = verNBO[1];
                for (int i = 4; i < usedSize; i++)
                 {
                     buffer[i] = netBuffer[i-4];
                 }
            }else
          {
            // A failed pack reports zero bytes, and the caller's buffer is left untouched.
            usedSize = 0;
          }
           return ret;
        }
/// <summary>
/// Skips the 4-byte header without reading its length or version, then unpacks the remaining size-4
/// bytes. Passing cut version 0 makes unpack use CURRVERSION.
/// </summary>
public TdrError.ErrorType Decode(ref byte[] buffer,int size)
        {
          byte[] pbuffer = new byte[size];
          for (int i = 4; i < size; i++)
          {
              pbuffer[i-4] = buffer[i];
          }
          int iUsedSize=0;          
          TdrError.ErrorType ret = this.unpack(ref pbuffer,size-4, ref iUsedSize, 0);
          return ret;
        }   
        
        /// <summary>
        /// Validates the array against size, wraps it in a TdrWriteBuf, and on success sets buffer
        /// and usedSize from the write buffer's start pointer and its used byte count.
        /// </summary>
        public 
        	TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer, size);
            
            TdrError.ErrorType ret = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }
        
       /// <summary>
       /// Writes in this order: iResult as Int32, nFinishAchieveCnt as Int16 followed by that many
       /// Int32 values, nAchieveCnt as Int16 followed by that many packed details, and then the
       /// prize info if the version allows it.
       /// </summary>
       public 
         TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // Normalises the requested cut version. For example, 0 becomes 8 and 12 becomes 8,
            // while 5 stays 5, so the prize info is left out.
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            ret = destBuf.writeInt32(iResult);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
       ret = destBuf.writeInt16(nFinishAchieveCnt);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
               // The count is already in the buffer when this range check runs, so a failure
               // returns with a partly written buffer.
               if (0 > nFinishAchieveCnt)
                {
                  return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                }
                    
                 if (1000 < nFinishAchieveCnt)
                {
                   return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
 
                for(int i0=0;i0<nFinishAchieveCnt;++i0)
                {
      ret = destBuf.writeInt32(FinishAchieveList[i0]);
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                 }
       ret = destBuf.writeInt16(nAchieveCnt);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
               if (0 > nAchieveCnt)
                {
                  return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                }
                    
                 if (200 < nAchieveCnt)
                {
                   return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
 
                for(int i1=0;i1<nAchieveCnt;++i1)
                {
     // Each detail receives the same cut version, so its own version-dependent fields are cut in
     // the same way.
     ret = astAchieveList[i1].pack(ref destBuf, cutVer);
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                 }
      if (VERSION_stAchievePrizeInfo <= cutVer)
                    {
             ret = stAchievePrizeInfo.pack(ref destBuf, cutVer);
                       if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                       {
                           return ret;
                       }
                   }
                
            return ret;
        }

      /// <summary>
      /// Validates the array, reads through a TdrReadBuf, and reports in usedSize the bytes
      /// consumed, even when decoding fails partway.
      /// </summary>
      public 
      	TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            
            TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
      
/// <summary>
/// Mirrors pack field for field, so the byte order of the fields must match pack exactly. List
/// slots beyond the decoded counts keep whatever values they held before.
/// </summary>
public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
             
ret = srcBuf.readInt32(ref iResult);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
                
ret = srcBuf.readInt16(ref nFinishAchieveCnt);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
               // Rejects a count outside the array's capacity before the loop uses it as an index
               // limit.
               if (0 > nFinishAchieveCnt)
                {
                  return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                }
                    
                 if (1000 < nFinishAchieveCnt)
                {
                   return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
 
                for(int i0=0;i0<nFinishAchieveCnt;++i0)
                {
                    ret = srcBuf.readInt32(ref FinishAchieveList[i0]);
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                 }
                
ret = srcBuf.readInt16(ref nAchieveCnt);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
               if (0 > nAchieveCnt)
                {
                  return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                }
                    
                 if (200 < nAchieveCnt)
                {
                   return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
 
                for(int i1=0;i1<nAchieveCnt;++i1)
                {
                    ret = astAchieveList[i1].unpack(ref srcBuf, cutVer);
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                 }

              if (VERSION_stAchievePrizeInfo <= cutVer)
                    {                
                       ret = stAchievePrizeInfo.unpack(ref srcBuf, cutVer);
                       if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                       {
                           return ret;
                       }
                  }
                  else
                  {
                      ret = stAchievePrizeInfo.construct();
                       if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                       {
                           return ret;
                       }
                  
                }
                
             return ret;
        }
      

        /// <summary>
        /// Same buffer validation and usedSize reporting as the byte-array unpack, but reads the
        /// fixed layout.
        /// </summary>
        public 
        	TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
                
          public  
          	TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Turns off the read buffer's endian handling, so this path reads a layout whose byte
            // order differs from the one unpack handles.
            srcBuf.disableEndian();
            
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

ret = srcBuf.readInt32(ref iResult);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
                
           
// In this layout the count is read but not range-checked, and it does not limit how many entries
// are read.
ret = srcBuf.readInt16(ref nFinishAchieveCnt);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
                
                // Always reads all 1000 slots, so the input must contain the full array even when
                // only a few entries are in use.
                for (int i = 0; i < 1000; i++)
                {
                    ret = srcBuf.readInt32(ref FinishAchieveList[i]);
                    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;
                    }
                }
      
ret = srcBuf.readInt16(ref nAchieveCnt);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
                
                // Always loads all 200 detail slots, so the fixed layout's size does not depend on
                // nAchieveCnt.
                for (int i = 0; i < 200; i++)
                {
                    ret = astAchieveList[i].load(ref srcBuf,cutVer);
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                }

      if (VERSION_stAchievePrizeInfo <= cutVer)
                    {
                      ret = stAchievePrizeInfo.load(ref srcBuf,cutVer);
                       if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                       {
                           return ret;
                       }
                  }
                  else
                  {
                      ret = stAchievePrizeInfo.construct();
                       if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                       {
                           return ret;
                       }
                  
                }
             return ret;
        }
        
        /// <summary>
        /// Renders all fields into a TdrVisualBuf and returns its text, including any partial text
        /// when an error stops rendering early.
        /// </summary>
        public
        	TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            
            TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }
        
        /// <summary>
        /// Prints each field with its label. The finish list prints as a header and then
        /// nFinishAchieveCnt values on one line, closed by the separator. Each detail is labelled
        /// with its index, and nested structures are indented one level deeper unless indent is
        /// negative, in which case indent is passed on unchanged. The prize info is printed
        /// whatever the version.
        /// </summary>
        public
          TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    
            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nFinishAchieveCnt]", "{0:d}", nFinishAchieveCnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The counts are range-checked here as well as in pack and unpack, so an out-of-range
            // count stops output after its own line has been printed.
            if (0 > nFinishAchieveCnt)
            {
               return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
                    
            if (1000 < nFinishAchieveCnt)
            {
               return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
 
            ret = TdrBufUtil.printArray( ref destBuf, indent, separator, "[FinishAchieveList]", nFinishAchieveCnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            for(int i=0;i<nFinishAchieveCnt;++i)
            {
               ret = destBuf.sprintf("{0:d}", FinishAchieveList[i]);
               if (ret != TdrError.ErrorType.TDR_NO_ERROR)
               {
                  return ret;
               }
            }
            ret = destBuf.sprintf("{0}",separator);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nAchieveCnt]", "{0:d}", nAchieveCnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (0 > nAchieveCnt)
            {
               return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
                    
            if (200 < nAchieveCnt)
            {
               return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
 
            for (int i=0;i<nAchieveCnt;++i)
            {
               // Slots set to null are skipped without printing their label.
               if (astAchieveList[i] == null)
               {
                    continue;
               }
               ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[astAchieveList]", i, true);
               if (ret != TdrError.ErrorType.TDR_NO_ERROR)
               {
                   return ret;
               }
               if (0 > indent)
               {
                   ret = astAchieveList[i].visualize(ref destBuf,indent,separator);
               }
               else
               {
                   ret = astAchieveList[i].visualize(ref destBuf,indent+1,separator);
               }
               if (ret != TdrError.ErrorType.TDR_NO_ERROR)
               {
                   return ret;
               }
            }

           ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[stAchievePrizeInfo]", true);
           if (ret != TdrError.ErrorType.TDR_NO_ERROR)
           {
               return ret;
           }
           if (0 > indent)
           {
               ret = stAchievePrizeInfo.visualize(ref destBuf,indent, separator);
           }
           else
           {
               ret = stAchievePrizeInfo.visualize(ref destBuf,indent+1,separator);
           }
           if (ret != TdrError.ErrorType.TDR_NO_ERROR)
           {
               return ret;
           }
        
            return ret;
        }
            
        /// <summary>
        /// Checks the array length against size, wraps the bytes, and defers to the TdrReadBuf
        /// overload.
        /// </summary>
        public
         TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            
            TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
            return ret;
        }
 
        /// <summary>
        /// Reads nothing from srcBuf and always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, leaving
        /// sizeInfo unchanged.
        /// </summary>
        public
         TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf,  ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        
  }
}
