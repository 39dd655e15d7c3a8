/*
 * Holds the request fields for fetching one player's info for a server (a 64-bit uin, a one-byte
 * jewel flag, a response format version and a nested IDIPBaseInfo) and converts them to and from
 * TDR byte buffers. Encode packs the fields with pack and puts a four-byte header in front,
 * holding the total length and CURRVERSION. Decode strips that header and hands the rest to
 * unpack. load reads the same field order as unpack, but with the reader's endian handling
 * disabled. visualize renders the fields as text, and each step returns the first TDR error it
 * meets and stops there.
 */
using tsf4g_tdr_csharp;
using System;
using System.Net;

namespace Pocket
{
	public class CReqGetPlayerInfoForServerPara : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		public ulong ullUin;  /* 内部玩家标识 */ 
		/// <summary>
		/// Serialized as a single unsigned byte between ullUin and iRspVersion; construct leaves it
		/// at 0.
		/// </summary>
		public byte bNeedJewelInfo;
		public int iRspVersion;  /* 用于请求的消息格式的版本号，推荐客户端传值为GetPrivateProtocolBaseVersion()获取的值 */ 
		/// <summary>
		/// The nested message is always packed, unpacked and loaded after the three scalar fields,
		/// using the same cutVer.
		/// </summary>
		public IDIPBaseInfo stIDIPBaseInfo = new IDIPBaseInfo();  /* IDIP 基础接口 */ 

		public CReqGetPlayerInfoForServerPara()
		{
			// Fills in the defaults so a fresh instance can be packed without further setup.
			construct();
		}

		/// <summary>
		/// Both version bounds are 1, so the cutVer clamping in pack, unpack and load always
		/// settles on version 1.
		/// </summary>
		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;

		/// <summary>
		/// Resets the scalars to fixed defaults (uin 1, jewel flag 0, response version 1), then
		/// constructs the nested base info and returns its error code.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			ullUin = 1;
			bNeedJewelInfo = (byte)(0);
			iRspVersion = (int)(1);
			iRet =  stIDIPBaseInfo.construct();
			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				 return iRet;
			}
			return iRet;
		}

		//编码接口
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int s_size = 0;

			// Scratch buffer for the packed body; nothing here checks the caller's buffer length,
			// so it must hold the body plus the four header bytes.
			byte[] buf = new byte[32764];

			TdrError.ErrorType iRet = pack(ref buf, 32764, ref s_size, 0);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The length field counts the header too: a 20-byte body gives 24, written
				// big-endian into bytes 0 and 1.
				usedSize = s_size + 4;
				Int16 temp = (Int16)usedSize;
				temp = (Int16)IPAddress.HostToNetworkOrder((Int16)temp);
				byte[] package_size = BitConverter.GetBytes(temp);
				buffer[0] = package_size[0];
				buffer[1] = package_size[1];

				// Bytes 2 and 3 carry CURRVERSION in network order, so with version 1 they are
				// 0x00 then 0x01.
				Int16 version = (Int16)IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
				byte[] ver = BitConverter.GetBytes(version);
				buffer[2] = ver[0];
				buffer[3] = ver[1];

				for (int i = 4; i < usedSize; i++)
				{
					buffer[i] = buf[i - 4];
				}

			}
			else
			{
				// On failure nothing is copied into the caller's buffer and the reported size is
				// zero.
				usedSize = 0;
			}

			return iRet;
		}

		//解码接口
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			// Skips the four header bytes without checking their length or version, then unpacks
			// the remaining size minus 4 bytes.
			byte[] buf = new byte[size];
			for (int i = 4; i < size; i++)
			{
				buf[i - 4] = buffer[i];
			}

			int used_size = 0;

			TdrError.ErrorType iRet = unpack(ref buf, size - 4, ref used_size, 0);
			return iRet;
		}

		/** pack 接口 **/
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or empty array, and a size larger than the array.
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			  
			TdrWriteBuf bufWriteBuf = new TdrWriteBuf(ref buffer,size);
			TdrError.ErrorType iRet = this.pack(ref bufWriteBuf,cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// Only on success are the buffer reference and usedSize updated; on error usedSize
				// keeps its old value.
				buffer = bufWriteBuf.getBeginPtr();
				usedSize = bufWriteBuf.getUsedSize();
			}
			return iRet; 
		} 
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			

			// A cutVer of 0 or above CURRVERSION means the current version; for example, 5 becomes
			// 1.
			if (cutVer == 0 || CURRVERSION<cutVer)
			{
			    cutVer	= CURRVERSION;
			}
  
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Wire order is fixed: 8-byte uin, 1-byte flag, 4-byte version, then the nested
			// struct; unpack and load must read in this same order.
			iRet = destBuf.writeUInt64((  ulong)ullUin);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8((  byte)bNeedJewelInfo);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32((  int)iRspVersion);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = stIDIPBaseInfo.pack(ref destBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}  

			return iRet; 
		}
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf bufReadBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = unpack(ref bufReadBuf,cutVer);
			// Unlike pack, this sets usedSize even when unpacking fails, showing how far the
			// reader got.
			usedSize = bufReadBuf.getUsedSize();
			return iRet; 
		} 
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || CURRVERSION<cutVer)
			{
			    cutVer	= CURRVERSION;
			}
  
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt64(ref ullUin);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bNeedJewelInfo);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iRspVersion);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = stIDIPBaseInfo.unpack(ref srcBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}  
			return iRet; 
		}
		/** load 接口**/
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf bufReadBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = load(ref bufReadBuf,cutVer);
			usedSize = bufReadBuf.getUsedSize();
			return iRet;
		}
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Unlike unpack, this turns off the reader's endian handling first, and the same
			// reader is then handed to the nested load.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || CURRVERSION<cutVer)
			{
			    cutVer	= CURRVERSION;
			}
  
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt64(ref ullUin);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bNeedJewelInfo);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iRspVersion);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = stIDIPBaseInfo.load(ref srcBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}  
			return iRet; 
		}
		//alternative interface for applicaiton information output
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf bufVisualBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref bufVisualBuf,indent,separator);
			buffer = bufVisualBuf.getVisualBuf();
			return iRet;
		}
		public  TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{ 
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullUin]", "{0:d}", 
				(  ulong)ullUin);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The flag is shown as two hex digits, so 1 prints as 0x01.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNeedJewelInfo]", "0x{0:x2}", 
				(  byte)bNeedJewelInfo);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRspVersion]", "{0:d}", 
				(  int)iRspVersion);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stIDIPBaseInfo]", true);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}            
			// A negative indent is passed to the nested struct unchanged; otherwise the nested
			// fields are indented one level deeper.
			if (0 > indent)
			{
				iRet = stIDIPBaseInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stIDIPBaseInfo.visualize(ref destBuf, indent+1, separator);
			}
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}  
			return iRet; 
		} 
		/// <summary>
		/// The message defines no size-info field, so once the buffer checks pass, both overloads
		/// end in TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf bufReadBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = getSizeInfo(bufReadBuf, ref sizeInfo);
			return iRet;
		}
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
}
