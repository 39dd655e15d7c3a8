/*
 * Defines two message types that convert between their fields and a byte stream through the TDR
 * buffer classes. TPlayerInfoX holds two 32-bit values and is nested as an array in
 * CReqQueryBestRank, whose pack, unpack, load and visualize methods handle their own fields and
 * then call the same-named method on each player. Each byte-array overload wraps the array in a
 * TdrWriteBuf, TdrReadBuf or TdrVisualBuf and delegates to the buffer overload, so field order is
 * defined in one place per direction. Encode adds a 4-byte header in front of the packed body, and
 * Decode skips that header before unpacking.
 */
using System;
using System.Text;
using System.Net;
using tsf4g_tdr_csharp;

namespace BestRankSvr
{
/// <summary>
/// Fixed 8-byte record: pack, unpack and load all move dwUin and then iScore, with no count fields
/// or variable parts.
/// </summary>
public class TPlayerInfoX : tsf4g_csharp_interface
{
    /// <summary>
    /// Unsigned 32-bit field. It is always transferred first, so it occupies bytes 0 to 3 of the
    /// record.
    /// </summary>
    public UInt32 dwUin;
    
    /// <summary>
    /// Signed 32-bit field that follows dwUin at bytes 4 to 7.
    /// </summary>
    public Int32 iScore;

    public TPlayerInfoX()
    {
    }
    /// <summary>
    /// BASEVERSION and CURRVERSION bound the cutVer argument. Because both are 1, every cutVer ends
    /// up as 1 after clamping.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Has no fields to reset and always reports success. CReqQueryBestRank.construct still calls
    /// it for each of its 1000 players.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }

    /// <summary>
    /// Rejects a null or empty array, and a size larger than the array. buffer and usedSize are
    /// replaced only when packing succeeds, so on an error the caller's usedSize keeps its old
    /// value.
    /// </summary>
    public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        { return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

        TdrWriteBuf srcBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = srcBuf.getBeginPtr();
            usedSize = srcBuf.getUsedSize();
        }
        return iRet;
    }
        
    /// <summary>
    /// Shared by the byte-array overload and by CReqQueryBestRank.pack, which passes its own write
    /// buffer so the players' bytes follow its fields.
    /// </summary>
    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
    {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
        // A cutVer of 0 or one above CURRVERSION is treated as CURRVERSION. For example, cutVer 7
        // becomes 1, and cutVer 0 becomes 1.
        if (cutVer == 0 || CURRVERSION < cutVer) {cutVer = CURRVERSION;}
		if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }

         	iRet= destBuf.writeUInt32(dwUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
	 	iRet= destBuf.writeInt32(iScore);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
	
		return iRet;

	}
     
    /// <summary>
    /// Unlike pack, usedSize is written even on failure. It then tells how many bytes were consumed
    /// before the read stopped.
    /// </summary>
    public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        { return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

        TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = unpack(ref destBuf, cutVer);
        usedSize = destBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads fields in the same order pack writes them. Fields read before a failing read keep
    /// their new values.
    /// </summary>
    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
    {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
        if (cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
		if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
        
  		iRet= srcBuf.readUInt32( ref dwUin);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
  		
        iRet= srcBuf.readInt32( ref iScore);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
  		
        return iRet;
	
	}

    /// <summary>
    /// Same argument checks as unpack, but reads through the load path.
    /// </summary>
    public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        { return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Turns off the read buffer's endian handling before reading. The read buffer is shared, so
    /// this also affects the caller's reads that come after this method returns.
    /// </summary>
    public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer)
    {
		srcBuf.disableEndian();
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
        if (cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
		if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
        
  		iRet= srcBuf.readUInt32( ref dwUin);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
  		
        iRet= srcBuf.readInt32( ref iScore);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
  		
        return iRet;
	}   
    
	/// <summary>
	/// Creates a fresh TdrVisualBuf and returns its text through buffer, even if a print step fails
	/// partway.
	/// </summary>
	public TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }
	
	/// <summary>
	/// Prints each field as a "[name]" line in decimal, in declaration order, and stops at the
	/// first print error.
	/// </summary>
	public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwUin]", "{0:d}", dwUin);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iScore]", "{0:d}", iScore);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
		return iRet;

	}
	
	/// <summary>
	/// Unlike the other byte-array overloads, this one does not check buffer for null before
	/// calling GetLength.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
	{
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        { return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
        return iRet;
	}

	/// <summary>
	/// Always reports that no size-info field is set for this type, without touching sizeInfo.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
	     	
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}

