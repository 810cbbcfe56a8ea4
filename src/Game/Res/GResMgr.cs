/*
 * Resolves game resources to asset bundles and loads them. Init points the loader at streaming
 * assets, the persistent data path and the web update path. SetAbContains fills the table from
 * asset path to bundle and asset name, and SetUIDepends fills the atlas table that GetDepends uses
 * for ids starting with "ui". GetAbAssetNode, LoadSync and LoadAsync all read the first table, so
 * a lookup made before SetAbContains runs finds nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityBase.Res;
using System;
using System.IO;

namespace Game.Res
{
    public class GResMgr : ResMgr
    {
        /// <summary>
        /// Maps a prefab id to its atlas names. Only SetUIDepends fills it, replacing the entry for
        /// each prefab it reads.
        /// </summary>
        Dictionary<string, string[]> uiDepends = new Dictionary<string, string[]>();
        /// <summary>
        /// Maps an asset path to its bundle and asset name. A later listing of the same path
        /// overwrites the earlier one.
        /// </summary>
        Dictionary<string, AbAssetNode> resID2AbDic = new Dictionary<string, AbAssetNode>(1000);
        /// <summary>
        /// Maps a lower-case extension to the Unity type that LoadSync asks the bundle for. "png"
        /// yields a Sprite, "jpg" a plain Texture, and "fbx" an AnimationClip.
        /// </summary>
        private static Dictionary<string, Type> ext2UnityType = new Dictionary<string, Type>
        {
            { "txt", typeof(TextAsset)}, { "json", typeof(TextAsset)}, { "xml", typeof(TextAsset) },
            { "ttf", typeof(Font) }, { "fontsettings", typeof(Font) },
            { "asset", typeof(ScriptableObject) },
            { "prefab", typeof(GameObject) },
            { "mat", typeof(Material) },
            { "shader", typeof(Shader) },
            { "wav", typeof(AudioClip) }, { "mp3", typeof(AudioClip) },
            { "png", typeof(Sprite) }, { "jpg", typeof(Texture) },
            { "anim", typeof(AnimationClip) },
            { "fbx", typeof(AnimationClip) }
        };
        public override void Init()
        {
            base.Init();
            loadCtrl.defaultLoadSync = false;
            loadCtrl.localPathBase = Application.streamingAssetsPath;
            //需要下载的网络路径 游戏启动后 在启动器已经设置
            loadCtrl.webPathBase = GameConst.WebUrl + "update_all/";
            //加载地址前缀
            loadCtrl.dataPathLoadPre = "file://";
			//加载地址
			loadCtrl.dataPathBase = Application.persistentDataPath;
        }

        public override string[] GetDepends(ResData resData)
        {
            // Ids that don't start with "ui" use the base lookup. A "ui" id missing from uiDepends
            // returns null rather than an empty array.
            if (!resData.id.StartsWith("ui"))
            {
                return base.GetDepends(resData);
            }

            string[] depends;
            if (uiDepends.TryGetValue(resData.id, out depends))
            {
                return depends;
            }

            return null;
        }

        public void SetAbManifest(ResData resData)
        {
            // Because of the as cast, a ResData that isn't an AbData reaches the loader as null.
            loadCtrl.SetAbManifest(resData as AbData);
        }

        public void SetUIDepends(ResData resData)
        {
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();

            // Each line reads atlas|prefab; lines with fewer than two fields are skipped. The table
            // is keyed by prefab, as GetDepends looks it up, and a prefab collects all its atlases
            // in order.
            string[] lines = (resData.obj as string).Split(new string[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lines.Length; i++)
            {
                string[] items = lines[i].Split('|');
                if (items.Length < 2)
                {
                    continue;
                }
                string atlasName = items[0];
                string uiPrefab = items[1];
                List<string> uiList;
                if (!dic.TryGetValue(uiPrefab, out uiList))
                {
                    uiList = new List<string>();
                    dic[uiPrefab] = uiList;
                }
                uiList.Add(atlasName);
            }
            foreach (var subDic in dic)
            {
                uiDepends[subDic.Key] = subDic.Value.ToArray();
            }
        }

        /// <summary>
        /// Reads a listing where a line without a leading tab names a bundle, and each tab-indented
        /// line after it is an asset path in that bundle. For "ui.ab" followed by "\tui/icon.png",
        /// the key "ui/icon.png" maps to bundle "ui.ab" and asset "icon". Asset lines that come
        /// before any bundle line get an empty bundle URL.
        /// </summary>
        public void SetAbContains(ResData resData)
        {
            string[] lines = (resData.obj as string).Split(new string[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            string bundleUrl = "";
            for (int i = 0; i < lines.Length; i++)
            {
                string url = lines[i];
                if (url[0] != '\t')
                {
                    bundleUrl = url;
                }
                else
                {
                    url = url.Substring(1);
                    AbAssetNode node = new AbAssetNode { bundleUrl = bundleUrl, assetName = Path.GetFileNameWithoutExtension(url) };
                    resID2AbDic[url] = node;
                }
            }
        }

        /// <summary>
        /// Returns null, and logs an error, when SetAbContains did not list the path.
        /// </summary>
        public AbAssetNode GetAbAssetNode(string url)
        {
            AbAssetNode node = null;
            if (!resID2AbDic.TryGetValue(url, out node))
            {
                GI.LogError("找不到资源所在的ab包, url:" + url);
            }
            return node;
        }

        /// <summary>
        /// Returns the URL of the bundle holding the asset, or null when the path is unknown;
        /// GetAbAssetNode logs the miss.
        /// </summary>
        public string GetAbUrl(string url)
        {
            AbAssetNode node = GetAbAssetNode(url);
            if (node != null)
            {
                return node.bundleUrl;
            }

            return null;
        }

        public string GetResDataToString(ResData resData)
        {
            return resData.obj as string;
        }

        public byte[] GetLuaBytes(string fileUrl)
        {
            return GetFileBytes(fileUrl);
        }

        public UnityEngine.Object LoadSync(string url, string assetName = null)
        {
            // The text after the last dot, lower-cased, picks the type: "Sfx/Hit.WAV" gives "wav"
            // and so AudioClip. A url with no dot uses the whole url as its extension and is not
            // found in the table.
            string extName = url.Substring(url.LastIndexOf('.') + 1).ToLower();
            Type type = null;
            if (ext2UnityType.TryGetValue(extName, out type))
            {
                AbAssetNode node = null;
                if (resID2AbDic.TryGetValue(url, out node))
                {
                    // An unknown extension or an unlisted path returns null. A non-empty assetName
                    // overrides the name taken from the listing.
                    return PreLoad<AbData>(node.bundleUrl).GetSubObj(type, string.IsNullOrEmpty(assetName) ? node.assetName : assetName);
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the untyped overload, this one has no extension check; T alone picks the type of
        /// the sub-object.
        /// </summary>
        public T LoadSync<T>(string url) where T : UnityEngine.Object
        {
            AbAssetNode node = null;
            if (resID2AbDic.TryGetValue(url, out node))
            {
                return PreLoad<AbData>(node.bundleUrl).GetSubObj<T>(node.assetName);
            }

            return null;
        }

        public void LoadAsync<T>(string url, Action<T> callback) where T : UnityEngine.Object
        {
            AbAssetNode node = null;
            if (resID2AbDic.TryGetValue(url, out node))
            {
                // The sub-object is taken from the bundle inside the callback, after loading ends.
                // A resource reference is added to the returned bundle data for this request.
                var abData = Load<AbData>(node.bundleUrl, (resData) =>
                {
                    T result = (resData as AbData).GetSubObj<T>(node.assetName);
                    callback(result);
                });
                abData.AddResRefer();
            }
            else
            {
                // An unlisted path calls back at once with null and loads nothing.
                callback(null);
            }
        }
    }
}
