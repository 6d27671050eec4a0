/*
 * Turns toward each Euler rotation in rotations in turn, by at most rotTowRate degrees per frame,
 * or per second when timeDependent is set. It advances rotInd on arrival and loops back to the
 * first entry.
 */
using UnityEngine;

public class RotateBetween : MonoBehaviour {
    public int rotInd;
    public Vector3[] rotations;
    public bool timeDependent;
    public float rotTowRate = 1f;
    // Use this for initialization
    void Start () {
	}
	
    void Update () {
        float divid = timeDependent ? Time.deltaTime : 1;
        transform.rotation = Quaternion.RotateTowards(
           transform.rotation, Quaternion.Euler(rotations[rotInd]), rotTowRate * divid
        );
        // Quaternion equality is approximate, so arrival counts once the two rotations are within
        // a tiny angle.
        if (transform.rotation == Quaternion.Euler(rotations[rotInd]))
        {
            rotInd = (rotInd + 1) % rotations.Length;
        }

    }
}
