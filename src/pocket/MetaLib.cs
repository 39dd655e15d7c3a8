/*
 * Static getters return fixed values: a library name, a version number, a checksum string and the
 * TDR tool version.
 */
namespace Pocket
{
	public class MetaLib 
	{
		public static int getVersion()
		{
			return 1;
		}
		public static string getName()
		{
			return "Pocket";
		}
		public static string getMd5Sum()
		{
			return "e996ced754ad0de6c6dbf1e732beb50c";
		}
		public static string getTdrVersion()
		{
			return "2.6.2, build at 20121220";
		}
	}
}
