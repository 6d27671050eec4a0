using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Placeholder component; LoadFromFile takes a file name but does nothing yet.
/// </summary>
public class LoadingXMLData : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadFromFile(string fileName)
    {
    }

}
