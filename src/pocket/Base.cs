/*
 * Defines a request and a response for a player's base information; each can pack itself into a
 * binary stream, unpack from one, load from a file image and print itself as text. Encode wraps
 * pack: it serialises the fields into a 32764-byte scratch buffer, then writes a 4-byte header of
 * big-endian total length and CURRVERSION ahead of the copied body, while Decode skips that header
 * and unpacks the rest. The byte-array overloads of pack, unpack, load, visualize and getSizeInfo
 * validate the array, wrap it in a library buffer and call the buffer overload. The buffer
 * overloads process fields in declaration order and stop at the first error code. The response
 * nests a CPocketPlayerInfo, handled through its own methods between iResult and a length-prefixed
 * freeze-reason string.
 */
using System;
using System.Text;
namespace Pocket
{
	/// <summary>
	/// 获取当前玩家基础信息请求包
	/// </summary>
	public class CReqPlayerBaseInfo : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        /// <summary>
        /// Lowest cut version accepted by pack, unpack and load once a requested cut version has
        /// been clamped.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// Highest cut version: a requested 0, or any value above this, is replaced by it. Encode
        /// also writes it into the header's version field.
        /// </summary>
        public static readonly uint CURRVERSION = 1;
        
        public ulong ullUin;
        public int iRspVersion;

        public CReqPlayerBaseInfo()
        {
            construct();
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // The constructor calls construct, so a new request starts with both fields set to 1.
            ullUin = 1;
            iRspVersion = 1;
            
            return iRet;
        }
        ///
        ///以下3个函数供打包解包时调用
        ///
        public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {

            int iCurUsedSize = 0;
            // Scratch space for the body alone, since the header is added afterwards: 32764 plus
            // the 4 header bytes is 32768.
            byte[] tempBuffer = new byte[32764];
            // A cut version of 0 makes pack use CURRVERSION.
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = pack(ref tempBuffer, 32764, ref iCurUsedSize, 0);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == tRet)
            {
                // The total length includes the header. This request's body is 8 bytes of ullUin
                // plus 4 of iRspVersion, so usedSize is 12 + 4 = 16.
                usedSize = iCurUsedSize + 4;
                short iUsedSizeForLen = (short)usedSize;
                // HostToNetworkOrder followed by BitConverter.GetBytes yields big-endian bytes on
                // any host, so a length of 16 is stored as 0x00, 0x10.
                iUsedSizeForLen = System.Net.IPAddress.HostToNetworkOrder(iUsedSizeForLen);
                byte[] byLen = BitConverter.GetBytes(iUsedSizeForLen);
                buffer[0] = byLen[0];
                buffer[1] = byLen[1];


                // Version 1 is stored the same way, as 0x00, 0x01 at offsets 2 and 3.
                short wVersion = System.Net.IPAddress.HostToNetworkOrder((short)CURRVERSION);
                byte[] byVersion = BitConverter.GetBytes(wVersion);
                buffer[2] = byVersion[0];
                buffer[3] = byVersion[1];
                // The body follows the header, so the caller's buffer must hold at least usedSize
                // bytes.
                for (int i = 4; i < usedSize; ++i)
                {
                    buffer[i] = tempBuffer[i - 4];
                }

            }
            else
            {
                // On failure nothing is written into buffer and usedSize reports 0.
                usedSize = 0;

            }

            return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // The new array is size bytes long; the body moves to offset 0, so its last four bytes
            // stay zero. Header bytes 0 to 3 are dropped without being checked.
            byte[] msgBuffer = new byte[size];
            for (int i = 4; i < size; ++i)
            {
                msgBuffer[i - 4] = buffer[i];
            }
            int usedSize = 0;
            // Only size - 4 bytes are handed to unpack, and cut version 0 selects CURRVERSION. The
            // count of bytes consumed is not passed back.
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = unpack(ref msgBuffer, size - 4, ref usedSize, 0);
            return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty array, or a size claiming more bytes than the array holds.
            if((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType tRet = pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == tRet)
			{
				// buffer and usedSize change only on success. On an error the caller's values stay
				// as passed in.
				buffer = destBuf.getBeginPtr();
				usedSize =destBuf.getUsedSize();
			}

			return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Clamping example: a cut version of 0 or 7 becomes CURRVERSION 1, while 1 stays as it
            // is.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Fields are written as ullUin then iRspVersion. unpack and load read them in this
            // same order, so reordering here breaks both.
            tRet = destBuf.writeUInt64((ulong)ullUin);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            
            tRet = destBuf.writeInt32(iRspVersion);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            

            return tRet;
            
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType tRet = unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpacking fails, giving the number of bytes read before
            // the error.
            usedSize = srcBuf.getUsedSize();
			
			return tRet;
        }

        public  tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The read order must match pack: the 8-byte ullUin first, then the 4-byte
            // iRspVersion.
            tRet = srcBuf.readUInt64(ref ullUin);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            
            tRet = srcBuf.readInt32(ref iRspVersion);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            

