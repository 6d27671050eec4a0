/*
 * Enables triggerSCript the first time the run's currDistance exceeds the stored maxDistance, both
 * read from PlayerPrefs each frame. On player death it moves this object's local x to the larger
 * of the two, marking the record.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FlareOnPassMax : MonoBehaviour
{
    public bool happend;
    public MonoBehaviour triggerSCript;
    // Use this for initialization
    void Start()
    {
        GameManagerSpacy.gameManager.playerDeath += OnPlayerDeath;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetFloat("currDistance") > PlayerPrefs.GetFloat("maxDistance") && !happend)
        {
            Debug.Log("FlareOnPassMax");
            // Setting happend first keeps the enabling to once per component lifetime.
            happend = true;
            triggerSCript.enabled = true;
        }
    }

    public void OnPlayerDeath()
    {
        Vector3 lPos = transform.localPosition;
        lPos.x = Mathf.Max(PlayerPrefs.GetFloat("maxDistance"), PlayerPrefs.GetFloat("currDistance"));
        transform.localPosition = lPos;
    }
}
