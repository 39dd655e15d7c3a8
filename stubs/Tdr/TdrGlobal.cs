// Stand-in for tsf4g_tdr_csharp (TdrGlobal): sizes shared by the generated structs.
namespace tsf4g_tdr_csharp
{
	public class TdrGlobal
	{
		// The length slot written (reserved, then back-patched) in front of a string or a sized member.
		public const int TDR_SIZEINFO_SIZE = 4;
	}
}
