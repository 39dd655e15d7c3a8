// Stand-in for tsf4g_tdr_csharp (TdrTypeUtil): helpers for the NUL-terminated byte strings of the structs.
namespace tsf4g_tdr_csharp
{
	public class TdrTypeUtil
	{
		// Bytes before the first NUL, or the whole array when it holds none.
		public static int cstrlen(byte[] str)
		{
			if (null == str)
			{
				return 0;
			}
			int len = 0;
			while (len < str.Length && 0 != str[len])
			{
				len++;
			}
			return len;
		}
	}
}
