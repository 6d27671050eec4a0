/*
 * Blends the light colour and the camera background from their close colours to their far colours
 * by the ship's distance from the sun.
 */
using UnityEngine;



public class SunInfoBased : MonoBehaviour

{

    public Light light;

    public Transform ship;

    public Transform sun;



    public Color far;

    public Color close;



    public Vector3 distVals;



    public Camera camWithBGCol;

    public Color camBGClose;

    public Color camBGFar;



    void Start()

    {



    }



    // Update is called once per frame

    void Update()

    {



        float distance = (ship.position - sun.position).magnitude - distVals.x;

        // With x=10 and y=30, a distance of 20 gives t=0.5, a halfway blend; Color.Lerp clamps t
        // to the range 0 to 1.
        light.color = Color.Lerp(close, far, distance / (distVals.y - distVals.x));



        camWithBGCol.backgroundColor = Color.Lerp(camBGClose, camBGFar, distance / (distVals.y - distVals.x));



        // Overwritten each frame with the raw distance, for inspection.
        distVals.z = (ship.position - sun.position).magnitude;

    }

}
