/*
 * Declares text storage keyed by domain name; Read fills a ref buffer and each call returns a
 * bool.
 */
namespace Apollo
{
    public interface IApolloDNSFileSys
    {
        bool Exist(string domainName);
        bool Remove(string domainName);
        bool Read(string domainName, ref string buffer);
        bool Write(string domainName, string buffer);
    }
}
