/*
 * Declares a cache of text entries keyed by a domain name and four further strings. Each call
 * reports success as a bool, and Read hands the entry back through a ref buffer.
 */
namespace Apollo
{
    public interface IApolloDNSCache
    {
        bool Exist(string domainName, string mOId, string mSId, string mVersion, string mUserData);
        bool Remove(string domainName, string mOId, string mSId, string mVersion, string mUserData);
        bool Read(string domainName, string mOId, string mSId, string mVersion, string mUserData, ref string buffer);
        bool Write(string domainName, string mOId, string mSId, string mVersion, string mUserData, string buffer);
    }
}
