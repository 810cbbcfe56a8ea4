using UnityEngine;

namespace Game.Util
{
    /// <summary>
    /// Values are Unity layer indices from 8, where user layers begin; use 1 &lt;&lt; value for
    /// masks.
    /// </summary>
    public enum GameLayer
    {
        /// <summary>
        /// 地面层
        /// </summary>
        Ground = 8,
        /// <summary>
        /// 角色层
        /// </summary>
        Creature = 9,
        /// <summary>
        /// 特效层
        /// </summary>
        Effect = 10,
        /// <summary>
        /// 场景物体层
        /// </summary>
        SceneObj = 11,
        /// <summary>
        /// 建筑物层
        /// </summary>
        Building = 12

    }
}
