/*
 * Defines two message types that serialize with the TDR buffers and add a small framing header for
 * sending. The response writes iResult as an Int32, then nCfgType as an Int16, and then stDetail,
 * whose content is picked by nCfgType widened to long. Because of this, nCfgType has to be set
 * before packing and is read back before stDetail is unpacked. The request carries two 32-bit
 * fields. Encode packs into a 32764-byte scratch array, then writes a 4-byte header of total
 * length and CURRVERSION, both Int16 in network byte order, followed by the payload. Decode skips
 * those 4 bytes and unpacks the rest.
 */
using System;

using System.Text;
using System.Net;

using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CRspGetRealtimeConfigPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
	public Int32 iResult;
	/// <summary>
	/// Selects the variant of stDetail; only 1 carries data, and the default of -1 selects nothing,
	/// so a fresh response packs 6 bytes and Encode yields 10.
	/// </summary>
	public Int16 nCfgType;
        public CRealtimeCfgDetail stDetail ;
        public CRspGetRealtimeConfigPara()
       {
            // stDetail must exist before construct runs, because construct calls
            // stDetail.construct; reversing these two lines would throw a NullReferenceException.
            stDetail = new CRealtimeCfgDetail();
            construct();
       }

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iResult = 0;
        nCfgType = -1;
		// With selector -1, stDetail.construct creates no member, so sending treasure-box data
		// needs nCfgType set to 1 and stTreasureBoxCfg assigned or built; otherwise pack returns
		// TDR_ERR_ARG_IS_NULL.
		long selector = nCfgType;
		iRet = stDetail.construct(selector);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
            		return iRet;
        	}
		return iRet;
	}

	/// <summary>
	/// The caller's buffer must hold at least usedSize bytes, as the header and payload are written
	/// into it by index. For example, a 6-byte payload gives usedSize 10 and header bytes 0x00 0x0A
	/// 0x00 0x01.
	/// </summary>
	public TdrError.ErrorType Encode(ref byte[] buffer,ref int usedSize)
	{
		int tmp_usedSize = 0;
		byte[] tmp_buffer = new byte[32764];
		TdrError.ErrorType iRet = this.pack(ref tmp_buffer, 32764, ref tmp_usedSize, 0);

		if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			//message head cost 2 bytes about the whole traffic + 2 bytes about the current version
			usedSize = tmp_usedSize + 4;

			Int16 converted_value = (Int16)usedSize;
			// HostToNetworkOrder swaps to big-endian on a little-endian host, and
			// BitConverter.GetBytes emits host order, so the two bytes land most significant
			// first.
			converted_value = IPAddress.HostToNetworkOrder(converted_value);

			byte[] size_buffer = BitConverter.GetBytes((short)converted_value);
			buffer[0] = size_buffer[0];
			buffer[1] = size_buffer[1];

			//message head's version
			Int16 converted_current_version = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
			byte[] version_buffer = BitConverter.GetBytes(converted_current_version);
			buffer[2] = version_buffer[0];
			buffer[3] = version_buffer[1];

			// Shifts the packed payload 4 bytes right, behind the header.
			for(int index=4; index < usedSize; index++)
			{
				buffer[index] = tmp_buffer[index-4];
			}
		}
		else
		{
			// On failure the caller's buffer is left unwritten and a zero length is reported.
			usedSize = 0;
		}

		return iRet;
	}

	/// <summary>
	/// size counts the whole frame, header included. The header's length and version are not read
	/// here; size alone decides that size-4 payload bytes are unpacked.
	/// </summary>
	public TdrError.ErrorType Decode(ref byte[] buffer,int size)
	{
		byte[] tmp_buffer = new byte[size];
                for (int index = 4; index < size; index++)
                {
                    tmp_buffer[index-4] = buffer[index];
                }

                int tmp_usedSize = 0;
                // The consumed byte count from unpack is not passed back to the caller, only the
                // error code.
                TdrError.ErrorType iRet = this.unpack(ref tmp_buffer, size-4, ref tmp_usedSize, 0);

		return iRet;
	}

	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		// buffer and usedSize are replaced only on success, so after an error they keep their
		// earlier values.
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
	        	buffer = destBuf.getBeginPtr();
	        	usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}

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

		iRet = destBuf.writeInt32( iResult);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}
		iRet = destBuf.writeInt16( nCfgType);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}

		// Widened to long so the same Int16 value that was just written chooses which stDetail
		// branch is packed; values other than 1 add no bytes.
		long selector = nCfgType;
		iRet = stDetail.pack(selector, ref destBuf, cutVer);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}

		return iRet;
	}


	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

 	/// <summary>
 	/// Field order mirrors pack: iResult, then nCfgType, then stDetail. nCfgType is read first
 	/// because it selects the branch; for example 1 reads the treasure-box data, while 0 reads
 	/// nothing more.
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

		iRet = srcBuf.readInt32(ref iResult);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}
		iRet = srcBuf.readInt16(ref nCfgType);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}

		long selector = nCfgType;
		iRet = stDetail.unpack(selector, ref srcBuf, cutVer);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}

		return iRet;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || buffer.GetLength(0) == 0|| size > buffer.GetLength(0))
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
		// Differs from unpack only in turning off endian conversion on srcBuf before reading the
		// same fields in the same order.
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

		iRet = srcBuf.readInt32(ref iResult);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}
		iRet = srcBuf.readInt16(ref nCfgType);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}

		long selector = nCfgType;
		iRet = stDetail.load(selector, ref srcBuf, cutVer);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}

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
	/// Prints each field with a "{0:d}" format. The [stDetail] heading is always printed, even when
	/// nCfgType selects no member and nothing follows it.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCfgType]", "{0:d}", nCfgType);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}


		long selector = nCfgType;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDetail]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

		    	// A negative indent is forwarded unchanged, while a non-negative one nests the
		    	// detail one level deeper.
		    	if (0 > indent)
		    	{
                		iRet = stDetail.visualize(selector, ref destBuf, indent, separator);
		    	}
		    	else
		    	{
		        	iRet = stDetail.visualize(selector, ref destBuf, indent+1, separator);
		    	}

			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

		return iRet;
	}

	/// <summary>
	/// After the buffer checks, the reader overload returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
	/// leaves sizeInfo as the caller passed it.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
		return iRet;
	}

	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{


		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
    }

