/*
 * Parameterless StrangeIoC signal type that adds no members of its own.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class UpdateQQVipSignal : Signal
    {
    }
}
