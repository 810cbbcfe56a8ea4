/*
 * Keeps one static pool of List<T> per element type T; Get takes a list and Release hands one
 * back, and the pool is built with an action that clears a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public static class UIListPool<T>
    {
        // Object pool to avoid allocations.
        private static readonly UIObjectPool<List<T>> listPool = new UIObjectPool<List<T>>(null, l => l.Clear());

        public static List<T> Get()
        {
            return listPool.Get();
        }

        public static void Release(List<T> aRelease)
        {
            listPool.Release(aRelease);
        }
    }   
}
