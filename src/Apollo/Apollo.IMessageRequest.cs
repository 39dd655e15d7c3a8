/*
 * Declares pack, which writes into a buffer of a given size, returns an int and reports usedSize
 * by ref.
 */
namespace Apollo
{
    public interface IMessageRequest
    {
        int pack(ref byte[] buffer, int size, ref int usedSize);
    }
}
