/*
 * Behaviour bit flags; Simple sets no bits, and Complex is Masked plus Filtered, value 6.
 */
using System;

namespace GAFInternal.Objects
{
    [Flags]
    public enum ObjectBehaviourType
    {
        Simple   = 0x00,
        Mask     = 0x01,
        Masked   = 0x02,
        Filtered = 0x04,
        Colored  = 0x08,

        Complex  = Masked | Filtered
    }
}
