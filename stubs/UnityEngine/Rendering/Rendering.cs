// Stand-in for Unity's rendering types (materials, shaders, textures, meshes, sprites, renderers, cameras): they hold the values set on them and draw nothing.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0, Default = 7 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        { this.width = width; this.height = height; this.depth = depth; this.format = format; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public void Release() { }
    }

    public sealed class Sprite : Object { }
    public sealed class Mesh : Object { }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> Ids = new Dictionary<string, int>();
        static readonly Dictionary<string, Shader> Found = new Dictionary<string, Shader>();
        internal static readonly Dictionary<int, object> Globals = new Dictionary<int, object>();

        public static int PropertyToID(string name)
        {
            if (!Ids.TryGetValue(name, out int id)) Ids[name] = id = Ids.Count + 1;
            return id;
        }

        public static Shader Find(string name)
        {
            // An unknown name gives a new, empty Shader here, never null. Unity's Shader.Find
            // returns null when no shader has that name.
            if (!Found.TryGetValue(name, out var s)) Found[name] = s = new Shader { name = name };
            return s;
        }

        public static void SetGlobalColor(int nameID, Color value) => Globals[nameID] = value;
    }

    public class Material : Object
    {
        readonly Dictionary<int, object> _props;
        static readonly int ColorId = Shader.PropertyToID("_Color");

        public Material(Shader shader) { this.shader = shader; _props = new Dictionary<int, object>(); }
        public Material(Material source)
        {
            shader = source.shader; name = source.name;
            _props = new Dictionary<int, object>(source._props);
        }

        public Shader shader { get; set; }
        public Color color { get => GetColor(ColorId); set => SetColor(ColorId, value); }

        public void SetColor(int nameID, Color value) => _props[nameID] = value;
        public Color GetColor(int nameID) => _props.TryGetValue(nameID, out var v) && v is Color c ? c : Color.white;
        public Color GetColor(string name) => GetColor(Shader.PropertyToID(name));
        public void SetFloat(int nameID, float value) => _props[nameID] = value;
        // Offset and scale are kept under their own keys beside the texture's id.
        public void SetTextureOffset(int nameID, Vector2 value) => _props[-2 * nameID] = value;
        public void SetTextureScale(int nameID, Vector2 value) => _props[-2 * nameID - 1] = value;
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color color)
        {
            Color32 c = color;
            return string.Format(CultureInfo.InvariantCulture, "{0:X2}{1:X2}{2:X2}", c.r, c.g, c.b);
        }
    }

    public class Renderer : Component
    {
        [System.NonSerialized] Material _instance;
        public Material sharedMaterial { get; set; }
        // As in Unity: the first read makes this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (_instance == null || !ReferenceEquals(_instance, sharedMaterial))
                {
                    // The copy keeps the shared material's name here. Unity adds an " (Instance)"
                    // suffix to the name of a renderer's material instance.
                    _instance = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial);
                    sharedMaterial = _instance;
                }
                return _instance;
            }
            set { sharedMaterial = value; _instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class Camera : Behaviour
    {
        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        public RenderTexture targetTexture { get; set; }
        public void SetReplacementShader(Shader shader, string replacementTag) { }
    }
}
