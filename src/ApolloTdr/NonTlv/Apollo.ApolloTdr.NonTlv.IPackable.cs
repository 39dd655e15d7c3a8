/*
 * Declares non-TLV pack into a sized buffer, reporting usedSize by ref and taking a cutVer.
 */
namespace ApolloTdr.NonTlv
{
    public interface IPackable
    {
        TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer);
    }
}
