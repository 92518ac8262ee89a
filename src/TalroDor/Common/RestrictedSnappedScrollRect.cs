using UnityEngine.UI;

namespace TalroDor.Common
{
    /// <summary>
    /// The scroll of a row of pages (maxIndex of them) whose content is the pages' container: a
    /// swipe ends on a page, and a move of the container by code is taken as the new position
    /// without announcing it again.
    /// </summary>
    public class RestrictedSnappedScrollRect : ScrollRect
    {
        /// <summary>
        /// Swiping on from the last page comes round to the first.
        /// </summary>
        public bool allowEndlessScroll;

        public int maxIndex;

        /// <summary>
        /// The container was moved to a page by code: the position becomes that page's, from 0
        /// for the first page to 1 for the last.
        /// </summary>
        public void SetAnchoredPositionEnded()
        {
            float pagesSpan = content.rect.width * (maxIndex - 1);
            SetNormalizedPosition(pagesSpan > 0 ? -content.anchoredPosition.x / pagesSpan : 0, 0);
        }

        /// <summary>
        /// The pages may be swiped again.
        /// </summary>
        public void EnableDrag()
        {
            horizontal = true;
        }
    }
}
