// Stand-in for tsf4g_tdr_csharp (TdrBufUtil): writes visualize() lines "name=value" into a TdrVisualBuf.
using System.Text;

namespace tsf4g_tdr_csharp
{
	public class TdrBufUtil
	{
		// A negative indent means one-line output: no leading spaces, the separator alone parts the fields.
		private static TdrError.ErrorType printIndent(ref TdrVisualBuf destBuf, int indent)
		{
			if (0 < indent)
			{
				return destBuf.sprintf("{0}", new string(' ', indent));
			}
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		// indent spaces, name=, the formatted value, the separator.
		public static TdrError.ErrorType printVariable(ref TdrVisualBuf destBuf, int indent, char separator, string variable, string format, params object[] args)
		{
			TdrError.ErrorType ret = printIndent(ref destBuf, indent);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				ret = destBuf.sprintf("{0}=", variable);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				ret = destBuf.sprintf(format, args);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				ret = destBuf.sprintf("{0}", separator);
			}
			return ret;
		}

		// The heading of a nested struct: indent spaces and name, then the separator when withSep is set.
		public static TdrError.ErrorType printVariable(ref TdrVisualBuf destBuf, int indent, char separator, string variable, bool withSep)
		{
			TdrError.ErrorType ret = printIndent(ref destBuf, indent);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				ret = destBuf.sprintf("{0}", variable);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR == ret && withSep)
			{
				ret = destBuf.sprintf("{0}", separator);
			}
			return ret;
		}

		// The heading of one element of an array of structs: name[index].
		public static TdrError.ErrorType printVariable(ref TdrVisualBuf destBuf, int indent, char separator, string variable, int arrIdx, bool withSep)
		{
			TdrError.ErrorType ret = printIndent(ref destBuf, indent);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				ret = destBuf.sprintf("{0}[{1:d}]", variable, arrIdx);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR == ret && withSep)
			{
				ret = destBuf.sprintf("{0}", separator);
			}
			return ret;
		}

		// The start of an array of simple values: name[count]= ; the caller then writes the values and the separator.
		public static TdrError.ErrorType printArray(ref TdrVisualBuf destBuf, int indent, char separator, string variable, long arrNum)
		{
			TdrError.ErrorType ret = printIndent(ref destBuf, indent);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				ret = destBuf.sprintf("{0}[{1:d}]=", variable, arrNum);
			}
			return ret;
		}

		// A NUL-terminated byte string, shown as UTF-8 text.
		public static TdrError.ErrorType printString(ref TdrVisualBuf destBuf, int indent, char separator, string variable, byte[] bStr)
		{
			int len = TdrTypeUtil.cstrlen(bStr);
			string text = (0 < len) ? Encoding.UTF8.GetString(bStr, 0, len) : "";
			return printVariable(ref destBuf, indent, separator, variable, "{0}", text);
		}
	}
}
