using UnityEngine;

/// <summary>
/// A symbol and the block placed for it.
/// </summary>
[System.Serializable]
public class PlacableBlock : KeyValForProcGen<char, GameObject> { }
