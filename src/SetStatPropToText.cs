/*
 * Shows a CharacterStats value as this object's Text, refreshed on every OnGUI call. The stats
 * default to those on the object tagged GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetStatPropToText : MonoBehaviour
{
    Text text;
    public string propName;
    public CharacterStats ps;
    // Use this for initialization
    void Start()
    {
        if (ps == null)
        {
            ps = GameObject.FindGameObjectWithTag("GameController").GetComponent<CharacterStats>();
        }
        text = gameObject.GetOrAddComponent<Text>();

    }

    void OnGUI()
    {
        // The cast truncates toward zero, so 3.9 shows as "3".
        text.text = ((int)ps[propName]) + string.Empty;
    }
}
