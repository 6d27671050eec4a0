/*
 * Links a child object to its prefab root so factory removal can find it.
 */
using UnityEngine;

public class PrefabRoot : MonoBehaviour
{
    public GameObject rootOfThePF;
}
