/*
 * Holds one round's results for up to three entries. It converts them to and from a TDR binary
 * buffer, and into a readable text dump. The six per-entry arrays are parallel. pack and unpack
 * handle only the first bPlayerCnt slots of each, in a fixed field order, and end with iTicket.
 * load instead reads all three slots of every array, with the reader's endian handling switched
 * off. Each CNewPocketPrize entry packs, unpacks, loads and prints itself. The byte-array
 * overloads wrap the array in a TdrWriteBuf or TdrReadBuf and pass it to the buffer overloads,
 * which clamp cutVer before reading or writing anything.
 */
namespace LorneDor
{
using tsf4g_tdr_csharp;
public class CPocketAllInRoundResult : tsf4g_csharp_interface
{
   
    /// <summary>
    /// Allocates every array with exactly three slots and fills astItemsList with new instances.
    /// Later code can then index any slot below 3 and call into each prize without creating it
    /// first. Nothing in this class resizes the arrays, so three is the capacity that every
    /// bPlayerCnt check compares against.
    /// </summary>
    public CPocketAllInRoundResult()
    	{
    		szWinList = new sbyte[(int)3 ];
    		
    		szWinCntList = new byte[(int)3 ];
    		
    		ExpList = new int[(int)3 ];
    		
    		CurrencyList = new int[(int)3 ];
    		
    		astItemsList = new CNewPocketPrize[(int)3 ];
    		for (int i = 0; i < 3;++i)
    	    {
    	        astItemsList[i] = new CNewPocketPrize();
    	    }
    		
    		szContWinList = new byte[(int)3 ];
    		
    	}
    /// <summary>
    /// The version window for cutVer. A cutVer of 0, or one above CURRVERSION, is replaced by
    /// CURRVERSION, and anything below BASEVERSION is rejected. With both set to 1, a requested 0
    /// or 7 each becomes 1.
    /// </summary>
    public static readonly uint BASEVERSION = (uint)1;
    public static readonly uint CURRVERSION = (uint)1;
    /// <summary>
    /// Number of used slots in each parallel array. pack, unpack and visualize reject a value above
    /// 3 with TDR_ERR_REFER_SURPASS_COUNT; load does not check it.
    /// </summary>
    public byte bPlayerCnt;
    /// <summary>
    /// The six arrays from here to szContWinList share one count, and their elements are written
    /// and read in blocks, one whole array after another.
    /// </summary>
    public sbyte[] szWinList;
    public byte[] szWinCntList;
    public int[] ExpList;
    public int[] CurrencyList;
    public CNewPocketPrize[] astItemsList;
    public byte[] szContWinList;
    /// <summary>
    /// Written and read after all the arrays, whatever bPlayerCnt is.
    /// </summary>
    public int iTicket;
    
    
    
    
    
    /// <summary>
    /// Leaves every field as it is and reports success; the array allocation happens in the
    /// constructor, not here.
    /// </summary>
    public TdrError.ErrorType construct()
    {
    
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        
        return ret;
    }
    
    /// <summary>
    /// Rejects a null or empty array, or a size larger than the array. On success it writes back
    /// the buffer and the number of bytes written. On any error, buffer and usedSize are left
    /// untouched, so the caller must not read usedSize after a failure.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer,int size, ref int usedSize,uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength(0)== 0) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
        TdrError.ErrorType ret = pack(ref destBuf, cutVer);
        if (ret == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        
        return ret;   
    }
    
