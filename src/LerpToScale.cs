using UnityEngine;
using DG.Tweening;

public class LerpToScale : MonoBehaviour {

	// Use this for initialization
    public Vector3 scaleToLerpTo;
    public float lerpRate = 1f;
    public float timeToTween = 1f;
	void Start () {
        // One tween from Start, reaching scaleToLerpTo after timeToTween seconds.
        transform.DOScale(scaleToLerpTo, timeToTween);
	}
	
	// Update is called once per frame
	void Update () {
	}

}
