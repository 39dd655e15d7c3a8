/*
 * Declares unpack, which reads from a buffer of a given size, returns an int and reports usedSize
 * by ref.
 */
namespace Apollo
{
    public interface IMessageResponse
    {
        int unpack(ref byte[] buffer, int size, ref int usedSize);
    }
}
