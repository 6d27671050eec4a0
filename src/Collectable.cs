/*
 * When a collider tagged Player enters this trigger, in 2D or 3D, it destroys destroyOnCollect
 * (this object by default) and spawns instantiateOnCollect. It then adds val to the PlayerPrefs
 * integer named nameOfStat. Subclasses change collection by overriding the ProcessCollection
 * overloads that take a collider.
 */
using UnityEngine;

public class Collectable : MonoBehaviour {

    public GameObject destroyOnCollect;
    public GameObject instantiateOnCollect;
    public string nameOfStat = string.Empty;
    public int val = 1;
    // Use this for initialization
    void Start() {
        if (destroyOnCollect == null) {
            destroyOnCollect = gameObject;
        }
    }

    // Update is called once per frame
    void Update() {

    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Player")) {
            ProcessCollection(other);
            // GetInt returns 0 for a missing key, so the first pickup with val 1 stores 1.
            PlayerPrefs.SetInt(nameOfStat,PlayerPrefs.GetInt(nameOfStat) + val);
        }
    }

    private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player")) {
            ProcessCollection(other);
            PlayerPrefs.SetInt(nameOfStat, PlayerPrefs.GetInt(nameOfStat) + val);
        }
    }

    public virtual void ProcessCollection(Collider2D other) { ProcessCollection(); }
    public virtual void ProcessCollection(Collider other) { ProcessCollection(); }
    public virtual void ProcessCollection() {
        Destroy(destroyOnCollect);
        if (instantiateOnCollect != null) {
            // Destroy only takes effect after the frame, so this transform is still readable here
            // even when it was just destroyed.
            Instantiate(instantiateOnCollect, transform.position, transform.rotation);
        }
    }
}
