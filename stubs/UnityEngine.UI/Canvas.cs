// Stand-in for UnityEngine.Canvas, CanvasGroup, RenderMode and Font (the UI module's core types).
// Nothing is drawn: a disabled Canvas hides and blocks what is under it; a CanvasGroup's alpha,
// interactable and blocksRaycasts are read by the screen print and by Engine.Click.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public int sortingOrder;
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        float _alpha = 1f;
        public float alpha { get => _alpha; set => _alpha = Mathf.Clamp01(value); }
        public bool interactable = true;
        public bool blocksRaycasts = true;

        /// <summary>The enabled groups on an object and above it.</summary>
        internal static IEnumerable<CanvasGroup> Above(GameObject g)
        {
            for (var t = g.transform; t != null; t = t.parent)
                foreach (var cg in t.gameObject.GetComponents<CanvasGroup>())
                    if (cg.enabled) yield return cg;
        }
    }

    public class Font : Object { }
}
