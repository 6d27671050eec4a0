/*
 * Moves this object ahead along x in steps of distPosMulti: once at Start, and again each time the
 * Player's collider enters its trigger. For example, starting at x 0 with 2500, it sits at 2500
 * after Start and at 5000 after the first touch.
 */
using UnityEngine;



    public class SetPosAtNextDist : MonoBehaviour
    {
        public float distPosMulti = 2500;
        protected int numChanges;

        public virtual void Start()
        {
            Debug.Log("ChangePosition Start" + distPosMulti);
            Vector3 pos = transform.position;
            pos.x += distPosMulti;
            transform.position = pos;
        }

        public virtual void Update()
        {


        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == "Player")
            {
                ChangePosition();
            }
        }

        public virtual void ChangePosition()
        {
            // Counts moves made after Start, for use by subclasses and the log.
            numChanges++;
            Debug.Log("SetPosAtNextDist: ChangePosition" + numChanges);
            Vector3 pos = transform.position;
            pos.x += distPosMulti;
            transform.position = pos;

        }



    }