    /// <summary>
    /// Writes, in order: the count byte, count int8 wins, count uint8 win counts, count int32 exp
    /// values, count int32 currency values, count prizes, count uint8 values, then the int32
    /// ticket. With bPlayerCnt = 2 that is 1+2+2+8+8+2+4 = 27 bytes, plus the bytes of the two
    /// packed prizes. unpack must read the same sequence.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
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

       
        
        
       
        
        // The count is written before it is checked. If bPlayerCnt is 4, its byte is already in
        // destBuf when the error below returns.
        ret = destBuf.writeUInt8((byte)(bPlayerCnt) );
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
        // Stops the loop from indexing past the three allocated slots. The same test is repeated
        // before each later array, and because bPlayerCnt does not change in between, only this
        // first one can fail.
        if(3 < bPlayerCnt)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        
        for(int i = 0; i < bPlayerCnt; i++)
        {
            ret = destBuf.writeInt8((sbyte)(szWinList[i]) );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        
       
        
        if(3 < bPlayerCnt)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        
        for(int i = 0; i < bPlayerCnt; i++)
        {
            ret = destBuf.writeUInt8((byte)(szWinCntList[i]) );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        
       
        
        if(3 < bPlayerCnt)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        
        for(int i = 0; i < bPlayerCnt; i++)
        {
            ret = destBuf.writeInt32((int)(ExpList[i]) );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        
       
        
        if(3 < bPlayerCnt)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        
        for(int i = 0; i < bPlayerCnt; i++)
        {
            ret = destBuf.writeInt32((int)(CurrencyList[i]) );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        
       
        
        if(3 < bPlayerCnt)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        
        for(int i = 0; i < bPlayerCnt; i++)
        {
            // Each prize encodes itself into the same buffer, after all the CurrencyList values,
            // using the cutVer already clamped above.
            ret = astItemsList[i].pack(ref destBuf,cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        
       
        
        if(3 < bPlayerCnt)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        
        for(int i = 0; i < bPlayerCnt; i++)
        {
            ret = destBuf.writeUInt8((byte)(szContWinList[i]) );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        
       
        
        // The ticket comes after the last array, so its offset depends on bPlayerCnt and on the
        // size of each packed prize.
        ret = destBuf.writeInt32((int)(iTicket) );
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
        
        return ret;
    }
    
    /// <summary>
    /// Unlike pack, this sets usedSize from the reader whether or not unpack succeeded.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
    {
    
        if ((buffer == null) || (buffer.GetLength(0)== 0) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        TdrError.ErrorType ret = unpack(ref srcBuf,cutVer);
        usedSize = srcBuf.getUsedSize();
        return ret;
    }
    
    /// <summary>
    /// Reads exactly the sequence pack writes. Slots at or beyond bPlayerCnt are not touched, so
    /// they keep whatever values they held before this call.
    /// </summary>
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

       
            // The count is stored into the field before it is checked, so after a
            // TDR_ERR_REFER_SURPASS_COUNT return, bPlayerCnt holds the rejected value.
            ret = srcBuf.readUInt8(ref bPlayerCnt );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            
            // Stops a received count above 3 from indexing past the three allocated slots.
            if(3 < bPlayerCnt)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                ret = srcBuf.readInt8(ref szWinList[i] );
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            if(3 < bPlayerCnt)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                ret = srcBuf.readUInt8(ref szWinCntList[i] );
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            if(3 < bPlayerCnt)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                ret = srcBuf.readInt32(ref ExpList[i] );
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            if(3 < bPlayerCnt)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                ret = srcBuf.readInt32(ref CurrencyList[i] );
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            if(3 < bPlayerCnt)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                // Decodes into the prize objects already held by this instance rather than new
                // ones, so any fields a prize does not read stay as they were.
                ret = astItemsList[i].unpack(ref srcBuf,cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            if(3 < bPlayerCnt)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                ret = srcBuf.readUInt8(ref szContWinList[i] );
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            // Read last, matching its position in pack.
            ret = srcBuf.readInt32(ref iTicket );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            
        return ret;
    }
    
    /// <summary>
    /// Same buffer checks and usedSize handling as the byte-array unpack, but it calls the
    /// fixed-layout load.
    /// </summary>
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength(0)== 0) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();      
        return ret;
    }
    
    /// <summary>
    /// disableEndian is called on the caller's reader before any field is read and is not undone
    /// here. Every later read on that reader, including the nested prize loads, runs with it.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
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

       
            // No range check follows. Because the loops below always run three times, a stored
            // count above 3 is kept without error.
            ret = srcBuf.readUInt8(ref bPlayerCnt );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            
            // Always reads three slots, so the record has a fixed size: 1+3+3+12+12+3+4 = 38
            // bytes, plus three loaded prizes. The count does not change how many bytes are
            // consumed.
            for(int i = 0; i < 3; i++)
            {
                ret = srcBuf.readInt8(ref szWinList[i] );
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            for(int i = 0; i < 3; i++)
            {
                ret = srcBuf.readUInt8(ref szWinCntList[i] );
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            for(int i = 0; i < 3; i++)
            {
                ret = srcBuf.readInt32(ref ExpList[i] );
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            for(int i = 0; i < 3; i++)
            {
                ret = srcBuf.readInt32(ref CurrencyList[i] );
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            // All three prizes are loaded, including those past bPlayerCnt.
            for(int i = 0; i < 3; i++)
            {
                ret = astItemsList[i].load(ref srcBuf,cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            for(int i = 0; i < 3; i++)
            {
                ret = srcBuf.readUInt8(ref szContWinList[i] );
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
           
            
            // The ticket follows the three szContWinList bytes at a fixed offset, assuming each
            // prize load uses a fixed number of bytes.
            ret = srcBuf.readInt32(ref iTicket );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            
        return ret;
    }
    
    /// <summary>
    /// Prints into a new TdrVisualBuf and copies its text into buffer even when ret is an error, so
    /// a failure leaves whatever was printed up to that point.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer,int indent,char separator)
    {
    	TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(ref destBuf,indent,separator);
        buffer =  destBuf.getVisualBuf();
        return ret;
    }
    
    /// <summary>
    /// For each array, printArray writes the name and bPlayerCnt, then the elements are appended,
    /// then one separator. Byte fields are printed in two-digit hex with a 0x prefix, and int
    /// fields in decimal.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent,char separator)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        
       
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[bPlayerCnt]","0x{0:x2}",(byte)bPlayerCnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            // Checked before szWinList is printed, so a count above 3 leaves only the bPlayerCnt
            // line in the output.
            if(3 < bPlayerCnt)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
            }
            
            
            ret = TdrBufUtil.printArray(ref destBuf,indent,separator,"[szWinList]",bPlayerCnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                ret = destBuf.sprintf("0x{0:x2}",(sbyte)szWinList[i]);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
            ret = destBuf.sprintf("{0}",separator);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
		
		if(3 < bPlayerCnt)
		{
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
		}
            
            ret = TdrBufUtil.printArray(ref destBuf,indent,separator,"[szWinCntList]",bPlayerCnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                ret = destBuf.sprintf("0x{0:x2}",(byte)szWinCntList[i]);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
            ret = destBuf.sprintf("{0}",separator);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
		
		if(3 < bPlayerCnt)
		{
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
		}
            
            ret = TdrBufUtil.printArray(ref destBuf,indent,separator,"[ExpList]",bPlayerCnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                ret = destBuf.sprintf("{0:d}",(int)ExpList[i]);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
            ret = destBuf.sprintf("{0}",separator);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
		
		if(3 < bPlayerCnt)
		{
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
		}
            
            ret = TdrBufUtil.printArray(ref destBuf,indent,separator,"[CurrencyList]",bPlayerCnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                ret = destBuf.sprintf("{0:d}",(int)CurrencyList[i]);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
            ret = destBuf.sprintf("{0}",separator);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
		
		if(3 < bPlayerCnt)
		{
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
		}
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                // A slot set to null by other code is skipped with no output, so the printed prize
                // list can be shorter than bPlayerCnt.
                if (astItemsList[i] != null) 
                {
                    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItemsList]", i, true);
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                
                    // A negative indent is passed through unchanged rather than incremented, so -1
                    // stays -1 instead of becoming 0 for the nested prize.
                    if (0 > indent)
                    {
                        ret = astItemsList[i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                        ret = astItemsList[i].visualize(ref destBuf, indent + 1, separator);
                    }
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                }
            }
            
		
		if(3 < bPlayerCnt)
		{
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
		}
            
            // Like the other arrays, only the first bPlayerCnt values are printed.
            ret = TdrBufUtil.printArray(ref destBuf,indent,separator,"[szContWinList]",bPlayerCnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
            for(int i = 0; i < bPlayerCnt; i++)
            {
                ret = destBuf.sprintf("0x{0:x2}",(byte)szContWinList[i]);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
            ret = destBuf.sprintf("{0}",separator);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
		
            // The ticket is printed last in decimal, after the separator that ends szContWinList.
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iTicket]","{0:d}",(int)iTicket);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            
        return ret;
    }
    
    /// <summary>
    /// Rejects an empty array or a size larger than the array, then wraps the first size bytes and
    /// delegates to the reader overload below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {    
        if ((buffer.GetLength(0)== 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
        
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
            
        return ret;
    }
    
    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or assigning sizeInfo, so
    /// sizeInfo keeps the value the caller passed in.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
