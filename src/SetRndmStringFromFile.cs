using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a random line from a text resource under Resources/Data.
/// </summary>
public class SetRndmStringFromFile : MonoBehaviour {
    public Text text;
    public string fileLocation = string.Empty;
    // Use this for initialization
    void Start() {
        TextAsset textAsset = (TextAsset)Resources.Load("Data/" + fileLocation);
        Debug.Log("Data\\" + fileLocation);
        // A trailing newline is trimmed first, so no empty final line can be picked.
        string[] file = textAsset.text.TrimEnd().Split('\n');
        text.text = file[Random.Range(0, file.Length)];
    }

    // Update is called once per frame
    void Update() {

    }
}
