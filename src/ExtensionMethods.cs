using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Extension methods used across the game's scripts.
/// </summary>
public static class ExtensionMethods
{
    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    public static Vector2 ToVec2(this Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }

    /// <summary>
    /// Cuts the part of the force along dir by perc: 1 removes it, 0 keeps it.
    /// </summary>
    public static Vector3 ReducePullInDirection(this Vector3 force, Vector3 dir, float perc)
    {
        Vector3 unitDir = dir.normalized;
        return force - unitDir * Vector3.Dot(force, unitDir) * perc;
    }

    /// <summary>
    /// Key to value of the active entries; PlacableBlock and IDedFactory lists use it.
    /// </summary>
    public static Dictionary<K, V> ToDictionary<K, V>(this IEnumerable<KeyValForProcGen<K, V>> entries)
    {
        Dictionary<K, V> dict = new Dictionary<K, V>();
        foreach (KeyValForProcGen<K, V> entry in entries)
        {
            if (entry.active)
            {
                dict[entry.key] = entry.value;
            }
        }
        return dict;
    }
}
