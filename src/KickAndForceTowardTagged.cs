/*
 * Pulls 2D bodies toward the toward transform on every physics step, when their colliders carry
 * any tag in tagsForTrig. Each body gets an impulse when it leaves the trigger. Entries are stored
 * by the body's GameObject, so the force reaches the Rigidbody2D. ForceToUse is virtual, so
 * subclasses can change the force per object.
 */
using UnityEngine;
using System.Collections.Generic;

public class KickAndForceTowardTagged : MonoBehaviour {

    public bool isIt3D;
    public string[] tagsForTrig;
    public List<GameObject> surroundingGOs = new List<GameObject>();
    public float forceToApply;
    public Transform toward;
    public float kickToApply;
    // Use this for initialization
    public float kickWhenLeaving;
    public virtual void Start()
    {
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Null entries cannot be removed inside the foreach. They are counted here and removed
        // afterwards, with one List.Remove(null) per counted entry.
        int count = 0;
        foreach (GameObject i in surroundingGOs)
        {
            if (i != null)
            {
                Vector3 forceToUse = ForceToUse(i);
                    // The Vector3 is passed as a Vector2, so its z part is dropped.
                    i.GetComponent<Rigidbody2D>().AddForce(forceToUse, ForceMode2D.Force);
            }
            else
            {
                count++;
            }
        }
        for (int j = 0; j < count; j++)
        {
            surroundingGOs.Remove(null);
        }
    }

    public virtual Vector3 ForceToUse(GameObject goEffected)
    {
        // Gives the unit vector from the object to toward, times forceToApply, so a positive value
        // pulls inward. For example, an object at (3,4), toward at the origin and forceToApply 2
        // give (-1.2,-1.6).
        return ((goEffected.transform.position - toward.position).normalized * -forceToApply);
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        Vector3 dir = (col.gameObject.transform.position - toward.position).normalized;
        foreach (string s in tagsForTrig)
        {
            // The tag is tested on the collider's object, but the rigidbody's object is what gets
            // stored; a collider without a body is skipped.
            if (col.gameObject.CompareTag(s) && !col.isTrigger && col.attachedRigidbody != null)
            {
                GameObject goTouching = col.attachedRigidbody.gameObject;
                surroundingGOs.Add(goTouching);
            }
        }
    }

    public void OnTriggerExit2D(Collider2D col)
    {
        if (col.attachedRigidbody != null)
        {
            GameObject goTouching = col.attachedRigidbody.gameObject;
            Vector3 dir = (goTouching.transform.position - toward.position).normalized;
            foreach (string s in tagsForTrig)
            {
                // Tested on the collider's object, as on entering.
                if (col.gameObject.CompareTag(s))
                {
                    // A positive kickWhenLeaving sends the leaving body back toward toward as a
                    // one-off impulse. Remove drops one list entry per matching tag.
                    col.attachedRigidbody.AddForce(dir * -kickWhenLeaving, ForceMode2D.Impulse);
                    surroundingGOs.Remove(goTouching);
                }
            }
        }
    }
}
