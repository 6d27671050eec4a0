// Part of the engine stand-in (stubs/): stands in for the engine's rendering objects (renderers, sprites,
// textures, materials, lights, particle systems). Plain state holders; only Texture2D.LoadImage reads its
// input, taking the size from the PNG header.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (data == null || data.Length < 24)
                return false;
            for (int i = 0; i < signature.Length; i++)
                if (data[i] != signature[i])
                    return false;
            width = ReadBigEndian(data, 16);
            height = ReadBigEndian(data, 20);
            return true;
        }

        static int ReadBigEndian(byte[] data, int at)
        {
            return (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        // As in the engine, pivot is given normalized and kept in pixels within rect.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            sprite.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            return sprite;
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float spotAngle = 30f;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float emissionRate = 10f;
    }
}
