using UnityEngine;

public class LerpToObj : MonoBehaviour {
    public Transform objToFollow;
    public float multiLerp;
    public GameObject lookAt;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {
        // Closes deltaTime*multiLerp of the gap each frame, e.g. 0.02*5 moves 10%, so it eases in.
        transform.position = Vector3.Lerp(transform.position, objToFollow.position, Time.deltaTime * multiLerp);
        if (lookAt != null)
        {
            transform.LookAt(lookAt.transform.position);
        }
	}
}
