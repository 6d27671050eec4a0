/*
 * Checks the sprite loaders against the image files. Run builds one object with a SpriteRenderer
 * and the chosen loader, lets setUp fill the loader's fields, then runs a frame. AssertSprite then
 * compares the sprite with the width and height that Size reads from the PNG header. A seed passed
 * to Run lets the random-file test reach different files, and the last tests cover reading text
 * lines and missing files.
 */
using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

// The loaders read Data/... relative to the current folder: the output folder, where Tests.csproj copies ../Data.
public class SpriteLoadingTests
{
    const string Static = "Data/Art/Obstacles/Static/";

    static T Run<T>(Action<T> setUp, int seed = 1) where T : MonoBehaviour
    {
        // The seed goes to the reset; the unnamed-sprite test relies on different seeds reaching
        // different files.
        Host.Reset(seed);
        T loader = null;
        Host.Build(() =>
        {
            GameObject go = new GameObject("Sprite");
            go.AddComponent<SpriteRenderer>();
            loader = go.AddComponent<T>();
            // setUp runs right after the loader is added and before the frame below, so its fields
            // are in place for that frame.
            setUp(loader);
        });
        Host.Frame();
        return loader;
    }

    // Width and height as the PNG header of the file gives them.
    static (int w, int h) Size(string path)
    {
        // A PNG starts with an 8-byte signature, then the IHDR chunk's 4-byte length and 4-byte
        // type, so width sits big-endian at bytes 16 to 19 and height at 20 to 23.
        byte[] b = File.ReadAllBytes(path);
        return ((b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19], (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]);
    }

    static void AssertSprite(Component loader, string file, float x, float y, float w, float h)
    {
        Sprite sprite = loader.GetComponent<SpriteRenderer>().sprite;
        Assert.NotNull(sprite);
        (int tw, int th) = Size(file);
        Assert.Equal((tw, th), (sprite.texture.width, sprite.texture.height));
        Assert.Equal((x, y, w, h), (sprite.rect.x, sprite.rect.y, sprite.rect.width, sprite.rect.height));
        Assert.True(x + w <= tw && y + h <= th, "the cut lies inside the image, as the engine requires");
        // Pivot is in pixels, so an 8 by 8 cut must have its pivot at (4, 4).
        Assert.Equal((w / 2, h / 2), (sprite.pivot.x, sprite.pivot.y));
    }

    [Fact]
    public void NamedSpriteTakesTheWholeImage()
    {
        var loader = Run<LoadSpriteFromFile>(l => l.loadSpriteName = "Rock");
        var (w, h) = Size(Static + "Rock.png");
        AssertSprite(loader, Static + "Rock.png", 0, 0, w, h);
        Assert.Same(loader.tex, loader.loadedSprite.texture);
    }

    [Fact]
    public void UnnamedSpriteTakesARandomFileOfTheFolderWithItsOwnExtension()
    {
        string[] files = Directory.GetFiles(Static).Select(Path.GetFileName).ToArray();
        // Between them, the twelve seeds must reach every file in the folder, because the distinct
        // sorted picks are compared with the full sorted file list.
        var picked = Enumerable.Range(1, 12).Select(seed =>
        {
            var loader = Run<LoadSpriteFromFile>(l => { }, seed);
            Assert.Contains(loader.loadSpriteName, files);
            var (w, h) = Size(Static + loader.loadSpriteName);
            AssertSprite(loader, Static + loader.loadSpriteName, 0, 0, w, h);
            return loader.loadSpriteName;
        }).Distinct().OrderBy(n => n);
        Assert.Equal(files.OrderBy(n => n), picked);
    }

    [Fact]
    public void SheetLoadersCutAWidthSquareAtEightWidthsUp()
    {
        // The cut comes from the width field (not the image's): Rect(0, width * 8, width, width).
        var sheet = Run<LoadSpriteSheetFromFile>(l => { l.loadSpriteName = "Whale"; l.width = 8; l.height = 4; });
        // Width 8 gives a cut at y = 8 * 8 = 64, 8 pixels square; the height field of 4 plays no
        // part.
        AssertSprite(sheet, "Data/Art/Whales/Whale.png", 0, 64, 8, 8);
        var named = Run<LoadRandomSpriteFromFile>(l => { l.loadSpriteName = "Whale"; l.width = 8; l.height = 4; });
        AssertSprite(named, "Data/Art/Whales/Whale.png", 0, 64, 8, 8);
    }

    [Fact]
    public void LoadLinesInFileReadsTheDataFileLines()
    {
        string file = "Data/LoadLinesTest.txt";
        // Mixed \n and \r\n endings check that no line keeps a trailing carriage return; the call
        // passes only the file name, so the Data/ prefix comes from the loader.
        File.WriteAllText(file, "first\nsecond line\r\nthird");
        // The finally removes the file even when the assertion fails, so later runs don't find it.
        try { Assert.Equal(new[] { "first", "second line", "third" }, GeneralLoading.LoadLinesInFile("LoadLinesTest.txt")); }
        finally { File.Delete(file); }
    }

    [Fact]
    public void AMissingFileThrows()
    {
        Assert.Throws<FileNotFoundException>(() => GeneralLoading.LoadLinesInFile("NoSuchFile.txt"));
        var printed = new System.Collections.Generic.List<string>();
        Action<string> print = Records.Print;
        // Print is redirected to collect output and restored in finally, so other tests keep the
        // original handler.
        Records.Print = printed.Add;
        try
        {
            // Each Start throws; the loop logs it and the renderer keeps no sprite.
            Assert.Null(Run<LoadSpriteFromFile>(l => l.loadSpriteName = "NoSuchSprite").GetComponent<SpriteRenderer>().sprite);
            Assert.Null(Run<LoadSpriteSheetFromFile>(l => l.loadSpriteName = "NoSuchSprite").GetComponent<SpriteRenderer>().sprite);
            Assert.Null(Run<LoadRandomSpriteFromFile>(l => l.loadSpriteName = "NoSuchSprite").GetComponent<SpriteRenderer>().sprite);
        }
        finally { Records.Print = print; }
        // One logged FileNotFoundException per loader, three in all.
        Assert.Equal(3, printed.Count(line => line.StartsWith("Exception: System.IO.FileNotFoundException")));
    }
}
