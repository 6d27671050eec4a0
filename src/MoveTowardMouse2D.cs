/*
 * While the left mouse button is held, it pushes this Rigidbody2D toward the point where the
 * cursor's ray meets the z = 0 plane, and moves debugPos to that point. The force grows with
 * distance up to maxForce.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class MoveTowardMouse2D : MonoBehaviour {
    #region public variables
    public Transform debugPos;
    #endregion

    #region private variables
    private Rigidbody2D thisRigidbody;
    public float maxForce;
    public float forceMulti;
    public float usedForce;
    #endregion

    #region unity functions
    // Use this for initialization
    void Start() {
        thisRigidbody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetMouseButton(0)) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Plane groundPlane = new Plane(Vector3.forward, 0);
            float rayDistance;
            if (groundPlane.Raycast(ray, out rayDistance)) {
                Vector3 point = ray.GetPoint(rayDistance);
                debugPos.position = point;
                Vector2 force = (point - thisRigidbody.transform.position).ToVec2();
                // Example: a distance of 5 with forceMulti 2 gives 10, which is then capped at
                // maxForce. usedForce keeps the result so it can be seen in the Inspector.
                float magForce = Mathf.Min( maxForce, force.magnitude*forceMulti);
                usedForce = magForce;
                // Multiplying by deltaTime keeps the push per second about the same whatever the
                // frame rate, since this runs in Update.
                thisRigidbody.AddForce(force.normalized * magForce * Time.deltaTime);

            }
        }
    }
    #endregion

    #region public functions
    public void ToggleEnabled() {
        enabled = !enabled;
    }
    #endregion
}
