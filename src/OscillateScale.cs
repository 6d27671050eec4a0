/*
 * Steps localScale toward scales[lerpInd] by lerpRateRate per frame, or per second when
 * timeDependent is set. On arrival it moves to the next entry, wrapping to 0 after the last.
 */
using UnityEngine;

public class OscillateScale : MonoBehaviour {
    public int lerpInd;
    public Vector3[] scales;
    public bool timeDependent;
    public float lerpRateRate = 1f;
    // Use this for initialization
    void Start () {
	}
	
    void Update () {
        float divid = timeDependent ? Time.deltaTime : 1;
        transform.localScale = Vector3.MoveTowards(
           transform.localScale, scales[lerpInd], lerpRateRate * divid
        );
        if (transform.localScale == scales[lerpInd])
        {
            // With three scales, for example, the index runs 0, 1, 2, 0.
            lerpInd = (lerpInd + 1) % scales.Length;
        }

    }
}
