/*
 * Holds fixed constants for resource files and static accessors that return literal values for the
 * metalib's version, name, checksum string and TDR tool version.
 */
using ApolloTdr.NonTlv;

namespace ResConv
{
	//macro section
	public class ResConvMacros
	{
	public const int TRES_FILE_MAGIC = 1397052237;
	public const int TRES_TRANSLATE_METALIB_HASH_LEN = 36;
	public const int TRES_ENCORDING_LEN = 32;
	}
	//MACRO SECTION END

	// TDR METALIB
	public class MetaLib
	{

        public static int getVersion()
        {
            // Same value as TResHeadAll.CURRVERSION, the newest cut version that record's pack,
            // unpack and load accept.
            return 7;
        }
        public static string getName()
        {
            return "ResConv";
        }
        public static string getMd5Sum() 
        {
            return "8b987e62a3fd646200ba80f8623ca307";
        }
        public static string getTdrVersion()
        {
            return "2.6.6, build at 20131008";
        }
	}
	// TDR METALIB END
}
