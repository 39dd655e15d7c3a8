/*
 * Serializes one fixed-layout record of nine public fields to and from bytes, and renders it as
 * text. Encode packs the fields into a scratch buffer and puts a 4-byte header in front: the total
 * length, then CURRVERSION, both in network byte order. Decode skips that header and hands the
 * rest to unpack. pack, unpack and load each check a raw buffer, wrap it in a TDR writer or
 * reader, and then move the fields in one fixed order, stopping at the first error. Both byte
 * arrays always travel in full, so the body is always 1062 bytes.
 */
using System;
using System.Runtime;
using tsf4g_tdr_csharp;

/*
 *此源代码文件是由TDR编译工具自动生成,请不要修改，否则重新编译后将丢失所有的修改！
 *TDR Compiler generate file version: V4.8.56
 *Generate file time: 2014-05-27 01:34:29
 */

using System.Net;
namespace Online
{
	//(CEagleHello)
	public class CEagleHello : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		/// <summary>
		/// Allocates the two byte arrays before calling construct, because construct does not touch
		/// them and every pack, unpack and load indexes exactly 16 and 1024 elements.
		/// </summary>
		public CEagleHello()
		{
			szM_szConfileMd5 = new byte[16];		
			szM_ucClinetDetailInfo = new byte[1024];		
			construct();
		}

		/// <summary>
		/// These bound cutVer: a requested cutVer of 0, or one above CURRVERSION, is clamped to
		/// CURRVERSION. Encode also writes CURRVERSION into header bytes 2 and 3.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;


		//成员变量
		public uint dwM_unUin;
		public int iM_iAccountType;
		public short nM_shGameID;
		public short nM_shClientType;
		public int iM_iVersion;
		/// <summary>
		/// Always packed and read as exactly 16 bytes, so any array assigned here needs at least 16
		/// elements.
		/// </summary>
		public byte[] szM_szConfileMd5;
		public int iM_iReserver;
		/// <summary>
		/// Sent as a plain 16-bit value. Nothing here links it to szM_ucClinetDetailInfo, whose
		/// 1024 bytes are always sent.
		/// </summary>
		public short nM_shClinetInfoLen;
		public byte[] szM_ucClinetDetailInfo;

		/// <summary>
		/// Resets the scalars (iM_iReserver to 1, all others to 0) and always returns no-error.
		/// Array contents are kept, so reusing an object leaves its old bytes in both arrays.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			dwM_unUin = 0;
			iM_iAccountType = 0;
			nM_shGameID = 0;
			nM_shClientType = 0;
			iM_iVersion = 0;

			iM_iReserver = 1;
			nM_shClinetInfoLen = 0;

