using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of disabled components, handed back for reuse instead of adding new ones.
/// </summary>
public static class PoolerComponent<T> where T : Behaviour
{
    private static readonly Stack<T> _pool = new Stack<T>();

    //a pooled component, or null when the pool has none left alive
    public static T Get()
    {
        while (_pool.Count > 0)
        {
            T c = _pool.Pop();
            if (c != null)
                return c;
        }
        return null;
    }

    public static void Pool(T c)
    {
        c.enabled = false;
        _pool.Push(c);
    }
}
