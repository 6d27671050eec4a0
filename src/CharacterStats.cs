using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Named float stats. A name that is a property of the component reads that property (so
/// PlayerStats gives "distance"); other names read what was set here, else the saved PlayerPrefs
/// int of that name (so "coins" shows the coins).
/// </summary>
public class CharacterStats : MonoBehaviour
{
    private Dictionary<string, float> stats = new Dictionary<string, float>();

    public float this[string name]
    {
        get
        {
            PropertyInfo property = GetType().GetProperty(name);
            if (property != null)
            {
                return System.Convert.ToSingle(property.GetValue(this, null));
            }
            float value;
            if (stats.TryGetValue(name, out value))
            {
                return value;
            }
            return PlayerPrefs.GetInt(name);
        }
        set
        {
            stats[name] = value;
        }
    }
}
