print("LuaInit ran")
