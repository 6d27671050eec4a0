using UnityEngine;

/// <summary>
/// Offers a trial ship while an active, unowned costume exists.
/// </summary>
public class TryShip : MonoBehaviour
{
    public AllCostumeData allCostumeData;

    public bool CanGetShip()
    {
        CostumeInfo cosInfo;
        return allCostumeData.GetCostumeInfoForActiveUnowned(out cosInfo);
    }
}
