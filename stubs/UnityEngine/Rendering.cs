// Stand-in for Unity's rendering components and assets: Camera, Renderer (MeshRenderer,
// SpriteRenderer), MeshFilter, Material, Shader, Sprite, Texture, and the AnisotropicFiltering
// quality setting. Nothing is drawn; the screen print (Engine.Screen) reads their state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public bool orthographic = true;
        public float fieldOfView = 60f;
        public Color backgroundColor = Color.black;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera") && c.enabled);
        public float aspect => (float) Screen.width / Screen.height;

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var local = p - transform.position;
            float unit = Screen.height / (2 * orthographicSize);
            return new Vector3(Screen.width / 2f + local.x * unit, Screen.height / 2f + local.y * unit, local.z);
        }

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

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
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
        public string sortingLayerName = "Default";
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

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }
}
