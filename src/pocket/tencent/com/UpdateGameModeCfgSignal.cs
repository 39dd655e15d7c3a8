/*
 * Strange signal with no payload; dispatch just calls every added listener.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class UpdateGameModeCfgSignal : Signal
    {
    }
}
