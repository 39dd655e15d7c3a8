/*
 * Strange signal of uin and flag; its one-argument Dispatch sends the flag as true.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class ShowUserProfileSignal : Signal<uint, bool>
    {
        public void Dispatch( uint uin )
        {
            this.Dispatch( uin, true );
        }
    }
}
