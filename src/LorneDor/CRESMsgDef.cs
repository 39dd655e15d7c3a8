/*
 * Binary serialization for two message records: CSubMsgPara, a one-byte type tag followed by a
 * CPacketMsg body chosen by that tag, and CGameMessageConfig, a flat record of twenty fixed-width
 * integer fields. Both types offer the same operations: construct to reset, pack to write into a
 * TdrWriteBuf, unpack and load to read from a TdrReadBuf, visualize to print as text, and
 * getSizeInfo. The byte-array overloads check the array, wrap it in a TDR buffer object and hand
 * off to the buffer-object overloads, which do the field-by-field work. Every step yields a
 * TdrError.ErrorType, and the first code other than TDR_NO_ERROR stops the sequence and is
 * returned unchanged.
 */
using System;
using System.Linq;
using tsf4g_tdr_csharp;

namespace LorneDor
{
/// <summary>
/// bPacketType is both a field on the wire and the selector handed to every stPacketMsg call. Each
/// method reads bPacketType at the moment it runs, so changing the tag without rebuilding the body
/// makes later pack or visualize calls treat the existing body under the new selector.
/// </summary>
public class CSubMsgPara:tsf4g_csharp_interface
{
	public CSubMsgPara()
	{
		// The body is allocated here, not in construct, so stPacketMsg is non-null for every
		// method below, and those methods call it without checks; construct only resets it in
		// place.
		stPacketMsg = new CPacketMsg();
	}
	
	/// <summary>
	/// cutVer requests are raised or lowered to CURRVERSION and rejected below BASEVERSION. While
	/// both are 1, any cutVer, such as 0 or 7, ends up as 1, so the too-small error cannot occur.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	///
	///construct this instance
	///
	public TdrError.ErrorType construct()
	{
		// Returns the body's own error code if its construct fails, otherwise TDR_NO_ERROR.
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		
		// The tag is set before the body is constructed because the body call takes its selector
		// from bPacketType; the two have to change together.
		bPacketType = 0;
		{
			Int64 selectorValue = bPacketType;
			ret = stPacketMsg.construct(selectorValue);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}

	///
	///pack this instance to the given buffer
	///
	///dest buffer
	///size of buffer
	///pointer to a int, which represent the total used size in bytes
	///cutoff version
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Rejects a null or empty array and a size larger than the array. A smaller size is
		// allowed and limits the write to the first size bytes, for example size 16 on a 64-byte
		// array.
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);

