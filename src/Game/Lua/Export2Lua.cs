// Stand-in for the game's extra Lua exports (origin unknown, not part of tolua): nothing to add on KeraLua.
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
