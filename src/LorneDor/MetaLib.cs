using System.Xml.Serialization;
using tsf4g_tdr_csharp;

namespace LorneDor
{
        /// <summary>
        /// Identity of the LorneDor metadata; the checksum identifies the metadata these classes
        /// were generated from.
        /// </summary>
        public class MetaLib
        {
                public static int getVersion()
                {
                        return 1;
                }

                public static string getName()
                {
                        return "LorneDor";
                }

                public static string getMd5Sum()
                {
                        return "9c4742ade53f7a6db60f9c89b950226a";
                }

                public static string getTdrVersion()
                {
                        return "2.6.2, build at 20121220";
                }
        }
}
