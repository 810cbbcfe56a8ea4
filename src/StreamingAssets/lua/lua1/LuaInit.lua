-- The Lua entry that LuaMgr.DoLuaInit requires as 'lua1/LuaInit'. The game's own scripts are not in
-- this tree: this is the main code in its plainest working form. It starts the Lua side once and
-- leaves a global Main that C# can call again through LuaMgr.CallFunction("Main").
LuaInit = { started = false }

function Main()
    LuaInit.started = true
    return LuaInit.started
end

Main()
