/*
 * Converts a fixed record of nine public fields to bytes, from bytes, and to readable text. Encode
 * packs the body into a scratch buffer and prefixes 4 bytes: the frame length, then CURRVERSION,
 * each as a big-endian 16-bit value. Decode drops those 4 bytes and unpacks the rest. Each
 * raw-buffer entry point checks its arguments, wraps the array in a TDR writer or reader, and
 * delegates to an overload that moves fields in one fixed order, returning at the first
 * non-success code. The body is always 1062 bytes because both arrays are sent whole.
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
	//(CNotifyLogOut)
	public class CNotifyLogOut : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		/// <summary>
		/// The arrays are created here rather than in construct. pack and unpack assume 16 and 1024
		/// elements are present.
		/// </summary>
		public CNotifyLogOut()
		{
			szM_szConfileMd5 = new byte[16];		
			szM_ucClinetDetailInfo = new byte[1024];		
			construct();
		}

		/// <summary>
		/// Every pack, unpack and load clamps cutVer into this range: 0, or anything above
		/// CURRVERSION, becomes CURRVERSION. CURRVERSION is also stored in the frame header by
		/// Encode.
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
		/// Always serialized as exactly 16 bytes. A shorter replacement array would fail partway
		/// through packing.
		/// </summary>
		public byte[] szM_szConfileMd5;
		public int iM_iReserver;
		/// <summary>
		/// Written and read as an ordinary short. The 1024-byte array after it is sent in full
		/// regardless of this value.
		/// </summary>
		public short nM_shClinetInfoLen;
		public byte[] szM_ucClinetDetailInfo;

		/// <summary>
		/// Sets iM_iReserver to 1 and the other scalars to 0, and returns no-error in every case.
		/// Both arrays keep whatever bytes they already held.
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
		/// Produces header plus body in buffer, which must be at least usedSize bytes long.
		/// Example: body 1062, so usedSize 1066 = 0x042A, and the frame begins 0x04 0x2A, then 0x00
		/// 0x01 for version 1. A failed pack sets usedSize to 0 and writes nothing to buffer.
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
			
				// Converting to network order before GetBytes makes the byte order big-endian
				// regardless of host, so bLen[0] is the high byte.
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
		/// Treats the first 4 bytes as the header Encode writes and ignores their values. Bytes 4
		/// through size-1 are moved to the start of a scratch array and unpacked as size-4 bytes.
		/// The fields are updated in place, and the used count is dropped.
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
		/// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for a null or empty array, or for a size beyond
		/// its length. buffer and usedSize change only on success, taking the writer's begin array
		/// and byte count.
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
			// Example: cutVer 0 or 9 becomes 1. Only a value already between BASEVERSION and
			// CURRVERSION is kept.
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// This sequence fixes the byte layout that unpack and load must mirror: 16 bytes of
			// scalars, 16 array bytes, 4, 2, then 1024 array bytes. Any error returns immediately,
			// with earlier fields already written.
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


			// The whole 1024-byte array is written no matter what nM_shClinetInfoLen says, so the
			// body length never varies.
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
		/// usedSize is assigned after both success and failure. After a failure it shows how many
		/// bytes were read before the error.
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
		/// Fields are overwritten as they are read. A mid-record error leaves a mix of new earlier
		/// values and old later values.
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
		/// Reads the same layout as unpack after calling disableEndian on the reader. That setting
		/// is not restored before returning, so a caller-supplied reader keeps it.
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
		/// buffer receives whatever text was built, including partial text when an error stopped
		/// visualization early.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer,int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet=visualize(ref destBuf,indent, separator);
			buffer= destBuf.getVisualBuf();
			return iRet;
		}
		/// <summary>
		/// Scalars go through printVariable. Each array gets a printArray header, then each byte in
		/// decimal, then one separator at its end. The first non-success code ends the output.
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
        /// Validates the buffer length and size before delegating. The result is always an error
        /// code, because the overload below never reads a size and never sets sizeInfo.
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
	    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as it was.
	    /// </summary>
	    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)	
	    {
		    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }	
				  
  } 

}
