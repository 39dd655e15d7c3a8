/*
 * Defines binary message types for a bulletin response. Each type has pack, unpack, load,
 * visualize and getSizeInfo methods built on the TDR read and write buffers. pack writes fields in
 * declaration order and unpack reads them back in the same order, and nested objects get the same
 * buffer and version passed down. load reads a fixed-size layout instead: strings have no length
 * prefix and every array slot is present. CRspGetBulletinPara is the outer message; Encode puts
 * its packed body behind a four-byte length-and-version header and Decode strips that header
 * before unpacking.
 */
using System;
using System.Runtime;
using System.Reflection.Emit;
using System.Text;
using System.Timers;
using UnityEngine;
using tsf4g_tdr_csharp;


namespace Pocket {
    /// <summary>
    /// Holds up to eight bulletin entries, with iNum giving how many are in use. The array always
    /// has eight allocated slots, but pack, unpack and visualize only touch the first iNum of them;
    /// load reads all eight.
    /// </summary>
    public class CBulletinData : tsf4g_csharp_interface
    {
        /// <summary>
        /// Count of live entries in astDetails. pack, unpack and visualize reject any value below 0
        /// or above 8.
        /// </summary>
        public int iNum;
	public CBulletinDetails[] astDetails;

        public CBulletinData() 
        {
		// Eight matches the upper bound on iNum and the fixed slot count that load reads.
		// Allocating every slot here means the pack, unpack and load loops never meet a null
		// entry.
		astDetails = new CBulletinDetails[8];
		for ( int i = 0; i < 8; i++ )
		{
			astDetails[i] = new CBulletinDetails();
		}
        }

        /// <summary>
        /// With both constants at 1, the clamp in each method turns every cutVer into 1 (0 becomes
        /// 1, 5 becomes 1). The too-small branch therefore only matters if these values change.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Resets nothing and always reports success; iNum keeps whatever value it held.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }

        public TdrError.ErrorType  pack(ref byte[] buffer, int size, ref int  usedSize, uint cutVer)
        {
            // A null or empty array, or a size larger than the array, is refused before any buffer
            // object is created.
            if ((buffer == null)
                || (buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            // On failure, buffer and usedSize are left as they were, so the caller must not read a
            // partial result from them.
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // The write buffer may hand back a different array than it was given, so the ref
                // parameter is updated from it rather than assumed unchanged.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            } 

            return iRet;
        }

        public TdrError.ErrorType  pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 means "current". Anything newer than this type knows about is cut down
            // to CURRVERSION, so nested pack calls always receive a version this code understands.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count is written before its range is checked. If the check fails, four bytes
            // have already gone into destBuf, and only the byte[] wrapper hides this by not
            // reporting usedSize on error.
            iRet = destBuf.writeInt32(iNum);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
            }

	    if ( 0 > iNum)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            // The bound of 8 guards the loop below against indexing past the fixed array.
            if ( 8 < iNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

		// Only the first iNum entries go on the wire. For example, with iNum of 3, slots 0 to 2
		// are packed and slots 3 to 7 are ignored.
		for (int i0 = 0; i0 < iNum; ++i0)
		{
		    iRet = astDetails[i0].pack(ref destBuf, cutVer);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			return iRet;
		    }
		}


            return iRet;
        }


        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null)
                || (buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpack fails, so it shows how far reading got before the
            // error.
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        public TdrError.ErrorType  unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iNum is overwritten from the stream before it is validated. After a range error, the
            // object holds the bad count.
            iRet = srcBuf.readInt32(ref iNum);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
            }

	    if ( 0 > iNum)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if ( 8 < iNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

		// Entries past iNum keep their earlier contents, because unpack does not clear them.
		for (int i0 = 0; i0 < iNum; ++i0)
		{
		    iRet = astDetails[i0].unpack(ref srcBuf, cutVer);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			return iRet;
		    }
		}


