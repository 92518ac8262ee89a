// Stand-in for UnityEngine.UI's layout and canvas helpers: GridLayoutGroup (plain data, nothing
// is laid out), CanvasScaler, RectMask2D (clips what lies outside its rect) and GraphicRaycaster
// (a disabled one stops Engine.Click on its canvas; a touch hits only its full-screen graphics
// that a CanvasGroup lets take raycasts).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour { }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100, 100);
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour { }

    /// <summary>Clips its children to its rect: the screen print and Engine.Click leave out what lies outside.</summary>
    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour { }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour
    {
        /// <summary>
        /// Touches are world touches (Engine's tap), so a screen point hits only the active graphics
        /// of this canvas that stretch over all of it, unless a CanvasGroup above lets rays through.
        /// </summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            foreach (var g in GetComponentsInChildren<Graphic>())
                if (isActiveAndEnabled && g.isActiveAndEnabled && g.rectTransform.anchorMin == Vector2.zero && g.rectTransform.anchorMax == Vector2.one
                    && CanvasGroup.Above(g.gameObject).All(cg => cg.blocksRaycasts))
                    resultAppendList.Add(new RaycastResult());
        }
    }
}
