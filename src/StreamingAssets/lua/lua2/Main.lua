-- The second group of game scripts, preloaded after lua1.
return {}
