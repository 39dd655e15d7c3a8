/// <summary>
/// Bytes handed to an IResLoader, read from the front.
/// </summary>
public class ReadBuffer
{
    public byte[] buffer;

    public int position;

    public ReadBuffer(byte[] data)
    {
        buffer = data;
        position = 0;
    }
}
