/// <summary>
/// Buffer sizes a protocol handler asks for its request (TemplateProtocol.bufferSize); most
/// handlers take 1 KB.
/// </summary>
public class Protocols
{
    public const int BUFFER_SIZE_128 = 128;
    public const int BUFFER_SIZE_1K = 1024;
}
