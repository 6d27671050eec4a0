/*
 * Trigger that spins and pushes away asteroids entering it, harder the closer they are in height
 * and the slower they move.
 */
using UnityEngine;



public class SpinCloseAsteroids : MonoBehaviour

{



    public float torque = 10;

    public float knockForce = 10;

    public ForceMode2D mode;

    public float otherVel;



    void Start()

    {



    }



    // Update is called once per frame

    void Update()

    {



    }



    void OnTriggerEnter2D(Collider2D col)

    {



        if (col.CompareTag("Asteroid"))

        {



            var rigid = col.GetComponent<Rigidbody2D>();



            // A vertical gap up to 7.5 gives full strength 1, a gap of 11.25 gives 0.5, and 15 or
            // more gives 0.
            float spinTorque = Mathf.Clamp01((1 - Mathf.Abs(col.transform.position.y - transform.position.y) / 15) * 2);



            // The sign sets the spin direction by whether the asteroid is below or above.
            float dir = col.transform.position.y - transform.position.y < 0 ? -1 : 1;



            otherVel = spinTorque;



            // Fast asteroids get less push: speed 10 gives 0.5, and 20 or more gives 0.
            float antiForce = 1 - Mathf.Clamp01(rigid.velocity.magnitude / 20);



            rigid.AddTorque(spinTorque * antiForce * dir * torque, mode);

            rigid.AddForce(spinTorque * antiForce * knockForce * (col.transform.position - transform.position).normalized, mode);





        }



    }

}
