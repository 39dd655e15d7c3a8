/*
 * Declares loaders for records implementing tsf4g_csharp_interface, and each returns a bool.
 * LoadTdrBin fills a list from a byte buffer, and the two GetRecordByIndex overloads read one
 * record, or a list of records by index, from a file path.
 */
using System.Collections.Generic;
using ApolloTdr.NonTlv;

namespace Apollo
{
    public interface IApolloResLoaderService:IApolloServiceBase
    {
        bool LoadTdrBin<T>(byte[] assetBuffer, ref List<T> records) where T : ApolloTdr.NonTlv.tsf4g_csharp_interface, new();

        bool GetRecordByIndex<T>(string filePath, int index, ref T record) where T : ApolloTdr.NonTlv.tsf4g_csharp_interface, new();

        bool GetRecordByIndex<T>(string filePath, List<int> indexs, ref List<T> records)
            where T : ApolloTdr.NonTlv.tsf4g_csharp_interface, new();
    }
}
