/*
 * Hands out pooled List<T> instances per element type through UnityEngine.UI's ObjectPool; lists
 * are cleared on Release, so Get returns an empty list.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// List池
/// </summary>
/// <typeparam name="T"></typeparam>
internal static class ListPool<T>
{
	private static readonly ObjectPool<List<T>> s_ListPool = new ObjectPool<List<T>>(null, l => l.Clear());

	public static List<T> Get()
	{
		return s_ListPool.Get();
	}

	public static void Release(List<T> toRelease)
	{
		s_ListPool.Release(toRelease);
	}
}
