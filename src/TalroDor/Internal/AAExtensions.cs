using UnityEngine;

namespace TalroDor.Internal
{
    public static class AAExtensions
    {
        /// <summary>
        /// Moves the element sideways to x, keeping its y.
        /// </summary>
        public static void SetAnchoredPositionX(this RectTransform rectTransform, float x)
        {
            rectTransform.anchoredPosition = new Vector2(x, rectTransform.anchoredPosition.y);
        }
    }
}