			return iRet;
		}
		
		/// <summary>
		/// Writes a framed message into buffer: 4 header bytes followed by the packed body. buffer
		/// must be at least usedSize bytes long. With the 1062-byte body, usedSize is 1066
		/// (0x042A), so the frame starts 0x04 0x2A 0x00 0x01. On failure usedSize is 0 and buffer
		/// is not written.
		/// </summary>
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int tempUsedSize= 0;
			byte []tempbuffer = new byte[32764];
			TdrError.ErrorType ret = pack(ref tempbuffer, 32764, ref tempUsedSize, 0);

			if(ret == 0)
			{
				usedSize = tempUsedSize + 4;	
				short nLen = (short)usedSize;
			
				// HostToNetworkOrder followed by GetBytes gives big-endian bytes on any host, so
				// bLen[0] is the high byte.
				nLen = IPAddress.HostToNetworkOrder(nLen);
				byte[] bLen= System.BitConverter.GetBytes(nLen);
				buffer[0]= bLen[0];
				buffer[1]= bLen[1];
			
				short nVer = IPAddress.HostToNetworkOrder((short)CURRVERSION);
				byte[] bVer = System.BitConverter.GetBytes(nVer);	
				buffer[2]= bVer[0];
				buffer[3]= bVer[1];
				
				for (int i = 4; i < usedSize; i++)
				    buffer[i] = tempbuffer[i - 4];
			}else
			{
                usedSize = 0;
            }
            return ret;
		}
		/// <summary>
		/// Expects a frame in the form Encode writes. The 4 header bytes are skipped without being
		/// checked, and bytes 4 to size-1 are copied to the front of a scratch array and unpacked
		/// as size-4 bytes. Fields are filled in place, and the consumed count is discarded.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[] buffer, int size)
		{
			int tempUsedSize = 0;
			byte []tempbuffer = new byte[size];
			for (int i = 4; i < size; i++)
			{
				tempbuffer[i-4] = buffer[i];
			}
			
			TdrError.ErrorType ret = unpack(ref tempbuffer, size - 4, ref tempUsedSize, 0);
			return ret;
		}
            
		/// <summary>
		/// Null, empty, or a size larger than the array returns TDR_ERR_INVALID_BUFFER_PARAMETER
		/// before anything is written. On success buffer is replaced by the writer's begin array
		/// and usedSize is set. On error both ref arguments stay as they were passed.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;
			// Example: a cutVer of 0 or 7 becomes 1. Only values from BASEVERSION to CURRVERSION
			// pass through unchanged.
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// This order is the wire layout and must match unpack and load: 4, 4, 2, 2 and 4 bytes
			// of scalars, then 16 bytes, 4, 2, and finally 1024 bytes. An error returns at once,
			// leaving the earlier fields already in the writer.
			iRet = destBuf.writeUInt32(dwM_unUin);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iM_iAccountType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt16(nM_shGameID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt16(nM_shClientType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iM_iVersion);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			for(int i = 0; i < 16; i++)
			{
				iRet = destBuf.writeUInt8(szM_szConfileMd5[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}


			iRet = destBuf.writeInt32(iM_iReserver);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt16(nM_shClinetInfoLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			// All 1024 bytes are written whatever nM_shClinetInfoLen holds, which keeps the body
			// at a fixed 1062 bytes.
			for(int i = 0; i < 1024; i++)
			{
				iRet = destBuf.writeUInt8(szM_ucClinetDetailInfo[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			return iRet;
		}


		/// <summary>
		/// Unlike pack, this sets usedSize even on failure, so it shows how far reading got before
		/// the error.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Reads in pack's order directly into this object. An error partway leaves the earlier
		/// fields overwritten and the later ones unchanged.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt32(ref dwM_unUin);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iM_iAccountType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref nM_shGameID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref nM_shClientType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iM_iVersion);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			for(int i = 0; i < 16; i++)
			{
				iRet = srcBuf.readUInt8(ref szM_szConfileMd5[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}


			iRet = srcBuf.readInt32(ref iM_iReserver);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref nM_shClinetInfoLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			for(int i = 0; i < 1024; i++)
			{
				iRet = srcBuf.readUInt8(ref szM_ucClinetDetailInfo[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			return iRet;
		}
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet=load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Uses the same layout as unpack, but first calls disableEndian on the reader. Nothing
		/// here turns it back on, so a reader passed in keeps that mode after return.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt32(ref dwM_unUin);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iM_iAccountType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref nM_shGameID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref nM_shClientType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iM_iVersion);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			for(int i = 0; i < 16; i++)
			{
				iRet = srcBuf.readUInt8(ref szM_szConfileMd5[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}


			iRet = srcBuf.readInt32(ref iM_iReserver);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt16(ref nM_shClinetInfoLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			for(int i = 0; i < 1024; i++)
			{
				iRet = srcBuf.readUInt8(ref szM_ucClinetDetailInfo[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			return iRet;
		}

		/// <summary>
		/// The string is assigned even when an error stops the text early, so it may hold partial
		/// output.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer,int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet=visualize(ref destBuf,indent, separator);
			buffer= destBuf.getVisualBuf();
			return iRet;
		}
		/// <summary>
		/// Adds one printVariable entry per scalar. Each byte array gets a printArray header, then
		/// every element in decimal, then a single separator after the last one. Stops at the first
		/// failing call.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[dwM_unUin]", "{0:d}",dwM_unUin);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[iM_iAccountType]", "{0:d}",iM_iAccountType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[nM_shGameID]", "{0:d}",nM_shGameID);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[nM_shClientType]", "{0:d}",nM_shClientType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[iM_iVersion]", "{0:d}",iM_iVersion);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printArray(ref destBuf,indent, separator, "[szM_szConfileMd5]",16);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;			
			}
			for(int i = 0; i < 16; ++i)
			{
				iRet = destBuf.sprintf("{0:d}",szM_szConfileMd5[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}",separator);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			

			
			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[iM_iReserver]", "{0:d}",iM_iReserver);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[nM_shClinetInfoLen]", "{0:d}",nM_shClinetInfoLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printArray(ref destBuf,indent, separator, "[szM_ucClinetDetailInfo]",1024);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;			
			}
			for(int i = 0; i < 1024; ++i)
			{
				iRet = destBuf.sprintf("{0:d}",szM_ucClinetDetailInfo[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}",separator);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			return iRet;
		}

        /// <summary>
        /// Checks the buffer length against size, then delegates. It never yields a size, because
        /// the overload below returns a fixed error and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
           if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
           {
               return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
           }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
        }
	    /// <summary>
	    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any reader, without reading from it.
	    /// </summary>
	    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)	
	    {
		    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }	
				  
  } 

}
