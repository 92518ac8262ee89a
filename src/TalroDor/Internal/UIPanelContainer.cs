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

        }

        /// <summary>
        /// Sets alpha, interaction and raycast blocking independently, e.g. alpha 0.5 while not
        /// interactable.
        /// </summary>
        public virtual void Show(float alpha, bool interectable, bool blockraycast)
        {

        }

        public virtual void Hide()
        {

        }

        public CanvasGroup GetCanvasGroup()
        {
            return canvasGroup;
        }

    }

}
