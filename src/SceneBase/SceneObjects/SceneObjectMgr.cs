/*
 * Tracks live scene objects and answers spatial queries over them. It also pools SceneObject and
 * Component instances through GI.objPool, and pools loaded GameObjects keyed by resource id.
 * Registered objects sit in a list that lookups scan from the end, and in a quadtree. Once Init
 * has registered OnLateUpdate, that quadtree is rebuilt from the list every late frame. Query
 * boxes are built like SceneObject.aabb, so the y arguments of the rectangle and circle queries
 * mean world z. Pooled GameObjects wait, inactive, under a persistent GoPool root.
 */
using System;
using System.Collections.Generic;
using UnityBase.ObjPool;
using UnityBase.Timer;
using SceneBase.Components;
using UnityEngine;

namespace SceneBase.SceneObjects
{
    public class SceneObjectMgr
    {
        public int maxID; // 所有场景物品目前分配到的最大ID
        public SceneObject mainRole
        {
            get; set;
        }

        /// <summary>
        /// Registered objects; lookups scan it from the end, and the quadtree is rebuilt from it.
        /// </summary>
        protected List<SceneObject> _objs = new List<SceneObject>();


        public SceneObjectMgr()
        {
            // Persistent root under which RecycleSceneGo parks pooled GameObjects.
            _goPoolGo = new GameObject();
            _goPoolGo.name = "GoPool";
            GameObject.DontDestroyOnLoad(_goPoolGo);
        }
        /// <summary>
        /// Must run once for the quadtree to be rebuilt each late frame; without it, the tree only
        /// changes through AddObjToList inserts and RemoveObjFromList removals.
        /// </summary>
        public void Init()
        {
            RegisterLateUpdate(1, OnLateUpdate);
        }

        /// <summary>
        /// Adds priority to timerMgr.scenePriority, and UnRegisterUpdate(object) takes the returned
        /// key; RegisterLateUpdate does the same with the late priority.
        /// </summary>
        public virtual object RegisterUpdate(float frequence, OnTimerEvent method,int priority = 0, object args = null)
        {
            return GI.timerMgr.DoFrameLoop(frequence, method, args, 0, true, false, GI.timerMgr.scenePriority + priority);
        }

        public virtual void UnRegisterUpdate(object key)
        {
            GI.timerMgr.ClearUpdateTimer(key);
        }

        public virtual void UnRegisterUpdate(OnTimerEvent method)
        {
            GI.timerMgr.ClearUpdateTimer(method);
        }

        public virtual object RegisterLateUpdate(float frequence, OnTimerEvent method, int priority = 0, object args = null)
        {
            return GI.timerMgr.DoLateFrameLoop(frequence, method, args, 0, true, false, GI.timerMgr.sceneLatePriority + priority);
        }

        public virtual void UnRegisterLateUpdate(object key)
        {
            GI.timerMgr.ClearLateTimer(key);
        }

        public virtual void UnRegisterLateUpdate(OnTimerEvent method)
        {
            GI.timerMgr.ClearLateTimer(method);
        }


        /// <summary>
        /// The as cast yields null if the pool hands back another type.
        /// </summary>
        public virtual T GetFreeObj<T>() where T : SceneObject, new()
        {
            return GI.objPool.GetObj<T>() as T;
        }

        public virtual SceneObject GetFreeObj(Type type)
        {
            return GI.objPool.GetObj(type) as SceneObject;
        }


        /// <summary>
        /// Returns obj to GI.objPool without touching the list; RemoveObjFromList already calls
        /// this.
        /// </summary>
        public virtual void RecycleObj(SceneObject obj)
        {
            GI.objPool.RecycleObj(obj);
        }



        public virtual T GetFreeComp<T>() where T : SceneBase.Components.Component, new()
        {
            return GI.objPool.GetObj<T>() as T;
        }

