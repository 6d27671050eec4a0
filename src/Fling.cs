using UnityEngine;
using Utilities;

public class Fling : MonoBehaviour
{
    public bool flipDir;
    private Rigidbody rb;
    private Vector3 last;
    private int currPos;
    public Utilites.CoolDownData timTilNewSwipe; // how much time until the ball is allowed to be flung again

    public float forceM = 0.001f; // multiply the force by this number

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // get the input info
        if (Input.GetMouseButtonDown(0))
        {
            last = Input.mousePosition;
            Utilites.utilites.StartCooldown(timTilNewSwipe);
        }
        if (Input.GetMouseButton(0))
        {
            // Force is applied only while the cooldown started at the press is still running; once
            // it becomes usable, dragging stops pushing.
            if (!timTilNewSwipe.canUse)
            {
                var delta = Input.mousePosition - last;
                var diff = new Vector2(delta.x, delta.y);
                if (flipDir)
                {
                    // Turns the drag a quarter turn counterclockwise, e.g. (10, 5) becomes (-5,
                    // 10).
                    diff = new Vector2(-(delta.y),delta.x);
                }
                rb.AddForce(diff / Time.fixedDeltaTime * forceM);
                // Resetting keeps each frame's force tied to that frame's movement only.
                last = Input.mousePosition;

            }
            
        }
        
    }
}
