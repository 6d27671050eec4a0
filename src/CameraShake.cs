using UnityEngine;

/// <summary>
/// Jitters the transform around the position captured when the shake starts.
/// </summary>
public class CameraShake : MonoBehaviour {
    // Transform of the camera to shake. Grabs the gameObject's transform
    // if null.
    public Transform camTransform;
    // How long the object should shake for.
    public float shakeForSec = 0;
    public float shakeAmount = 0.7f;
    public float decreaseMulti = 1;
    Vector3 originalPos;

    void Awake() {
        if (camTransform == null) {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable() {
        // Captured here and again in StartShake so jitter stays centred on the rest position.
        originalPos = camTransform.localPosition;
    }

    void Update() {
        if (shakeForSec > 0) {
            Vector3 newPos = originalPos + Random.insideUnitSphere * shakeAmount;
            camTransform.localPosition = newPos;
            // decreaseMulti of 2 ends a one-second shake in half a second.
            shakeForSec -= Time.deltaTime * decreaseMulti;
            // The shake ends with the camera back where it started.
            if (shakeForSec <= 0)
                camTransform.localPosition = originalPos;
        }

    }

    /// <summary>
    /// Overwrites any running shake rather than adding to it; a running shake keeps the rest
    /// position it started from.
    /// </summary>
    internal void StartShake(float shakeForSec) {
        if (this.shakeForSec <= 0)
            originalPos = camTransform.localPosition;
        this.shakeForSec = shakeForSec;
    }
}
