/*
 * Only when the saved character selection is "doge", spawns caption prefabs at random points in
 * the box between minPos and maxPos every newPosEveryS seconds. Each caption gets a line from a
 * text resource and a random color from colors. Each SetRandomPos call schedules the next one
 * through the Utilites cooldown, and the chain ends once the player is dead.
 */
using Utilities;
using UnityEngine;
using UnityEngine.UI;

public class DogeText : MonoBehaviour
{
    public GameObject dogeTextPF;
    
    public bool setOnStart;
    public Transform minPos;
    public Transform maxPos;
    public string fileLocation = string.Empty;
    string[] lines;
    int ind;
    public float newPosEveryS = 1f;
    public Color[] colors;

    // Use this for initialization
    void Start()
    {
        // Returning right after Destroy keeps the rest of Start from loading the file for other
        // characters.
        if (PlayerPrefs.GetString("CharSelection") != "doge")
        {
            Destroy(gameObject);
            return;
        }
        // The path is relative to a Resources folder, so fileLocation "captions" loads
        // Resources/Data/captions.
        TextAsset thing = Resources.Load<TextAsset>("Data/" + fileLocation);
        // One caption per line of the resource file; a trailing newline adds none.
        lines = thing.text.TrimEnd().Split('\n');
        // SetRandomPos schedules the next caption itself, so only one chain runs.
        if (setOnStart)
        {
            SetRandomPos();
        }
        else
        {
            Utilites.utilites.StartCooldown(newPosEveryS, () =>
            {
                SetRandomPos();
            });
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public string GetDogeTextString()
    {
        ind += Random.Range(1, 4);
        ind = ind % lines.Length;
       
        return lines[ind];

    }

    public void SetRandomPos()
    {
        // Returning without scheduling a new cooldown is what ends the chain.
        if (GameManagerSpacy.gameManager.GetPlayerDead())
        {
            return;
        }
        Vector3 pos = new Vector3(Random.Range(minPos.position.x, maxPos.position.x),
                                  Random.Range(minPos.position.y, maxPos.position.y),
                                  Random.Range(minPos.position.z, maxPos.position.z));
        GameObject go = Instantiate(dogeTextPF, pos, Quaternion.identity);
        go.transform.parent = transform;
        // Reparenting keeps the world scale, so localScale is reset to one to make the caption
        // take this object's scale.
        go.transform.localScale = Vector3.one;
        go.transform.position = pos;
        Text goTxt = go.GetComponent<Text>();
        goTxt.text = GetDogeTextString();
        goTxt.color = colors[Random.Range(0, colors.Length)];
        Utilites.utilites.StartCooldown(newPosEveryS, () =>
        {
            SetRandomPos();
        });
    }
}
