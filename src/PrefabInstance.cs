/*
 * Holds a prefab reference on a component that also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PrefabInstance : MonoBehaviour {
	
	public GameObject prefab;

	
}
