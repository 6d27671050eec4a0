/*
 * Reads a named PNG from the whale art folder when the object starts. It then cuts one square
 * frame out of the image and shows it on the attached SpriteRenderer.
 */
using UnityEngine;
using System.IO;




public class LoadSpriteSheetFromFile : MonoBehaviour
{
    public string loadSpriteName;
    public Sprite loadedSprite;
    public Texture2D tex;
    public int width = 64;
    public int height = 64;




    void Start()
    {
        SpriteRenderer s = GetComponent<SpriteRenderer>();

        byte[] FileData;
        
        

        FileData = File.ReadAllBytes("Data/Art/Whales/" + loadSpriteName + ".png");


        tex = new Texture2D(2, 2);
        tex.LoadImage(FileData);  

        // The rect is in texture pixels, measured from the bottom-left. With width 64 it starts at
        // x 0, y 512 and is 64 by 64.
        loadedSprite = 
            Sprite.Create(tex, new Rect(0.0f, width * 8, width, width), new Vector2(0.5f, 0.5f));

        s.sprite = loadedSprite;

        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
