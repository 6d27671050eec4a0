using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Put this one the gameobject (collider) of the limiting thing
/// </summary>
public class HandleLeavingScreen : MonoBehaviour {

    public float timeTilDeath; // Specifies death after certain seconds of being offscreen
    public int colliderInd; // The specific index of the current collider (of x2)
    public GameObject[] ColliderGOs;
    public Text[] textToPutWarning;

    private bool outsidePlayArea;
    public float timeWhenLeave = -100;

    void Start () {
        GameManagerSpacy.gameManager.playerDeath += PlayerDeath;
    }

    // Update is called once per frame
    void Update ()
    {
        if (outsidePlayArea)
        {
            if (Time.time - timeWhenLeave < timeTilDeath) // If time left
            {
                // Remaining seconds to one decimal: with 5 s allowed and 1.5 s elapsed it shows
                // 3.5.
                textToPutWarning[colliderInd].text = string.Format("{0:0.0}", (timeTilDeath - (Time.time - timeWhenLeave)));
            }
            else // Death
            {
                // Stays in this branch every frame until the player leaves the trigger.
                GameManagerSpacy.gameManager.PlayerDie();
                textToPutWarning[colliderInd].gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player") && enabled)
        {
            outsidePlayArea = true;
            // Above y 300 uses warning 0, otherwise 1, so textToPutWarning needs at least two
            // entries.
            if (col.transform.position.y > 300)
            {
                colliderInd = 0;
            }
            else
            {
                colliderInd = 1;
            }
            timeWhenLeave = Time.time;
            textToPutWarning[colliderInd].gameObject.SetActive(true);
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("Player") && enabled)
        {
            outsidePlayArea = false;
            textToPutWarning[colliderInd].gameObject.SetActive(false);
            // -100 marks "not outside"; only outsidePlayArea gates the countdown.
            timeWhenLeave = -100;
        }
    }

    void PlayerDeath()
    {
        // colliderInd keeps its last value after exit, so this hides the most recently used
        // warning.
        textToPutWarning[colliderInd].gameObject.SetActive(false);
    }
}
