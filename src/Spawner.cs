/*
 * Creates copies of the spawn prefab at this position: one at once, then one every timeBetween
 * seconds, stopping after maxSpawned. Each copy can get a DeleteObj lifetime of timeDelete and a
 * starting 2D velocity.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
    public int maxSpawned = 25;
    public float timeBetween;
    public GameObject spawn;
    public bool deleteAfterXTime;

    public float timeDelete = 10000f;

    public int created;
    public bool kick;
    public float kickSpeed = 2;
    public Transform dirToKick;

	// Use this for initialization
	void Start () {
        InvokeRepeating("CreateSpawn", 0, timeBetween);
	}

    void CreateSpawn()
    {
        GameObject _spawn = GameObject.Instantiate(spawn);
        // A new instance has no parent, so its local position is the same as this world position.
        _spawn.transform.localPosition = transform.position;
        if (deleteAfterXTime)
        {
            DeleteObj _delObj = _spawn.GetComponent<DeleteObj>();
            if (_delObj == null)
            {
                _spawn.AddComponent<DeleteObj>();
                _delObj = _spawn.GetComponent<DeleteObj>();
            }
            // A DeleteObj already on the prefab is reused; only its timeTilDest is overwritten.
            _delObj.timeTilDest = timeDelete;
        }
        if (kick)
        {
            Vector3 diff = transform.position - dirToKick.position;
            // The velocity points from dirToKick to this spawner and grows with their distance. A
            // difference of (1, 2) with kickSpeed 2 gives (2, 4).
            _spawn.GetComponent<Rigidbody2D>().velocity =
                new Vector2(diff.x, diff.y) * kickSpeed;
        }
        created++;
        // created counts every spawn this component has made, so repeating stops once the total
        // reaches maxSpawned.
        if (created >= maxSpawned)
        {
            CancelInvoke("CreateSpawn");
        }
    }
	
    // Update is called once per frame
	void Update () {
	
	}
}
