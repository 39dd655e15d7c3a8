/*
 * Singleton that answers root-detection and UUID queries by forwarding each call to Tx.Instance
 * and returning its result unchanged.
 */
using UnityEngine;

namespace Apollo
{
    public class ApolloSystemService : IApolloServiceBase, IApolloSystemService
    {
        public static readonly ApolloSystemService Instance = new ApolloSystemService();

        private ApolloSystemService() { }


        public bool IsDeviceRooted()
        {
            return Tx.Instance.IsDeviceRooted();
        }

        public string GetUUID()
        {
            return Tx.Instance.GetUUID();
        }
    }
}
