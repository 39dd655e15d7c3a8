/*
 * Holds the response to a player-info request (a result code, a nested CPocketPlayerInfoForIntSvr,
 * a NUL-terminated OpenId in a 64-byte array and a lock flag) and converts it to and from TDR byte
 * buffers. Encode and Decode wrap pack and unpack with the same four-byte length-and-version
 * header as the request. pack and unpack store the OpenId as a 4-byte length followed by the
 * string and its NUL. load instead reads it as a fixed 64-byte block with no length. Each step
 * stops at the first TDR error it meets.
 */
using tsf4g_tdr_csharp;
using System;
using System.Net;

namespace Pocket
{
	public class CRspGetPlayerInfoForServerPara : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		public int iResult;  /* <=0 获取玩家数据失败 >0 成功 */ 
		public CPocketPlayerInfoForIntSvr stPlayerInfo = new CPocketPlayerInfoForIntSvr();  /* 玩家个人信息 */ 
		/// <summary>
		/// Fixed 64-byte array holding a C string that ends at the first zero byte, so at most 63
		/// characters fit.
		/// </summary>
		public byte[] szOpenId = new byte[64];  /* 玩家OpenId */ 
		public UInt32 dwPlayerLockFlag;  /* 玩家是否被封停服务器下发的Flag	0暂停Flag1系统封停2玩家封停3玩家禁止打品4IDIP封停*/ 

		public CRspGetPlayerInfoForServerPara()
		{
			construct();
		}

		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Starts the result at -1, a failure value, so an unfilled response does not read as
			// success; szOpenId is not reset here and keeps whatever bytes it holds.
			iResult = (int)(-1);
			iRet =  stPlayerInfo.construct();
			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				 return iRet;
			}
			dwPlayerLockFlag = (UInt32)(0);
			return iRet;
		}

		//编码接口
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int s_size = 0;

			// Scratch buffer for the body; the header written below has the same layout as the
			// request's: total length including the 4 header bytes, then CURRVERSION, both
			// big-endian.
			byte[] buf = new byte[32764];

			TdrError.ErrorType iRet = pack(ref buf, 32764, ref s_size, 0);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				usedSize = s_size + 4;
				Int16 temp = (Int16)usedSize;
				temp = (Int16)IPAddress.HostToNetworkOrder((Int16)temp);
				byte[] package_size = BitConverter.GetBytes(temp);
				buffer[0] = package_size[0];
				buffer[1] = package_size[1];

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
				usedSize = 0;
			}

			return iRet;
		}

		//解码接口
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			// The four header bytes are skipped without being checked.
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
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			  
			TdrWriteBuf bufWriteBuf = new TdrWriteBuf(ref buffer,size);
			TdrError.ErrorType iRet = this.pack(ref bufWriteBuf,cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = bufWriteBuf.getBeginPtr();
				usedSize = bufWriteBuf.getUsedSize();
			}
			return iRet; 
		} 
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			

			// With both versions at 1, any cutVer becomes 1 here.
			if (cutVer == 0 || CURRVERSION<cutVer)
			{
			    cutVer	= CURRVERSION;
			}
  
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = destBuf.writeInt32((  int)iResult);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = stPlayerInfo.pack(ref destBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}  
			// Records where the 4-byte length slot starts and reserves it; the slot is filled in
			// only after the string has been written.
			int iUsedSizeRefer = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int iUsedSizeBef = destBuf.getUsedSize();
			// cstrlen counts bytes up to the first zero, so only that prefix is written; a length
			// of 64 would leave no terminator and is rejected.
			int szOpenIdLen = TdrTypeUtil.cstrlen(szOpenId);
			if (szOpenIdLen >= 64)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(szOpenId,szOpenIdLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}     
			// The terminating NUL is written explicitly and counted in the stored length.
			iRet = destBuf.writeUInt8((byte)(0));
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
       
			// The length covers the string plus its NUL: for "abc" it is 3 + 1 = 4, written back
			// into the reserved slot at iUsedSizeRefer.
			int iSizeInfoSz = destBuf.getUsedSize() - iUsedSizeBef;
			iRet = destBuf.writeUInt32((  uint)iSizeInfoSz, iUsedSizeRefer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The lock flag follows the OpenId, so a reader must consume the whole string first.
			iRet = destBuf.writeUInt32((  UInt32)dwPlayerLockFlag);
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
			// Sets usedSize even when unpacking fails, showing how far the reader got.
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
			iRet = srcBuf.readInt32(ref iResult);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = stPlayerInfo.unpack(ref srcBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}  
// Reads the length prefix written by pack, then checks it against the bytes left, the 64-byte
// array and a minimum of 1 for the NUL before copying.
UInt32 szOpenId_size=0;
			iRet = srcBuf.readUInt32(ref szOpenId_size);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if((int)szOpenId_size > srcBuf.getLeftSize())
			{
				 return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if((int)szOpenId_size > szOpenId.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			if(1 > szOpenId_size)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString(ref szOpenId,(int)szOpenId_size);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				 return iRet;
			}
			// The last byte read must be NUL, and it must also be the first NUL: "ab" followed by
			// two zero bytes has length 4 but cstrlen 2 + 1 = 3, so it is rejected.
			if( '\0' != szOpenId[szOpenId_size - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			{
				int iStrActualLen = (TdrTypeUtil.cstrlen(szOpenId) + 1);
				if((long)szOpenId_size != iStrActualLen)
				{
					  return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			iRet = srcBuf.readUInt32(ref dwPlayerLockFlag);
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
			// Turns off the reader's endian handling before any read; the nested load uses the
			// same reader.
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
			iRet = srcBuf.readInt32(ref iResult);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = stPlayerInfo.load(ref srcBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}  
			// Reads a fixed 64 bytes for the OpenId with no length prefix and no NUL checks, so
			// this layout differs from what pack writes.
			int szOpenId_size=(int)64;
			iRet = srcBuf.readCString(ref szOpenId,szOpenId_size);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				 return iRet;
			}
			iRet = srcBuf.readUInt32(ref dwPlayerLockFlag);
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
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", 
				(  int)iResult);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerInfo]", true);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}            
			// A negative indent is passed to the nested player info unchanged; otherwise the
			// nested fields are indented one level deeper.
			if (0 > indent)
			{
				iRet = stPlayerInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stPlayerInfo.visualize(ref destBuf, indent+1, separator);
			}
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}  
			// The OpenId is printed as a string from the byte array, and the lock flag that
			// follows is printed in decimal.
			iRet=TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenId]", szOpenId);
            if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}   
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwPlayerLockFlag]", "{0:d}", 
				(  UInt32)dwPlayerLockFlag);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}  
			return iRet; 
		} 
		/// <summary>
		/// No size-info field is defined, so after the buffer checks both overloads end in
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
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
