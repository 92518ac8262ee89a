// Stand-in for Unity's rendering components and assets: Camera, Renderer (MeshRenderer,
// SpriteRenderer, TrailRenderer), MeshFilter, Material, Shader, Sprite, Texture, RenderTexture, and the quality and
// render settings. Nothing is drawn; the screen print (Engine.Screen) reads their state. A
// picture (what a camera sees, in a render texture or read into a texture) is the screen print's
// world grid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Color backgroundColor = Color.black;
        public RenderTexture targetTexture;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera") && c.enabled);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var local = p - transform.position;
            float unit = Screen.height / (2 * orthographicSize);
            return new Vector3(Screen.width / 2f + local.x * unit, Screen.height / 2f + local.y * unit, local.z);
        }

        /// <summary>Renders now; a render texture shows what its camera sees whenever it is read.</summary>
        public void Render() { }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = Screen.height / (2 * orthographicSize);
            var pos = transform.position;
            return new Vector3(pos.x + (p.x - Screen.width / 2f) / unit, pos.y + (p.y - Screen.height / 2f) / unit, pos.z + p.z);
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        Dictionary<string, Color> colors = new Dictionary<string, Color> { ["_Color"] = Color.white };
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            colors = new Dictionary<string, Color>(source.colors);
            name = source.name;
        }
        public Color color { get => colors["_Color"]; set => colors["_Color"] = value; }
        public void SetColor(string property, Color value) => colors[property] = value;
        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : Color.clear;
        public bool HasColor(string property) => colors.ContainsKey(property);
    }

    /// <summary>Per-renderer material values; nothing here reads them.</summary>
    public class MaterialPropertyBlock { }

    public class Texture : Object
    {
        public int width, height;
        internal virtual string picture => null;
    }

    public class Texture2D : Texture
    {
        string pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal override string picture => pixels;

        /// <summary>Reads the picture of the active render texture, or of the screen when none is.</summary>
        public void ReadPixels(Rect source, int destX, int destY) => pixels = RenderTexture.active != null ? RenderTexture.active.picture : Engine.Render();
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        internal override string picture => Engine.Render();
    }

    public static class RenderSettings
    {
        public static bool fog;
    }

    public static class QualitySettings
    {
        public static int masterTextureLimit;
    }

    /// <summary>An image asset; here a blank placeholder known by its name.</summary>
    public class Sprite : Object
    {
        public Rect rect;
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect };
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        Material _shared;
        [NonSerialized] bool instanced;

        public Material sharedMaterial { get => _shared; set { _shared = value; instanced = false; } }

        /// <summary>As in Unity, reading material gives this renderer its own copy.</summary>
        public Material material
        {
            get
            {
                if (!instanced && _shared != null)
                {
                    _shared = new Material(_shared);
                    instanced = true;
                }
                return _shared;
            }
            set { _shared = value; instanced = true; }
        }

        public Bounds bounds => new Bounds(transform.position, lossySize);
        internal virtual Vector3 lossySize => transform.lossyScale;
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }

    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component { }
    public class TrailRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
