/*
 * Each physics step casts a ray from the body along its direction of travel, limited to the layer
 * named by hitLayerName and to rayDsit in length, and pushes the body away with deflectForce when
 * something is hit. If the body's own position lies inside the hit collider, the push points from
 * that collider's transform to the body; otherwise it follows the hit's surface normal. stHit
 * keeps the last hit distance, and hitter flags the inside case.
 */
using UnityEngine;

using Utilities;



public class AvoidPlanets : MonoBehaviour

{



    public float rayDsit;

    public string hitLayerName;

    public Rigidbody2D rigidbody2D;

    public float deflectForce = 2;

    public float forceInside = 2;

    public float stHit;

    public bool hitter;

    public bool debugging;



    void Start()

    {

        rigidbody2D = GetComponent<Rigidbody2D>();

    }



    // FixedUpdate is called once per physics step, so the push does not depend on the frame rate

    void FixedUpdate()

    {

        Vector3 dir = rigidbody2D.velocity.normalized;

        RaycastHit2D hit = Physics2D.Raycast(transform.position.ToVec2(), dir.ToVec2(), rayDsit, 1 << LayerMask.NameToLayer(hitLayerName));



        // Reset every step, so it only reports a hit from the current step.
        hitter = false;

        if (hit.collider != null)

        {

            if (hit.collider.OverlapPoint(transform.position.ToVec2()))
            {

                hitter = true;
                stHit = hit.distance;

                // This only changes the normal in the local copy of the hit, since RaycastHit2D is
                // a struct. Inside a collider the ray's own normal is not used, so the away
                // direction comes from the collider's position instead.
                hit.normal = (transform.position - hit.collider.transform.position).normalized;
                rigidbody2D.AddForce(hit.normal.normalized * deflectForce);

                if (debugging)
                {

                    Debug.DrawRay(hit.point, hit.normal.normalized * (rayDsit), Color.blue);
                    Debug.DrawRay(hit.point, hit.normal.normalized * (rayDsit / 10f), Color.white, 0.5f);
                }

            }

            else
            {

                if (debugging)
                {

                    Debug.DrawRay(hit.point, hit.normal.normalized * (rayDsit), Color.blue);
                    Debug.DrawRay(transform.position, dir * hit.distance, Color.white, 0.5f);
                }
                stHit = hit.distance;
                rigidbody2D.AddForce(hit.normal.normalized * deflectForce);

            }



        }

        else

        {

            if (debugging)

                Debug.DrawRay(transform.position, dir * (rayDsit), Color.white, 0.5f);

        }



    }



}