/// <summary>
/// Request with three counted arrays. In pack, unpack and visualize, each count field comes before
/// its array and limits how many elements are processed. load instead reads every array slot. At
/// the maximum counts the body is 2 + 3*4 + 2 + 2 + 1 + 32 + 2 + 1000*8 = 8053 bytes.
/// </summary>
public class CReqQueryBestRank : tsf4g_csharp_interface, frame_encode_decode_interface
{
    /// <summary>
    /// Number of leading RouteKeys entries to transfer. pack and unpack accept only 0 to 3.
    /// </summary>
    public Int16 nRouteKeyCount;
            
    public int[] RouteKeys;
        
    public Int16 nRankID;
    
    public Int16 nGameID;
    
    /// <summary>
    /// Number of leading szTransplatomBuffer bytes to transfer. The valid range is 0 to 32.
    /// </summary>
    public SByte chTransplatomLength;
        
    public SByte[] szTransplatomBuffer;
        
    /// <summary>
    /// Number of leading astPlayers entries to transfer. The valid range is 0 to 1000.
    /// </summary>
    public Int16 nQueryPlayerCount;
        
    public TPlayerInfoX[] astPlayers;
	
	/// <summary>
	/// Allocates every array at its full capacity and fills all 1000 player slots up front. unpack
	/// and load write into existing elements and never allocate.
	/// </summary>
	public CReqQueryBestRank()
	{
		RouteKeys = new int[3];
		szTransplatomBuffer = new SByte[32];
		astPlayers = new TPlayerInfoX[1000]; 
		for (int i = 0; i < 1000; i++)
		{
			astPlayers[i] = new TPlayerInfoX();
		}
		construct();
	}

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Resets the scalar fields, with nRouteKeyCount defaulting to 2. The RouteKeys and
    /// szTransplatomBuffer contents are left as they are.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		nRouteKeyCount = (Int16)2; 
		nRankID = (Int16)0; 
		nGameID = (Int16)0; 
		chTransplatomLength = (SByte)0; 
		nQueryPlayerCount = (Int16)0; 

