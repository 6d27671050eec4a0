/*
 * Places this object's local x at a distance stored in PlayerPrefs under propName.
 */
using UnityEngine;



    public class SetAtPlayerPrefValDist : MonoBehaviour
    {
        public string propName = "lastDistance";

        public virtual void Start()
        {
            Vector3 pos = transform.localPosition;
            // If the key does not exist, PlayerPrefs returns 0, so x becomes 0.
            pos.x = PlayerPrefs.GetFloat(propName);
            transform.localPosition = pos;
        }

        public virtual void Update()
        {


        }


    }
