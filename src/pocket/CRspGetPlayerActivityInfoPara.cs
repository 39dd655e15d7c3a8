/*
 * Defines the response carrying a player's activity information: a result code, an activity type,
 * and a detail block whose layout the type selects. Construct, pack, unpack, load and visualize
 * all widen nActivityType to a long selector and pass it to stDetail, so the type must be set or
 * read before the detail is handled. Encode packs the body into a scratch buffer and prefixes a
 * 4-byte header of big-endian total length and version 3; Decode drops that header and unpacks the
 * rest. Byte-array overloads validate the array, wrap it in a library buffer and call the buffer
 * overloads, which stop at the first error code.
 */
using System;
using System.Text;
namespace Pocket
{
    /// <summary>
    /// 拉取活动信息应答包
    /// </summary>
    public class CRspGetPlayerActivityInfoPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// Upper bound for cut versions, and the value Encode writes into the header's version
        /// field.
        /// </summary>
        public static readonly uint CURRVERSION = 3;
        
        public int iResult;
        /// <summary>
        /// Also serves as the selector that decides how stDetail is constructed, packed, read and
        /// printed.
        /// </summary>
        public short nActivityType;
        public CActityDataDetail stDetail;

        public CRspGetPlayerActivityInfoPara()
        {
            // stDetail must exist before construct, which calls its selector-based construct.
            this.stDetail = new CActityDataDetail();
            construct();
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // The defaults are iResult -1 and type 0, so stDetail is constructed with selector 0.
            iResult = -1;
            nActivityType = 0;
            long stDetail_selector = nActivityType;
            iRet = this.stDetail.construct(stDetail_selector);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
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
            // Cut version 0 makes pack use CURRVERSION 3; the scratch buffer holds only the body.
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = pack(ref tempBuffer, 32764, ref iCurUsedSize, 0);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == tRet)
            {
                // The body is 4 bytes of iResult, 2 of nActivityType, then stDetail. For a 10-byte
                // detail that is 16 bytes, so usedSize is 20.
                usedSize = iCurUsedSize + 4;
                short iUsedSizeForLen = (short)usedSize;
                iUsedSizeForLen = System.Net.IPAddress.HostToNetworkOrder(iUsedSizeForLen);
                byte[] byLen = BitConverter.GetBytes(iUsedSizeForLen);
                buffer[0] = byLen[0];
                buffer[1] = byLen[1];


                // Version 3 is stored big-endian as 0x00, 0x03 at offsets 2 and 3.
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
                // On failure the caller's buffer is untouched and usedSize reports 0.
                usedSize = 0;

            }

            return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // The header is dropped unchecked; the body is moved to offset 0 of a fresh array.
            byte[] msgBuffer = new byte[size];
            for (int i = 4; i < size; ++i)
            {
                msgBuffer[i - 4] = buffer[i];
            }
            int usedSize = 0;
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = unpack(ref msgBuffer, size - 4, ref usedSize, 0);
            return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty array, or a size larger than the array.
            if((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType tRet = pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == tRet)
			{
				// buffer and usedSize are updated only on success.
				buffer = destBuf.getBeginPtr();
				usedSize =destBuf.getUsedSize();
			}

			return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Clamping example: 0 or 4 becomes 3, while 2 is kept and passed on to stDetail.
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
            
            // The type is written ahead of the detail, so a reader knows the selector before it
            // meets the detail bytes.
            tRet = destBuf.writeInt16(nActivityType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            
            // The same selector must be used on the reading side, or the detail bytes are read
            // under a different layout.
            long stDetail_selector = nActivityType;
            tRet = this.stDetail.pack(stDetail_selector, ref destBuf, cutVer);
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
            // usedSize is set even on failure, giving the bytes read before the error.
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

            tRet = srcBuf.readInt32(ref iResult);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            
            tRet = srcBuf.readInt16(ref nActivityType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }
            
            // The selector comes from the value just read, so stDetail is read under the layout
            // the sender chose.
            long stDetail_selector = nActivityType;
            tRet = this.stDetail.unpack(stDetail_selector, ref srcBuf, cutVer);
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
            tsf4g_tdr_csharp.TdrError.ErrorType tRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return tRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // The reader's endian handling is turned off before any field is read, unlike unpack.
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
            
            

            tRet = srcBuf.readInt16(ref nActivityType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }

            
            // As in unpack, the freshly loaded type picks how stDetail is loaded.
            long stDetail_selector = nActivityType;
            tRet = this.stDetail.load(stDetail_selector, ref srcBuf, cutVer);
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
            // The text is returned even when printing stopped on an error.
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
            

            tRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nActivityType]", "{0:d}", nActivityType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }

            tRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDetail]", true);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
				return tRet;
            }

            // The selector decides which part of stDetail is printed. A negative indent is passed
            // unchanged; otherwise the detail goes one level deeper.
            long stDetail_selector = nActivityType;
            if (0 > indent)
            {
				tRet = this.stDetail.visualize(stDetail_selector, ref destBuf, indent, separator);
            }
			else
			{
				tRet = this.stDetail.visualize(stDetail_selector, ref destBuf, indent + 1, separator);
			}
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != tRet)
            {
                return tRet;
            }

            return tRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // Uses the same size rules as pack before wrapping the array in a reader.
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
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading, so sizeInfo keeps its
			// incoming value.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }
}
