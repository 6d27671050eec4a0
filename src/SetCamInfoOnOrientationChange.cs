/*
 * Each frame, sets the camera's orthographic size and rotation from the screen orientation. The
 * orientation comes from GameManagerSpacy's simulated value when simulation is on, otherwise from
 * the device.
 */
using UnityEngine;



    public class SetCamInfoOnOrientationChange : MonoBehaviour
    {
        public Camera cam;

        public Vector2 landscapeVertSize;

        public Vector3 landscapeRot;
        public Vector3 vertRot;


        // Use this for initialization
        void Start()
        {

            // Falls back to a Camera on the same object when none is assigned.
            if (cam == null)
            {
                cam = GetComponent<Camera>();
            }
        }

        // Update is called once per frame
        void Update()
        {
            ScreenOrientation orientation = GameManagerSpacy.simulatingOrientation ? GameManagerSpacy.simulatedOrientation : Screen.orientation;

            // Portrait uses landscapeVertSize.y and vertRot, and landscape uses .x and
            // landscapeRot. Any other orientation value leaves the camera as it was last set.
            if (orientation == ScreenOrientation.Portrait || orientation == ScreenOrientation.PortraitUpsideDown)
            {
                cam.orthographicSize = landscapeVertSize.y;
                transform.rotation = Quaternion.Euler(vertRot);
            }
            else if (orientation == ScreenOrientation.LandscapeLeft || orientation == ScreenOrientation.LandscapeRight)
            {
                cam.orthographicSize = landscapeVertSize.x;
                transform.rotation = Quaternion.Euler(landscapeRot);
            }
        }
    }
