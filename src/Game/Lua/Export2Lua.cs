// The game's Lua exports beyond tolua's: nothing to add on KeraLua.
using System;

namespace Game.Lua
{
    public static class Export2Lua
    {
        public static void Export(IntPtr L)
        {
        }
    }
}
