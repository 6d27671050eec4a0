using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Formats listed stats into a template string.
/// </summary>
public class PropToText : MonoBehaviour {
    public Text text;
    public string[] properties;
    public CharacterStats charStats;
    /// <summary>
    /// Placeholder count must not exceed the number of properties, or Format throws.
    /// </summary>
    public string baseStr = "You get {0} coins and \nmade it {1} meters!";
    public bool updateOnDeath = true;
    // Use this for initialization
    void Start () {
        if(text == null) {
            text = GetComponent<Text>();
        }
        SetText();
        if (updateOnDeath) { 
            GameManagerSpacy.gameManager.playerDeath += OnPlayerDeath;
        }
	}
	
	// Update is called once per frame
	public void Update () {
        // Refreshed every frame, so the death refresh is redundant but harmless.
        SetText();
	}

    // The game manager can outlive this text, so the handler is removed with it.
    void OnDestroy() {
        if (updateOnDeath) {
            GameManagerSpacy.gameManager.playerDeath -= OnPlayerDeath;
        }
    }

    public void OnPlayerDeath() {
        SetText();
    }

    public void SetText() {
        float[] vals = new float[properties.Length];
        for (int i = 0; i < properties.Length; i++) {
            vals[i] = charStats[properties[i]];
        }
        // Boxes floats so each fills a positional placeholder.
        text.text = string.Format(baseStr, System.Array.ConvertAll(vals, v => (object)v));
    }
}
