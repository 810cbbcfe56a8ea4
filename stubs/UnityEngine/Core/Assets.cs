// Stand-in for the Unity engine's asset loading (Resources, TextAsset, AssetBundle): prefabs are JSON, bundles are asset lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] m_Bytes = new byte[0];

        public TextAsset() { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public string text => Encoding.UTF8.GetString(m_Bytes);
        public byte[] bytes => m_Bytes;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void Drop() { s_Cache.Clear(); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            string dir = Path.Combine(EngineSettings.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
            string baseName = Path.GetFileName(path);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string[] files = Directory.GetFiles(dir, baseName + ".*");
            bool wantPrefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string file = Pick(files, wantPrefab ? ".prefab" : null) ?? Pick(files, typeof(TextAsset).IsAssignableFrom(type) ? null : ".asset")
                ?? Pick(files, wantPrefab || !typeof(TextAsset).IsAssignableFrom(type) ? ".json" : null) ?? (files.Length > 0 ? files[0] : null);
            if (file == null)
            {
                return null;
            }
            string ext = Path.GetExtension(file).ToLowerInvariant();
            bool prefab = ext == ".prefab" || (ext == ".json" && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)));
            string key = file + "|" + (prefab ? "prefab" : type.FullName);
            if (!s_Cache.TryGetValue(key, out Object asset) || asset == null)
            {
                if (prefab)
                {
                    asset = Prefab.Load(File.ReadAllText(file), baseName);
                }
                else if (type.IsAssignableFrom(typeof(TextAsset)) && ext != ".asset")
                {
                    asset = new TextAsset(File.ReadAllBytes(file));
                }
                else
                {
                    asset = Prefab.LoadObject(File.ReadAllText(file), type);
                }
                if (asset == null)
                {
                    return null;
                }
                asset.name = asset is GameObject ? asset.name : baseName;
                s_Cache[key] = asset;
            }
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type))
            {
                return go.GetComponent(type);
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        static string Pick(string[] files, string ext)
        {
            if (ext == null)
            {
                return null;
            }
            foreach (string f in files)
            {
                if (Path.GetExtension(f).Equals(ext, StringComparison.OrdinalIgnoreCase))
                {
                    return f;
                }
            }
            return null;
        }
    }

    // Prefab JSON: {"name", "active", "layer", "tag", "components": [{"type": "X", member: value...}], "children": [...]}.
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

        public static GameObject Load(string json, string name)
        {
            EngineLoop.buildingAsset++;
            try
            {
                using JsonDocument doc = JsonDocument.Parse(json, s_Options);
                var late = new List<Action<GameObject>>();
                GameObject root = Build(doc.RootElement, null, late, name);
                foreach (Action<GameObject> a in late)
                {
                    a(root);
                }
                return root;
            }
            finally
            {
                EngineLoop.buildingAsset--;
            }
        }

        public static Object LoadObject(string json, Type type)
        {
            using JsonDocument doc = JsonDocument.Parse(json.Trim().Length == 0 ? "{}" : json, s_Options);
            JsonElement e = doc.RootElement;
            if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty("type", out JsonElement tn))
            {
                type = FindType(tn.GetString(), type) ?? type;
            }
            if (type.IsAbstract)
            {
                return null;
            }
            var obj = (Object)Activator.CreateInstance(type, true);
            Assign(obj, e, null);
            return obj;
        }

        static GameObject Build(JsonElement e, Transform parent, List<Action<GameObject>> late, string defaultName)
        {
            var go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : defaultName);
            if (parent != null)
            {
                go.transform.m_Parent = parent;
                parent.m_Children.Add(go.transform);
            }
            if (e.TryGetProperty("active", out JsonElement act))
            {
                go.m_ActiveSelf = act.GetBoolean();
            }
            if (e.TryGetProperty("layer", out JsonElement layer))
            {
                go.layer = layer.GetInt32();
            }
            if (e.TryGetProperty("tag", out JsonElement tag))
            {
                go.tag = tag.GetString();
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
                    if (comp != null && c.ValueKind == JsonValueKind.Object)
                    {
                        Assign(comp, c, late);
                    }
                }
            }
            if (e.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement c in children.EnumerateArray())
                {
                    Build(c, go.transform, late, "GameObject");
                }
            }
            return go;
        }

        static void Assign(object target, JsonElement e, List<Action<GameObject>> late)
        {
            if (e.ValueKind != JsonValueKind.Object)
            {
                return;
            }
            foreach (JsonProperty p in e.EnumerateObject())
            {
                if (p.Name == "type")
                {
                    continue;
                }
                SetMember(target, p.Name, p.Value, late);
            }
        }

        static void SetMember(object target, string name, JsonElement value, List<Action<GameObject>> late)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo prop = t.GetProperty(name, flags);
                if (prop != null && prop.SetMethod != null && prop.GetIndexParameters().Length == 0)
                {
                    SetValue(target, prop.PropertyType, value, late, v => prop.SetValue(target, v));
                    return;
                }
                FieldInfo field = t.GetField(name, flags);
                if (field != null)
                {
                    SetValue(target, field.FieldType, value, late, v => field.SetValue(target, v));
                    return;
                }
            }
            Debug.LogWarning("Prefab: no member " + name + " on " + target.GetType().Name);
        }

        static void SetValue(object target, Type type, JsonElement value, List<Action<GameObject>> late, Action<object> set)
        {
            if (late != null && value.ValueKind == JsonValueKind.String && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
            {
                string path = value.GetString();
                late.Add(root =>
                {
                    Transform t = path.Length == 0 || path == "." ? root.transform : root.transform.Find(path);
                    if (t == null)
                    {
                        Debug.LogWarning("Prefab " + root.name + ": no object at " + path);
                        return;
                    }
                    set(type == typeof(GameObject) ? t.gameObject : t.gameObject.GetComponent(type));
                });
                return;
            }
            set(Convert(value, type));
        }

        static object Convert(JsonElement e, Type type)
        {
            if (e.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            Type under = Nullable.GetUnderlyingType(type);
            if (under != null)
            {
                type = under;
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
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return System.Convert.ChangeType(e.GetDouble(), type);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (e.ValueKind != JsonValueKind.String)
                {
                    return null;
                }
                var o = (Object)Activator.CreateInstance(type, true);
                o.name = e.GetString();
                return o;
            }
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                var list = new List<JsonElement>(e.EnumerateArray());
                var arr = Array.CreateInstance(et, list.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    arr.SetValue(Convert(list[i], et), i);
                }
                return arr;
            }
            object obj = Activator.CreateInstance(type, true);
            if (obj is IList ilist && type.IsGenericType)
            {
                Type et = type.GetGenericArguments()[0];
                foreach (JsonElement x in e.EnumerateArray())
                {
                    ilist.Add(Convert(x, et));
                }
                return obj;
            }
            if (e.ValueKind == JsonValueKind.Array)
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
                int i = 0;
                foreach (JsonElement x in e.EnumerateArray())
                {
                    if (i < fields.Length)
                    {
                        fields[i].SetValue(obj, Convert(x, fields[i].FieldType));
                        i++;
                    }
                }
                return obj;
            }
            Assign(obj, e, null);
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

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    // Bundle file: one asset per line "name<TAB>TypeName"; "depends<TAB>bundle<TAB>dep..." lines feed the manifest; '#' starts a comment.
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
                if (line.Length == 0 || line.StartsWith("#"))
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
                if (t == null || !(type.IsAssignableFrom(t) || (t == typeof(GameObject) && typeof(Component).IsAssignableFrom(type))))
                {
                    continue;
                }
                if (!m_Objects.TryGetValue(an, out Object obj) || obj == null)
                {
                    obj = Create(an, t);
                    m_Objects[an] = obj;
                }
                return obj is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : obj;
            }
            return null;
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var req = new AssetBundleRequest();
            EngineLoop.RunNextFrame(() =>
            {
                req.asset = this ? LoadAsset(name, type) : null;
                req.SetDone();
            });
            return req;
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return LoadAssetAsync(name, typeof(T)); }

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
                EngineLoop.buildingAsset++;
                try
                {
                    return new GameObject(shortName);
                }
                finally
                {
                    EngineLoop.buildingAsset--;
                }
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
