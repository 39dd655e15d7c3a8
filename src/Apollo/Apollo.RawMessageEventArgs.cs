/*
 * Callback type taking a RawMessageEventArgs.
 */
namespace Apollo
{
    public delegate void RawMessageHandler(RawMessageEventArgs args);
}
