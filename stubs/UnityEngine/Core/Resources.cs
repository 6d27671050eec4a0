// Engine stand-in: Resources.Load reads Resources/<path>.txt from the current folder as a TextAsset, and
// gives null when there is no such file.
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine("Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }
}
