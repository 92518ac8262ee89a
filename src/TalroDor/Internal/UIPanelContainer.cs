/*
 * Controls a panel's visibility through its CanvasGroup. Every Show and Hide goes through the
 * three-argument Show, which sets alpha, interactable and raycast blocking together. The static
 * helper shows the sub-container; its panel argument is never read.
 */
using TalroDor.Internal.UI;
using UnityEngine;

namespace TalroDor.Internal
{
    public class UIPanelContainer : AAMonoBehaviour
    {
        [SerializeField]
        public CanvasGroup canvasGroup;
        [SerializeField]
        private protected Canvas canvas;
        [SerializeField]
        private protected GameObject gameObject;

        public virtual void Show()
        {
            // Fully visible and usable: alpha 1, interactable, and blocking raycasts.
            Show(1, true, true);
        }

        public virtual void Show(float alpha, bool interectable, bool blockraycast)
        {
            canvasGroup.alpha = alpha;
            canvasGroup.interactable = interectable;
            canvasGroup.blocksRaycasts = blockraycast;
        }

        public virtual void Hide()
        {
            // This is the exact inverse of Show(): alpha 0 with all input off, so the hidden panel
            // catches no touches.
            Show(0, false, false);
        }

        /// <summary>
        /// Shows a container that belongs to a panel, such as a popup over the success panel.
        /// </summary>
        public static void MonoShowSubPanel2(UIPanelInterface panel, UIPanelContainer subPanel)
        {
            subPanel.Show();
        }

        public CanvasGroup GetCanvasGroup()
        {
            return canvasGroup;
        }

    }

}
