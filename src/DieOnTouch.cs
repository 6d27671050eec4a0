/*
 * Calls the game manager's PlayerDie when the player touches this enabled object, by trigger only
 * if it is tagged SuperNova and by collision for any tag.
 */
using UnityEngine;

public class DieOnTouch : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void OnTriggerEnter2D(Collider2D col)
    {
        if(transform.CompareTag("SuperNova") && col.CompareTag("Player") && enabled)
        {
            GameManagerSpacy.gameManager.PlayerDie();
        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.CompareTag("Player") && enabled)
        {
            GameManagerSpacy.gameManager.PlayerDie();
            Debug.Log("DieOnTouch: OnCollisionEnter2D");
            if (transform.CompareTag("Asteroid"))
            {
                // Pushes the asteroid away from the player, scaled by their distance; player at
                // (0,0) and asteroid at (2,0) give impulse (3000,0).
                GetComponent<Rigidbody2D>().AddForce(-1500f * (col.transform.position - transform.position), ForceMode2D.Impulse);
            }
        }
        
    }
}
