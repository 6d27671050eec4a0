// Part of the engine stand-in (stubs/): stands in for the engine's UI pieces the scripts touch (text, image,
// button) and Font. Plain state holders: values are kept for the scripts to read back, nothing is drawn.
namespace UnityEngine
{
    public class Font : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public int resizeTextMinSize = 10;
        public int resizeTextMaxSize = 40;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}
