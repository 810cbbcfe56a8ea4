/*
 * Holds a set of components keyed by unique name and manages their lifecycle on a poolable scene
 * object. Adding by type draws an instance from GI.soMgr's free pool, registers it, sets its owner
 * and name, then calls Added. Removal calls Removed, clears the owner and returns Component
 * instances to that pool. Lookups by name return whatever is stored and the typed overloads cast
 * it, so a name held by a different type reads as null. Dispose and ResetData both remove every
 * component, and GiveUp drops the dictionary itself.
 */
using System;
using System.Collections.Generic;
using UnityBase.ObjPool;
using SceneBase.Components;

namespace SceneBase.SceneObjects
{
    public class ComponentObject : RecyclableObj, IRecycleUse
    {
        #region 组件管理
        /// <summary>
        /// Key is the component's compName; a name maps to at most one component, and a later add
        /// under a taken name returns the existing one.
        /// </summary>
        private Dictionary<string, IComponent> m_ComponentDic = new Dictionary<string, IComponent>();
        /// <summary>
        /// True from construction and after ResetData; Dispose sets it false before removing the
        /// components.
        /// </summary>
        protected bool m_isValid = true;
        public virtual bool isValid { get { return m_isValid; } }

        /// <summary>
        /// 释放所有逻辑对象
        /// </summary>
        public override void Dispose()
        {
            m_isValid = false;
            RemoveAllComps();            
        }

        public virtual void OnRecycleUse()
        {
        }

        public override void ResetData()
        {
            this.m_isValid = true;
            // After GiveUp the dictionary is null, so ResetData only restores the valid flag and
            // stops here, skipping the removal and base.ResetData.
            if (m_ComponentDic == null) return;
            this.RemoveAllComps();
            base.ResetData();
        }
        public override void GiveUp()
        {
            m_ComponentDic = null;
            base.GiveUp();
        }

        /// <summary>
        /// 按名字取组件(慎用字符串，效率低)
        /// </summary>
        /// <param name="compName"></param>
        /// <returns></returns>
        public virtual IComponent GetComponent(string compName)
        {
            // Null or empty names return null before the dictionary is touched.
            if (string.IsNullOrEmpty(compName)) return null;
            IComponent comp = null;
            m_ComponentDic.TryGetValue(compName, out comp);
            return comp;
        }

        /// <summary>
        /// 以泛型取组件
        /// 外部用法: m.GetComponent<YourComponent>(m.compName);
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="compName"></param>
        /// <returns></returns>
        public virtual T GetComponent<T>(string compName) where T : Component, new()
        {
            return GetComponent(compName) as T;
        }

        /// <summary>
        /// 类似于GetComponent, 区别是如果没有这个组件会添加(会产生实例对象)
        /// </summary>
        /// <param name="compName"></param>
        /// <returns></returns>
        public virtual T GetAddComponent<T>(string compName) where T : Component, new()
        {
            // If the name is taken by a component that is not a T, this is null and
            // AddComponent<T> also returns null, so the call gives null rather than replacing that
            // component.
            T comps = GetComponent<T>(compName);
            if (comps == null)
            {
                comps = AddComponent<T>(compName);
            }
            return comps;
        }

        public virtual IComponent GetAddComponent(string compName, Type t)
        {
            IComponent comp = GetComponent(compName);
            if (comp == null)
            {
                comp = AddComponent(compName, t);
            }
            return comp;
        }

        /// <summary>
        /// 添加组件(会产生实例对象)
        /// </summary>
        /// <typeparam name="T">T : YourComponent</typeparam>
        /// <param name="compName"></param>
        /// <returns></returns>
        public virtual T AddComponent<T>(string compName) where T : Component, new()
        {
            // A name held by a component of another type gives null, with no pooled component taken.
            IComponent exist = GetComponent(compName);
            if (exist != null) return exist as T;
            T comp = GI.soMgr.GetFreeComp <T>();
            return AddComponent(compName, comp) as T;
        }
        public virtual IComponent AddComponent(string compName, Type t)
        {
            IComponent comp = GetComponent(compName);
            if (comp != null) return comp;
            comp = GI.soMgr.GetFreeComp(t);
            return AddComponent(compName, comp);
        }
        /// <summary>
        /// When the name is already used, the existing component is returned and the passed comp is
        /// neither registered nor given an owner. Otherwise owner and compName are set before Added
        /// runs, so Added can rely on both.
        /// </summary>
        public virtual IComponent AddComponent(string compName, IComponent comp)
        {
            IComponent existComp = GetComponent(compName);
            if (existComp != null) return existComp;
            m_ComponentDic.Add(compName, comp);
            comp.owner = this;
            comp.compName = compName;
            comp.Added();
            return comp;
        }

        /// <summary>
        /// 按类型删除
        /// 使用范例: RemoveComponent<YourComponent>();
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public virtual void RemoveComponent<T>()
        {
            RemoveComponent(typeof(T));
        }
        /// <summary>
        /// 按类型删除
        /// </summary>
        /// <param name="t"></param>
        public virtual void RemoveComponent(Type t)
        {
            // Matches are collected first and removed afterwards, because removing from
            // m_ComponentDic while enumerating it would throw. Subclasses of t match as well as t
            // itself.
            List<IComponent> compList = null;
            foreach (KeyValuePair<string, IComponent> pair in m_ComponentDic)
            {
                if (pair.Value.GetType() == t || pair.Value.GetType().IsSubclassOf(t))
                {
                    if (compList == null)
                    {
                        compList = new List<IComponent>();
                    }
                    compList.Add(pair.Value);
                }
            }
            if (compList == null) return;
            for (int i = compList.Count - 1; i >= 0; i--)
            {
                RemoveComponent(compList[i], true);
            }
        }
        /// <summary>
        /// 按名称删除
        /// </summary>
        /// <param name="compName"></param>
        public void RemoveComponent(string compName)
        {
            IComponent comp = null;
            m_ComponentDic.TryGetValue(compName, out comp);
            RemoveComponent(comp, true);
        }

        /// <summary>
        /// 按照组件删除
        /// 一般不由外部调用;
        /// </summary>
        /// <param name="comp"></param>
        /// <param name="removeFormDic">是否从字典中移除, 如果是通过RemoveComponent传入的组件那么这个参数为true, 否则为false</param>
        public virtual void RemoveComponent(IComponent comp, bool removeFormDic)
        {
            // Components owned by another object, or with no owner, are left untouched.
            if (comp == null || comp.owner != this) return;
            if (removeFormDic)
            {
                m_ComponentDic.Remove(comp.compName);
            }
            // Removed runs while owner still points here; the owner is cleared only after it.
            comp.Removed();
            comp.owner = null;
            // Only Component instances go back to the pool; other IComponent implementations are
            // just detached.
            if (comp is Component)
                GI.soMgr.RecycleComp(comp as Component);
        }

        public virtual void RemoveAllComps()
        {
            foreach (KeyValuePair<string, IComponent> pair in m_ComponentDic)
            {
                // Passing false leaves the dictionary unchanged during enumeration; it is emptied
                // by a single Clear afterwards.
                this.RemoveComponent(pair.Value, false);
            }
            m_ComponentDic.Clear();
        }
        #endregion
    }
}
