/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class LoadingJSONFile : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        
    }
}
