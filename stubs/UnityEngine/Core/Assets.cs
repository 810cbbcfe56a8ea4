// Stand-in for the Unity engine's asset loading (Resources, TextAsset, AssetBundle): prefabs are JSON, bundles are asset lists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// TextAsset carries no text or bytes in this stub, unlike Unity's TextAsset, which exposes
    /// both; one loaded here is only a named object.
    /// </summary>
    public class TextAsset : Object { }

    // Resources.Load reads dataPath/Resources/<path>.prefab for a GameObject and <path>.asset for any other type, both JSON.
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void Drop() { s_Cache.Clear(); }

        public static T Load<T>(string path) where T : Object
        {
            bool prefab = typeof(T) == typeof(GameObject);
            // Only a GameObject is looked up as a .prefab file, and every other type, textures and
            // text included, must be stored as a JSON .asset file, unlike Unity, which finds an
            // asset by its path whatever the file's extension.
            string file = Path.Combine(EngineSettings.dataPath, "Resources", path + (prefab ? ".prefab" : ".asset"));
            if (!s_Cache.TryGetValue(file, out Object asset) || asset == null)
            {
                if (!File.Exists(file))
                {
                    return null;
                }
                string name = Path.GetFileName(path);
                asset = prefab ? Prefab.Load(File.ReadAllText(file), name) : Prefab.LoadObject(File.ReadAllText(file), typeof(T));
                if (!prefab)
                {
                    asset.name = name;
                }
                s_Cache[file] = asset;
            }
            return asset as T;
        }
    }

    // Prefab JSON: {"name", "active", "components": ["X" or {"type": "X", member: value...}], "children": [...]}.
    internal static class Prefab
    {
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        static readonly JsonDocumentOptions s_Options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

        public static Type FindType(string name, Type baseType)
        {
            string key = baseType.FullName + ":" + name;
            if (s_Types.TryGetValue(key, out Type found))
            {
                return found;
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = Array.FindAll(e.Types, t => t != null);
                }
                foreach (Type t in types)
                {
                    if ((t.FullName == name || t.Name == name) && baseType.IsAssignableFrom(t) && !t.IsAbstract)
                    {
                        found = t;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            s_Types[key] = found;
            return found;
        }

        // Objects made inside are assets: not in the scene, never awoken.
        public static GameObject AsAsset(Func<GameObject> make)
        {
            EngineLoop.buildingAsset++;
            try
            {
                return make();
            }
            finally
            {
                EngineLoop.buildingAsset--;
            }
        }

        public static GameObject Load(string json, string name)
        {
            return AsAsset(() =>
            {
                using JsonDocument doc = JsonDocument.Parse(json, s_Options);
                return Build(doc.RootElement, null, name);
            });
        }

        public static Object LoadObject(string json, Type type)
        {
            using JsonDocument doc = JsonDocument.Parse(json, s_Options);
            var obj = (Object)Activator.CreateInstance(type, true);
            Assign(obj, doc.RootElement);
            return obj;
        }

        static GameObject Build(JsonElement e, Transform parent, string defaultName)
        {
            var go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : defaultName);
            go.transform.SetParent(parent, false);
            if (e.TryGetProperty("active", out JsonElement act))
            {
                go.m_ActiveSelf = act.GetBoolean();
            }
            if (e.TryGetProperty("components", out JsonElement comps))
            {
                foreach (JsonElement c in comps.EnumerateArray())
                {
                    string typeName = c.ValueKind == JsonValueKind.String ? c.GetString() : c.GetProperty("type").GetString();
                    Type t = FindType(typeName, typeof(Component));
                    if (t == null)
                    {
                        Debug.LogWarning("Prefab " + go.name + ": unknown component type " + typeName);
                        continue;
                    }
                    Component comp = t == typeof(Transform) ? go.transform : go.GetComponent(t) is Component had && (t == typeof(RectTransform) || had.GetType() == t) ? had : go.AddComponent(t);
                    if (comp != null)
                    {
                        Assign(comp, c);
                    }
                }
            }
            if (e.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement c in children.EnumerateArray())
                {
                    Build(c, go.transform, "GameObject");
                }
            }
            return go;
        }

        // Sets the members named in a JSON object (all but "type"): strings, numbers, bools, enums (by name or number) and nested objects.
        static void Assign(object target, JsonElement e)
        {
            if (e.ValueKind != JsonValueKind.Object)
            {
                return;
            }
            foreach (JsonProperty p in e.EnumerateObject())
            {
                if (p.Name != "type")
                {
                    SetMember(target, p.Name, p.Value);
                }
            }
        }

        static void SetMember(object target, string name, JsonElement value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo prop = t.GetProperty(name, flags);
                if (prop != null && prop.SetMethod != null && prop.GetIndexParameters().Length == 0)
                {
                    prop.SetValue(target, Convert(value, prop.PropertyType));
                    return;
                }
                FieldInfo field = t.GetField(name, flags);
                if (field != null)
                {
                    field.SetValue(target, Convert(value, field.FieldType));
                    return;
                }
            }
            Debug.LogWarning("Prefab: no member " + name + " on " + target.GetType().Name);
        }

        static object Convert(JsonElement e, Type type)
        {
            if (e.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            if (type == typeof(string))
            {
                return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            }
            if (type == typeof(bool))
            {
                return e.GetBoolean();
            }
            if (type.IsEnum)
            {
                return e.ValueKind == JsonValueKind.String ? Enum.Parse(type, e.GetString(), true) : Enum.ToObject(type, e.GetInt64());
            }
            if (type.IsPrimitive)
            {
                return System.Convert.ChangeType(e.GetDouble(), type);
            }
            object obj = Activator.CreateInstance(type, true);
            Assign(obj, e);
            return obj;
        }
    }

    public class AssetBundleManifest : Object
    {
        internal Dictionary<string, string[]> m_Depends = new Dictionary<string, string[]>();

        public string[] GetAllDependencies(string assetBundleName)
        {
            var result = new List<string>();
            var stack = new Stack<string>();
            stack.Push(assetBundleName);
            while (stack.Count > 0)
            {
                if (!m_Depends.TryGetValue(stack.Pop(), out string[] deps))
                {
                    continue;
                }
                foreach (string d in deps)
                {
                    if (d != assetBundleName && !result.Contains(d))
                    {
                        result.Add(d);
                        stack.Push(d);
                    }
                }
            }
            return result.ToArray();
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    // Bundle file: one asset per line "name<TAB>TypeName"; "depends<TAB>bundle<TAB>dep..." lines feed the manifest.
    public class AssetBundle : Object
    {
        static readonly Dictionary<string, AssetBundle> s_Loaded = new Dictionary<string, AssetBundle>();
        readonly List<(string name, string type)> m_Assets = new List<(string, string)>();
        readonly Dictionary<string, Object> m_Objects = new Dictionary<string, Object>();
        readonly Dictionary<string, string[]> m_Depends = new Dictionary<string, string[]>();
        string m_Path;

        internal static void Drop() { s_Loaded.Clear(); }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            string full = Path.GetFullPath(path);
            if (s_Loaded.ContainsKey(full))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            var ab = new AssetBundle { m_Path = full, name = Path.GetFileName(path) };
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                string[] parts = line.Split('\t');
                if (parts[0] == "depends" && parts.Length > 1)
                {
                    ab.m_Depends[parts[1]] = parts[2..];
                }
                else
                {
                    ab.m_Assets.Add((parts[0], parts.Length > 1 ? parts[1] : "GameObject"));
                }
            }
            s_Loaded[full] = ab;
            return ab;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var req = new AssetBundleCreateRequest();
            EngineLoop.RunNextFrame(() =>
            {
                req.assetBundle = LoadFromFile(path);
                req.SetDone();
            });
            return req;
        }

        public string[] GetAllAssetNames()
        {
            // Names come back exactly as the bundle file writes them, not as the lowercase asset
            // paths that Unity returns.
            return m_Assets.ConvertAll(a => a.name).ToArray();
        }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            foreach ((string an, string tn) in m_Assets)
            {
                if (!Matches(an, name))
                {
                    continue;
                }
                Type t = Prefab.FindType(tn, typeof(Object));
                if (t == null || !type.IsAssignableFrom(t))
                {
                    continue;
                }
                if (!m_Objects.TryGetValue(an, out Object obj) || obj == null)
                {
                    obj = Create(an, t);
                    m_Objects[an] = obj;
                }
                return obj;
            }
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object o in m_Objects.Values)
                {
                    if (o)
                    {
                        EngineLoop.DestroyNow(o);
                    }
                }
            }
            m_Objects.Clear();
            s_Loaded.Remove(m_Path);
            m_Destroyed = true;
        }

        static bool Matches(string assetName, string name)
        {
            return assetName.Equals(name, StringComparison.OrdinalIgnoreCase)
                || Path.GetFileName(assetName).Equals(name, StringComparison.OrdinalIgnoreCase)
                || Path.GetFileNameWithoutExtension(assetName).Equals(name, StringComparison.OrdinalIgnoreCase);
        }

        Object Create(string assetName, Type t)
        {
            string shortName = Path.GetFileNameWithoutExtension(assetName);
            if (t == typeof(GameObject))
            {
                // A GameObject from a bundle is always a new empty object named after the asset,
                // and any other type gets only its constructor defaults, unlike Unity, which loads
                // the hierarchy or data stored in the bundle.
                return Prefab.AsAsset(() => new GameObject(shortName));
            }
            var obj = (Object)Activator.CreateInstance(t, true);
            obj.name = shortName;
            if (obj is AssetBundleManifest m)
            {
                m.m_Depends = m_Depends;
            }
            return obj;
        }
    }
}
