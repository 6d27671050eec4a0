/*
 * Swings this object's local Y angle and its prominence's brightness along the absolute value of
 * cosine waves of real time, every frame.
 */
using UnityEngine;



    public class ModulateStarProminance : MonoBehaviour
    {

        public SgtProminence prom;

        public float adder;
        public float insideCosMulti;
        public float outsideCosMulti;

        public Vector2 maxMinY;

        public Vector3 minMaxRateBrightness;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            Vector3 eulers = transform.localEulerAngles;
            // The absolute cosine runs from 0 to 1, so the angle ranges from adder to adder +
            // outsideCosMulti, and insideCosMulti sets how fast it swings.
            eulers.y = outsideCosMulti * (Mathf.Abs(Mathf.Cos(Time.realtimeSinceStartup * insideCosMulti))) + adder;
            transform.localEulerAngles = eulers;
            // The target brightness runs from minMaxRateBrightness.x to .y at rate .z. The lerp
            // factor is realtime/1000, clamped to 1: at 100 s it closes 10% of the gap per frame,
            // and from 1000 s on it snaps to the target.
            prom.Brightness = Mathf.Lerp(prom.Brightness,Mathf.Abs(Mathf.Cos(Time.realtimeSinceStartup * minMaxRateBrightness.z)) * (minMaxRateBrightness.y - minMaxRateBrightness.x) + minMaxRateBrightness.x,Mathf.Clamp01(Time.realtimeSinceStartup/1000f));
        }
    }
