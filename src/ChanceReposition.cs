using UnityEngine;

public class ChanceReposition : MonoBehaviour {
	public Vector3 newLocalPos;
	public float chanceOfChange = .5f;

	// Use this for initialization
	void Start () {
		// Rolled once per instance. With 0.5, about half of the spawned copies take newLocalPos.
		if (Random.Range (0f, 1f) < chanceOfChange)
        {
            transform.localPosition = newLocalPos;
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
