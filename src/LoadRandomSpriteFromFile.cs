/*
 * GeneralLoading reads a text file's lines from under the Data folder. LoadRandomSpriteFromFile
 * reads a PNG by name from Data/Art/Whales at Start and shows one square region of it on this
 * object's SpriteRenderer.
 */
using UnityEngine;

public static class GeneralLoading {
    public static string dataLoc = "Data";
    public static string[] LoadLinesInFile(string loc) {

        // ReadAllLines throws if the file is missing.
        return System.IO.File.ReadAllLines(dataLoc + "/" + loc);
    }
}
public class LoadRandomSpriteFromFile : MonoBehaviour {
    public string loadSpriteName;
    public Sprite loadedSprite;
    public Texture2D tex;
    public int width = 64;
    public int height = 64;
    // Use this for initialization
    void Start() {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        byte[] imgBytes = System.IO.File.ReadAllBytes("Data/Art/Whales/"+ loadSpriteName+".png");

        tex = new Texture2D(2, 2);
        tex.LoadImage(imgBytes);
        // The rect is width by width pixels, starting at y = width*8. With width 64 that is x
        // 0..64 and y 512..576, so the PNG must be at least 576 pixels tall.
        loadedSprite = Sprite.Create(tex, new Rect(0f, width * 8, width, width), new Vector2(.5f, .5f));
        spriteRenderer.sprite = loadedSprite;
    }

    // Update is called once per frame
    void Update() {

    }
}
