// Stand-in for the Apollo SDK's non-TLV TDR runtime (namespace ApolloTdr.NonTlv), used by the resource loader and ResConv; it shares the tsf4g buffer code.
namespace ApolloTdr.NonTlv
{
	public class TdrError : tsf4g_tdr_csharp.TdrError
	{
	}

	public class TdrReadBuf : tsf4g_tdr_csharp.TdrReadBuf
	{
		public TdrReadBuf()
		{
		}

		public TdrReadBuf(ref byte[] buffer, int size) : base(ref buffer, size)
		{
		}

		// Points the reader at buffer from its start, reading network order again.
		public void set(ref byte[] buffer, int size)
		{
			beginPtr = buffer;
			position = 0;
			length = size;
			isNetEndian = true;
		}

		public void setPosition(int pos)
		{
			position = pos;
		}
	}

	public class TdrWriteBuf : tsf4g_tdr_csharp.TdrWriteBuf
	{
		public TdrWriteBuf(ref byte[] buffer, int size) : base(ref buffer, size)
		{
		}
	}

	public class TdrVisualBuf : tsf4g_tdr_csharp.TdrVisualBuf
	{
	}

	// The tsf4g visualize helpers for this namespace's TdrVisualBuf.
	public class TdrBufUtil
	{
		public static TdrError.ErrorType printVariable(ref TdrVisualBuf destBuf, int indent, char separator, string variable, string format, params object[] args)
		{
			tsf4g_tdr_csharp.TdrVisualBuf buf = destBuf;
			return tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref buf, indent, separator, variable, format, args);
		}

		public static TdrError.ErrorType printVariable(ref TdrVisualBuf destBuf, int indent, char separator, string variable, bool withSep)
		{
			tsf4g_tdr_csharp.TdrVisualBuf buf = destBuf;
			return tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref buf, indent, separator, variable, withSep);
		}

		public static TdrError.ErrorType printVariable(ref TdrVisualBuf destBuf, int indent, char separator, string variable, int arrIdx, bool withSep)
		{
			tsf4g_tdr_csharp.TdrVisualBuf buf = destBuf;
			return tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref buf, indent, separator, variable, arrIdx, withSep);
		}

		public static TdrError.ErrorType printArray(ref TdrVisualBuf destBuf, int indent, char separator, string variable, long arrNum)
		{
			tsf4g_tdr_csharp.TdrVisualBuf buf = destBuf;
			return tsf4g_tdr_csharp.TdrBufUtil.printArray(ref buf, indent, separator, variable, arrNum);
		}

		public static TdrError.ErrorType printString(ref TdrVisualBuf destBuf, int indent, char separator, string variable, byte[] bStr)
		{
			tsf4g_tdr_csharp.TdrVisualBuf buf = destBuf;
			return tsf4g_tdr_csharp.TdrBufUtil.printString(ref buf, indent, separator, variable, bStr);
		}
	}

	public interface tsf4g_csharp_interface
	{
		TdrError.ErrorType construct();

		TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer);

		TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer);

		TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer);

		TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer);

		TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer);

		TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer);

		TdrError.ErrorType visualize(ref string buffer, int indent, char separator);

		TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator);

		TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo);

		TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo);
	}
}
