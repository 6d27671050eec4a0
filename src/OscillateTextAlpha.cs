/*
 * Pulses a Text's alpha between minMaxRate.x and minMaxRate.y at the rate in minMaxRate.z. By
 * default it uses real time, so the pulse keeps going while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class OscillateTextAlpha : MonoBehaviour {
    public Text text;
    public Vector3 minMaxRate;
    public bool realTime = true;
    // Use this for initialization
    void Start() {
        if (text == null) {
            text = gameObject.GetOrAddComponent<Text>();
        }
    }

    // Update is called once per frame
    void Update() {
        Color c = text.color;
        float time = realTime? Time.realtimeSinceStartup : Time.timeSinceLevelLoad;
        // With x 0.2 and y 1, alpha runs from 0.2 to 1 and peaks every π/z seconds.
        c.a = Mathf.Abs( Mathf.Cos(time*minMaxRate.z)) * (minMaxRate.y - minMaxRate.x) + minMaxRate.x;
        text.color = c;
    }
}
