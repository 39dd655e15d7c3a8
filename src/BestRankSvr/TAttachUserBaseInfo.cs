/*
 * Holds one user's uin, country, province, city and three language values, and converts them to
 * and from a fixed TDR layout: a 4-byte uin, three 4-byte ints, then three 2-byte ints. Each
 * byte-array overload of pack, unpack and load wraps the array in a TdrWriteBuf or TdrReadBuf,
 * calls the buffer overload and reports how many bytes were used. Every field is written or read
 * in declaration order, and the first failing write or read returns at once, so later fields are
 * not touched. visualize prints the same fields as labeled text, and no header framing is added
 * here.
 */
namespace BestRankSvr
{
	using System;


	using tsf4g_tdr_csharp;

	
	public class TAttachUserBaseInfo : tsf4g_csharp_interface
	{
		/// <summary>
		/// Fields start at their default zeros; there are no arrays to allocate, and construct does
		/// nothing more.
		/// </summary>
		public TAttachUserBaseInfo ()
		{
		}

	/// <summary>
	/// With both versions 1, a cutVer of 0 or anything above 1 is clamped to 1, so every call goes
	/// ahead with version 1.
	/// </summary>
	public static  readonly UInt32 BASEVERSION =			1;
	public static  readonly UInt32 CURRVERSION =			1;
	
	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		return ret;
	}

	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{
			// buffer and usedSize change only on success; a failed pack leaves usedSize as the
			// caller passed it.
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		
		return iRet;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		 	return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Field order must match unpack, load and visualize, because reordering one of them shifts
		// every later field. Example: dwUin fills bytes 0 to 3, iCountry 4 to 7, iProvince 8 to
		// 11, iCity 12 to 15, and nLanguage1 to nLanguage3 fill 16 to 21, which makes 22 bytes.
		ret = destBuf.writeUInt32( dwUin);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32( iCountry);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32( iProvince);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32( iCity);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt16( nLanguage1);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt16( nLanguage2);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt16( nLanguage3);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
	
		return ret;
	}

	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		// usedSize is set whether or not unpack succeeded, so after a short buffer it shows where
		// reading stopped.
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		 	return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// A read failure returns at once: fields already read keep their new values, and the rest
		// keep their old ones.
		ret = srcBuf.readUInt32( ref  dwUin);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32( ref  iCountry);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32( ref  iProvince);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32( ref  iCity);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt16( ref  nLanguage1);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt16( ref  nLanguage2);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt16( ref  nLanguage3);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
	
		return ret;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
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

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		// Turns off byte-order conversion on srcBuf before reading; that is the only step that
		// differs from unpack.
		srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		 	return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readUInt32( ref  dwUin);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32( ref  iCountry);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32( ref  iProvince);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32( ref  iCity);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt16( ref  nLanguage1);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt16( ref  nLanguage2);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt16( ref  nLanguage3);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		return ret;
	}

	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf visualBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);
		buffer = visualBuf.getVisualBuf();

		return iRet;
	}

	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		// Each field is printed under its bracketed name in decimal; the first print that fails
		// stops output and leaves the earlier lines in destBuf.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCountry]", "{0:d}", iCountry);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iProvince]", "{0:d}", iProvince);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCity]", "{0:d}", iCity);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLanguage1]", "{0:d}", nLanguage1);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLanguage2]", "{0:d}", nLanguage2);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLanguage3]", "{0:d}", nLanguage3);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		return ret;
	}
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		// An empty array, or a size larger than the array, returns
		// TDR_ERR_INVALID_BUFFER_PARAMETER; otherwise the result comes from the overload below.
		if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
		return iRet;
	}
	
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO every time without reading srcBuf, so this type
		// never sets sizeInfo.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

		/// <summary>
		/// Public fields that pack, unpack, load and visualize read and write directly, in
		/// declaration order, which is also the order on the wire.
		/// </summary>
		public	UInt32	dwUin;
		public	Int32	iCountry;
		public	Int32	iProvince;
		public	Int32	iCity;
		public	Int16	nLanguage1;
		public	Int16	nLanguage2;
		public	Int16	nLanguage3;
	}
	
}
