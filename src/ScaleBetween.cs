/*
 * Cycles localScale through scales. Each frame it moves at most lerpRateRate toward the current
 * entry, scaled by Time.deltaTime when timeDependent is set, then advances lerpInd once the scale
 * matches.
 */
using UnityEngine;

public class ScaleBetween : MonoBehaviour {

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
            // The modulo wraps the index, so two scales alternate 0, 1, 0.
            lerpInd = (lerpInd + 1) % scales.Length;
        }

    }
}
