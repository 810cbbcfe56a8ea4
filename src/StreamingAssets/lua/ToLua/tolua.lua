-- tolua's Lua runtime: the LuaState stand-in registers the classes itself and needs none of it.
return {}
