/*
 * Tracks objects tagged Fish, plus one tagged Boat, while they are inside this trigger, and pushes
 * them by forceToApply on every physics step. Fish get a plain force, so heavier fish move less.
 * The boat gets the same vector as an acceleration, which ignores its mass.
 */
using UnityEngine;
using System.Collections.Generic;

public class KickAndForceInArea : MonoBehaviour {

    public GameObject boat;
    public List<GameObject> surroundingFish = new List<GameObject>();
    public Vector3 forceToApply;
    public Vector3 kickToApply;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        foreach (GameObject i in surroundingFish)
        {
            if (i != null)
            {
                i.GetComponent<Rigidbody>().AddForce(forceToApply);
            }
        }

        if (boat != null)
        {
            boat.GetComponent<Rigidbody>().AddForce(forceToApply, ForceMode.Acceleration);
        }
    }


    public void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("Fish"))
        {
            // There is no duplicate check. Each entry adds one item and each exit removes one, so
            // an object with several colliders inside is listed, and pushed, once per collider.
            surroundingFish.Add(col.gameObject);
        }
        else if(col.gameObject.CompareTag("Boat"))
        {
            // Only one boat is held. A second boat entering replaces the first, and any boat
            // leaving clears it.
            boat = col.gameObject;
        }
    }


    public void OnTriggerExit(Collider col)
    {
        if(col.gameObject.CompareTag("Fish"))
        {
            surroundingFish.Remove(col.gameObject);
        }
        else if(col.gameObject.CompareTag("Boat"))
        {
            boat = null;
        }
    }
}
