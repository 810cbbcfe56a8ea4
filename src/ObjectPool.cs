// Stack pool behind ListPool, and UIObjectPool's base.
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Get hands out a pooled element or a new one, then runs actionOnGet; Release runs
/// actionOnRelease and keeps the element for the next Get.
/// </summary>
public class ObjectPool<T> where T : new()
{
    private readonly Stack<T> m_Stack = new Stack<T>();
    private readonly UnityAction<T> m_ActionOnGet;
    private readonly UnityAction<T> m_ActionOnRelease;

    public ObjectPool(UnityAction<T> actionOnGet, UnityAction<T> actionOnRelease)
    {
        m_ActionOnGet = actionOnGet;
        m_ActionOnRelease = actionOnRelease;
    }

    public T Get()
    {
        T element = m_Stack.Count > 0 ? m_Stack.Pop() : new T();
        m_ActionOnGet?.Invoke(element);
        return element;
    }

    public void Release(T element)
    {
        m_ActionOnRelease?.Invoke(element);
        m_Stack.Push(element);
    }
}