        public virtual SceneBase.Components.Component GetFreeComp(Type t)
        {
            return GI.objPool.GetObj(t) as SceneBase.Components.Component;
        }


        public virtual void RecycleComp(SceneBase.Components.Component comp)
        {
            GI.objPool.RecycleObj(comp);
        }

        /// <summary>
        /// Returns the live list, not a copy; changing it directly bypasses the quadtree.
        /// </summary>
        public virtual List<SceneObject> GetSceneObjs()
        {
            return _objs;
        }

        public virtual int objCount
        {
            get
            {
                return _objs.Count;
            }
        }

        /// <summary>
        /// Null is ignored, and ids of 0 or less are logged and refused. There is no duplicate
        /// check, so adding the same object twice lists it twice.
        /// </summary>
        public virtual void AddObjToList(SceneObject obj)
        {
            if (obj == null)
            {
                return;
            }
            if(obj.id <= 0)
            {
                GI.LogError("SoMgr.AddObjToList-error:id<=0");
                return;
            }
            _objs.Add(obj);
            _qt.Insert(obj);
        }

        /// <summary>
        /// For an unknown id, GetObj returns null, so nothing happens.
        /// </summary>
        public virtual void RemoveObjFromList(int id)
        {
            RemoveObjFromList(GetObj(id));
        }

        /// <summary>
        /// Removes the last matching entry from both the list and the tree and recycles the object
        /// into the pool, so the caller must not recycle it again.
        /// </summary>
        public virtual void RemoveObjFromList(SceneObject obj)
        {
            if (obj == null)
            {
                return;
            }
            for (int i = _objs.Count - 1; i >= 0; i--)
            {
                if (_objs[i] == obj)
                {
                    _objs.RemoveAt(i);
                    _qt.Remove(obj);
                    RecycleObj(obj);
                    return;
                }
            }
        }

        /// <summary>
        /// Searching from the end returns the most recently added object when ids repeat, and null
        /// when none matches.
        /// </summary>
        public virtual SceneObject GetObj(int id)
        {
            for (int i = _objs.Count - 1; i >= 0; i--)
            {
                if (_objs[i].id == id)
                {
                    return _objs[i];
                }
            }
            return null;
        }


        public virtual SceneObject GetObjByRenderObj(GameObject renderObj)
        {
            for (int i = _objs.Count - 1; i >= 0; i--)
            {
                if (_objs[i].renderObject == renderObj)
                {
                    return _objs[i];
                }
            }
            return null;
        }

        public virtual SceneObject GetObjByMainBody(GameObject mainBody)
        {
            for (int i = _objs.Count - 1; i >= 0; i--)
            {
                if (_objs[i].mainBody == mainBody)
                {
                    return _objs[i];
                }
            }
            return null;
        }


        #region 四叉树碰撞检查

        private QuadTree<SceneObject> _qt = new QuadTree<SceneObject>(null, new AABB());
        private void OnLateUpdate(object args, TimerHandler timer)
        {
            // Rebuilt from scratch so movement since the last frame is reflected; queries between
            // rebuilds see positions as of the last rebuild or insert.
            _qt.Clear();
            for (int j = 0, c = _objs.Count; j < c; j++)
            {
                _qt.Insert(_objs[j]);
            }
        }

        /// <summary>
        /// Adds the tree's candidates near so.aabb to list, passing filter through to Retrieve.
        /// </summary>
        public void GetPossibleColSo(SceneObject so, List<SceneObject> list, Func<SceneObject, bool> filter = null)
        {
            _qt.Retrieve(list, so.aabb, filter);
        }

        /// <summary>
        /// Replaces the tree with empty bounds; objects already listed are absent from queries
        /// until the next late-frame rebuild.
        /// </summary>
        public void OnSceneLoaded(float xMin,float xMax,float yMin,float yMax)
        {
            _qt = new QuadTree<SceneObject>(null, new AABB(xMin, xMax, yMin, yMax));
        }
        #endregion

