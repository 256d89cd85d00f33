using UnityEngine;

public static class Searcher
{
    /// <summary>
    /// The first T on t or on one of its parents, going up.
    /// </summary>
    public static T FindUp<T>(Transform t) where T : Component
    {
        for (; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null)
                return c;
        }
        return null;
    }
}