		// buffer and usedSize are assigned only on success, so after a failure usedSize keeps
		// whatever value the caller passed in.
		if (ret == TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return ret;
	}


	
	///
	///pack this instance to a TdrWriteBuf
	///

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		// A cutVer of 0 means the current version, and values above CURRVERSION are lowered to it;
		// the lower bound is checked only after this adjustment.
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		// The tag is written before the body so a reader knows which body layout follows before it
		// reaches those bytes; unpack and load read in the same order.
		ret = destBuf.writeUInt8(bPacketType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		{
			// Widened to Int64 because the CPacketMsg methods take the selector in that type; a
			// byte always fits, since its range is 0 to 255.
			Int64 selectorValue = bPacketType;
			ret = stPacketMsg.pack(selectorValue, ref destBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}

	///
	///unpack this instance from the given buffer
	///
	///src buffer
	///size of buffer
	///pointer to a int, which represent the total used size in bytes
	///cutoff version
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Same checks as pack: a null or empty array, or a size past the end of the array, is
		// refused before any read.
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
	
		// usedSize is set even when unpacking fails, so it reports how far the read got before the
		// error. pack, by contrast, leaves usedSize untouched on failure.
		usedSize = srcBuf.getUsedSize();

		return ret;
 	}


	///
	///unpack this instance from a TdrReadBuf
	///

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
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
		
		// Fields are overwritten as they are read. A failure inside the body leaves bPacketType
		// already holding the new tag, with stPacketMsg in whatever state its unpack reached.
		ret = srcBuf.readUInt8(ref bPacketType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		{
			Int64 selectorValue = bPacketType;
			// The tag just read, not any earlier value, selects how the body bytes are decoded.
			ret = stPacketMsg.unpack(selectorValue, ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}


	///
	///load the metalib information and apply fixup callbacks to this instance
	///
	///metalib information data
	///size of data
	///pointer to a int, which represent the total used size in bytes
	///cutoff version
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Same argument checks and the same usedSize rule as unpack; the only difference is that
		// it hands off to load.
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
	
		usedSize = srcBuf.getUsedSize();

		return ret;
 	}

	///
	///load the metalib information and apply fixup callbacks to this instance
	///
	///a TdrReadBuf hold the metalib information
	///cutoff version
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// Applied to the caller's buffer object before any read, so the setting stays on srcBuf
		// after return. This call and the use of stPacketMsg.load are the only differences from
		// unpack, which does not touch the endian setting.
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
		
		// Same field order as pack and unpack: tag first, then the body it selects.
		ret = srcBuf.readUInt8(ref bPacketType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		{
			Int64 selectorValue = bPacketType;
			ret = stPacketMsg.load(selectorValue, ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}

	///
	///Print this instance to the given buffer
	///
	///dest string buffer
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		// A fresh TdrVisualBuf is filled and its text is copied into buffer even when printing
		// fails, so partial output can come back together with an error code.
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);

		buffer = destBuf.getVisualBuf();

		return ret;
	}
	
	///
	///Print this instance to the given TdrVisualBuf
	///

	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		// Byte fields print as two hex digits, for example tag 5 prints as 0x05.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPacketType]", "0x{0:x2}", bPacketType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
	
		// Writes the labelled line for the nested body before the body prints its own fields.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketMsg]", true);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		{
			Int64 selectorValue = bPacketType;
			// The body is indented one level deeper than its label, so indent 2 becomes 3. A
			// negative indent is passed on unchanged, so -1 stays -1 rather than moving toward
			// zero.
			if ( 0 > indent )
			{
				ret = stPacketMsg.visualize(selectorValue, ref destBuf, indent, separator);
			}
			else
			{
				ret = stPacketMsg.visualize(selectorValue, ref destBuf, indent + 1, separator);
			}
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}


	///
	///get sizeinfo information from the given network stream
	///
	///source network stream
	///a TdrSizeInfo object to save the information
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		// After checking and wrapping the array, the result comes entirely from the overload
		// below. This overload therefore returns either the invalid-buffer error or
		// TDR_ERR_HAVE_NOT_SET_SIZEINFO, never success.
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);

		return ret;
	}

	///
	///get sizeinfo information from the given network stream
	///
	///source network stream
	///a TdrSizeInfo object to save the information
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or touching
		// sizeInfo, so no size information can be obtained for this type here.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}	

	// followed are field definition begin

    ///
    ///bPacketType
    ///

    public byte bPacketType;
    
    ///
    ///stPacketMsg
    ///
    public CPacketMsg stPacketMsg;

    // followed are field definition end
}

/// <summary>
/// Flat record with no nested types. Its twenty fields have fixed widths totalling 35 bytes
/// (1+4+1+1+1+1+1+4+1+2+1+2+2+2+1+2+1+2+1+4). pack, unpack, load and visualize all walk the fields
/// in one shared order, and that order defines the layout, so adding, removing or reordering a
/// field means changing all four together.
/// </summary>
public class CGameMessageConfig:tsf4g_csharp_interface
{
	/// <summary>
	/// Does nothing; every field starts at the C# default of zero.
	/// </summary>
	public CGameMessageConfig()
	{
	}
	
	/// <summary>
	/// Same clamping rule as CSubMsgPara: with both constants at 1, every cutVer becomes 1 and is
	/// accepted.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	///
	///construct this instance
	///
	public TdrError.ErrorType construct()
	{
		// Unlike CSubMsgPara, no field is reset here. construct only reports success, so an
		// instance reused after an unpack keeps its previous values.
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		return ret;
	}

