/*
 * Declares callback signatures used with a native Lua state pointer: a chunk reader that updates
 * ReaderInfo and a size by reference, and two int-returning function callbacks.
 */
using System;

namespace LuaDLL
{
    /// <summary>
    /// Lua文件读取器
    /// </summary>
    public delegate string LuaChunkReader(IntPtr luaState, ref ReaderInfo data, ref uint size);

    public delegate int LuaFunctionCallback(IntPtr luaState);

    public delegate int lua_CSFunction(IntPtr luaState);

    /// <summary>
    /// Lua文件读取信息
    /// </summary>
    public struct ReaderInfo
    {
        public string chunkData;
        public bool finished;
    }
}
