/*
 * Defines four fixed-layout packets that turn a few public integer fields into bytes and back
 * through the TDR buffer types. Each method has two overloads: one takes a byte array, checks it
 * and wraps it in a TdrWriteBuf, TdrReadBuf or TdrVisualBuf, and the other takes that buffer and
 * does the work. pack writes the fields in declaration order, and unpack and load read them back
 * in the same order, so both sides must agree on field order and widths. load differs from unpack
 * only in calling disableEndian on the read buffer first. Every class is at version 1, so the
 * cutVer argument never changes which fields are written or read.
 */
using System;
using tsf4g_tdr_csharp;

namespace LorneDor
{
    /// <summary>
    /// Holds one signed byte, chSeatID. Its packed form is that single byte, written with writeInt8
    /// and read back with readInt8.
    /// </summary>
    public class CPacketSubTicketFailed : tsf4g_csharp_interface
    {
        /// <summary>
        /// BASEVERSION is the oldest accepted cut version and CURRVERSION the newest. Both are 1,
        /// so the clamp in pack, unpack and load turns any cutVer into 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Signed 8-bit, so it ranges from -128 to 127. visualize prints it in hex.
        /// </summary>
        public SByte chSeatID;

        /// <summary>
        /// Reports success and sets nothing, so a new instance keeps the C# default of 0 in
        /// chSeatID.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }

        /// <summary>
        /// Byte-array entry point for writing. It rejects a null or empty array, or a size larger
        /// than the array, before writing anything. A size below the array length is not rejected
        /// here and is passed to the TdrWriteBuf as given. On an error from the buffer overload,
        /// usedSize keeps whatever value the caller passed in.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // On success, the caller's reference is set to the array the write buffer reports
                // as its start, and usedSize to its used count. For this class that count is 1.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }   

        /// <summary>
        /// Clamps cutVer, then appends the field to destBuf. A write error is returned as the
        /// library reports it.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 means "current", and anything newer than CURRVERSION is clamped to it.
            // For example, cutVer 0 and cutVer 7 both become 1.
            if (cutVer == 0 || CPacketSubTicketFailed.CURRVERSION < cutVer)
            {
                cutVer = CPacketSubTicketFailed.CURRVERSION;
            }
                    
            // Rejects a cutVer older than the oldest layout. With both constants at 1, the clamp
            // above always leaves cutVer at 1, which passes.
            if(CPacketSubTicketFailed.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            // The do/while(false) block runs once. The break jumps to the final return, so the
            // write's error code reaches the caller.
            do
            {
                iRet = destBuf.writeInt8( chSeatID);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);

 
            return iRet;
        }


        /// <summary>
        /// Byte-array entry point for reading, with the same array checks as pack. Unlike pack,
        /// usedSize is copied from the read buffer whether or not the read succeeded, so after a
        /// failure it shows how far reading got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }   

        /// <summary>
        /// Applies the same cutVer clamp as pack, then fills chSeatID from the current read
        /// position. The result of readInt8 is returned.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CPacketSubTicketFailed.CURRVERSION < cutVer)
            {
                cutVer = CPacketSubTicketFailed.CURRVERSION;
            }
                    
            if(CPacketSubTicketFailed.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = srcBuf.readInt8( ref  chSeatID);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);

            return iRet;
        }

        /// <summary>
        /// Same wrapper as the byte-array unpack, but it calls load. usedSize is likewise set even
        /// when load fails.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        } 

