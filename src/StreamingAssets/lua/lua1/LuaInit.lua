-- The Lua entry that LuaMgr.DoLuaInit requires as 'lua1/LuaInit'. The game's own scripts are not in
-- this tree: this is the main code in its plainest working form. It starts the Lua side once.
LuaInit = { started = true }
print("LuaInit started")
