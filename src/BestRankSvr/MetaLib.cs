/*
 * Reports fixed identity values for the BestRankSvr metadata: version 1, the name, a checksum
 * string and a TDR tool version string. Each value is a constant returned by a static method, and
 * the class keeps no state.
 */
using System.Xml.Serialization;
using tsf4g_tdr_csharp;

namespace BestRankSvr
{
        public class MetaLib
        {
                public static int getVersion()
                {
                        return 1;
                }

                public static string getName()
                {
                        return "BestRankSvr";
                }

                public static string getMd5Sum()
                {
                        return "2b62d70b9b54b2e7bbb4095c11a0cc00";
                }

                public static string getTdrVersion()
                {
                        return "2.6.2, build at 20121220";
                }
        }
}
