/*
 * Declares non-TLV unpack from a sized buffer, reporting usedSize by ref and taking a cutVer.
 */
namespace ApolloTdr.NonTlv
{
    public interface IUnpackable
    {
        TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer);
    }
}
