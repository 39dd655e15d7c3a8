/*
 * A strange signal type whose listeners receive one string; the context binds it as a singleton.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class NetworkFinishSignal : Signal<string>
    {

    }
}