        /// <summary>
        /// Behaves like unpack apart from disableEndian. Because the only field is one byte, byte
        /// order cannot change the value read here.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // The buffer is passed by ref, so this setting stays on the caller's buffer after load
            // returns and applies to any later reads through it.
            srcBuf.disableEndian();
      
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CPacketSubTicketFailed.CURRVERSION < cutVer)
            {
                cutVer = CPacketSubTicketFailed.CURRVERSION;
            }
                    
            if(CPacketSubTicketFailed.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = srcBuf.readInt8( ref  chSeatID);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);



            return iRet;
        }

        /// <summary>
        /// Starts from a new TdrVisualBuf, so the text begins empty. The text is copied into buffer
        /// even when printing failed partway.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }           

        /// <summary>
        /// Appends one entry per field to destBuf through printVariable, using the caller's indent
        /// and separator.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            do
            {
                // The composite format 0x{0:x2} prints the value as at least two hex digits after
                // 0x, so a seat of 5 shows as 0x05.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]","0x{0:x2}", chSeatID);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) break;
           
            }while(false);
            

            return iRet;
        }

        /// <summary>
        /// Checks the array like the other byte-array methods, then returns the buffer overload's
        /// result unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

            return iRet;
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or writing sizeInfo,
        /// so sizeInfo keeps the value the caller passed.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Holds three signed bytes, chCurGamer, chCurState and chHasShoot. They are packed as three
    /// bytes in that order.
    /// </summary>
    public class CPacketShootFailed : tsf4g_csharp_interface
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Declaration order is wire order. pack, unpack, load and visualize all handle chCurGamer,
        /// then chCurState, then chHasShoot. Reordering one method without the others would shift
        /// every value by a byte.
        /// </summary>
        public SByte chCurGamer;
        public SByte chCurState;
        public SByte chHasShoot;

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }

        /// <summary>
        /// Same array checks and write-back as the other packets. A successful pack sets usedSize
        /// to 3.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
        /// Writes the three fields one after another. The first two blocks return at once on an
        /// error, so later fields are never attempted. The last block uses break to reach the same
        /// return with the same code.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // All three fields belong to version 1, so after this clamp every field is always
            // written.
            if (cutVer == 0 || CPacketShootFailed.CURRVERSION < cutVer)
            {
                cutVer = CPacketShootFailed.CURRVERSION;
            }
                    
            if(CPacketShootFailed.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = destBuf.writeInt8( chCurGamer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = destBuf.writeInt8( chCurState);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = destBuf.writeInt8( chHasShoot);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);

 
            return iRet;
        }


        /// <summary>
        /// usedSize is taken from the read buffer even on failure. If chCurState cannot be read,
        /// chCurGamer has already been overwritten and usedSize shows what was consumed before the
        /// failure.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }   

        /// <summary>
        /// Reads the fields in pack order with readInt8. A failed read returns at once, so the
        /// fields before it are already updated and the fields after it are not read.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CPacketShootFailed.CURRVERSION < cutVer)
            {
                cutVer = CPacketShootFailed.CURRVERSION;
            }
                    
            if(CPacketShootFailed.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = srcBuf.readInt8( ref  chCurGamer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = srcBuf.readInt8( ref  chCurState);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = srcBuf.readInt8( ref  chHasShoot);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);

            return iRet;
        }

        /// <summary>
        /// Wraps the array like unpack does, but calls load. usedSize is copied back on success and
        /// on failure alike.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        } 

        /// <summary>
        /// Works like unpack after the disableEndian call. All three fields are single bytes, so
        /// byte order cannot change any of them.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // The setting is applied to the caller's buffer through the ref parameter and remains
            // there after this method returns.
            srcBuf.disableEndian();
      
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CPacketShootFailed.CURRVERSION < cutVer)
            {
                cutVer = CPacketShootFailed.CURRVERSION;
            }
                    
            if(CPacketShootFailed.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = srcBuf.readInt8( ref  chCurGamer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = srcBuf.readInt8( ref  chCurState);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = srcBuf.readInt8( ref  chHasShoot);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);



            return iRet;
        }

        /// <summary>
        /// The text collected in the new TdrVisualBuf is handed back even if a later field failed
        /// to print.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }           

        /// <summary>
        /// Prints each field with its own printVariable call, in wire order. An error stops
        /// printing, and the lines already written stay in destBuf.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            do
            {
                // In .NET composite formatting, x2 on a negative sbyte gives its two's-complement
                // digits, so a chCurGamer of -1 prints as 0xff.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCurGamer]","0x{0:x2}", chCurGamer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
           
            }while(false);
   

            do
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCurState]","0x{0:x2}", chCurState);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
           
            }while(false);
   

            do
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chHasShoot]","0x{0:x2}", chHasShoot);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) break;
           
            }while(false);
            

            return iRet;
        }

        /// <summary>
        /// Validates the array, then returns whatever the buffer overload reports.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

            return iRet;
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Heartbeat packet of four bytes: an unsigned bSeq, an unsigned bReserve1 and a signed 16-bit
    /// nReserve2, written in that order.
    /// </summary>
    public class CPacketHeartBeat : tsf4g_csharp_interface
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Unsigned, ranging from 0 to 255. This class copies bSeq to and from the wire and never
        /// changes it.
        /// </summary>
        public byte bSeq;
        public byte bReserve1;
        /// <summary>
        /// The only multi-byte field in this file, so it is the only value the disableEndian call
        /// in load can affect.
        /// </summary>
        public short nReserve2;

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }

        /// <summary>
        /// On success usedSize becomes 4: one byte each for bSeq and bReserve1, plus two for
        /// nReserve2.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
        /// Writes bSeq and bReserve1 with writeUInt8 and nReserve2 with writeInt16. A reader must
        /// use the matching signed and unsigned calls at the same widths, or every later field
        /// shifts.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CPacketHeartBeat.CURRVERSION < cutVer)
            {
                cutVer = CPacketHeartBeat.CURRVERSION;
            }
                    
            if(CPacketHeartBeat.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = destBuf.writeUInt8( bSeq);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = destBuf.writeUInt8( bReserve1);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = destBuf.writeInt16( nReserve2);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);

 
            return iRet;
        }


        /// <summary>
        /// Wraps the array for unpack. If the read buffer holds only 3 bytes, bSeq and bReserve1
        /// are filled and the readInt16 for nReserve2 is the read that would run out. usedSize is
        /// still copied back.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }   

        /// <summary>
        /// Reads the fields in pack order at matching widths. Unlike load, this leaves the read
        /// buffer's endian setting as it is, which changes only how nReserve2 is decoded.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CPacketHeartBeat.CURRVERSION < cutVer)
            {
                cutVer = CPacketHeartBeat.CURRVERSION;
            }
                    
            if(CPacketHeartBeat.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = srcBuf.readUInt8( ref  bSeq);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = srcBuf.readUInt8( ref  bReserve1);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = srcBuf.readInt16( ref  nReserve2);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);

            return iRet;
        }

        /// <summary>
        /// Same wrapper as unpack but calls load. This is the path where the caller's read buffer
        /// gets disableEndian applied.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        } 

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called before any field is read, so nReserve2 is decoded under this setting. The
            // setting also stays on the caller's buffer afterwards.
            srcBuf.disableEndian();
      
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CPacketHeartBeat.CURRVERSION < cutVer)
            {
                cutVer = CPacketHeartBeat.CURRVERSION;
            }
                    
            if(CPacketHeartBeat.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = srcBuf.readUInt8( ref  bSeq);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = srcBuf.readUInt8( ref  bReserve1);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
              
            } while (false);
   

            do
            {
                iRet = srcBuf.readInt16( ref  nReserve2);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);



            return iRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }           

        /// <summary>
        /// Prints the two byte fields in hex and nReserve2 in decimal, stopping at the first
        /// printVariable error.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            do
            {
                // With 0x{0:x2}, a bSeq of 10 prints as 0x0a.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSeq]","0x{0:x2}", bSeq);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
           
            }while(false);
   

            do
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bReserve1]","0x{0:x2}", bReserve1);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
           
            }while(false);
   

            do
            {
                // {0:d} prints plain decimal with a minus sign when negative, so an nReserve2 of
                // -3 shows as -3 rather than as hex digits.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nReserve2]","{0:d}", nReserve2);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) break;
           
            }while(false);
            

            return iRet;
        }

        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

            return iRet;
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO. The four-byte layout is fixed, yet no size
        /// is reported through sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Holds one unsigned byte, bFlag, packed as a single byte with writeUInt8 and read with
    /// readUInt8.
    /// </summary>
    public class CPacketProcBGNotice : tsf4g_csharp_interface
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// bFlag is copied as a whole byte. No bit of it is tested or set in this class.
        /// </summary>
        public byte bFlag;

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }

        /// <summary>
        /// Same array checks as the other packets. A successful pack sets usedSize to 1.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
        /// Clamps cutVer to 1, then appends bFlag. The write's result code is what the caller
        /// receives.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CPacketProcBGNotice.CURRVERSION < cutVer)
            {
                cutVer = CPacketProcBGNotice.CURRVERSION;
            }
                    
            if(CPacketProcBGNotice.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = destBuf.writeUInt8( bFlag);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);

 
            return iRet;
        }


        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }   

        /// <summary>
        /// The unsigned read matches the unsigned write in pack, so a bFlag of 200 comes back as
        /// 200.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CPacketProcBGNotice.CURRVERSION < cutVer)
            {
                cutVer = CPacketProcBGNotice.CURRVERSION;
            }
                    
            if(CPacketProcBGNotice.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = srcBuf.readUInt8( ref  bFlag);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);

            return iRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        } 

        /// <summary>
        /// Behaves like unpack after disableEndian. A single byte reads the same under either byte
        /// order.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
      
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CPacketProcBGNotice.CURRVERSION < cutVer)
            {
                cutVer = CPacketProcBGNotice.CURRVERSION;
            }
                    
            if(CPacketProcBGNotice.BASEVERSION >cutVer)
            {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    

            do
            {
                iRet = srcBuf.readUInt8( ref  bFlag);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    break;
                }
              
            } while (false);



            return iRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }           

        /// <summary>
        /// Prints bFlag in hex, so a flag of 1 shows as 0x01.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            do
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bFlag]","0x{0:x2}", bFlag);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) break;
           
            }while(false);
            

            return iRet;
        }

        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

            return iRet;
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

}
