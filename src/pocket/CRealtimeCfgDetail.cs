/*
 * Serializes a tagged union whose content is chosen by a caller-supplied selector: only selector 1
 * maps to the single member, stTreasureBoxCfg, and any other value makes construct, pack, unpack,
 * load and visualize return TDR_NO_ERROR without touching a buffer. The byte-array overloads check
 * the array, wrap it in a TdrWriteBuf or TdrReadBuf and delegate to the buffer overloads. Those
 * overloads first clamp cutVer into the supported version range, then forward to the member's
 * matching method.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
    public class CRealtimeCfgDetail 
    {    
      	 /// <summary>
      	 /// Stays null until construct, unpack or load runs with selector 1, since those create it
      	 /// on demand; pack and visualize instead return TDR_ERR_ARG_IS_NULL when it is still null.
      	 /// </summary>
      	 public CTreasureBoxRealtimeCfg stTreasureBoxCfg;
	public CRealtimeCfgDetail()
	{
            stTreasureBoxCfg = null;
	}

	/// <summary>
	/// Both limits are 1, so the clamp in pack, unpack and load turns any requested cutVer into 1;
	/// for example 0 and 7 both become 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// An existing member object is kept and reset through its own construct rather than replaced,
	/// so outside references to it stay valid.
	/// </summary>
	public TdrError.ErrorType construct(long selector)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	if (selector == 1)
	{
	        if (null == stTreasureBoxCfg)
		{
        		stTreasureBoxCfg = new CTreasureBoxRealtimeCfg();
       		}

        	iRet = stTreasureBoxCfg.construct();

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
            		return iRet;
        	}
	}
		return iRet;
	}

	public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Rejects an empty array or a size larger than the array; buffer and usedSize are only
		// updated when packing succeeds.
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
	        	buffer = destBuf.getBeginPtr();
	        	usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}

 	public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
	{
        	if ((cutVer == 0) || (CURRVERSION < cutVer))
        	{
            		cutVer = CURRVERSION;
        	}

        	if (BASEVERSION > cutVer)
        	{
            		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        	}

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;



		if (selector == 1)
		{
        	if (null == stTreasureBoxCfg)
        	{
            		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        	}

        	iRet = stTreasureBoxCfg.pack(ref destBuf, cutVer);

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
            		return iRet;
        	}
		}

		return iRet;
	}


	public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
		// Unlike pack, usedSize is set even when unpacking fails, so it reports how far reading
		// got before the error.
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

 	public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
	{
        	if ((cutVer == 0) || (CURRVERSION < cutVer))
        	{
            		cutVer = CURRVERSION;
        	}

        	if (BASEVERSION > cutVer)
        	{
            		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        	}

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;



		if (selector == 1)
		{
        	if (null == stTreasureBoxCfg)
        	{
	        	stTreasureBoxCfg = new CTreasureBoxRealtimeCfg();
        	}

        	iRet = stTreasureBoxCfg.unpack(ref srcBuf, cutVer);

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
	            	return iRet;
        	}
		}

		return iRet;
	}

	public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer.GetLength(0) == 0|| size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
	{
		// Same steps as unpack, except that endian conversion is disabled on the source buffer
		// before anything is read.
		srcBuf.disableEndian();

        	if ((cutVer == 0) || (CURRVERSION < cutVer))
        	{
            		cutVer = CURRVERSION;
        	}

        	if (BASEVERSION > cutVer)
        	{
            		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        	}

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;



		if (selector == 1)
		{
        	if (null == stTreasureBoxCfg)
        	{
	        	stTreasureBoxCfg = new CTreasureBoxRealtimeCfg();
        	}

        	iRet = stTreasureBoxCfg.load(ref srcBuf, cutVer);

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
	            	return iRet;
        	}
		}

		return iRet;
	}

	TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();

		TdrError.ErrorType iRet = visualize(selector, ref destBuf, indent, separator);

		buffer = destBuf.getVisualBuf();
		return iRet;
	}

	public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if (selector == 1)
		{
	        	if (null == stTreasureBoxCfg)
	        	{
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
	        	}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTreasureBoxCfg]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

		    	// A negative indent is passed on unchanged, while a non-negative one nests the
		    	// member one level deeper; indent 2 prints its fields at 3, and indent -1 stays
		    	// -1.
		    	if (0 > indent)
		    	{
                		iRet = stTreasureBoxCfg.visualize(ref destBuf, indent, separator);
		    	}
		    	else
		    	{
		        	iRet = stTreasureBoxCfg.visualize(ref destBuf, indent+1, separator);
		    	}

			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}

			return iRet;
	}
    }
}
