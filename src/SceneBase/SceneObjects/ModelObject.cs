/*
 * Shows a model for a scene object from a url: a pooled scene GameObject if GI.soMgr has one for
 * that url, otherwise an instance of a prefab loaded from an asset bundle. SetModelUrl drops any
 * earlier bundle reference before starting a new load, and OnLoadEnd instantiates the named prefab
 * and attaches it. Reset and give-up cancel a load still in flight, and the attached body goes
 * back to the scene pool under resUrl.
 */
using Game.Res;
using UnityBase.Res;
using UnityEngine;

namespace SceneBase.SceneObjects
{
    /// <summary>
    /// 简单模型控制
    /// </summary>
    public class ModelObject : SceneObject
    {
        /// <summary>
        /// Bundle being loaded or already loaded for the current url; null while nothing is loaded
        /// or when a pooled GameObject was used instead.
        /// </summary>
        private AbData m_AbData;
        private string m_PrefabName;

        private SceneObjectState m_State;
        public ModelObject()
        {
            ClassType = "ModelObject";
            SetState(SceneObjectState.None);
        }
        /// <summary>
        /// Marks the object running and visible; the constructor leaves it in None.
        /// </summary>
        public virtual void Init()
        {
            SetState(SceneObjectState.Running);
            visible = true;
        }

        public override void ResetData()
        {
            this.SetState(SceneObjectState.None);
            base.ResetData();
            TryRemoveResRefer();            
        }
        public override void GiveUp()
        {
            base.GiveUp();
            TryRemoveResRefer();
        }

        //为了偷懒的情况下也保证析构正常
        public override void Dispose()
        {
            SetState(SceneObjectState.Destory);
            base.Dispose();
        }

        protected void SetState(SceneObjectState state)
        {
            m_State = state;
        }

        public string resUrl { get; set; }

        /// <summary>
        /// 设置模型url
        /// </summary>
        public virtual void SetModelUrl(string url)
        {
            // Skips when the url is empty and nothing is loaded, or when the url is the one already
            // loading or loaded.
            if ((m_AbData == null && string.IsNullOrEmpty(url)) ||
              (m_AbData != null && resUrl == url))
                return;
            // The old bundle reference is released before resUrl changes, so a pending callback
            // for the previous url is cancelled.
            TryRemoveResRefer();
            this.resUrl = url;
            GameObject sceneGo = GI.soMgr.GetSceneGo(url);
            if (sceneGo != null) //有特殊物体池的情况
            {
                SetAttachGameObject(sceneGo);
                return;
            }
            // When no asset node exists for the url, nothing loads, but resUrl already holds the
            // new url.
            AbAssetNode assetNode = GI.resMgr.GetAbAssetNode(url);
            if (assetNode != null)
            {
                m_PrefabName = assetNode.assetName;

                m_AbData = UB.resMgr.ScenePreLoad(assetNode.bundleUrl, OnLoadEnd) as AbData;
            }
        }

        protected virtual void OnLoadEnd(ResData resData)
        {
            // A null resData and a bundle without the prefab both end in the error log and no
            // model.
            GameObject part = resData != null ? (resData as AbData).GetSubObj<GameObject>(m_PrefabName) : null;
            if (part == null)
            {
                GI.LogError("ModelObject asset " + m_PrefabName + " don't exist in ab " + (resData != null ? resData.id : "null"));
                return;
            }
            SetAttachGameObject(GameObject.Instantiate(part));
        }

        private void TryRemoveResRefer()
        {
            if (m_AbData == null) return;
            // A load still in progress has its OnLoadEnd callback cancelled before the reference
            // is dropped.
            if (m_AbData.state == ResState.Loading)
                m_AbData.CancelLoading(OnLoadEnd);
            m_AbData = null;
        }

        protected override void TryRecycleMainBody()
        {         
            // resUrl is the pool key, the same one SetModelUrl passes to GetSceneGo.
            GI.soMgr.RecycleSceneGo(resUrl, m_MainBody);
        }
    }
}
