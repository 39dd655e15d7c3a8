/*
 * Turns one history round record into bytes and back using the tsf4g TDR buffers, and can also
 * print it as text. pack writes the fields in a fixed order to a TdrWriteBuf, and unpack and load
 * read them back in that same order. The nested stProfile is handled by its own matching method at
 * the same point in that sequence. Encode and Decode wrap pack and unpack with a four-byte header
 * that holds the total length and the version. Every step returns a TdrError code and stops at the
 * first failure, so a record may be only partly written or read.
 */
namespace Pocket
{
using System;
using System.Text;
using tsf4g_tdr_csharp;
using System.Net;

public class CWheelSvrHistoryRoundInfo : tsf4g_csharp_interface, frame_encode_decode_interface
{
    public	ulong 	ullRoundID;
    public	uint 	dwBalanceTime;
    public	int 	iCoinReward;
    public	uint 	dwLuckyUin;
    public	int 	iLuckySeq;
    /// <summary>
    /// Created in the constructor and never reassigned here; its own construct, pack, unpack, load
    /// and visualize run between iLuckySeq and dwReserve1.
    /// </summary>
    public	CWheelSvrPlayerProfile 	stProfile;
    public	uint 	dwReserve1;
    public	uint 	dwReserve2;

    public CWheelSvrHistoryRoundInfo() 
    { 
        // The profile must exist before construct runs, because construct calls
        // stProfile.construct.
        stProfile = new CWheelSvrPlayerProfile();
        construct ();
    }
    /// <summary>
    /// With both versions at 1, every cutVer passed to pack, unpack or load ends up as 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    /// <summary>
    /// Resets the fields to their defaults; if stProfile.construct fails, that code is returned at
    /// once and the two reserve fields keep their earlier values.
    /// </summary>
    public TdrError.ErrorType construct() 
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        ullRoundID = (ulong)0;
        dwBalanceTime = (uint)1;
        iCoinReward = (int)0;
        dwLuckyUin = (uint)0;
        iLuckySeq = (int)0;
        iRet = stProfile.construct();
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        dwReserve1 = (uint)0;
        dwReserve2 = (uint)0;
        return iRet;
    }
    /// <summary>
    /// Builds a framed message: a 2-byte length, a 2-byte version, then the pack output. Nothing
    /// here checks the length of the caller's buffer, so it must already hold at least usedSize
    /// bytes.
    /// </summary>
    public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
	{
        int tempUsedSize = 0;

        // pack runs into this scratch buffer first, so the payload length is known before the
        // header is written; pack is given a limit of 32764 bytes here.
        byte[] buffer1 = new byte[32764];
        TdrError.ErrorType iRet = pack(ref buffer1, 32764, ref tempUsedSize, 0);

        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            // The length counts the header too: a 36-byte payload, for example, gives usedSize 40,
            // written as the bytes 0x00 0x28.
            usedSize = tempUsedSize + 4;

            short usedSizeTemp = (short)usedSize;
            // HostToNetworkOrder followed by GetBytes leaves the two bytes in big-endian order on
            // any host.
            usedSizeTemp = IPAddress.HostToNetworkOrder(usedSizeTemp);
            byte[] usedSizeByte = BitConverter.GetBytes(usedSizeTemp);
            buffer[0] = usedSizeByte[0];
            buffer[1] = usedSizeByte[1];

            // The version slot carries CURRVERSION, because pack is called with cutVer 0 here and
            // 0 becomes CURRVERSION.
            short versionTemp = IPAddress.HostToNetworkOrder((short)CURRVERSION);
            byte[] versionByte = BitConverter.GetBytes(versionTemp);
            buffer[2] = versionByte[0];
            buffer[3] = versionByte[1];

            for (int i = 4; i < usedSize; i++)
            {
                buffer[i] = buffer1[i - 4];
            }
        }
        else
        {
            // On failure nothing is copied into buffer and the caller sees a length of zero.
            usedSize = 0;
        }
        return iRet;
    }

    /// <summary>
    /// Reverses Encode by skipping the 4-byte header, without reading its length or version, and
    /// unpacking the rest; size is the full framed length, header included.
    /// </summary>
    public TdrError.ErrorType Decode(ref byte[] buffer, int size)
	{
        byte[] buffer1 = new byte[size];
        for (int i = 4; i < size; i++)
        {
            buffer1[i - 4] = buffer[i];
        }

        int usedsize = 0;
        // Passes size - 4 as the payload length and cutVer 0, which becomes CURRVERSION; the count
        // of bytes consumed is not returned to the caller.
        TdrError.ErrorType iRet = unpack(ref buffer1, size - 4, ref usedsize, 0);
        return iRet;
    }
    /// <summary>
    /// Checks that buffer is non-null, non-empty and at least size bytes long before wrapping it;
    /// usedSize is set only when packing succeeds.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer,int size,ref int usedSize,uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{
    		// After success, buffer is reassigned from the writer's start array, so callers should
    		// read the result through the ref value.
    		buffer = destBuf.getBeginPtr();
    		usedSize = destBuf.getUsedSize();
		}

		return iRet;
    }

    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		// A cutVer of 0 or above CURRVERSION is set to CURRVERSION, so 5 becomes 1; only values
		// below BASEVERSION are rejected.
		if (cutVer == 0 || cutVer > CURRVERSION)
		{
    		cutVer = CURRVERSION;
		}

		if (cutVer < BASEVERSION)
		{
      		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Wire order is an 8-byte round ID, four 4-byte values, the profile, then two 4-byte
		// reserves. unpack and load read in exactly this order, so any change must be made in all
		// three.
		iRet = destBuf.writeUInt64(ullRoundID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = destBuf.writeUInt32(dwBalanceTime);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = destBuf.writeInt32(iCoinReward);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = destBuf.writeUInt32(dwLuckyUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = destBuf.writeInt32(iLuckySeq);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet =stProfile.pack(ref destBuf, cutVer);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = destBuf.writeUInt32(dwReserve1);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = destBuf.writeUInt32(dwReserve2);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		return iRet;
	}

    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		// usedSize is assigned whether or not unpack succeeded.
		usedSize = srcBuf.getUsedSize();
		return iRet;
    }

    /// <summary>
    /// Reads straight into the fields, so a failure partway leaves the earlier fields overwritten
    /// and the later ones unchanged.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || cutVer > CURRVERSION)
		{
    		cutVer = CURRVERSION;
		}

		if (cutVer < BASEVERSION)
		{
      		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readUInt64(ref ullRoundID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwBalanceTime);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iCoinReward);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwLuckyUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iLuckySeq);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet =stProfile.unpack(ref srcBuf, cutVer);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwReserve1);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwReserve2);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		return iRet;
	}

    public TdrError.ErrorType load(ref byte[] buffer,int size,ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf= new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
    }

    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
	    // load differs from unpack only by this disableEndian call on the reader before any field
	    // is read; the nested profile is read with its own load on the same reader.
	    srcBuf.disableEndian();

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || cutVer > CURRVERSION)
		{
    		cutVer = CURRVERSION;
		}

		if (cutVer < BASEVERSION)
		{
      		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readUInt64(ref ullRoundID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwBalanceTime);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iCoinReward);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwLuckyUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iLuckySeq);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet =stProfile.load(ref srcBuf, cutVer);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwReserve1);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt32(ref dwReserve2);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		return iRet;
	}
    /// <summary>
    /// Builds a fresh text buffer, fills it through the overload below, and hands back its text
    /// even when a field fails partway.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent,Char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
    	buffer = destBuf.getVisualBuf();
		return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent,Char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullRoundID]", "{0:d}", ullRoundID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBalanceTime]", "{0:d}", dwBalanceTime);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCoinReward]", "{0:d}", iCoinReward);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwLuckyUin]", "{0:d}", dwLuckyUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLuckySeq]", "{0:d}", iLuckySeq);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stProfile]", true);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		// A negative indent is passed on unchanged; otherwise the profile is indented one level
		// deeper, so 2 becomes 3.
		if ( 0 > indent )
		{
			iRet = stProfile.visualize(ref destBuf, indent ,separator);
		}
		else
		{
			iRet = stProfile.visualize(ref destBuf, indent + 1 ,separator);
		}
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwReserve1]", "{0:d}", dwReserve1);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwReserve2]", "{0:d}", dwReserve2);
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

		TdrReadBuf srcBuf= new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
		return iRet;
	}

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so the byte[]
    /// overload above can only report that code or a buffer error.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
    	return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
};
}
