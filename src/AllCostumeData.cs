/*
 * Holds the inspector-assigned costume list, numbers each entry by its array position on Awake,
 * and answers lookups by id or by index. Id lookups are linear ordinal scans that return the first
 * match. Unlocking writes PlayerPrefs keys named after costume ids with value 1, while ownership
 * checks here read the owned flag on each CostumeInfo.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class AllCostumeData : MonoBehaviour
{
    public CostumeInfo[] costumes;

    // Use this for initialization
    void Awake()
    {
        // After this loop each costume's index equals its array position, so an index from
        // GetIndexByID can be used on costumes directly.
        int ind = 0;
        foreach (CostumeInfo costume in costumes)
        {
            costume.index = ind++;
        }
        Debug.Log("AllCostumeData: Start");
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void UnlockAllCostumes()
    {
        foreach (CostumeInfo ci in costumes)
        {
            PlayerPrefs.SetInt(ci.id, 1);
        }
    }

    internal int GetIndexByID(string id)
    {
        CostumeInfo ci = GetCIByID(id);
        // -1 marks an unknown id.
        return (ci != null)? ci.index :-1;
    }

    internal CostumeInfo GetCIByID(string id)
    {
        foreach (CostumeInfo ci in costumes)
        {
            if (string.Equals(ci.id, id, System.StringComparison.Ordinal))
            {
                return ci;
            }
        }
        return null;
    }

    internal bool GetCostumeInfoForActiveUnowned(out CostumeInfo cosInfo)
    {
        List<CostumeInfo> lci = new List<CostumeInfo>();

        foreach (CostumeInfo ci in costumes)
        {
            if (ci.active && !ci.owned)
            {
                lci.Add(ci);
            }
        }
        if (lci.Count == 0)
        {
            cosInfo = null;
            return false;
        }
        else
        {
            // The integer Random.Range excludes its upper bound, so with 3 candidates it picks
            // index 0, 1 or 2.
            cosInfo = lci[UnityEngine.Random.Range(0, lci.Count)];
            return true;
        }
    }

    internal bool ContainsID(string id)
    {
        return GetCIByID(id) != null;
    }

    internal void SetIDOwned(string id)
    {
        PlayerPrefs.SetInt(id, 1);
    }

    internal bool IsValidOwndedIndex(int selected)
    {
        // Out-of-range values, including -1 from GetIndexByID, report not owned instead of
        // throwing.
        if(selected >= 0 && selected < costumes.Length)
        {
            return costumes[selected].owned;
        }
        return false;
    }
}
