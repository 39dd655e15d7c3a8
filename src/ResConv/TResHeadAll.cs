/*
 * Combines a TResHead and a TResHeadExt into one record that is constructed, packed, unpacked,
 * loaded and printed as a unit through the TDR buffer types. Each byte-array entry point checks
 * its arguments, wraps the array in a TdrWriteBuf or TdrReadBuf and delegates to the buffer
 * overload. That overload clamps the requested cut version, then runs the head first and the
 * extension second, stopping at the first error code. Because both parts are written and read back
 * to back in that fixed order, swapping them would change the byte layout.
 */
using ApolloTdr.NonTlv;
using ErrorType = ApolloTdr.NonTlv.TdrError.ErrorType;

namespace ResConv
{
    //-------------------------------------------------------------------
    public class TResHeadAll : IPackable, IUnpackable, ApolloTdr.NonTlv.tsf4g_csharp_interface
    { 
		/// <summary>
		/// Created in the constructor together with stResHeadExt, and always processed before it in
		/// every operation.
		/// </summary>
		public TResHead stResHead;
		public TResHeadExt stResHeadExt;
        //---------------------------------------------------------------------
        public TResHeadAll()
        { 
			stResHead = new TResHead();
			stResHeadExt = new TResHeadExt();
        }

		/// <summary>
		/// Supported cut versions run from BASEVERSION to CURRVERSION; a requested 0 or anything
		/// above CURRVERSION is replaced by CURRVERSION, e.g. cutVer 9 becomes 7.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
 		public static readonly uint CURRVERSION = 7;
 
		/// <summary>
		/// Initializes the head, then the extension; if the head fails its code is returned and the
		/// extension is not constructed.
		/// </summary>
		public ErrorType construct()
        {
            ErrorType eRet = ErrorType.TDR_NO_ERROR;

			eRet = stResHead.construct();
			if(ErrorType.TDR_NO_ERROR != eRet)
			{
				return eRet;
			}

			eRet = stResHeadExt.construct();
			if(ErrorType.TDR_NO_ERROR != eRet)
			{
				return eRet;
			}

            return eRet;
        }

        /// <summary>
        /// Rejects a null or empty array or a size larger than the array, packs into at most size
        /// bytes, and only on success sets usedSize and reassigns buffer from the write buffer; on
        /// failure usedSize is left as it was.
        /// </summary>
        public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size); 
            ErrorType eRet = pack(ref destBuf, cutVer);
            if (ErrorType.TDR_NO_ERROR == eRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return eRet;
        }

        public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            ErrorType eRet = ErrorType.TDR_NO_ERROR;
			
            // Example: cutVer 0 or 12 becomes 7, while cutVer 3 passes through and is handed
            // unchanged to both parts.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION; /* default to latest version */
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

			// Head before extension; this order defines the byte layout and matches unpack and
			// load.
			eRet = stResHead.pack(ref destBuf, cutVer);
			if(ErrorType.TDR_NO_ERROR != eRet)
			{
				return eRet;
			}

			eRet = stResHeadExt.pack(ref destBuf, cutVer);
			if(ErrorType.TDR_NO_ERROR != eRet)
			{
				return eRet;
			}

            return eRet;
        }

        /// <summary>
        /// Unlike pack, usedSize is set even when unpacking fails, giving the read buffer's used
        /// size at the point where reading stopped.
        /// </summary>
        public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType eRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return eRet;
        }

        public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            ErrorType eRet = ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION; /* default to latest version */
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
			eRet = stResHead.unpack(ref srcBuf, cutVer);
			if(ErrorType.TDR_NO_ERROR != eRet)
			{
				return eRet;
			}

			eRet = stResHeadExt.unpack(ref srcBuf, cutVer);
			if(ErrorType.TDR_NO_ERROR != eRet)
			{
				return eRet;
			}

            return eRet;
        }

        public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType eRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return eRet;
        }

        /// <summary>
        /// Differs from unpack only by calling disableEndian on the read buffer before anything is
        /// read and by calling the parts' load methods instead of unpack.
        /// </summary>
        public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
			srcBuf.disableEndian();
			
			
            ErrorType eRet = ErrorType.TDR_NO_ERROR;
			
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION; /* default to latest version */
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

			eRet = stResHead.load(ref srcBuf, cutVer);
			if(ErrorType.TDR_NO_ERROR != eRet)
			{
				return eRet;
			}

			eRet = stResHeadExt.load(ref srcBuf, cutVer);
			if(ErrorType.TDR_NO_ERROR != eRet)
			{
				return eRet;
			}

            return eRet;

        }

        /// <summary>
        /// Renders into a fresh TdrVisualBuf and copies its text to buffer even when an error is
        /// returned, so partial output still reaches the caller.
        /// </summary>
        public ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            ErrorType eRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return eRet;
        }

        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType eRet = ErrorType.TDR_NO_ERROR;

            // Each part is preceded by a bracketed label printed at the caller's indent.
            eRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stResHead]", true);
            if (ErrorType.TDR_NO_ERROR != eRet)
            {
                return eRet;
            }

            // A negative indent is passed through unchanged; otherwise the part is printed one
            // level deeper, e.g. indent 2 gives 3.
            if (0 > indent)
            {
                eRet = stResHead.visualize(ref destBuf, indent, separator);
            }
            else
            {
                eRet = stResHead.visualize(ref destBuf, indent + 1, separator);
            }

            if (ErrorType.TDR_NO_ERROR != eRet)
            {
                return eRet;
            }

            eRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stResHeadExt]", true);
            if (ErrorType.TDR_NO_ERROR != eRet)
            {
                return eRet;
            }

            if (0 > indent)
            {
                eRet = stResHeadExt.visualize(ref destBuf, indent, separator);
            }
            else
            {
                eRet = stResHeadExt.visualize(ref destBuf, indent + 1, separator);
            }

            if (ErrorType.TDR_NO_ERROR != eRet)
            {
                return eRet;
            }


            return eRet;

        }

        /// <summary>
        /// Wraps the array in a read buffer and defers to the overload below after checking its
        /// length against size.
        /// </summary>
        public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType eRet = getSizeInfo(srcBuf, ref sizeInfo);
            return eRet;
        }

        public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged,
            // so callers cannot obtain size info for this record.
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        //---------------------------------------------------------------------
    }
}
