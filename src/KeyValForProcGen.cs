/*
 * Serializable generic key/value pair with an on/off flag, active by default.
 */
using UnityEngine;
using UnityEditor;
using UnityEditor.SceneManagement;

[System.Serializable]
public class KeyValForProcGen<keyType, valueType>
{
    public keyType key;
    public valueType value;
    public bool active = true;


}