	///
	///pack this instance to the given buffer
	///
	///dest buffer
	///size of buffer
	///pointer to a int, which represent the total used size in bytes
	///cutoff version
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// A null or empty array, or a size beyond the array's length, is refused before a
		// TdrWriteBuf is created.
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);

		// On failure neither buffer nor usedSize is assigned, so the caller must not rely on
		// usedSize after an error.
		if (ret == TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return ret;
	}


	
	///
	///pack this instance to a TdrWriteBuf
	///

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		// cutVer 0, or any value above 1, is treated as version 1 before the lower-bound check.
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		// This write sequence is the wire layout. unpack and load read the same sequence, and a
		// mismatch of width or position anywhere shifts every field after it.
		ret = destBuf.writeUInt8(bGameType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeUInt32(dwStartTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt8(chRoomtype);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt8(chTabletype);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt8(chIsRunning);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt8(chIsProfessional);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt8(chModeType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// Signed 32-bit, unlike the unsigned dwStartTime, so each side must use the Int32 writer
		// and reader to keep values above 2147483647 from wrapping.
		ret = destBuf.writeInt32(iOfflineTimer);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt8(chOfflineCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// Signed 16-bit counter written right after a one-byte one. The reader has to use
		// readInt16 at the same point, or every later field is read from the wrong offset.
		ret = destBuf.writeInt16(nMaxOfflineCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt8(chTimeoutCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt16(nMaxTimeoutCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt16(nChatInterval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt16(nCueReportInterval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// b-prefixed fields are unsigned bytes written with writeUInt8, while ch-prefixed fields
		// are signed bytes written with writeInt8; the readers below pair each field with the
		// matching signed or unsigned call.
		ret = destBuf.writeUInt8(bOfflineTimerForClient);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt16(nHeartBeatInverval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeUInt8(bHBReplayFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeInt16(nHBReplayThreshold);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = destBuf.writeUInt8(bProcBGHoldFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// Last field. After it succeeds the byte-array overload reports destBuf's used size, which
		// covers the 35 bytes of this record.
		ret = destBuf.writeUInt32(dwGameActivityFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		return ret;
	}

	///
	///unpack this instance from the given buffer
	///
	///src buffer
	///size of buffer
	///pointer to a int, which represent the total used size in bytes
	///cutoff version
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Same argument checks as pack before a TdrReadBuf is created.
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
	
		// Assigned whether or not the unpack succeeded, so on failure it shows how many bytes were
		// consumed before the error.
		usedSize = srcBuf.getUsedSize();

		return ret;
 	}


	///
	///unpack this instance from a TdrReadBuf
	///

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		// Version handling matches pack: every accepted cutVer is treated as 1.
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		// Each field is overwritten as soon as it is read. A buffer holding only 10 bytes lets
		// bGameType through chModeType update (1+4+1+1+1+1+1), then readInt32 for iOfflineTimer
		// fails, and iOfflineTimer onward keep their previous values.
		ret = srcBuf.readUInt8(ref bGameType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readUInt32(ref dwStartTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chRoomtype);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chTabletype);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chIsRunning);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chIsProfessional);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chModeType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt32(ref iOfflineTimer);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chOfflineCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// Read with readInt16 to match the writeInt16 in pack; pairing it with a one-byte reader
		// would misalign every field after it.
		ret = srcBuf.readInt16(ref nMaxOfflineCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chTimeoutCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nMaxTimeoutCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nChatInterval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nCueReportInterval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readUInt8(ref bOfflineTimerForClient);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nHeartBeatInverval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readUInt8(ref bHBReplayFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nHBReplayThreshold);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readUInt8(ref bProcBGHoldFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// Reading stops after this field, so any bytes past the 35th stay unread and are not
		// included in the used size.
		ret = srcBuf.readUInt32(ref dwGameActivityFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		return ret;
	}


	///
	///load the metalib information and apply fixup callbacks to this instance
	///
	///metalib information data
	///size of data
	///pointer to a int, which represent the total used size in bytes
	///cutoff version
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Same checks and usedSize rule as unpack; only the delegated call differs.
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
	
		usedSize = srcBuf.getUsedSize();

		return ret;
 	}

	///
	///load the metalib information and apply fixup callbacks to this instance
	///
	///a TdrReadBuf hold the metalib information
	///cutoff version
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// Set on the caller's buffer object before reading, so the change outlives this call.
		// Apart from this, load reads exactly what unpack reads, in the same order.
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
		
		// Field order and reader widths mirror unpack line for line, and a field added there has
		// to be added here at the same position.
		ret = srcBuf.readUInt8(ref bGameType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readUInt32(ref dwStartTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chRoomtype);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chTabletype);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chIsRunning);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chIsProfessional);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chModeType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt32(ref iOfflineTimer);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chOfflineCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nMaxOfflineCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt8(ref chTimeoutCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nMaxTimeoutCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nChatInterval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nCueReportInterval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readUInt8(ref bOfflineTimerForClient);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nHeartBeatInverval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readUInt8(ref bHBReplayFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readInt16(ref nHBReplayThreshold);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		ret = srcBuf.readUInt8(ref bProcBGHoldFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		
		// Final read; any failure before this point returns early and leaves later fields with
		// their prior values.
		ret = srcBuf.readUInt32(ref dwGameActivityFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		return ret;
	}

	///
	///Print this instance to the given buffer
	///
	///dest string buffer
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		// The text is copied into buffer even when printing stops at an error, so partial output
		// comes back with the error code.
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);

		buffer = destBuf.getVisualBuf();

		return ret;
	}
	
	///
	///Print this instance to the given TdrVisualBuf
	///

	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		// Byte-sized fields, signed or unsigned, use the two-digit hex format, while 16- and
		// 32-bit fields use decimal; for example, a bGameType of 10 prints as 0x0a.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bGameType]", "0x{0:x2}", bGameType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// Decimal format for a 32-bit value; for example, 300 prints as 300.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwStartTime]", "{0:d}", dwStartTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRoomtype]", "0x{0:x2}", chRoomtype);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTabletype]", "0x{0:x2}", chTabletype);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsRunning]", "0x{0:x2}", chIsRunning);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsProfessional]", "0x{0:x2}", chIsProfessional);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chModeType]", "0x{0:x2}", chModeType);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iOfflineTimer]", "{0:d}", iOfflineTimer);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOfflineCount]", "0x{0:x2}", chOfflineCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMaxOfflineCount]", "{0:d}", nMaxOfflineCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTimeoutCount]", "0x{0:x2}", chTimeoutCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMaxTimeoutCount]", "{0:d}", nMaxTimeoutCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nChatInterval]", "{0:d}", nChatInterval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCueReportInterval]", "{0:d}", nCueReportInterval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// Unsigned byte, so it gets the two-digit hex format like the signed ch fields.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOfflineTimerForClient]", "0x{0:x2}", bOfflineTimerForClient);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nHeartBeatInverval]", "{0:d}", nHeartBeatInverval);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bHBReplayFlag]", "0x{0:x2}", bHBReplayFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nHBReplayThreshold]", "{0:d}", nHBReplayThreshold);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bProcBGHoldFlag]", "0x{0:x2}", bProcBGHoldFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// Printed in decimal like the other multi-byte fields, and it is the last line of the
		// dump.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwGameActivityFlag]", "{0:d}", dwGameActivityFlag);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		return ret;
	}


	///
	///get sizeinfo information from the given network stream
	///
	///source network stream
	///a TdrSizeInfo object to save the information
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		// The result comes entirely from the overload below, so this method never returns success.
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);

		return ret;
	}

	///
	///get sizeinfo information from the given network stream
	///
	///source network stream
	///a TdrSizeInfo object to save the information
	///TdrError.ErrorType.TDR_NO_ERROR if successful
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, reading nothing from srcBuf and leaving
		// sizeInfo as the caller passed it.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}	

	// followed are field definition begin

    ///
    ///bGameType
    ///

    public byte bGameType;
    ///
    ///dwStartTime
    ///

    public uint dwStartTime;
    ///
    ///chRoomtype
    ///

    public sbyte chRoomtype;
    ///
    ///chTabletype
    ///

    public sbyte chTabletype;
    ///
    ///chIsRunning
    ///

    public sbyte chIsRunning;
    ///
    ///chIsProfessional
    ///

    public sbyte chIsProfessional;
    ///
    ///chModeType
    ///

    public sbyte chModeType;
    ///
    ///iOfflineTimer
    ///

    public Int32 iOfflineTimer;
    ///
    ///chOfflineCount
    ///

    public sbyte chOfflineCount;
    ///
    ///nMaxOfflineCount
    ///

    public Int16 nMaxOfflineCount;
    ///
    ///chTimeoutCount
    ///

    public sbyte chTimeoutCount;
    ///
    ///nMaxTimeoutCount
    ///

    public Int16 nMaxTimeoutCount;
    ///
    ///nChatInterval
    ///

    public Int16 nChatInterval;
    ///
    ///nCueReportInterval
    ///

    public Int16 nCueReportInterval;
    ///
    ///bOfflineTimerForClient
    ///

    public byte bOfflineTimerForClient;
    ///
    ///nHeartBeatInverval
    ///

    public Int16 nHeartBeatInverval;
    ///
    ///bHBReplayFlag
    ///

    public byte bHBReplayFlag;
    ///
    ///nHBReplayThreshold
    ///

    public Int16 nHBReplayThreshold;
    ///
    ///bProcBGHoldFlag
    ///

    public byte bProcBGHoldFlag;
    ///
    ///dwGameActivityFlag
    ///

    public UInt32 dwGameActivityFlag;

    // followed are field definition end
}
}
