/*
 * Loads an image from disk when the object starts and shows it as the sprite on the object's
 * SpriteRenderer. If no name is set, it picks a random file in the folder at path and stores that
 * file's name in loadSpriteName. Otherwise it reads the given name with ".png" added.
 */
using UnityEngine;
using System.IO;




public class LoadSpriteFromFile : MonoBehaviour
{
    public string loadSpriteName;
    public Sprite loadedSprite;
    public Texture2D tex;
    public string path = "Data/Art/Obstacles/Static/";

    void Start()
    {
        SpriteRenderer s = GetComponent<SpriteRenderer>();

        byte[] FileData = null;
        
        if (loadSpriteName == null || loadSpriteName == string.Empty)
        {
            FileInfo fileInfo;

            var info = new DirectoryInfo(path);
            var fileInfos = info.GetFiles();

            // The integer overload of Random.Range excludes its upper bound, so the index runs
            // from 0 to Length - 1.
            fileInfo = fileInfos[Random.Range(0, fileInfos.Length)];

            loadSpriteName = fileInfo.Name;
            
            FileData = File.ReadAllBytes(path + loadSpriteName);
        }
        else
        {
            FileData = File.ReadAllBytes(path + loadSpriteName + ".png");
        }


        // The 2x2 size is only a starting size, because LoadImage resizes the texture to the
        // decoded image.
        tex = new Texture2D(2, 2);
        tex.LoadImage(FileData);  

        // The rect covers the whole texture, and the pivot of (0.5, 0.5) centres the sprite on the
        // object.
        loadedSprite = 
            Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));

        s.sprite = loadedSprite;

        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