		for(int i = 0; i < 1000; ++i)
		{
			iRet= astPlayers[i].construct();
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
		}        
        return iRet;
    }
    
    /// <summary>
    /// The output layout is a 2-byte total length, then a 2-byte CURRVERSION, both big-endian, then
    /// the packed body. For example, nRouteKeyCount 2 and all other counts 0 pack to 2+8+2+2+1+2 =
    /// 17 bytes, so usedSize is 21 and bytes 0 and 1 are 0x00 0x15.
    /// </summary>
    public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize) 
    {
        int packSize = 0;
        byte[] packedBuf = new byte[32*1024 - 4];	// max len 32*1024 - 4
        // cutVer 0 packs at CURRVERSION. The scratch size is the 32*1024 total minus the 4 header
        // bytes.
        TdrError.ErrorType retVal = pack(ref packedBuf, 32*1024-4, ref packSize, 0);
        if (retVal == TdrError.ErrorType.TDR_NO_ERROR) 
        {
	        // The length written into the header includes the 4 header bytes themselves.
	        usedSize = packSize + 4;
    	    Int16 netPackageLen = System.Net.IPAddress.HostToNetworkOrder((Int16)(usedSize));
    	    Byte[] netPackageLenArray = BitConverter.GetBytes(netPackageLen);
       	    buffer[0] = netPackageLenArray[0]; buffer[1] = netPackageLenArray[1];
            Int16 netVersion = System.Net.IPAddress.HostToNetworkOrder((Int16)(CURRVERSION));
      	    Byte[] netVersionArray = BitConverter.GetBytes(netVersion);
       	    buffer[2] = netVersionArray[0]; buffer[3] = netVersionArray[1];
            // buffer is written up to index usedSize-1, so the caller must supply an array at
            // least that long.
            for (int i = 4; i < usedSize; i++)
            {
                buffer[i] = packedBuf[i - 4];
            }
        }
        else 
        {
        	// On a pack failure nothing is written to buffer, and usedSize reports 0.
        	usedSize = 0;
        }
        return retVal;
    }
    
    /// <summary>
    /// Copies everything after the first 4 bytes into a scratch array and unpacks size-4 bytes at
    /// CURRVERSION. The header length and version are skipped without being read, and usedSize is
    /// discarded.
    /// </summary>
    public TdrError.ErrorType Decode(ref byte[] buffer, int size)
    {
        Byte[] packedBuf = new Byte[size];
        for (int i = 4; i < size; i++)
        {
            packedBuf[i-4] = buffer[i];
        }
        int usedSize = 0;
        TdrError.ErrorType iRet = unpack(ref packedBuf, size-4, ref usedSize, 0);
        return iRet;
    }
    
    public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        { return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

        TdrWriteBuf srcBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = srcBuf.getBeginPtr();
            usedSize = srcBuf.getUsedSize();
        }
        return iRet;
    }
        
    /// <summary>
    /// Each count is written before its range check. On a count error the output already holds that
    /// count's bytes, and the error is returned before its array is written.
    /// </summary>
    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
        if (cutVer == 0 || CURRVERSION < cutVer) {cutVer = CURRVERSION;}
		if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }

        iRet= destBuf.writeInt16(nRouteKeyCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
        {
            return iRet; 
        }

        // Negative counts are rejected here. The next check caps the count at the RouteKeys
        // capacity of 3.
        if (0 > nRouteKeyCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; 
        }

        if (3 < nRouteKeyCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }

        
         // Only the first nRouteKeyCount keys are written. For example, a count of 2 writes
         // RouteKeys[0] and RouteKeys[1], which is 8 bytes.
         for (int i0 =0; i0<nRouteKeyCount; i0++)
		{
        iRet= destBuf.writeInt32(RouteKeys[i0]);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
        {
            return iRet; 
        }
 
		}
        
        iRet= destBuf.writeInt16(nRankID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
        {
            return iRet; 
        }

        iRet= destBuf.writeInt16(nGameID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
        {
            return iRet; 
        }

        // The length is a signed byte, so values above 127 arrive here as negative numbers and
        // fail the check that follows.
        iRet= destBuf.writeInt8(chTransplatomLength);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
        {
            return iRet; 
        }

        if (0 > chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; 
        }

        if (32 < chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }

        
         for (int i0 =0; i0<chTransplatomLength; i0++)
		{
        iRet= destBuf.writeInt8(szTransplatomBuffer[i0]);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
        {
            return iRet; 
        }
 
		}
        
        iRet= destBuf.writeInt16(nQueryPlayerCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
        {
            return iRet; 
        }

        if (0 > nQueryPlayerCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; 
        }

        // 1000 matches the astPlayers capacity allocated in the constructor.
        if (1000 < nQueryPlayerCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }

        
         // Players are packed into the same write buffer with the already-clamped cutVer, so each
         // adds 8 bytes after the previous one.
         for (int i0 =0; i0<nQueryPlayerCount; i0++)
		{
		iRet = astPlayers[i0].pack(ref destBuf, cutVer);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
             return iRet; 
        }

		}
         
        return iRet;

	}
        
    public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        { return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

        TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = unpack(ref destBuf, cutVer);
        usedSize = destBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Each count is checked right after it is read and before its elements are read. This keeps
    /// index i0 within RouteKeys, szTransplatomBuffer and astPlayers. Array slots past the count
    /// keep their earlier contents.
    /// </summary>
    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
        if (cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
		if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
        
  		iRet= srcBuf.readInt16( ref nRouteKeyCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        
        if (0 > nRouteKeyCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; 
        }
        
        if (3 < nRouteKeyCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        
          for (int i0 =0; i0<nRouteKeyCount; i0++)
		{
  		// RouteKeys elements are passed by ref, so values are stored straight into the
  		// preallocated array.
  		iRet= srcBuf.readInt32( ref RouteKeys[i0]);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        
		}
  		
        iRet= srcBuf.readInt16( ref nRankID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
  		
        iRet= srcBuf.readInt16( ref nGameID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
  		
        iRet= srcBuf.readInt8( ref chTransplatomLength);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        
        if (0 > chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; 
        }
        
        if (32 < chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        
          for (int i0 =0; i0<chTransplatomLength; i0++)
		{
  		iRet= srcBuf.readInt8( ref szTransplatomBuffer[i0]);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        
		}
  		
        iRet= srcBuf.readInt16( ref nQueryPlayerCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        
        if (0 > nQueryPlayerCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; 
        }
        
        if (1000 < nQueryPlayerCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        
          for (int i0 =0; i0<nQueryPlayerCount; i0++)
		{
		// Each player reads its 8 bytes from the shared read buffer, continuing at the current
		// read position.
		iRet = astPlayers[i0].unpack(ref srcBuf, cutVer);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
             return iRet; 
        }
        
		}
        
        return iRet;

	}

    public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        { return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads the fixed full-capacity layout: all 3 keys, all 32 bytes and all 1000 players,
    /// whatever the count fields say. So it always consumes 8053 bytes on success, and the counts
    /// are read but not range-checked.
    /// </summary>
    public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer)
    {
		// This is set before any read, so every field of this message, and of each nested player,
		// is read with endian handling off.
		srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
        if (cutVer == 0 || CURRVERSION < cutVer) cutVer = CURRVERSION;
		if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
        
        iRet= srcBuf.readInt16( ref nRouteKeyCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        
          for (int i0 =0; i0<3; ++i0 )
		{
        iRet= srcBuf.readInt32( ref RouteKeys[i0]);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        
		}
  		
        iRet= srcBuf.readInt16( ref nRankID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
  		
        iRet= srcBuf.readInt16( ref nGameID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
  		
        iRet= srcBuf.readInt8( ref chTransplatomLength);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        
          for (int i0 =0; i0<32; ++i0 )
		{
        iRet= srcBuf.readInt8( ref szTransplatomBuffer[i0]);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        
		}
  		
        iRet= srcBuf.readInt16( ref nQueryPlayerCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        
          for (int i0 =0; i0<1000; ++i0 )
		{
        // Each player's load also calls disableEndian on the same buffer, which leaves the setting
        // unchanged.
        iRet = astPlayers[i0].load(ref srcBuf, cutVer);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
             return iRet; 
        }
        
		}
                
        return iRet;
	}   
    
    public TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }
        
    /// <summary>
    /// Prints the scalars with printVariable. Each counted array is printed as a printArray header
    /// followed by its elements and a closing separator. The same range checks as pack run after
    /// each count is printed, so an invalid count ends the output early with an error.
    /// </summary>
    public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRouteKeyCount]", "{0:d}", nRouteKeyCount);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }

        if (0 > nRouteKeyCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; 
        }

        if (3 < nRouteKeyCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }

        
       // printArray receives the element count. The loop below then appends each key in decimal.
       iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[RouteKeys]", nRouteKeyCount);
           if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
       for (int i0 =0; i0<nRouteKeyCount; i0++)
		{
        
        iRet = destBuf.sprintf("{0:d}",RouteKeys[i0]);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
    
		}
 
        iRet = destBuf.sprintf("{0}", separator);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
        
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankID]", "{0:d}", nRankID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
		// This length and the buffer bytes below are printed in hex with two digits, for example
		// 0x1f.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", chTransplatomLength);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }

        if (0 > chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; 
        }

        if (32 < chTransplatomLength)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }

        
       iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", chTransplatomLength);
           if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
       for (int i0 =0; i0<chTransplatomLength; i0++)
		{
        
        iRet = destBuf.sprintf("0x{0:x2}",szTransplatomBuffer[i0]);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
    
		}
 
        iRet = destBuf.sprintf("{0}", separator);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
        
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nQueryPlayerCount]", "{0:d}", nQueryPlayerCount);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
        if (0 > nQueryPlayerCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; 
        }

        if (1000 < nQueryPlayerCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }

        for (int i0 =0; i0<nQueryPlayerCount; i0++)
		{
       // Skips null slots. The constructor fills every slot, so this only matters if a caller
       // replaces an element with null.
       if(astPlayers[i0] == null) continue;
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlayers]", i0, true);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR){ return iRet; }
        // A negative indent is passed through unchanged to the nested player. Otherwise nesting
        // adds one level, for example indent 2 prints each player's fields at 3.
        if (0 > indent)
        {
            iRet = astPlayers[i0].visualize(ref destBuf, indent, separator);
        }
        else 
        {
            iRet = astPlayers[i0].visualize(ref destBuf, indent+1, separator);
        }

        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        { return iRet;}
		}
        return iRet;
	}
	
	/// <summary>
	/// Wraps the array in a read buffer for the overload below. As in TPlayerInfoX, buffer is not
	/// checked for null.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
	{
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        { return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
        return iRet;
	}

	/// <summary>
	/// Always returns the not-set error without reading srcBuf or changing sizeInfo.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
	     	
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}

}
