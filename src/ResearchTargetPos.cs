/*
 * Drives a two-phase ship sequence once StartMotion is called. First this object advances by
 * moveRate each frame until its local x reaches maxPos.x, while the ship eases toward shipTarget.
 * Then shipTarget slides to its parent's origin, the spin decays, and done is set after a delay.
 * startPos is spun by rotAmount throughout.
 */
using UnityEngine;

public class ResearchTargetPos : MonoBehaviour
{

    public GameObject ship;
    public GameObject shipTarget;

    public Transform startPos;
    public float shipMoveLerp;
    public Transform endPos;

    public Vector3 moveRate;

    public Vector3 maxPos;

    private float timeStart;

    public bool motionStarted;
    public bool finalMotion;

    public Vector3 rotAmount;

    public MonoBehaviour bhScript;

    public float finalMoveVal;

    public float rotLerpMulti;

    public bool done;

    public float doneDelay = 0.5f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (motionStarted)
        {
            // Once finalMotion is set it stays true, so the second phase keeps running even if the
            // x position falls back below maxPos.x.
            if (transform.localPosition.x < maxPos.x && !finalMotion)
            {
                transform.Translate(moveRate);
                ship.transform.position = Vector3.Lerp(ship.transform.position, shipTarget.transform.position, Time.deltaTime * shipMoveLerp);
            }
            else
            {
                finalMotion = true;
                // Moves at finalMoveVal units per second toward the parent's origin and stops
                // exactly there. The ship keeps following it with the same easing as in the first
                // phase.
                shipTarget.transform.localPosition = Vector3.MoveTowards(shipTarget.transform.localPosition, Vector3.zero, finalMoveVal * Time.deltaTime);
                ship.transform.position = Vector3.Lerp(ship.transform.position, shipTarget.transform.position, Time.deltaTime * shipMoveLerp);
                // Only the z spin decays, so any x or y in rotAmount keeps turning startPos.
                rotAmount.z = Mathf.Lerp(rotAmount.z, 0, Time.deltaTime * rotLerpMulti);
                // This branch runs every frame, so a cooldown is requested each frame; each one
                // sets done after doneDelay seconds.
                Utilities.Utilites.utilites.StartCooldown(doneDelay, ()=>
                {
                    done = true;
                });
            }
            startPos.Rotate(rotAmount);
        }
    }

    public void StartMotion(GameObject ship)
    {
        motionStarted = true;
        this.ship = ship;
        // The target scale is read before shrinking, so LerpToScale grows the ship from a tenth of
        // its size back to its original scale.
        LerpToScale lerp = ship.AddComponent<LerpToScale>();
        lerp.lerpRate = 1;
        lerp.scaleToLerpTo = ship.transform.localScale;
        ship.transform.localScale = Vector3.one / 10;
        bhScript.enabled = true;
        ship.transform.position = startPos.position;
    }
}
