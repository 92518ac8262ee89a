// Not Unity's: the engine stand-in's UI input and renderer. Click and Type are the host's and the
// tests' way to press buttons and fill input fields; Screen prints what the player would see: the
// UI elements in hierarchy order (a raw image with its picture, an image by its sprite), the sounds
// and particles playing, then the world's sprites as a grid by position. It knows no game class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>Pointer down, up and click on the nth (from 1) active object so named that has a clickable pointer-click handler.</summary>
        public static bool Click(string name, int nth = 1)
        {
            // The target is chosen by name and order alone. Unity's EventSystem sends a click to
            // the topmost graphic the pointer ray hits, so an object covered by another graphic is
            // still clicked here.
            var g = HierarchyOrder().Where(o => o.name == name && o.activeInHierarchy && Reachable(o)
                && o.components.Any(c => c is IPointerClickHandler && Clickable(c))).Skip(nth - 1).FirstOrDefault();
            if (g == null) return false;
            var e = new PointerEventData(EventSystem.current);
            OnMainThread(() =>
            {
                Deliver<IPointerDownHandler>(g, h => h.OnPointerDown(e));
                Deliver<IPointerUpHandler>(g, h => h.OnPointerUp(e));
                Deliver<IPointerClickHandler>(g, h => h.OnPointerClick(e));
            });
            return true;
        }

        /// <summary>Sets the text of the active input field on the object so named, then ends the edit and submits.</summary>
        public static bool Type(string name, string text)
        {
            foreach (var g in HierarchyOrder().Where(o => o.name == name && o.activeInHierarchy))
            {
                if (g.GetComponent<TMP_InputField>() is TMP_InputField tmp && tmp.isActiveAndEnabled)
                {
                    tmp.text = text;
                    OnMainThread(() =>
                    {
                        tmp.onEndEdit.Invoke(tmp.text);
                        tmp.onSubmit.Invoke(tmp.text);
                    });
                    return true;
                }
                if (g.GetComponent<InputField>() is InputField field && field.isActiveAndEnabled)
                {
                    field.text = text;
                    OnMainThread(() => field.onEndEdit.Invoke(field.text));
                    return true;
                }
            }
            return false;
        }

        static bool Clickable(Component c) =>
            Object.Alive(c) && c is Behaviour b && b.isActiveAndEnabled && (!(c is Selectable s) || s.IsInteractable());

        /// <summary>Pointer events reach the object: no disabled Canvas or raycaster, no group that lets rays through.</summary>
        static bool Reachable(GameObject g)
        {
            if (CanvasGroup.Above(g).Any(cg => !cg.blocksRaycasts) || Clipped(g)) return false;
            var canvas = g.GetComponentInParent<Canvas>();
            if (canvas == null) return true;
            if (UnderDisabledCanvas(g)) return false;
            return !(canvas.GetComponent<GraphicRaycaster>() is GraphicRaycaster r && !r.enabled);
        }

        /// <summary>The object's position lies outside the rect of an enabled RectMask2D above it.</summary>
        static bool Clipped(GameObject g)
        {
            // Only the object's own position is tested against the mask. In Unity, RectMask2D
            // clips by where the pointer lands on the graphic, so a partly visible element can
            // still be hit there.
            var p = g.transform.position;
            for (var t = g.transform.parent; t != null; t = t.parent)
                if (t.GetComponent<RectMask2D>() is RectMask2D mask && mask.enabled && t is RectTransform rt)
                {
                    var r = rt.rect;
                    var o = rt.position;
                    const float e = 0.01f;
                    if (p.x < o.x + r.xMin - e || p.x > o.x + r.xMax + e || p.y < o.y + r.yMin - e || p.y > o.y + r.yMax + e)
                        return true;
                }
            return false;
        }

        static bool UnderDisabledCanvas(GameObject g)
        {
            for (var t = g.transform; t != null; t = t.parent)
                if (t.GetComponent<Canvas>() is Canvas c && !c.enabled) return true;
            return false;
        }

        static void Deliver<T>(GameObject g, Action<T> call)
        {
            foreach (var c in g.components.ToList())
                if (c is T h && Object.Alive(c) && c is Behaviour b && b.isActiveAndEnabled)
                    try { call(h); }
                    catch (Exception ex) { Debug.LogException(ex); }
        }

        static readonly (string name, char letter, Color color)[] Palette =
        {
            ("red", 'r', new Color(1, 0, 0)), ("green", 'g', new Color(0, 1, 0)), ("blue", 'b', new Color(0, 0, 1)),
            ("yellow", 'y', new Color(1, 0.92f, 0.016f)), ("cyan", 'c', new Color(0, 1, 1)), ("magenta", 'm', new Color(1, 0, 1)),
            ("white", 'w', new Color(1, 1, 1)), ("gray", 'a', new Color(0.5f, 0.5f, 0.5f)), ("black", 'k', new Color(0, 0, 0)),
            ("orange", 'o', new Color(1, 0.5f, 0)), ("purple", 'p', new Color(0.5f, 0, 0.5f)),
        };

        /// <summary>The screen print: UI lines, the sounds and particles playing, then the world grid and its colour legend.</summary>
        public static string Screen()
        {
            var lines = new List<string>();
            var objects = HierarchyOrder().Where(g => g.activeInHierarchy).ToList();
            foreach (var g in objects)
                foreach (var c in g.components.ToList())
                    if (Object.Alive(c) && c is Behaviour b && b.enabled && UiLine(g, c) is string line)
                        lines.Add(line);
            foreach (var g in objects)
                foreach (var source in g.GetComponents<AudioSource>())
                    if (source.enabled)
                        lines.AddRange(source.Playing().Select(clip => "sound: " + clip.name));
            lines.AddRange(objects.Where(g => g.GetComponent<ParticleSystem>() is ParticleSystem p && p.IsAlive(false)).Select(g => "particles: " + g.name));
            lines.AddRange(WorldGrid(objects));
            return string.Join("\n", lines);
        }

        /// <summary>What a camera sees: the world grid.</summary>
        internal static string Render() => string.Join("\n", WorldGrid(HierarchyOrder().Where(g => g.activeInHierarchy).ToList()));

        static string F(float v) => v.ToString("0.00", CultureInfo.InvariantCulture);
        static string Quote(string s) => "\"" + (s ?? "").Replace("\n", "\\n") + "\"";

        static string UiLine(GameObject g, Component c)
        {
            float alpha = CanvasGroup.Above(g).Aggregate(1f, (a, cg) => a * cg.alpha);
            if (UnderDisabledCanvas(g) || Clipped(g)) return null;
            if (alpha <= 0 || c is Graphic gr && gr.color.a <= 0) return null;
            switch (c)
            {
                case TextMeshPro _: return null;
                case TMP_Text t: return $"text {g.name}: {Quote(t.text)}";
                case Text t: return $"text {g.name}: {Quote(t.text)}";
                case Image i when i.type == Image.Type.Filled: return $"fill {g.name} {F(i.fillAmount)}";
                case Image i when i.sprite != null: return $"image {g.name}: {i.sprite.name}";
                case Button bt: return Reachable(g) && Clickable(bt) ? $"[{g.name}]" : $"[{g.name}] (disabled)";
                case Toggle tg: return $"toggle {g.name} {(tg.isOn ? "on" : "off")}";
                case Slider sl: return $"slider {g.name} {F(sl.value)}";
                case InputField f: return $"input {g.name}: {Quote(f.text)}";
                case RawImage r when r.texture != null:
                    return $"image {g.name} {r.texture.width}x{r.texture.height}"
                        + (r.texture.picture is string p ? string.Concat(p.Split('\n').Select(l => "\n  " + l)) : "");
                case TMP_InputField f: return $"input {g.name}: {Quote(f.text)}";
                default: return null;
            }
        }

        /// <summary>Sprites outside any Canvas, by rounded world position (top row first); the first in hierarchy order takes a cell.</summary>
        static IEnumerable<string> WorldGrid(List<GameObject> objects)
        {
            var cells = new Dictionary<(int x, int y), string>();
            var used = new HashSet<char>();
            foreach (var g in objects)
            {
                var sr = g.GetComponent<SpriteRenderer>();
                if (sr == null || !sr.enabled || g.GetComponentInParent<Canvas>() != null) continue;
                var p = g.transform.position;
                var key = (Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.y));
                if (cells.ContainsKey(key)) continue;
                var tmp = g.GetComponentsInChildren<TextMeshPro>().FirstOrDefault(t => t.enabled);
                var text = tmp == null ? "" : string.Join(" ", tmp.text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)).Trim();
                var mesh = g.GetComponentsInChildren<MeshRenderer>().FirstOrDefault(m => m.enabled && m.sharedMaterial != null);
                char letter = Nearest(mesh != null ? mesh.sharedMaterial.color : sr.color);
                used.Add(letter);
                cells[key] = (text.Length > 0 ? text : ".") + letter;
            }
            if (cells.Count == 0) yield break;
            int width = Math.Max(4, cells.Values.Max(s => s.Length) + 1);
            int minX = cells.Keys.Min(k => k.x), maxX = cells.Keys.Max(k => k.x);
            int minY = cells.Keys.Min(k => k.y), maxY = cells.Keys.Max(k => k.y);
            for (int y = maxY; y >= minY; y--)
            {
                var row = new StringBuilder();
                for (int x = minX; x <= maxX; x++)
                    row.Append((cells.TryGetValue((x, y), out var s) ? s : "").PadRight(width));
                yield return row.ToString().TrimEnd();
            }
            yield return "world colours: " + string.Join(" ", Palette.Where(p => used.Contains(p.letter)).Select(p => p.letter + "=" + p.name));
        }

        static char Nearest(Color c)
        {
            float Dist(Color p) => (p.r - c.r) * (p.r - c.r) + (p.g - c.g) * (p.g - c.g) + (p.b - c.b) * (p.b - c.b);
            return Palette.OrderBy(p => Dist(p.color)).First().letter;
        }
    }
}
