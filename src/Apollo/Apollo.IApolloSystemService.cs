/*
 * Declares a service with a rooted-device check and a device UUID getter.
 */
namespace Apollo
{
    public interface IApolloSystemService : IApolloServiceBase
    {
        bool IsDeviceRooted();
        /// <summary>
        ///     获取设备ID
        /// </summary>
        /// <returns>UUID</returns>
        string GetUUID();
    }
}
