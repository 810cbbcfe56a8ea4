// The project's own framework (UnityBase resources: one loadable resource).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace UnityBase.Res
{
    /// <summary>
    /// Only Loaded makes Load call back at once; after Failed or None a Load reads the file again.
    /// </summary>
    public enum ResState
    {
        None,
        Loading,
        Loaded,
        Failed
    }

    public delegate void OnResLoadEnd(ResData resData);

    public delegate void OnResLoading(ResData resData, ulong loadedBytes, float progress);

    public delegate void OnBatchLoading(ulong loadedBytes, float progress, int loadedCount, int totalCount);

    /// <summary>
    /// A file under the data or StreamingAssets path, keyed by its url. obj holds the text of
    /// text files and the bytes of others. The end callbacks run once the load ends, failed or
    /// not (state tells which); a loaded resource calls back at once. Losing its last reference
    /// unloads it (unless still loading); one that was never referenced stays loaded.
    /// </summary>
    public class ResData
    {
        /// <summary>
        /// Compared with the lowercased extension, so "a.JSON" becomes text; any other extension,
        /// or none, keeps raw bytes.
        /// </summary>
        private static readonly string[] s_textExts = { ".txt", ".json", ".xml", ".lua", ".csv" };

        public string id;
        public object obj;
        public ResState state;
        /// <summary>
        /// Never drops below zero: RemoveResRefer at zero does nothing.
        /// </summary>
        public int refCount;
        protected internal ResMgr mgr;
        /// <summary>
        /// Load generation, bumped by each started load and each unload; deferred reads and bundle
        /// results carrying an older number are dropped.
        /// </summary>
        protected int m_ver;
        /// <summary>
        /// The same delegate added twice runs twice, and CancelLoading removes one occurrence.
        /// </summary>
        private List<OnResLoadEnd> m_callbacks = new List<OnResLoadEnd>();

        public void AddResRefer()
        {
            refCount++;
        }

        public void RemoveResRefer()
        {
            // Example: refCount 1 and Loaded gives 0, a new generation, state None and Unload; if
            // still Loading, the count reaches 0 but the load finishes and the data stays loaded.
            if (refCount > 0 && --refCount == 0 && state != ResState.Loading)
            {
                m_ver++;
                state = ResState.None;
                Unload();
            }
        }

        /// <summary>
        /// Takes its mode from mgr.loadCtrl, so mgr must be set first.
        /// </summary>
        public void Load(OnResLoadEnd onEnd)
        {
            Load(onEnd, mgr.loadCtrl.defaultLoadSync);
        }

        /// <summary>
        /// A sync load finishes before returning, also when an async load is already running.
        /// </summary>
        public void Load(OnResLoadEnd onEnd, bool sync)
        {
            if (state == ResState.Loaded)
            {
                onEnd?.Invoke(this);
                return;
            }
            if (onEnd != null)
            {
                m_callbacks.Add(onEnd);
            }
            // During an async load a second async call only queues its callback; a sync call
            // restarts under a new generation, so the earlier pending read is ignored.
            if (state != ResState.Loading || sync)
            {
                state = ResState.Loading;
                DoLoad(sync, ++m_ver);
            }
        }

        public void CancelLoading(OnResLoadEnd onEnd)
        {
            m_callbacks.Remove(onEnd);
        }

        protected virtual void DoLoad(bool sync, int ver)
        {
            if (sync)
            {
                ReadFile();
                return;
            }
            UB.timerMgr.DoFrameNext((args, timer) =>
            {
                // The read waits a frame and is dropped if the resource was reloaded or unloaded
                // in between.
                if (ver == m_ver && state == ResState.Loading)
                {
                    ReadFile();
                }
            }, null, 0, false, false, 0);
        }

        private void ReadFile()
        {
            byte[] bytes = mgr.GetFileBytes(id);
            // A missing file leaves obj null and fails the load.
            obj = bytes != null && Array.IndexOf(s_textExts, Path.GetExtension(id).ToLower()) >= 0 ? Encoding.UTF8.GetString(bytes) : (object)bytes;
            Finish(bytes != null);
        }

        protected void Finish(bool ok)
        {
            state = ok ? ResState.Loaded : ResState.Failed;
            if (!ok)
            {
                Debug.LogError("ResData load failed: " + id);
            }
            // Callbacks are copied and cleared first, so ones added or cancelled from inside a
            // callback don't change this pass; one that throws skips those after it.
            OnResLoadEnd[] callbacks = m_callbacks.ToArray();
            m_callbacks.Clear();
            for (int i = 0; i < callbacks.Length; i++)
            {
                callbacks[i](this);
            }
        }

        protected virtual void Unload()
        {
            obj = null;
        }
    }

    /// <summary>
    /// An asset bundle. Its dependencies (ResMgr.GetDepends) are referenced and loaded with it,
    /// and released when it unloads; it finishes once its own file and the dependencies it waits
    /// for are done. An async load does not wait for a dependency that is already loading.
    /// </summary>
    public class AbData : ResData
    {
        private string[] m_depends;
        private int m_waiting;
        /// <summary>
        /// True only while this bundle starts its dependencies, so a dependency chain leading back
        /// to it skips it instead of recursing.
        /// </summary>
        private bool m_inLoad;

        public AssetBundle bundle
        {
            get { return obj as AssetBundle; }
        }

        /// <summary>
        /// Loads assets by name one at a time until one of type T comes back, so several may load
        /// before it returns.
        /// </summary>
        public T GetSubObj<T>() where T : UnityEngine.Object
        {
            if (bundle == null)
            {
                return null;
            }
            foreach (string name in bundle.GetAllAssetNames())
            {
                T asset = bundle.LoadAsset<T>(name);
                if (asset != null)
                {
                    return asset;
                }
            }
            return null;
        }

        public T GetSubObj<T>(string name) where T : UnityEngine.Object
        {
            return bundle != null ? bundle.LoadAsset<T>(name) : null;
        }

        public UnityEngine.Object GetSubObj(Type type, string name)
        {
            return bundle != null ? bundle.LoadAsset(name, type) : null;
        }

        protected override void DoLoad(bool sync, int ver)
        {
            m_inLoad = true;
            if (m_depends == null)
            {
                // Dependencies are resolved and referenced once per loaded lifetime; Unload clears
                // m_depends so the next load does this again.
                m_depends = mgr.GetDepends(this) ?? new string[0];
                foreach (string dep in m_depends)
                {
                    mgr.GetResData<AbData>(dep).AddResRefer();
                }
            }
            // Counts the bundle's own file as 1 plus each dependency started. Example: two started
            // dependencies give 3, and Finish runs after the third PartDone.
            m_waiting = 1;
            foreach (string url in m_depends)
            {
                AbData dep = mgr.GetResData<AbData>(url);
                // Skipped dependencies are not awaited; a sync load still waits on one loading
                // async, since a sync Load restarts it.
                if (dep.m_inLoad || (!sync && dep.state == ResState.Loading))
                {
                    continue;
                }
                m_waiting++;
                // A failed dependency still counts as done; only this bundle's own result decides
                // success.
                dep.Load(d => PartDone(ver), sync);
            }
            m_inLoad = false;
            string path = mgr.GetFilePath(id);
            if (path == null && !sync)
            {
                // With no path, an async load still reports a frame later rather than before
                // returning.
                UB.timerMgr.DoFrameNext((args, timer) => OnBundle(null, ver), null, 0, false, false, 0);
            }
            else if (path == null || sync)
            {
                OnBundle(path != null ? AssetBundle.LoadFromFile(path) : null, ver);
            }
            else
            {
                AssetBundleCreateRequest req = AssetBundle.LoadFromFileAsync(path);
                // handled stops a second OnBundle when the request is already done and done is
                // also called directly.
                bool handled = false;
                Action<AsyncOperation> done = op =>
                {
                    if (!handled)
                    {
                        handled = true;
                        OnBundle(req.assetBundle, ver);
                    }
                };
                req.completed += done;
                if (req.isDone)
                {
                    done(req);
                }
            }
        }

        private void OnBundle(AssetBundle ab, int ver)
        {
            if (ver != m_ver)
            {
                // A stale result is unloaded unless it is the bundle held now.
                if (ab != null && ab != bundle)
                {
                    ab.Unload(false);
                }
                return;
            }
            obj = ab;
            PartDone(ver);
        }

        private void PartDone(int ver)
        {
            if (ver == m_ver && --m_waiting == 0)
            {
                Finish(bundle != null);
            }
        }

        protected override void Unload()
        {
            if (bundle != null)
            {
                // Unload(false) frees the bundle but leaves assets already loaded from it.
                bundle.Unload(false);
            }
            string[] depends = m_depends;
            m_depends = null;
            if (depends != null)
            {
                foreach (string dep in depends)
                {
                    mgr.GetResData(dep).RemoveResRefer();
                }
            }
            base.Unload();
        }
    }
}