            return tRet;
        }

        /// <summary>
        /// 适用于文件的序列化与反序列化
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            // Uses the same validation as unpack, then delegates to the reader overload. usedSize
            // is reported even on failure.
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return tRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // Unlike unpack, load turns off the reader's endian handling before any field is read;
            // the fields and their order are the same as in unpack.
            srcBuf.disableEndian();

            
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tRet = srcBuf.readUInt64(ref ullUin);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            
            

            tRet = srcBuf.readInt32(ref iRspVersion);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            

            return tRet;
            
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer,  int indent, char separator)
        {
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType tRet = visualize(ref destBuf, indent, separator);
            // The text is taken out even if printing stopped on an error, so buffer holds whatever
            // was printed up to that point.
            buffer = destBuf.getVisualBuf();

			return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Each field is printed as a bracketed name followed by its value formatted with
            // "{0:d}". Printing stops at the first error.
            tRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", ullUin);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            

            tRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRspVersion]", "{0:d}", iRspVersion);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            

            return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // Checks the array with the same size rules as pack, then wraps it in a reader only to
            // pass it to the overload below.
            if((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType tRet = getSizeInfo(srcBuf, ref sizeInfo);

			return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading anything, so sizeInfo keeps
			// the value passed in.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }
    /// <summary>
    /// 获取当前玩家基础信息响应包
    /// </summary>
    public class CRspPlayerBaseInfo : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// Encode puts 5 in the header's version field. It is also the cap for cut versions passed
        /// down to stPlayerInfo.
        /// </summary>
        public static readonly uint CURRVERSION = 5;
        
        public int iResult;
        /// <summary>
        /// Nested record packed, unpacked, loaded and printed through its own methods with the same
        /// cut version.
        /// </summary>
        public CPocketPlayerInfo stPlayerInfo;
        /// <summary>
        /// Fixed 128-byte array holding a zero-terminated string; pack, unpack and construct all
        /// keep it within this length.
        /// </summary>
        public byte[] szFreezeReason;

        public CRspPlayerBaseInfo()
        {
            // Both must be allocated before construct, which calls into stPlayerInfo and writes
            // into szFreezeReason.
            this.stPlayerInfo = new CPocketPlayerInfo();
            this.szFreezeReason = new byte[128];
            construct();
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // If the nested construct fails, its error is returned and szFreezeReason is left
            // untouched.
            iResult = 1;
            iRet = this.stPlayerInfo.construct();
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            string szFreezeReason_str = "NULL";
            byte[] szFreezeReason_value = Encoding.ASCII.GetBytes(szFreezeReason_str);
            // The text must leave one byte for the terminator, so at most 127 bytes fit in 128.
            // "NULL" is 4 bytes and passes.
            if(szFreezeReason_value.GetLength(0) > this.szFreezeReason.GetLength(0) - 1)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            
            // Only the text bytes are copied. In the freshly allocated array byte 4 is already
            // zero, which ends the string.
            for(int i = 0; i < szFreezeReason_value.GetLength(0); ++i)
            {
                this.szFreezeReason[i] = szFreezeReason_value[i];
            }
            return iRet;
        }
        ///
        ///以下3个函数供打包解包时调用
        ///
        public tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {

            int iCurUsedSize = 0;
            byte[] tempBuffer = new byte[32764];
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = pack(ref tempBuffer, 32764, ref iCurUsedSize, 0);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == tRet)
            {
                // The body is 4 bytes of iResult, then stPlayerInfo, then a 4-byte length and the
                // string with its terminator. With "NULL" and a nested record of N bytes, usedSize
                // is N + 13 + 4.
                usedSize = iCurUsedSize + 4;
                short iUsedSizeForLen = (short)usedSize;
                iUsedSizeForLen = System.Net.IPAddress.HostToNetworkOrder(iUsedSizeForLen);
                byte[] byLen = BitConverter.GetBytes(iUsedSizeForLen);
                buffer[0] = byLen[0];
                buffer[1] = byLen[1];


                // Version 5 goes into offsets 2 and 3 as 0x00, 0x05.
                short wVersion = System.Net.IPAddress.HostToNetworkOrder((short)CURRVERSION);
                byte[] byVersion = BitConverter.GetBytes(wVersion);
                buffer[2] = byVersion[0];
                buffer[3] = byVersion[1];
                for (int i = 4; i < usedSize; ++i)
                {
                    buffer[i] = tempBuffer[i - 4];
                }

            }
            else
            {
                usedSize = 0;

            }

            return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            byte[] msgBuffer = new byte[size];
            for (int i = 4; i < size; ++i)
            {
                msgBuffer[i - 4] = buffer[i];
            }
            int usedSize = 0;
            // The 4-byte header is skipped unchecked; cut version 0 makes unpack use CURRVERSION
            // 5.
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = unpack(ref msgBuffer, size - 4, ref usedSize, 0);
            return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType tRet = pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == tRet)
			{
				// On an error the caller's buffer and usedSize are left as passed in.
				buffer = destBuf.getBeginPtr();
				usedSize =destBuf.getUsedSize();
			}

			return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Example: a cut version of 3 is kept and passed on to stPlayerInfo.pack, while 0 or 9
            // becomes 5.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tRet = destBuf.writeInt32(iResult);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            
            // stPlayerInfo sits between iResult and the string. unpack and load read it at the
            // same place.
            tRet = this.stPlayerInfo.pack(ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            

            {
                // The position of the 4-byte length slot is recorded before the slot is reserved,
                // so it can be filled in once the string's size is known.
                int szFreezeReason_pos_sizeinfo = destBuf.getUsedSize();
                tRet = destBuf.reserve(4);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
                {
                    return tRet;
                }
                // The stored length counts bytes from here, after the length slot.
                int szFreezeReason_pos_begin = destBuf.getUsedSize();
                int  szFreezeReason_cstrsize = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szFreezeReason);
                // 128 or more text bytes would leave no room for the terminator in the reader's
                // 128-byte array.
                if(szFreezeReason_cstrsize >= 128)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                tRet = destBuf.writeCString(szFreezeReason, szFreezeReason_cstrsize);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
                {
                    return tRet;
                }
                // The terminator is written separately from the text and is counted in the stored
                // length.
                tRet = destBuf.writeUInt8(0);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
                {
                    return tRet;
                }
                // Example: "NULL" gives 4 text bytes plus 1 terminator, so 5 is written back into
                // the reserved slot.
                int szFreezeReason_sizeinfo = destBuf.getUsedSize() - szFreezeReason_pos_begin;
                tRet = destBuf.writeUInt32((uint)szFreezeReason_sizeinfo , szFreezeReason_pos_sizeinfo);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
                {
                    return tRet;
                }
            }
            

            return tRet;
            
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType tRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
			
			return tRet;
        }

        public  tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The read order mirrors pack: iResult, stPlayerInfo, then the length-prefixed string.
            tRet = srcBuf.readInt32(ref iResult);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            
            tRet = this.stPlayerInfo.unpack(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            

            {
                uint szFreezeReason_sizeinfo = 0;
                tRet = srcBuf.readUInt32(ref szFreezeReason_sizeinfo);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
                {
                    return tRet;
                }
                // The length prefix must not claim more bytes than remain in the input.
                if(szFreezeReason_sizeinfo > srcBuf.getLeftSize())
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
                // The claimed length must also fit the 128-byte array, which also keeps the index
                // below in range.
                if(szFreezeReason_sizeinfo > this.szFreezeReason.GetLength(0))
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                // A length of 0 is rejected because even an empty string carries its terminator.
                if(1 > szFreezeReason_sizeinfo)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                
                tRet = srcBuf.readCString(ref szFreezeReason, (int)szFreezeReason_sizeinfo);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
                {
                    return tRet;
                }
                // The last byte read must be the terminator.
                if(0 != szFreezeReason[szFreezeReason_sizeinfo - 1])
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                
                // Rejects an embedded zero. With length 5, "NULL\0" gives cstrlen 4 + 1 = 5 and
                // passes, but "NU\0L\0" gives 2 + 1 = 3 and fails.
                int size = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szFreezeReason) + 1;
                if(szFreezeReason_sizeinfo != size)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                
            }
            

            return tRet;
        }

        /// <summary>
        /// 适用于文件的序列化与反序列化
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return tRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // As in the request's load, the reader's endian handling is turned off before the
            // first field.
            srcBuf.disableEndian();

            
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tRet = srcBuf.readInt32(ref iResult);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            
            // The nested record goes through its own load rather than unpack, matching the file
            // image layout.
            tRet = this.stPlayerInfo.load(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }

            

            {
                // The file image has no length prefix: the full 128-byte array is read as it lies,
                // and the terminator checks done by unpack are not applied.
                int szFreezeReason_size_info = 128;
                tRet = srcBuf.readCString(ref szFreezeReason, szFreezeReason_size_info);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
                {
                    return tRet;
                }

                
            }

            return tRet;
            
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer,  int indent, char separator)
        {
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType tRet = visualize(ref destBuf, indent, separator);
            // buffer receives the text printed so far even when an error is returned.
            buffer = destBuf.getVisualBuf();

			return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            tRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            

            // Prints a header line for the nested record before its fields.
            tRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerInfo]", true);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
				return tRet;
            }

            // A negative indent is passed on unchanged; otherwise the nested fields are printed
            // one level deeper.
            if (0 > indent)
            {
				tRet = this.stPlayerInfo.visualize(ref destBuf, indent, separator);
            }
			else
			{
				tRet = this.stPlayerInfo.visualize(ref destBuf, indent + 1, separator);
			}
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            

            // The byte array is printed through printString rather than printVariable.
            tRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szFreezeReason]", szFreezeReason);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            

            return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // Uses the same size rules as pack before wrapping the array.
            if((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType tRet = getSizeInfo(srcBuf, ref sizeInfo);

			return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading, leaving sizeInfo as passed
			// in.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }
}
