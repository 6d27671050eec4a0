using UnityEngine;
using ProcGen;

public class UnlockableManager : MonoBehaviour {

    public ContinuousRooms continuousRooms;
   
    /// <summary>
    /// Each entry packs index, on time and off time into x, y and z.
    /// </summary>
    [Tooltip("index, on time, off time")]
    public Vector3[] onOffFroRooms;
    // Use this for initialization
    void Start () {
        UnlockBiomes();
    }
	
	// Update is called once per frame
	void Update () {
        UnlockBiomes();
    }


    public void UnlockBiomes()
    {
        float time = Time.timeSinceLevelLoad;
        foreach (Vector3 onOff in onOffFroRooms)
        {
            // Level prefab x is on from time y until time z.
            continuousRooms.prefabOn[(int)onOff.x] = time >= onOff.y && time < onOff.z;
        }
    }
}
