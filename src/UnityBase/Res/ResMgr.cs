// The project's own framework (UnityBase resource manager).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace UnityBase.Res
{
    /// <summary>
    /// Where files come from: dataPathBase (downloaded updates) first, then localPathBase (the
    /// shipped StreamingAssets). webPathBase and dataPathLoadPre are kept for the game's own use.
    /// </summary>
    public class ResLoadCtrl
    {
        public bool defaultLoadSync;
        public string localPathBase = "";
        public string webPathBase = "";
        public string dataPathLoadPre = "";
        public string dataPathBase = "";
        internal AssetBundleManifest manifest;

        public void SetAbManifest(AbData abData)
        {
            manifest = abData != null ? abData.GetSubObj<AssetBundleManifest>() : null;
        }
    }

    /// <summary>
    /// One ResData per url, created on first request and kept. PreLoadFolder caches whole folders
    /// of files, which GetFileBytes serves before reading the disk.
    /// </summary>
    public class ResMgr
    {
        public ResLoadCtrl loadCtrl = new ResLoadCtrl();
        private Dictionary<string, ResData> m_resDic = new Dictionary<string, ResData>();
        private Dictionary<string, byte[]> m_fileCache = new Dictionary<string, byte[]>();

        /// <summary>
        /// The game's subclass sets the loadCtrl paths here.
        /// </summary>
        public virtual void Init()
        {
        }

        /// <summary>
        /// The bundles a bundle needs, from the manifest set by SetAbManifest (null without one).
        /// </summary>
        public virtual string[] GetDepends(ResData resData)
        {
            return loadCtrl.manifest != null ? loadCtrl.manifest.GetAllDependencies(resData.id) : null;
        }

        public ResData GetResData(string url)
        {
            ResData data;
            return m_resDic.TryGetValue(url, out data) ? data : GetResData<ResData>(url);
        }

        /// <summary>
        /// A url first asked for as another type is replaced by a T that keeps its references.
        /// </summary>
        public T GetResData<T>(string url) where T : ResData, new()
        {
            ResData old;
            m_resDic.TryGetValue(url, out old);
            T data = old as T;
            if (data == null)
            {
                data = new T { id = url, mgr = this, refCount = old != null ? old.refCount : 0 };
                m_resDic[url] = data;
            }
            return data;
        }

        public T PreLoad<T>(string url) where T : ResData, new()
        {
            return Load<T>(url, null, true);
        }

        public T Load<T>(string url, OnResLoadEnd onEnd = null) where T : ResData, new()
        {
            return Load<T>(url, onEnd, loadCtrl.defaultLoadSync);
        }

        public T Load<T>(string url, OnResLoadEnd onEnd, bool sync) where T : ResData, new()
        {
            T data = GetResData<T>(url);
            data.Load(onEnd, sync);
            return data;
        }

        /// <summary>
        /// Starts an async bundle load for a scene object and returns the bundle's data at once.
        /// </summary>
        public ResData ScenePreLoad(string bundleUrl, OnResLoadEnd onEnd)
        {
            return Load<AbData>(bundleUrl, onEnd, false);
        }

        /// <summary>
        /// Reads every file of folder (with its subfolders if recursive) from the StreamingAssets
        /// copy, then from the data path (whose copy wins), into the cache under keys like
        /// "lua/ToLua/list.lua"; onEnd runs on the next timer tick.
        /// </summary>
        public void PreLoadFolder(string folder, bool recursive, Action onEnd)
        {
            ReadFolder(loadCtrl.localPathBase, folder, recursive);
            ReadFolder(loadCtrl.dataPathBase, folder, recursive);
            UB.timerMgr.DoFrameNext((args, timer) => onEnd(), null, 0, false, false, 0);
        }

        private void ReadFolder(string root, string folder, bool recursive)
        {
            string dir = string.IsNullOrEmpty(root) ? null : Path.Combine(root, folder);
            if (dir == null || !Directory.Exists(dir))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(dir, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                m_fileCache[folder.TrimEnd('/') + "/" + Path.GetRelativePath(dir, file).Replace('\\', '/')] = File.ReadAllBytes(file);
            }
        }

        /// <summary>
        /// The cached bytes of url, else the file's bytes; null when there is none.
        /// </summary>
        public byte[] GetFileBytes(string url)
        {
            byte[] bytes;
            if (m_fileCache.TryGetValue(url, out bytes))
            {
                return bytes;
            }
            string path = GetFilePath(url);
            return path != null ? File.ReadAllBytes(path) : null;
        }

        protected internal string GetFilePath(string url)
        {
            foreach (string root in new[] { loadCtrl.dataPathBase, loadCtrl.localPathBase })
            {
                if (!string.IsNullOrEmpty(root) && File.Exists(Path.Combine(root, url)))
                {
                    return Path.Combine(root, url);
                }
            }
            return null;
        }
    }
}
