// Stand-in for tsf4g_tdr_csharp (TdrVisualBuf): collects the text that visualize() writes.
using System;
using System.Globalization;
using System.Text;

namespace tsf4g_tdr_csharp
{
	public class TdrVisualBuf
	{
		private StringBuilder visualBuf;

		public TdrVisualBuf()
		{
			visualBuf = new StringBuilder();
		}

		// format is a .NET composite format ("{0:d}", "0x{0:x2}", "{0:g}", "{0}"), as the structs pass it.
		public TdrError.ErrorType sprintf(string format, params object[] args)
		{
			if (null == format)
			{
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			}
			visualBuf.AppendFormat(CultureInfo.InvariantCulture, format, args);
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public string getVisualBuf()
		{
			return visualBuf.ToString();
		}
	}
}
