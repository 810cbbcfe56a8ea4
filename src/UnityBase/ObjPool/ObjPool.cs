// The project's own framework (UnityBase object pools).
using System;
using System.Collections.Generic;

namespace UnityBase.ObjPool
{
    /// <summary>
    /// ResetData runs when an object goes back to a pool; GiveUp when a full pool drops it.
    /// </summary>
    public interface IRecyclable
    {
        void ResetData();
        void GiveUp();
    }

    /// <summary>
    /// OnRecycleUse runs on every object a pool hands out, new or reused.
    /// </summary>
    public interface IRecycleUse
    {
        void OnRecycleUse();
    }

    public class RecyclableObj : IRecyclable
    {
        public virtual void ResetData()
        {
        }

        public virtual void GiveUp()
        {
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// Pool keyed by each object's own type, for a family of types sharing the base T; it keeps
    /// up to max free objects of each type, and creates objects only when asked for one.
    /// </summary>
    public class ObjTypePool<T> where T : class
    {
        private Dictionary<Type, Stack<T>> m_free = new Dictionary<Type, Stack<T>>();
        private int m_max;

        public ObjTypePool(int max = 128)
        {
            m_max = max;
        }

        public TT GetObj<TT>() where TT : T, new()
        {
            return (TT)GetObj(typeof(TT));
        }

        public T GetObj(Type type)
        {
            Stack<T> stack;
            T obj = m_free.TryGetValue(type, out stack) && stack.Count > 0 ? stack.Pop() : (T)Activator.CreateInstance(type);
            (obj as IRecycleUse)?.OnRecycleUse();
            return obj;
        }

        public void RecycleObj(T obj)
        {
            if (obj == null)
            {
                return;
            }
            IRecyclable rec = obj as IRecyclable;
            rec?.ResetData();
            Stack<T> stack;
            if (!m_free.TryGetValue(obj.GetType(), out stack))
            {
                stack = new Stack<T>();
                m_free[obj.GetType()] = stack;
            }
            if (stack.Count < m_max)
            {
                stack.Push(obj);
            }
            else
            {
                rec?.GiveUp();
            }
        }
    }

    /// <summary>
    /// Pool of one type.
    /// </summary>
    public class ObjPool<T> : ObjTypePool<T> where T : class, IRecyclable, new()
    {
        public ObjPool(int max) : base(max)
        {
        }

        public T GetObj()
        {
            return GetObj<T>();
        }
    }

    /// <summary>
    /// A plain container that doubles as a pool: GetObj takes the last item, or a new one when
    /// empty.
    /// </summary>
    public class ObjCon<T> : List<T> where T : new()
    {
        public T GetObj()
        {
            if (Count == 0)
            {
                return new T();
            }
            T obj = this[Count - 1];
            RemoveAt(Count - 1);
            return obj;
        }

        public void RecycleObj(T obj)
        {
            Add(obj);
        }
    }
}
