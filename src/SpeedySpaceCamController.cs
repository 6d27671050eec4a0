/*
 * FollowTarget camera that eases toward the target plus offset, using a lerp rate that grows each
 * frame, and keeps the followed height between minY and maxY.
 */
using UnityEngine;

using UnityStandardAssets.Utility;



public class SpeedySpaceCamController : FollowTarget

{

    public Vector3 lerpStartEndGrowth;





    public float maxY;

    public float minY;



    Camera cam;



    public override void Start()

    {

        lerpRate = lerpStartEndGrowth.x;



        base.Start();



        cam = Camera.main;





    }





    public override void Update()

    {

        // With x=1, y=5 and z=2, the rate reaches 3 after one second and then stays capped at 5.
        lerpRate = Mathf.Clamp(lerpRate + lerpStartEndGrowth.z * Time.deltaTime, lerpStartEndGrowth.x, lerpStartEndGrowth.y);



        Vector3 followPos = target.position;

        followPos.y = Mathf.Clamp(followPos.y, minY, maxY);





        transform.position = Vector3.Lerp(transform.position, followPos + offset, Time.deltaTime * lerpRate);





    }

}
