/*
 * Turns this object to face the way its dependent transform moved since the last frame, easing the
 * rotation by lerpAmount per second. With no dependent set, it follows its own movement.
 */
using UnityEngine;

public class LookAtForwardDir : MonoBehaviour {
    Vector3 oldPos;
    public Transform dependent;
    public Vector3 up;
    // Use this for initialization
    void Start () {
        if(dependent == null){
            dependent = transform;
        }
	}
	
    public float lerpAmount = 4f;
	// Update is called once per frame
	void Update () {
	    
        
        if(dependent != null){

            // oldPos starts at the origin, so on the first frame the direction is the position
            // itself.
            Vector3 vel =  dependent.position - oldPos;
            if(Time.deltaTime > 0 && 
                vel.magnitude/Time.deltaTime > 0)
            {
                // The rotation is held until the game manager reports gameStarted, unless there is
                // no game manager.
                if(GameManagerSpacy.gameManager == null || GameManagerSpacy.gameManager.gameStarted){
                    transform.rotation = Quaternion.Lerp(
                        transform.rotation,
                        Quaternion.LookRotation(vel, up), Time.deltaTime * lerpAmount );}

            }
            oldPos = dependent.position;
        }

    }
}
