/*
 * Declares unpackTLV from a sized buffer, reporting used by ref and returning a
 * TdrError.ErrorType.
 */
namespace ApolloTdr
{
    public interface IUnpackable
    {
        TdrError.ErrorType unpackTLV(ref byte[] buffer, int size, ref int used);
    }
}
