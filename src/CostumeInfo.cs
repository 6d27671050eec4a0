using UnityEngine;

/// <summary>
/// One costume; index is its position in AllCostumeData.costumes.
/// </summary>
[System.Serializable]
public class CostumeInfo
{
    public string id;
    public string title;
    public GameObject go;
    public bool active;
    public int index;

    /// <summary>
    /// Owned costumes have the PlayerPrefs int 1 under their id.
    /// </summary>
    public bool owned
    {
        get { return PlayerPrefs.GetInt(id) == 1; }
    }
}
