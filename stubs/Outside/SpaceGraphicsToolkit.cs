// Part of the stand-in (stubs/): stands in for the Space Graphics Toolkit components the scripts use. A
// gravity source is listed in AllGravitySources while enabled; a prominence only keeps its brightness.
using System.Collections.Generic;
using UnityEngine;

public class SgtGravitySource : MonoBehaviour
{
    public static List<SgtGravitySource> AllGravitySources = new List<SgtGravitySource>();

    public float Mass = 100f;

    private void OnEnable()
    {
        AllGravitySources.Add(this);
    }

    private void OnDisable()
    {
        AllGravitySources.Remove(this);
    }
}

public class SgtProminence : MonoBehaviour
{
    public float Brightness = 1f;
}