        #region 点是否在某个范围内
        private AABB _tmpAABB;
        /// <summary>
        /// Reuses the shared lists _tmpSoList and _ids, so calls must not overlap. ToArray returns
        /// a fresh array that the caller may keep.
        /// </summary>
        public int[] GetObjsInRect(float xMin, float xMax, float yMin, float yMax)
        {
            _tmpSoList.Clear();
            _ids.Clear();
            _tmpAABB.Set(xMin, xMax, yMin, yMax);
            _qt.Retrieve(_tmpSoList, _tmpAABB);
            for (int k = 0; k < _tmpSoList.Count; k++)
            {
                _ids.Add(_tmpSoList[k].id);
            }
            return _ids.ToArray();
        }

        private List<SceneObject> _tmpSoList = new List<SceneObject>();
        private List<int> _ids = new List<int>();

        /// <summary>
        /// Same as GetObjsInRect, but with an AABB built from a circle centered at (x, y) with
        /// radius r.
        /// </summary>
        public int[] GetObjsInCircle(float x, float y, float r)
        {
            _tmpSoList.Clear();
            _ids.Clear();
            _tmpAABB.Set(x, y, r);
            _qt.Retrieve(_tmpSoList, _tmpAABB);
            for (int k = 0; k < _tmpSoList.Count; k++)
            {
                _ids.Add(_tmpSoList[k].id);
            }
            return _ids.ToArray();
        }

        #endregion


        protected GameObject _goPoolGo;
        /// <summary>
        /// Maps each resource id to a container of inactive GameObjects; the containers themselves
        /// come from and return to m_goListPool.
        /// </summary>
        protected Dictionary<string, ObjCon<GameObject>> _goPool = new Dictionary<string, ObjCon<GameObject>>();


        protected ObjCon<ObjCon<GameObject>> m_goListPool = new ObjCon<ObjCon<GameObject>>();

        /// <summary>
        /// Returns null for empty or unknown ids and when the container runs dry, skipping entries
        /// that Unity has destroyed. The returned object is activated but stays under GoPool until
        /// the caller reparents it.
        /// </summary>
        public virtual GameObject GetSceneGo(string resID)
        {
            if (string.IsNullOrEmpty(resID))
            {
                return null;
            }
            ObjCon<GameObject> list = null;
            _goPool.TryGetValue(resID, out list);
            if (list == null)
            {
                return null;
            }


            GameObject go = null;
            while (go == null && list.Count > 0)
            {
                go = list.GetObj();
            }
            if (go != null)
            {
                go.SetActive(true);
            }
            return go;
        }

        /// <summary>
        /// Ignores empty ids and null objects. It parks go under GoPool, inactive, and creates the
        /// container for a new resID from m_goListPool.
        /// </summary>
        public virtual void RecycleSceneGo(string resID, GameObject go)
        {
            if (string.IsNullOrEmpty(resID) || null == go)
            {
                return;
            }

            go.transform.parent = _goPoolGo.transform;
            go.SetActive(false);


            ObjCon<GameObject> list = null;

            _goPool.TryGetValue(resID, out list);
            if (list == null)
            {
                list = m_goListPool.GetObj();
                _goPool.Add(resID, list);
            }
            list.RecycleObj(go);
        }


        /// <summary>
        /// Destroys every pooled GameObject still alive, clears each container and returns it to
        /// m_goListPool, then empties the dictionary.
        /// </summary>
        public virtual void DestroyAllSceneGo()
        {
            foreach (KeyValuePair<string, ObjCon<GameObject>> keyValue in _goPool)
            {
                foreach (var go in keyValue.Value)
                {
                    if (go != null)
                    {
                        GameObject.Destroy(go);
                    }
                }
                keyValue.Value.Clear();
                m_goListPool.RecycleObj(keyValue.Value);
            }
            _goPool.Clear();
        }
    }
}
