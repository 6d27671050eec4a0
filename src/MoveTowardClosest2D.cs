/*
 * Works like MoveTowardClosest but for 2D bodies. Tagged objects that enter the trigger after
 * dontAddForSec are added once to inTrigger. Each physics step, the Rigidbody2D is pushed by speed
 * toward the closest one. With forgetWhenLeave set, objects are dropped when they exit; otherwise
 * they stay once added.
 */
using UnityEngine;
using System.Collections.Generic;
public class MoveTowardClosest2D : MonoBehaviour
{
    private List<GameObject> collidedWithoutTag = new List<GameObject>();
    private List<GameObject> collidedWithTag = new List<GameObject>();

    public string[] tagsToCollide;
    public float speed;
    public List<GameObject> inTrigger = new List<GameObject>();
    public Rigidbody2D rigidBody2D;
    public GameObject follow;
    private float startTime;

    //Defaults to true.
    [Tooltip("Dictates if things that are seen are \"forgotten\" when they leave sight.")]
    public bool forgetWhenLeave = true;
    public float dontAddForSec = 1f;
    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
        // A body assigned in the inspector is kept, so the force can drive a body on another
        // object.
        if (rigidBody2D == null)
        {
            rigidBody2D = GetComponent<Rigidbody2D>();
        }
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        inTrigger.Remove(null);
        follow = GetClosest();
        if (follow)
        {
            // The direction is normalized, so distance does not change the push. The Vector3 is
            // passed as a Vector2, which drops z.
            rigidBody2D.AddForce((follow.transform.position - transform.position).normalized * speed);
        }
    }

    public GameObject GetClosest()
    {
        GameObject closest = null; float dist = float.MaxValue;
        while (inTrigger.Contains(null))
            inTrigger.Remove(null);
        foreach (GameObject i in inTrigger)
        {
            // Distance is measured in 3D, so a z offset counts toward it.
            float p = (transform.position - i.transform.position).magnitude;
            if (p < dist)
            {
                // The strict comparison keeps the first of equal distances. An empty list returns
                // null, and FixedUpdate skips the force.
                dist = p;
                closest = i;
            }
        }
        return closest;
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (Time.time - startTime < dontAddForSec)
        {
            return;
        }
        foreach (string s in tagsToCollide)
        {
                // The Contains check keeps an object with several colliders to a single entry.
                if (!inTrigger.Contains(col.gameObject) && col.gameObject.CompareTag(s))
                {
                    inTrigger.Add(col.gameObject);
                }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    { 
        if(!forgetWhenLeave)
        return;
        foreach (string s in tagsToCollide)
        {
            if (col.gameObject.CompareTag(s))
            {
                inTrigger.Remove(col.gameObject);
            }
        }
    }
}
