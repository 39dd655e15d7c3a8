/*
 * Serializes a player record followed by a 32-bit platform id through the TDR buffer types, both
 * as binary and as readable text. Each byte-array overload checks the buffer, wraps it, and calls
 * the overload that does the field work. So pack, unpack and load all handle stPlayerInfo first
 * and iPlatID second. A cut version of 0, or one above CURRVERSION, is treated as CURRVERSION and
 * passed down to the nested record.
 */
using tsf4g_tdr_csharp;
namespace Pocket
{
	public class CPlyaerInfoWithPlatID : tsf4g_csharp_interface
	{
		public CPocketPlayerInfo stPlayerInfo;
        public int iPlatID;
		public CPlyaerInfoWithPlatID()
		{
			// The nested record is created here, so a fresh object already has one to pack or to
			// fill.
			stPlayerInfo = new CPocketPlayerInfo();
		}
		public static readonly uint BASEVERSION = 1U;
		public static readonly uint CURRVERSION = 17U;
		
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			return _ret;
		}
		
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// A null or empty buffer, or a size larger than the array, fails before anything is
			// written.
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType _ret = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == _ret)
			{
				// Only on success are buffer and usedSize replaced with the write buffer's array
				// and length; on failure usedSize keeps its old value.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return _ret;
		}
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Example: a cutVer of 0 or 20 becomes 17, while a cutVer of 5 stays 5 and reaches
			// stPlayerInfo unchanged.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// This field order must match unpack and load, which read stPlayerInfo first and then
			// iPlatID.
			_ret = stPlayerInfo.pack(ref destBuf,cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }              
            
            _ret = destBuf.writeInt32(iPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }              
			
			return _ret;
		}
		
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType _ret = unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpacking fails, giving the number of bytes consumed
			// before the error.
			usedSize = srcBuf.getUsedSize();
			return _ret;
		}
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			_ret = stPlayerInfo.unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }              
            
            _ret = srcBuf.readInt32(ref iPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }              
			
			return _ret;
		}
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType _ret = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return _ret;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// load differs from unpack only by calling disableEndian on the read buffer before it
			// reads the same fields.
			srcBuf.disableEndian();
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			_ret = stPlayerInfo.load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }              
            
            _ret = srcBuf.readInt32(ref iPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }              
			
			return _ret;
		}
		
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType _ret = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return _ret;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerInfo]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }
			// A negative indent is passed to the nested record unchanged; otherwise the nested
			// fields are indented one level deeper than the header.
			if (0 > indent)
			{
				_ret = stPlayerInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				_ret = stPlayerInfo.visualize(ref destBuf, indent+1, separator);
			}
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }
            
			// iPlatID is printed in decimal at the caller's indent.
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlatID]", "{0:d}", iPlatID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }
			
			return _ret;
		}
		
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType _ret = getSizeInfo(srcBuf, ref sizeInfo);
			return _ret;
		}
		
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{

			// No size field is defined for this type, so this overload always returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}	
	}
}