            return iRet;
        }

        public TdrError.ErrorType  load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null)
                || (buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf,  uint cutVer)
        {
            // disableEndian is called on the reader before any field is read, so every read in
            // this load goes through that setting. Nested loads receive the same reader.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // In the fixed layout the count is read but not range-checked, because it does not
            // steer the loop below.
            iRet = srcBuf.readInt32(ref iNum);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
            }


		// All eight slots are read whatever iNum says, because the fixed layout always stores the
		// full array.
		for (int i0 = 0; i0 < 8; ++i0)
		{
		    iRet = astDetails[i0].load(ref srcBuf, cutVer);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			return iRet;
		    }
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
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNum]", "{0:d}", iNum);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }

	    // visualize applies the same 0 to 8 bound as pack. The count line has already been printed
	    // when a bad value stops the method.
	    if ( 0 > iNum)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if ( 8 < iNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

		for (int i0 = 0; i0 < iNum; ++i0)
		{
		    // The field is public and can be reassigned, so a null slot is skipped rather than
		    // dereferenced.
		    if (null == astDetails[i0])
                    {
                        continue;
                    }

		    // Prints a header line naming the array and the slot index before the nested entry's
		    // own fields.
		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astDetails]", (int)i0, true);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			return iRet;
		    }
		    // A negative indent is passed through unchanged to nested calls. Otherwise each
		    // nesting level adds one, so child fields print one step deeper than their header.
		    if (0 > indent)
		    {
			iRet = astDetails[i0].visualize(ref destBuf, indent, separator);
		    }
		    else
		    {
			iRet = astDetails[i0].visualize(ref destBuf, indent+1, separator);
		    }
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			return iRet;
		    }
		}


            return iRet;
        }

         /// <summary>
         /// Only checks length and size before wrapping the array. The result is always the not-set
         /// code from the overload below.
         /// </summary>
         public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // This type defines no size field, so the size query reports that none is set and
            // leaves sizeInfo untouched.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    } // public class CBulletinData : tsf4g_csharp_interface

    /// <summary>
    /// The top-level reply message: a result code followed by the broadcast settings and the
    /// bulletin list. It adds Encode and Decode on top of the plain pack and unpack pair.
    /// </summary>
    public class CRspGetBulletinPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {

	/// <summary>
	/// Set to -1 by construct, so a freshly built reply carries -1 until a real value is assigned
	/// or unpacked.
	/// </summary>
	public int iResult; 
	public CBroadCastCfgData stBroadCastCfg;
	public CBulletinData stBulletin;


        public CRspGetBulletinPara() 
        {
	
	// Both children must exist before construct runs, because construct calls construct on each of
	// them.
	stBroadCastCfg = new CBroadCastCfgData();
	stBulletin = new CBulletinData();
	construct();
        }

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Sets iResult to -1, then constructs the two children in field order. It stops at the
        /// first child that reports an error.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


	iResult = -1;

	iRet = stBroadCastCfg.construct();
	if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	{
		return iRet;
	}

	iRet = stBulletin.construct();
	if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	{
		return iRet;
	}

            return iRet;
        }

	public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
	{
		int encodeSize = 0;
		// The body is packed into this scratch array of 32764 bytes, not the caller's buffer. A
		// body that does not fit fails in pack and yields usedSize of 0.
		byte[] encodeBuf = new byte[ 32764 ];

		TdrError.ErrorType iRet = pack(ref encodeBuf, 32764, ref encodeSize, 0);
		if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{
			// The length in the header counts the four header bytes too. For example, a 100-byte
			// body gives usedSize 104.
			usedSize = encodeSize + 4;
			short tempUsedSize = (short)usedSize;

			// HostToNetworkOrder puts the value in big-endian order, so GetBytes yields the high
			// byte first. For example, 104 becomes bytes 0x00, 0x68 in buffer[0] and buffer[1].
			tempUsedSize = System.Net.IPAddress.HostToNetworkOrder(tempUsedSize);
			byte[] head1 = System.BitConverter.GetBytes(tempUsedSize);
			buffer[0] = head1[0];
			buffer[1] = head1[1];

			// The version field is two bytes, also big-endian. With CURRVERSION at 1 the bytes are
			// 0x00, 0x01.
			short temp = System.Net.IPAddress.HostToNetworkOrder((short)CURRVERSION);
			byte[] head = System.BitConverter.GetBytes(temp);

			buffer[2] = head[0];
			buffer[3] = head[1];

			// The body is copied after the header. The caller's buffer must hold at least usedSize
			// bytes, because nothing here checks its length.
			for (int i = 4; i < usedSize; i++)
			{
				buffer[i] = encodeBuf[i - 4];
			}
		}
		else
		{
			// On failure the caller's buffer is not written, and a zero usedSize signals that
			// nothing was encoded.
			usedSize = 0;
		}

		return iRet;
	}

	public TdrError.ErrorType Decode(ref byte[] buffer, int size)
	{
		// The copy is sized to the whole input but only its first size-4 bytes are filled. The
		// header's length and version bytes are skipped without being checked.
		byte[] decodeSpan = new byte[size];

		for (int i = 4; i < size; i++)
		{
			decodeSpan[i - 4] = buffer[i];
		}

		int decodedSize = 0;
		// The count of bytes consumed is dropped, so trailing bytes after the message are not
		// reported.
		TdrError.ErrorType error = unpack(ref decodeSpan, size - 4, ref decodedSize, 0);
		return error;
	}

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null)
                || (buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            } 

            return iRet;
        }

        /// <summary>
        /// Field order here must match unpack and load exactly: iResult, then stBroadCastCfg, then
        /// stBulletin. Changing one without the others breaks reading.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeInt32(iResult);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
	    }

	    // The same clamped cutVer is passed to each child, so the whole message is packed at one
	    // version.
	    iRet = stBroadCastCfg.pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 

	    iRet = stBulletin.pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 

            return iRet;
        }


        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null)
                || (buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize reports how far reading got, even on failure.
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        public TdrError.ErrorType  unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Fields are filled in place as they are read. A failure partway leaves earlier fields
            // updated and later ones unchanged.
            iRet = srcBuf.readInt32(ref iResult);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
	    }

	    iRet = stBroadCastCfg.unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 

	    iRet = stBulletin.unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 

            return iRet;
        }

        public TdrError.ErrorType  load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null)
                || (buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf,  uint cutVer)
        {
            // disableEndian is set once on the shared reader before the children read from it, so
            // their loads run with the same setting.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt32(ref iResult);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
            }

	    iRet = stBroadCastCfg.load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 

	    iRet = stBulletin.load(ref srcBuf, cutVer);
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
        /// Each child is printed as a header line followed by its fields one indent level deeper,
        /// unless indent is negative.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", iResult);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }

	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBroadCastCfg]", true);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            if (0 > indent)
            {
                iRet = stBroadCastCfg.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stBroadCastCfg.visualize(ref destBuf, indent + 1, separator);
            }
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }

	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBulletin]", true);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }
            if (0 > indent)
            {
                iRet = stBulletin.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stBulletin.visualize(ref destBuf, indent + 1, separator);
            }
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }

            return iRet;
        }

         /// <summary>
         /// Validates length and size only, then returns the fixed not-set code from the overload
         /// below.
         /// </summary>
         public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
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

    } // public class CRspGetBulletinPara : tsf4g_csharp_interface, frame_encode_decode_interface

    /// <summary>
    /// Describes one challenge record: a nickname stored as a NUL-terminated byte string, a scene
    /// id, a time value and a player count.
    /// </summary>
    public class CChallengeChampionInfo : tsf4g_csharp_interface
    {

	/// <summary>
	/// Fixed 50-byte store for the nickname. At most 49 characters fit, because one byte is kept
	/// for the terminating zero.
	/// </summary>
	public byte[] szNick; 
	public uint dwSceneId; 
	public ulong ullTime; 
	public short nPlayerNum; 


        /// <summary>
        /// Only allocates the name buffer. The numeric fields start at zero and the name starts as
        /// an empty string.
        /// </summary>
        public CChallengeChampionInfo() 
        {
	
	szNick = new byte[50];
        }

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType  pack(ref byte[] buffer, int size, ref int  usedSize, uint cutVer)
        {
            if ((buffer == null)
                || (buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            } 

            return iRet;
        }

        public TdrError.ErrorType  pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            	// Four bytes are reserved at this position for the string length, which is only
            	// known after the characters are written. The length is filled in afterwards.
            	int iPos_szNick = destBuf.getUsedSize();
		iRet = destBuf.reserve(4);
		if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		{
		    return iRet;
		}

		int iCntSize_szNick = destBuf.getUsedSize();
		int iCnt_szNick = TdrTypeUtil.cstrlen(szNick);
		// Rejects 50 or more characters, since the terminator must also fit in the 50-byte field
		// used by unpack and load.
		if( iCnt_szNick >= 50)
               	{
                   return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
               	}
		iRet = destBuf.writeCString(szNick, iCnt_szNick);
		if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		{
		    return iRet;
		}

		// The terminating zero is written explicitly and is counted in the length prefix.
		iRet = destBuf.writeUInt8((byte)0);
		if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		{
		    return iRet;
		}

		// The prefix counts everything written since the reservation: characters plus terminator.
		// For example, "Ann" gives 3 + 1 = 4, which is written back at iPos_szNick.
		uint iCntInc_szNick = (uint)(destBuf.getUsedSize() - iCntSize_szNick); 
		iRet = destBuf.writeUInt32((uint)iCntInc_szNick, iPos_szNick);
		if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		{
		    return iRet;
		}

	    iRet = destBuf.writeUInt32(dwSceneId);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
	    }

	    // The scene id, time and player count follow the string as 4, 8 and 2 bytes in that order.
	    iRet = destBuf.writeUInt64(ullTime);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
	    }

	    iRet = destBuf.writeInt16(nPlayerNum);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
	    }

            return iRet;
        }


        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null)
                || (buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        public TdrError.ErrorType  unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            uint unCount_szNick = 0;
	    iRet = srcBuf.readUInt32(ref unCount_szNick);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
            	return iRet;
            }

            // The declared length must fit in what is left of the input before any byte is copied.
            if (unCount_szNick > ((uint)srcBuf.getLeftSize()))
	    {
		return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
	    }
            // A length over 50 would overflow szNick. A length of 0 cannot hold even the
            // terminator, so both are refused.
            if (unCount_szNick > szNick.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (unCount_szNick < 1)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref szNick, (int)unCount_szNick);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The last byte read must be the terminator, otherwise the stored name would not end
            // where the prefix says.
            if (szNick[unCount_szNick - 1] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            {
                // Rejects a zero inside the string. For example, a prefix of 4 with bytes
                // 'A',0,'n',0 gives cstrlen 1, so 1 + 1 = 2 does not equal 4.
                int iCount = TdrTypeUtil.cstrlen(szNick) + 1;
                if (unCount_szNick != iCount)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }

	    iRet = srcBuf.readUInt32(ref dwSceneId);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
	    }

	    iRet = srcBuf.readUInt64(ref ullTime);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
	    }

	    iRet = srcBuf.readInt16(ref nPlayerNum);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
	    }

            return iRet;
        }

        public TdrError.ErrorType  load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null)
                || (buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        /// <summary>
        /// The fixed layout has no length prefix: the name is read as a full 50-byte field,
        /// followed by the three numbers.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf,  uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref szNick, 50);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
            }

	    iRet = srcBuf.readUInt32(ref dwSceneId);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
            }

	    iRet = srcBuf.readUInt64(ref ullTime);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	    {
		return iRet;
            }

	    iRet = srcBuf.readInt16(ref nPlayerNum);
	    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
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
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // The name is printed as a string, using the byte contents of szNick.
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szNick]", szNick);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwSceneId]", "{0:d}", dwSceneId);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullTime]", "{0:d}", ullTime);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlayerNum]", "{0:d}", nPlayerNum);
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
            {
                return iRet;
            }

            return iRet;
        }

         /// <summary>
         /// Checks the array length and size only, then returns the not-set code from the overload
         /// below.
         /// </summary>
         public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0)
                || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }
        /// <summary>
        /// No size field exists for this type, so the query always returns the not-set code and
        /// leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    } // public class CChallengeChampionInfo : tsf4g_csharp_interface

}
