/*
 * Pulls objects inside this trigger toward the toward transform on every physics step. Fish and
 * Prop objects are listed, and a single Boat is held separately. The direction from each object to
 * toward is normalized, so the pull is the same at any distance. A negative forceToApply pushes
 * away instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class KickAndForceToward : MonoBehaviour {

    public GameObject boat;
    public List<GameObject> surroundingFish = new List<GameObject>();
    public float forceToApply;
    public Transform toward;
    public float kickToApply;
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
                // Fish and props use Acceleration mode, so they all respond alike whatever their
                // mass.
                i.GetComponent<Rigidbody>().AddForce(
                    (i.transform.position - toward.position).normalized * -forceToApply, ForceMode.Acceleration);
            }
        }

        if (boat != null)
        {
            // The boat gets the default Force mode, so a heavier boat moves less.
            boat.GetComponent<Rigidbody>().AddForce(
                (boat.transform.position - toward.position).normalized * -forceToApply);
        }
    }


    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Fish")||col.gameObject.CompareTag("Prop"))
        {
            surroundingFish.Add(col.gameObject);
        }
        else if(col.gameObject.CompareTag("Boat"))
        {
            boat = col.gameObject;
        }
    }


    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("Fish")||col.gameObject.CompareTag("Prop"))
        {
            surroundingFish.Remove(col.gameObject);
        }
        else if(col.gameObject.CompareTag("Boat"))
        {
            boat = null;
        }
    }
}
