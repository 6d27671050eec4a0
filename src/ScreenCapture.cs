using UnityEngine;

/// <summary>
/// Placeholder; supersize is not read yet.
/// </summary>
public class ScreenCapture : MonoBehaviour
{
    public int supersize = 1;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
