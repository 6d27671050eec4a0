/*
 * When the player dies, fades this object's Text alpha each frame by moveTowardAlphaPerSec,
 * clamped to 0..1. A positive rate fades in and a negative one fades out.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChangeTextAlphaOnDeath : MonoBehaviour {
    public Text text;
    public bool startFade;
    public float moveTowardAlphaPerSec = 1;
	// Use this for initialization
	void Start () {
        GameManagerSpacy.gameManager.playerDeath += OnPlayerDeath;
	}
	
	// Update is called once per frame
	void Update () {
        if (startFade) {
            Color c = text.color;
            c.a = Mathf.Clamp01(text.color.a + moveTowardAlphaPerSec * Time.deltaTime);
            text.color = c;
        }
	}

    public void OnPlayerDeath() {
        // Takes this object's own Text, replacing any Text set in the Inspector, before the fade
        // starts.
        text = GetComponent<Text>();
        startFade = true;
    }
}
