/*
 * Declares packTLV into a sized buffer, reporting used by ref and taking a useVarInt flag.
 */
namespace ApolloTdr
{
    public interface IPackable
    {
        TdrError.ErrorType packTLV(ref byte[] buffer, int size, ref int used, bool useVarInt);
    }
}
