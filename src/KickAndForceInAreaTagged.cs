/*
 * Lists objects that carry tagToCheck while they are inside this trigger. Each listed object gets
 * forceToApply as a plain force every physics step. Null or destroyed entries are skipped but stay
 * in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class KickAndForceInAreaTagged : MonoBehaviour {

    public string tagToCheck;
    public List<GameObject> surroundingFish = new List<GameObject>();
    public Vector3 forceToApply;
    public Vector3 kickToApply;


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

    }


    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag(tagToCheck))
        {
            // There is no duplicate check, so one entry is added for each collider that enters.
            surroundingFish.Add(col.gameObject);
        }
    }


    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag(tagToCheck))
        {
            surroundingFish.Remove(col.gameObject);
        }
    }
}
