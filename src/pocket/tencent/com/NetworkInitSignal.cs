/*
 * A strange signal with no arguments; the context maps its dispatch to NetworkCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class NetworkInitSignal : Signal
    {

    }
}
