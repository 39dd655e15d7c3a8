// Stand-in for the Apollo SDK's TDR runtime (namespace ApolloTdr): error codes and buffers named by the TLV interfaces; they share the tsf4g buffer code.
namespace ApolloTdr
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
}
