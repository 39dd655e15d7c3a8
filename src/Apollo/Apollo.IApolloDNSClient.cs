/*
 * Declares a DNS client. It is configured through setters for a file system, APN, caching and
 * logging plus Init, and queried through Query, which takes a ProcessQueryResult callback. All
 * members except Poll and GetErrorString return a DNSErrCode.
 */
namespace Apollo
{
    public interface IApolloDNSClient
    {
        DNSErrCode SetFileSys(IApolloDNSFileSys fileSys);
        DNSErrCode SetCurrentAPN(string APN);
        DNSErrCode SetEnableCache(bool enable = true);
        DNSErrCode SetEnableLog(bool enable = false);
        DNSErrCode Init(bool callbackMode = false, int cacheTime = 120);
        DNSErrCode Query(string domainName, ProcessQueryResult process, string OId = null, string SId = null, string version = null, string userData = null);
        DNSErrCode UpdateDnsServer(string Ip, string Port);
        void Poll(int timeout = 10);
        DNSErrCode GetErrorCode();
        string GetErrorString();
    }
}
