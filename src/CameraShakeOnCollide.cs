using UnityEngine;

/// <summary>
/// Starts a one-second camera shake on hard 3D collisions.
/// </summary>
public class CameraShakeOnCollide : MonoBehaviour {
    public CameraShake camShake;
    public float magThresh = 2;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void OnCollisionEnter(Collision coll) {
        if (enabled) {
            // Only impacts faster than magThresh shake the camera.
            if (coll.relativeVelocity.magnitude > magThresh) {
                camShake.StartShake(1);
            }
        }
    }
}
