/*
 * Loads scenes asynchronously through SceneManager, and when a load completes it caches the
 * NavMesh triangulation before calling the stored callback with the scene name. The
 * random-position methods either pick points on that cached mesh or probe NavMesh.SamplePosition
 * around a point. When no probe hits, they fall back to the cached mesh, so they need a finished
 * load first.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using System;
using UnityBase;
using UnityBase.Timer;
using UnityBase.Resource;
using UnityBase.Res;

using Game.Model;
using Game.Scene;
using Game;

namespace Game.Scene
{
    public class SceneMgr
    {
        #region Mono的相关方法

        protected System.Action<string> m_endFunc;
        protected string m_cueSceneName;
        protected AsyncOperation m_loadOp = null;

        /// <summary>
        /// Filled by SceneLoaded and read by the global random pick.
        /// </summary>
        NavMeshTriangulation _navMeshData;
        /// <summary>
        /// Scratch vector reused by the probing methods.
        /// </summary>
        Vector3 _tmpV3;

        public SceneMgr()
        {
        }

        public void Init()
        {
        }
        #endregion
        public virtual void AsyncLoadScene(string sceneName, System.Action<string> endFunc)
        {
            m_cueSceneName = sceneName;
            m_endFunc = endFunc;
            // Only the most recent load's callback and scene name are kept. A second call before
            // the first one completes overwrites them, and the first load's end is no longer heard.
            if (m_loadOp != null)
            {
                m_loadOp.completed -= SceneLoaded;
            }
            m_loadOp = SceneManager.LoadSceneAsync(sceneName);
            m_loadOp.completed += SceneLoaded;
        }

        private void SceneLoaded(AsyncOperation obj)
        {
            // Clearing it means the next AsyncLoadScene has nothing to unsubscribe.
            m_loadOp = null;
            _navMeshData = NavMesh.CalculateTriangulation();
            if(m_endFunc!=null)
                m_endFunc(m_cueSceneName);
        }

        public Vector3 GetNavMeshRandomPos()
        {
            // Picks the first index of a random triangle, then a point inside it.
            int index = UnityEngine.Random.Range(0, _navMeshData.indices.Length / 3) * 3;
            // Example: 12 indices give Random.Range(0, 4), so index is 0, 3, 6 or 9. The point is
            // lerped along one edge, then toward the triangle's third vertex.
            return Vector3.Lerp(
                Vector3.Lerp(_navMeshData.vertices[_navMeshData.indices[index]],
                             _navMeshData.vertices[_navMeshData.indices[index + 1]],
                             UnityEngine.Random.value),
                _navMeshData.vertices[_navMeshData.indices[index + 2]],
                UnityEngine.Random.value);
        }

        public Vector3 GetNavMeshRandomPosOnRange(float x, float z, float distance, float min= 0, float max = 0 )
        {
            // The radius shrinks by distance/30 before each of the 30 probes: with distance 30
            // they run at 29, 28 and so on down to 0, the centre itself.
            float step = distance / 30;
            for (int i = 0; i < 30; i++)
            {
                float angle;
                // Angles are in radians; min and max both 0 mean the full circle.
                if(0 != min || 0 != max)
                {
                    angle = UnityEngine.Random.Range(min, max);
                }
                else
                {
                    angle = UnityEngine.Random.Range(0, 2 * Mathf.PI);
                }
                distance -= step;
                // Probes sit at height 0 and SamplePosition searches 1 unit around them, so nav
                // surfaces farther than that from height 0 are not found.
                _tmpV3.Set(x + distance * Mathf.Sin(angle), 0, z + distance * Mathf.Cos(angle));
                NavMeshHit outHit;
                if (NavMesh.SamplePosition(_tmpV3, out outHit, 1.0f, NavMesh.AllAreas))
                {
                    return outHit.position;
                }
            }
            GI.Log("寻找范围内随机导航点失败,全局寻找...");
            return GetNavMeshRandomPos();
        }

        public Vector3 GetNavMeshRandomPos(float x, float z)
        {
            for(int i = 0 ; i < 30 ; i++)
            {
                float angle = UnityEngine.Random.Range(0, 2 * Mathf.PI);
                // Every probe lies on the circle of radius 1 around (x, 0, z).
                _tmpV3.Set(x + Mathf.Sin(angle), 0, z + Mathf.Cos(angle));
                NavMeshHit outHit;
                if (NavMesh.SamplePosition(_tmpV3, out outHit, 1.0f, NavMesh.AllAreas))
                {
                    return outHit.position;
                }
            }
            GI.Log("寻找范围内随机导航点失败,全局寻找...");
            return GetNavMeshRandomPos();
        }
    }
}
