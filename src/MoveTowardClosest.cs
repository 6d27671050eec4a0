/*
 * Steers a Rigidbody toward the nearest tagged object it has noticed in its trigger.
 * OnTriggerEnter fills inTrigger once dontAddForSec has passed, ignoring the spawner and
 * duplicates. FixedUpdate picks the closest entry each physics step and applies speed as a force
 * toward it. Collisions are sorted into collidedFish for tagged objects and collidedNoDam for the
 * rest.
 */
using UnityEngine;
using System.Collections.Generic;
public class MoveTowardClosest : MonoBehaviour {

    public List<GameObject> collidedNoDam = new List<GameObject>();
    public List<GameObject> collidedFish = new List<GameObject>();

    public string[] tagsToCollide;
    public float speed;
    public List<GameObject> inTrigger = new List<GameObject>();
    Rigidbody rigidBody;
    public GameObject follow;
    public GameObject spawner;
    float startTime;

    public bool followWhenLeave = true;
    public float dontAddForSec = 1f;
    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
        rigidBody = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        inTrigger.Remove(null);
        follow = GetClosest();
        if (follow)
        {
            // Self minus target, negated, points at the target. The force does not grow with
            // distance.
            rigidBody.AddForce((this.transform.position - follow.transform.position).normalized * -speed);
        }
    }

    public GameObject GetClosest()
    {
        GameObject closest = null; float dist = float.MaxValue;
        // This loops because Remove takes out only the first null each time.
        while (inTrigger.Contains(null))
            inTrigger.Remove(null);
        foreach (GameObject i in inTrigger)
        {
            float p = (transform.position - i.transform.position).magnitude;
            // The strict comparison keeps the earlier of two equally close objects. An empty list
            // returns null, and FixedUpdate then applies no force.
            if (p < dist)
            {
                dist = p; closest = i;
            }
        }
        return closest;
    }


    public void OnCollisionEnter(Collision col)
    {
        foreach (string s in tagsToCollide)
        {
            // Only the first matching tag counts. The return stops a tagged object from also being
            // added to collidedNoDam.
            if (!collidedFish.Contains(col.gameObject) && col.gameObject.CompareTag(s))
            {
                collidedFish.Add(col.gameObject);
                return;
            }
        }
        collidedNoDam.Add(col.gameObject);
        return;
    }

    public void OnCollisionExit(Collision col)
    {
        foreach (string s in tagsToCollide)
        {
            if (col.gameObject.CompareTag(s))
            {
                collidedFish.Remove(col.gameObject);
                return;
            }
        }
        collidedNoDam.Remove(col.gameObject);
        return;
    }

    public void OnTriggerEnter(Collider col)
    {
        if (Time.time - startTime < dontAddForSec)
        {
            return;
        }
        foreach (string s in tagsToCollide)
        {
            if (spawner != col.gameObject && !inTrigger.Contains(col.gameObject) && col.gameObject.CompareTag(s))
            {
                inTrigger.Add(col.gameObject);
            }
        }
    }

    public void OnTriggerExit(Collider col)
    {
        // With followWhenLeave set, exits are ignored, so objects stay in inTrigger once added.
        if (followWhenLeave) { return; }
        foreach (string s in tagsToCollide)
        {
            if (spawner != col.gameObject && col.gameObject.CompareTag(s))
            {
                inTrigger.Remove(col.gameObject);
            }
        }
    }
}
