/*
 * Tracks the tagged player's horizontal travel from where it stood at Start. It also swaps a
 * costume object attached to the player.
 */
using UnityEngine;



    public class PlayerStats : CharacterStats
    {
        public GameObject player;
        public GameObject currentCostume;

        public Vector3 startPos;

        public float distance
        {
            // Equals player x minus start x. For example, a start of 10 and a current x of 25
            // gives 15; moving left of the start gives a negative value.
            get { return -(startPos.x - player.transform.position.x); }
        }


        // Use this for initialization
        void Start()
        {
            // Start must run before distance or AttatchCostume are used, since both read player.
            player = GameObject.FindGameObjectWithTag("Player");
            startPos = player.transform.position;
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void AttatchCostume(GameObject newCostume)
        {
            if (currentCostume != null)
            {
                Destroy(currentCostume);
            }

            // Places the costume one unit lower in z than the player, parents it so it follows the
            // player, and clears its local rotation.
            Vector3 pos = player.transform.position;
            pos.z -= 1;
            newCostume.transform.position = pos;
            newCostume.transform.parent = player.transform;
            newCostume.transform.localRotation = Quaternion.Euler(0, 0, 0);
            currentCostume = newCostume;
        }

    }
