/*
 * Serializes a fixed message header of seven fields through the TDR buffer types. The byte-array
 * overloads of pack, unpack and load check the array, wrap it in a TdrWriteBuf or TdrReadBuf and
 * call the buffer overload. That overload clamps cutVer, then writes or reads wMsgID, wMsgType,
 * dwMsgSeq, bMsgSourceType, bMsgTargetType, wMsgSourceID and wMsgTargetID in that fixed order,
 * returning at the first error. unpack and load read the same layout, and load first calls
 * disableEndian on the source buffer. visualize prints the same fields as text, and getSizeInfo
 * reports that no size information is set.
 */
using tsf4g_tdr_csharp;

public class MsgHead
{

	/// <summary>
	/// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load; since both
	/// are 1, every call ends up working with cutVer = 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1u;
	public static readonly uint CURRVERSION = 1u;

	/// <summary>
	/// Field order here matches the read and write order; by C# type width the header is
	/// 2+2+4+1+1+2+2 = 14 bytes, and reordering or resizing a field changes the layout that pack
	/// writes and that unpack and load expect.
	/// </summary>
	public ushort wMsgID;
	public ushort wMsgType;
	public uint dwMsgSeq;
	public byte bMsgSourceType;
	public byte bMsgTargetType;
	public ushort wMsgSourceID;
	public ushort wMsgTargetID;
	public MsgHead()
	{
	}

	/// <summary>
	/// Returns success without touching any field, so a new header keeps the C# default of zero in
	/// every field.
	/// </summary>
	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		return ret;
	}

	/// <summary>
	/// Fails before writing if buffer is null, empty or shorter than size; on success buffer is
	/// replaced by the write buffer's start and usedSize by its used count, while on failure
	/// neither ref argument is changed.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == ret)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return ret;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		// A cutVer of 0 or above CURRVERSION is clamped down, e.g. 0 → 1 and 5 → 1; only after
		// that is it checked against BASEVERSION.
		if ((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

    // Each write ends the method at its first non-success code, leaving the earlier fields already
    // in the buffer.
    ret = destBuf.writeUInt16((ushort)(this.wMsgID));
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }

    ret = destBuf.writeUInt16((ushort)(this.wMsgType));
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }
    ret = destBuf.writeUInt32((uint)(this.dwMsgSeq));
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }

    ret = destBuf.writeUInt8((byte)(this.bMsgSourceType));
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }
    ret = destBuf.writeUInt8((byte)(this.bMsgTargetType));
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }
    ret = destBuf.writeUInt16((ushort)(this.wMsgSourceID));
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }

    ret = destBuf.writeUInt16((ushort)(this.wMsgTargetID));
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }
		return ret;
	}

	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
		// usedSize is assigned whether or not the read succeeded, so a caller must check the
		// returned code before trusting it.
		usedSize = srcBuf.getUsedSize();

		return ret;
	}

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        
		if ((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
        
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

    // Reads in exactly the order pack writes; after a failed read, the fields before it already
    // hold new values and the rest keep their old ones.
    ret = srcBuf.readUInt16(ref this.wMsgID);
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }
    ret = srcBuf.readUInt16(ref this.wMsgType);
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }
		ret = srcBuf.readUInt32(ref this.dwMsgSeq);
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }
		ret = srcBuf.readUInt8(ref this.bMsgSourceType);
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }
		ret = srcBuf.readUInt8(ref this.bMsgTargetType);
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }
		ret = srcBuf.readUInt16(ref this.wMsgSourceID);
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }
    ret = srcBuf.readUInt16(ref this.wMsgTargetID);
    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
    {
      return ret;
    }

		return ret;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType ret = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();

		return ret;
	}

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// disableEndian is the only step that sets load apart from unpack; the fields, their order
		// and the version clamp are the same.
		srcBuf.disableEndian();

		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		if ((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

        
		ret = srcBuf.readUInt16(ref this.wMsgID);
        
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
        
		ret = srcBuf.readUInt16(ref this.wMsgType);
        
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
        
		ret = srcBuf.readUInt32(ref this.dwMsgSeq);
        
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
        
		ret = srcBuf.readUInt8(ref this.bMsgSourceType);
        
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
        
		ret = srcBuf.readUInt8(ref this.bMsgTargetType);
        
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
        
		ret = srcBuf.readUInt16(ref this.wMsgSourceID);
        
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

        
		ret = srcBuf.readUInt16(ref this.wMsgTargetID);
        
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		return ret;
	}

	/// <summary>
	/// Builds into a fresh TdrVisualBuf and copies its text into buffer even when a field fails, so
	/// buffer may hold a partial listing.
	/// </summary>
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();

		TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return ret;
	}

	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wMsgID]", "{0:d}", this.wMsgID);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wMsgType]", "{0:d}", this.wMsgType);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwMsgSeq]", "{0:d}", this.dwMsgSeq);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// The two byte-sized type fields print as two-digit hex, e.g. 239 as 0xef; every other
		// field prints in decimal.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMsgSourceType]", "0x{0:x2}", this.bMsgSourceType);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMsgTargetType]", "0x{0:x2}", this.bMsgTargetType);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wMsgSourceID]", "{0:d}", this.wMsgSourceID);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wMsgTargetID]", "{0:d}", this.wMsgTargetID);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		return ret;
	}

	/// <summary>
	/// Wraps the array and delegates, so once the array check passes the result is
	/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and sizeInfo is never written.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);

		return ret;
	}

	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
