/*
 * Makes a solid collider passable for a while after something hits it. After timeTilDeactivate
 * seconds the collider becomes a trigger and the sprite hides. If reactivate is set, it turns
 * solid and visible again timeTilReactivate seconds later. stuffInside records what is inside the
 * trigger, so the collider never closes on an object; wantToClose defers the close until the last
 * exit.
 */
using UnityEngine;
using Utilities;
using System.Collections.Generic;
public class TempDisableOnCollision : MonoBehaviour {

    public float timeTilDeactivate;
    public float timeTilReactivate;
    Collider colliderToToggle;
    SpriteRenderer rendererToToggle;
    bool wantToClose = false;
    public bool reactivate = true;

    public List<GameObject> stuffInside = new List<GameObject>();
	// Use this for initialization
	void Start () {
        colliderToToggle = GetComponent<Collider>();
        rendererToToggle = GetComponentInChildren<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnCollisionEnter(Collision collision)
    {
        // Hits while the collider is already a trigger schedule nothing. Each hit during the first
        // delay schedules another pair of callbacks.
        if (colliderToToggle != null && !colliderToToggle.isTrigger)
        {

            Utilites.utilites.StartCooldown(timeTilDeactivate, () =>
            {
                colliderToToggle.isTrigger = true;
                rendererToToggle.enabled = false;
            });
            if (reactivate)
            {
                Utilites.utilites.StartCooldown(timeTilDeactivate + timeTilReactivate, () =>
                {
                    if (stuffInside.Count == 0)
                    {
                        colliderToToggle.isTrigger = false;
                        rendererToToggle.enabled = true;
                    }
                    else
                    {
                        // OnTriggerExit finishes the close once stuffInside is empty.
                        wantToClose = true;
                    }


                });
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // The Contains checks keep one entry per object, even when it has several colliders.
        if (!stuffInside.Contains(other.gameObject))
        {
            stuffInside.Add(other.gameObject);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (stuffInside.Contains(other.gameObject))
        {
            stuffInside.Remove(other.gameObject);
        }
        if(wantToClose && stuffInside.Count == 0)
        {
            rendererToToggle.enabled = true;
            wantToClose = false;
            colliderToToggle.isTrigger = false;
        }
    }
}
