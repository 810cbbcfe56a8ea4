// Per-key material swaps on a scene object's renderers.
using System.Collections.Generic;
using SceneBase.SceneObjects;
using UnityEngine;

namespace Game.Comp
{
    /// <summary>
    /// Per renderer, keeps the sharedMaterial from before any swap in m_OriginMats and a stack of
    /// keyed overrides in m_Datas whose last entry is the one shown; restoring puts the original
    /// back and returns the entries to GI.objPool.
    /// </summary>
    public class ModelMatComp : SceneBase.Components.Component
    {
        private readonly Dictionary<Renderer, Material[]> m_OriginMats = new Dictionary<Renderer, Material[]>();
        private readonly Dictionary<Renderer, List<MatCtrlData>> m_Datas = new Dictionary<Renderer, List<MatCtrlData>>();
        /// <summary>
        /// Entries whose material this component destroys; DropMat takes an entry out as it
        /// destroys the material, so no material is destroyed twice.
        /// </summary>
        private readonly HashSet<MatCtrlData> m_GiveUpDatas = new HashSet<MatCtrlData>();

        public Dictionary<Renderer, Material[]> originMats
        {
            get { return m_OriginMats; }
        }

        /// <summary>
        /// Every Renderer under the main body, inactive ones included; empty without a main body
        /// and null after ResetData or GiveUp until Added or a main-body attach collects again.
        /// </summary>
        public Renderer[] renderers { get; private set; }

        /// <summary>
        /// Subscribes first so that a later main-body swap rebuilds renderers.
        /// </summary>
        public override void Added()
        {
            base.Added();
            SceneObject so = owner as SceneObject;
            if (so != null)
            {
                so.evtCtrl.On(SceneEvent.MAIN_BODY_ATTACHED, OnMainBodyAttached);
            }
            CollectRenderers();
        }

        public override void Removed()
        {
            SceneObject so = owner as SceneObject;
            if (so != null)
            {
                so.evtCtrl.Off(SceneEvent.MAIN_BODY_ATTACHED, OnMainBodyAttached);
            }
            RestoreAll();
            base.Removed();
        }

        public override void ResetData()
        {
            RestoreAll();
            renderers = null;
            base.ResetData();
        }

        public override void GiveUp()
        {
            RestoreAll();
            renderers = null;
            base.GiveUp();
        }

        // The latest key added to a renderer is the one shown; giveup marks a material this
        // component destroys once its key is removed.
        public MatCtrlData AddMat(Renderer renderer, string key, Material mat, bool giveup)
        {
            if (renderer == null)
            {
                return null;
            }
            // Captured only when the renderer has no override yet, so an override is never
            // recorded as the original.
            if (!m_OriginMats.ContainsKey(renderer))
            {
                m_OriginMats[renderer] = new Material[] { renderer.sharedMaterial };
            }
            List<MatCtrlData> list;
            if (!m_Datas.TryGetValue(renderer, out list))
            {
                list = new List<MatCtrlData>();
                m_Datas[renderer] = list;
            }
            // An existing key moves to the top of the stack; its old material is dropped only when
            // it differs, so re-adding the same material does not destroy the one being shown.
            // Example: keys [A, B] show B; AddMat with key A again gives [B, A] and shows A.
            MatCtrlData data = Find(list, key);
            if (data != null)
            {
                list.Remove(data);
                if (data.mat != mat)
                {
                    DropMat(data);
                }
            }
            else
            {
                data = GI.objPool.GetObj<MatCtrlData>();
            }
            data.renderer = renderer;
            data.name = key;
            data.mat = mat;
            // Re-adding an owned entry with giveup false ends ownership, so removing it later
            // keeps the material alive.
            if (giveup)
            {
                m_GiveUpDatas.Add(data);
            }
            else
            {
                m_GiveUpDatas.Remove(data);
            }
            list.Add(data);
            Apply(renderer, list);
            return data;
        }

        /// <summary>
        /// Example: stack [A, B] showing B; removing B shows A, then removing A restores the
        /// original and forgets the renderer, so a later AddMat captures whatever material it has
        /// then. Unknown keys or renderers do nothing.
        /// </summary>
        public void RemoveMat(Renderer renderer, string key)
        {
            List<MatCtrlData> list;
            if (renderer == null || !m_Datas.TryGetValue(renderer, out list))
            {
                return;
            }
            MatCtrlData data = Find(list, key);
            if (data == null)
            {
                return;
            }
            list.Remove(data);
            Release(data);
            if (list.Count > 0)
            {
                Apply(renderer, list);
                return;
            }
            // The original is always present here because AddMat fills both maps together.
            renderer.sharedMaterial = m_OriginMats[renderer][0];
            m_OriginMats.Remove(renderer);
            m_Datas.Remove(renderer);
        }

        private void OnMainBodyAttached(object value, object attachParam)
        {
            RestoreAll();
            CollectRenderers();
        }

        private void CollectRenderers()
        {
            SceneObject so = owner as SceneObject;
            GameObject body = so != null ? so.mainBody : null;
            renderers = body != null ? body.GetComponentsInChildren<Renderer>(true) : new Renderer[0];
        }

        private static MatCtrlData Find(List<MatCtrlData> list, string key)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].name == key)
                {
                    return list[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Only the last entry gets bFront true; the list must not be empty, which every caller
        /// ensures.
        /// </summary>
        private static void Apply(Renderer renderer, List<MatCtrlData> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].bFront = i == list.Count - 1;
            }
            renderer.sharedMaterial = list[list.Count - 1].mat;
        }

        private void DropMat(MatCtrlData data)
        {
            if (m_GiveUpDatas.Remove(data) && data.mat != null)
            {
                Object.Destroy(data.mat);
            }
        }

        /// <summary>
        /// Clears renderer before pooling so the pooled entry holds no renderer reference.
        /// </summary>
        private void Release(MatCtrlData data)
        {
            DropMat(data);
            data.renderer = null;
            GI.objPool.RecycleObj(data);
        }

        private void RestoreAll()
        {
            // Destroyed renderers compare equal to null and skip the reset, but their entries are
            // still released; both maps are cleared after the loop because changing a Dictionary
            // during enumeration throws.
            foreach (KeyValuePair<Renderer, List<MatCtrlData>> pair in m_Datas)
            {
                if (pair.Key != null)
                {
                    pair.Key.sharedMaterial = m_OriginMats[pair.Key][0];
                }
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    Release(pair.Value[i]);
                }
            }
            m_Datas.Clear();
            m_OriginMats.Clear();
        }
    }
}
