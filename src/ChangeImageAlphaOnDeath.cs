/*
 * When the player dies, fades this object's Image alpha each frame by moveTowardAlphaPerSec,
 * clamped to 0..1. A positive rate fades in and a negative one fades out.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChangeImageAlphaOnDeath : MonoBehaviour {
    public Image image;
    public bool startFade;
    public float moveTowardAlphaPerSec = 1;
    // Use this for initialization
    void Start() {
        GameManagerSpacy.gameManager.playerDeath += OnPlayerDeath;
    }

    // Update is called once per frame
    void Update() {
        if (startFade) {
            Color c = image.color;
            c.a = Mathf.Clamp01(image.color.a + moveTowardAlphaPerSec * Time.deltaTime);
            image.color = c;
        }
    }

    public void OnPlayerDeath() {
        // Takes this object's own Image, replacing any Image set in the Inspector, before the fade
        // starts.
        image = GetComponent<Image>();
        startFade = true; 
    }
}