/// <summary>
/// Request message with two fixed-width fields and no selector, so its packed payload is always 8
/// bytes and its encoded frame is 12.
/// </summary>
public class CReqQueryPlayerPVPDatePara : tsf4g_csharp_interface, frame_encode_decode_interface
{

         public UInt32  dwUin;
         public Int32  iRspVersion;

	public CReqQueryPlayerPVPDatePara()
	{
		// construct sets both fields to 1, so an unmodified request encodes dwUin 1 and
		// iRspVersion 1.
		construct();
	}

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        dwUin = 1;
        iRspVersion = 1;

		return iRet;
	}

	/// <summary>
	/// Uses the same framing as the response. With its 8-byte payload, usedSize is 12 and the
	/// header bytes are 0x00 0x0C 0x00 0x01.
	/// </summary>
	public TdrError.ErrorType Encode(ref byte[] buffer,ref int usedSize)
	{
		int tmp_usedSize = 0;
		byte[] tmp_buffer = new byte[32764];
		TdrError.ErrorType iRet = this.pack(ref tmp_buffer, 32764, ref tmp_usedSize, 0);

		if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			//message head cost 2 bytes about the whole traffic + 2 bytes about the current version
			usedSize = tmp_usedSize + 4;

			Int16 converted_value = (Int16)usedSize;
			converted_value = IPAddress.HostToNetworkOrder(converted_value);

			byte[] size_buffer = BitConverter.GetBytes((short)converted_value);
			buffer[0] = size_buffer[0];
			buffer[1] = size_buffer[1];

			//message head's version
			Int16 converted_current_version = IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
			byte[] version_buffer = BitConverter.GetBytes(converted_current_version);
			buffer[2] = version_buffer[0];
			buffer[3] = version_buffer[1];

			for(int index=4; index < usedSize; index++)
			{
				buffer[index] = tmp_buffer[index-4];
			}
		}
		else
		{
			usedSize = 0;
		}

		return iRet;
	}

	/// <summary>
	/// Strips the 4-byte frame header by copying from index 4, then unpacks size-4 bytes; the
	/// header values themselves are ignored.
	/// </summary>
	public TdrError.ErrorType Decode(ref byte[] buffer,int size)
	{
		byte[] tmp_buffer = new byte[size];
                for (int index = 4; index < size; index++)
                {
                    tmp_buffer[index-4] = buffer[index];
                }

                int tmp_usedSize = 0;
                TdrError.ErrorType iRet = this.unpack(ref tmp_buffer, size-4, ref tmp_usedSize, 0);

		return iRet;
	}

	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
	        	buffer = destBuf.getBeginPtr();
	        	usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}

 	/// <summary>
 	/// Writes dwUin as a UInt32 and then iRspVersion as an Int32; unpack and load read them back in
 	/// this same order.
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


        	iRet = destBuf.writeUInt32( dwUin);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}


        	iRet = destBuf.writeInt32( iRspVersion);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}


		return iRet;
	}


	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

 	/// <summary>
 	/// Each read stops at the first error, so a failed second read leaves dwUin already overwritten
 	/// with the new value.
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


        	iRet = srcBuf.readUInt32(ref dwUin);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}


        	iRet = srcBuf.readInt32(ref iRspVersion);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}


		return iRet;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || buffer.GetLength(0) == 0|| size > buffer.GetLength(0))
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
		// Endian conversion is disabled before reading, which is the only difference from unpack.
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


        	iRet = srcBuf.readUInt32(ref dwUin);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}


        	iRet = srcBuf.readInt32(ref iRspVersion);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
			return iRet;
        	}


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
	/// Both fields are printed at the same indent, since the request has no nested member.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}


		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRspVersion]", "{0:d}", iRspVersion);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}


		return iRet;
	}

	public TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
		return iRet;
	}

	/// <summary>
	/// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or writing sizeInfo.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{


		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}

}
