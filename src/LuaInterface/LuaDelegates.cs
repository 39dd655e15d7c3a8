/*
 * Callback signatures that convert or check the Lua stack value at an index.
 */
using System;

namespace LuaInterface
{
    public delegate object ObjectCast(IntPtr L, int idx, object target);

    public delegate bool ObjectCheck(IntPtr L, int idx);
}
