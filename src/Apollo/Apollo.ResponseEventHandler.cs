/*
 * Declares two parameterless callback types, one for received data and one for received UDP data.
 */
namespace Apollo
{
    public delegate void RecvedDataHandler();

    public delegate void RecvedUdpDataHandler();
}
